/*
 * Exercises the SDK flows through the host: the real-name gate at boot, play-time limits, nickname
 * and sensitive-word checks, privacy pages and the function-test menu. SdkState sets the next SDK
 * answer before the code under test asks for it, and Logged checks for the toasts, dialogs and
 * pages that resulted. Function-test items are reached either through Click, which calls the item
 * delegate directly, or through Press and Program.Act, which go through the menu and its dialogs.
 */
using FenvaDex.Union;
using Host;
using LGSDKJava;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The SDK's real-name gate, sensitive-word check, privacy pages and the function-test dispatch.</summary>
public class SdkTests : Play
{
    [Fact]
    public void SecondRunGoesStraightToLoading()
    {
        // With first_real_name at 1, boot skips verification and reaches MainUI.
        Prefs("first_real_name", 1);
        Start("Boot");
        Run(3);
        Assert.False(Logged("real-name verification"));
        Assert.Equal("MainUI", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RealNameFailuresContinueOnlyFor5001AndOtherwiseAskAgain()
    {
        // Code -5001 is let through: boot continues, first_real_name is saved as 1, and no adult
        // check is logged.
        SdkState.FailNextVerification(-5001, "verification closed");
        Start("Boot");
        Run(3);
        Assert.Equal("MainUI", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("first_real_name"));
        Assert.False(Logged("adult verified"));

        // Reset to 0, since with 1 the next boot would skip verification as in the previous test.
        Prefs("first_real_name", 0);
        // Any other code, here -1, is logged and verification is asked again; the second attempt
        // succeeds and logs the adult result.
        SdkState.FailNextVerification(-1, "network");
        Start("Boot");
        Run(3);
        Assert.True(Logged("real-name verification failed: -1"));
        Assert.True(Logged("adult verified"));
        Assert.Equal("MainUI", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void NoPlayTimeLeftQuits()
    {
        Start("Boot");
        Run(0.1f);
        // A remaining time of 30 with false keeps the game running; 0 with true requests quit.
        SdkState.TriggerAntiAddiction(30, false);
        Run(0.1f);
        Assert.False(Application.quitRequested);
        SdkState.TriggerAntiAddiction(0, true);
        Run(0.1f);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void NicknamePassesOnlyWhenClean()
    {
        Start("MainUI");
        var field = UImain.instece.NickName;
        var start = field.GetComponent<Shuruname>().buttomnstart;
        // A name with a blocked word is rejected: the field is cleared and the failing toast
        // logged. Pressing again on the now empty field gives a different toast, and start stays
        // hidden.
        Assert.True(Program.Act("type 赌博大王"));
        Press("Shuruname.inputOver");
        Assert.Equal("", field.text);
        Assert.True(Logged("Toast: 校验不通过,请重新输入"));
        Press("Shuruname.inputOver");
        Assert.True(Logged("Toast: 结果未知"));
        Assert.False(start.activeSelf);

        // A clean name is saved to NickName, sets Firstdenglu, shows start and appears in
        // feijiname.
        Assert.True(Program.Act("type Nova"));
        Press("Shuruname.inputOver");
        Assert.True(Logged("Toast: 校验通过"));
        Assert.Equal("Nova", PlayerPrefs.GetString("NickName"));
        Assert.Equal(1, PlayerPrefs.GetInt("Firstdenglu"));
        Assert.True(start.activeSelf);
        Assert.Equal("Nova", UImain.instece.feijiname.text);
    }

    [Fact]
    public void PrivacyButtonsOpenPagesAndSwapPanels()
    {
        Menu();
        var privacy = Find<Yinsi>();
        // The first two buttons open in-app pages; the other three open web addresses.
        Press("Yinsi.YinsiZhengce");
        Press("Yinsi.YinsiXieyi");
        Press("Yinsi.DisanFang");
        Press("Yinsi.QuanXian");
        Press("Yinsi.SouJiqingdan");
        Assert.True(Logged("privacy protocol page opens"));
        Assert.True(Logged("user protocol page opens"));
        Assert.True(Logged("OpenURL https://cdn.example/privacy/third-party-list.html"));
        Assert.True(Logged("OpenURL https://cdn.example/privacy/permissions.html"));
        Assert.True(Logged("OpenURL https://cdn.example/privacy/system-permissions.html"));

        // Panels swap in pairs: opening one hides the one it came from, and closing reverses the
        // swap.
        Press("Yinsi.OpenYinsi");
        Assert.True(privacy.yinsiUI.activeSelf && !privacy.jieshaoUI.activeSelf);
        Press("Yinsi.GrenChaXun");
        Assert.True(privacy.gerenUI.activeSelf && !privacy.yinsiUI.activeSelf);
        Press("Yinsi.CloseGrenChaXun");
        Assert.True(privacy.yinsiUI.activeSelf && !privacy.gerenUI.activeSelf);
        Press("Yinsi.CloseYinsi");
        Assert.True(privacy.jieshaoUI.activeSelf && !privacy.yinsiUI.activeSelf);
    }

    static void Click(string group, string item)
    {
        // Builds entities that carry only NameId and calls the delegate directly, skipping the
        // menu; one frame then lets queued work run.
        ItemClickDelegate.OnItemClick(new SecondLevelFunctionsEntity { NameId = group }, new ThirdLevelFunctionsEntity { NameId = item });
        Engine.Frame();
    }

    [Fact]
    public void FunctionTestSceneStartsTheKitAndItsDeskTop()
    {
        Start(Host.Scenes.FunctionTest);
        Run(0.1f);
        Assert.True(Logged("Toast: InitSuccess"));
        var desk = GameObject.Find("MainDeskTop(Clone)").GetComponent<Canvas>();
        Assert.Equal(Camera.main, desk.worldCamera);
        SceneManager.LoadScene("MainUI");
        Run(0.1f);
        // Unity objects test false once destroyed, so this checks that the desk survives loading
        // MainUI.
        Assert.True(desk);
    }

    [Fact]
    public void RealNameItemsReportTheDeviceAndVerify()
    {
        Start(Host.Scenes.FunctionTest);
        Run(0.1f);
        // Before any verification the device reports not verified and not adult.
        Click("real_name_system", "check_if_the_real_name_authentication");
        Assert.True(Logged("Toast: get device Verified onSuc isRealNameVerified:False---isAdult:False"));
        // The next verification answers as a minor; afterwards the check reports verified but not
        // adult.
        SdkState.VerifyNextAsMinor();
        Click("real_name_system", "real_name_authentication");
        Assert.True(Logged("Toast: RealNameVerified onSuc isAdult:False"));
        Click("real_name_system", "check_if_the_real_name_authentication");
        Assert.True(Logged("isRealNameVerified:True---isAdult:False"));
        (bool, bool) answer = default;
        // The same result read through the service callback, which is given a 0.1 second run to
        // arrive.
        FenvaDex.Union.LGSDKDevKit.RealNameService.CheckDeviceRealName((verified, adult) => answer = (verified, adult));
        Run(0.1f);
        Assert.Equal((true, false), answer);
    }

    [Fact]
    public void DevicePrivacyInfoIsShownAndClosedOnlyOnConfirm()
    {
        Start(Host.Scenes.FunctionTest);
        Click("login_function", "query_device_privacy_info");
        Assert.True(Logged("Toast: 获取设备隐私信息成功---,设备信息为 : {\"device_model\":"));
        // Closing asks for confirmation: cancel keeps the info, confirm removes it, and a later
        // query then fails with -1.
        Click("login_function", "close_device_info");
        Assert.True(Logged("Dialog: 确认要注销设备信息?"));
        Assert.True(Program.Act("DialogManager.OnCancelClick"));
        Assert.False(Logged("注销设备信息成功"));
        Click("login_function", "close_device_info");
        Assert.True(Program.Act("DialogManager.OnConfirmClick"));
        Assert.True(Logged("Toast: 注销设备信息成功"));
        Click("login_function", "query_device_privacy_info");
        Assert.True(Logged("Toast: 获取设备隐私信息失败 errorCode = -1"));
    }

    [Fact]
    public void SensitiveWordItemPromptsForTextThenGivesTheVerdict()
    {
        Start(Host.Scenes.FunctionTest);
        var check = Singeton<AppreciationFunctionScript>.Instance;
        // Empty input prompts for text instead of running the check.
        check.currentInputSensitiveWords = "";
        Click("appreciation_functions", "gp_sensitive_words_verify");
        Assert.True(Logged("Toast: 请输入敏感词/语句"));
        check.currentInputSensitiveWords = "no more shit";
        Click("appreciation_functions", "gp_sensitive_words_verify");
        Assert.True(Logged("Toast: 校验不通过"));
        check.currentInputSensitiveWords = "hello racers";
        Click("appreciation_functions", "gp_sensitive_words_verify");
        Assert.True(Logged("Toast: 校验通过"));
    }

    [Fact]
    public void PageSettingsAndFloatBallItemsReachTheirServices()
    {
        Start(Host.Scenes.FunctionTest);
        Click("appreciation_functions", "webview_browser");
        Assert.True(Logged("browser opens https://community.example/uapp/front/community?from=2"));
        Click("game_settings", "open_privacy_protocol");
        Assert.True(Logged("privacy protocol page opens"));
        Click("require_idfa", "open_user_protocol");
        Assert.True(Logged("user protocol page opens"));
        Click("float_ball", "create_float_ball");
        Assert.True(Logged("float ball created"));
    }

    /// <summary>
    /// Throws if the object is inactive or missing, since GameObject.Find returns only active
    /// objects, or if it has no Text.
    /// </summary>
    static string TextOf(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;

    [Fact]
    public void FunctionMenuShowsEntriesInTheLanguageAndRunsThem()
    {
        // Set before Start; switching to EN later is followed by a fresh Start before the labels
        // are read.
        PlayerPrefs.SetString("YUYANNAGE", "ZH");
        Start(Host.Scenes.FunctionTest);
        Run(0.1f);
        Assert.Equal("功能测试", TextOf("descriptionText"));
        Assert.Equal("SDK 2300", TextOf("versionText"));
        Assert.Equal("实名认证", TextOf("real_name_system"));
        Press("click", "appreciation_functions");
        // Opening appreciation_functions leaves the ios_app_rating item hidden.
        Assert.Null(GameObject.Find("ios_app_rating"));
        Press("type", "hello racers");
        Press("click", "gp_sensitive_words_verify");
        Assert.True(Logged("Toast: 校验通过"));
        // A second click on the group closes it, so its items are no longer found.
        Press("click", "appreciation_functions");
        Assert.Null(GameObject.Find("gp_sensitive_words_verify"));

        Press("click", "float_ball");
        Press("click", "create_float_ball");
        // Inside the opened group, create_float_ball logs nothing, while the positioned item logs
        // its 100,100 position.
        Assert.False(Logged("float ball created"));
        Press("click", "create_float_ball_at_position");
        Assert.True(Logged("float ball created at 100,100"));
        Press("click", "detailBackButton");
        Press("click", "ad_volume_in_reward_video");
        Assert.True(Logged("Toast: float ball reward"));
        // Act returns false for this call with made-up entity names.
        Assert.False(Program.Act("ItemClickDelegate.OnItemClick a b"));

        PlayerPrefs.SetString("YUYANNAGE", "EN");
        Start(Host.Scenes.FunctionTest);
        Run(0.1f);
        Assert.Equal("FUNCTION TEST", TextOf("descriptionText"));
        Assert.Equal("Real name system", TextOf("real_name_system"));
    }
}
