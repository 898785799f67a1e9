/*
 * Runs the float ball features chosen in the function-test list. Each known item id calls one
 * FloatBallService method, and the reward case shows a toast from the callback it passes.
 */
using LGSDKDevKit;

namespace FenvaDex.Union
{
    /// <summary>
    /// Handler for the float_ball group, through the float ball service; other ids are ignored.
    /// </summary>
    public class FloatBallScript : Singeton<FloatBallScript>,IFunctionDispatcher
    {
        public void FunctionDispatch(string itemNameId)
        {
            // Ids are matched exactly and are case-sensitive; an id with no case does nothing.
            switch (itemNameId)
            {
                case "create_float_ball":
                    // Inside FenvaDex.Union, the name LGSDKDevKit resolves to FenvaDex.Union's own
                    // LGSDKDevKit first, not the top-level namespace.
                    LGSDKDevKit.FloatBallService.CreateBall();
                    break;

                case "create_float_ball_at_position":
                    LGSDKDevKit.FloatBallService.CreateBall(100, 100);
                    break;

                case "ad_volume_in_reward_video":
                    // The toast appears only when the service invokes this callback, not when the
                    // call returns.
                    LGSDKDevKit.FloatBallService.TryShowAdVolumeInRewardVideoScene(() =>
                    {
                        ToastManager.Instance.ShowToast("float ball reward");
                    });
                    break;

                case "exit_ad_volume":
                    LGSDKDevKit.FloatBallService.ExitAdVolumeMode();
                    break;
            }
        }
    }
}
