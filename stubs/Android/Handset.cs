// Stand-in for the phone's own side of Android (the Looper of the main thread, the window manager's
// list of shown dialogs, the activity manager that answers StartActivityForResult, the browser app).
// The phone stand-in (stubs/Phone) drives the app through this class; the app never calls it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;

namespace StandIn
{
    public static class Handset
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        private static readonly object Lock = new object();
        private static readonly List<Dialog> ShownDialogs = new List<Dialog>();
        private static Thread _uiThread;
        private static Request _request;

        /// <summary>Reports what an action on the UI loop threw (Android would stop the app).</summary>
        public static Action<Exception> OnUiException = e => Console.Error.WriteLine("UI loop: " + e);

        public static bool IsUiThread => Thread.CurrentThread == _uiThread;

        public static void Post(Action action) => Queue.Add(action);

        /// <summary>Runs inline on the UI thread, else posts to it (Activity.RunOnUiThread).</summary>
        public static void RunOnUiThread(Action action)
        {
            if (IsUiThread) action();
            else Post(action);
        }

        /// <summary>The UI loop: runs posted actions on the calling thread, for good.</summary>
        public static void RunLoop()
        {
            _uiThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext());
            foreach (Action action in Queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    OnUiException?.Invoke(e);
                }
            }
        }

        /// <summary>Creates the activity and calls its OnCreate, as the system does at launch.</summary>
        public static Activity Launch(Type activityType)
        {
            Activity activity = (Activity) Activator.CreateInstance(activityType);
            activity.PerformCreate(null);
            return activity;
        }

        #region dialogs

        internal static void Shown(Dialog dialog)
        {
            lock (Lock)
            {
                ShownDialogs.Remove(dialog);
                ShownDialogs.Add(dialog);
            }
        }

        internal static void Hidden(Dialog dialog)
        {
            lock (Lock) ShownDialogs.Remove(dialog);
        }

        /// <summary>Shown dialogs, oldest first.</summary>
        public static IReadOnlyList<Dialog> Dialogs
        {
            get
            {
                lock (Lock) return ShownDialogs.ToArray();
            }
        }

        /// <summary>A dialog's views in layout order.</summary>
        public static IReadOnlyList<View> Views(Dialog dialog) => dialog.Window.Views;

        #endregion

        #region activity results

        private class Request
        {
            public Activity Activity;
            public Intent Intent;
            public int RequestCode;
        }

        internal static void StartActivityForResult(Activity activity, Intent intent, int requestCode)
        {
            lock (Lock) _request = new Request {Activity = activity, Intent = intent, RequestCode = requestCode};
        }

        /// <summary>Title of the chooser waiting for an answer, or null.</summary>
        public static string PendingRequest
        {
            get
            {
                lock (Lock) return _request == null ? null : _request.Intent.Title ?? _request.Intent.Action ?? "";
            }
        }

        /// <summary>Answers the waiting request later on the UI loop; false if none waits.</summary>
        public static bool AnswerRequest(Result resultCode, Intent data)
        {
            Request request;
            lock (Lock)
            {
                request = _request;
                _request = null;
            }

            if (request == null) return false;
            Post(() => request.Activity.DispatchActivityResult(request.RequestCode, resultCode, data));
            return true;
        }

        #endregion

        /// <summary>The page the browser shows, or null when the browser is closed.</summary>
        public static string BrowserUrl { get; set; }

        private class UiSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Handset.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsUiThread)
                {
                    d(state);
                    return;
                }

                using (ManualResetEventSlim done = new ManualResetEventSlim())
                {
                    Handset.Post(() =>
                    {
                        try { d(state); }
                        finally { done.Set(); }
                    });
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
