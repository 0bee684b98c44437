/*
 * Lazily creates one shared page instance and exposes its BindingContext as a typed model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeTabbed : ContentPage
    {
        static HomeTabbed _staticCurrent;

        HomeTabbedModel _model;

        public static HomeTabbed CurrentPage
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new HomeTabbed());
            }
        }

        public HomeTabbedModel Model
        {
            // The cast runs on the first read with a non-null context and is then cached, so later
            // BindingContext changes are not seen.
            get { return _model ?? (_model = (HomeTabbedModel)BindingContext); }
        }

        public HomeTabbed()
        {
            InitializeComponent();
        }
    }
}
