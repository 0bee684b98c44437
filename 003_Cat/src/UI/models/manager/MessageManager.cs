/*
 * Sends app system notice requests over CatNet and routes each matching JSON reply to the caller's
 * callback. A single lazily created instance is reached through CurrentManager. The public
 * overloads all lead to the four-argument GetAppSystemNotice. The two without a timer add one set
 * to CatNet.DefaultTimeOut that only logs, and the result-only callback is wrapped into the
 * result-plus-exception form. That method registers a reply handler on
 * CatNet.Current.OnReceiveJson, optionally starts a timer that unregisters it, and then sends the
 * request.
 */
using System;
using Assets.DorvaLia.json;
using Cat.Lib;
using Cat.Lib.socket;
using _protocol.app.systemNotice;


namespace Cat.UI.models.manager
{
    /// <summary>
    /// The constructor is private, so only CurrentManager creates an instance; it builds one on
    /// first read and returns that same one afterwards.
    /// </summary>
    internal class MessageManager : BaseManager
    {                                static MessageManager _staticCurrent;                                public static MessageManager CurrentManager                                {                                    get { return _staticCurrent ?? (_staticCurrent = new MessageManager()); }                                }                                 MessageManager()                                 {                                 }                                 void GetAppSystemNotice(GetAppSystemNotice getAppSystemNotice, GetAppSystemNoticeResult getAppSystemNoticeResult)
        {
            var successful = getAppSystemNoticeResult.successful;
        }

        Action<GetAppSystemNotice, GetAppSystemNoticeResult> _getAppSystemNoticeExtra;
        public Action<GetAppSystemNotice, GetAppSystemNoticeResult> GetAppSystemNoticeExtra
        {
            // Built on first read from the private two-argument GetAppSystemNotice, so every read
            // returns the same delegate instance.
            get { return _getAppSystemNoticeExtra ?? (_getAppSystemNoticeExtra = GetAppSystemNotice); }
        }

        public void GetAppSystemNotice(GetAppSystemNotice getAppSystemNotice, Action<GetAppSystemNoticeResult> callBack)
        {
            // The default timer's callback only logs the request as timed out; when it fires, the
            // reply handler is still removed by the four-argument overload.
            GetAppSystemNotice(getAppSystemNotice, callBack, new TimeOut(CatNet.DefaultTimeOut, () => Debug.Log("发送" + getAppSystemNotice + "\n超时！")));
        }

        public void GetAppSystemNotice(GetAppSystemNotice getAppSystemNotice, Action<GetAppSystemNoticeResult, Exception> callBack)
        {
            GetAppSystemNotice(getAppSystemNotice, callBack, new TimeOut(CatNet.DefaultTimeOut, () => Debug.Log("发送" + getAppSystemNotice + "\n超时！")));
        }

        public void GetAppSystemNotice(GetAppSystemNotice getAppSystemNotice, Action<GetAppSystemNoticeResult> callBack, TimeOut timeOut)
        {
            // Adapts a result-only callback: a caught exception is logged first, and the callback
            // then runs with a null result, so callers must handle null.
            GetAppSystemNotice(getAppSystemNotice, (getAppSystemNoticeResult, exception) =>
                                                   {
                                                       if (exception != null)
                                                       {
                                                           Debug.AsLog.Log(exception);
                                                       }
                                                       callBack?.Invoke(getAppSystemNoticeResult);
                                                   }, timeOut);
        }
        
        TimeOut _getAppSystemNoticeTimeOut;
        public void GetAppSystemNotice(GetAppSystemNotice getAppSystemNotice, Action<GetAppSystemNoticeResult, Exception> callBack, TimeOut timeOut)
        {
            // An id is assigned only when IsStringNull reports none, so a caller-supplied id is
            // kept, and the reply is matched against whichever id the request carries.
            if (IsStringNull(getAppSystemNotice.requestId))
                getAppSystemNotice.requestId = CatNet.NewNextRequestId;

            // Each call tracks its own timer, so the timer of any earlier request still
            // waiting keeps running.
            TimeOut getAppSystemNoticeTimeOut = null;
            // The field ends up holding the timer of the latest call, or null when that call had
            // no timeout.
            _getAppSystemNoticeTimeOut = null;
            DynamicPasswordNetClient.ReceiveJsonDelegate receiveGetAppSystemNoticeResult = jObject =>
                                                                                            {
                                                                                                var getAppSystemNoticeResult = new GetAppSystemNoticeResult();
                                                                                                // Replies that fail to load or carry another request
                                                                                                // id are ignored by returning NotMatch.
                                                                                                if (getAppSystemNoticeResult.load(jObject) && getAppSystemNoticeResult.requestId == getAppSystemNotice.requestId)
                                                                                                {
                                                                                                    getAppSystemNoticeTimeOut?.Cancel();
                                                                                                    try
                                                                                                    {
                                                                                                        callBack?.Invoke(getAppSystemNoticeResult, null);
                                                                                                    }
                                                                                                    catch (Exception exception)
                                                                                                    {
                                                                                                        // If the callback throws, it is called a second time
                                                                                                        // with a null result and the exception, so one reply
                                                                                                        // can run it twice.
                                                                                                        callBack?.Invoke(null, exception);
                                                                                                    }
                                                                                                    return NetEventDelegateReturnB.MatchRemove;
                                                                                                }
                                                                                                return NetEventDelegateReturnB.NotMatch;
                                                                                            };
            // The handler is added before the timer starts and before Send, so a fast reply can
            // still be matched.
            CatNet.Current.OnReceiveJson.Add(receiveGetAppSystemNoticeResult);
            // With a null timeOut no timer exists, and the handler stays registered until a
            // matching reply arrives.
            if (timeOut != null)
            {
                // Only Time and Callback of the given timeOut are used; a new timer is built so
                // that firing first removes the handler and then runs the caller's callback, after
                // which a late reply is no longer delivered.
                _getAppSystemNoticeTimeOut = getAppSystemNoticeTimeOut = new TimeOut(timeOut.Time, () =>
                                                                       {
                                                                           CatNet.Current.OnReceiveJson.Remove(receiveGetAppSystemNoticeResult);
                                                                           timeOut.Callback?.Invoke();
                                                                       });
                _getAppSystemNoticeTimeOut.Start();
            }

            CatNet.Current.Send(getAppSystemNotice);
        }
    }
}
