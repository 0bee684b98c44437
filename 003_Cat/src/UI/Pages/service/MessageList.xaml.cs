/*
 * Shows a paged list of system notices fetched from the server ten at a time, appending each page
 * to the model's collection. Each appearance and each pull-to-refresh reset the offset and replace
 * the collection. Tapping the load-more element advances the offset while the server's total
 * exceeds the items held. Requests run through CatSystem.ExecuteTask, and results, errors and
 * timeouts are applied on the UI thread. Selecting a row copies its fields into the shared
 * MessageInfo page and navigates to it.
 */
using Cat.Lib;
using Cat.UI.models.manager;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Cat.UI.Pages.service
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageList : ContentPage
    {
        /// <summary>
        /// Offset and page size sent with each request. LimitStart grows by 10 per load-more tap
        /// and is reset to 0 on refresh.
        /// </summary>
        private int LimitStart = 0;
        private int LimitLength = 10;

        /// <summary>
        /// Total notice count from the last successful response, compared with the collection's
        /// count to decide whether more pages remain.
        /// </summary>
        private long TotalNumber;

        private static MessageList _staticCurrent;
        public static MessageList CurrentPage
        {
            // The constructor also assigns this field, so this returns the last constructed
            // instance and creates one only when none exists yet.
            get { return _staticCurrent ?? (_staticCurrent = new MessageList()); }
        }

        public MessageListModel Model
        {
            // Casts the BindingContext once on first access and caches it, so a later change of
            // BindingContext is not picked up.
            get { return _model ?? (_model = (MessageListModel)BindingContext); }
        }

        private MessageListModel _model;

        public MessageList()
        {
            _staticCurrent = this;
            InitializeComponent();
            var tgr = new TapGestureRecognizer();
            tgr.Tapped += (s,e)=> {
                // Example: with 25 notices in total and 10 loaded, the next tap requests offset
                // 10. Once all 25 are loaded, taps do nothing.
                if(TotalNumber > Model.MessagePageItems.Count)
                {
                    this.LimitStart += 10;
                    this.GetMessageList();
                }   
            };
            LoadMore.GestureRecognizers.Add(tgr);
            GetMessageList();
        }

        protected override void OnAppearing()
        {
            OnRefreshing(null, null);
        }

        public void GetMessageList()
        {
            
            // Captures the collection instance so that a response arriving after a refresh has
            // swapped in a new collection can be recognised and dropped.
            var requestItems = Model.MessagePageItems;
            CatSystem.ExecuteTask(() => {
                _protocol.app.systemNotice.GetAppSystemNotice getAppSystemNotice = new _protocol.app.systemNotice.GetAppSystemNotice();
                getAppSystemNotice.requestId = CatNet.NewNextRequestId;
                getAppSystemNotice.limitStart = LimitStart;
                getAppSystemNotice.limitLength = LimitLength;
                Debug.Log(getAppSystemNotice.ToString());
                MessageManager.CurrentManager.GetAppSystemNotice(getAppSystemNotice, (getAppSystemNoticeResult, exception) => {
                    if (exception != null)
                    {
                        CatSystem.DoUi(() => {
                            CatSystem.Alert("系统异常");
                        });
                        return;
                    }
                    Debug.Log(getAppSystemNoticeResult.ToString());
                    if (getAppSystemNoticeResult.successful)
                    {
                        CatSystem.DoUi(() => {
                        // A refresh replaced the collection after this request was sent, so
                        // appending here would mix old pages into the new list. This also drops
                        // the constructor's response once OnAppearing has refreshed.
                        if (Model.MessagePageItems != requestItems)
                        {
                            return;
                        }
                        if (getAppSystemNoticeResult != null && getAppSystemNoticeResult.systemNoticeList != null)
                        {
                            var messagePageItems = Model.MessagePageItems;
                            for (int i = 0; i < getAppSystemNoticeResult.systemNoticeList.ToArray().Length; i++)
                            {
                                // The list text keeps the first 20 characters plus an ellipsis,
                                // and the full text is kept for the detail page.
                                var messagePageItem = new MessagePageItem()
                                {
                                    Title = getAppSystemNoticeResult.systemNoticeList[i].noticeTitle,
                                    Contents = getAppSystemNoticeResult.systemNoticeList[i].noticeContent.Length > 20?getAppSystemNoticeResult.systemNoticeList[i].noticeContent.Substring(0, 20)+"...":getAppSystemNoticeResult.systemNoticeList[i].noticeContent,
                                    WholeContents = getAppSystemNoticeResult.systemNoticeList[i].noticeContent,
                                    DateTime = StampToDateTime(getAppSystemNoticeResult.systemNoticeList[i].sendTime.ToString() ?? "").ToString("yyyy-MM-dd HH:mm:ss")
                                };
                                messagePageItems.Add(messagePageItem);
                            }
                            TotalNumber = getAppSystemNoticeResult.nums;
                            // Switches to the end-of-list text once the items held reach the
                            // reported total.
                            Model.LoadMoreText = TotalNumber <= Model.MessagePageItems.Count ? "已经到底啦" : "加载更多";
                            Model.MessagePageItems = messagePageItems;
                            Debug.Log("---------------->>>>>>> "+ messagePageItems.Count + "  - --- "+ Model.MessagePageItems.Count);
                        }
                        else
                        {
                            Model.LoadMoreText = "暂无数据";
                        }
                        });
                    }
                    else
                    {
                        CatSystem.DoUi(() => {
                            CatSystem.Alert(getAppSystemNoticeResult.failMsg);
                        });
                    }
                }, new TimeOut(CatNet.DefaultTimeOut, () =>
                {
                    CatSystem.DoUi(()=> {
                        CatSystem.Alert("获取通知超时，网络异常");
                    });
                }));
            });
        }

        void OnRefreshing(object sender, EventArgs e)
        {
            Debug.Log("重新加载");
            // Assigns a new collection rather than clearing the old one, so in-flight responses
            // tied to the old instance fail the check in GetMessageList.
            Model.MessagePageItems = new ObservableCollection<MessagePageItem>();
            LimitStart = 0;
            LimitLength = 10;
            this.GetMessageList();
            // Stops the spinner straight away while the request continues in the background.
            AllMessages.IsRefreshing = false;
        }

        void OnClickSelect(object sender, EventArgs e)
        {
            // The detail page is one shared instance, and each selection overwrites its model.
            MessageInfo.CurrentPage.Model.MessageTitle = ((MessagePageItem)((ListView)sender).SelectedItem).Title;
            MessageInfo.CurrentPage.Model.MessageDateTime = ((MessagePageItem)((ListView)sender).SelectedItem).DateTime;
            MessageInfo.CurrentPage.Model.MessageContents = ((MessagePageItem)((ListView)sender).SelectedItem).WholeContents;
            App.CurrentApp.NavPage.PushAsync(MessageInfo.CurrentPage);
        }

        public DateTime StampToDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0));  // 当地时区
            // Appending four zeros multiplies the value by 10,000, turning milliseconds into
            // ticks. For example, "1500" becomes 15,000,000 ticks, which is 1.5 seconds after the
            // local-time epoch.
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new System.TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
    }
}
