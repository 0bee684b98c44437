/*
 * Shows a page bound to a ToUpDateModel: it pops itself when the model's IsClose is set, opens the
 * model's Url in the system browser and blocks the back button.
 */
using System;
using Cat.Native;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ToUpdate : ContentPage
    {
        private static ToUpdate _staticCurrent;

        private ToUpDateModel _model;

        /// <summary>
        /// The constructor also sets this field, so the most recently constructed page is returned.
        /// </summary>
        public static ToUpdate CurrentPage => _staticCurrent = _staticCurrent ?? new ToUpdate();
        /// <summary>
        /// Cached after the first read, so a later BindingContext change is not seen.
        /// </summary>
        public ToUpDateModel Model => _model = _model ?? (ToUpDateModel) BindingContext;
        
        
        public ToUpdate()
        {
            _staticCurrent = this;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private void Load(object sender, EventArgs e)
        {
            if (Model.IsClose)
            {
                App.CurrentApp.NavPage.PopAsync();
                return;
            }
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            Browser.OpenAsync(Model.Url, BrowserLaunchMode.SystemPreferred);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the page stays.
            return true;
        }
    }
}
