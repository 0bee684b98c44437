// Stand-in for Android.Views.View and Android.Views.WindowFeatures (Mono.Android).
namespace Android.Views
{
    public enum WindowFeatures
    {
        NoTitle = 1,
    }

    public class View : Java.Lang.Object
    {
        private IOnClickListener _onClickListener;

        public int Id { get; set; }

        public void SetOnClickListener(IOnClickListener l)
        {
            _onClickListener = l;
        }

        /// <summary>
        /// Does nothing here; on Android it changes the view's background.
        /// </summary>
        public void SetBackgroundColor(Android.Graphics.Color color)
        {
        }

        /// <summary>Calls the click listener; false when there is none.</summary>
        public bool PerformClick()
        {
            if (_onClickListener == null) return false;
            _onClickListener.OnClick(this);
            return true;
        }

        public interface IOnClickListener
        {
            void OnClick(View v);
        }
    }
}
