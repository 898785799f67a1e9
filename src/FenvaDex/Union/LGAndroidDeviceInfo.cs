/*
 * Asks the native device info manager for the device's privacy info, or to close it. Both calls
 * use one callback proxy that posts success and failure through UnityDispatcher. The query wraps
 * its success handler so that the native JSON string is parsed into a dictionary first. Closing
 * passes the message string through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Android backend for the device privacy info, forwarding each call to the native device info manager.
    /// </summary>
    public class LGAndroidDeviceInfo : LGAbsDeviceInfo
    {
        private static AndroidJavaObject DeviceInfoManager =
            LGAndroidDevKitObjectFactory.LGSDKDevKit.CallStatic<AndroidJavaObject>("getDeviceInfoManager");

        public override void QueryDevicePrivacyInfo(Action<Dictionary<string, object>> onSuccess, Action<int, string> onFail)
        {
            // The wrapper lambda is never null, so parsing always happens inside the posted task.
            // With a null onSuccess, ?. skips Deserialize altogether. The dictionary's values come
            // back as JsonElement, not as strings or numbers.
            DeviceInfoManager.Call("queryDevicePrivacyInfo", new DeviceInfoCallback(
                info => onSuccess?.Invoke(JsonSerializer.Deserialize<Dictionary<string, object>>(info)), onFail));
        }

        public override void CloseDeviceInfo(Action<string> onSuccess, Action<int, string> onFail)
        {
            DeviceInfoManager.Call("closeDeviceInfo", new DeviceInfoCallback(onSuccess, onFail));
        }

        private class DeviceInfoCallback : AndroidJavaProxy
        {
            private Action<string> _onSuccess;
            private Action<int, string> _onFail;

            public DeviceInfoCallback(Action<string> onSuccess, Action<int, string> onFail) : base(
                "com.ss.union.game.sdk.core.deviceInfo.callback.DeviceInfoCallback")
            {
                _onSuccess = onSuccess;
                _onFail = onFail;
            }

            /// <summary>
            /// A null handler is skipped; otherwise it runs through UnityDispatcher with this
            /// call's message.
            /// </summary>
            public void onSuccess(string message)
            {
                if (_onSuccess != null)
                {
                    UnityDispatcher.PostTask(() => { _onSuccess(message); });
                }
            }

            /// <summary>
            /// The error code and message are captured per call, so each queued task reports its
            /// own failure.
            /// </summary>
            public void onFail(int errorCode, string errorMsg)
            {
                if (_onFail != null)
                {
                    UnityDispatcher.PostTask(() => { _onFail(errorCode, errorMsg); });
                }
            }
        }
    }
}
