/*
 * Sets up the application shell and its network hooks. The constructor registers the App as the
 * shared instance and shows NavPage, which starts out wrapping StartPage. It then queues a task
 * that registers connection handlers and supplies the server address. SetNavPage later swaps the
 * root navigation page between the login and home pages, for example after a failed automatic
 * login once the connection succeeds.
 */
using System;
using Cat.Lib;
using Cat.Lib.socket;
using Cat.UI.Pages.login;
using Cat.UI.Pages.main;
using Cat.UI.models.manager;
using Cat.UI.models;

namespace Cat
{
    public partial class App : Xamarin.Forms.Application
    {
        /// <summary>
        /// These are the values SetNavPage acts on; any other non-null string only reapplies the
        /// current NavPage as MainPage.
        /// </summary>
        public const string TypeLogin = "login";
        public const string TypeHome = "home";
        
        /// <summary>
        /// The constructor fills this field, so the getter returns the last App constructed and
        /// builds a new one only when none exists yet.
        /// </summary>
        private static App _staticCurrent;
        public static App CurrentApp
        {
            get
            {
                return _staticCurrent ?? (_staticCurrent = new App());
            }
        }


        /// <summary>
        /// Created on first read around StartPage.CurrentPage and replaced by SetNavPage; the
        /// setter raises a change notification only when the reference differs.
        /// </summary>
        private Xamarin.Forms.NavigationPage _navPage;
        public Xamarin.Forms.NavigationPage NavPage
        {
            get
            {
                return _navPage ?? (_navPage = new Xamarin.Forms.NavigationPage(StartPage.CurrentPage));
            }
            private set
            {
                if (Equals(_navPage, value))
                {
                    return;
                }
                _navPage = value;
                OnPropertyChanged(nameof(NavPage));
            }
        }

        /// <summary>
        /// A null type returns without touching MainPage. A new navigation page is built only when
        /// the requested page is not already the current one, and MainPage is reassigned only when
        /// it no longer matches NavPage.
        /// </summary>
        public void SetNavPage(string type)
        {
            if(type == null)
            {
                return;
            }

            if (TypeLogin.Equals(type))
            {
                if(NavPage.CurrentPage != Login.CurrentPage)
                {
                    NavPage = new Xamarin.Forms.NavigationPage(Login.CurrentPage);
                }
            }
            if (TypeHome.Equals(type))
            {
                if(NavPage.CurrentPage != HomePage.CurrentPage)
                {
                    NavPage = new Xamarin.Forms.NavigationPage(new HomePage());
                }
            }
            
            if (MainPage != NavPage)
            {
                MainPage = NavPage;
            }
        }

        private Xamarin.Forms.Page mg;
        public Xamarin.Forms.Page CurrentPage
        {
            get
            {
                return mg;
            }
            set
            {
                if (Equals(mg, value))
                {
                    return;
                }
                mg = value;
                OnPropertyChanged();
            }
        }



        public App()
        {
            _staticCurrent = this;
            InitializeComponent();
            MainPage = NavPage;

            // Handler registration and server settings run later on CatSystem's network queue,
            // after the constructor has shown the first page.
            CatSystem.NetTaskQueue.ExecuteTaskLater(() =>
            {
                Association.Init();
                CatNet.Current.OnConnectSuccess.Add(() =>
                {
                    
                    Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@服务器连接成功...!!!!");

                    // Auto login runs only when Member.Current.ConnectCount is above zero. A
                    // failure shows the message through CatSystem.DoUi and switches to the login
                    // page once the alert is closed.
                    if(Member.Current.ConnectCount > 0)
                    {
                        MemberManager.CurrentManager.AutoLoginJsonProtocol((successful, msg) =>
                        {
                            if (!successful)
                            {
                                CatSystem.DoUi(() =>
                                {
                                    CatSystem.Alert(msg, () =>
                                    {
                                        CurrentApp.SetNavPage(TypeLogin);
                                    });
                                });

                            }
                        });
                    }

                    return NetEventDelegateReturnA.NotRemove;
                });
                CatNet.Current.OnConnectFail.Add(() =>
                {
                    Debug.Log("====================================连接失败....");

                    return NetEventDelegateReturnA.NotRemove;
                });
                CatNet.Current.OnDisConnect.Add(() =>
                {

                    Debug.Log("=====================================连接断开....");

                    return NetEventDelegateReturnA.NotRemove;
                });
                CatNet.Current.ServerInfoHandle = () =>
                {

                    // CAT_SERVER ("host" or "host:port") points the app at another server, such
                    // as the local stand-in.
                    string[] server = Environment.GetEnvironmentVariable("CAT_SERVER")?.Split(':');
                    // With CAT_SERVER set to myhost:3000 the result is Ip myhost and Port 3000.
                    // Plain myhost keeps port 2000, an unset variable keeps both defaults, and a
                    // non-numeric port makes int.Parse throw.
                    return new ServerInfo
                    {
                        Ip = server?[0] ?? "203.0.113.10",
                        Port = server?.Length > 1 ? int.Parse(server[1]) : 2000,
                    };
                };
            });
        }
        protected override void OnStart()
        {

        }
    }
}
