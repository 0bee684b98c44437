/*
 * Shows the user's subscription orders in a list that grows in pages of five. When the page
 * appears, is refreshed or asks for more rows, it queues a background request to OrderManager for
 * the first LimitLength orders. The callback turns each order into an Adopt row with price, yield,
 * status text, colour and time, then puts the whole collection into the bound model on the UI
 * thread. isLoad is set from the server's total count and decides whether Load may widen the
 * window.
 */
using System;
using System.Collections.ObjectModel;
using Cat.Lib;
using Cat.UI.models.manager;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using _protocol.app.order.subscribeOrder;
using _protocol.pojo;

namespace Cat.UI.Pages.order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppointCenter : ContentPage
    {
        private static AppointCenter _staticCurrent;
        public static AppointCenter CurrentPage
        {
            get
            {
                // Builds a page lazily only when none exists yet; the constructor also overwrites
                // the static, so the most recently constructed page is the one returned.
                return _staticCurrent ?? (_staticCurrent = new AppointCenter());
            }
        }

        private AppointCenterModel _model;

        /// <summary>
        /// Stays at zero: paging widens LimitLength instead of moving the offset, so each fetch
        /// returns every row shown so far.
        /// </summary>
        private int LimitStart = 0;

        private int LimitLength = 5;

        /// <summary>
        /// True only when the server reports more orders than the current window holds.
        /// </summary>
        public bool isLoad = false;
        
        public AppointCenterModel Model
        {
            get
            {
                // Casts BindingContext on first access and caches it, so a later BindingContext
                // change is not seen here.
                return _model ?? (_model = (AppointCenterModel)BindingContext);
            }
        }
        public AppointCenter()
        {
            _staticCurrent = this;
            InitializeComponent();
        }
        
        protected override void OnAppearing()
        {
            CatSystem.ExecuteTask(() =>
            {
                GetMySubscribeOrder getMySubscribeOrder = new GetMySubscribeOrder();
                getMySubscribeOrder.requestId = CatNet.NewNextRequestId;
                getMySubscribeOrder.limitStart = LimitStart;
                getMySubscribeOrder.limitLength = LimitLength;
                OrderManager.CurrentManager.GetMySubscribeOrder(getMySubscribeOrder,
                    (getMySubscribeOrderResult, exception) =>
                    {
                        // Errors are checked in order: transport exception, then server failure
                        // message, then data; each error path alerts on the UI thread and stops.
                        if (exception != null)
                        {
                            CatSystem.DoUi(() =>
                            {
                                CatSystem.Alert("系统异常");
                            });
                            return;
                        }

                        if (!getMySubscribeOrderResult.successful)
                        {
                            CatSystem.DoUi(() =>
                            {
                                CatSystem.Alert(getMySubscribeOrderResult.failMsg);
                            });
                            return;
                        }
                        if (getMySubscribeOrderResult.subscribeOrders != null && getMySubscribeOrderResult.subscribeOrders.Count>0)
                        {
                            ObservableCollection<Adopt> Adopts = new ObservableCollection<Adopt>();
                            foreach (SubscribeOrderVo subscribeOrderVo in getMySubscribeOrderResult.subscribeOrders)
                            {
                                // Prices are divided by 100, e.g. priceLow 1500 and priceHigh 3000
                                // give "15-30元"; yield reads as days then rate, e.g. "30天/5%".
                                Adopt adopt = new Adopt(){Name = subscribeOrderVo.sortName,Price = subscribeOrderVo.priceLow/100+"-"+ subscribeOrderVo.priceHigh/100+"元",Money = subscribeOrderVo.yieldDay+"天/"+subscribeOrderVo.yieldRate+"%"};
                                // timeAdopt refers to the same object as adopt, so the status
                                // fields set through it land on the row added below. A status
                                // matching none of the three branches leaves status and time
                                // unset.
                                Adopt timeAdopt;
                                if (subscribeOrderVo.status == SubscribeOrderVo.STATUS_SUCCESS)
                                {
                                    timeAdopt = adopt;
                                    timeAdopt.StatusText = "预约成功";
                                    timeAdopt.StatusColor = "#03c528";
                                    timeAdopt.Time = "预约时间:"+StampToDateTime(subscribeOrderVo.subscribeTime+"").ToString("yyyy-MM-dd HH:mm");
                                } else if (subscribeOrderVo.status == SubscribeOrderVo.STATUS_ERROR)
                                {
                                    timeAdopt = adopt;
                                    timeAdopt.StatusText = "预约失败";
                                    timeAdopt.StatusColor = "#999999";
                                    timeAdopt.Time = "预约时间:"+StampToDateTime(subscribeOrderVo.subscribeTime+"").ToString("yyyy-MM-dd HH:mm");
                                }else if (subscribeOrderVo.status == SubscribeOrderVo.STATUS_ING)
                                {
                                    timeAdopt = adopt;
                                    timeAdopt.StatusText = "预约中";
                                    timeAdopt.StatusColor = "#6391a0";
                                    timeAdopt.Time = "您将于:"+StampToDateTime(subscribeOrderVo.subscribeTime+"").ToString("yyyy-MM-dd HH:mm")+"获知预约结果";
                                }
                                Adopts.Add(adopt);
                            }
                            CatSystem.DoUi(() =>
                            {
                            Model.Adopts = Adopts;
                            // With nums 12, the window of 5 leaves more to load. After two Load
                            // calls LimitLength is 15, which is at least 12, so the list reports
                            // the bottom.
                            if (getMySubscribeOrderResult.nums <= LimitLength)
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
                            Model.Adopts = new ObservableCollection<Adopt>();
                            Model.LoadMoreText = "暂无数据";
                            isLoad = false;
                            });
                        }
                    },
                    new TimeOut(CatNet.DefaultTimeOut, () =>
                    {
                        CatSystem.DoUi(() =>
                        {
                            CatSystem.Alert("获取预约订单超时，网络异常");
                        });
                    }));
            });
        }

        public DateTime StampToDateTime(string timeStamp)
        {
            // The Unix epoch converted to local time, so the result is local time.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0));
            // Appending "0000" multiplies milliseconds by 10,000 to get 100-nanosecond ticks, e.g.
            // "1000" becomes 10,000,000 ticks, one second; a non-numeric string throws on parsing.
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        private void OnRefreshing(object sender, EventArgs e)
        {
            Debug.Log("重新加载");
            LimitStart = 0;
            LimitLength = 5;
            // The fetch runs in the background, so the refresh spinner is cleared before the new
            // rows arrive.
            OnAppearing();
            list_view_reservation_record_order.IsRefreshing = false;
        }

        /// <summary>
        /// 加载更多
        /// </summary>
        private void Load(object sender, EventArgs e)
        {
            if (isLoad)
            {
                LimitStart = 0;
                // Each call widens the window by five and refetches from the start, replacing the
                // whole collection.
                LimitLength += 5;
                OnAppearing();
            }
        }
    }
}
