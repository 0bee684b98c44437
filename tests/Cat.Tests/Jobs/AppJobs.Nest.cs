/*
 * Drives the running app through the member's nest page and its money screens, checking what the
 * screens show against the server's shared in-memory state. Each test logs in with OpenNest, acts
 * through Phone taps and typing, and reads figures from Server.State under a lock, because the
 * server's own threads change that state too. Tests that seed extra profit or order rows remove
 * them in a finally block, so later tests sharing the server see the seeded data unchanged.
 * PhotoFile supplies real encoded images for the picker.
 */
using System;
using System.IO;
using System.Linq;
using Cat.Lib;
using Cat.Server;
using SkiaSharp;
using Xunit;

namespace Cat.Tests.Jobs
{
    /// <summary>我的猫窝 and the money jobs: overview and activation, income and team, cash-out,
    /// payment methods, recharge, transaction details.</summary>
    public partial class AppJobs
    {
        /// <summary>A small real image for the photo picker.</summary>
        private static string PhotoFile(SKEncodedImageFormat format)
        {
            // A fresh GUID in the name keeps parallel or repeated runs from overwriting each
            // other's picks, and the format name becomes the extension.
            string file = Path.Combine(Path.GetTempPath(), "cat-pick-" + Guid.NewGuid().ToString("N") + "." + format);
            using (var bitmap = new SKBitmap(64, 48))
            {
                // A solid fill gives the encoder real pixels, so the picker gets a decodable image
                // rather than an empty bitmap.
                bitmap.Erase(SKColors.Orange);
                using (var data = bitmap.Encode(format, 90)) File.WriteAllBytes(file, data.ToArray());
            }
            return file;
        }

        /// <summary>Logs in as this member and opens 我的猫窝.</summary>
        private void OpenNest(string phone)
        {
            LogIn(phone);
            Phone.Tap("我的猫窝");
            // Waiting for the page marker makes every later tap act on the nest page and not on
            // the screen still fading out.
            See("[CatNestPage]");
        }

        private void BackToNest()
        {
            Phone.Back();
            See("[CatNestPage]");
        }

        [Fact]
        public void D01_NestShowsTheFiguresAndNotesAndActivates()
        {
            // This member has no real-name check and no bound payment method and is already
            // activated, so the two notes show and the button does not.
            OpenNest("13700000003");
            See("未实名");
            See("未绑定");
            Assert.DoesNotContain("<激活>", Phone.Screen());

            OpenNest("13900000002");
            var buyer = LoggedIn();
            long money, fee, profits;
            int cats;
            // Money, fee, cat count and profit total are read in one lock so they form one
            // consistent snapshot. They are stored in hundredths and shown divided by 100 with
            // integer division, so 15050 would show as 150.
            lock (Server.State)
            {
                money = buyer.SmallMoney;
                fee = Server.State.Settings.ActivationFee;
                cats = Server.State.Orders.Count(o => o.BuyerId == buyer.Id && o.Status == 1);
                profits = Server.State.Profits.Where(p => p.MemberId == buyer.Id).Sum(p => p.Profit);
            }
            See("微分：" + money / 100);
            See("上市进度：25.5%");
            string screen = Phone.Screen();
            foreach (string figure in new[] { "宠物：" + cats, "团队人数：1", "推广收益：" + profits / 100, "激活账号需要100微分" })
                Assert.Contains(figure, screen);
            Assert.DoesNotContain("未实名", screen);

            // One less than the fee forces the insufficient-balance branch without touching the
            // fee setting. The balance is restored before the retry, so the success case then
            // deducts the real fee from the real balance.
            lock (Server.State) buyer.SmallMoney = fee - 1;
            Phone.Tap("<激活>");
            See("微分不足，请充值");
            Dismiss();
            lock (Server.State) buyer.SmallMoney = money;
            // The button stays off after a failure until the page appears again.
            Phone.Tap("猫猫集市");
            Phone.Tap("我的猫窝");
            Phone.Tap("<激活>");
            See("激活成功");
            Dismiss();
            // The new balance is checked the same way it is shown: (money - fee) / 100, truncated.
            See("微分：" + (money - fee) / 100);
            Assert.DoesNotContain("<激活>", Phone.Screen());
            Assert.Equal(1, buyer.IsActivation);
        }

