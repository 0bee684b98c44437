/*
 * Shows a paged list of the member's order records. OnAppearing runs a background task that asks
 * MemberCatProfitManager.GetMyOrderDetails for limitLength records starting at limitStart. It
 * turns each record into a PageItem and hands the list and a footer text to the bound model on the
 * UI thread. An exception, an unsuccessful result or a five-second timeout raises an alert
 * instead. Load and OnRefreshing change the paging fields and call OnAppearing again, so
 * limitStart, limitLength and isLoad are state shared between the request and those two gestures.
 */
using Cat.Lib;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.me
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TraderDetails : ContentPage
    {
        /// <summary>
        /// Holds the most recently constructed page. The getter creates one only when none exists,
        /// and the constructor overwrites it, so any page built elsewhere also becomes CurrentPage.
        /// </summary>
        private static TraderDetails _staticCurrent;
        public static TraderDetails CurrentPage
        {
            get { return _staticCurrent ?? (_staticCurrent = new TraderDetails()); }
        }

        #region 绑定对象

        private TraderDetailsModel _model;

        public TraderDetailsModel Model
        {
            // Casts BindingContext on first access and caches it, so a BindingContext replaced
            // later is not picked up. While BindingContext is still null, each access returns null
            // and tries again.
            get { return _model ?? (_model = (TraderDetailsModel) BindingContext); }
        }
        /// <summary>
        /// Page size sent with the request. Load grows it by 5 each time, and OnRefreshing resets
        /// it to 5.
        /// </summary>
        public int limitLength = 5;
        public int limitStart = 0;
        /// <summary>
        /// True only after a result reports more records than were requested. Load does nothing
        /// while it is false.
        /// </summary>
        public bool isLoad = false;
        #endregion

        public TraderDetails()
        {
            _staticCurrent = this;
            InitializeComponent();
        }

        #region 页面生命周期

        protected override void OnAppearing()
        {
            // The request is issued off the UI thread, and every change to Model is made inside
            // CatSystem.DoUi.
            CatSystem.ExecuteTask(() =>
            {
                var req = new _protocol.app.member.GetMyOrderDetails();
                req.requestId = CatNet.NewNextRequestId;
                req.limitStart = limitStart;
                req.limitLength = limitLength;
                models.manager.MemberCatProfitManager.CurrentManager.GetMyOrderDetails(req,
                    (getMyOrderDetailsResult, exception) =>
                    {
                        if (exception != null)
                        {
                            CatSystem.DoUi(() =>
                            {
                                CatSystem.Alert("系统异常");
                                return;
                            });
                            return;
                        }

                        if (getMyOrderDetailsResult.successful == false)
                        {
                            CatSystem.DoUi(() =>
                            {
                                CatSystem.Alert(getMyOrderDetailsResult.failMsg);
                                return;
                            });
                            return;
                        }

                        if (getMyOrderDetailsResult.adoptMyOrderList != null &&
                            getMyOrderDetailsResult.adoptMyOrderList.Count > 0)
                        {
                            var items =
                                new System.Collections.ObjectModel.ObservableCollection<PageItem>();
                            foreach (var i
                                in getMyOrderDetailsResult.adoptMyOrderList)
                            {
                                var pageItem = new PageItem();
                                pageItem.traderNumber = i.adoptCode;
                                pageItem.variety = i.sortName;
                                // orderType 1 is shown as a buy with its expected return, and -1
                                // as a sell with its sale value. Any other value leaves these
                                // three labels unset.
                                if (i.orderType == 1)
                                {
                                    pageItem.rightLabelTop = "价值:" + (i.primaryMoney / 100) + "元";
                                    pageItem.traderType = "买入";
                                    pageItem.rightLabelMiddle = "预期收益:" + i.expectedReturn;
                                }
                                else if (i.orderType == -1)
                                {
                                    pageItem.rightLabelTop = "原价值:" + (i.primaryMoney / 100) + "元";
                                    pageItem.traderType = "卖出";
                                    pageItem.rightLabelMiddle = "卖出价值:" + (i.sellOutMoney / 100) + "元";
                                }

                                pageItem.income = (i.profitMoney / 100) + "元";
                                // addTime is in seconds, and multiplying by 1000 gives
                                // milliseconds for StampToDateTime. For example, addTime 60
                                // becomes "60000", then 600000000 ticks, which is one minute after
                                // the epoch.
                                pageItem.traderTime = "交易时间:" +
                                                  StampToDateTime((i.addTime * 1000).ToString()).ToString(
                                                      "yyyy-MM-dd HH:mm");
                                items.Add(pageItem);
                            }

                            CatSystem.DoUi(() =>
                            {
                                Model.DataRecordList = items;
                                // For example, nums 12 with limitLength 5 enables loading more,
                                // while nums 5 shows the end-of-list text.
                                if (getMyOrderDetailsResult.nums <= limitLength)
                                {
                                    isLoad = false;
                                    Model.LoadMoreText = "已经到底啦!";
                                }
                                else
                                {
                                    isLoad = true;
                                    Model.LoadMoreText = "加载更多";
                                }
                            });
                        }
                        else
                        {
                            CatSystem.DoUi(() =>
                            {
                                // An empty or missing list still replaces the previous records, so
                                // old rows do not linger.
                                Model.DataRecordList =
                                    new System.Collections.ObjectModel.ObservableCollection<PageItem>();
                                Model.LoadMoreText = "暂无数据";
                                isLoad = false;
                            });
                        }
                    }, new TimeOut(5, () => CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("获取交易订单超时，网络异常");
                        return;
                    })));
            });
        }

        private void Load(object sender, System.EventArgs e)
        {
            if (isLoad)
            {
                // Each load refetches from the first record with a page five larger, replacing the
                // whole list rather than appending. Successive loads request 10, then 15 records.
                limitStart = 0;
                limitLength += 5;
                OnAppearing();
            }
        }

        public System.DateTime StampToDateTime(string timeStamp)
        {
            // The epoch is converted to local time, so the returned times are local. Appending
            // four zeros multiplies the millisecond count by 10000, which gives TimeSpan ticks of
            // 100 nanoseconds.
            System.DateTime dateTimeStart = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000");
            System.TimeSpan toNow = new System.TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }


        void OnRefreshing(object sender, System.EventArgs e)
        {
            Lib.Debug.Log("重新加载");
            limitStart = 0;
            limitLength = 5;
            this.OnAppearing();
            // OnAppearing only starts the task, so the refresh indicator is cleared at once rather
            // than when the data arrives.
            ListViewzTraderDetails.IsRefreshing = false;
        }
        #endregion 
    }
}
