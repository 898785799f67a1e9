using System;

namespace FenvaDex.Union
{
    public class LGRealNameService : Singeton<LGRealNameService>
    {
        private LGAbsRealName _lgAbsRealName;

        public LGRealNameService()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            _lgAbsRealName = new LGAndroidRealName();
#elif UNITY_IOS && !UNITY_EDITOR
        _lgAbsRealName = null;
#endif
        }

        public void Init()
        {
            _lgAbsRealName.Init();
        }

        /// <summary>
        /// 查询用户是否为成年用户
        /// </summary>
        /// <param name="onSuccess">api 调用成功回调  isRealNameValid 是否通过实名认证 isAdult 是否为成年用户</param>
        /// <param name="onFail">api 调用失败回调  errorCode 错误码 errorMsg 错误信息</param>
        public void CheckDeviceRealName(Action<bool, bool> onSuccess = null, Action<int, string> onFail = null)
        {
            if (_lgAbsRealName != null)
            {
                 _lgAbsRealName.CheckDeviceRealName(onSuccess,onFail);
                return;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// 手动发起实名认证  支持在 onFail 回调中手动发起实名认证
        /// </summary>
        public void RealNameAuth()
        {
            if (_lgAbsRealName != null)
            {
                _lgAbsRealName.RealNameAuth();
                return;
            }
            
            throw new NotImplementedException();
        }

        public void Dispose()
        {
            if (_lgAbsRealName != null)
            {
                _lgAbsRealName.Dispose();
                return;
            }
            
            throw new NotImplementedException();
        }
    }
}
