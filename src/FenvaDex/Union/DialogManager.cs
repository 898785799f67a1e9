using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// A confirm dialog: its confirm and cancel buttons close it and run the action it was shown with.
    /// </summary>
    public class DialogManager : MonoSingletonBase<DialogManager>
    {
        private Action _onConfirm;
        private Action _onCancel;

        public void ShowDialog(string content, Action onConfirm, Action onCancel)
        {
            _onConfirm = onConfirm;
            _onCancel = onCancel;
            Debug.Log("Dialog: " + content);
        }

        public void OnConfirmClick()
        {
            var action = _onConfirm;
            _onConfirm = _onCancel = null;
            action?.Invoke();
        }

        public void OnCancelClick()
        {
            var action = _onCancel;
            _onConfirm = _onCancel = null;
            action?.Invoke();
        }
    }
}
