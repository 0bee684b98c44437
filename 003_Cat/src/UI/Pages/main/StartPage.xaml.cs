/*
 * Runs a start screen that counts down from the bound model's remaining time and moves to the
 * login page when it reaches zero, or sooner if the user taps to skip. The page, its model and the
 * countdown's stop action are shared between the lifecycle method and the click handlers.
 * OnAppearing starts the countdown and keeps its stop action, and the skip handler invokes that
 * action before navigating. A second click handler checks the app version with the server, then
 * either tries automatic login or offers a download link, and switches the page to manual mode on
 * timeout.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartPage : ContentPage
    {
        private static StartPage _staticCurrent;

        /// <summary>
        /// Creates a page only when none is stored; since the constructor also stores itself, this
        /// returns the most recently constructed page.
        /// </summary>
        public static StartPage CurrentPage => _staticCurrent ?? (_staticCurrent = new StartPage());

        private StartPageModel _model;

        /// <summary>
        /// Casts BindingContext on first read and caches it; a null context is not cached, so the
        /// next read tries again.
        /// </summary>
        public StartPageModel Model => _model ?? (_model = (StartPageModel) this.BindingContext);

        public StartPage()
        {
            _staticCurrent = this;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// Stays null until the page first appears.
        /// </summary>
        private Action _stopCountDown;

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Counts from the model's RemainingTime (5 by default), writing each reported second
            // back to the model.
            _stopCountDown = Lib.CatSystem.CountDownSecond(Model.RemainingTime, time =>
            {
                // The skip label only follows the countdown while IsChange is true.
                if (Model.IsChange)
                {
                    Model.ShowContent = $"跳过... {time} 秒";
                }

                Model.RemainingTime = time;

                if (time == 0)
                {
                    // Navigation is marshalled to the UI thread because the tick callback may run
                    // elsewhere.
                    Lib.CatSystem.DoUi(() =>
                    {

                        Lib.Debug.Log("自动进入登陆页");
                        App.CurrentApp.SetNavPage("login");
                    });
                }

                
            });
        }

        private void OnChangeTimeJumpPage(object sender, EventArgs e)
        {

        }

        [Obsolete]
        private void OnClickJumpPage1(object sender, EventArgs e)
        {
            Lib.Debug.Log("点击事件： ----->");

            Lib.Debug.Log("检查版本---》》》 ");
            // Clearing IsChange stops the countdown from overwriting ShowContent while the check
            // runs.
            Model.IsChange = false;
            _protocol.app.edition.NewestData requestData = new _protocol.app.edition.NewestData()
            {
                requestId = Lib.CatNet.NewNextRequestId
            };
            models.manager.ServiceManager.CurrentManager.NewestData(requestData, result =>
            {
                if (result.successful)
                {
                    // A matching version leads to automatic login, which opens home on success and
                    // login on failure; any other version shows a download prompt.
                    if (result.edition.editionCode.Equals(models.Member.Current.Version))
                    {
                        Model.IsChange = false;
                        Model.Successful = false;
                        Lib.Debug.Log("登录---》》》 ");
                        models.manager.MemberManager.CurrentManager.AutoLoginJsonProtocol((success, msg) =>
                        {
                            Lib.Debug.Log("自动登录结果：" + success + " --> " + msg);
                            Lib.CatSystem.DoUi(() =>
                            {
                                if (!success)
                                {
                                    App.CurrentApp.SetNavPage("login");
                                    return;
                                }

                                App.CurrentApp.SetNavPage("home");
                            });
                        });
                        return;
                    }

                    // 去下载 提示
                    Lib.CatSystem.DoUi(() =>
                    {
                        Lib.CatSystem.Alert("提示", "您的版本不是最新版本,请去下载最新版本", () =>
                        {
                            Xamarin.Essentials.Browser.OpenAsync(result.edition.downloadUrl, Xamarin.Essentials.BrowserLaunchMode.SystemPreferred);
                        });
                    });

                }
            },new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
            {
                // On timeout, zero time and IsChange true leave the user a manual prompt.
                Model.ShowContent = "检查超时，请点击按钮登录";
                Model.RemainingTime = 0;
                Model.IsChange = true;
            }));
            
            
        }

        private void OnClickJumpPageNew(object sender, EventArgs e)
        {
            // Null-conditional because a tap can arrive before OnAppearing has stored the stop
            // action.
            _stopCountDown?.Invoke();

            Lib.CatSystem.DoUi(() =>
            {
                Lib.Debug.Log("主动进入登陆页");
                App.CurrentApp.SetNavPage("login");
            });
        }
    }

}
