using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 初始化游戏入口
    /// </summary>
    public class GameInit : MonoBehaviour
    {
        private void Awake()
        {
            Log.D("CurrentSdkVersion : " + CoreConst.UnionSDKServerVersionName);
            // Off the Android device this service has no backend and the call would throw
            // NotImplementedException, so it is made on the device only.
#if UNITY_ANDROID && !UNITY_EDITOR
            LGSDKDevKit.DevKitBaseService.Android_RegisterDeepLinkInnerCallBack(message =>
            {
                string mes = "收到H5消息" + message;
                Log.D(mes);
                ToastManager.Instance.ShowToast(mes);
            });
#endif
            Singeton<LGAppLogService>.Instance.Android_registerAbConfigGetListener((changed, abConfig) =>
            {
                Log.D("abConfig --- " + abConfig);
                Log.D(string.Format("AndroidAbTestFinishCallBack--- changed : {0} \n abConfig : {1}",changed,abConfig));
                // Reads one A/B key with a fallback to show how config values come back once the
                // listener fires.
                Debug.Log("AbConfig:" + LGSDKCore.AppLogService.GetAbConfig("key", "defaultValue"));
            });

            // The global handlers are set before LGSDKCore.Init so results raised during startup
            // are not dropped by a null handler.
            LGAbsRealName.GlobalRealNameFailCallback = (error, errMsg) =>
            {
                string message2 = "RealNameVerified OnFail:" + error + ",errMsg:" + errMsg;
                Debug.Log(message2);
                ToastManager.Instance.ShowToast(message2);
            };
            LGAbsRealName.GlobalRealNameSuccessCallback = (isAdult) =>
            {
                string message2 = "RealNameVerified onSuc isAdult:" + isAdult;
                Debug.Log(message2);
                ToastManager.Instance.ShowToast(message2);
            };
            LGAbsRealName.GlobalAntiAddictionCallback = (result) =>
            {
                // The toast shows whether the play-time limit dialog already appeared and how much
                // play time remains.
                var mes = $"TriggerAntiAddiction 是否已经自动弹窗：{result.AutoPopup}" + $"-- CanPlayTime : {result.CanPlayTime}";
                Log.D(mes);
                ToastManager.Instance.ShowToast(mes);
                // When AutoPopup is true the kit has shown the dialog itself, so the game only
                // logs and may close.
                if(result.AutoPopup)
                {
                    Debug.Log("防沉迷弹窗已自动弹出，游戏可关闭应用");
                }
            };
#if UNITY_ANDROID && !UNITY_EDITOR
            LGSDKDevKit.Init();
#endif
            // Success and failure are both reported as toasts so a tester can see startup
            // progress.
            LGSDKCore.Init(lgInitSuccessInfo =>
            {
                Log.D("deviceID = " + lgInitSuccessInfo.DeviceID + "--installID =  " + lgInitSuccessInfo.InstallID +
                      "--ssID = " + lgInitSuccessInfo.SsID + "--userUniqueID=" + lgInitSuccessInfo.UserUniqueID);
                ToastManager.Instance.ShowToast($"InitSuccess");
            }, (errorCode, errorMessage) =>
            {
                var mes = $"Init Fail errCode = {errorCode}, errMessage = {errorMessage}";
                Log.D(mes);
                ToastManager.Instance.ShowToast(mes);
            });
        }
    }
}
