/*
 * Talks to the market over CatNet and pushes replies into page models. The singleton's constructor
 * registers two permanent listeners: one stores the market-open setting on Member.Current and
 * toggles MarketPage's panels, and the other refreshes matching entries in MarketPage's list after
 * an adoption order. Each request kind (market list, adoption order, subscription) has overloads
 * that end in a four-argument form. That form fills an empty requestId, registers a one-shot
 * listener matched on requestId, starts a timer that removes it, then sends. GetGetCatMarketList
 * turns the market reply into two-cat rows for a CatMarketModel.
 */
using System;
using System.Collections.Generic;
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
using _protocol.app.order.subscribeOrder;
using _protocol.liveChat;
using Cat.UI.Pages.service;
using Assets.DorvaLia.json;
using _protocol.app.systemNotice;
using _protocol.app.cat.catMarket;

namespace Cat.UI.models.manager
{
    /// <summary>
    /// 集市 manager
    /// </summary>
    class MarketManager : BaseManager
    {
        /// <summary>
        /// Created on the first read of CurrentManager. The constructor is private and registers
        /// listeners, so this lazy creation keeps them from being added more than once.
        /// </summary>
        static MarketManager _staticCurrent = null;
        public static MarketManager CurrentManager
        {
            get
            {
                if (_staticCurrent == null)
                {
                    _staticCurrent = new MarketManager();
                }
                return _staticCurrent;
            }
        }

        #region data
        #endregion

        /// <summary>
        /// Both listeners return Match and are never removed, so they stay registered for every
        /// later notice.
        /// </summary>
        MarketManager() : base()
        {
            ServerForAppResult();

            /// 服务端通知应用层用户购买领养柜结果
            NoticeAppInsertAdoptOrderResult();
        }

