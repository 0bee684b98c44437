// Stand-in for Android.App.Dialog (Mono.Android): keeps its window and views; Show, Hide and Dismiss tell the
// phone stand-in which dialogs are on the screen.
using Android.Content;
using Android.OS;
using Android.Views;
using StandIn;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        private bool _created;

        public Dialog(Context context)
        {
            Context = context;
            Window = new Window(context);
        }

        public Context Context { get; }

        public Window Window { get; }

        public bool IsShowing { get; private set; }

        public bool RequestWindowFeature(int featureId) => true;

        public void SetCancelable(bool flag)
        {
        }

        public void SetContentView(int layoutResID) => Window.SetContentView(layoutResID);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>The first Show runs OnCreate once.</summary>
        public void Show()
        {
            if (!_created)
            {
                _created = true;
                OnCreate(null);
            }

            IsShowing = true;
            Handset.Shown(this);
        }

        public void Hide()
        {
            IsShowing = false;
            Handset.Hidden(this);
        }

        public void Dismiss() => Hide();
    }
}
