using System.IO;
using System.Linq;
using System.Threading;
using Cat.Server;
using Cat.UI.Pages.me;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;

namespace Cat.Tests.Jobs
{
    /// <summary>
    /// The market and the orders: the buyer reserves and rush-buys on 猫猫集市, pays on 订单 with a
    /// screenshot, and the seeded seller confirms.
    /// </summary>
    public partial class AppJobs
    {
        /// <summary>
        /// Phone numbers of members in the server state. `LogIn` uses them with its default
        /// password.
        /// </summary>
        private const string Buyer = "13900000002";
        private const string Seller = "13800000001";

        /// <summary>Taps a home tab once the tab bar shows.</summary>
        private void Tab(string name)
        {
            // Waiting for "] " plus the name means the tab bar's line is on screen before the tap.
            See("] " + name);
            Phone.Tap(name);
        }

        /// <summary>The buyer's order that the rush-buy made (order 1 is the seeded one).</summary>
        private OrderRec Bought()
        {
            lock (Server.State)
            {
                // `Single` throws when there is no match or more than one. The seeded order 1 is
                // left out, so exactly one type-3 order of the buyer must exist.
                return Server.State.Orders.Single(o => o.BuyerId == Server.State.MemberByPhone(Buyer).Id && o.Type == 3 && o.Id != 1);
            }
        }

        /// <summary>The width of the image file a page shows (the file name ends its screen line).</summary>
        private int ShownImageWidth(string fileName)
        {
            // The path is taken from the first '/' to the end of the line, so the file name must
            // end a line that holds an absolute path. `Decode` then reads that file from disk.
            string line = Phone.Screen().Split('\n').First(l => l.TrimEnd().EndsWith(fileName));
            using (SKBitmap bitmap = SKBitmap.Decode(line.Substring(line.IndexOf('/')).TrimEnd()))
            {
                return bitmap.Width;
            }
        }

        [Fact]
        public void C1_MarketShowsTheCatLevelsAsCardsOrTheClosedPanel()
        {
            LogIn(Buyer);
            Tab("猫猫集市");
            See("波斯猫");
            string screen = Phone.Screen();
            foreach (var level in Server.State.CatLevels)
            {
                // Prices are shown divided by 100 with integer division. For example, a `priceLow`
                // of 40000 shows as 400.
                Assert.Contains($"image: cats_{level.catGrade}.png", screen);
                Assert.Contains($"  {level.sortName}\n  级别：{level.gradeName}\n  价值：{level.priceLow / 100} - {level.priceHigh / 100}\n  领养时间：0:00 - 23:59\n" +
                                $"  预约/即抢领养微分：{level.subscribeSmallMoney / 100}\n  智能合约收益：{level.yieldDay}天/{level.yieldRate}%", screen);
            }
            // Levels 1-5 have the seller's listed cats (rush-buy), level 6 none (reservations).
            Assert.Equal(5, screen.Split("btn_qianggou.png").Length - 1);
            // Splitting on a text that occurs n times gives n+1 pieces. Skipping the first piece
            // leaves one piece per occurrence, so `Single` means exactly one reservation button.
            Assert.Single(screen.Split("btn_yuyue.png").Skip(1));

            // With (0, 3) the cards give way to the closed panel and its three-day countdown. (1,
            // 0) brings the cards back for the following tests.
            Server.Handlers.SetMarket(0, 3);
            See("距离开放预计还需要：3天");
            Assert.DoesNotContain("cats_1.png", Phone.Screen());
            Server.Handlers.SetMarket(1, 0);
            See("cats_1.png");
        }

        [Fact]
        public void C2_ReserveACatOnceWhileTheRequestIsPending()
        {
            LogIn(Buyer);
            Tab("猫猫集市");
            See("btn_yuyue.png");
            long smallMoney = Server.State.MemberByPhone(Buyer).SmallMoney;

            // The second tap comes while the first reservation is on its way: ignored (a second
            // request would bring the server's "already reserved" alert).
            Phone.Run(() =>
            {
                // Both taps are issued inside a single `Run` call, one right after the other.
                // Later the test expects one subscription and one charge.
                Phone.Tap("btn_yuyue.png");
                Phone.Tap("btn_yuyue.png");
            });
            See("预约成功");
            Dismiss();
            // Gives a late second reply time to raise a dialog before the check.
            Thread.Sleep(1000);
            Assert.DoesNotContain("[dialog]", Phone.Screen());
            lock (Server.State)
            {
                var member = Server.State.MemberByPhone(Buyer);
                // Level 6 is the only level without listed cats, so the tap reserves it. `Single`
                // also proves that only one subscription was made.
                Assert.Equal(6, Server.State.Subscribes.Single(s => s.MemberId == member.Id).LevelId);
                Assert.Equal(smallMoney - 2000, member.SmallMoney);
            }
        }

        [Fact]
        public void C3_RushBuyMatchesTheSellersListedCat()
        {
            LogIn(Buyer);
            Tab("猫猫集市");
            See("btn_qianggou.png");

            Phone.Tap("btn_qianggou.png");

            See("抢购成功");
            Dismiss();
            var order = Bought();
            lock (Server.State)
            {
                var cat = Server.State.Cats.Single(c => c.Id == order.CatId);
                // The tuple compares the seller, level, status 2 and the cat's listing in one
                // assertion. The cat must no longer be listed.
                Assert.Equal((Server.State.MemberByPhone(Seller).Id, 1, 2, false), (order.SellerId, order.LevelId, order.Status, cat.Listed));
                Assert.Equal(cat.Money, order.Money);
            }
        }

