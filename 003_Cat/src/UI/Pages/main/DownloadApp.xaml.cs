/*
 * Page holding a web view; CheckVersion pushes the shared instance and then calls OpenURL to show
 * a URL.
 */
namespace Cat.UI.Pages.main
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DownloadApp : ContentPage
    {
        private static DownloadApp _staticCurrent;
        /// <summary>
        /// Unlike CheckVersion, the constructor doesn't register itself, so only this getter fills
        /// the shared instance.
        /// </summary>
        public static DownloadApp CurrentPage => _staticCurrent ?? (_staticCurrent = new DownloadApp());

        public DownloadApp()
        {
            this.InitializeComponent();
        }

 
        /// <summary>
        /// 打开URL地址
        /// </summary>
        /// <param name="url">URL地址</param>
        public void OpenURL(string url)
        {
       
            this.webView.Source = url;
        }
    }
}
