/*
 * Version-update page: tapping the line logs the model's download URL, pushes the shared
 * DownloadApp page onto the app's navigation stack, and loads that URL into it.
 */
namespace Cat.UI.Pages.main
{
    using Cat.Lib;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckVersion : ContentPage
    {
        private static CheckVersion _staticCurrent;
        public static CheckVersion CurrentPage => _staticCurrent ?? (_staticCurrent = new CheckVersion());

        /// <summary>
        /// Casts BindingContext on first read and caches it, so a later BindingContext change is
        /// not seen here.
        /// </summary>
        public CheckVersionModel Model => this._model ?? (this._model = (CheckVersionModel) this.BindingContext);

        private CheckVersionModel _model;

        public CheckVersion()
        {
            _staticCurrent = this;
            this.InitializeComponent();
        }

        private void OnClickLine(object sender, System.EventArgs e)
        {
            Debug.Log("打开网页"+Model.DownloadUrl);
            App.CurrentApp.NavPage. PushAsync(DownloadApp.CurrentPage);
            DownloadApp.CurrentPage.OpenURL(Model.DownloadUrl);
        }
    }
}
