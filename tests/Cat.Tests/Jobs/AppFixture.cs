using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Cat.Server;
using Cat.UI.Pages.main;
using Cat.UI.Pages.me;
using StandIn;
using Xamarin.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cat.Tests.Jobs
{
    /// <summary>
    /// The program as it starts: the server stand-in on free loopback ports, CAT_SERVER pointing at
    /// it, the phone stand-in on a fresh storage folder launching MainActivity. Once a process.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public static readonly TimeSpan Wait = TimeSpan.FromSeconds(40);

        public AppFixture()
        {
            Server = new CatServer { Handlers = { Output = _ => { } } };
            Server.Start(0, 0);
            Environment.SetEnvironmentVariable("CAT_SERVER", "127.0.0.1:" + Server.TcpPort);
            Phone = new Phone(Path.Combine(Path.GetTempPath(), "cat-tests-" + Guid.NewGuid().ToString("N")));
            Phone.Start();
            // What the program shows first, kept for the start test.
            Phone.WaitFor("跳过", Wait);
            FirstScreen = Phone.Screen();
        }

        public CatServer Server { get; }

        public Phone Phone { get; }

        public string FirstScreen { get; }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>Runs the job tests in the order of their names: the app lives once per process.</summary>
    public class ByNameOrderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
        }
    }

    /// <summary>
    /// The jobs, driven from the program's start through their pages. One partial part per area of
    /// the app; names start with a letter for their part and run in name order.
    /// </summary>
    [Collection("App")]
    [TestCaseOrderer("Cat.Tests.Jobs.ByNameOrderer", "Cat.Tests")]
    public partial class AppJobs
    {
        private readonly AppFixture _app;

        public AppJobs(AppFixture app)
        {
            _app = app;
        }

        private Phone Phone => _app.Phone;

        private CatServer Server => _app.Server;

        private void See(string text) => Phone.WaitFor(text, AppFixture.Wait);

        /// <summary>Taps the dialog's button and waits until no dialog shows.</summary>
        private void Dismiss(string button = "知道了")
        {
            See("[dialog]");
            Phone.Tap("<" + button + ">");
            Phone.WaitFor(() => StandIn.Handset.Dialogs.Count == 0, AppFixture.Wait);
        }

        private bool OnHome() => Phone.Run(() =>
            Application.Current.MainPage is NavigationPage navigationPage && navigationPage.CurrentPage is HomePage);

        /// <summary>The member bound to the app's connection on the server, or null.</summary>
        private MemberRec LoggedIn()
        {
            lock (Server.State)
            {
                int id = Server.Handlers.Connections.Select(c => c.MemberId).FirstOrDefault(i => i != 0);
                return Server.State.Members.FirstOrDefault(m => m.Id == id);
            }
        }

        /// <summary>
        /// Brings the app to the home tabs logged in as this member: back to the root, log out
        /// through 我的猫窝 → 个人信息 → 安全退出 if another member is in, then log in on Login.
        /// </summary>
        private void LogIn(string phone, string password = "123456")
        {
            while (StandIn.Handset.Dialogs.Count > 0) Phone.Tap(1);
            while (Phone.Run(() => Application.Current.MainPage.Navigation.NavigationStack.Count > 1)) Phone.Back();
            if (OnHome() && LoggedIn()?.PhoneNum == phone)
            {
                return;
            }
            if (OnHome())
            {
                LogOut();
            }
            See("请输入手机号码");
            Phone.Tap("登录");
            Phone.Type("请输入手机号码", phone);
            Phone.Type("请输入密码", password);
            Phone.Tap("<登录>");
            Phone.WaitFor(OnHome, AppFixture.Wait);
        }

        /// <summary>From the home tabs through 我的猫窝 → 个人信息 → 安全退出, until the server has the logout.</summary>
        private void LogOut()
        {
            // 我的猫窝 asks for its figures when it shows, from a background task like the
            // logout: wait for them, and for the logout, or the server answers 未登录.
            if (!Phone.Run(() => ((TabbedPage) Application.Current.MainPage.Navigation.NavigationStack[0]).CurrentPage is CatNestPage))
            {
                Phone.Run(() => CatNestPage.CurrentPage.Model.PetsNumber = -1);
                See("] 我的猫窝");
                Phone.Tap("我的猫窝");
                Phone.WaitFor(() => CatNestPage.CurrentPage.Model.PetsNumber != -1, AppFixture.Wait);
            }
            // A request the nest sent when it last appeared may still be on its way.
            Thread.Sleep(500);
            Phone.Tap("个人信息");
            See("<安全退出>");
            Phone.Tap("<安全退出>");
            See("请输入手机号码");
            Phone.WaitFor(() => LoggedIn() == null, AppFixture.Wait);
        }
    }
}
