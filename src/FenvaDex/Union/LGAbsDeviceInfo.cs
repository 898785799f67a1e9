/*
 * Abstract contract for device privacy info: query it as a key-value dictionary, or turn its
 * collection off. Each call reports success or an error code and message.
 */
namespace FenvaDex.Union
{
    using System;
    using System.Collections.Generic;


    public abstract class LGAbsDeviceInfo
    {
        public abstract void QueryDevicePrivacyInfo(Action<Dictionary<string, object>> onSuccess, Action<int, string> onFail);
        public abstract void CloseDeviceInfo(Action<string> onSuccess, Action<int, string> onFail);
    }
}
