/*
 * Checks the service centre, the customer-service chat, notices and sharing by driving the app and
 * comparing against server state. The question list and the chat are checked both on screen and at
 * the net layer: the chat counts the member's stored messages, and the question request must leave
 * no listener behind. Notices seeded into Server.State are paged through, and the share tests read
 * the URL the app hands to the handset's browser. The market-closed case flips a shared setting
 * and restores it in finally.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Cat.Server;
using StandIn;
using Xunit;

namespace Cat.Tests.Jobs
{
    /// <summary>Service jobs: the service centre, the chat with customer service, notices, sharing.</summary>
    public partial class AppJobs
    {
        [Fact]
        public void E1_ServiceCentreListsTheServersQuestionsAndTogglesAnAnswer()
        {
            // The expected titles come from the server's own data, in the same rank order, so the
            // test follows whatever questions are seeded.
            var prompts = Server.State.Prompts.Where(p => p.belong == 4).OrderBy(p => p.rank).ToList();
            LogIn("13900000002");

            Phone.Tap("服务中心");

            // Waiting for the last title makes sure the whole list has rendered before the screen
            // is read once.
            See(prompts.Last().title);
            string screen = Phone.Screen();
            // Every title is listed while every answer stays hidden until its question is tapped.
            Assert.True(prompts.All(p => screen.Contains(p.title) && !screen.Contains(p.content)));
            // Tapping the same title twice opens and then closes its answer. The close is polled
            // because it has no marker to wait for.
            Phone.Tap(prompts[0].title);
            See(prompts[0].content);
            Phone.Tap(prompts[0].title);
            Phone.WaitFor(() => !Phone.Screen().Contains(prompts[0].content), AppFixture.Wait);

            // The answered request leaves no listener behind.
            int listeners = Lib.CatNet.Current.OnReceiveJson.ToList().Count;
            bool answered = false;
            // The direct manager call repeats the page's request, so the listener count compares a
            // full request-and-answer cycle.
            UI.models.manager.ServiceManager.CurrentManager.GetServiceInfoList(false, (ok, msg, data) => answered = true);
            Phone.WaitFor(() => answered, AppFixture.Wait);
            Assert.Equal(listeners, Lib.CatNet.Current.OnReceiveJson.ToList().Count);
        }

        [Fact]
        public void E2_ChatReachesTheServerAndShowsTheAgentsReply()
        {
            LogIn("13900000002");
            var member = LoggedIn();
            // Counting under the lock reads the chat list safely while server threads may be
            // adding to it.
            int ChatsFromMember() { lock (Server.State) return Server.State.Chats.Count(c => c.MemberId == member.Id && c.FromMember); }
            int before = ChatsFromMember();
            Phone.Tap("服务中心");
            Phone.Tap("<联系客服>");
            See("[ImPage]");

            // An empty message sends nothing.
            string empty = Phone.Screen();
            Phone.Tap("<发送>");
            // With nothing to wait for, a fixed pause gives an empty send time to show up before
            // the screen and the count are checked unchanged.
            Thread.Sleep(1000);
            Assert.Equal(empty, Phone.Screen());
            Assert.Equal(before, ChatsFromMember());

            Phone.Type(1, "请问怎么付款");
            Phone.Tap("<发送>");
            See("归属客服：");
            // The stored message arrives after the screen updates, so the count is polled until it
            // grows by exactly one.
            Phone.WaitFor(() => ChatsFromMember() == before + 1, AppFixture.Wait);
            ChatRec sent;
            lock (Server.State) sent = Server.State.Chats.Last(c => c.MemberId == member.Id && c.FromMember);
            Assert.Equal("请问怎么付款", sent.Text);
            // The agent named on screen must be the one the server stored on the message.
            See("归属客服：" + sent.Agent);

            // The operator reply is pushed from the server side, and the app shows it under the
            // agent's avatar image.
            Assert.True(Server.OperatorReply(member.PhoneNum, "您好，在订单页面付款"));
            See("image: touxiang02.png" + Environment.NewLine + "  您好，在订单页面付款");
            // Not echoed: the member's message shows once, as the member's own.
            Assert.Single(Regex.Matches(Phone.Screen(), "请问怎么付款"));
            Phone.Back();
        }

        [Fact]
        public void E3_NoticesArePagedAndOpenTheirFullText()
        {
            LogIn("13900000002");
            var member = LoggedIn();
            lock (Server.State)
            {
                // Ten notices with ids 101 to 110 and titles 1 to 10, each a day older than the
                // last: 旧通知1 is the newest of them and 旧通知10 the oldest.
                for (int i = 1; i <= 10; i++)
                {
                    Server.State.Notices.Add(new NoticeRec { Id = 100 + i, ReceiverId = member.Id, NoticeTitle = "旧通知" + i, NoticeContent = "内容" + i, SendTime = ServerState.Now() - 86400000L * (10 + i) });
                }
            }
            // The newest is taken over all notices, not just the added ones, since that is what
            // heads the list. Its content must be at least 20 characters long for the Substring
            // below.
            var newest = Server.State.Notices.OrderByDescending(n => n.SendTime).First();

            Phone.Tap("我的猫窝");
            Phone.Tap("消息中心");

            // The first page of 10: the newest, cut to 20 characters, up to 旧通知7.
            See("旧通知7");
            string screen = Phone.Screen();
            Assert.Contains(newest.NoticeContent.Substring(0, 20) + "...", screen);
            Assert.DoesNotContain("旧通知8", screen);
            // The page takes its answer on the net thread: let it count the total first.
            Thread.Sleep(500);
            Phone.Tap("加载更多");
            See("旧通知10");
            See("已经到底啦");

            // Opening a notice by its title shows its full, uncut text. The two Backs return
            // through the list.
            Phone.Tap(newest.NoticeTitle);
            See("[MessageInfo]");
            See(newest.NoticeContent);
            Phone.Back();
            Phone.Back();
        }

        [Fact]
        public void E4_ShareAndInviteOpenTheMembersShareUrlInTheBrowser()
        {
            LogIn("13900000002");
            Phone.Tap("我的猫窝");
            Phone.Tap("<分享>");
            // The shared URL is the configured prefix followed by the member's share code, and the
            // handset records it as opened.
            Assert.Equal(Server.State.Settings.ShareUrlPrefix + LoggedIn().ShareCode, Handset.BrowserUrl);
            See("browser: " + Handset.BrowserUrl);
            Phone.Back();
            // Going back closes the browser and clears the recorded URL.
            Assert.Null(Handset.BrowserUrl);
            See("[CatNestPage]");

            // 立即邀请好友 shows while the market is closed.
            Server.State.MarkeSetting.isOpen = 0;
            try
            {
                LogIn("13700000003");
                Phone.Tap("猫猫集市");
                See("<立即邀请好友>");
                Phone.Tap("<立即邀请好友>");
                Assert.Equal(Server.State.Settings.ShareUrlPrefix + LoggedIn().ShareCode, Handset.BrowserUrl);
                Phone.Back();
            }
            finally
            {
                Server.State.MarkeSetting.isOpen = 1;
            }
            // Logging back in leaves the app on the member the other tests expect.
            LogIn("13900000002");
        }
    }
}
