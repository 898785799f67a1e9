using LGSDKDevKit;

namespace FenvaDex.Union
{
    /// <summary>
    /// Handler for the game_settings and require_idfa groups: the protocol pages open through the SDK; other ids
    /// are ignored.
    /// </summary>
    public class GameSettingsFunctionScript : Singeton<GameSettingsFunctionScript>,IFunctionDispatcher
    {
        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case "open_privacy_protocol":
                    LGSDKDevKit.DevKitBaseService.OpenPrivacyProtocol();
                    break;

                case "open_user_protocol":
                    LGSDKDevKit.DevKitBaseService.OpenUserProtocol();
                    break;

                case "open_identify_protocol":
                    LGSDKDevKit.DevKitBaseService.OpenIdentifyProtocol();
                    break;
            }
        }
    }
}
