/*
 * Removes the native border of Forms Entry fields by giving the Android control a fully
 * transparent background, and sets the colour used to highlight selected text.
 */
using Android.Content;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

namespace Cat.Droid.Native
{
    internal class NoBorderEntry : EntryRenderer
    {
        private static readonly Color BackgroundColor = new Color(r: 255, g: 255, b: 255, a: 0);
        private static readonly Color HighlightColor = new Color(r: 99, g: 145, b: 160);

        public NoBorderEntry(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // Control can be null here, so the colours are applied only once the native view
            // exists.
            if (Control != null)
            {
                Control.SetBackgroundColor(BackgroundColor);
                Control.SetHighlightColor(HighlightColor);
            }
        }
    }
}
