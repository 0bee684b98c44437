/*
 * Defines a shared, lazily created page that reads an entry's bounds after loading XAML and logs
 * an edited copy, plus a gray Entry subclass with an iOS cursor color.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TestEntry : ContentPage
	{
        static TestEntry _staticCurrent;

        public static TestEntry CurrentPage =>
#pragma warning disable 612
        _staticCurrent ?? (_staticCurrent = new TestEntry());
#pragma warning restore 612
        public TestEntry ()
		{
			InitializeComponent ();
            // Bounds is a struct, so the edits below change only this local copy, not the entry's
            // layout.
            var bounds = EntryText.Bounds;
            bounds.Bottom = 10;
            bounds.Left = 20;
            Cat.Lib.Debug.Log(" -------------->>>>>>>   " + bounds.Bottom.ToString());
        }
	}

    public class SimpleEntry : Entry
    {
        public SimpleEntry()
        {
            this.BackgroundColor = Color.Gray;
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Entry.SetCursorColor(this.On<Xamarin.Forms.PlatformConfiguration.iOS>(), Color.FromRgb(78, 201, 176));
        }
    }
}
