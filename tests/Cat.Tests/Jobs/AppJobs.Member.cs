/*
 * Drives registration, login, passwords, agreement, version check, real name, superior binding,
 * logout and kick, B01 to B10, mostly as the member `MyPhone`. `Mine` makes that member if B01 did
 * not run and resets its password, so each test can start on its own. Several tests undo their own
 * changes to server records at the end, such as password, real-name status, superior codes and
 * edition, so that later tests start from the same state. Server-side effects are checked on
 * `Server.State` and on the login files the app saves to disk.
 */
using System.IO;
using System.Linq;
using System.Threading;
using _protocol.app.member;
using Cat.Lib;
using Cat.Server;
using Cat.UI.Pages.login;
using Xamarin.Forms;
using Xunit;

namespace Cat.Tests.Jobs
{
    /// <summary>The member jobs: register, log in, passwords, agreement, version, real name, superior, log out, kick.</summary>
    public partial class AppJobs
    {
        private const string MyPhone = "13500000011";
        private const string MyNick = "新猫友";

        /// <summary>The member B01 registers; made here when B01 did not run, its password set to 123456.</summary>
        private MemberRec Mine()
        {
            // Called at test starts and again after the password-changing tests B03 and B08, so
            // the member's password goes back to 123456 whichever test ran before.
            lock (Server.State)
            {
                var member = Server.State.MemberByPhone(MyPhone);
                if (member == null)
                {
                    // Made only when missing, with a fresh id and the fields that registration
                    // would have set.
                    member = new MemberRec { Id = Server.State.NextId(), PhoneNum = MyPhone, NickName = MyNick, ShareCode = "B" + MyPhone };
                    Server.State.Members.Add(member);
                }
                member.Password = "123456";
                return member;
            }
        }

        /// <summary>Back at Login's login form, whoever was logged in.</summary>
        private void ToLogin()
        {
            // Logging in first guarantees `LogOut` starts from the home tabs. The final tap
            // switches Login to its login form.
            LogIn(MyPhone);
            LogOut();
            Phone.Tap("登录");
        }

        /// <summary>
        /// The app's saved credential files are resolved to absolute paths and checked for
        /// presence.
        /// </summary>
        private bool Saved(string file) => File.Exists(CatSystem.GetAbsolutePath(file));

        private void LogInOnPage(string phone, string password)
        {
            Phone.Type("请输入手机号码", phone);
            Phone.Type("请输入密码", password);
            Phone.Tap("<登录>");
            Phone.WaitFor(OnHome, AppFixture.Wait);
            // Confirms the login on the server's side, not only that the home page shows.
            Assert.Equal(phone, LoggedIn()?.PhoneNum);
        }

        /// <summary>Types into the entry that is the index-th (0 first, -1 last) showing this placeholder.</summary>
        private void TypeInto(string placeholder, int index, string text)
        {
            // `Numbered` is read right after a fresh `Screen` call.
            Phone.Screen();
            // Keeps the 1-based numbers that `Type` expects. With two "必填" entries, index 1 picks
            // the second one and -1 picks the last one.
            var numbers = Phone.Numbered.Select((t, i) => (t, i + 1)).Where(p => p.t == placeholder).Select(p => p.Item2).ToList();
            Phone.Type(index < 0 ? numbers.Last() : numbers[index], text);
        }

        [Fact]
        public void B01_RegisterWithTheSmsCodeLogsInToHome()
        {
            // Starts from Login. This branch runs only when a previous test left the app on the
            // home tabs.
            if (OnHome()) ToLogin();
            Phone.Tap("注册");
            Phone.Tap("<注册>");
            See("手机号码不能为空");

            Phone.Type("请输入手机号码", MyPhone);
            int sent = 0;
            // Replaces the fixture's silent output for the rest of the process. The handler counts
            // the server lines that start with "短信 " followed by this phone number.
            Server.Handlers.Output = line => sent += line.StartsWith("短信 " + MyPhone) ? 1 : 0;
            Phone.Tap("<获取验证码>");
            Phone.WaitFor(() => Server.LastSmsCode(MyPhone) != null, AppFixture.Wait);
            // During the countdown the button's layout is disabled: a second tap sends nothing.
            See("秒> (disabled)");
            Phone.Tap("秒>");
            Thread.Sleep(500);
            // Still one SMS after the tap during the countdown.
            Assert.Equal(1, sent);
            // "1" is a deliberately wrong code, so registration stops at "验证码错误".
            Phone.Type("请输入验证码", "1");
            Phone.Type("请输入昵称", MyNick);
            Phone.Type("请输入登录密码", "123456");
            Phone.Type("请确认登录密码", "123456");
            Phone.Tap("checkbox");
            Phone.Tap("<注册>");
            See("验证码错误");
            // The next attempt stops at another field: the code's message goes.
            Phone.Type("请输入验证码", Server.LastSmsCode(MyPhone));
            Phone.Type("请确认登录密码", "1234567");
            Phone.Tap("<注册>");
            See("2次输入密码不一致");
            Assert.DoesNotContain("验证码错误", Phone.Screen());
            Phone.Type("请确认登录密码", "123456");
            Phone.Tap("<注册>");

            Phone.WaitFor(OnHome, AppFixture.Wait);
            Assert.Equal(MyNick, LoggedIn()?.NickName);
        }