        #region 测试
        void GetCatMarket(GetCatMarket getCatMarket, GetCatMarketResult getCatMarketResult)
        {
            var success = getCatMarketResult.successful;
        }
        /// <summary>
        /// GetCatMarketExtra creates its delegate on first read and caches it in this field, so
        /// every read returns the same instance wrapping the two-argument GetCatMarket.
        /// </summary>
        System.Action<GetCatMarket, GetCatMarketResult> _getCatMarketExtra;
        /// <summary>
        /// 领养柜市场列表
        /// </summary>
        public System.Action<GetCatMarket, GetCatMarketResult> GetCatMarketExtra
        {
            get
            {
                if (_getCatMarketExtra == null)
                {
                    _getCatMarketExtra = new System.Action<GetCatMarket, GetCatMarketResult>(GetCatMarket);
                }
                return _getCatMarketExtra;
            }
        }
        /// <summary>
        /// 领养柜市场列表
        /// </summary>
        public void GetCatMarket(GetCatMarket getCatMarket, System.Action<GetCatMarketResult> callBack)
        {
            // Uses CatNet.DefaultTimeOut with a callback that only logs, then goes through the
            // adapter overload that drops the exception argument.
            GetCatMarket(getCatMarket, callBack, new TimeOut(CatNet.DefaultTimeOut, () => { Debug.Log($"发送{getCatMarket}\n超时！"); }));
        }TimeOut _getCatMarketTimeOut;
        /// <summary>
        /// The listener of the pending market request, kept so the next request can unregister it
        /// before adding its own.
        /// </summary>
        DynamicPasswordNetClient.ReceiveJsonDelegate _receiveGetCatMarketResult;
        /// <summary>
        /// 领养柜市场列表
        /// </summary>
        public void GetCatMarket(GetCatMarket getCatMarket, System.Action<GetCatMarketResult, System.Exception> callBack)
        {
            // Uses the same default timeout, but the callback keeps the exception argument, so
            // this call goes straight to the core overload.
            GetCatMarket(getCatMarket, callBack, new TimeOut(CatNet.DefaultTimeOut, () => { Debug.Log($"发送{getCatMarket}\n超时！"); }));
        }
        /// <summary>
        /// 领养柜市场列表
        /// </summary>
        public void GetCatMarket(GetCatMarket getCatMarket, System.Action<GetCatMarketResult> callBack, TimeOut timeOut)
        {
            // Adapts a result-only callback: exceptions are logged, not passed on. If the callback
            // itself throws, the core overload catches it and calls this adapter again with a null
            // result, so the caller's callback runs a second time with null.
            GetCatMarket(getCatMarket, (getCatMarketResult, exception) =>
            {
                if(exception != null) { Debug.AsLog.Log(exception); }
                callBack?.Invoke(getCatMarketResult);
            }, timeOut);
        }
        /// <summary>
        /// 领养柜市场列表
        /// </summary>
        public void GetCatMarket(GetCatMarket getCatMarket, System.Action<GetCatMarketResult, System.Exception> callBack, TimeOut timeOut)
        {
            // A caller-set requestId is kept and replies are matched against it. Only an id that
            // IsStringNull treats as empty is replaced by a fresh one from
            // CatNet.NewNextRequestId.
            if (IsStringNull(getCatMarket.requestId)) { getCatMarket.requestId = CatNet.NewNextRequestId; }

            // Only one timeout per request kind is tracked. The previous one is cancelled here,
            // and its listener is removed, so a late reply to it is ignored.
            _getCatMarketTimeOut?.Cancel(); _getCatMarketTimeOut = null;
            if (_receiveGetCatMarketResult != null) { CatNet.Current.OnReceiveJson.Remove(_receiveGetCatMarketResult); _receiveGetCatMarketResult = null; }

            // The closure captures this request and its callback; the shared field serves only as
            // a handle for removal.
            DynamicPasswordNetClient.ReceiveJsonDelegate receiveGetCatMarketResult = (DorvaLiaJObject jObject) =>
            {
                GetCatMarketResult getCatMarketResult = new GetCatMarketResult();
                // A payload counts only if it loads as GetCatMarketResult and carries this
                // request's id. Replies for any other id fall through as NotMatch.
                if (getCatMarketResult.load(jObject) && getCatMarketResult.requestId == getCatMarket.requestId)
                {
                    // Here the field points at this request's timer, since starting a new request
                    // replaces both the field and the listener. It is null when no timeOut was
                    // given.
                    _getCatMarketTimeOut?.Cancel();
                    // Errors thrown by the callback are caught and handed back to the same
                    // callback with a null result instead of propagating out of the listener.
                    try { callBack?.Invoke(getCatMarketResult, null); } catch (System.Exception exception) { callBack?.Invoke(null, exception); }
                    // MatchRemove unregisters this listener after its single reply.
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            _receiveGetCatMarketResult = receiveGetCatMarketResult;
            CatNet.Current.OnReceiveJson.Add(receiveGetCatMarketResult);
            // With a null timeOut no timer runs, and the listener stays until its reply arrives or
            // the next market request removes it.
            if (timeOut != null)
            {
                // The caller's TimeOut is never started; only its Time and Callback are read. The
                // new timer first unregisters the listener, so a reply after expiry is dropped,
                // and then runs the caller's callback.
                _getCatMarketTimeOut = new TimeOut(timeOut.Time, () =>
                {
                    CatNet.Current.OnReceiveJson.Remove(receiveGetCatMarketResult);
                    timeOut.Callback?.Invoke();
                });
                _getCatMarketTimeOut.Start();
            }
            // Sending last means the listener and timer already exist when a reply comes in.
            CatNet.Current.Send(getCatMarket);
        }
        #endregion
        #region 自定义
        #region help
        /// <summary>
        /// Converts milliseconds to minutes, then prints hours and zero-padded minutes. For
        /// example, 34,200,000 ms is 570 minutes, shown as 9:30, and 32,700,000 ms is 545 minutes,
        /// shown as 9:05. Hours are not wrapped at 24.
        /// </summary>
        private string GetHHAndSecond(long time)
        {
            time = time / (1000 * 60);
            if (time % 60 >= 10)
            {
                return $"{time / 60}:{time % 60}";
            }
            else
            {
                return $"{time / 60}:0{time % 60}";
            }
        }
        #endregion

        #region 领养柜市场列表
        /// <summary>
        /// Requests the market list with a fresh requestId and the default timeout. It then packs
        /// the entries two per row into CatMarketTeamPageItem objects and assigns them to
        /// model.DataRecordList.
        /// </summary>
        public void GetGetCatMarketList(CatMarketModel model, Action<bool, string> callback)
        {
            Debug.Log("请求集市列表开始");
            GetCatMarket getCatMarket = new GetCatMarket();
            getCatMarket.requestId = CatNet.NewNextRequestId;
            GetCatMarket(getCatMarket, (result, exception) =>
            {
                if (result != null)
                {
                    if (result.successful)
                    {
                        var list = result.catMarketVo;
                        if (list != null && list.Count > 0)
                        {
                            ObservableCollection<CatMarketTeamPageItem> arrayList = new ObservableCollection<CatMarketTeamPageItem>();
                            // Each pass fills the left half from list[i] and, through the ++i
                            // below, the right half from the next entry. Five entries give rows
                            // (0,1), (2,3) and (4), with the last right half hidden.
                            for (int i = 0, n = list.Count; i < n; i++)
                            {
                                var catMarketVo = list[i];
                                var cat = new CatMarketTeamPageItem();

                                // The image name is built from the grade, e.g. catGrade 3 gives
                                // cats_3.png. The right half below repeats the same mapping.
                                cat.LeftCatImage = "cats_" + catMarketVo.catLevel.catGrade + ".png";
                                cat.LeftCatNickName = catMarketVo.catLevel.sortName;
                                cat.LeftCatLevel = catMarketVo.catLevel.gradeName;
                                cat.LeftCatPrice = $"{catMarketVo.catLevel.priceLow} - {catMarketVo.catLevel.priceHigh}";

                                // Both ends of the adoption window go through GetHHAndSecond, e.g.
                                // 34,200,000 and 37,800,000 give 9:30 - 10:30.
                                cat.LeftCatAdoptionTime = GetHHAndSecond(catMarketVo.catLevel.buyTimeStart) + " - " + GetHHAndSecond(catMarketVo.catLevel.buyTimeEnd);

                                // Stored amounts are divided by 100 for display:
                                // subscribeSmallMoney 250 shows as 2.5, and wiaCoin 150 below
                                // shows as 1.5枚. Prices are shown unscaled.
                                cat.LeftCatRequiredIntegral = ((double)catMarketVo.catLevel.subscribeSmallMoney / 100).ToString();

                                // yieldDay 7 and yieldRate 12 give 7天/12%.
                                cat.LeftCatContractRevenue = $"{catMarketVo.catLevel.yieldDay}天/{catMarketVo.catLevel.yieldRate}" + "%";

                                cat.LeftCatWIA = $"{(double)catMarketVo.catLevel.wiaCoin / 100}枚";
                                // Status 0, 1 and 2 each pick a button image; any other value
                                // leaves the image unset.
                                switch (catMarketVo.status)
                                {
                                    case 0:
                                        cat.LeftConButtonImage = "btn_fanzhizhong.png";
                                        break;
                                    case 1:
                                        cat.LeftConButtonImage = "btn_yuyue.png";
                                        break;
                                    case 2:
                                        cat.LeftConButtonImage = "btn_qianggou.png";
                                        break;
                                }

                                // Advancing i here consumes the second entry of the pair, and the
                                // loop's own i++ then moves on to the next pair.
                                if (++i < n)
                                {
                                    catMarketVo = list[i];
                                    cat.RightCatImage = "cats_" + catMarketVo.catLevel.catGrade + ".png";
                                    cat.RightCatNickName = catMarketVo.catLevel.sortName;
                                    cat.RightCatLevel = catMarketVo.catLevel.gradeName;
                                    cat.RightCatPrice = $"{catMarketVo.catLevel.priceLow} - {catMarketVo.catLevel.priceHigh}";

                                    cat.RightCatAdoptionTime = GetHHAndSecond(catMarketVo.catLevel.buyTimeStart) + " - " + GetHHAndSecond(catMarketVo.catLevel.buyTimeEnd);

                                    cat.RightCatRequiredIntegral = ((double)catMarketVo.catLevel.subscribeSmallMoney / 100).ToString();

                                    cat.RightCatContractRevenue = $"{catMarketVo.catLevel.yieldDay}天/{catMarketVo.catLevel.yieldRate}" + "%";

                                    cat.RightCatWIA = $"{(double)catMarketVo.catLevel.wiaCoin / 100}枚";
                                    switch (catMarketVo.status)
                                    {
                                        case 0:
                                            cat.RightConButtonImage = "btn_fanzhizhong.png";
                                            break;
                                        case 1:
                                            cat.RightConButtonImage = "btn_yuyue.png";
                                            break;
                                        case 2:
                                            cat.RightConButtonImage = "btn_qianggou.png";
                                            break;
                                    }
                                }
                                else
                                {
                                    // An odd count leaves the last row with only a left cat, so
                                    // its right half is hidden.
                                    cat.RightIsVisible = false;
                                }
                                arrayList.Add(cat);

                            }
                            // The model's list is replaced only for a successful, non-empty reply;
                            // otherwise the previous rows stay.
                            model.DataRecordList = arrayList;

                        }
                    }
                    // Runs for every reply, successful or not, with the server's failMsg. Nothing
                    // is called on timeout or when the core overload passes a null result after a
                    // callback exception.
                    callback?.Invoke(result.successful, result.failMsg);
                }
            });
        }
        #endregion

        #region 购买领养柜                            
        void InsertAdoptOrder(InsertAdoptOrder insertAdoptOrder, InsertAdoptOrderResult insertAdoptOrderResult)
        {
            var success = insertAdoptOrderResult.successful;
        }
        /// <summary>
        /// InsertAdoptOrderExtra lazily wraps the two-argument InsertAdoptOrder, which only reads
        /// successful, and caches the delegate here.
        /// </summary>
        System.Action<InsertAdoptOrder, InsertAdoptOrderResult> _insertAdoptOrderExtra;
        /// <summary>
        /// 购买领养柜
        /// </summary>
        public System.Action<InsertAdoptOrder, InsertAdoptOrderResult> InsertAdoptOrderExtra
        {
            get
            {
                if (_insertAdoptOrderExtra == null)
                {
                    _insertAdoptOrderExtra = new System.Action<InsertAdoptOrder, InsertAdoptOrderResult>(InsertAdoptOrder);
                }
                return _insertAdoptOrderExtra;
            }
        }
        /// <summary>
        /// 购买领养柜
        /// </summary>
        public void InsertAdoptOrder(InsertAdoptOrder insertAdoptOrder, System.Action<InsertAdoptOrderResult> callBack)
        {
            // Uses a default timeout that only logs, routed through the result-only adapter below.
            InsertAdoptOrder(insertAdoptOrder, callBack, new TimeOut(CatNet.DefaultTimeOut, () => { Debug.Log($"发送{insertAdoptOrder}\n超时！"); }));
        }TimeOut _insertAdoptOrderTimeOut;
        /// <summary>
        /// 购买领养柜
        /// </summary>
        public void InsertAdoptOrder(InsertAdoptOrder insertAdoptOrder, System.Action<InsertAdoptOrderResult, System.Exception> callBack)
        {
            InsertAdoptOrder(insertAdoptOrder, callBack, new TimeOut(CatNet.DefaultTimeOut, () => { Debug.Log($"发送{insertAdoptOrder}\n超时！"); }));
        }
        /// <summary>
        /// 购买领养柜
        /// </summary>
        public void InsertAdoptOrder(InsertAdoptOrder insertAdoptOrder, System.Action<InsertAdoptOrderResult> callBack, TimeOut timeOut)
        {
            // The same adapter as for the market list: exceptions are logged, and a throwing
            // callback is called once more with null.
            InsertAdoptOrder(insertAdoptOrder, (insertAdoptOrderResult, exception) =>
            {
                if(exception != null) { Debug.AsLog.Log(exception); }
                callBack?.Invoke(insertAdoptOrderResult);
            }, timeOut);
        }
        /// <summary>
        /// 购买领养柜
        /// </summary>
        public void InsertAdoptOrder(InsertAdoptOrder insertAdoptOrder, System.Action<InsertAdoptOrderResult, System.Exception> callBack, TimeOut timeOut)
        {
            if (IsStringNull(insertAdoptOrder.requestId)) { insertAdoptOrder.requestId = CatNet.NewNextRequestId; }

            // Unlike the market request, earlier adoption requests are not cancelled. The field is
            // cleared without stopping its timer and no listener is removed, so several orders can
            // be pending, each with its own listener and timer.
            _insertAdoptOrderTimeOut = null;
            // The listener cancels this local rather than the shared field, so a reply stops its
            // own timer even after a later request has replaced the field. The closure captures
            // the local before it is assigned below and sees that later assignment.
            TimeOut insertAdoptOrderTimeOut = null;

            DynamicPasswordNetClient.ReceiveJsonDelegate receiveInsertAdoptOrderResult = (DorvaLiaJObject jObject) =>
            {
                InsertAdoptOrderResult insertAdoptOrderResult = new InsertAdoptOrderResult();
                // Replies are matched on requestId, so concurrent orders each reach their own
                // callback.
                if (insertAdoptOrderResult.load(jObject) && insertAdoptOrderResult.requestId == insertAdoptOrder.requestId)
                {
                    insertAdoptOrderTimeOut?.Cancel();
                    try { callBack?.Invoke(insertAdoptOrderResult, null); } catch (System.Exception exception) { callBack?.Invoke(null, exception); }
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            CatNet.Current.OnReceiveJson.Add(receiveInsertAdoptOrderResult);
            // Without a timeOut, the listener stays registered until a reply with this id arrives.
            if (timeOut != null)
            {
                _insertAdoptOrderTimeOut = insertAdoptOrderTimeOut = new TimeOut(timeOut.Time, () =>
                {
                    CatNet.Current.OnReceiveJson.Remove(receiveInsertAdoptOrderResult);
                    timeOut.Callback?.Invoke();
                });
                _insertAdoptOrderTimeOut.Start();
            }
            // Sent only after the listener is in place.
            CatNet.Current.Send(insertAdoptOrder);
        }
        #endregion
        #endregion
        #region 预约

        void InsertSubscribeOrder(InsertSubscribeOrder insertSubscribeOrder, InsertSubscribeOrderResult insertSubscribeOrderResult)
        {
            var success = insertSubscribeOrderResult.successful;
        }
        /// <summary>
        /// InsertSubscribeOrderExtra caches a delegate for the two-argument InsertSubscribeOrder,
        /// which only reads successful.
        /// </summary>
        System.Action<InsertSubscribeOrder, InsertSubscribeOrderResult> _insertSubscribeOrderExtra;
        /// <summary>
        /// 预约
        /// </summary>
        public System.Action<InsertSubscribeOrder, InsertSubscribeOrderResult> InsertSubscribeOrderExtra
        {
            get
            {
                if (_insertSubscribeOrderExtra == null)
                {
                    _insertSubscribeOrderExtra = new System.Action<InsertSubscribeOrder, InsertSubscribeOrderResult>(InsertSubscribeOrder);
                }
                return _insertSubscribeOrderExtra;
            }
        }
        /// <summary>
        /// 预约
        /// </summary>
        public void InsertSubscribeOrder(InsertSubscribeOrder insertSubscribeOrder, System.Action<InsertSubscribeOrderResult> callBack)
        {
            InsertSubscribeOrder(insertSubscribeOrder, callBack, new TimeOut(CatNet.DefaultTimeOut, () => { Debug.Log($"发送{insertSubscribeOrder}\n超时！"); }));
        }TimeOut _insertSubscribeOrderTimeOut;
        /// <summary>
        /// 预约
        /// </summary>
        public void InsertSubscribeOrder(InsertSubscribeOrder insertSubscribeOrder, System.Action<InsertSubscribeOrderResult, System.Exception> callBack)
        {
            InsertSubscribeOrder(insertSubscribeOrder, callBack, new TimeOut(CatNet.DefaultTimeOut, () => { Debug.Log($"发送{insertSubscribeOrder}\n超时！"); }));
        }
        /// <summary>
        /// 预约
        /// </summary>
        public void InsertSubscribeOrder(InsertSubscribeOrder insertSubscribeOrder, System.Action<InsertSubscribeOrderResult> callBack, TimeOut timeOut)
        {
            // A result-only adapter: it logs exceptions, and a throwing callback is called again
            // with null.
            InsertSubscribeOrder(insertSubscribeOrder, (insertSubscribeOrderResult, exception) =>
            {
                if (exception != null) { Debug.AsLog.Log(exception); }
                callBack?.Invoke(insertSubscribeOrderResult);
            }, timeOut);
        }
        /// <summary>
        /// 预约
        /// </summary>
        public void InsertSubscribeOrder(InsertSubscribeOrder insertSubscribeOrder, System.Action<InsertSubscribeOrderResult, System.Exception> callBack, TimeOut timeOut)
        {
            if (IsStringNull(insertSubscribeOrder.requestId)) { insertSubscribeOrder.requestId = CatNet.NewNextRequestId; }

            // Follows the same scheme as the adoption order. Earlier subscriptions keep their
            // listeners and timers, and the local below lets each listener cancel only its own
            // timer.
            _insertSubscribeOrderTimeOut = null;
            TimeOut insertSubscribeOrderTimeOut = null;

            DynamicPasswordNetClient.ReceiveJsonDelegate receiveInsertSubscribeOrderResult = (DorvaLiaJObject jObject) =>
            {
                InsertSubscribeOrderResult insertSubscribeOrderResult = new InsertSubscribeOrderResult();
                // The reply must load as InsertSubscribeOrderResult and carry this request's id.
                if (insertSubscribeOrderResult.load(jObject) && insertSubscribeOrderResult.requestId == insertSubscribeOrder.requestId)
                {
                    insertSubscribeOrderTimeOut?.Cancel();
                    try { callBack?.Invoke(insertSubscribeOrderResult, null); } catch (System.Exception exception) { callBack?.Invoke(null, exception); }
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            CatNet.Current.OnReceiveJson.Add(receiveInsertSubscribeOrderResult);
            if (timeOut != null)
            {
                // The timer removes the listener before running the caller's Callback, so a late
                // reply no longer reaches callBack.
                _insertSubscribeOrderTimeOut = insertSubscribeOrderTimeOut = new TimeOut(timeOut.Time, () =>
                {
                    CatNet.Current.OnReceiveJson.Remove(receiveInsertSubscribeOrderResult);
                    timeOut.Callback?.Invoke();
                });
                _insertSubscribeOrderTimeOut.Start();
            }
            CatNet.Current.Send(insertSubscribeOrder);
        }
        #endregion

        #region 服务器返回数据监听
        #region 服务器发送通知集市开启状态
        /// <summary>
        /// On each market-setting notice, stores the setting on Member.Current and sets
        /// MarketPage's panels. isOpen 1 hides the not-opened panel and shows the market; any other
        /// value does the reverse. NotOpenedDayNum takes markeLonget.
        /// </summary>
        void ServerForAppResult()
        {
            CatNet.Current.OnReceiveJson.Add((DorvaLiaJObject data) =>
            {
                NoticeAppMarkeSettingResult noticeAppMarkeSettingResult = new NoticeAppMarkeSettingResult();
                if (noticeAppMarkeSettingResult.load(data))
                {
                    Debug.Log($"接收服务器通知集市开启状态：{noticeAppMarkeSettingResult}");
                    Member.Current.MarkeSetting = noticeAppMarkeSettingResult.markeSetting;
                    MarketPage.CurrentPage.Model.NotOpenedIsVisible = Member.Current.MarkeSetting.isOpen == 1 ? false : true;
                    MarketPage.CurrentPage.Model.MarketIsVisible = !MarketPage.CurrentPage.Model.NotOpenedIsVisible;
                    MarketPage.CurrentPage.Model.NotOpenedDayNum = Member.Current.MarkeSetting.markeLonget;
                    // Match keeps the listener for later setting changes.
                    return NetEventDelegateReturnB.Match;
                }
                return NetEventDelegateReturnB.NotMatch;
            });

        }
        #endregion
        #region 购买领养柜结果
        /// <summary>
        /// Refreshes every entry of MarketPage's list whose CatGrade equals the notice's levelId,
        /// copying status and level fields from the pushed catMarketVo.
        /// </summary>
        void NoticeAppInsertAdoptOrderResult()
        {
            CatNet.Current.OnReceiveJson.Add((DorvaLiaJObject data) =>
            { 
                NoticeAppInsertAdoptOrderResult noticeAppInsertAdoptOrderResult = new NoticeAppInsertAdoptOrderResult();
                if (noticeAppInsertAdoptOrderResult.load(data))
                {
                    ///刷新领养柜信息
                    foreach (var item in MarketPage.CurrentPage.Model.DataRecordList)
                    {
                        var catMarketVo = noticeAppInsertAdoptOrderResult.catMarketVo;
                        // Matching compares CatGrade with levelId, but CatGrade is then
                        // overwritten with catLevel.catGrade. If the two differ, a later notice
                        // for the same levelId no longer finds this entry.
                        if(item.CatGrade == catMarketVo.levelId)
                        {
                            Debug.Log($"------------");
                            var catLevel = catMarketVo.catLevel;
                            item.Status = catMarketVo.status;
                            item.Id = catLevel.id;
                            item.Rank = catLevel.rank;
                            item.SortName = catLevel.sortName;
                            item.GradeName = catLevel.gradeName;
                            // Prices are divided by 100 here, e.g. priceLow 5000 becomes 50, while
                            // WiaCoin and SubscribeSmallMoney below are copied unscaled.
                            item.PriceLow = catLevel.priceLow/100;
                            item.PriceHigh = catLevel.priceHigh/100;
                            item.BuyTimeStart = catLevel.buyTimeStart;
                            item.BuyTimeEnd = catLevel.buyTimeEnd;
                            item.CatGrade = catLevel.catGrade;
                            item.WiaCoin = catLevel.wiaCoin;
                            item.YieldDay = catLevel.yieldDay;
                            item.YieldRate = catLevel.yieldRate;
                            item.SubscribeSmallMoney = catLevel.subscribeSmallMoney;
                            item.AddTime = catLevel.addTime;
                        }
                    }
                    // Returns Match whenever the payload loads, even if no entry matched.
                    return NetEventDelegateReturnB.Match;
                }
                return NetEventDelegateReturnB.NotMatch;
            });
        }
        #endregion
        #endregion
    }

}
