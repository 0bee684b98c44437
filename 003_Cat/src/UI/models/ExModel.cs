/*
 * Sends member-related protocol requests over CatNet.Current and passes each matching JSON reply
 * to a caller callback. Each request kind has a chain of overloads: the short forms add a default
 * TimeOut that only logs, and the result-only callback form adapts to the result-and-exception
 * form, which does the work. That form stamps a requestId if absent, registers a receive handler
 * that matches replies by requestId, and starts a timer that unregisters the handler on expiry,
 * all before sending. The Extra properties expose lazily cached delegates to private per-result
 * handlers, and NoticeAnnouncement sends without waiting for any reply.
 */
using Assets.DorvaLia.json;
using Cat.Lib;
using Cat.Lib.socket;
using System;
using System.Collections.Generic;
using _protocol;
using _protocol.app.member;
using _protocol.pojo;

namespace Cat.UI.models
{
    class ExModel : BaseModel
    {
        private Action<ExRequest, ExResult> _exRequestExtra;
        /// <summary>
        /// Created on first read by binding the private two-argument ExRequest overload; later
        /// reads return the same cached delegate instance.
        /// </summary>
        public Action<ExRequest, ExResult> ExRequestExtra
        {
            get
            {
                _exRequestExtra = _exRequestExtra ?? ExRequest;
                return _exRequestExtra;
            }
        }

        /// <summary>
        /// Holds the timer of the latest ExRequest call only; each call clears and replaces it,
        /// while every pending reply handler cancels its own captured timer rather than this field.
        /// </summary>
        private TimeOut _exRequestTimeOut;
        /// <summary>
        /// 结果状态码提取
        /// </summary>
        /// <param name="exRequest"></param>
        /// <param name="exResult"></param>
        private void ExRequest(ExRequest exRequest, ExResult exResult)
        {
            if (exResult.successful)
            {
            }
        }

        /// <summary>
        /// Uses CatNet.DefaultTimeOut with a timeout action that only writes a log line; the
        /// caller's callback is not invoked on timeout.
        /// </summary>
        public void ExRequest(ExRequest exRequest, Action<ExResult> callBack)
        {
            ExRequest(exRequest, callBack, new TimeOut(CatNet.DefaultTimeOut, () => Cat.Lib.Debug.Log($"发送{exRequest}\n超时！")));
        }

        public void ExRequest(ExRequest exRequest, Action<ExResult, Exception> callBack)
        {
            ExRequest(exRequest, callBack, new TimeOut(CatNet.DefaultTimeOut, () => Cat.Lib.Debug.Log($"发送{exRequest}\n超时！")));
        }

        /// <summary>
        /// Adapts a result-only callback: any exception is logged and the callback still runs,
        /// receiving a null result in that case.
        /// </summary>
        public void ExRequest(ExRequest exRequest, Action<ExResult> callBack, TimeOut timeOut)
        {
            ExRequest(exRequest, (exResult, exception) =>
            {
                if (exception != null)
                {
                    Cat.Lib.Debug.AsLog.Log(exception);
                }
                callBack?.Invoke(exResult);
            }, timeOut);
        }

