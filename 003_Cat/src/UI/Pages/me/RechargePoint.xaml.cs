/*
 * A recharge page that offers six amounts, marks the one the user taps and then creates a
 * small-money order. It moves the user to the payment page when the order succeeds. OnAppearing
 * clears the selection and asks RechargeManager for a description text and six amounts, falling
 * back to built-in values if the reply is not usable. The tap handlers store the picked amount in
 * the shared Model. SubmitRecharge reads that amount, sends it to OrderManager, and on success
 * fills SweepCodePayment's shared page model before pushing that page.
 */
using Cat.Lib;
using Cat.UI.models;
using Cat.UI.models.manager;
using Cat.UI.Pages.pay;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using _protocol.app.order.smallMoneyOrder;
using _protocol.app.prompt;

namespace Cat.UI.Pages.me
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RechargePoint : ContentPage
    {

        /// <summary>
        /// Holds a single shared page. The constructor overwrites it, so the most recently
        /// constructed instance is what CurrentPage returns.
        /// </summary>
        private static RechargePoint _staticCurrent;

        private RechargePointModel _model;

        public static RechargePoint CurrentPage
        {
            // Builds a page on first access only. Every later call returns the same instance, so
            // its Model state lasts between visits.
            get { return _staticCurrent ?? (_staticCurrent = new RechargePoint()); }
        }
        public RechargePointModel Model
        {
            // Caches the BindingContext cast on its first read, so a BindingContext replaced later
            // is not seen. If BindingContext is still null, null is returned and the next read
            // tries again.
            get { return _model != null ? _model : _model = (RechargePointModel)BindingContext; }
        }

        public RechargePoint()
        {
            // Set before InitializeComponent, so CurrentPage already points at this instance while
            // the page is being built.
            _staticCurrent = this;
            InitializeComponent();
            this.OnAppearing();//此方法要在初始化之后被调用
        }

        protected override void OnAppearing()
        {
            // Re-enables submit and sets the amount back to 0, so an earlier choice is not reused
            // when the page shows again. The six buttons below are also reset to the same
            // unselected colours that ChangeColor uses.
            Model.ButtomIsEnabled = true;
            Model.RechargeAmount = 0;
            var rechargeButton1 = Color.FromRgb(153, 153, 153);
            var rechargeButton2 = Color.FromRgb(255, 255, 255);
            var rechargeButton3 = Color.FromRgb(187, 187, 187);

            RechargeButton1.TextColor = rechargeButton1;
            RechargeButton1.BackgroundColor = rechargeButton2;
            RechargeButton1.BorderColor = rechargeButton3;

            RechargeButton2.TextColor = rechargeButton1;
            RechargeButton2.BackgroundColor = rechargeButton2;
            RechargeButton2.BorderColor = rechargeButton3;

            RechargeButton3.TextColor = rechargeButton1;
            RechargeButton3.BackgroundColor = rechargeButton2;
            RechargeButton3.BorderColor = rechargeButton3;

            RechargeButton4.TextColor = rechargeButton1;
            RechargeButton4.BackgroundColor = rechargeButton2;
            RechargeButton4.BorderColor = rechargeButton3;

            RechargeButton5.TextColor = rechargeButton1;
            RechargeButton5.BackgroundColor = rechargeButton2;
            RechargeButton5.BorderColor = rechargeButton3;

            RechargeButton6.TextColor = rechargeButton1;
            RechargeButton6.BackgroundColor = rechargeButton2;
            RechargeButton6.BorderColor = rechargeButton3;
            // The panel request runs inside CatSystem.ExecuteTask. The alerts in its callback are
            // wrapped in CatSystem.DoUi, but the Model assignments are not.
            CatSystem.ExecuteTask(() => 
            {
                var arg = new GetRechargePanel();
                arg.requestId = CatNet.NewNextRequestId;
                RechargeManager.CurrentManager.GetRechargePanel(arg, (getRechargePanelResult, exception) =>
                {
                    if (exception != null)
                    {
                        CatSystem.DoUi(() => CatSystem.Alert("系统异常"));
                    }
                    else
                    {
                        // The server reply is used only if it is successful, its text has more
                        // than one character and it holds at least six money entries. Anything
                        // else takes the built-in fallback below.
                        if (getRechargePanelResult.successful == true && getRechargePanelResult.msg.content!=null && getRechargePanelResult.msg.content.Length > 1 && getRechargePanelResult.money!=null && getRechargePanelResult.money.ToArray().Length> 5)
                        {
                            // Replaces the two-character escape sequences backslash-r backslash-n,
                            // as written in the text, with the platform newline.
                            Model.RechargeTest = getRechargePanelResult.msg.content.Replace("\\r\\n", System.Environment.NewLine);
                            // Server amounts are divided by 100 with integer division, so "10000"
                            // becomes 100 and "150" becomes 1. long.Parse throws if an entry is
                            // not numeric.
                            Model.Button_Clicked_Money_1 = long.Parse(getRechargePanelResult.money[0].content)/100;
                            Model.Button_Clicked_Money_2 = long.Parse(getRechargePanelResult.money[1].content)/100;
                            Model.Button_Clicked_Money_3 = long.Parse(getRechargePanelResult.money[2].content)/100;
                            Model.Button_Clicked_Money_4 = long.Parse(getRechargePanelResult.money[3].content)/100;
                            Model.Button_Clicked_Money_5 = long.Parse(getRechargePanelResult.money[4].content)/100;
                            Model.Button_Clicked_Money_6 = long.Parse(getRechargePanelResult.money[5].content)/100;
                        }
                        else
                        {
                            var str = "1、您可以通过充值获取微分，1人民币等于1微分 \r\n \r\n 2、您也可以邀请您的朋友加入宠猫社区，赚取微分。每邀请1位好友，获得15微分 \r\n \r\n 3、当您邀请5位朋友加入宠猫社区并且成功激活时您将免费获得一只价值100-300元的宠物猫";
                            Model.RechargeTest = str.Replace("\\r\\n", System.Environment.NewLine);
                            // The fallback amounts are in the same divided units as the server
                            // values. Each tap handler multiplies them back by 100.
                            Model.Button_Clicked_Money_1 = 100;
                            Model.Button_Clicked_Money_2 = 300;
                            Model.Button_Clicked_Money_3 = 500;
                            Model.Button_Clicked_Money_4 = 1000;
                            Model.Button_Clicked_Money_5 = 2000;
                            Model.Button_Clicked_Money_6 = 3000;
                        } 
                    }
                }, new TimeOut(CatNet.DefaultTimeOut, () => CatSystem.DoUi(() => CatSystem.Alert("获取充值选项超时，网络异常"))));
            });
        }


        /// <summary>
        /// Each of the six handlers highlights its own button and stores the amount times 100. For
        /// example, Button_Clicked_Money_1 = 100 gives RechargeAmount = 10000, which undoes the
        /// division done in OnAppearing.
        /// </summary>
        private void Button_Clicked_1(object sender, EventArgs e)
        {
            ChangeColor(RechargeButton1);
            Model.RechargeAmount = Model.Button_Clicked_Money_1 * 100;
        }

        private void Button_Clicked_2(object sender, EventArgs e)
        {
            ChangeColor(RechargeButton2);
            Model.RechargeAmount = Model.Button_Clicked_Money_2 * 100;
        }

        private void Button_Clicked_3(object sender, EventArgs e)
        {
            ChangeColor(RechargeButton3);
            Model.RechargeAmount = Model.Button_Clicked_Money_3 * 100;
        }

        private void Button_Clicked_4(object sender, EventArgs e)
        {
            ChangeColor(RechargeButton4);
            Model.RechargeAmount = Model.Button_Clicked_Money_4 * 100;
        }

        private void Button_Clicked_5(object sender, EventArgs e)
        {
            ChangeColor(RechargeButton5);
            Model.RechargeAmount = Model.Button_Clicked_Money_5 * 100;
        }
        private void Button_Clicked_6(object sender, EventArgs e)
        {
            ChangeColor(RechargeButton6);
            Model.RechargeAmount = Model.Button_Clicked_Money_6 * 100;
        }



        private void SubmitRecharge(object sender, EventArgs e)
        {
            // The button is disabled first so a double tap cannot create two orders. Only the
            // zero-amount alert and a request exception enable it again. The other order paths
            // leave it off until OnAppearing runs.
            Model.ButtomIsEnabled = false;
            // A value of 0 means no amount button was tapped since OnAppearing reset it.
            if (Model.RechargeAmount == 0)
            {
                // The alert callback re-enables submit once the user dismisses it, so they can
                // pick an amount and try again.
                CatSystem.Alert("请选择金额!", () => Model.ButtomIsEnabled = true);
            }
            else {
                CatSystem.ExecuteTask(() =>
                    {
                        var arg = new InsertSmallMoneyOrder();
                        arg.requestId = CatNet.NewNextRequestId;
                        // The amount sent is RechargeAmount, which is in the multiplied-by-100
                        // unit.
                        arg.meoney = Model.RechargeAmount;
                        OrderManager.CurrentManager.InsertSmallMoneyOrder(arg, (insertSmallMoneyOrderResult, exception) =>
                        {
                            if (exception != null)
                            {
                                // Re-enabling the button only here and in the zero-amount case
                                // keeps the user from retrying after a failure reply or a timeout.
                                CatSystem.DoUi(() => CatSystem.Alert("系统异常", () => Model.ButtomIsEnabled = true));
                            }
                            else if (insertSmallMoneyOrderResult.successful)
                            {
                                Debug.Log(insertSmallMoneyOrderResult.ToString());
                                //充值积分订单成功 转向新的页面
                                CatSystem.DoUi(() =>
                                {
                                    // The payment page's model is filled before the push, so the
                                    // order id, QR code image address and key are already set when
                                    // that page appears. SweepCodePayment.CurrentPage is a shared
                                    // instance, so an older order's values are overwritten.
                                    SweepCodePayment.CurrentPage.Model.OrderId = insertSmallMoneyOrderResult.id;//订单号
                                    SweepCodePayment.CurrentPage.Model.ReceivablesImageUrl = insertSmallMoneyOrderResult.webPath;//收款二维码的网址
                                    SweepCodePayment.CurrentPage.Model.ReceivablesPassword = insertSmallMoneyOrderResult.skey;//收款密钥
                                    App.CurrentApp.NavPage.PushAsync(SweepCodePayment.CurrentPage);
                                });
                            }
                            else
                            {
                                // Shows the server's own failure message as it stands.
                                CatSystem.DoUi(() => CatSystem.Alert(insertSmallMoneyOrderResult.failMsg));
                            }
                        }, new TimeOut(CatNet.DefaultTimeOut, () => CatSystem.DoUi(() => CatSystem.Alert("充值微分超时，网络异常"))));
                    });
            }


        }

        /// <summary>
        /// First paints all six buttons in the unselected colours, then paints the chosen one. Only
        /// the last tapped button stays highlighted, whichever was marked before.
        /// </summary>
        private void ChangeColor(Button button)
        {
            var rechargeButton1 = Color.FromRgb(153, 153, 153);
            var rechargeButton2 = Color.FromRgb(255, 255, 255);
            var rechargeButton3 = Color.FromRgb(187, 187, 187);

            RechargeButton1.TextColor = rechargeButton1;
            RechargeButton1.BackgroundColor = rechargeButton2;
            RechargeButton1.BorderColor = rechargeButton3; 

            RechargeButton2.TextColor = rechargeButton1;
            RechargeButton2.BackgroundColor = rechargeButton2;
            RechargeButton2.BorderColor = rechargeButton3;

            RechargeButton3.TextColor = rechargeButton1;
            RechargeButton3.BackgroundColor = rechargeButton2;
            RechargeButton3.BorderColor = rechargeButton3;

            RechargeButton4.TextColor = rechargeButton1;
            RechargeButton4.BackgroundColor = rechargeButton2;
            RechargeButton4.BorderColor = rechargeButton3;

            RechargeButton5.TextColor = rechargeButton1;
            RechargeButton5.BackgroundColor = rechargeButton2;
            RechargeButton5.BorderColor = rechargeButton3;

            RechargeButton6.TextColor = rechargeButton1;
            RechargeButton6.BackgroundColor = rechargeButton2;
            RechargeButton6.BorderColor = rechargeButton3;

            // The selected style is white text on a solid fill, with the border the same colour as
            // the background.
            button.TextColor = Color.FromRgb(255, 255, 255);
            button.BackgroundColor = Color.FromRgb(99, 145, 160);
            button.BorderColor = Color.FromRgb(99, 145, 160);
        }
    }
}
