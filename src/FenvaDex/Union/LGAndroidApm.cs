/*
 * Sends crash-reporting calls to the native APM manager that the Android kit returns from
 * getApmManager. Each override is a single Java call, and its arguments are passed on unchanged.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Android backend for crash reporting, forwarding each call to the native APM manager.
    /// </summary>
    public class LGAndroidApm : LGAbsApm
    {
        /// <summary>
        /// The manager is fetched once, during type initialization, and every instance shares it.
        /// </summary>
        private static AndroidJavaObject ApmManager =
            LGAndroidDevKitObjectFactory.LGSDKDevKit.CallStatic<AndroidJavaObject>("getApmManager");

        public override void ReportException(string stackTrace)
        {
            ApmManager.Call("reportException", stackTrace);
        }

        public override void TriggerCrash()
        {
            ApmManager.Call("triggerCrash");
        }

        public override void AddApmTags(string key, string value)
        {
            ApmManager.Call("addTags", key, value);
        }

        /// <summary>
        /// Dispose releases nothing, because the static manager outlives any one instance.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
