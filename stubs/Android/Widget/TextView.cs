// Stand-in for Android.Widget.TextView, Button and EditText (Mono.Android).
namespace Android.Widget
{
    public class TextView : Android.Views.View
    {
        public string Text { get; set; }

        /// <summary>
        /// Does nothing here, unlike Android.
        /// </summary>
        public void SetHighlightColor(Android.Graphics.Color color)
        {
        }
    }

    public class Button : TextView
    {
    }

    public class EditText : TextView
    {
    }
}
