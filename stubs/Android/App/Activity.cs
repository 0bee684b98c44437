// Stand-in for Android.App.Activity and Android.App.Result (Mono.Android): the UI thread and the
// activity results go through the phone stand-in (StandIn.Handset).
using System;
using Android.Content;
using Android.OS;
using StandIn;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
    }

    public class Activity : Context
    {
        private ContentResolver _contentResolver;

        public ContentResolver ContentResolver => _contentResolver ?? (_contentResolver = new ContentResolver());

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        /// <summary>Runs inline on the UI thread, else posts to it.</summary>
        public void RunOnUiThread(Action action)
        {
            Handset.RunOnUiThread(action);
        }

        /// <summary>The phone answers later, on the UI loop, through OnActivityResult.</summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Handset.StartActivityForResult(this, intent, requestCode);
        }

        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        internal void DispatchActivityResult(int requestCode, Result resultCode, Intent data) =>
            OnActivityResult(requestCode, resultCode, data);
    }
}
