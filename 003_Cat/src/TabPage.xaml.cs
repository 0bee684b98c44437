/*
 * Defines a XAML content page with a lazily created shared instance, and a model whose View1
 * property returns the shared View1.
 */
using Cat.UI.models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Cat.UI.models.manager;

namespace Cat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabPage : ContentPage
    {
        private static TabPage _staticCurrent;
        public static TabPage CurrentPage
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new TabPage());
            }
        }

        public TabPage()
        {
            InitializeComponent();
        }

    }

    class TabPageModel : BaseModel
    {
        public View1 View1
        {
            get
            {
                // Every read returns View1.CurrentView, creating it on first access.
                return View1.CurrentView;
            }
        }
        

    }
}
