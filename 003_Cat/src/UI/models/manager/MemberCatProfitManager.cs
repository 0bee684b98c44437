/*
 * Sends member, recommender, cash-out and order requests over the shared CatNet connection and
 * routes each JSON reply back to the caller that sent it. Each request kind follows the same path:
 * convenience overloads supply a default timeout or adapt a one-argument callback, then pass
 * everything to the overload that takes a two-argument callback and a TimeOut. That overload sets
 * a request id if none is present and registers a reply handler on CatNet.Current.OnReceiveJson.
 * It then optionally starts a timer that unregisters the handler on expiry, and only after that
 * sends the request. Replies are matched by parsing them into the result type and comparing
 * request ids, so unrelated messages pass through each handler unchanged.
 */
using System;
using System.Collections.Generic;
using Cat.Lib;
using Cat.Lib.socket;
using Assets.DorvaLia.json;
using _protocol.app.member.cat;
using _protocol.app.member;
using _protocol.app.member.cashOut;

namespace Cat.UI.models.manager
{
    /// <summary>
    /// Per request kind it keeps a cached Extra delegate and the most recent TimeOut; each call's
    /// reply handler and timer otherwise live in that call's own closure, so calls do not read each
    /// other's state.
    /// </summary>
    class MemberCatProfitManager : BaseModel
    {
        /// <summary>
        /// Backing field for the single instance; it stays null until CurrentManager is first read.
        /// </summary>
        static MemberCatProfitManager _staticCurrent;
        public static MemberCatProfitManager CurrentManager
        {
            get
            {
                // The first read constructs the instance and stores it; later reads return that
                // same object.
                return _staticCurrent ?? (_staticCurrent = new MemberCatProfitManager());
            }
        }
        /// <summary>
        /// Private, so CurrentManager is the only way to get an instance.
        /// </summary>
        private MemberCatProfitManager()
        {
        }

        void MemberCatProfit(MemberCatProfit memberCatProfit, MemberCatProfitResult memberCatProfitResult)
        {
            var successful = memberCatProfitResult.successful;
        }

        /// <summary>
        /// Cache behind MemberCatProfitExtra; it is null until that property is first read.
        /// </summary>
        Action<MemberCatProfit, MemberCatProfitResult> _memberCatProfitExtra;

        /// <summary>
        /// Holds the timer of the latest MemberCatProfit call that was given a TimeOut; it stays
        /// null after a call made without one. Reply handlers never read this field; they use their
        /// own captured local.
        /// </summary>
        TimeOut _memberCatProfitTimeOut;
        /// <summary>
        /// Binds the private two-argument MemberCatProfit overload to a delegate on first read,
        /// then returns that same delegate instance on later reads.
        /// </summary>
        public Action<MemberCatProfit, MemberCatProfitResult> MemberCatProfitExtra => _memberCatProfitExtra ?? (_memberCatProfitExtra = MemberCatProfit);

