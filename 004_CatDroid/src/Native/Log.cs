using System;

namespace Cat.Droid.Native
{
    internal class Log : Cat.Native.ILog
    {
        /// <summary>
        /// Logs at Info level under the tag "Xamarin".
        /// </summary>
        void Cat.Native.ILog.Log(string msg)
        {
            Android.Util.Log.Info("Xamarin", msg);
        }

        /// <summary>
        /// Logs at Error level under the same tag, with the stack trace.
        /// </summary>
        void Cat.Native.ILog.Log(Exception e)
        {
            Android.Util.Log.Error("Xamarin", e.ToString());
        }
    }
}
