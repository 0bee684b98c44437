/*
 * Lazily creates a single shared page that loads its compiled XAML; CurrentPage builds it on first
 * read, then keeps returning that instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestCollectionPage : ContentPage
    {
        static TestCollectionPage _staticCurrent;

        public static TestCollectionPage CurrentPage =>
#pragma warning disable 612
            _staticCurrent ?? (_staticCurrent = new TestCollectionPage());
#pragma warning restore 612

        public TestCollectionPage()
        {
            InitializeComponent();
        }
    }
}
