/*
 * Order details page code-behind whose constructor only loads the layout declared in the page's
 * XAML.
 */
using Cat.protocol;
using Cat.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Cat.UI.Pages.user;
using Newtonsoft.Json;
using PopupViewLibrary;
using Xamarin.Essentials;

namespace Cat.UI.Pages.order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetails : ContentPage
    {
        public OrderDetails()
        {
            // Creates the XAML-declared controls; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
