using System;

namespace LGSDKDevKit
{
    /// <summary>
    /// Outside FenvaDex.Union, "LGSDKDevKit" names this namespace, so the base-service calls made from there reach
    /// the kit's service through this class.
    /// </summary>
    public static class DevKitBaseService
    {
        public static void VerifySensitiveWords(string sensitiveWords, Action<SensitiveWordsEnum> verifyResult)
        {
            global::FenvaDex.Union.LGSDKDevKit.DevKitBaseService.VerifySensitiveWords(sensitiveWords, verifyResult);
        }

        public static void Android_StartBrowser(string url)
        {
            global::FenvaDex.Union.LGSDKDevKit.DevKitBaseService.Android_StartBrowser(url);
        }

        public static void Android_RegisterDeepLinkInnerCallBack(Action<string> deeplinkFromInnerCallback)
        {
            global::FenvaDex.Union.LGSDKDevKit.DevKitBaseService.Android_RegisterDeepLinkInnerCallBack(deeplinkFromInnerCallback);
        }
    }
}
