/*
 * Test page that shows or hides a loading overlay and its spinner from two button handlers, and
 * keeps a static reference to itself.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestModalPage : ContentPage
    {
        static TestModalPage _staticCurrent;

        /// <summary>
        /// 获取当前页面
        /// </summary>
        public static TestModalPage CurrentPage
        {
            get
            {
                // Builds a new page only when none has been constructed yet.
                return _staticCurrent ?? (_staticCurrent = new TestModalPage());
            }
        }

        public TestModalPage()
        {
            // Every construction replaces the static reference, so CurrentPage returns the most
            // recently created page.
            _staticCurrent = this;

            InitializeComponent();

            BindingContext = this;
        }

        private void OnOpenModalPage(object sender, EventArgs e) 
        {
            Cat.Lib.Debug.Log("------------------------");
            // The overlay's visibility and the spinner's running state change together, and the
            // close handler reverses both.
            this.popupLoadingView.IsVisible = true;
            activityIndicator.IsRunning = true;
            }

        private void OnCloseModalPage(object sender, EventArgs e) 
        { 
            Cat.Lib.Debug.Log("-------------------4-----");
            this.popupLoadingView.IsVisible = false;
            activityIndicator.IsRunning = false;
        }

        private void OnOpenModal(object sender, EventArgs e) {

        }
    }
}
