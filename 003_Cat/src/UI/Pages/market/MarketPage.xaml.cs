/*
 * Shows the cat market page and lets the user reserve or adopt a listed cat. Each time the page
 * appears it sets the title, picks the "open" or "not opened" view from the member's market
 * settings, and requests the market list. The list is turned into PageRecord items and bound
 * through the page model. Tapping a record's image sends a subscribe order for status 1 or an
 * adopt order for status 2. Every item's button is disabled while that order runs and re-enabled
 * only after the user dismisses the result alert. Network callbacks update bound state through
 * CatSystem.DoUi.
 */
using System;
using System.Collections.ObjectModel;
using _protocol.app.cat.catMarket;
using Cat.Lib;
using Cat.UI.models;
using Cat.UI.models.manager;
using Cat.UI.Pages.main;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.market
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarketPage : ContentPage
    {
        #region 生成当前页面

        /// <summary>
        /// Holds the most recently constructed instance, because the constructor writes to it.
        /// </summary>
        static MarketPage _staticCurrent;

        /// <summary>
        /// Creates a page lazily only when none has been constructed yet, so a page built elsewhere
        /// with new MarketPage() becomes the one returned here.
        /// </summary>
        public static MarketPage CurrentPage => _staticCurrent ?? (_staticCurrent = new MarketPage());

        #endregion

        #region 数据

        MarketPageModel _model;

        /// <summary>
        /// Caches the BindingContext cast on first use. If BindingContext is not a MarketPageModel,
        /// the cast throws. If it is still null, null is returned and the cast is retried on the
        /// next access.
        /// </summary>
        public MarketPageModel Model => _model ?? (_model = (MarketPageModel)this.BindingContext);

        #endregion

        #region 方法

        //构造
        public MarketPage()
        {
            // Registering before InitializeComponent makes CurrentPage return this instance even
            // if the XAML setup throws.
            _staticCurrent = this;
            InitializeComponent();
        }

        //显示
        protected override void OnAppearing()
        {
            //标题
            Model.Title = "猫猫集市";
            // Copies the title to the user-level HomeTitle so the hosting home page can show it.
            User.Current.HomeTitle = Model.Title;

            //是否开放
            Model.NotOpenedIsVisible = (Member.Current.MarkeSetting.isOpen == 1 ? 0 : 1) != 0;
            // The two flags are always opposite. An isOpen of 1 shows the market; any other value,
            // such as 0, shows the not-opened panel instead.
            Model.MarketIsVisible = !Model.NotOpenedIsVisible;

            //未开放天数
            Model.NotOpenedDayNum = Member.Current.MarkeSetting.markeLonget;

            // Runs on every appearance, so coming back to the page replaces the whole list with
            // fresh server data.
            GetDataRecordList();
        }


        //获取数据列表
        void GetDataRecordList()
        {

            var request = new GetCatMarket
            {
                requestId = CatNet.NewNextRequestId
            };

            // The callback gets either an exception or a result. The TimeOut argument shows the
            // same failure message if no reply arrives within CatNet.DefaultTimeOut.
            MarketManager.CurrentManager.GetCatMarket(request, (result, exception) =>
            {

                //处理异常
                if (exception != null)
                {
                    // On a transport error the previous list stays bound and a message is shown.
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("获取集市数据失败，请稍后重试");
                    });
                    return;
                }

                if (result.successful)
                {
                    // Builds a new collection off the UI thread and swaps it in whole, so the view
                    // rebinds once instead of once per item.
                    var dataList = new ObservableCollection<PageRecord>();

                    foreach (var item in result.catMarketVo)
                    {
                        var catLevel = item.catLevel;

                        // Status is kept because it decides which order a tap sends. Prices are
                        // divided by 100 from the server values, so a priceLow of 5000 is shown as
                        // 50.
                        var pageRecord = new PageRecord
                        {
                            Status = item.status,
                            Id = catLevel.id,
                            Rank = catLevel.rank,
                            SortName=catLevel.sortName,        //品种名称
                            GradeName = catLevel.gradeName,    //等级名称
                            PriceLow = catLevel.priceLow/100, //最低价格
                            PriceHigh = catLevel.priceHigh/100,//最高价格
                            BuyTimeStart= catLevel.buyTimeStart, //购买开始时间
                            BuyTimeEnd = catLevel.buyTimeEnd, //购买结束时间
                            CatGrade =catLevel.catGrade,       //猫等级
                            WiaCoin =catLevel.wiaCoin,
                            YieldDay =catLevel.yieldDay,
                            YieldRate =catLevel.yieldRate,         //收益率
                            SubscribeSmallMoney =catLevel.subscribeSmallMoney,//预约/即抢领养微分
                            AddTime = catLevel.addTime,

                        };
                        dataList.Add(pageRecord);
                    }
                    CatSystem.DoUi(() =>
                    {
                        // Assigned inside DoUi because DataRecordList is bound to the view.
                        Model.DataRecordList = dataList;
                    });
                }
                else
                {
                    CatSystem.DoUi(() =>
                    {
                        // A failed reply shows the server's failMsg and leaves the current list in
                        // place.
                        CatSystem.Alert(result.failMsg);
                    });
                }
            },new TimeOut(CatNet.DefaultTimeOut, () => { 
                // Runs on timeout and shows the same message as a transport error.
                CatSystem.DoUi(() =>
                {
                    CatSystem.Alert("获取集市数据失败，请稍后重试");
                });
            }));
        }

        /// <summary>
        /// Sends an adopt order. The record's CatGrade, not its Id, is sent as levelId.
        /// </summary>
        void GetInsertAdoptOrder(PageRecord pageRecord)
        {

            var request = new _protocol.app.order.adopOrder.InsertAdoptOrder
            {
                requestId = CatNet.NewNextRequestId,
                levelId = pageRecord.CatGrade,    
            };

            MarketManager.CurrentManager.InsertAdoptOrder(request, (result, exception) =>
            {
                // Clears the per-record guard set in OnTappedImageClick whatever the outcome, so
                // the same record can be tapped again. This runs on the callback's thread, not
                // through DoUi.
                pageRecord.IsEnabled = false;
                    //处理异常
                    if (exception != null)
                {
                    CatSystem.DoUi(() =>
                    {
                        // Buttons come back only in the alert's dismiss callback, so the user must
                        // acknowledge the result before any item can be tapped again.
                        CatSystem.Alert("抢购失败，请重新抢购", () =>
                        {
                            foreach (var p in this.Model.DataRecordList)
                            {
                                p.ButIsEnabled = true;
                            }
                        });
                    });
                    return;
                }

                if (result.successful)
                {
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("抢购成功", () =>
                        {
                            foreach (var p in this.Model.DataRecordList)
                            {
                                p.ButIsEnabled = true;
                            }
                        });
                    });
                }
                else
                {

                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert(result.failMsg, () =>
                        {
                            foreach (var p in this.Model.DataRecordList)
                            {
                                p.ButIsEnabled = true;
                            }
                        });
                    });
                }

            });
        }

        /// <summary>
        /// Same flow as GetInsertAdoptOrder, but it sends a subscribe (reservation) order for
        /// records with status 1.
        /// </summary>
        void GetInsertSubscribeOrder(PageRecord pageRecord)
        {
           
            var request = new _protocol.app.order.subscribeOrder.InsertSubscribeOrder
            {
                requestId = CatNet.NewNextRequestId,
                levelId = pageRecord.CatGrade,      
            };

            MarketManager.CurrentManager.InsertSubscribeOrder(request, (result, exception) =>
            {
                 // Releases the tap guard before the result is examined, as in the adopt flow.
                 pageRecord.IsEnabled = false;

                //处理异常
                if (exception != null)
                {

                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("预约失败，请重新预约", () =>
                        {
                            foreach (var p in this.Model.DataRecordList)
                            {
                                p.ButIsEnabled = true;
                            }
                        });
                    });
                    return;
                }

                if (result.successful)
                {

                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert("预约成功", () =>
                        {
                            foreach (var p in this.Model.DataRecordList)
                            {
                                p.ButIsEnabled = true;
                            }
                        });
                    });
                }
                else
                {
                    CatSystem.DoUi(() =>
                    {
                        CatSystem.Alert(result.failMsg, () =>
                        {
                            foreach (var p in this.Model.DataRecordList)
                            {
                                p.ButIsEnabled = true;
                            }
                        });
                    });
                 }

            });
        }


        //ImageButton的tap事件处理
        void OnTappedImageClick(object sender, EventArgs e)
        {
            //引发Tabbed事件的源是Image,获取其BindingContext本身
            PageRecord pageRecord = (sender as Image)?.BindingContext as PageRecord;
            // Only an Image whose BindingContext is a PageRecord can trigger an order; anything
            // else is ignored.
            if (pageRecord == null)
                return;

            // IsEnabled works as an in-flight flag here. True means an order for this record is
            // already pending, so repeated taps are dropped.
            if (pageRecord.IsEnabled)
                return;
            pageRecord.IsEnabled = true;

            // Status 0 has no action, so the guard is released right away.
            if (pageRecord.Status == 0)
            {
                pageRecord.IsEnabled = false;
                return;
            }

            if (pageRecord.Status == 1)
            {
                // Disables every item's button, not only the tapped one, so only one order can be
                // in progress at a time.
                foreach (var p in this.Model.DataRecordList)
                {
                    p.ButIsEnabled = false;
                }
                
                GetInsertSubscribeOrder(pageRecord);
            }
            else if (pageRecord.Status == 2)
            {
                foreach (var p in this.Model.DataRecordList)
                {
                    p.ButIsEnabled = false;
                }
                
                
                // Status 2 sends an adopt order, while status 1 above sends a subscribe order.
                GetInsertAdoptOrder(pageRecord);
            }
        }

        //点击事件处理
        void OnClickBtnActivation(object sender, EventArgs e)
        {
            //激活账户 ：切换回猫窝
            HomePage.CurrentPage.SetCurrentPage(me.CatNestPage.CurrentPage);
        }

        //点击事件处理
        void OnClickBtnInvitation(object sender, EventArgs e)
        {
            // 激活账户：立即邀请好友
            Browser.OpenAsync(Member.Current.ShareUrl);
        }
        #endregion

    }
}