        [Fact]
        public void B02_LogInSavesTheCredentialsForTheNextStartAndAReconnect()
        {
            Mine();
            ToLogin();
            // Tapping on the empty form checks the empty-account message.
            Phone.Tap("<登录>");
            See("账户不能为空");

            LogInOnPage(MyPhone, "123456");
            Assert.True(Saved("cat_accoun22") && Saved("cat_passwor22"));

            // The next start: Login's version check with the same edition logs in with the saved credentials.
            Server.Handlers.Handle(Server.Handlers.Connections.Single(), new LoginOut().exportJSONObject());
            Phone.Run(() => App.CurrentApp.SetNavPage("login"));
            See("请输入手机号码");
            // Saved credentials the server refuses: the login button stops counting down.
            MemberRec me;
            lock (Server.State) me = Server.State.Members.Single(m => m.PhoneNum == MyPhone);
            // Changed on the record directly, so the saved 123456 no longer matches.
            me.Password = "654321";
            Phone.Run(() => Login.CurrentPage.GetNewestVersion());
            See("手机号码或密码不正确");
            while (StandIn.Handset.Dialogs.Count > 0) Phone.Tap(1);
            // Gives the login button's countdown time to end, so the plain "<登录>" label shows
            // again.
            Thread.Sleep(1500);
            Assert.Contains("<登录>", Phone.Screen());
            me.Password = "123456";
            Phone.Run(() => Login.CurrentPage.GetNewestVersion());
            Phone.WaitFor(OnHome, AppFixture.Wait);
            Assert.Equal(MyPhone, LoggedIn()?.PhoneNum);

            // The connection drops: the app reconnects and logs in again without a screen.
            var before = Server.Handlers.Connections.Single();
            before.Drop();
            // Waits until a new connection has logged the same member in and the dropped one is
            // gone.
            Phone.WaitFor(() => LoggedIn()?.PhoneNum == MyPhone && !Server.Handlers.Connections.Contains(before), AppFixture.Wait);
            Assert.True(OnHome());
        }

        [Fact]
        public void B03_RetrievePasswordThenTheNewOneLogsIn()
        {
            Mine();
            ToLogin();
            Phone.Tap("忘记密码");
            Phone.Tap("<提交信息>");
            See("手机号码不能为空");
            Dismiss();

            Phone.Type("请输入手机号", MyPhone);
            Phone.Tap("<获取验证码>");
            Phone.WaitFor(() => Server.LastSmsCode(MyPhone) != null, AppFixture.Wait);
            Phone.Type("请输入验证码", Server.LastSmsCode(MyPhone));
            Phone.Type("请输入新密码", "abcdef");
            Phone.Type("确定新密码", "abcdef");
            Phone.Tap("<提交信息>");
            See("找回成功,请重新登录");
            Dismiss();

            See("请输入手机号码");
            Phone.Tap("登录");
            LogInOnPage(MyPhone, "abcdef");
            // Resets the password that this test changed to abcdef.
            Mine();
        }

        [Fact]
        public void B04_TheUserAgreementShowsTheServersText()
        {
            Mine();
            ToLogin();
            Phone.Tap("注册");
            Phone.Tap("《用户协议》");

            See(Server.State.Agreement.Text);
            Phone.Back();
            See("请输入手机号码");
        }

        [Fact]
        public void B05_AnotherEditionShowsToUpdateWhoseButtonOpensTheDownload()
        {
            Mine();
            ToLogin();
            // The edition is the server's own record, changed in place. `finally` restores its
            // code and pops the app to its root, even when an assertion fails.
            var edition = Server.State.Edition;
            var code = edition.editionCode;
            try
            {
                // A minor edition can be closed; the Login constructor's check, run as at the next start.
                edition.editionCode = "1.1.0.0.5";
                Phone.Run(() => Login.CurrentPage.GetNewestVersion());
                See("发现新版本");
                Phone.Tap("to_update_close.jpg");
                See("请输入手机号码");

                // With this edition the dialog shows "版本过期" and has no close image, so the only
                // way on is the download.
                edition.editionCode = "1.2.0.0.0";
                Phone.Run(() => Login.CurrentPage.GetNewestVersion());
                See("版本过期");
                Assert.DoesNotContain("to_update_close.jpg", Phone.Screen());
                Phone.Tap("<下载>");
                See("browser: " + edition.downloadUrl);
                Phone.Back();
                // The first back leaves the browser. After the second back the expired-version
                // dialog is still on screen.
                Phone.Back();
                See("版本过期");
            }
            finally
            {
                edition.editionCode = code;
                Phone.Run(() => App.CurrentApp.NavPage.PopToRootAsync());
            }
        }

