/*
 * Defines a XAML content view that only loads its markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class View2 : ContentView
    {
        public View2()
        {
            InitializeComponent();
        }
    }
}
