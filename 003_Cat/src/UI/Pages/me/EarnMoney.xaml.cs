/*
 * Shows the member's earnings and withdrawal history and submits new withdrawal requests. Each
 * time the page appears, and after a load-more, refresh or successful submit, OnAppearing
 * re-fetches the summary and the first limitLength history rows through MemberCatProfitManager and
 * replaces the bound model's totals and list. Amounts travel in hundredths: server values are
 * divided by 100 for display, and the entered amount is multiplied by 100 before sending. The
 * submit button is disabled while a request is pending and re-enabled on any failure path or by
 * the next OnAppearing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using Cat.Lib;
using Cat.UI.models.manager;

using _protocol.app.member.cashOut;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.me
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EarnMoney : ContentPage
    {
        /// <summary>
        /// Set by every constructor call, so it holds the most recently built page, not necessarily
        /// the one that CurrentPage created.
        /// </summary>
        private static EarnMoney _staticCurrent;

        private EarnMoneyModel _model;

        public static EarnMoney CurrentPage => _staticCurrent ?? (_staticCurrent = new EarnMoney());

        /// <summary>
        /// The cast BindingContext is cached on first access, so a BindingContext assigned later is
        /// not picked up.
        /// </summary>
        public EarnMoneyModel Model => _model ?? (_model = (EarnMoneyModel) BindingContext);

        /// <summary>
        /// The history window requested from the server; limitStart is always reset to 0 and only
        /// limitLength grows.
        /// </summary>
        public int limitStart;
        public int limitLength;
        /// <summary>
        /// True when the server reports more rows than the current window holds, which enables
        /// Load.
        /// </summary>
        public bool isLoad;

        public EarnMoney()
        {
            _staticCurrent = this;

            InitializeComponent();

            limitStart = 0;
            limitLength = 10;
        }

        protected override void OnAppearing()
        {
            Model.ButtomIsEnabled = true;
            // Clears any amount typed before the page was left or before a reload.
            Model.Money = 0;

            CatSystem.ExecuteTask(() =>
            {
                var getMyCashOutInfoPage = new GetMyCashOutInfoPage();
                getMyCashOutInfoPage.requestId = CatNet.NewNextRequestId;
                getMyCashOutInfoPage.limitStart = limitStart;
                getMyCashOutInfoPage.limitLength = limitLength;
                MemberCatProfitManager.CurrentManager.GetMyCashOutInfoPage(getMyCashOutInfoPage, (getMyCashOutInfoPageResult, exception) =>
                {
                    if (exception != null)
                    {
                        CatSystem.DoUi(() => CatSystem.Alert("系统异常"));
                        return;
                    }

                    if (!getMyCashOutInfoPageResult.successful)
                    {
                        CatSystem.DoUi(() => CatSystem.Alert(getMyCashOutInfoPageResult.failMsg));
                        return;
                    }

                    Model.TotalAmount = getMyCashOutInfoPageResult.totalIncome / 100 + "元";
                    Model.CanTixian = getMyCashOutInfoPageResult.residueIncome / 100 + "元";
                    Model.HadTixian = getMyCashOutInfoPageResult.withdrawalsIncome / 100 + "元";

                    if (getMyCashOutInfoPageResult.myCashOutInfos != null && getMyCashOutInfoPageResult.myCashOutInfos.Count > 0)
                    {
                        Model.TixianHistoryPageItems = GetAllTixianHistoryItem(getMyCashOutInfoPageResult.myCashOutInfos);
                        // nums is compared against the window size to detect the end: with nums
                        // 25, the windows of 10 and 20 allow more, and at 30 the list is complete.
                        if (getMyCashOutInfoPageResult.nums <= limitLength)
                        {
                            isLoad = false;
                            Model.LoadMoreText = "已经到底啦!";
                            return;
                        }

                        isLoad = true;
                        Model.LoadMoreText = "加载更多";
                    }
                    else
                    {
                        Model.TixianHistoryPageItems = new ObservableCollection<TixianHistoryPageItem>();
                        Model.LoadMoreText = "暂无数据";
                        isLoad = false;
                    }
                }, new TimeOut(5, () => { CatSystem.DoUi(() => CatSystem.Alert("获取我的提现信息超时，网络异常")); }));
            });
        }

        private ObservableCollection<TixianHistoryPageItem> GetAllTixianHistoryItem(List<MyCashOutInfo> myCashOutInfos)
        {
            var res = new ObservableCollection<TixianHistoryPageItem>();

            foreach (var myCashOutInfo in myCashOutInfos)
            {
                var item = new TixianHistoryPageItem();

                item.DateTime = StampToDateTime((myCashOutInfo.cashOutTime) + "").ToString("yyyy-MM-dd");
                item.Amount = myCashOutInfo.cashOutPrice / 100 + "元";
                // Any type other than the Alipay constant is shown as a bank card.
                item.PayMethod = myCashOutInfo.cashOutType == MyCashOutInfo.CASH_OUT_TYPE_ALIPAY ? "支付宝" : "银行卡";
                if (myCashOutInfo.cashOutStatus == MyCashOutInfo.CASH_OUT_STATUS_NO_CHECK)
                {
                    item.StatusString = "待审核";
                    item.StatusColor = "#333333";
                }
                else if (myCashOutInfo.cashOutStatus == MyCashOutInfo.CASH_OUT_STATUS_SUCCESS)
                {
                    item.StatusString = "已通过";
                    item.StatusColor = "Green";
                }
                else
                {
                    item.StatusString = "已拒绝";
                    item.StatusColor = "Red";
                }

                res.Add(item);
            }

            return res;
        }

        private void Load(object sender, EventArgs e)
        {
            if (isLoad)
            {
                // Paging re-fetches from row 0 with a window 10 rows larger and replaces the whole
                // list, instead of appending the next page.
                limitStart = 0;
                limitLength += 10;
                OnAppearing();
            }
        }

        private void SubmitTixian(object sender, EventArgs e)
        {
            // Disabled first so a second tap cannot send a duplicate request, and every failure
            // alert re-enables it in its dismiss callback.
            Model.ButtomIsEnabled = false;
            // The amount must print as a whole number without a leading zero, so 0, 050 or 100.5
            // are rejected before the minimum check.
            if (!IsIntergerNonZero(Model.Money + ""))
            {
                CatSystem.DoUi(() =>
                    CatSystem.Alert("请输入非零正整数", () => { Model.ButtomIsEnabled = true; }));
                return;
            }

            if (Model.Money < 100)
            {
                CatSystem.DoUi(() =>
                    CatSystem.Alert("提现金额最低为100元", () => { Model.ButtomIsEnabled = true; }));
                return;
            }

            CatSystem.ExecuteTask(() =>
            {
                var addCashOut = new AddCashOut();
                addCashOut.requestId = CatNet.NewNextRequestId;
                // Converts to hundredths, matching the /100 used when displaying server amounts.
                addCashOut.cashOutPrice = (long) (Model.Money * 100);
                MemberCatProfitManager.CurrentManager.AddCashOut(addCashOut, (addCashOutResult, exception) =>
                {
                    if (exception != null)
                    {
                        CatSystem.DoUi(() => CatSystem.Alert("系统异常", () => { Model.ButtomIsEnabled = true; }));
                        return;
                    }

                    if (!addCashOutResult.successful)
                    {
                        CatSystem.DoUi(() =>
                            CatSystem.Alert(addCashOutResult.failMsg, () => { Model.ButtomIsEnabled = true; }));
                        return;
                    }

                    CatSystem.DoUi(() => CatSystem.Alert("操作成功！"));
                    Model.Money = 0;
                    // The reload also re-enables the button and refreshes totals and history.
                    OnAppearing();
                }, new TimeOut(5, () =>
                {
                    CatSystem.DoUi(() =>
                        CatSystem.Alert("申请提现超时，网络异常", () => { Model.ButtomIsEnabled = true; }));
                }));
            });
        }

        private static bool IsIntergerNonZero(string str)
        {
            // Digits only with a non-zero first digit, so a sign, a decimal point or spaces fail.
            return !string.IsNullOrWhiteSpace(str) && Regex.IsMatch(str, "^[1-9]\\d*$");
        }


        /// <param name="timeStamp">1507622400000</param>
        public DateTime StampToDateTime(string timeStamp)
        {
            // The epoch is shifted to local time first, so the result is a local date.
            DateTime dateTimeStart =
                TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            // Appending four zeros multiplies milliseconds by 10000, turning them into
            // 100-nanosecond ticks, so 1507622400000 becomes 15076224000000000 ticks after the
            // epoch.
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);

            return dateTimeStart.Add(toNow);
        }


        private void OnRefreshing(object sender, EventArgs e)
        {
            Debug.Log("重新加载");
            // Pull-to-refresh shrinks the window back to the first 10 rows before reloading.
            limitStart = 0;
            limitLength = 10;
            OnAppearing();
            AllTixianHistory.IsRefreshing = false;
        }
    }
}
