/*
 * Forwards the base kit features to the native base manager. Calls that return a result give the
 * native side an AndroidJavaProxy that wraps the C# delegate. When Java invokes the proxy's
 * method, the result is posted through UnityDispatcher.PostTask, so the delegate runs through that
 * dispatcher and not inside the Java call. The protocol, browser and dispose calls pass only
 * strings or nothing.
 */
using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Android backend for the base kit features, forwarding each one to the native base manager.
    /// </summary>
    public class LGAndroidDevKitBase : LGAbsDevKitBase
    {
        /// <summary>
        /// The manager is fetched once from the kit's getDevKitBaseManager, during type
        /// initialization, and every instance shares it.
        /// </summary>
        private static AndroidJavaObject DevKitBaseManager =
            LGAndroidDevKitObjectFactory.LGSDKDevKit.CallStatic<AndroidJavaObject>("getDevKitBaseManager");

        public override void VerifySensitiveWords(string sensitiveWords, Action<SensitiveWordsEnum> verifyResult)
        {
            // Each check gets a new proxy, so each one reports to its own callback.
            DevKitBaseManager.Call("verifySensitiveWords", sensitiveWords, new SensitiveWordsCallback(verifyResult));
        }

        public override void Android_StartBrowser(string url)
        {
            DevKitBaseManager.Call("startBrowser", url);
        }

        public override void Android_RegisterDeepLinkInnerCallBack(Action<string> deeplinkFromInnerCallback)
        {
            // One proxy is registered here, and each deep link the native side reports later goes
            // to this same callback.
            DevKitBaseManager.Call("registerDeepLinkInnerCallback", new DeepLinkCallback(deeplinkFromInnerCallback));
        }

        public override void OpenUserProtocol()
        {
            DevKitBaseManager.Call("openUserProtocol");
        }

        public override void OpenPrivacyProtocol()
        {
            DevKitBaseManager.Call("openPrivacyProtocol");
        }

        public override void OpenIdentifyProtocol()
        {
            DevKitBaseManager.Call("openIdentifyProtocol");
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// The native code is 0 for a pass, above 0 for a rejection and below 0 when there is no result.
        /// </summary>
        private class SensitiveWordsCallback : AndroidJavaProxy
        {
            private Action<SensitiveWordsEnum> _verifyResult;

            /// <summary>
            /// The string names the Java interface this proxy implements. If it does not match the
            /// native SDK's interface, the native side cannot call onResult.
            /// </summary>
            public SensitiveWordsCallback(Action<SensitiveWordsEnum> verifyResult) : base(
                "com.ss.union.game.sdk.common.callback.SensitiveWordsCallback")
            {
                _verifyResult = verifyResult;
            }

            /// <summary>
            /// Java finds this method by its name and signature, so renaming it or changing its
            /// parameter breaks the callback.
            /// </summary>
            public void onResult(int code)
            {
                // If the callback is null, the result is dropped and nothing is posted.
                if (_verifyResult != null)
                {
                    // For example, code 0 gives PASS, 3 gives REJIECT and -1 gives UNKNOW.
                    var result = code == 0 ? SensitiveWordsEnum.PASS : code > 0 ? SensitiveWordsEnum.REJIECT : SensitiveWordsEnum.UNKNOW;
                    // The result is computed before posting, so the queued task captures a fixed
                    // value.
                    UnityDispatcher.PostTask(() => { _verifyResult(result); });
                }
            }
        }

        private class DeepLinkCallback : AndroidJavaProxy
        {
            private Action<string> _callback;

            public DeepLinkCallback(Action<string> callback) : base(
                "com.ss.union.game.sdk.common.callback.DeepLinkCallback")
            {
                _callback = callback;
            }

            public void onDeepLink(string message)
            {
                if (_callback != null)
                {
                    UnityDispatcher.PostTask(() => { _callback(message); });
                }
            }
        }
    }
}
