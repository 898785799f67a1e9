using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Short messages for the tester; each toast is written to the log.
    /// </summary>
    public class ToastManager : MonoSingletonBase<ToastManager>
    {
        public void ShowToast(string message)
        {
            Debug.Log("Toast: " + message);
        }
    }
}
