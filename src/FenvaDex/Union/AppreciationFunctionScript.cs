/*
 * Handles the "appreciation_functions" menu group. One item id opens a community page in the
 * Android browser. Another sends the text held in currentInputSensitiveWords to the SDK's
 * sensitive-word check and shows the verdict as a toast.
 */
using UnityEngine;
using LGSDKDevKit;

namespace FenvaDex.Union
{
    /// <summary>
    /// 敏感词监测
    /// </summary>
    public class AppreciationFunctionScript : Singeton<AppreciationFunctionScript>
    {
        /// <summary>
        /// Must be set by the caller before "gp_sensitive_words_verify" is dispatched; it is read
        /// once, when VerifySensitiveWords runs.
        /// </summary>
        public string currentInputSensitiveWords;

        public void FunctionDispatch(string itemNameId)
        {
            if (itemNameId == "webview_browser")
            {
                var url = "https://community.example/uapp/front/community?from=2";
                DevKitBaseService.Android_StartBrowser(url);
            }else if(itemNameId == "gp_sensitive_words_verify")
            {
                VerifySensitiveWords();
            }else if(itemNameId == "ios_app_rating")
            {
            }
            
        }

        void VerifySensitiveWords()
        {
            // Null or empty text shows a prompt toast and returns, so no SDK request is made.
            if (string.IsNullOrEmpty(currentInputSensitiveWords))
            {
                ToastManager.Instance.ShowToast("请输入敏感词/语句");
                return;
            }

            DevKitBaseService.VerifySensitiveWords(currentInputSensitiveWords , (SensitiveWordsEnum result) =>
            {
                string verifyResultMsg = "";

                // PASS and REJIECT each get their own message; UNKNOW and any other enum value
                // share the unknown-result message.
                switch (result)
                {
                    case SensitiveWordsEnum.PASS:
                        verifyResultMsg = "校验通过";
                        break;
                    case SensitiveWordsEnum.REJIECT:
                        verifyResultMsg = "校验不通过";
                        break;
                    case SensitiveWordsEnum.UNKNOW:
                    default:
                        verifyResultMsg = "结果未知";
                        break;
                }

                ToastManager.Instance.ShowToast(verifyResultMsg);
            });
        }
    }
}
