/*
 * Runs the action on the main activity's UI thread, and does nothing when there is no activity
 * instance.
 */
using System;
using Android.App;

namespace Cat.Droid.Native
{
    internal class UiInvoker : Cat.Native.IUiInvoker
    {
        public void Invoker(Action action)
        {
            ((Activity) MainActivity.Instance)?.RunOnUiThread(action);
        }
    }
}
