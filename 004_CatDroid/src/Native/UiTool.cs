/*
 * Serves the shared IAlert and IConfirm interfaces on Android by passing each call unchanged to
 * the pooled AlertDialog.Alert or ConfirmDialog.Confirm.
 */
using System;
using Android.Content;
using Cat.Native;
using Xamarin.Forms;

namespace Cat.Droid.Native
{
    internal class UiTool : IAlert, IConfirm
    {
        [Obsolete]
        public void Alert(string title, string msg, string closeBtText, Action closeCallBack)
        {
            AlertDialog.Alert(title, msg, closeBtText, closeCallBack);
        }

        [Obsolete]
        public void Confirm(string title, string msg, string confirmBtText, string cancelBtText,
            Action<bool> callBack)
        {
            ConfirmDialog.Confirm(title, msg, confirmBtText, cancelBtText, callBack);
        }
    }
}
