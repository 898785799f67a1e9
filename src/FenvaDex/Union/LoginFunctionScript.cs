/*
 * Handles the "login_function" group. Device-privacy items call LGDeviceInfoService with a success
 * callback and a failure callback. Each callback builds one message string, writes it with Log.D
 * and shows it as a toast, so the user sees the same text as the log. Closing device info first
 * asks for confirmation through a dialog.
 */
using LGSDKDevKit;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 登录调用
    /// </summary>
    public class LoginFunctionScript : Singeton<LoginFunctionScript>,IFunctionDispatcher
    {

        public void FunctionDispatch(string itemNameId)
        {
            // Item ids not listed here fall out of the switch and do nothing.
            switch (itemNameId)
            {
                case "login":
                    break;

                case "check_if_visitors":
                    break;

                case "guest_account_binding":
                    break;

                case "switch_account":
                    break;

                case "query_account_info":
                    break;

                case "update_account_nickname":
                    break;

                case "close_account":
                    break;

                case "unbind_douyin":
                    break;

                case "clear_account_token":
                    ToastManager.Instance.ShowToast("clear token");
                    break;

                case "query_device_privacy_info":
                    LGDeviceInfoService.Instance.QueryDevicePrivacyInfo((Info) => {
                        // The returned info object is turned into JSON text with Json.Serialize,
                        // so the whole result fits in one toast.
                        string SucMsg = "获取设备隐私信息成功---,设备信息为 : " + Json.Serialize(Info);        
                        Log.D(SucMsg);
                        ToastManager.Instance.ShowToast(SucMsg);

                    }, (errorCode, errorMessage) => {
                        
                        string FailMsg = $"获取设备隐私信息失败 errorCode = {errorCode}, errorMessage = {errorMessage}";
                        Log.D(FailMsg);
                        ToastManager.Instance.ShowToast(FailMsg);
                    });
                    break;

                case "close_device_info":
                    // CloseDeviceInfo runs only inside the dialog's confirm callback; null is
                    // passed as the third argument, so nothing is attached there.
                    DialogManager.Instance.ShowDialog("确认要注销设备信息?", () =>
                    {
                        LGDeviceInfoService.Instance.CloseDeviceInfo((message) => {
                            string SucMsg = "注销设备信息成功 message = " + message;
                            Log.D(SucMsg);
                            ToastManager.Instance.ShowToast(SucMsg);

                        }, (errorCode, errorMessage) => {
                            
                            string FailMsg = $"注销设备信息失败 errorCode = {errorCode}, errorMessage = {errorMessage}";
                            Log.D(FailMsg);
                            ToastManager.Instance.ShowToast(FailMsg);
                        });
                    }, null);
                    break;
            }
        }

        public static void pollingCustomerSystemRedNumberSample()
        {
        }
    }
}
