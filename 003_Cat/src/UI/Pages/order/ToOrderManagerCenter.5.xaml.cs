using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ToOrderManagerCenter : ContentPage
    {
    }
}
