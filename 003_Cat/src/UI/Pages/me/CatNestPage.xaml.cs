/*
 * Drives the member "cat nest" page: it shows a profile and earnings summary and links to related
 * pages. The constructor wires the row taps to push pages, copies the current member's fields into
 * the bound model and links them two-way, then calls OnAppearing. OnAppearing resets the status
 * flags and calls InitMyCatInfo, which requests the profit summary in a background task and writes
 * the result into the model. Activation and manual reload send their own requests, and they reuse
 * OnAppearing and InitMyCatInfo to refresh the page.
 */
using Cat.Lib;
using Cat.UI;
using Cat.UI.models;
using Cat.UI.models.manager;
using Cat.UI.Pages.service;
using Cat.UI.Pages.login;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.me
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CatNestPage : ContentPage
    {
        /// <summary>
        /// Holds the most recently built instance, because the constructor overwrites it.
        /// CurrentPage creates an instance only when none has been built yet.
        /// </summary>
        static CatNestPage _staticCurrent = null;
        CatNestPageModel _model = null;
        public static CatNestPage CurrentPage
        {
            get => _staticCurrent ?? (_staticCurrent = new CatNestPage());
        }

        public CatNestPageModel Model
        {
            // Casts and caches BindingContext on first access, so it must not be read before
            // InitializeComponent runs. A BindingContext that is replaced later is not picked up.
            get => _model ?? (_model = (CatNestPageModel)BindingContext);
        }
        public CatNestPage()
        {
            _staticCurrent = this;
            InitializeComponent();

            // Each target page's CurrentPage is read once, here, so every tap pushes that same
            // page instance.
            MemberInfoGrid.GestureRecognizers.Add(NewTapGestureRecognizer(MemberPersonalInformation.CurrentPage, true));
            RealNameGrid.GestureRecognizers.Add(NewTapGestureRecognizer(RealName.CurrentPage, true));
            TeamProfitGrid.GestureRecognizers.Add(NewTapGestureRecognizer(MyIncome.CurrentPage, true));
            PaymentMethodGrid.GestureRecognizers.Add(NewTapGestureRecognizer(PaymentMethod.CurrentPage, true));
            EarningPresentationGrid.GestureRecognizers.Add(NewTapGestureRecognizer(EarnMoney.CurrentPage, true));
            TransactionDetailsGrid.GestureRecognizers.Add(NewTapGestureRecognizer(TraderDetails.CurrentPage, true));
            BindMyReferencesGrid.GestureRecognizers.Add(NewTapGestureRecognizer(BindSuperior.CurrentPage, true));
            MessageCenterGrid.GestureRecognizers.Add(NewTapGestureRecognizer(MessageList.CurrentPage, true));

            
            // Seeds the model with the member's current values before the two-way links are made,
            // so the page opens showing them.
            Model.NickName = Member.Current.NickName;
            Model.SmallMoney = Member.Current.SmallMoney;
            Model.ShareUrl = Member.Current.ShareUrl;
            CatSystem.BindingTwoWay(Model, nameof(Model.NickName), Member.Current, nameof(Member.Current.NickName));
            CatSystem.BindingTwoWay(Model, nameof(Model.SmallMoney), Member.Current, nameof(Member.Current.SmallMoney));
            CatSystem.BindingTwoWay(Model, nameof(Model.ShareUrl), Member.Current, nameof(Member.Current.ShareUrl));
            // Runs the first refresh from the constructor. The framework also calls OnAppearing
            // each time the page appears, and each call sends a new request.
            OnAppearing();
        }
        protected override void OnAppearing()
        {
            Model.ButtomIsEnabled = true;
            Model.IsRefreshing = false;
            Model.IsUnRealName = false;
            Model.IsUnBindingPayment = false;
            // Publishes this page's title as the home title whenever the page appears.
            User.Current.HomeTitle = Model.Title;
            InitMyCatInfo();
        }
        public void InitMyCatInfo()
        {
            CatSystem.ExecuteTask(() =>
            {
                var request = new _protocol.app.member.cat.MemberCatProfit
                {
                    requestId = CatNet.NewNextRequestId
                };

                // The callback gets either an exception or a result, and the TimeOut handler runs
                // if no reply arrives within CatNet.DefaultTimeOut.
                MemberCatProfitManager.CurrentManager.MemberCatProfit(request, (memberCatProfitResult, exception) =>
                {
                    // Set before any branch, so the refresh indicator clears on errors and
                    // failures as well as on success.
                    Model.IsRefreshing = false;
                    if (exception != null)
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("系统异常");

                        });
                        return;
                    }
                    Debug.Log(memberCatProfitResult.ToString());
                    if (memberCatProfitResult.successful)
                    {
                        Model.NickName = memberCatProfitResult.nickName;
                        // Amounts arrive scaled by 100, so for example a myWia of 12345 becomes
                        // 123.45.
                        Model.SmallMoney = memberCatProfitResult.smallMoneyBalance / 100;
                        Model.PetsNumber = memberCatProfitResult.catNums;
                        Model.ExpectedProfitMoney = memberCatProfitResult.expectProfit / 100;
                        Model.TotalAssetsMoney = memberCatProfitResult.totalAssets / 100;
                        Model.HistoryProfitMoney = memberCatProfitResult.pastProfit / 100;
                        Model.WiaMoney = memberCatProfitResult.myWia / 100d;
                        Model.WiaReferenceMoney = memberCatProfitResult.referenceValue / 100d;
                        Model.TeamNum = memberCatProfitResult.teamSize;
                        Model.TeamExpectedProfitMoney = memberCatProfitResult.extensionProfit / 100d;
                        // progressRatio is in ten-thousandths, so 2550 becomes 0.255. The
                        // ListingProgressName line below then shows it as "25.5%".
                        Model.MarketProgress = memberCatProfitResult.progressRatio / 10000d;
                        // Only a realNameStatus of 1 counts as verified, and any other value shows
                        // the unverified prompt.
                        Model.IsUnRealName = memberCatProfitResult.realNameStatus == 1 ? false : true;
                        Model.IsUnBindingPayment = memberCatProfitResult.paymentMethodStatus ? false : true;
                        // Shows the activation prompt only while the account is not activated.
                        Model.AactivationStatusIsVisible = memberCatProfitResult.isActivation ? false : true;
                        Model.NotActivationContent = memberCatProfitResult.promptContent;
                        // Depends on MarketProgress, which is assigned above, so these two lines
                        // must keep their order.
                        Model.ListingProgressName = (Model.MarketProgress * 100).ToString() + "%";
                        // Copies the status back to the shared member object so that other pages
                        // see it.
                        Member.Current.RealnameStatus = memberCatProfitResult.realNameStatus;
                        return;
                    }

                    CatSystem.DoUi(() =>
                    {
                        // When the failure message matches this literal, the Login page is pushed
                        // only after the alert is dismissed.
                        if (memberCatProfitResult.failMsg.Equals("未登录"))
                        {
                            CatSystem.Alert(memberCatProfitResult.failMsg, () =>
                            {
                                App.CurrentApp.NavPage.PushAsync(Login.CurrentPage);
                            });
                            return;
                        }
                        CatSystem.Alert(memberCatProfitResult.failMsg);
                    });
                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {

                    CatSystem.DoUi(() =>
                    {
                        Model.IsRefreshing = false;
                        CatSystem.Alert("请求我的猫窝超时，网络异常");
                    });
                }));
            });
        }
        /// <summary>
        /// Builds a tap handler that pushes contentPage when isSuccess is true. Every caller here
        /// passes true, and passing false makes the tap only log.
        /// </summary>
        TapGestureRecognizer NewTapGestureRecognizer(ContentPage contentPage, bool isSuccess)
        {
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += async (s, e) =>
            {
                Debug.Log("触摸点击列表");
                if (isSuccess)
                {
                    await App.CurrentApp.NavPage.PushAsync(contentPage);
                }

            };
            return tapGestureRecognizer;
        }

        void OnClickBtnRecharge(object sender, EventArgs e)
        {
            Debug.Log("进入充值页面。。。。。。。。。。。。。。");
            App.CurrentApp.NavPage.PushAsync(RechargePoint.CurrentPage);
        }
        void OnClickBtnShare(object sender, EventArgs e)
        {
            // The call is not awaited, so the handler returns before the browser opens.
            Browser.OpenAsync(Member.Current.ShareUrl, BrowserLaunchMode.SystemPreferred);           
        }
        void OnClickedActivation(object sender, EventArgs e)
        {
            // Disables the button to block repeat requests. Only OnAppearing re-enables it, and
            // that runs here only on success. After a failure, exception or timeout, the button
            // stays disabled until the page appears again.
            Model.ButtomIsEnabled = false;
            CatSystem.ExecuteTask(() =>
            {
                var request = new _protocol.app.member.ActivateAccount
                {
                    requestId = CatNet.NewNextRequestId
                };

                MemberCatProfitManager.CurrentManager.ActivateAccount(request, (activateAccountResult, exception) =>
                {
                    if (exception != null)
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("系统异常");
                        });
                        return;
                    }
                    Debug.Log(activateAccountResult.ToString());
                    if (activateAccountResult.successful)
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("激活成功");
                        });
                        // Reloads the flags and the profit data, which re-enables the button and
                        // hides the activation prompt once the server reports activation.
                        OnAppearing();
                    }
                    else
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("微分不足，请充值");
                        });
                    }
                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {

                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("激活账户超时，网络异常");
                    });
                }));
            });
        }
        /// <summary>
        /// Manual refresh entry point: shows the refresh indicator, then repeats the same load that
        /// OnAppearing performs.
        /// </summary>
        public void OnReload(object sender, EventArgs e)
        {
            // Cleared again when the load completes, fails or times out.
            Model.IsRefreshing = true;
            InitMyCatInfo();
        }
    }
}
