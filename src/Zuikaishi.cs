using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using FenvaDex.Union;

public class Zuikaishi : MonoBehaviour
{
    public Musicjiaoben bofang;
    public Image zhongxin;//circle
    public Image jindu;//slider
    private void Awake()
    {
        // Kept alive across the scene switch so the loading coroutine can finish its cleanup after
        // MainUI activates.
        DontDestroyOnLoad(gameObject);
        Log.D("CurrentSdkVersion : 2.3.0.0");
        LGSDKDevKit.DevKitBaseService.Android_RegisterDeepLinkInnerCallBack(delegate (string message)
        {
            string text = "收到H5消息" + message;
            Log.D(text);
            MonoSingletonBase<ToastManager>.Instance.ShowToast(text);
        });

        LGAppLogService lappLogService = Singeton<LGAppLogService>.Instance;
        lappLogService.Android_registerAbConfigGetListener(
                    delegate (bool changed, string abConfig)
                    {
                        Log.D("abConfig --- " + abConfig);
                        Log.D(string.Format(
                            "AndroidAbTestFinishCallBack--- changed : {0} \n abConfig : {1}",
                            changed,
                            abConfig));
                        Debug.Log("AbConfig:" + LGSDKCore.AppLogService.GetAbConfig("key", "defaultValue"));
                    }
                );

        // Only error -5001 lets play continue and marks verification as done; any other error
        // reopens the verification flow.
        LGAbsRealName.GlobalRealNameFailCallback = delegate (int error, string errMsg)
        {
            Debug.Log("RealNameVerified OnFail:" + error + ",errMsg:" + errMsg);
            if (error != -5001)
            {
                Singeton<RealNameSystemFunctionScript>.Instance.FunctionDispatch("real_name_authentication");
                return;
            }
            StartCoroutine(Jiazayibu("MainUI"));
            PlayerPrefs.SetInt("first_real_name", 1);
        };
        LGAbsRealName.GlobalRealNameSuccessCallback = delegate (bool isAdult)
        {
            Debug.Log("RealNameVerified onSuc isAdult:" + isAdult.ToString());
            StartCoroutine(Jiazayibu("MainUI"));
            PlayerPrefs.SetInt("first_real_name", 1);
        };
        LGAbsRealName.GlobalAntiAddictionCallback = delegate (LGAntiAddictionResult result)
        {
            Log.D(string.Format("TriggerAntiAddiction 是否已经自动弹窗：{0}", result.AutoPopup) + string.Format("-- CanPlayTime : {0}", result.CanPlayTime));
            // A remaining play time of zero or less quits the app.
            if (result.CanPlayTime <= 0)
            {
                // 直接关闭app
                Log.D("关闭应用");
                Application.Quit();
            }
            if (result.AutoPopup)
            {
                Debug.Log("防沉迷弹窗已自动弹出，游戏可关闭应用");
            }
        };
    
        // The kit's start registers the real-name global listeners that the handlers above hear.
        // It has a backend on the Android device only.
#if UNITY_ANDROID && !UNITY_EDITOR
        FenvaDex.Union.LGSDKDevKit.Init();
#endif
        // On success, players whose first_real_name is still 0, the PlayerPrefs default, go to
        // verification; others go straight to loading. A failed init is logged and goes to
        // loading, and verification waits for a start whose init succeeds.
        LGSDKCore.Init(delegate (LGInitSuccessInfo lgInitSuccessInfo)
        {
            Log.D("deviceID = " + lgInitSuccessInfo.DeviceID + "--installID =  " + lgInitSuccessInfo.InstallID
            + "--ssID = " + lgInitSuccessInfo.SsID + "--userUniqueID=" + lgInitSuccessInfo.UserUniqueID
            );
            if (PlayerPrefs.GetInt("first_real_name") == 0)
            {
                Singeton<RealNameSystemFunctionScript>.Instance.FunctionDispatch("real_name_authentication");
                return;
            }
            StartCoroutine(Jiazayibu("MainUI"));
        }
        , delegate (int errorCode, string errorMessage)
        {
            Log.D(string.Format("Init Fail errCode = {0}, errMessage = {1}", errorCode, errorMessage));
            StartCoroutine(Jiazayibu("MainUI"));
        });
    }
    private void Start()
    {
        PlayerPrefs.SetInt("StartDenglu", 0);
        Language.Get("Title");
        bofang.Bofangbeijing(0);
    }
    private void Update()
    {
        // Spins the circle 10 degrees per second.
        zhongxin.transform.Rotate(0, 0, 10 * Time.deltaTime);
    }
    /// <summary>
    /// The new scene stays inactive while the bar runs, because Unity holds async progress at 0.9
    /// until activation is allowed. The bar then fills one percent per frame, 100 frames in all,
    /// before activating.
    /// </summary>
    IEnumerator Jiazayibu(string scene)
    {
        int displayProgress = 0;
        int toProgress = 0;
        AsyncOperation op = SceneManager.LoadSceneAsync(scene);
        op.allowSceneActivation = false;
        while (op.progress < 0.9f)
        {
            toProgress = (int)(op.progress * 100);
            SetLoadingPercentage(displayProgress);
            yield return new WaitForEndOfFrame();
        }

        toProgress = 100;
        while (displayProgress < toProgress)
        {
            ++displayProgress;
            SetLoadingPercentage(displayProgress);
            yield return new WaitForEndOfFrame();
        }

        op.allowSceneActivation = true;
        bofang.Bofangbeijing(0);
        // Frees boot-screen assets, then destroys only this component, not its kept-alive
        // GameObject.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        Destroy(this);
    }
    /// <summary>
    /// Takes a percentage from 0 to 100; 50 fills half the image.
    /// </summary>
    private void SetLoadingPercentage(float t)
    {
        jindu.fillAmount = t * 0.01f;
    }
    
}