        /// <summary>
        /// Waits CatNet.DefaultTimeOut, and its timeout callback only logs the request text. The
        /// callback resolves to the one-argument wrapper below, so an exception is logged there
        /// instead of being handed to the caller.
        /// </summary>
        public void MemberCatProfit(MemberCatProfit memberCatProfit, Action<MemberCatProfitResult> callBack)
        {
            MemberCatProfit(memberCatProfit, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + memberCatProfit + "\n超时！");
            }));
        }


        /// <summary>
        /// Uses the same default timeout as the overload above, but goes straight to the core
        /// overload, so the caller receives the exception argument itself.
        /// </summary>
        public void MemberCatProfit(MemberCatProfit memberCatProfit, Action<MemberCatProfitResult,Exception> callBack)
        {
            MemberCatProfit(memberCatProfit, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + memberCatProfit + "\n超时！");
            }));
        }



        /// <summary>
        /// Adapts a one-argument callback to the core overload. Trace when the caller's callback
        /// throws on a good reply: the core handler catches the exception and calls this wrapper
        /// again with (null, ex). The wrapper logs ex and then calls the caller's callback a second
        /// time, now with null. A throwing callback therefore runs twice.
        /// </summary>
        public void MemberCatProfit(MemberCatProfit memberCatProfit, Action<MemberCatProfitResult> callBack, TimeOut timeOut)
        {
            MemberCatProfit(memberCatProfit, (MemberCatProfitResult memberCatProfitResult, Exception exception) =>
            {
                if (exception != null)
                {
                    Cat.Lib.Debug.AsLog.Log(exception);
                }
                // Runs even after an exception was logged; in that case the result is null.
                callBack?.Invoke(memberCatProfitResult);
            }, timeOut);
        }
        

        /// <summary>
        /// Order matters: the handler is registered before Send, so a reply that arrives right
        /// after sending still finds it. A request with no id is changed in place, so a caller that
        /// reuses the object sends it again with the same id.
        /// </summary>
        public void MemberCatProfit(MemberCatProfit memberCatProfit, Action<MemberCatProfitResult, Exception> callBack, TimeOut timeOut)
        {
            // Only a missing or empty id is replaced. A caller-supplied id is kept and becomes the
            // match key for the reply.
            if (IsStringNull(memberCatProfit.requestId))
            {
                memberCatProfit.requestId = CatNet.NewNextRequestId;
            }
            // Each call holds its own timer. A second call before the first finishes leaves the
            // first call's timer running, so the first handler is still removed on expiry.
            TimeOut memberCatProfitTimeOut = null;
            // Cleared first so that a call made without a TimeOut leaves the field null instead of
            // pointing at an older call's timer.
            _memberCatProfitTimeOut = null;

            // The lambda captures the local timer variable, which is still null here and is filled
            // in further down. A new result object is built for each incoming message, so a failed
            // parse leaves nothing behind for the next one.
            DynamicPasswordNetClient.ReceiveJsonDelegate receiveMemberCatProfitResult = jObject =>
            {
                var memberCatProfitResult = new MemberCatProfitResult();
                // Both checks must pass. Example: a reply with id B reaches the handler of a call
                // with id A; load succeeds but the ids differ, so NotMatch is returned. A message
                // that fails to load also returns NotMatch.
                if (memberCatProfitResult.load(jObject) && memberCatProfitResult.requestId == memberCatProfit.requestId)
                {
                    // This stops the timer of the call that created this handler.
                    memberCatProfitTimeOut?.Cancel();
                    // If the callback throws, it is called once more with a null result and the
                    // exception. An exception from that second call is not caught here, so the
                    // handler does not reach its MatchRemove return.
                    try
                    {
                        callBack?.Invoke(memberCatProfitResult, null);
                    }
                    catch (Exception ex)
                    {
                        callBack?.Invoke(null, ex);
                    }
                    // Reports the reply as consumed. The NotMatch below leaves the handler
                    // registered for the next message.
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            CatNet.Current.OnReceiveJson.Add(receiveMemberCatProfitResult);
            // With a null TimeOut no timer is created, and the handler stays registered until a
            // matching reply arrives.
            if (timeOut != null)
            {
                // Only Time and Callback are read from the passed TimeOut; a separate timer is
                // built and started here. The assignment to the captured local happens before
                // Start, so the handler can cancel this timer.
                _memberCatProfitTimeOut = memberCatProfitTimeOut = new TimeOut(timeOut.Time, delegate
                {
                    // The handler is removed before the caller's timeout callback runs, so a reply
                    // that arrives later no longer reaches this call's callback.
                    CatNet.Current.OnReceiveJson.Remove(receiveMemberCatProfitResult);
                    timeOut.Callback?.Invoke();
                });
                _memberCatProfitTimeOut.Start();
            }
            // Sent last, after the handler and any timer are in place.
            CatNet.Current.Send(memberCatProfit);
        }

        void ActivateAccount(ActivateAccount activateAccount, ActivateAccountResult activateAccountResult)
        {
            var successful = activateAccountResult.successful;
        }

        /// <summary>
        /// Cache behind ActivateAccountExtra, filled on first read.
        /// </summary>
        Action<ActivateAccount, ActivateAccountResult> _activateAccountExtra;

        /// <summary>
        /// Timer of the latest ActivateAccount call; it is set only when that call passes a
        /// TimeOut.
        /// </summary>
        TimeOut _activateAccountTimeOut;
        public Action<ActivateAccount, ActivateAccountResult> ActivateAccountExtra => _activateAccountExtra ?? (_activateAccountExtra = ActivateAccount);

        /// <summary>
        /// Default-timeout entry point. Its one-argument callback receives null after an exception
        /// has been logged.
        /// </summary>
        public void ActivateAccount(ActivateAccount activateAccount, Action<ActivateAccountResult> callBack)
        {
            ActivateAccount(activateAccount, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + activateAccount + "\n超时！");
            }));
        }


        public void ActivateAccount(ActivateAccount activateAccount, Action<ActivateAccountResult,Exception> callBack)
        {
            ActivateAccount(activateAccount, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + activateAccount + "\n超时！");
            }));
        }



        /// <summary>
        /// Routes callback exceptions to Cat.Lib.Debug.AsLog instead of to the caller, then still
        /// invokes the caller.
        /// </summary>
        public void ActivateAccount(ActivateAccount activateAccount, Action<ActivateAccountResult> callBack, TimeOut timeOut)
        {
            ActivateAccount(activateAccount, (ActivateAccountResult activateAccountResult, Exception exception) =>
            {
                if (exception != null)
                {
                    Cat.Lib.Debug.AsLog.Log(exception);
                }
                callBack?.Invoke(activateAccountResult);
            }, timeOut);
        }
        

        /// <summary>
        /// Follows the same sequence as MemberCatProfit: ensure an id, register the handler, start
        /// the optional timer, then send.
        /// </summary>
        public void ActivateAccount(ActivateAccount activateAccount, Action<ActivateAccountResult, Exception> callBack, TimeOut timeOut)
        {
            if (IsStringNull(activateAccount.requestId))
            {
                activateAccount.requestId = CatNet.NewNextRequestId;
            }
            // A second ActivateAccount call leaves the previous call's timer running.
            _activateAccountTimeOut = null;
            // Captured by the handler below. It remains null when timeOut is null, and in that
            // case the null-conditional Cancel does nothing.
            TimeOut activateAccountTimeOut = null;

            DynamicPasswordNetClient.ReceiveJsonDelegate receiveActivateAccountResult = jObject =>
            {
                var activateAccountResult = new ActivateAccountResult();
                // The reply must load as ActivateAccountResult and carry this request's id; a
                // message that fails either check returns NotMatch and stays available to other
                // handlers.
                if (activateAccountResult.load(jObject) && activateAccountResult.requestId == activateAccount.requestId )
                {
                    // Stops the timer of the ActivateAccount call that created this handler.
                    activateAccountTimeOut?.Cancel();
                    try
                    {
                        callBack?.Invoke(activateAccountResult, null);
                    }
                    catch (Exception ex)
                    {
                        callBack?.Invoke(null, ex);
                    }
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            CatNet.Current.OnReceiveJson.Add(receiveActivateAccountResult);
            if (timeOut != null)
            {
                // On expiry the timer unregisters the handler first, then runs the caller's own
                // timeout callback.
                _activateAccountTimeOut = activateAccountTimeOut = new TimeOut(timeOut.Time, delegate
                {
                    CatNet.Current.OnReceiveJson.Remove(receiveActivateAccountResult);
                    timeOut.Callback?.Invoke();
                });
                _activateAccountTimeOut.Start();
            }
            CatNet.Current.Send(activateAccount);
        }

        void BindingRecommender(BindingRecommender bindingRecommender, BindingRecommenderResult bindingRecommenderResult)
        {
            var successful = bindingRecommenderResult.successful;
        }

        /// <summary>
        /// Cache behind BindingRecommenderExtra, created on first read.
        /// </summary>
        Action<BindingRecommender, BindingRecommenderResult> _bindingRecommenderExtra;

        /// <summary>
        /// Latest BindingRecommender timer; it remains null after a call made without a TimeOut.
        /// </summary>
        TimeOut _bindingRecommenderTimeOut;
        public Action<BindingRecommender, BindingRecommenderResult> BindingRecommenderExtra => _bindingRecommenderExtra ?? (_bindingRecommenderExtra = BindingRecommender);

        public void BindingRecommender(BindingRecommender bindingRecommender, Action<BindingRecommenderResult> callBack)
        {
            BindingRecommender(bindingRecommender, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + bindingRecommender + "\n超时！");
            }));
        }


        /// <summary>
        /// Passes the two-argument callback through unwrapped, so exceptions reach it directly.
        /// </summary>
        public void BindingRecommender(BindingRecommender bindingRecommender, Action<BindingRecommenderResult,Exception> callBack)
        {
            BindingRecommender(bindingRecommender, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + bindingRecommender + "\n超时！");
            }));
        }



        public void BindingRecommender(BindingRecommender bindingRecommender, Action<BindingRecommenderResult> callBack, TimeOut timeOut)
        {
            BindingRecommender(bindingRecommender, (BindingRecommenderResult bindingRecommenderResult, Exception exception) =>
            {
                if (exception != null)
                {
                    Cat.Lib.Debug.AsLog.Log(exception);
                }
                callBack?.Invoke(bindingRecommenderResult);
            }, timeOut);
        }
        

        /// <summary>
        /// The core BindingRecommender send; every other BindingRecommender overload ends here.
        /// </summary>
        public void BindingRecommender(BindingRecommender bindingRecommender, Action<BindingRecommenderResult, Exception> callBack, TimeOut timeOut)
        {
            if (IsStringNull(bindingRecommender.requestId))
            {
                bindingRecommender.requestId = CatNet.NewNextRequestId;
            }
            // A second BindingRecommender call leaves the previous call's timer running.
            _bindingRecommenderTimeOut = null;
            TimeOut bindingRecommenderTimeOut = null;

            DynamicPasswordNetClient.ReceiveJsonDelegate receiveBindingRecommenderResult = jObject =>
            {
                var bindingRecommenderResult = new BindingRecommenderResult();
                if (bindingRecommenderResult.load(jObject) && bindingRecommenderResult.requestId == bindingRecommender.requestId )
                {
                    // The timer is cancelled before the callback runs, so the timeout callback
                    // does not also fire for a request that got its reply.
                    bindingRecommenderTimeOut?.Cancel();
                    try
                    {
                        callBack?.Invoke(bindingRecommenderResult, null);
                    }
                    catch (Exception ex)
                    {
                        // Reached only when the first invocation throws; the result is dropped and
                        // the exception is passed in its place.
                        callBack?.Invoke(null, ex);
                    }
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            // Must be registered before the Send at the end of this method.
            CatNet.Current.OnReceiveJson.Add(receiveBindingRecommenderResult);
            if (timeOut != null)
            {
                _bindingRecommenderTimeOut = bindingRecommenderTimeOut = new TimeOut(timeOut.Time, delegate
                {
                    CatNet.Current.OnReceiveJson.Remove(receiveBindingRecommenderResult);
                    timeOut.Callback?.Invoke();
                });
                _bindingRecommenderTimeOut.Start();
            }
            // The request goes out with the id that was set above, which is the id the handler
            // compares.
            CatNet.Current.Send(bindingRecommender);
        }

        void GetRecommender(GetRecommender getRecommender, GetRecommenderResult getRecommenderResult)
        {
            var successful = getRecommenderResult.successful;
        }

        Action<GetRecommender, GetRecommenderResult> _getRecommenderExtra;

        TimeOut _getRecommenderTimeOut;
        /// <summary>
        /// Returns the same cached delegate on each read after the first.
        /// </summary>
        public Action<GetRecommender, GetRecommenderResult> GetRecommenderExtra => _getRecommenderExtra ?? (_getRecommenderExtra = GetRecommender);

        public void GetRecommender(GetRecommender getRecommender, Action<GetRecommenderResult> callBack)
        {
            GetRecommender(getRecommender, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + getRecommender + "\n超时！");
            }));
        }


        public void GetRecommender(GetRecommender getRecommender, Action<GetRecommenderResult,Exception> callBack)
        {
            GetRecommender(getRecommender, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + getRecommender + "\n超时！");
            }));
        }



        /// <summary>
        /// One-argument form: the caller's callback runs with null after a logged exception.
        /// </summary>
        public void GetRecommender(GetRecommender getRecommender, Action<GetRecommenderResult> callBack, TimeOut timeOut)
        {
            GetRecommender(getRecommender, (GetRecommenderResult getRecommenderResult, Exception exception) =>
            {
                if (exception != null)
                {
                    Cat.Lib.Debug.AsLog.Log(exception);
                }
                callBack?.Invoke(getRecommenderResult);
            }, timeOut);
        }
        

        /// <summary>
        /// Core GetRecommender send, with the same handler, timer and send order as the other
        /// request kinds.
        /// </summary>
        public void GetRecommender(GetRecommender getRecommender, Action<GetRecommenderResult, Exception> callBack, TimeOut timeOut)
        {
            if (IsStringNull(getRecommender.requestId))
            {
                getRecommender.requestId = CatNet.NewNextRequestId;
            }
            // A second GetRecommender call leaves the previous call's timer running.
            _getRecommenderTimeOut = null;
            TimeOut getRecommenderTimeOut = null;

            DynamicPasswordNetClient.ReceiveJsonDelegate receiveGetRecommenderResult = jObject =>
            {
                var getRecommenderResult = new GetRecommenderResult();
                // Only a GetRecommenderResult that loads and has this request's id is accepted.
                if (getRecommenderResult.load(jObject) && getRecommenderResult.requestId == getRecommender.requestId )
                {
                    getRecommenderTimeOut?.Cancel();
                    try
                    {
                        callBack?.Invoke(getRecommenderResult, null);
                    }
                    catch (Exception ex)
                    {
                        callBack?.Invoke(null, ex);
                    }
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            CatNet.Current.OnReceiveJson.Add(receiveGetRecommenderResult);
            // Without a TimeOut the handler waits for a matching reply with no time limit.
            if (timeOut != null)
            {
                _getRecommenderTimeOut = getRecommenderTimeOut = new TimeOut(timeOut.Time, delegate
                {
                    CatNet.Current.OnReceiveJson.Remove(receiveGetRecommenderResult);
                    // Runs after the handler has been removed, so late replies do not reach the
                    // callback.
                    timeOut.Callback?.Invoke();
                });
                _getRecommenderTimeOut.Start();
            }
            // Sent only after the handler and timer exist.
            CatNet.Current.Send(getRecommender);
        }

        void GetMyCashOutInfoPage(GetMyCashOutInfoPage getMyCashOutInfoPage, GetMyCashOutInfoPageResult getMyCashOutInfoPageResult)
        {
            var successful = getMyCashOutInfoPageResult.successful;
        }

        /// <summary>
        /// Cache behind GetMyCashOutInfoPageExtra.
        /// </summary>
        Action<GetMyCashOutInfoPage, GetMyCashOutInfoPageResult> _getMyCashOutInfoPageExtra;

        TimeOut _getMyCashOutInfoPageTimeOut;
        /// <summary>
        /// Lazily binds the private GetMyCashOutInfoPage overload on first read.
        /// </summary>
        public Action<GetMyCashOutInfoPage, GetMyCashOutInfoPageResult> GetMyCashOutInfoPageExtra => _getMyCashOutInfoPageExtra ?? (_getMyCashOutInfoPageExtra = GetMyCashOutInfoPage);

        public void GetMyCashOutInfoPage(GetMyCashOutInfoPage getMyCashOutInfoPage, Action<GetMyCashOutInfoPageResult> callBack)
        {
            GetMyCashOutInfoPage(getMyCashOutInfoPage, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + getMyCashOutInfoPage + "\n超时！");
            }));
        }


        public void GetMyCashOutInfoPage(GetMyCashOutInfoPage getMyCashOutInfoPage, Action<GetMyCashOutInfoPageResult,Exception> callBack)
        {
            GetMyCashOutInfoPage(getMyCashOutInfoPage, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + getMyCashOutInfoPage + "\n超时！");
            }));
        }



        public void GetMyCashOutInfoPage(GetMyCashOutInfoPage getMyCashOutInfoPage, Action<GetMyCashOutInfoPageResult> callBack, TimeOut timeOut)
        {
            GetMyCashOutInfoPage(getMyCashOutInfoPage, (GetMyCashOutInfoPageResult getMyCashOutInfoPageResult, Exception exception) =>
            {
                if (exception != null)
                {
                    Cat.Lib.Debug.AsLog.Log(exception);
                }
                callBack?.Invoke(getMyCashOutInfoPageResult);
            }, timeOut);
        }
        

        /// <summary>
        /// Each page request gets its own handler, keyed by its own request id. A reused request
        /// object keeps its earlier id, so its reply matches the same key.
        /// </summary>
        public void GetMyCashOutInfoPage(GetMyCashOutInfoPage getMyCashOutInfoPage, Action<GetMyCashOutInfoPageResult, Exception> callBack, TimeOut timeOut)
        {
            if (IsStringNull(getMyCashOutInfoPage.requestId))
            {
                getMyCashOutInfoPage.requestId = CatNet.NewNextRequestId;
            }
            // Requesting another page before the last reply leaves the earlier page's timer
            // running, so the earlier handler is still removed on expiry.
            _getMyCashOutInfoPageTimeOut = null;
            TimeOut getMyCashOutInfoPageTimeOut = null;

            DynamicPasswordNetClient.ReceiveJsonDelegate receiveGetMyCashOutInfoPageResult = jObject =>
            {
                var getMyCashOutInfoPageResult = new GetMyCashOutInfoPageResult();
                // The id comparison lets several page requests wait at once without taking each
                // other's replies.
                if (getMyCashOutInfoPageResult.load(jObject) && getMyCashOutInfoPageResult.requestId == getMyCashOutInfoPage.requestId )
                {
                    getMyCashOutInfoPageTimeOut?.Cancel();
                    try
                    {
                        callBack?.Invoke(getMyCashOutInfoPageResult, null);
                    }
                    catch (Exception ex)
                    {
                        callBack?.Invoke(null, ex);
                    }
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            CatNet.Current.OnReceiveJson.Add(receiveGetMyCashOutInfoPageResult);
            if (timeOut != null)
            {
                // The new timer reuses only the Time and Callback of the passed TimeOut.
                _getMyCashOutInfoPageTimeOut = getMyCashOutInfoPageTimeOut = new TimeOut(timeOut.Time, delegate
                {
                    CatNet.Current.OnReceiveJson.Remove(receiveGetMyCashOutInfoPageResult);
                    timeOut.Callback?.Invoke();
                });
                _getMyCashOutInfoPageTimeOut.Start();
            }
            // Sent after registration, so a fast reply cannot be missed.
            CatNet.Current.Send(getMyCashOutInfoPage);
        }

        void AddCashOut(AddCashOut addCashOut, AddCashOutResult addCashOutResult)
        {
            var successful = addCashOutResult.successful;
        }

        Action<AddCashOut, AddCashOutResult> _addCashOutExtra;

        /// <summary>
        /// Latest AddCashOut timer; it is null whenever the latest call passed no TimeOut.
        /// </summary>
        TimeOut _addCashOutTimeOut;
        public Action<AddCashOut, AddCashOutResult> AddCashOutExtra => _addCashOutExtra ?? (_addCashOutExtra = AddCashOut);

        public void AddCashOut(AddCashOut addCashOut, Action<AddCashOutResult> callBack)
        {
            AddCashOut(addCashOut, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + addCashOut + "\n超时！");
            }));
        }


        public void AddCashOut(AddCashOut addCashOut, Action<AddCashOutResult,Exception> callBack)
        {
            AddCashOut(addCashOut, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + addCashOut + "\n超时！");
            }));
        }



        /// <summary>
        /// Logs exceptions, then calls the caller's callback; when the caller's callback throws, it
        /// runs a second time with null.
        /// </summary>
        public void AddCashOut(AddCashOut addCashOut, Action<AddCashOutResult> callBack, TimeOut timeOut)
        {
            AddCashOut(addCashOut, (AddCashOutResult addCashOutResult, Exception exception) =>
            {
                if (exception != null)
                {
                    Cat.Lib.Debug.AsLog.Log(exception);
                }
                callBack?.Invoke(addCashOutResult);
            }, timeOut);
        }
        

        /// <summary>
        /// Core AddCashOut send; the request id is set here if it is empty.
        /// </summary>
        public void AddCashOut(AddCashOut addCashOut, Action<AddCashOutResult, Exception> callBack, TimeOut timeOut)
        {
            if (IsStringNull(addCashOut.requestId))
            {
                // Writes into the caller's AddCashOut object, so the caller can read the id
                // afterwards.
                addCashOut.requestId = CatNet.NewNextRequestId;
            }
            // A second AddCashOut call leaves the previous call's timer running.
            _addCashOutTimeOut = null;
            TimeOut addCashOutTimeOut = null;

            DynamicPasswordNetClient.ReceiveJsonDelegate receiveAddCashOutResult = jObject =>
            {
                var addCashOutResult = new AddCashOutResult();
                // Requires both a successful load and an id equal to the one just set or supplied.
                if (addCashOutResult.load(jObject) && addCashOutResult.requestId == addCashOut.requestId)
                {
                    addCashOutTimeOut?.Cancel();
                    try
                    {
                        callBack?.Invoke(addCashOutResult, null);
                    }
                    catch (Exception ex)
                    {
                        callBack?.Invoke(null, ex);
                    }
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            CatNet.Current.OnReceiveJson.Add(receiveAddCashOutResult);
            if (timeOut != null)
            {
                // Stored in both the field and the captured local; only the local is used by the
                // handler.
                _addCashOutTimeOut = addCashOutTimeOut = new TimeOut(timeOut.Time, delegate
                {
                    CatNet.Current.OnReceiveJson.Remove(receiveAddCashOutResult);
                    timeOut.Callback?.Invoke();
                });
                _addCashOutTimeOut.Start();
            }
            // Dispatched after the handler and any timer have been set up.
            CatNet.Current.Send(addCashOut);
        }


        void GetMyOrderDetails(GetMyOrderDetails getMyOrderDetails, GetMyOrderDetailsResult getMyOrderDetailsResult)
        {
            var successful = getMyOrderDetailsResult.successful;
        }

        Action<GetMyOrderDetails, GetMyOrderDetailsResult> _getMyOrderDetailsExtra;

        TimeOut _getMyOrderDetailsTimeOut;
        /// <summary>
        /// Lazily caches a delegate to the private GetMyOrderDetails overload.
        /// </summary>
        public Action<GetMyOrderDetails, GetMyOrderDetailsResult> GetMyOrderDetailsExtra => _getMyOrderDetailsExtra ?? (_getMyOrderDetailsExtra = GetMyOrderDetails);

        public void GetMyOrderDetails(GetMyOrderDetails getMyOrderDetails, Action<GetMyOrderDetailsResult> callBack)
        {
            GetMyOrderDetails(getMyOrderDetails, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + getMyOrderDetails + "\n超时！");
            }));
        }


        /// <summary>
        /// Default timeout with a two-argument callback; exceptions are passed to the caller, not
        /// logged.
        /// </summary>
        public void GetMyOrderDetails(GetMyOrderDetails getMyOrderDetails, Action<GetMyOrderDetailsResult, Exception> callBack)
        {
            GetMyOrderDetails(getMyOrderDetails, callBack, new TimeOut(CatNet.DefaultTimeOut, delegate
            {
                Debug.Log("发送" + getMyOrderDetails + "\n超时！");
            }));
        }



        public void GetMyOrderDetails(GetMyOrderDetails getMyOrderDetails, Action<GetMyOrderDetailsResult> callBack, TimeOut timeOut)
        {
            GetMyOrderDetails(getMyOrderDetails, (GetMyOrderDetailsResult getMyOrderDetailsResult, Exception exception) =>
            {
                if (exception != null)
                {
                    Cat.Lib.Debug.AsLog.Log(exception);
                }
                callBack?.Invoke(getMyOrderDetailsResult);
            }, timeOut);
        }


        /// <summary>
        /// Core GetMyOrderDetails send; the handler, timer and request all follow the same order as
        /// the methods above.
        /// </summary>
        public void GetMyOrderDetails(GetMyOrderDetails getMyOrderDetails, Action<GetMyOrderDetailsResult, Exception> callBack, TimeOut timeOut)
        {
            if (IsStringNull(getMyOrderDetails.requestId))
            {
                getMyOrderDetails.requestId = CatNet.NewNextRequestId;
            }
            // A second GetMyOrderDetails call leaves the previous call's timer running.
            _getMyOrderDetailsTimeOut = null;
            TimeOut getMyOrderDetailsTimeOut = null;

            DynamicPasswordNetClient.ReceiveJsonDelegate receiveGetMyOrderDetailsResult = jObject =>
            {
                var getMyOrderDetailsResult = new GetMyOrderDetailsResult();
                // Messages that fail to load as GetMyOrderDetailsResult, or that carry another id,
                // leave the handler registered.
                if (getMyOrderDetailsResult.load(jObject) && getMyOrderDetailsResult.requestId == getMyOrderDetails.requestId)
                {
                    getMyOrderDetailsTimeOut?.Cancel();
                    try
                    {
                        callBack?.Invoke(getMyOrderDetailsResult, null);
                    }
                    catch (Exception ex)
                    {
                        callBack?.Invoke(null, ex);
                    }
                    // Returned after the callback completes normally or after the (null,
                    // exception) retry returns.
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            CatNet.Current.OnReceiveJson.Add(receiveGetMyOrderDetailsResult);
            if (timeOut != null)
            {
                // Expiry removes the handler and then calls the caller's timeout callback, in that
                // order.
                _getMyOrderDetailsTimeOut = getMyOrderDetailsTimeOut = new TimeOut(timeOut.Time, delegate
                {
                    CatNet.Current.OnReceiveJson.Remove(receiveGetMyOrderDetailsResult);
                    timeOut.Callback?.Invoke();
                });
                _getMyOrderDetailsTimeOut.Start();
            }
            // Sent last, once the reply handler is listening.
            CatNet.Current.Send(getMyOrderDetails);
        }
        
    }
}
