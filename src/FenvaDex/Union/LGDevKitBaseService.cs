using System;
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGDevKitBaseService : Singeton<LGDevKitBaseService>
    {
        private LGAbsDevKitBase lgAbsDevKitBase;

        public LGDevKitBaseService()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            lgAbsDevKitBase = new LGAndroidDevKitBase();
#elif UNITY_IOS
        lgAbsDevKitBase = null;
#elif UNITY_EDITOR
        lgAbsDevKitBase = null;
# endif
        }

        public void Init()
        {
            if (lgAbsDevKitBase != null)
            {
                // 异常监控初始化，与 SDK 初始化顺序保持一致
                ApmAgent.Init();
            }
            else
            {
                throw new NotImplementedException();
            }
        }
        /// <summary>
        /// 敏感词检测
        /// </summary>
        /// <param name="sensitiveWords">检测内容</param>
        /// <param name="verifyResult">校验结果返回，大于0校验失败</param>
        public void VerifySensitiveWords(string sensitiveWords, Action<SensitiveWordsEnum> verifyResult)
        {
            if (lgAbsDevKitBase != null)
            {
                lgAbsDevKitBase.VerifySensitiveWords(sensitiveWords, verifyResult);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        // -----------------------Android  -----openBrowser------------

        /// <summary>
        /// android:打开浏览器
        /// </summary>
        /// <param name="url">链接</param>
        public  void Android_StartBrowser(string url)
        {
            if (lgAbsDevKitBase != null)
            {
                lgAbsDevKitBase.Android_StartBrowser(url);
            }
            else
            {
                throw new NotImplementedException();
            }
        }


        // -----------------------Android  -----deepLink------------
        /// <summary>
        /// 注册，接收 App 内 DeepLink 跳转
        /// </summary>
        /// <param name="deeplinkFromInnerCallback"></param>
        public void Android_RegisterDeepLinkInnerCallBack(Action<string> deeplinkFromInnerCallback)
        {
            if (lgAbsDevKitBase != null)
            {
                lgAbsDevKitBase.Android_RegisterDeepLinkInnerCallBack(deeplinkFromInnerCallback);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// 打开用户协议界面
        /// </summary>
        public void OpenUserProtocol()
        {
            if (lgAbsDevKitBase != null)
            {
                lgAbsDevKitBase.OpenUserProtocol();
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        ///  打开隐私协议界面
        /// </summary>
        public void OpenPrivacyProtocol()
        {
            if (lgAbsDevKitBase != null)
            {
                lgAbsDevKitBase.OpenPrivacyProtocol();
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// 打开个人信息收集指引界面
        /// </summary>
        public void OpenIdentifyProtocol()
        {
            if (lgAbsDevKitBase != null)
            {
                lgAbsDevKitBase.OpenIdentifyProtocol();
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void Dispose()
        {
            if (lgAbsDevKitBase != null)
            {
                lgAbsDevKitBase.Dispose();
            }
            else
            {
                throw new NotImplementedException();
            }
        }
    }
}
