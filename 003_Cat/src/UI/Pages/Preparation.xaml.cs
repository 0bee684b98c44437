/*
 * Page with a XAML-compiled layout, reached through CurrentPage, which creates one shared instance
 * on first use and reuses it afterwards.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Preparation
    {
        private static Preparation _staticCurrent;
        public static Preparation CurrentPage => _staticCurrent ?? (_staticCurrent = new Preparation());
        
        public Preparation()
        {
            this.InitializeComponent();
        }
    }
}