        [Fact]
        public void D02_MyIncomeShowsTheTeamAndTheProfitsPaged()
        {
            OpenNest("13900000002");
            // Eight rows with profits 100 to 800 add 3600 in total, and their timestamps fall well
            // before now. That is more than one page, so the list needs 加载更多 before every row is
            // on screen.
            var added = Enumerable.Range(1, 8).Select(i => new ProfitRec { MemberId = 2, NickName = "张小猫", CatBreed = "暹罗猫", Profit = 100 * i, Time = ServerState.Now() - 20 * 86400000L }).ToList();
            long total;
            int rows;
            lock (Server.State)
            {
                Server.State.Profits.AddRange(added);
                // Total and row count include the member's existing rows as well, because the
                // screen sums them all.
                total = Server.State.Profits.Where(p => p.MemberId == 2).Sum(p => p.Profit);
                rows = Server.State.Profits.Count(p => p.MemberId == 2);
            }
            try
            {
                Phone.Tap("我的收益");
                See("一级下线：1个");
                See("昵称：张小猫");
                Phone.Tap("btn_wdshouyi.png");
                // Dividing by 100.0 keeps the fraction: a total of 3650 shows as 36.5, and 3600
                // shows as 36.
                See("总收益：" + total / 100.0 + "元");
                Phone.Tap("加载更多");
                See("已经到底啦");
                // After the last page, every numbered entry for the seeded nickname is on screen,
                // so the count must equal all rows of this member.
                Assert.Equal(rows, Phone.Numbered.Count(n => n.StartsWith("张小猫")));
            }
            finally
            {
                // The added list holds the very objects inserted, so Contains removes only those
                // and leaves the seeded rows alone.
                lock (Server.State) Server.State.Profits.RemoveAll(added.Contains);
            }
            BackToNest();
        }

        [Fact]
        public void D03_CashOutShowsTotalsAndTheRequestWaiting()
        {
            OpenNest("13900000002");
            Phone.Tap("收益提现");
            long total;
            // The integer total in yuan is what the cash-out page shows, and the same figure less
            // 100 is expected after the request.
            lock (Server.State) total = Server.State.Profits.Where(p => p.MemberId == 2).Sum(p => p.Profit) / 100;
            See("暂无数据");
            Assert.Contains(total + "元", Phone.Screen());
            // 50 is below the 100 minimum, so the server refuses it. The second Type finds the
            // field again by the 50 now in it.
            Phone.Type("0", "50");
            Phone.Tap("<确定>");
            See("提现金额最低为100元");
            Dismiss();
            Phone.Type("50", "100");
            Phone.Tap("<确定>");
            See("操作成功！");
            Dismiss();
            See("待审核");
            See((total - 100) + "元");
            // 100 entered becomes a Price of 10000 in hundredths, and Status 0 is the pending
            // request the screen calls 待审核.
            lock (Server.State) Assert.Equal(10000, Server.State.CashOuts.Single(c => c.MemberId == 2 && c.Status == 0).Price);
            BackToNest();
        }

