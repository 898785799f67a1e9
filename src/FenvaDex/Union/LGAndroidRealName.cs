/*
 * Android implementation of real-name checks that calls a Java real-name manager through
 * AndroidJavaObject. Results come back through AndroidJavaProxy classes that implement Java
 * callback interfaces. Each proxy hands its result to UnityDispatcher.PostTask and does not call
 * the handler directly. Per-call checks use their own handlers. Init registers two global proxies,
 * which forward anti-addiction and real-name events to the static delegates declared on
 * LGAbsRealName.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidRealName : LGAbsRealName
    {
        /// <summary>
        /// This is resolved once, when the class is first used, from the Java object exposed by
        /// LGAndroidDevKitObjectFactory. Every method below depends on it.
        /// </summary>
        private static AndroidJavaObject RealNameManager =
            LGAndroidDevKitObjectFactory.LGSDKDevKit.CallStatic<AndroidJavaObject>("getRealNameManager"); //getRealNameManager

        public override void CheckDeviceRealName(System.Action<bool, bool> onSuccess = null,
            System.Action<int, string> onFail = null)
        {
            // A new proxy is made for each call, so each call keeps its own handlers. A handler
            // passed as null means that result is dropped.
            RealNameManager.Call("checkDeviceRealName", new LGRealNameCallback(onSuccess, onFail));
        }

        public override void RealNameAuth()
        {
            // The current activity is passed so the Java side can show its verification screen on
            // it.
            RealNameManager.Call("realNameAuth", LGAndroidCoreObjectFactory.GetActivity());
        }

        public override void Init()
        {
            // The proxies read the static delegates only when an event arrives, not at
            // registration. The delegates can therefore be assigned before or after Init, but
            // events that arrive while a delegate is null are dropped.
            RealNameManager.Call("setAntiAddictionGlobalCallback", new AntiAddictionGlobalCallback());
            RealNameManager.Call("setGlobalRealNameAuthCallback", new LGRealNameGlobalCallback());
        }

        public override void Dispose()
        {
        }

        private class LGRealNameCallback : AndroidJavaProxy
        {
            private System.Action<bool, bool> _onSuccess;
            private System.Action<int, string> _onFail;

            /// <summary>
            /// The string is the Java interface this proxy implements. AndroidJavaProxy matches
            /// calls by method name, so onSuccess and onFail must keep these exact names.
            /// </summary>
            public LGRealNameCallback(System.Action<bool, bool> onSuccess = null,
                System.Action<int, string> onFail = null) : base(
                "com.ss.union.game.sdk.core.realName.callback.LGRealNameCallback")
            {
                _onSuccess = onSuccess;
                _onFail = onFail;
            }

            public void onSuccess(bool isRealNameValid, bool isAdult)
            {
                // The null check runs when Java calls back. The handler itself runs later,
                // whenever the dispatcher runs the posted task.
                if (_onSuccess != null)
                {
                    UnityDispatcher.PostTask(() => { _onSuccess(isRealNameValid, isAdult); });
                }
            }

            public void onFail(int errorCode, string errorMsg)
            {
                if (_onFail != null)
                {
                    UnityDispatcher.PostTask(() => { _onFail(errorCode, errorMsg); });
                }
            }
        }

        private sealed class AntiAddictionGlobalCallback : AndroidJavaProxy
        {
            public AntiAddictionGlobalCallback() : base(
                "com.ss.union.game.sdk.core.antiAddiction.callback.LGAntiAddictionGlobalCallback")
            {
            }

            public void onTriggerAntiAddiction(AndroidJavaObject authGlobalResult)
            {
                // With no global delegate assigned, the Java result object is not read at all.
                if (GlobalAntiAddictionCallback != null)
                {
                    var errNo = authGlobalResult.Call<int>("getErrNo");
                    // autoPopup and canPlayTime are read as Java fields, not through getters, and
                    // are copied into a plain C# result before posting.
                    var autoPopup = authGlobalResult.Get<bool>("autoPopup");

                    int can_play_time = authGlobalResult.Get<int>("canPlayTime");
                    LGAntiAddictionResult antiAddictionResult = new LGAntiAddictionResult();
                    antiAddictionResult.CanPlayTime = can_play_time;
                    antiAddictionResult.AutoPopup = autoPopup;
                    UnityDispatcher.PostTask(() => { GlobalAntiAddictionCallback(antiAddictionResult); });
                }
            }
        }

        private sealed class LGRealNameGlobalCallback : AndroidJavaProxy
        {
            /// <summary>
            /// This implements the same Java interface as the per-call proxy, but only isAdult
            /// reaches the global success delegate, and isRealNameValid is not passed on.
            /// </summary>
            public LGRealNameGlobalCallback() : base(
                "com.ss.union.game.sdk.core.realName.callback.LGRealNameCallback")
            {
            }

            public void onSuccess(bool isRealNameValid, bool isAdult)
            {
                if (GlobalRealNameSuccessCallback != null)
                {
                    UnityDispatcher.PostTask(() => { GlobalRealNameSuccessCallback(isAdult); });
                }
            }

            public void onFail(int errorCode, string errorMsg)
            {
                if (GlobalRealNameFailCallback != null)
                {
                    UnityDispatcher.PostTask(() => { GlobalRealNameFailCallback(errorCode, errorMsg); });
                }
            }
        }
    }
}
