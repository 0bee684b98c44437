/*
 * Callers hand it actions that must run on the UI thread.
 */
using System;

namespace Cat.Native
{
    /// <summary>
    /// UI线程调度
    /// </summary>
    public interface IUiInvoker
    {
        void Invoker(Action action);
    }
}
