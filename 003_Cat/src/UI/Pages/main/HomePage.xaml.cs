/*
 * Acts as the app's single shared bottom-tab page and routes navigation requests. The constructor
 * makes itself the shared instance and copies the user's home title into its view model, which is
 * then passed with the user to CatSystem.BindingOneWay. SetCurrentPage selects a tab, resets the
 * root navigation for login or home, or pushes the page onto the navigation stack.
 */
using Cat.Lib;
using Cat.Native;
using Cat.UI.Pages.login;
using Cat.UI.Pages.market;
using Cat.UI.Pages.me;
using Cat.UI.Pages.order;
using Cat.UI.Pages.service;
using Cat.UI.models;
using Cat.UI.models.manager;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.main {
    /// <summary>
    /// 底部Tab栏
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class HomePage : BottomTabPage {
        static HomePage _staticCurrent;
        HomePageModel _model;

        public static HomePage CurrentPage {
            get {
                // The page is created on first access, and each constructor call also replaces the
                // shared instance.
                return _staticCurrent ?? (_staticCurrent = new HomePage());
            }
        }

        public HomePageModel Model {
            get {
                // The model is cached once BindingContext yields a non-null value, so it depends
                // on InitializeComponent having run.
                return _model ?? (_model = (HomePageModel)BindingContext);
            }
        }

        public HomePage() {
            _staticCurrent = this;
            InitializeComponent();

            // 页面初始化
            Model.Title = User.Current.HomeTitle;
            CatSystem.BindingOneWay(User.Current, "HomeTitle", Model, "Title");

            // 初始化客服管理器
            var liveManager = LiveChatManager.CurrentManager;
        }

        /// <summary>
        /// 设置选中项
        /// </summary>
        public void SetCurrentPage(Page page) {
            // These are reference comparisons against each tab's shared page.
            if (MarketPage.CurrentPage == page ||
                OrderCenterManager.CurrentPage == page ||
                ServiceCenterPage.CurrentPage == page ||
                CatNestPage.CurrentPage == page) {
                SelectedItem = page;
            }
            else if (Login.CurrentPage == page) {
                App.CurrentApp.SetNavPage("login");
            }
            else if (CurrentPage == page) {
                App.CurrentApp.SetNavPage("home");
            }
            else {
                App.CurrentApp.NavPage.PushAsync(page);
            }
        }
    }

    public class HomePageModel : models.BaseModel {
        string _title;

        public string Title {
            get {
                return _title;
            }
            set {
                // The comparison is ordinal, so setting "Home" again raises no notification.
                if (!String.Equals(_title, value, StringComparison.Ordinal)) {
                    _title = value;
                    OnPropertyChanged(nameof(Title));
                }
            }
        }
    }
}
