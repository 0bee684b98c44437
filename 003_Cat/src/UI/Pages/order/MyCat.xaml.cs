/*
 * Shows the user's adopted cats as a paged list. OnAppearing builds a request from LimitStart and
 * LimitLength, calls the order manager, maps each returned record to a display Cat, and replaces
 * the model's list on the UI thread. Errors, unsuccessful results and timeouts each become an
 * alert. Loading more keeps LimitStart at 0, widens LimitLength by 3 and re-fetches the whole
 * list, while pull-to-refresh restores the first page of 3.
 */
using System;
using System.Collections.ObjectModel;
using Cat.Lib;
using Cat.UI.models.manager;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DateTime = System.DateTime;
using Debug = Cat.Lib.Debug;

namespace Cat.UI.Pages.order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyCat
    {
        private static MyCat _staticCurrent;
        /// <summary>
        /// Creates a page on first access. Because the constructor also assigns _staticCurrent, the
        /// most recently constructed page is the one returned.
        /// </summary>
        public static MyCat CurrentPage => _staticCurrent ?? (_staticCurrent = new MyCat());

        private MyCatModel _model;
        private int LimitStart;
        /// <summary>
        /// Page size. Load adds 3 per call, and OnRefreshing resets it to 3.
        /// </summary>
        private int LimitLength = 3;
        /// <summary>
        /// Casts BindingContext on first read and caches it, so a BindingContext assigned later is
        /// not picked up.
        /// </summary>
        public MyCatModel Model => _model ?? (_model = (MyCatModel) BindingContext);

        /// <summary>
        /// Set only inside the UI callbacks. It is true only when the server reports more records
        /// than LimitLength, which lets Load fetch more.
        /// </summary>
        public bool isLoad = false;

        public MyCat()
        {
            _staticCurrent = this;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // The request and callback run through CatSystem.ExecuteTask, and every model or alert
            // change is routed back through CatSystem.DoUi.
            CatSystem.ExecuteTask(() =>
            {
                var protocol = new _protocol.app.order.adopOrder.GetMyCat
                {
                    limitStart = LimitStart,
                    limitLength = LimitLength,
                    requestId = CatNet.NewNextRequestId
                };
                OrderManager.CurrentManager.GetMyCat(protocol, (getMyCatResult, exception) =>
                {
                    if (exception != null)
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert(exception.ToString());
                        });
                        return;
                    }

                    // Reached only when no exception was passed, so getMyCatResult is read here
                    // without a null check.
                    if (getMyCatResult.successful == false)
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert(getMyCatResult.failMsg);
                        });
                        return;
                    }

                    if (getMyCatResult.myCat != null && getMyCatResult.myCat.Count > 0)
                    {
                        var cats = new ObservableCollection<Cat>();
                        foreach (var myCat in getMyCatResult.myCat)
                        {
                            // Amounts arrive scaled by 100. For example, wiaNum 12345 becomes
                            // 123.45 BYC, with two decimals kept by the "0.00" format.
                            var catItem = new Cat
                            {
                                OrderCode = myCat.adoptCode,
                                CatName = myCat.sortName,
                                Price = (myCat.money / 100).ToString() + "元 = " +
                                        (Convert.ToDouble(myCat.wiaNum) / 100).ToString("0.00") +
                                        "BYC",
                                ProspectiveRate = myCat.yieldDay.ToString() + "天/" + (myCat.yieldRate).ToString() + "%",
                                ProspectiveMoney = myCat.yieldDay.ToString() + "天/" +
                                                   (myCat.expectProfitMoney / 100).ToString() + "元",
                                HasBeenMoney = (myCat.profitMoney / 100).ToString() + "元",
                                WiaNums = (myCat.wiaCoin / 100).ToString() + "个",
                                OrderTime = (StampToDateTime(myCat.adoptTime.ToString())).ToString("yyyy-MM-dd HH:mm")
                            };

                            cats.Add(catItem);
                        }

                        CatSystem.DoUi(() =>
                        {
                        Model.CatList = cats;
                        // nums is compared with LimitLength. If nums is 5 and the length is 3,
                        // "load more" is shown; once Load raises the length to 6, the end-of-list
                        // text appears.
                        if (getMyCatResult.nums <= LimitLength)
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
                        // A null or empty result still clears the list, so stale cats from an
                        // earlier fetch disappear.
                        CatSystem.DoUi(() =>
                        {
                            Model.CatList = new ObservableCollection<Cat>();
                            Model.LoadMoreText = "暂无数据";
                            isLoad = false;
                        });
                    }


                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("获取我的猫超时，网络异常");
                    });
                }));
            });
        }

        /// <summary>
        /// 时间戳转换成日期，精确到毫秒
        /// </summary>
        public DateTime StampToDateTime(string timeStamp)
        {
            // Epoch 1970-01-01 converted to local time, so returned dates are local.
            var dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            // Appending "0000" multiplies by 10000, turning milliseconds into 100-nanosecond
            // ticks. For example, "1500" becomes 15000000 ticks, which is 1.5 seconds. Non-numeric
            // input makes long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000");
            var toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        private void OnRefreshing(object sender, EventArgs e)
        {
            Debug.Log("重新加载");
            LimitStart = 0;
            LimitLength = 3;
            OnAppearing();
            CatListView.IsRefreshing = false;
        }

        private void Load(object sender, EventArgs e)
        {
            // Ignored until a fetch has reported more records than the current length.
            if (isLoad)
            { 
                LimitStart = 0;
                LimitLength += 3;
                OnAppearing();
            }
        }
    }
}
