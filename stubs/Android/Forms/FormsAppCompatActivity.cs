// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity, EntryRenderer and
// ElementChangedEventArgs (Xamarin.Forms.Platform.Android). There is no renderer: the phone
// stand-in reads the page tree itself.
using System;
using Android.Content;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        /// <summary>
        /// Only makes the application current; the real method also creates the platform that
        /// renders its MainPage into native views.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            if (application == null) throw new ArgumentNullException(nameof(application));
            Application.SetCurrentApplication(application);
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public class EntryRenderer
    {
        public EntryRenderer(Context context)
        {
        }

        public EditText Control { get; private set; }

        protected virtual void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
        }
    }
}