        [Fact]
        public void B06_RealNameIsSubmittedThenWaitsForReview()
        {
            // A different member, so the real-name state of `MyPhone` stays untouched.
            LogIn("13700000003");
            Phone.Tap("我的猫窝");
            Phone.Tap("实名认证");
            Phone.Tap("<确定>");
            See("姓名必填不能为空");
            Dismiss();

            // The name and ID entries share the placeholder "必填", so they are picked by their
            // order on screen.
            TypeInto("必填", 0, "张小猫");
            TypeInto("必填", 1, "11010119900307123X");
            Phone.Tap("<确定>");
            See("提交成功，待审核");
            Dismiss();

            // Status 2 is what the server records after the submission. It is reset to 0 at the
            // end so the test can run again.
            Assert.Equal(2, Server.State.MemberByPhone("13700000003").RealnameStatus);
            Phone.Back();
            Phone.Tap("实名认证");
            See("待系统审核");
            Phone.Back();
            lock (Server.State)
            {
                Server.State.MemberByPhone("13700000003").RealnameStatus = 0;
            }
        }

        [Fact]
        public void B07_BindASuperiorByNicknameAndPhoneShownAsBoundNextTime()
        {
            // `me` is the server's record, so clearing its agent codes at the end unbinds the
            // superior for later runs.
            var me = Mine();
            LogIn(MyPhone);
            Phone.Tap("我的猫窝");
            Phone.Tap("绑定上级");
            Phone.Tap("<确定>");
            See("昵称或手机号码不能为空");
            Dismiss();

            Phone.Type("请输入推荐人昵称", "王卖家");
            Phone.Type("请输入推荐人手机号码", "13800000001");
            Phone.Tap("<确定>");
            See("绑定成功");
            Dismiss();

            Phone.Tap("绑定上级");
            See("王卖家");
            // Once a superior is bound, the page shows that superior instead of the input form.
            Assert.DoesNotContain("请输入推荐人昵称", Phone.Screen());
            Phone.Back();
            lock (Server.State)
            {
                me.FatherAgentCode = null;
                me.GrandpaAgentCode = null;
            }
        }

        [Fact]
        public void B08_ChangeTheLoginPasswordThenTheNewOneLogsIn()
        {
            Mine();
            LogIn(MyPhone);
            Phone.Tap("我的猫窝");
            Phone.Tap("个人信息");
            Phone.Tap("修改密码");
            Phone.Tap("<修改密码>");
            See("原密码不能为空");
            Dismiss();

            Phone.Type("请输入原密码", "123456");
            Phone.Type("请输入新密码", "654321");
            Phone.Type("请输入确认新密码", "654321");
            Phone.Tap("<修改密码>");
            See("修改成功,请重新登录");
            Dismiss();

            See("请输入手机号码");
            Phone.Tap("登录");
            LogInOnPage(MyPhone, "654321");
            // Resets the password that this test changed to 654321.
            Mine();
        }

        [Fact]
        public void B09_LogOutGoesToLoginAndForgetsTheCredentials()
        {
            Mine();
            LogIn(MyPhone);
            Assert.True(Saved("cat_accoun22"));

            LogOut();
            // The test polls because the files can disappear some time after the login screen
            // shows.
            Phone.WaitFor(() => !Saved("cat_accoun22") && !Saved("cat_passwor22"), AppFixture.Wait);
        }

        [Fact]
        public void B10_LoggingInElsewhereKicksThePhoneBackToLogin()
        {
            Mine();
            LogIn(MyPhone);
            // The home tabs' first requests are answered before the kick (after it they would get "未登录").
            Thread.Sleep(1000);

            // A separate connection logs the same member in. The server then treats the app's
            // session as logged in elsewhere.
            Server.Handlers.Handle(new Connection(_ => { }),
                new LoginMemberInfo { phoneNum = MyPhone, password = "123456", requestId = "1" }.exportJSONObject());

            See("您的账号已在其他设备登录");
            Dismiss();
            See("请输入手机号码");
            Assert.Null(LoggedIn());
            // After the kick the app has removed its saved account as well.
            Assert.False(Saved("cat_accoun22"));
        }
    }
}