        public void ExRequest(ExRequest exRequest, Action<ExResult, Exception> callBack, TimeOut timeOut)
        {
            // Requests without an id get a fresh one from CatNet.NewNextRequestId, because the
            // reply handler below matches replies only by this id.
            if (IsStringNull(exRequest.requestId))
            {
                exRequest.requestId = CatNet.NewNextRequestId;
            }

            _exRequestTimeOut = null;
            // Declared before the handler so the lambda captures the variable; it is assigned
            // further down but before Send, so a reply can cancel the timer.
            TimeOut requestTimeOut = null;
            DynamicPasswordNetClient.ReceiveJsonDelegate receiveExResult = jObject =>
            {
                ExResult protocol = new ExResult();
                // Every incoming JSON passes through this handler; messages that fail to load as
                // ExResult or carry another requestId return NotMatch and leave the handler
                // registered.
                if (protocol.load(jObject) && protocol.requestId == exRequest.requestId)
                {
                    requestTimeOut?.Cancel();
                    try
                    {
                        // If the callback throws, it is called a second time with a null result
                        // and the exception; an exception from that second call is not caught
                        // here.
                        callBack?.Invoke(protocol, null);
                    }
                    catch (Exception e)
                    {
                        callBack?.Invoke(null, e);
                    }
                    // MatchRemove is returned after the first matching reply, so this handler
                    // delivers one reply per request.
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            // Registered before Send so a reply that arrives immediately is not missed.
            CatNet.Current.OnReceiveJson.Add(receiveExResult);

            // With a null timeOut no timer runs and the handler stays registered until a matching
            // reply arrives.
            if (timeOut != null)
            {
                // The wrapper reuses only the caller's Time; on expiry it first unregisters the
                // reply handler, then runs the caller's Callback, so a late reply is not
                // delivered.
                _exRequestTimeOut = requestTimeOut = new TimeOut(timeOut.Time, () =>
                {
                    CatNet.Current.OnReceiveJson.Remove(receiveExResult);
                    timeOut.Callback?.Invoke();
                });
                _exRequestTimeOut.Start();
            }

            CatNet.Current.Send(exRequest);
        }

        /// <summary>
        /// Same lazy binding as ExRequestExtra, pointing at the private ForgetPassword result
        /// handler.
        /// </summary>
        private Action<ForgetPassword, ForgetPasswordResult> _forgetPasswordExtra;
        public Action<ForgetPassword, ForgetPasswordResult> ForgetPasswordExtra
        {
            get
            {
                _forgetPasswordExtra = _forgetPasswordExtra ?? ForgetPassword;
                return _forgetPasswordExtra;
            }
        }

        private TimeOut _forgetPasswordTimeOut;
        /// <summary>
        /// 忘记密码的结果
        /// </summary>
        /// <param name="forgetPassword"></param>
        /// <param name="forgetPasswordResult"></param>
        private void ForgetPassword(ForgetPassword forgetPassword, ForgetPasswordResult forgetPasswordResult)
        {
            if (forgetPasswordResult.successful)
            {
            }
        }

        public void ForgetPassword(ForgetPassword forgetPassword, Action<ForgetPasswordResult> callBack)
        {
            ForgetPassword(forgetPassword, callBack, new TimeOut(CatNet.DefaultTimeOut, () => Cat.Lib.Debug.Log($"发送{forgetPassword}\n超时！")));
        }

        public void ForgetPassword(ForgetPassword forgetPassword, Action<ForgetPasswordResult, Exception> callBack)
        {
            ForgetPassword(forgetPassword, callBack, new TimeOut(CatNet.DefaultTimeOut, () => Cat.Lib.Debug.Log($"发送{forgetPassword}\n超时！")));
        }

        public void ForgetPassword(ForgetPassword forgetPassword, Action<ForgetPasswordResult> callBack, TimeOut timeOut)
        {
            ForgetPassword(forgetPassword, (forgetPasswordResult, exception) =>
            {
                if (exception != null)
                {
                    Cat.Lib.Debug.AsLog.Log(exception);
                }
                callBack?.Invoke(forgetPasswordResult);
            }, timeOut);
        }

        /// <summary>
        /// Same steps as the two-argument ExRequest overload: stamp requestId, register a handler
        /// matching ForgetPasswordResult by requestId, start the wrapping timer, then send.
        /// </summary>
        public void ForgetPassword(ForgetPassword forgetPassword, Action<ForgetPasswordResult, Exception> callBack, TimeOut timeOut)
        {
            if (IsStringNull(forgetPassword.requestId))
            {
                forgetPassword.requestId = CatNet.NewNextRequestId;
            }

            _forgetPasswordTimeOut = null;
            TimeOut requestTimeOut = null;
            DynamicPasswordNetClient.ReceiveJsonDelegate receiveForgetPasswordResult = jObject =>
            {
                ForgetPasswordResult protocol = new ForgetPasswordResult();
                if (protocol.load(jObject) && protocol.requestId == forgetPassword.requestId)
                {
                    // requestTimeOut stays null when no timeOut was given, hence the
                    // null-conditional cancel.
                    requestTimeOut?.Cancel();
                    try
                    {
                        callBack?.Invoke(protocol, null);
                    }
                    catch (Exception e)
                    {
                        callBack?.Invoke(null, e);
                    }
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            CatNet.Current.OnReceiveJson.Add(receiveForgetPasswordResult);

            if (timeOut != null)
            {
                _forgetPasswordTimeOut = requestTimeOut = new TimeOut(timeOut.Time, () =>
                {
                    CatNet.Current.OnReceiveJson.Remove(receiveForgetPasswordResult);
                    timeOut.Callback?.Invoke();
                });
                _forgetPasswordTimeOut.Start();
            }

            CatNet.Current.Send(forgetPassword);
        }

        /// <summary>
        /// Same lazy binding as ExRequestExtra, pointing at the private GetDetailsById result
        /// handler.
        /// </summary>
        private Action<GetDetailsById, GetDetailsByIdResult> _getDetailsByIdExtra;
        public Action<GetDetailsById, GetDetailsByIdResult> GetDetailsByIdExtra
        {
            get
            {
                _getDetailsByIdExtra = _getDetailsByIdExtra ?? GetDetailsById;
                return _getDetailsByIdExtra;
            }
        }

        private TimeOut _getDetailsByIdTimeOut;
        /// <summary>
        /// 查询指定用户信息及点单数的结果
        /// </summary>
        /// <param name="getDetailsById"></param>
        /// <param name="getDetailsByIdResult"></param>
        private void GetDetailsById(GetDetailsById getDetailsById, GetDetailsByIdResult getDetailsByIdResult)
        {
            if (getDetailsByIdResult.successful)
            {
            }
        }

        public void GetDetailsById(GetDetailsById getDetailsById, Action<GetDetailsByIdResult> callBack)
        {
            GetDetailsById(getDetailsById, callBack, new TimeOut(CatNet.DefaultTimeOut, () => Cat.Lib.Debug.Log($"发送{getDetailsById}\n超时！")));
        }

        public void GetDetailsById(GetDetailsById getDetailsById, Action<GetDetailsByIdResult, Exception> callBack)
        {
            GetDetailsById(getDetailsById, callBack, new TimeOut(CatNet.DefaultTimeOut, () => Cat.Lib.Debug.Log($"发送{getDetailsById}\n超时！")));
        }

        public void GetDetailsById(GetDetailsById getDetailsById, Action<GetDetailsByIdResult> callBack, TimeOut timeOut)
        {
            GetDetailsById(getDetailsById, (getDetailsByIdResult, exception) =>
            {
                if (exception != null)
                {
                    Cat.Lib.Debug.AsLog.Log(exception);
                }
                callBack?.Invoke(getDetailsByIdResult);
            }, timeOut);
        }

        /// <summary>
        /// Same sequence again for GetDetailsById, with replies loaded as GetDetailsByIdResult and
        /// matched by requestId.
        /// </summary>
        public void GetDetailsById(GetDetailsById getDetailsById, Action<GetDetailsByIdResult, Exception> callBack, TimeOut timeOut)
        {
            if (IsStringNull(getDetailsById.requestId))
            {
                getDetailsById.requestId = CatNet.NewNextRequestId;
            }

            _getDetailsByIdTimeOut = null;
            TimeOut requestTimeOut = null;
            DynamicPasswordNetClient.ReceiveJsonDelegate receiveGetDetailsByIdResult = jObject =>
            {
                GetDetailsByIdResult protocol = new GetDetailsByIdResult();
                if (protocol.load(jObject) && protocol.requestId == getDetailsById.requestId)
                {
                    requestTimeOut?.Cancel();
                    try
                    {
                        callBack?.Invoke(protocol, null);
                    }
                    catch (Exception e)
                    {
                        callBack?.Invoke(null, e);
                    }
                    return NetEventDelegateReturnB.MatchRemove;
                }
                return NetEventDelegateReturnB.NotMatch;
            };
            CatNet.Current.OnReceiveJson.Add(receiveGetDetailsByIdResult);

            if (timeOut != null)
            {
                _getDetailsByIdTimeOut = requestTimeOut = new TimeOut(timeOut.Time, () =>
                {
                    CatNet.Current.OnReceiveJson.Remove(receiveGetDetailsByIdResult);
                    timeOut.Callback?.Invoke();
                });
                _getDetailsByIdTimeOut.Start();
            }

            CatNet.Current.Send(getDetailsById);
        }

        /// <summary>
        /// 公告通知,获取发布的最新公告
        /// </summary>
        public void NoticeAnnouncement(_protocol.app.announcement.NoticeAnnouncement noticeAnnouncement)
        {
            // Sent without a requestId check, reply handler or timer, so any response must be
            // handled by some other receiver.
            CatNet.Current.Send(noticeAnnouncement);
        }
    }
}
