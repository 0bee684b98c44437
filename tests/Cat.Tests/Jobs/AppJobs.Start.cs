/*
 * Covers the app's start-up: the start page, the move to Login, and the single server connection
 * behind it. A1 checks the version exchange only through its results: one connection and no alert
 * dialog. A2 sends a request straight through ServiceManager on that connection, blocks on an
 * event until the callback fires, then idles and checks the server still holds the same connection
 * object.
 */
using System;
using System.Linq;
using System.Threading;
using _protocol.app.edition;
using Cat.UI.models.manager;
using Xunit;

namespace Cat.Tests.Jobs
{
    /// <summary>The program's start: StartPage, Login, and the app's connection to the server.</summary>
    public partial class AppJobs
    {
        [Fact]
        public void A1_StartPageThenLoginWithTheVersionAnsweredByTheServer()
        {
            // FirstScreen is the screen captured when the app came up, so the start page is
            // checked before any tap.
            Assert.Contains("[StartPage]", _app.FirstScreen);

            Phone.Tap("跳过");

            See("[Login]");
            // The version check is answered (the same edition stays on Login, no timeout alert),
            // and the login form shows.
            Phone.WaitFor(() => Server.Handlers.Connections.Count == 1, AppFixture.Wait);
            // Connecting comes before the version answer, so a short pause lets any answer or
            // timeout dialog appear before the screen is read.
            Thread.Sleep(1000);
            string screen = Phone.Screen();
            Assert.Contains("请输入手机号码", screen);
            Assert.DoesNotContain("[dialog]", screen);
        }

        [Fact]
        public void A2_NetLayerAnswersRequestsOnOneConnectionPastThreeHeartbeats()
        {
            Phone.WaitFor(() => Server.Handlers.Connections.Count == 1, AppFixture.Wait);
            var connection = Server.Handlers.Connections.Single();
            NewestDataResult result = null;
            // The callback runs on the net thread, so the test blocks on this event instead of
            // polling result.
            var done = new ManualResetEventSlim();

            ServiceManager.CurrentManager.NewestData(new NewestData(), r =>
            {
                result = r;
                done.Set();
            });

            Assert.True(done.Wait(AppFixture.Wait));
            Assert.True(result.successful);
            // The edition code comes back as sent by the server.
            Assert.Equal("1.1.0.0.4", result.edition.editionCode);
            // The connection is left idle for 16 seconds, longer than the three heartbeats the
            // test name names. Assert.Same then requires the identical connection object, so a
            // reconnect in that span would fail.
            Thread.Sleep(16000);
            Assert.Same(connection, Server.Handlers.Connections.Single());
        }
    }
}
