/*
 * Forwards float ball calls to the native float ball manager. The reward scene call passes a proxy
 * whose onReward posts the given callback through UnityDispatcher. The two CreateBall overloads
 * map to the native createBall with and without coordinates.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Android backend for the float ball, forwarding each call to the native float ball manager.
    /// </summary>
    public class LGAndroidFloatBall : LGAbsFloatBall
    {
        /// <summary>
        /// The manager is fetched once, during type initialization, and every instance shares it.
        /// </summary>
        private static AndroidJavaObject FloatBallManager =
            LGAndroidDevKitObjectFactory.LGSDKDevKit.CallStatic<AndroidJavaObject>("getFloatBallManager");

        public override void TryShowAdVolumeInRewardVideoScene(Action onRewardCallback)
        {
            FloatBallManager.Call("tryShowAdVolumeInRewardVideoScene", new RewardCallback(onRewardCallback));
        }

        public override void ExitAdVolumeMode()
        {
            FloatBallManager.Call("exitAdVolumeMode");
        }

        public override void CreateBall()
        {
            FloatBallManager.Call("createBall");
        }

        public override void CreateBall(int x, int y)
        {
            // x and y are passed as two int arguments, so the native createBall that takes two
            // ints is the one called.
            FloatBallManager.Call("createBall", x, y);
        }

        public override void Dispose()
        {
        }

        private class RewardCallback : AndroidJavaProxy
        {
            private Action _onReward;

            public RewardCallback(Action onReward) : base(
                "com.ss.union.game.sdk.core.floatBall.callback.RewardCallback")
            {
                _onReward = onReward;
            }

            /// <summary>
            /// Each native onReward call posts the callback once more; a null callback is skipped.
            /// </summary>
            public void onReward()
            {
                if (_onReward != null)
                {
                    UnityDispatcher.PostTask(() => { _onReward(); });
                }
            }
        }
    }
}