        [Fact]
        public void D04_PaymentMethodsAreBoundAndShownAgainWithTheQrImage()
        {
            // The member without a bound method starts with empty fields, so the first submit
            // fails on the first required field.
            OpenNest("13700000003");
            Phone.Tap("收款方式");
            See("[PaymentMethod]");
            Phone.Tap("<确定>");
            See("支付宝姓名不能为空");
            Dismiss();
            Phone.Type("请输入姓名", "张小猫");
            Phone.Type("请输入账户", "13700000003");
            Phone.Tap("btn_tijiaojietu.png");
            See("picker:");
            // A PNG is picked but the app keeps it as a .jpg named file, so the later byte check
            // compares that stored copy, not the temp PNG.
            Phone.Pick(PhotoFile(SKEncodedImageFormat.Png));
            See("temporaryPaymentMethod.jpg");
            Phone.Type("请输入持卡人姓名", "张小猫");
            Phone.Type("请输入开户行名称：如(中国银行)", "中国农业银行");
            Phone.Type("请输入银行卡号", "6228480000000000000");
            Phone.Tap("<确定>");
            See("提交成功");
            Dismiss();
            See("[CatNestPage]");

            // Reopening the page loads the saved method from the server, so the bank name and the
            // downloaded QR file prove the binding was stored.
            Phone.Tap("收款方式");
            See("temporaryReceivablesPaymentMethod.jpg");
            See("中国农业银行");
            string picked = Path.Combine(Phone.DataFolder, "temporaryPaymentMethod.jpg");
            string shown = Path.Combine(Phone.DataFolder, "temporaryReceivablesPaymentMethod.jpg");
            // The download lands asynchronously, so the wait polls until the file exists and
            // matches the picked image byte for byte, proving the image came back unchanged.
            Phone.WaitFor(() => File.Exists(shown) && File.ReadAllBytes(shown).SequenceEqual(File.ReadAllBytes(picked)), AppFixture.Wait);
            BackToNest();
        }

        [Fact]
        public void D05_RechargeShowsThePlatformQrAndTakesTheScreenshot()
        {
            OpenNest("13900000002");
            Phone.Tap("<充值>");
            // The amount buttons appear first, and pressing recharge with none chosen is refused.
            See("<3000>");
            Phone.Tap("<充值>");
            See("请选择金额!");
            Dismiss();
            Phone.Tap("<100>");
            Phone.Tap("<充值>");
            See("[SweepCodePayment]");
            See("temporaryReceivables.jpg");
            lock (Server.State)
            {
                // The platform QR is stored encrypted with its own key. Decrypting it must give
                // exactly the bytes the app saved to show.
                var qr = Server.State.Images.Single(i => i.Id == Server.State.PlatformQrImageId);
                Assert.Equal(PasswordDevice.DecryptBase64StrToBytes(qr.Data, qr.Skey), File.ReadAllBytes(Path.Combine(Phone.DataFolder, "temporaryReceivables.jpg")));
            }
            Phone.Tap("btn_tijiaojietu.png");
            Phone.Pick(PhotoFile(SKEncodedImageFormat.Jpeg));
            See("temporary.jpg");
            Phone.Tap("<提交>");
            See("提交成功");
            Dismiss();
            See("[CatNestPage]");
            lock (Server.State)
            {
                // The newest recharge is the one just submitted. 100 chosen is stored as 10000,
                // and its screenshot is kept encrypted under a 32-character uppercase hex key.
                var order = Server.State.Recharges.Last();
                Assert.Equal(10000, order.Money);
                var image = Server.State.Images.Single(i => i.Id == order.ImgId);
                Assert.NotNull(image.Data);
                Assert.Matches("^[0-9A-F]{32}$", image.Skey);
            }
        }

        [Fact]
        public void D06_TransactionDetailsArePaged()
        {
            OpenNest("13900000002");
            // Five orders with ids 901 to 905 and adopt codes ending 1 to 5 are done 1 to 5 hours
            // back, so A20000091 is the newest. They fill the first page and push an order not
            // among them, A20000001, onto the next one.
            var added = Enumerable.Range(1, 5).Select(i => new OrderRec { Id = 900 + i, AdoptCode = "A2000009" + i, BuyerId = 1, SellerId = 2, LevelId = 2, Status = 1, Money = 90000, InitMoney = 80000, DoneTime = ServerState.Now() - i * 3600000L }).ToList();
            lock (Server.State) Server.State.Orders.AddRange(added);
            try
            {
                Phone.Tap("交易明细");
                See("A20000091");
                Assert.DoesNotContain("A20000001", Phone.Screen());
                Phone.Tap("加载更多");
                See("A20000001");
                See("已经到底啦!");
            }
            finally
            {
                // Cleanup runs even when an assertion fails, so the added orders never leak into
                // later tests.
                lock (Server.State) Server.State.Orders.RemoveAll(added.Contains);
            }
            BackToNest();
        }
    }
}
