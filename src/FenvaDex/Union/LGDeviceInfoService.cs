using System;
using System.Collections.Generic;

namespace FenvaDex.Union
{
    public class LGDeviceInfoService:Singeton<LGDeviceInfoService>
    {
        private readonly LGAbsDeviceInfo _deviceInfo;

        public LGDeviceInfoService()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
           _deviceInfo = new LGAndroidDeviceInfo();
#elif UNITY_EDITOR
            _deviceInfo = null;
#elif UNITY_IOS
            _deviceInfo = null;
#endif
        }

        /// <summary>
        /// 获取设备隐私信息
        /// </summary>
        /// <param name="onSuccess"></param>
        /// <param name="onFail"></param>
        public void QueryDevicePrivacyInfo(Action<Dictionary<string,object>>onSuccess,Action<int ,string>onFail)
        {
            _deviceInfo.QueryDevicePrivacyInfo(onSuccess, onFail);
        }

        /// <summary>
        /// 关闭设备信息获取权限
        /// </summary>
        /// <param name="onSuccess"></param>
        /// <param name="onFail"></param>
        public void CloseDeviceInfo(Action<string>onSuccess,Action<int,string>onFail)
        {
            _deviceInfo.CloseDeviceInfo(onSuccess, onFail);
        }

    }
}
