using System;

namespace FenvaDex.Union
{
    public abstract class LGAbsRealName : IDisposable
    {
        /// <summary>
        /// Static handlers shared by every backend; the native proxies read them when each event
        /// arrives, and a null handler drops it.
        /// </summary>
        public static Action<LGAntiAddictionResult> GlobalAntiAddictionCallback;

        /// <summary>
        /// 是否成年判断回调
        /// </summary>
        public static Action<bool> GlobalRealNameSuccessCallback;

        /// <summary>
        /// 实名认证失败回调
        /// </summary>
        public static Action<int, string> GlobalRealNameFailCallback;

        /// <summary>
        /// 查询用户是否为成年用户
        /// </summary>
        /// <param name="onSuccess">api 调用成功回调  isRealNameValid 是否通过实名认证 isAdult 是否为成年用户</param>
        /// <param name="onFail">api 调用失败回调  errorCode 错误码 errorMsg 错误信息</param>
        public abstract void CheckDeviceRealName(Action<bool, bool> onSuccess = null, Action<int, string> onFail = null);

        /// <summary>
        /// 手动发起实名认证  支持在 onFail 回调中手动发起实名认证
        /// </summary>
        public abstract void RealNameAuth();

        public abstract void Init();
        public abstract void Dispose();
    }

    /// <summary>
    /// Filled only from the native anti-addiction event; CanPlayTime is passed through unchanged.
    /// </summary>
    public class LGAntiAddictionResult
    {
        public int CanPlayTime;
        public bool AutoPopup;
    }
}
