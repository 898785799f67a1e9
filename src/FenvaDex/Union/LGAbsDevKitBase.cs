using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Platform backend for base kit features: sensitive word checks, browser, deep links and legal
    /// pages.
    /// </summary>
    public abstract class LGAbsDevKitBase : IDisposable
    {
        /// <summary>
        /// 敏感词检测
        /// </summary>
        /// <param name="sensitiveWords">检测内容</param>
        /// <param name="verifyResult">校验结果返回，大于0校验失败</param>
        public abstract void VerifySensitiveWords(string sensitiveWords, Action<SensitiveWordsEnum> verifyResult);
        /// <summary>
        /// android:打开浏览器
        /// </summary>
        /// <param name="url">链接</param>
        public abstract void Android_StartBrowser(string url);

        // -----------------------Android  -----deepLink------------
        /// <summary>
        /// 注册，接收 App 内 DeepLink 跳转
        /// </summary>
        /// <param name="deeplinkFromInnerCallback"></param>
        public abstract void Android_RegisterDeepLinkInnerCallBack(Action<string> deeplinkFromInnerCallback);

        /// <summary>
        /// 打开用户协议界面
        /// </summary>
        public abstract void OpenUserProtocol();

        /// <summary>
        /// 打开隐私协议界面
        /// </summary>
        public abstract void OpenPrivacyProtocol();

        /// <summary>
        /// 打开个人信息收集指引界面
        /// </summary>
        public abstract void OpenIdentifyProtocol();

        /// <summary>
        /// The service's Dispose throws NotImplementedException when no backend exists, so editor
        /// code should not call it.
        /// </summary>
        public abstract void Dispose();
    }
}
