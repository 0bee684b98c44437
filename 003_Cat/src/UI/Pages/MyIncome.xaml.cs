/*
 * Shows two paged lists on one page: team members, and income records with today, week and total
 * profit. Tapping either header image switches which list is visible, and tapping a list's
 * load-more control advances that list's offset and fetches the next page. Each fetch builds a
 * request from the current offset and length, sends it through TeamProfitManager, and appends the
 * converted rows to the model's collection. A refresh swaps in a new empty collection and resets
 * the offset. Every callback compares the collection it started with against the current one, so
 * results from before a refresh are dropped.
 */
using System;
using System.Collections.ObjectModel;
using Cat.Lib;
using Cat.UI.models.manager;
using _protocol.app.member;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Cat.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyIncome : ContentPage
    {
        /// <summary>
        /// Lazily creates a page on first access, but the constructor also stores itself, so this
        /// returns the most recently constructed page.
        /// </summary>
        public static MyIncome CurrentPage => _staticCurrent ?? (_staticCurrent = new MyIncome());

        /// <summary>
        /// Only the length gets the value 10; the start offset defaults to 0. The same applies to
        /// the right-hand pair.
        /// </summary>
        private int LeftLimitStart, LeftLimitLength = 10;
        private int RightLimitStart, RightLimitLength = 10;
        /// <summary>
        /// Server-reported total number of team rows, compared with the loaded count to decide
        /// whether another page exists.
        /// </summary>
        private long LeftTotalNumber;

        private long RightTotalNumber;

        private static MyIncome _staticCurrent;

        /// <summary>
        /// The cast is cached on first use, so a later change of BindingContext is not seen. A
        /// BindingContext that is not a MyIncomeModel makes the cast throw.
        /// </summary>
        public MyIncomeModel Model => _model ?? (_model = (MyIncomeModel) BindingContext);

        private MyIncomeModel _model;

        public MyIncome()
        {
            _staticCurrent = this;
            InitializeComponent();
            var leftImageTap = new TapGestureRecognizer();
            leftImageTap.Tapped += async (s, e) =>
            {
                // The two header taps set opposite images and visibility, so exactly one of the
                // two lists is shown at a time.
                Model.LeftImage = "btn_wdtuandui_press.png";
                Model.RightImage = "btn_wdshouyi.png";
                Model.LeftIsVisible = true;
                Model.RightIsVisible = false;
            };
            LeftImageClick.GestureRecognizers.Add(leftImageTap);

            var rightImageTap = new TapGestureRecognizer();
            rightImageTap.Tapped += async (s, e) =>
            {
                Model.LeftImage = "btn_wdtuandui.png";
                Model.RightImage = "btn_wdshouyi_press.png";
                Model.LeftIsVisible = false;
                Model.RightIsVisible = true;
            };
            RightImageClick.GestureRecognizers.Add(rightImageTap);

            var leftTap = new TapGestureRecognizer();
            leftTap.Tapped += (s, e) =>
            {
                // Loads more only while the server total exceeds the rows already loaded. For
                // example, a total of 25 with 20 loaded moves the offset from 10 to 20 and
                // requests rows 20 to 29.
                if (LeftTotalNumber > Model.TeamProfitItem.Count)
                {
                    LeftLimitStart += LeftLimitLength;
                    GetAllTeamItem();
                }
            };
            LeftLoadMore.GestureRecognizers.Add(leftTap);
            var rightTap = new TapGestureRecognizer();
            rightTap.Tapped += (s, e) =>
            {
                if (RightTotalNumber > Model.MyIncomeItem.Count)
                {
                    RightLimitStart += RightLimitLength;
                    GetAllProfitItem();
                }
            };
            RightLoadMore.GestureRecognizers.Add(rightTap);
            // These first requests capture the initial collections. OnAppearing then replaces both
            // collections, so these callbacks fail the staleness check and their results are
            // discarded.
            GetAllTeamItem();
            GetAllProfitItem();
        }

        protected override void OnAppearing()
        {
            OnRefreshingLeft(null, null);
            OnRefreshingRight(null, null);
        }

        private void GetAllProfitItem()
        {
            // Snapshot of the collection reference used to detect a refresh that happens while the
            // request is in flight.
            var requestItems = Model.MyIncomeItem;
            CatSystem.ExecuteTask(() =>
            {
                var request = new GetMyIncome();
                request.requestId = CatNet.NewNextRequestId;
                request.limitStart = RightLimitStart;
                request.limitLength = RightLimitLength;
                Debug.Log(request.ToString());
                TeamProfitManager.CurrentManager.GetMyIncome(request, (getMyIncomeResult, exception) =>
                {
                    // A refresh assigns a new collection, so a reply belonging to the old list
                    // returns here instead of appending old rows to the new list.
                    if (requestItems != Model.MyIncomeItem)
                    {
                        return;
                    }

                    if (exception != null)
                    {
                        CatSystem.DoUi((() => CatSystem.Alert("系统异常")));
                        return;
                    }

                    Debug.Log(getMyIncomeResult.ToString());
                    if (getMyIncomeResult.successful)
                    {
                        if (getMyIncomeResult != null && getMyIncomeResult.profitList != null)
                        {
                            var myIncomePageItems = Model.MyIncomeItem;
                            // Profit arrives as an integer in hundredths. For example, 1234
                            // becomes 12.34. The time stamp is converted by StampToDateTime and
                            // formatted as a date only.
                            for (int i = 0; i < getMyIncomeResult.profitList.ToArray().Length; i++)
                            {
                                var pageItem = new MyIncomePageItem()
                                {
                                    NickName = getMyIncomeResult.profitList[i].nickName,
                                    CatName = getMyIncomeResult.profitList[i].catBreed,
                                    Profit = (double) getMyIncomeResult.profitList[i].profit / 100.0,
                                    Time = StampToDateTime(getMyIncomeResult.profitList[i].time.ToString())
                                        .ToString("yyyy-MM-dd")
                                };
                                // Appends to the same instance that Model.MyIncomeItem holds, so
                                // earlier pages are kept and this page follows them.
                                myIncomePageItems.Add(pageItem);
                            }

                            // The summary figures are also divided by 100, giving the same
                            // two-decimal scale as each row.
                            RightTotalNumber = getMyIncomeResult.nums;
                            Model.TodayProfit = getMyIncomeResult.todayProfit/100.0;
                            Model.WeekProfit = getMyIncomeResult.weekProfit / 100.0;
                            Model.TotalProfit = getMyIncomeResult.totalProfit / 100.0;
                            // Checked after appending. With a total of 25 and 25 rows now loaded,
                            // the end-of-list text is shown; otherwise the load-more text is
                            // shown.
                            Model.RightLoadMoreText = RightTotalNumber <= Model.MyIncomeItem.Count
                                ? "已经到底啦"
                                : "加载更多";
                            Model.MyIncomeItem = myIncomePageItems;
                        }
                        else
                        {
                            // A successful reply with no list shows the empty-data text and leaves
                            // the totals unchanged.
                            Model.RightLoadMoreText = "暂无数据";
                        }
                    }
                    else
                    {
                        CatSystem.DoUi((() => CatSystem.Alert(getMyIncomeResult.failMsg)));
                    }
                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {
                    CatSystem.DoUi((() => CatSystem.Alert("获取我的收入超时，网络异常")));
                }));
            });
        }

        private void OnRefreshingRight(object sender, EventArgs e)
        {
            Debug.Log("右重新加载");

            // The new collection invalidates any in-flight callback and restarts paging from
            // offset 0.
            Model.MyIncomeItem = new ObservableCollection<MyIncomePageItem>();
            RightLimitStart = 0;
            RightLimitLength = 10;
            GetAllProfitItem();
            // The spinner is cleared as soon as the request is issued, not when its reply arrives.
            AllProfit.IsRefreshing = false;
        }

        private void GetAllTeamItem()
        {
            var requestItems = Model.TeamProfitItem;
            CatSystem.ExecuteTask(() =>
            {
                var request = new GetMyTeam();
                request.requestId = CatNet.NewNextRequestId;
                request.limitStart = LeftLimitStart;
                request.limitLength = LeftLimitLength;
                Debug.Log(request.ToString());
                TeamProfitManager.CurrentManager.GetMyTeam(request, (getMyTeamResult, exception) =>
                {
                    if (requestItems != Model.TeamProfitItem)
                    {
                        return;
                    }

                    if (exception != null)
                    {
                        CatSystem.DoUi((() => CatSystem.Alert("系统异常")));
                        return;
                    }

                    Debug.Log(getMyTeamResult.ToString());
                    if (getMyTeamResult.successful)
                    {
                        // Same flow as the income list, but it reads member and the agent counts
                        // instead of profitList and profits.
                        if (getMyTeamResult != null && getMyTeamResult.member != null)
                        {
                            var myTeamPageItems = Model.TeamProfitItem;
                            for (int i = 0; i < getMyTeamResult.member.ToArray().Length; i++)
                            {
                                var pageItem = new MyIncomeTeamPageItem()
                                {
                                    NickName = getMyTeamResult.member[i].nickName,
                                    Authentication = getMyTeamResult.member[i].isActivation==1?"是":"否",
                                    AddTime = StampToDateTime(getMyTeamResult.member[i].registerTime.ToString())
                                        .ToString("yyyy-MM-dd HH:mm:ss")
                                };
                                myTeamPageItems.Add(pageItem);
                            }

                            // Kept for the load-more tap, which compares it with the loaded row
                            // count.
                            LeftTotalNumber = getMyTeamResult.nums;
                            Model.OneLevelAgentNum = getMyTeamResult.firstAgentNums;
                            Model.TwoLevelAgentNum = getMyTeamResult.secondAgengtNums;
                            Model.LeftLoadMoreText = LeftTotalNumber <= Model.TeamProfitItem.Count ? "已经到底啦" : "加载更多";
                            Model.TeamProfitItem = myTeamPageItems;
                        }
                        else
                        {
                            Model.LeftLoadMoreText = "暂无数据";
                        }
                    }
                    else
                    {
                        CatSystem.DoUi((() => CatSystem.Alert(getMyTeamResult.failMsg)));
                    }
                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {
                    CatSystem.DoUi((() => CatSystem.Alert("获取我的团队超时，网络异常")));
                }));
            });
        }

        private void OnRefreshingLeft(object sender, EventArgs e)
        {
            Debug.Log("左重新加载");

            // Resetting the offset and length restores the first-page request, so paging starts
            // over after a refresh.
            Model.TeamProfitItem = new ObservableCollection<MyIncomeTeamPageItem>();
            LeftLimitStart = 0;
            LeftLimitLength = 10;
            GetAllTeamItem();
            AllTeam.IsRefreshing = false;
        }

        public DateTime StampToDateTime(string timeStamp)
        {
            // The epoch is shifted by the device's current UTC offset, so the result is local
            // time.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            // Appending four zeros multiplies a millisecond value by 10,000, turning it into
            // 100-nanosecond ticks. For example, "1500" becomes 15,000,000 ticks, which is 1.5
            // seconds. Text that is not numeric, or too large after the extra digits, makes
            // long.Parse throw.
            long lTime = long.Parse(timeStamp+"0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
    }
}
