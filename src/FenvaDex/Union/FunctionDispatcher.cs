/*
 * Central router for menu item clicks. The second-level list id picks which singleton handler gets
 * the click, and the item id is passed on unchanged for that handler's own switch. Both ids are
 * written to the Unity log first, so every click is traced even when no case matches. Each handler
 * is fetched through Singeton<T>.Instance at the moment of the click.
 */
using UnityEngine;
using LGSDKDevKit;

namespace FenvaDex.Union
{
    public static class FunctionDispatcher
    {

        public static void HandleItemClick(string secondListNameId, string itemNameId)
        {
            Debug.Log("itemNameId:" + itemNameId);
            Debug.Log("secondListNameId:" + secondListNameId);

            // Ids are matched exactly and case-sensitively; an unknown list id matches no case,
            // and the click is dropped without error.
            switch (secondListNameId)
            {                                 
                case "login_function":
                    Singeton<LoginFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;

                case "payment_function":
                    break;

                case "real_name_system":
                    Singeton<RealNameSystemFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                case "ad":
                    Singeton<AdFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;
                // AppreciationFunctionScript is called directly on its singleton instance; its
                // class does not declare IFunctionDispatcher.
                case "appreciation_functions":
                    Singeton<AppreciationFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;


                case "screen_recording":
                    Singeton<ScreenRecordingFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;

                case "dou_yin_share":
                    Singeton<DouYinShareFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;                

                
                
                case "feedback_system":
                    Singeton<FeedbackSystemFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;

                case "redeem_code":
                    Singeton<RedeemCodeSystemFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;

                case "user_reach":     
                    Singeton<UserReachFuncationScript>.Instance.FunctionDispatch(itemNameId);
                    break;

                // Both "require_idfa" and "game_settings" go to GameSettingsFunctionScript, which
                // must then tell them apart by item id alone.
                case "require_idfa":     
                    Singeton<GameSettingsFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;

                  case "game_event_verification":     
                    Singeton<GameEventVerificationFuncstionScript>.Instance.FunctionDispatch(itemNameId);
                    break;

                case "float_ball":
                    Singeton<FloatBallScript>.Instance.FunctionDispatch(itemNameId);
                    break;     

                case "game_settings":
                    Singeton<GameSettingsFunctionScript>.Instance.FunctionDispatch(itemNameId);
                    break;                        
            }
        }
    }
}
