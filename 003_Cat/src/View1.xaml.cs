/*
 * Provides a XAML content view with a shared instance created on first read; constructing it
 * directly does not replace that shared instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class View1 : ContentView
    {
        private static View1 _staticCurrent;
        public static View1 CurrentView
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new View1());
            }
        }

        public View1()
        {
            InitializeComponent();
        }

    }
}