        [Fact]
        public void C4_OrderTabShowsTotalsAndTheToPayAndInTransactionLists()
        {
            // Read before `LogIn`, so this test needs C3's order to exist.
            var order = Bought();
            LogIn(Buyer);
            Tab("订单");
            See("您总共需要付款1只猫");
            string screen = Phone.Screen();
            // The fixed figures come from the seeded state, not from this run's order.
            Assert.Contains("收益中\n400元\n36元\n您总共有用1只宠物猫", screen);
            Assert.Contains("预约中\n10000元\n2500元\n您共预约了1只猫", screen);
            Assert.Contains($"需要我付款的猫\n{order.Money / 100}元\n您总共需要付款1只猫", screen);
            Assert.Contains($"item:\n  中华田园猫\n  {order.Money / 100}\n  [", screen);
            Assert.Contains("] <付款>", screen);

            // The seller sees the same order among the ones in transaction, waiting for the buyer.
            LogIn(Seller);
            Tab("订单");
            See("您总共需要确认1只猫");
            Assert.Contains($"item:\n  中华田园猫\n  {order.Money / 100}\n  待买家打款", Phone.Screen());

            // Unpaid: no proof to fetch, and no dialog about it.
            Phone.Tap("中华田园猫");
            See("买家:李买家");
            See("未支付");
            // An unpaid order has no proof, so after half a second no dialog about a missing image
            // should appear.
            Thread.Sleep(500);
            Assert.DoesNotContain("[dialog]", Phone.Screen());
            Phone.Back();
        }

        [Fact]
        public void C5_MyCatsAndMyReservations()
        {
            LogIn(Buyer);
            Tab("订单");
            See("您总共有用1只宠物猫");

            Phone.Tap("<>");
            See("[MyCat]");
            See("已经到底啦!");
            Assert.Contains("领养编号:A20000001\n  宠物猫:\n  中华田园猫\n  价值:\n  400元", Phone.Screen());
            Phone.Back();

            See("您共预约了1只猫");
            // `Numbered` is 0-based, but `Tap` takes the shown 1-based number. This picks the
            // second "<>" button, which opens the reservations.
            Phone.Tap(Phone.Numbered.Select((text, i) => (text, i)).Where(n => n.text == "<>").ElementAt(1).i + 1);
            See("[AppointCenter]");
            See("已经到底啦!");
            Assert.Contains("预约猫品种:\n  波斯猫\n  价值:\n  10000-20000元\n  预期收益:\n  20天/25%", Phone.Screen());
            Assert.Contains("<预约中>", Phone.Screen());
            Phone.Back();
        }

        [Fact]
        public void C6_PayForTheBoughtCatWithAScreenshot()
        {
            var order = Bought();
            LogIn(Buyer);
            Tab("订单");
            See("<付款>");
            Phone.Tap("中华田园猫");
            See("卖家：王卖家");
            // The seller's Alipay QR: fetched over HTTP and decoded (the seeded 16 px image).
            See("OrderDetailsAliPayCode.jpg");
            Assert.Equal(16, ShownImageWidth("OrderDetailsAliPayCode.jpg"));
            Phone.Tap("but_bank_card_b.png");
            See("中国工商银行");
            See("6222020200001234567");

            Phone.Tap("<提交>");
            See("请上传支付证据截图，再提交订单");
            Dismiss();

            // A 600×900 solid PNG written into the phone's data folder, so `Pick` can hand it to
            // the page. C7 later expects the uploaded copy to be 450 px wide.
            string shot = Path.Combine(Phone.DataFolder, "shot.png");
            using (var bitmap = new SKBitmap(600, 900))
            using (var stream = File.Create(shot))
            {
                bitmap.Erase(SKColors.SteelBlue);
                bitmap.Encode(stream, SKEncodedImageFormat.Png, 100);
            }
            Phone.Tap("btn_tijiaojietu.png");
            Phone.Pick(shot);
            See("OrderDetailsPaymentScreenshot.jpg");
            Phone.Type(4, "已转账");
            Phone.Tap("<提交>");

            See("提交成功");
            Dismiss();
            See("[OrderCenterManager]");
            See("待卖家确认");
            lock (Server.State)
            {
                // The order was read from the server's list before the payment, so its fields now
                // show status 3 and the typed remark.
                Assert.Equal((3, "已转账"), (order.Status, order.MemberRemark));
                var image = Server.State.Images.Single(i => i.Id == order.ImgId);
                Assert.NotNull(image.Data);
                // The image key must be exactly 32 uppercase hex characters.
                Assert.Matches("^[0-9A-F]{32}$", image.Skey);
            }
        }

        [Fact]
        public void C7_SellerConfirmsAndTheCatIsTheBuyers()
        {
            var order = Bought();
            LogIn(Seller);
            Tab("订单");
            See("您总共需要确认1只猫");
            See("<确认收货>");
            Phone.Tap("中华田园猫");
            See("买家:李买家");
            See("备注:已转账");

            // The buyer's proof: uploaded scaled to 450 px, fetched and decoded again here.
            See("PayImg.jpg");
            Phone.Tap("PayImg.jpg");
            See("[PictureEnlargement]");
            Assert.Equal(450, ShownImageWidth("PayImg.jpg"));
            Phone.Back();
            Phone.Tap("<已收到>");
            See("[dialog]");
            Assert.Contains("  成功\n", Phone.Screen());
            Dismiss();

            // `Status` 1 follows the seller's "已收到".
            Assert.Equal(1, order.Status);
            LogIn(Buyer);
            Tab("订单");
            // Two cats: the one the buyer already had plus the one just confirmed.
            See("您总共有用2只宠物猫");
            Phone.Tap("<>");
            See("[MyCat]");
            See("领养编号:" + order.AdoptCode);
            Phone.Back();
        }
    }
}
