/*
 * Handles the "real_name_system" group. One item starts the SDK's real-name authentication; the
 * other asks RealNameService whether the device is verified and reports the result.
 */
using LGSDKDevKit;

namespace FenvaDex.Union
{
    public class RealNameSystemFunctionScript : Singeton<RealNameSystemFunctionScript>,IFunctionDispatcher
    {

        public void FunctionDispatch(string itemNameId)
        {
            switch (itemNameId)
            {
                case "real_name_authentication":
                    LGSDKDevKit.RealNameService.RealNameAuth();
                    break;

                case "check_if_the_real_name_authentication":
                    // The success callback receives isRealNameVerified first, then isAdult.
                    LGSDKDevKit.RealNameService.CheckDeviceRealName((bool isRealNameVerified, bool isAdult) =>
                    {
                        // Both flags are printed with bool.ToString, e.g.
                        // isRealNameVerified:True---isAdult:False, and the same line goes to the
                        // Unity log and to a toast.
                        string succlog = "get device Verified onSuc isRealNameVerified:" + isRealNameVerified.ToString() + "---isAdult:" + isAdult.ToString();
                        UnityEngine.Debug.Log(succlog);
                        ToastManager.Instance.ShowToast(succlog);
                    }, (int Errno, string ErrMsg) => {

                        // Failure reports the numeric error and its message in one line, logged
                        // and toasted like the success case.
                        string Failedlog = "get device Verified info OnFail:" + Errno + ",errMsg:" + ErrMsg;
                        UnityEngine.Debug.Log(Failedlog);
                        ToastManager.Instance.ShowToast(Failedlog);
                    });


                    break;
            } 
        }

    }
}
