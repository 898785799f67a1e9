using LGSDKDevKit;

namespace FenvaDex.Union
{
    /// <summary>
    /// Handler for the game_event_verification group; any item id passed has no effect.
    /// </summary>
    public class GameEventVerificationFuncstionScript : Singeton<GameEventVerificationFuncstionScript>,IFunctionDispatcher
    {
        public void FunctionDispatch(string itemNameId)
        {
        }
    }
}
