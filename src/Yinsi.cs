/*
 * Switches among three panels (jieshaoUI, yinsiUI, gerenUI) and opens privacy-related pages. The
 * panel methods show one panel and hide others. The two protocol methods pass a command string to
 * a singleton dispatcher, and the list methods open external pages with Application.OpenURL.
 */
using UnityEngine;
using FenvaDex.Union;

public class Yinsi : MonoBehaviour
{
    public GameObject jieshaoUI;
    public GameObject yinsiUI;
    public GameObject gerenUI;
    private void Start()
    {

    }

    private void Update()
    {
        
    }
    public void OpenYinsi() {
        jieshaoUI.SetActive(false);
        gerenUI.SetActive(false);
        yinsiUI.SetActive(true);
    }
    public void CloseYinsi() {
        // Leaves gerenUI as it is; OpenYinsi has already hidden it.
        jieshaoUI.SetActive(true);
        yinsiUI.SetActive(false);
    }

    //打开隐私政策
    public void YinsiZhengce()
    {
        Singeton<GameSettingsFunctionScript>.Instance.FunctionDispatch("open_privacy_protocol");
    }
    //打开用户协议
    public void YinsiXieyi()
    {
        Singeton<GameSettingsFunctionScript>.Instance.FunctionDispatch("open_user_protocol");
    }
    /// <summary>
    /// GrenChaXun and CloseGrenChaXun swap between gerenUI and yinsiUI and leave jieshaoUI
    /// untouched.
    /// </summary>
    public void GrenChaXun() 
    {
        gerenUI.SetActive(true);
        yinsiUI.SetActive(false);
    }
    public void CloseGrenChaXun() 
    {
        gerenUI.SetActive(false);
        yinsiUI.SetActive(true);
    }
    //第三方信息共享清单
    public void DisanFang() {
        Application.OpenURL("https://cdn.example/privacy/third-party-list.html");
    }
    public void CloseDisanFang() 
    {
    }
    //权限申请与使用说明
    public void QuanXian()
    {
        Application.OpenURL("https://cdn.example/privacy/permissions.html");
    }
    public void CloseQuanXian()
    {
    }

    //手机系统权限关闭
    public void SouJiqingdan()
    {
        Application.OpenURL("https://cdn.example/privacy/system-permissions.html");
    }
    public void CloseSouJiqingdan()
    {
    }
}
