/*
 * Platform hook showing a one-button alert, then invoking the close callback.
 */
using System;

namespace Cat.Native
{
    /// <summary>
    /// 弹出窗口调用
    /// </summary>
    public interface IAlert
    {
        void Alert(string title, string msg, string closeBtText, Action closeCallBack);
    }
}
