/*
 * A content view whose layout comes entirely from its compiled markup through InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestModalView : ContentView
    {
        public TestModalView()
        {
            InitializeComponent();
        }
    }
}
