/*
 * Keeps the customer-service chat record list and fills it from the network. The singleton's
 * constructor creates DataRecordList and then registers two listeners on
 * CatNet.Current.OnReceiveJson. One appends incoming chat messages, and the other appends a system
 * line naming the assigned agent. Both share SendCurrentTime, the time of the last record, to
 * decide whether a new record shows its timestamp. LiveChatMsgForApp only transmits and adds
 * nothing to the list.
 */
using System.Collections.ObjectModel;

using _protocol.app;
using _protocol.pojo;
using Cat.Lib;
using Cat.Lib.socket;
using Newtonsoft.Json;
using Xamarin.Forms;
using Cat.UI.Pages.market;
using _protocol.app.order.adopOrder;
using Cat.UI.Pages.main;
using _protocol.liveChat;
using Cat.UI.Pages.service;
using Assets.DorvaLia.json;
using _protocol.app.systemNotice;

namespace Cat.UI.models.manager
{
    /// <summary>
    /// 客服 manager
    /// </summary>
    class LiveChatManager : BaseManager
    {
        static LiveChatManager                                _staticCurrent               = null;
        public static LiveChatManager                         CurrentManager
        {
            get
            {
                if (_staticCurrent == null)
                {
                    _staticCurrent = new LiveChatManager();
                }
                return _staticCurrent;
            }
        }

        #region data

        ObservableCollection<RecordPage>                      _DataRecordList;

        long                                                  _SendCurrentTime               = 0;
        #endregion

        /// <summary>
        /// The list must exist before the listeners are registered, because both handlers append to
        /// it.
        /// </summary>
        LiveChatManager() : base()
        {
            if (DataRecordList == null)
            {
                DataRecordList = new ObservableCollection<RecordPage>();
            }

            NoticeAppLiveChatInfoResult();
            LiveChatMsgForAppResult();
        }

        #region 数据

        /// <summary>
        /// 记录
        /// </summary>
        public ObservableCollection<RecordPage>                DataRecordList { get => _DataRecordList; set => SetProperty(ref _DataRecordList, value); }

        /// <summary>
        /// 上次发送系统时间
        /// </summary>
        public long                                           SendCurrentTime { get => _SendCurrentTime; set => SetProperty(ref _SendCurrentTime, value); }

        #endregion


        #region 客户端请求
        /// <summary>
        /// Sends the message as given and adds no record, so only server-pushed messages reach
        /// DataRecordList.
        /// </summary>
        public void LiveChatMsgForApp(LiveChatMsgForApp liveChatMsgForApp)
        {
            Debug.Log($"发送客服信息：{liveChatMsgForApp}");
            CatNet.Current.Send(liveChatMsgForApp);
        }
        #endregion

        #region 客户端监听
        /// <summary>
        /// Each call adds one more listener. The constructor calls it once; a second call would
        /// make every incoming message be appended twice.
        /// </summary>
        public void LiveChatMsgForAppResult()
        {
            CatNet.Current.OnReceiveJson.Add((DorvaLiaJObject data) =>
            {
                LiveChatMsgForApp liveChatMsgForAppResult = new LiveChatMsgForApp();
                ///消息
                if (liveChatMsgForAppResult.load(data))
                {
                    //判断时间
                    var isLongTime = liveChatMsgForAppResult.time - SendCurrentTime > 5 * 60 * 1000;
                    // The gap is measured against the previous record's time before this line
                    // overwrites it. For example, previous 1,000,000 ms and incoming 1,400,000 ms
                    // differ by 400,000, which is above 300,000, so IsTime is true. While
                    // SendCurrentTime is still 0, any time above 300,000 shows.
                    SendCurrentTime = liveChatMsgForAppResult.time;
                    DataRecordList.Add(new Pages.service.RecordPage
                    {
                        Msg = liveChatMsgForAppResult.msg,
                        Time = liveChatMsgForAppResult.time,
                        IsNotSelf = true,
                        IsTime = isLongTime
                    });
                    // Match, not MatchRemove, keeps the listener registered for later messages.
                    return NetEventDelegateReturnB.Match;
                }
                return NetEventDelegateReturnB.NotMatch;
            });
        }
        #endregion

        #region 服务端推送显示
        /// <summary>
        /// Unlike the chat listener, this one stamps the record with the local clock from
        /// CatSystem.CurrentTimeMillis rather than a server time, and each of the three calls reads
        /// the clock anew.
        /// </summary>
        public void NoticeAppLiveChatInfoResult()
        {
            CatNet.Current.OnReceiveJson.Add((DorvaLiaJObject data) =>
            {
                NoticeAppLiveChatInfo noticeAppLiveChatInfoResult = new NoticeAppLiveChatInfo();
                if (noticeAppLiveChatInfoResult.load(data))
                {
                    //判断时间
                    var isLongTime = CatSystem.CurrentTimeMillis() - SendCurrentTime > 5 * 60 * 1000;
                    SendCurrentTime = CatSystem.CurrentTimeMillis();
                    DataRecordList.Add(new Pages.service.RecordPage
                    {
                        Time = CatSystem.CurrentTimeMillis(),
                        IsSystem = true,
                        LiveChatName = "归属客服：" + noticeAppLiveChatInfoResult.liveChatName,
                        IsTime = isLongTime
                    });
                    return NetEventDelegateReturnB.Match;
                }
                return NetEventDelegateReturnB.NotMatch;
            });
        }

        #endregion
    }
}
