/*
 * Sends order, image and cat requests over the shared CatNet connection and hands each matching
 * reply to the caller's callback. Every request kind has the same four overloads. Two overloads
 * add a default timeout, a third turns a one-argument callback into a two-argument one, and the
 * fourth does the work. That last method gives the request an id if it lacks one, registers a
 * listener on CatNet.Current.OnReceiveJson, starts a timer when a timeout is given, and then
 * sends. Replies are matched to their request only by request id, so several calls of the same
 * kind can be pending at once.
 */
namespace Cat.UI.models.manager {
	using _protocol.app.order.adopOrder;
	using _protocol.app.order.smallMoneyOrder;
	using _protocol.app.order.subscribeOrder;
	using _protocol.pojo.imgUrl;
	using Assets.DorvaLia.json;
	using Assets.DorvaLia.socket;
	using Cat.Lib;
	using Cat.Lib.socket;
	using System;

	/// <summary>
	/// One instance is shared through CurrentManager, and the private constructor stops other code
	/// from creating more. Every method works against the same CatNet.Current connection.
	/// </summary>
	class OrderManager : BaseManager {
		static OrderManager _staticCurrent = null;
		/// <summary>
		/// The instance is created on the first read and returned unchanged on every later read.
		/// </summary>
		public static OrderManager CurrentManager => _staticCurrent ?? (_staticCurrent = new OrderManager());
		OrderManager() {
		}

		// InsertSmallMoneyOrder
		void InsertSmallMoneyOrder(InsertSmallMoneyOrder insertSmallMoneyOrder, InsertSmallMoneyOrderResult insertSmallMoneyOrderResult) {
			var successful = insertSmallMoneyOrderResult.successful;
		}
		Action<InsertSmallMoneyOrder, InsertSmallMoneyOrderResult> _insertSmallMoneyOrderExtra = null;
		/// <summary>
		/// On the first read this builds a delegate to the private two-argument overload above and
		/// keeps it in the field, so every later read returns that same delegate.
		/// </summary>
		public Action<InsertSmallMoneyOrder, InsertSmallMoneyOrderResult> InsertSmallMoneyOrderExtra => _insertSmallMoneyOrderExtra ?? (_insertSmallMoneyOrderExtra = InsertSmallMoneyOrder);
		/// <summary>
		/// Supplies CatNet.DefaultTimeOut with a timeout callback that only writes the request to
		/// the log. When no reply comes in time, callBack is never invoked at all.
		/// </summary>
		public void InsertSmallMoneyOrder(InsertSmallMoneyOrder insertSmallMoneyOrder, Action<InsertSmallMoneyOrderResult> callBack) {
			InsertSmallMoneyOrder(insertSmallMoneyOrder, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + insertSmallMoneyOrder + "\n超时！")));
		}
		public void InsertSmallMoneyOrder(InsertSmallMoneyOrder insertSmallMoneyOrder, Action<InsertSmallMoneyOrderResult, Exception> callBack) {
			InsertSmallMoneyOrder(insertSmallMoneyOrder, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + insertSmallMoneyOrder + "\n超时！")));
		}
		/// <summary>
		/// Adapts a one-argument callback to the two-argument path. An exception is logged, and
		/// callBack then gets a null result. Example: if callBack throws on a real reply, the catch
		/// in the core method calls this wrapper again with null and the exception, so callBack
		/// runs a second time with null.
		/// </summary>
		public void InsertSmallMoneyOrder(InsertSmallMoneyOrder insertSmallMoneyOrder, Action<InsertSmallMoneyOrderResult> callBack, TimeOut timeOut) {
			InsertSmallMoneyOrder(insertSmallMoneyOrder, (insertSmallMoneyOrderResult, exception) => {
				if (exception != null) Debug.AsLog.Log(exception);
				callBack?.Invoke(insertSmallMoneyOrderResult);
			}, timeOut);
		}
		/// <summary>
		/// Holds the timer started by the latest call of this kind, or null when that call was
		/// given no timeout. Pending calls keep their own timer in a local, not in this field.
		/// </summary>
		TimeOut _insertSmallMoneyOrderTimeOut = null;
		public void InsertSmallMoneyOrder(InsertSmallMoneyOrder insertSmallMoneyOrder, Action<InsertSmallMoneyOrderResult, Exception> callBack, TimeOut timeOut) {
			// An id that IsStringNull does not flag is kept as given; otherwise
			// CatNet.NewNextRequestId supplies one. The listener reads
			// insertSmallMoneyOrder.requestId each time a message arrives, not a copy taken now.
			if (IsStringNull(insertSmallMoneyOrder.requestId)) insertSmallMoneyOrder.requestId = CatNet.NewNextRequestId;
			// Each call keeps its own timeout. A new call leaves the pending one running, so the
			// earlier call's timeout callback still fires and removes its listener.
			_insertSmallMoneyOrderTimeOut = null;
			// This is declared before the listener so the lambda can capture the variable itself.
			// When a reply arrives, the lambda sees the timer assigned further down, or null when
			// no timeOut was passed.
			TimeOut callTimeOut = null;
			// Each incoming JSON object is parsed into a fresh result. Only one that loads and
			// carries this request's id counts as the reply; anything else returns NotMatch and
			// the listener stays registered.
			DynamicPasswordNetClient.ReceiveJsonDelegate receiveInsertSmallMoneyOrderResult = (DorvaLiaJObject jObject) => {
				var t = new InsertSmallMoneyOrderResult();
				if (t.load(jObject) && t.requestId == insertSmallMoneyOrder.requestId) {
					callTimeOut?.Cancel();
					// If the callback throws on the real result, it is called a second time with a
					// null result and the exception. An exception from that second call is not
					// caught here.
					try { callBack?.Invoke(t, null); } catch (Exception e) { callBack?.Invoke(null, e); }
					return NetEventDelegateReturnB.MatchRemove;
				}
				return NetEventDelegateReturnB.NotMatch;
			};
			// The listener is added before Send, so a reply that comes back right after the send
			// already has a listener waiting for it.
			CatNet.Current.OnReceiveJson.Add(receiveInsertSmallMoneyOrderResult);
			// With a null timeOut no timer exists, so the listener is removed only when a matching
			// reply arrives.
			if (timeOut != null) {
				// A new TimeOut is built from the caller's Time and started here. The object that
				// was passed in is only read for Time and Callback and is never started itself.
				_insertSmallMoneyOrderTimeOut = callTimeOut = new TimeOut(timeOut.Time, () => {
					// The listener is removed before the caller's timeout callback runs. A reply
					// that arrives later finds no listener, so the result callback is not called
					// for it.
					CatNet.Current.OnReceiveJson.Remove(receiveInsertSmallMoneyOrderResult);
					timeOut.Callback?.Invoke();
				});
				_insertSmallMoneyOrderTimeOut.Start();
			}
			// The result is delivered only through callBack, never as a return value.
			CatNet.Current.Send(insertSmallMoneyOrder);
		}
		// InsertImgUrl
		void InsertImgUrl(InsertImgUrl insertImgUrl, InsertImgUrlResult insertImgUrlResult) {
			var successful = insertImgUrlResult.successful;
		}
		Action<InsertImgUrl, InsertImgUrlResult> _insertImgUrlExtra = null;
		public Action<InsertImgUrl, InsertImgUrlResult> InsertImgUrlExtra => _insertImgUrlExtra ?? (_insertImgUrlExtra = InsertImgUrl);
		public void InsertImgUrl(InsertImgUrl insertImgUrl, Action<InsertImgUrlResult> callBack) {
			InsertImgUrl(insertImgUrl, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + insertImgUrl + "\n超时！")));
		}
		/// <summary>
		/// Passes the two-argument callback straight through. The caller receives the exception
		/// thrown by its own first invocation, instead of it being logged here.
		/// </summary>
		public void InsertImgUrl(InsertImgUrl insertImgUrl, Action<InsertImgUrlResult, Exception> callBack) {
			InsertImgUrl(insertImgUrl, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + insertImgUrl + "\n超时！")));
		}
		public void InsertImgUrl(InsertImgUrl insertImgUrl, Action<InsertImgUrlResult> callBack, TimeOut timeOut) {
			InsertImgUrl(insertImgUrl, (insertImgUrlResult, exception) => {
				if (exception != null) Debug.AsLog.Log(exception);
				callBack?.Invoke(insertImgUrlResult);
			}, timeOut);
		}
		TimeOut _insertImgUrlTimeOut = null;
		public void InsertImgUrl(InsertImgUrl insertImgUrl, Action<InsertImgUrlResult, Exception> callBack, TimeOut timeOut) {
			if (IsStringNull(insertImgUrl.requestId)) insertImgUrl.requestId = CatNet.NewNextRequestId;
			_insertImgUrlTimeOut = null;
			TimeOut callTimeOut = null;
			DynamicPasswordNetClient.ReceiveJsonDelegate receiveInsertImgUrlResult = (DorvaLiaJObject jObject) => {
				var t = new InsertImgUrlResult();
				// Both checks are needed: a reply to another pending InsertImgUrl call can load
				// without error but carries a different requestId, so it is passed over.
				if (t.load(jObject) && t.requestId == insertImgUrl.requestId) {
					// Cancelling first stops the timer from later running the caller's timeout
					// callback after a reply was already delivered.
					callTimeOut?.Cancel();
					try { callBack?.Invoke(t, null); } catch (Exception e) { callBack?.Invoke(null, e); }
					return NetEventDelegateReturnB.MatchRemove;
				}
				return NetEventDelegateReturnB.NotMatch;
			};
			CatNet.Current.OnReceiveJson.Add(receiveInsertImgUrlResult);
			if (timeOut != null) {
				_insertImgUrlTimeOut = callTimeOut = new TimeOut(timeOut.Time, () => {
					CatNet.Current.OnReceiveJson.Remove(receiveInsertImgUrlResult);
					timeOut.Callback?.Invoke();
				});
				_insertImgUrlTimeOut.Start();
			}
			CatNet.Current.Send(insertImgUrl);
		}
		// UploadPaymentImg
		void UploadPaymentImg(UploadPaymentImg uploadPaymentImg, UploadPaymentImgResult uploadPaymentImgResult) {
			var successful = uploadPaymentImgResult.successful;
		}
		Action<UploadPaymentImg, UploadPaymentImgResult> _uploadPaymentImgExtra = null;
		public Action<UploadPaymentImg, UploadPaymentImgResult> UploadPaymentImgExtra => _uploadPaymentImgExtra ?? (_uploadPaymentImgExtra = UploadPaymentImg);
		public void UploadPaymentImg(UploadPaymentImg uploadPaymentImg, Action<UploadPaymentImgResult> callBack) {
			UploadPaymentImg(uploadPaymentImg, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + uploadPaymentImg + "\n超时！")));
		}
		public void UploadPaymentImg(UploadPaymentImg uploadPaymentImg, Action<UploadPaymentImgResult, Exception> callBack) {
			UploadPaymentImg(uploadPaymentImg, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + uploadPaymentImg + "\n超时！")));
		}
		public void UploadPaymentImg(UploadPaymentImg uploadPaymentImg, Action<UploadPaymentImgResult> callBack, TimeOut timeOut) {
			UploadPaymentImg(uploadPaymentImg, (uploadPaymentImgResult, exception) => {
				if (exception != null) Debug.AsLog.Log(exception);
				callBack?.Invoke(uploadPaymentImgResult);
			}, timeOut);
		}
		TimeOut _uploadPaymentImgTimeOut = null;
		public void UploadPaymentImg(UploadPaymentImg uploadPaymentImg, Action<UploadPaymentImgResult, Exception> callBack, TimeOut timeOut) {
			if (IsStringNull(uploadPaymentImg.requestId)) uploadPaymentImg.requestId = CatNet.NewNextRequestId;
			_uploadPaymentImgTimeOut = null;
			TimeOut callTimeOut = null;
			// Example: two UploadPaymentImg calls sent without ids get two fresh ids and two
			// listeners. A reply carrying the second id loads in both listeners. The first returns
			// NotMatch and stays; only the second calls its callback and is removed.
			DynamicPasswordNetClient.ReceiveJsonDelegate receiveUploadPaymentImgResult = (DorvaLiaJObject jObject) => {
				var t = new UploadPaymentImgResult();
				if (t.load(jObject) && t.requestId == uploadPaymentImg.requestId) {
					callTimeOut?.Cancel();
					try { callBack?.Invoke(t, null); } catch (Exception e) { callBack?.Invoke(null, e); }
					return NetEventDelegateReturnB.MatchRemove;
				}
				return NetEventDelegateReturnB.NotMatch;
			};
			CatNet.Current.OnReceiveJson.Add(receiveUploadPaymentImgResult);
			if (timeOut != null) {
				_uploadPaymentImgTimeOut = callTimeOut = new TimeOut(timeOut.Time, () => {
					CatNet.Current.OnReceiveJson.Remove(receiveUploadPaymentImgResult);
					timeOut.Callback?.Invoke();
				});
				_uploadPaymentImgTimeOut.Start();
			}
			CatNet.Current.Send(uploadPaymentImg);
		}
		// GetOrder
		void GetOrder(GetOrder getOrder, GetOrderResult getOrderResult) {
			var successful = getOrderResult.successful;
		}
		Action<GetOrder, GetOrderResult> _getOrderExtra = null;
		public Action<GetOrder, GetOrderResult> GetOrderExtra => _getOrderExtra ?? (_getOrderExtra = GetOrder);
		public void GetOrder(GetOrder getOrder, Action<GetOrderResult> callBack) {
			// Callers that pass no TimeOut get CatNet.DefaultTimeOut. Only the overloads that take
			// a TimeOut accept null, and null turns the timer off.
			GetOrder(getOrder, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + getOrder + "\n超时！")));
		}
		public void GetOrder(GetOrder getOrder, Action<GetOrderResult, Exception> callBack) {
			GetOrder(getOrder, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + getOrder + "\n超时！")));
		}
		public void GetOrder(GetOrder getOrder, Action<GetOrderResult> callBack, TimeOut timeOut) {
			GetOrder(getOrder, (getOrderResult, exception) => {
				if (exception != null) Debug.AsLog.Log(exception);
				callBack?.Invoke(getOrderResult);
			}, timeOut);
		}
		TimeOut _getOrderTimeOut = null;
		public void GetOrder(GetOrder getOrder, Action<GetOrderResult, Exception> callBack, TimeOut timeOut) {
			if (IsStringNull(getOrder.requestId)) getOrder.requestId = CatNet.NewNextRequestId;
			_getOrderTimeOut = null;
			TimeOut callTimeOut = null;
			DynamicPasswordNetClient.ReceiveJsonDelegate receiveGetOrderResult = (DorvaLiaJObject jObject) => {
				var t = new GetOrderResult();
				// In GetOrder, every GetOrderResult that loads is written to the debug log before
				// the id check. This includes replies meant for other pending GetOrder calls.
				if (t.load(jObject)) {
					Debug.Log(t.ToString());
					// The id is compared only after logging, so an unmatched reply is still logged
					// and then returns NotMatch below.
					if (t.requestId == getOrder.requestId) {
						callTimeOut?.Cancel();
						try { callBack?.Invoke(t, null); } catch (Exception e) { callBack?.Invoke(null, e); }
						return NetEventDelegateReturnB.MatchRemove;
					}
				}
				return NetEventDelegateReturnB.NotMatch;
			};
			CatNet.Current.OnReceiveJson.Add(receiveGetOrderResult);
			if (timeOut != null) {
				_getOrderTimeOut = callTimeOut = new TimeOut(timeOut.Time, () => {
					CatNet.Current.OnReceiveJson.Remove(receiveGetOrderResult);
					timeOut.Callback?.Invoke();
				});
				_getOrderTimeOut.Start();
			}
			CatNet.Current.Send(getOrder);
		}
		// GetDetailsByOrderId
		void GetDetailsByOrderId(GetDetailsByOrderId getDetailsByOrderId, GetDetailsByOrderIdResult getDetailsByOrderIdResult) {
			var successful = getDetailsByOrderIdResult.successful;
		}
		Action<GetDetailsByOrderId, GetDetailsByOrderIdResult> _getDetailsByOrderIdExtra = null;
		public Action<GetDetailsByOrderId, GetDetailsByOrderIdResult> GetDetailsByOrderIdExtra => _getDetailsByOrderIdExtra ?? (_getDetailsByOrderIdExtra = GetDetailsByOrderId);
		public void GetDetailsByOrderId(GetDetailsByOrderId getDetailsByOrderId, Action<GetDetailsByOrderIdResult> callBack) {
			GetDetailsByOrderId(getDetailsByOrderId, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + getDetailsByOrderId + "\n超时！")));
		}
		public void GetDetailsByOrderId(GetDetailsByOrderId getDetailsByOrderId, Action<GetDetailsByOrderIdResult, Exception> callBack) {
			GetDetailsByOrderId(getDetailsByOrderId, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + getDetailsByOrderId + "\n超时！")));
		}
		public void GetDetailsByOrderId(GetDetailsByOrderId getDetailsByOrderId, Action<GetDetailsByOrderIdResult> callBack, TimeOut timeOut) {
			GetDetailsByOrderId(getDetailsByOrderId, (getDetailsByOrderIdResult, exception) => {
				// For one-argument callers, this log line is the only place an exception from
				// their callback shows up.
				if (exception != null) Debug.AsLog.Log(exception);
				callBack?.Invoke(getDetailsByOrderIdResult);
			}, timeOut);
		}
		TimeOut _getDetailsByOrderIdTimeOut = null;
		public void GetDetailsByOrderId(GetDetailsByOrderId getDetailsByOrderId, Action<GetDetailsByOrderIdResult, Exception> callBack, TimeOut timeOut) {
			if (IsStringNull(getDetailsByOrderId.requestId)) getDetailsByOrderId.requestId = CatNet.NewNextRequestId;
			_getDetailsByOrderIdTimeOut = null;
			TimeOut callTimeOut = null;
			DynamicPasswordNetClient.ReceiveJsonDelegate receiveGetDetailsByOrderIdResult = (DorvaLiaJObject jObject) => {
				var t = new GetDetailsByOrderIdResult();
				// load is tried on every JSON object delivered while this listener is registered.
				// A GetDetailsByOrderIdResult is built and thrown away for each unrelated message
				// until the reply arrives or the timer fires.
				if (t.load(jObject) && t.requestId == getDetailsByOrderId.requestId) {
					callTimeOut?.Cancel();
					try { callBack?.Invoke(t, null); } catch (Exception e) { callBack?.Invoke(null, e); }
					return NetEventDelegateReturnB.MatchRemove;
				}
				return NetEventDelegateReturnB.NotMatch;
			};
			CatNet.Current.OnReceiveJson.Add(receiveGetDetailsByOrderIdResult);
			if (timeOut != null) {
				_getDetailsByOrderIdTimeOut = callTimeOut = new TimeOut(timeOut.Time, () => {
					CatNet.Current.OnReceiveJson.Remove(receiveGetDetailsByOrderIdResult);
					timeOut.Callback?.Invoke();
				});
				_getDetailsByOrderIdTimeOut.Start();
			}
			CatNet.Current.Send(getDetailsByOrderId);
		}
		// UploadPayImg
		void UploadPayImg(UploadPayImg uploadPayImg, UploadPayImgResult uploadPayImgResult) {
			var successful = uploadPayImgResult.successful;
		}
		Action<UploadPayImg, UploadPayImgResult> _uploadPayImgExtra = null;
		public Action<UploadPayImg, UploadPayImgResult> UploadPayImgExtra => _uploadPayImgExtra ?? (_uploadPayImgExtra = UploadPayImg);
		public void UploadPayImg(UploadPayImg uploadPayImg, Action<UploadPayImgResult> callBack) {
			UploadPayImg(uploadPayImg, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + uploadPayImg + "\n超时！")));
		}
		public void UploadPayImg(UploadPayImg uploadPayImg, Action<UploadPayImgResult, Exception> callBack) {
			UploadPayImg(uploadPayImg, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + uploadPayImg + "\n超时！")));
		}
		public void UploadPayImg(UploadPayImg uploadPayImg, Action<UploadPayImgResult> callBack, TimeOut timeOut) {
			UploadPayImg(uploadPayImg, (uploadPayImgResult, exception) => {
				if (exception != null) Debug.AsLog.Log(exception);
				callBack?.Invoke(uploadPayImgResult);
			}, timeOut);
		}
		TimeOut _uploadPayImgTimeOut = null;
		public void UploadPayImg(UploadPayImg uploadPayImg, Action<UploadPayImgResult, Exception> callBack, TimeOut timeOut) {
			// The generated id is written into the caller's request object. Sending that same
			// object again reuses the id instead of getting a new one.
			if (IsStringNull(uploadPayImg.requestId)) uploadPayImg.requestId = CatNet.NewNextRequestId;
			_uploadPayImgTimeOut = null;
			TimeOut callTimeOut = null;
			DynamicPasswordNetClient.ReceiveJsonDelegate receiveUploadPayImgResult = (DorvaLiaJObject jObject) => {
				var t = new UploadPayImgResult();
				if (t.load(jObject) && t.requestId == uploadPayImg.requestId) {
					callTimeOut?.Cancel();
					try { callBack?.Invoke(t, null); } catch (Exception e) { callBack?.Invoke(null, e); }
					return NetEventDelegateReturnB.MatchRemove;
				}
				return NetEventDelegateReturnB.NotMatch;
			};
			CatNet.Current.OnReceiveJson.Add(receiveUploadPayImgResult);
			if (timeOut != null) {
				_uploadPayImgTimeOut = callTimeOut = new TimeOut(timeOut.Time, () => {
					CatNet.Current.OnReceiveJson.Remove(receiveUploadPayImgResult);
					timeOut.Callback?.Invoke();
				});
				_uploadPayImgTimeOut.Start();
			}
			CatNet.Current.Send(uploadPayImg);
		}
		// SellerConfirm
		void SellerConfirm(SellerConfirm sellerConfirm, SellerConfirmResult sellerConfirmResult) {
			var successful = sellerConfirmResult.successful;
		}
		Action<SellerConfirm, SellerConfirmResult> _sellerConfirmExtra = null;
		public Action<SellerConfirm, SellerConfirmResult> SellerConfirmExtra => _sellerConfirmExtra ?? (_sellerConfirmExtra = SellerConfirm);
		public void SellerConfirm(SellerConfirm sellerConfirm, Action<SellerConfirmResult> callBack) {
			SellerConfirm(sellerConfirm, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + sellerConfirm + "\n超时！")));
		}
		public void SellerConfirm(SellerConfirm sellerConfirm, Action<SellerConfirmResult, Exception> callBack) {
			SellerConfirm(sellerConfirm, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + sellerConfirm + "\n超时！")));
		}
		public void SellerConfirm(SellerConfirm sellerConfirm, Action<SellerConfirmResult> callBack, TimeOut timeOut) {
			SellerConfirm(sellerConfirm, (sellerConfirmResult, exception) => {
				if (exception != null) Debug.AsLog.Log(exception);
				callBack?.Invoke(sellerConfirmResult);
			}, timeOut);
		}
		TimeOut _sellerConfirmTimeOut = null;
		public void SellerConfirm(SellerConfirm sellerConfirm, Action<SellerConfirmResult, Exception> callBack, TimeOut timeOut) {
			if (IsStringNull(sellerConfirm.requestId)) sellerConfirm.requestId = CatNet.NewNextRequestId;
			_sellerConfirmTimeOut = null;
			TimeOut callTimeOut = null;
			DynamicPasswordNetClient.ReceiveJsonDelegate receiveSellerConfirmResult = (DorvaLiaJObject jObject) => {
				var t = new SellerConfirmResult();
				if (t.load(jObject) && t.requestId == sellerConfirm.requestId) {
					callTimeOut?.Cancel();
					// callBack may be null. A matching reply still cancels the timer and removes
					// the listener, without notifying anyone.
					try { callBack?.Invoke(t, null); } catch (Exception e) { callBack?.Invoke(null, e); }
					return NetEventDelegateReturnB.MatchRemove;
				}
				return NetEventDelegateReturnB.NotMatch;
			};
			CatNet.Current.OnReceiveJson.Add(receiveSellerConfirmResult);
			if (timeOut != null) {
				_sellerConfirmTimeOut = callTimeOut = new TimeOut(timeOut.Time, () => {
					CatNet.Current.OnReceiveJson.Remove(receiveSellerConfirmResult);
					timeOut.Callback?.Invoke();
				});
				_sellerConfirmTimeOut.Start();
			}
			CatNet.Current.Send(sellerConfirm);
		}
		// GetMyCat
		void GetMyCat(GetMyCat getMyCat, GetMyCatResult getMyCatResult) {
			var successful = getMyCatResult.successful;
		}
		Action<GetMyCat, GetMyCatResult> _getMyCatExtra = null;
		public Action<GetMyCat, GetMyCatResult> GetMyCatExtra => _getMyCatExtra ?? (_getMyCatExtra = GetMyCat);
		public void GetMyCat(GetMyCat getMyCat, Action<GetMyCatResult> callBack) {
			GetMyCat(getMyCat, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + getMyCat + "\n超时！")));
		}
		public void GetMyCat(GetMyCat getMyCat, Action<GetMyCatResult, Exception> callBack) {
			GetMyCat(getMyCat, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + getMyCat + "\n超时！")));
		}
		public void GetMyCat(GetMyCat getMyCat, Action<GetMyCatResult> callBack, TimeOut timeOut) {
			GetMyCat(getMyCat, (getMyCatResult, exception) => {
				if (exception != null) Debug.AsLog.Log(exception);
				callBack?.Invoke(getMyCatResult);
			}, timeOut);
		}
		TimeOut _getMyCatTimeOut = null;
		public void GetMyCat(GetMyCat getMyCat, Action<GetMyCatResult, Exception> callBack, TimeOut timeOut) {
			if (IsStringNull(getMyCat.requestId)) getMyCat.requestId = CatNet.NewNextRequestId;
			// The field is cleared before the optional timer is created. With a null timeOut it
			// ends as null, even if an earlier GetMyCat timer is still running.
			_getMyCatTimeOut = null;
			TimeOut callTimeOut = null;
			DynamicPasswordNetClient.ReceiveJsonDelegate receiveGetMyCatResult = (DorvaLiaJObject jObject) => {
				var t = new GetMyCatResult();
				if (t.load(jObject) && t.requestId == getMyCat.requestId) {
					callTimeOut?.Cancel();
					try { callBack?.Invoke(t, null); } catch (Exception e) { callBack?.Invoke(null, e); }
					return NetEventDelegateReturnB.MatchRemove;
				}
				return NetEventDelegateReturnB.NotMatch;
			};
			CatNet.Current.OnReceiveJson.Add(receiveGetMyCatResult);
			if (timeOut != null) {
				_getMyCatTimeOut = callTimeOut = new TimeOut(timeOut.Time, () => {
					CatNet.Current.OnReceiveJson.Remove(receiveGetMyCatResult);
					timeOut.Callback?.Invoke();
				});
				_getMyCatTimeOut.Start();
			}
			CatNet.Current.Send(getMyCat);
		}
		// GetMySubscribeOrder
		void GetMySubscribeOrder(GetMySubscribeOrder getMySubscribeOrder, GetMySubscribeOrderResult getMySubscribeOrderResult) {
			var successful = getMySubscribeOrderResult.successful;
		}
		Action<GetMySubscribeOrder, GetMySubscribeOrderResult> _getMySubscribeOrderExtra = null;
		public Action<GetMySubscribeOrder, GetMySubscribeOrderResult> GetMySubscribeOrderExtra => _getMySubscribeOrderExtra ?? (_getMySubscribeOrderExtra = GetMySubscribeOrder);
		public void GetMySubscribeOrder(GetMySubscribeOrder getMySubscribeOrder, Action<GetMySubscribeOrderResult> callBack) {
			GetMySubscribeOrder(getMySubscribeOrder, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + getMySubscribeOrder + "\n超时！")));
		}
		public void GetMySubscribeOrder(GetMySubscribeOrder getMySubscribeOrder, Action<GetMySubscribeOrderResult, Exception> callBack) {
			GetMySubscribeOrder(getMySubscribeOrder, callBack, new TimeOut(CatNet.DefaultTimeOut
				, () => Debug.Log("发送" + getMySubscribeOrder + "\n超时！")));
		}
		public void GetMySubscribeOrder(GetMySubscribeOrder getMySubscribeOrder, Action<GetMySubscribeOrderResult> callBack, TimeOut timeOut) {
			GetMySubscribeOrder(getMySubscribeOrder, (getMySubscribeOrderResult, exception) => {
				// A null result here means the reply raised an exception, which was logged just
				// above; it does not mean no reply arrived, since a timeout never reaches this
				// callback.
				if (exception != null) Debug.AsLog.Log(exception);
				callBack?.Invoke(getMySubscribeOrderResult);
			}, timeOut);
		}
		TimeOut _getMySubscribeOrderTimeOut = null;
		public void GetMySubscribeOrder(GetMySubscribeOrder getMySubscribeOrder, Action<GetMySubscribeOrderResult, Exception> callBack, TimeOut timeOut) {
			if (IsStringNull(getMySubscribeOrder.requestId)) getMySubscribeOrder.requestId = CatNet.NewNextRequestId;
			_getMySubscribeOrderTimeOut = null;
			TimeOut callTimeOut = null;
			DynamicPasswordNetClient.ReceiveJsonDelegate receiveGetMySubscribeOrderResult = (DorvaLiaJObject jObject) => {
				var t = new GetMySubscribeOrderResult();
				if (t.load(jObject) && t.requestId == getMySubscribeOrder.requestId) {
					callTimeOut?.Cancel();
					try { callBack?.Invoke(t, null); } catch (Exception e) { callBack?.Invoke(null, e); }
					return NetEventDelegateReturnB.MatchRemove;
				}
				return NetEventDelegateReturnB.NotMatch;
			};
			CatNet.Current.OnReceiveJson.Add(receiveGetMySubscribeOrderResult);
			if (timeOut != null) {
				// The timer's callback belongs to this call only. It removes
				// receiveGetMySubscribeOrderResult and leaves any listener registered by another
				// GetMySubscribeOrder call in place.
				_getMySubscribeOrderTimeOut = callTimeOut = new TimeOut(timeOut.Time, () => {
					CatNet.Current.OnReceiveJson.Remove(receiveGetMySubscribeOrderResult);
					timeOut.Callback?.Invoke();
				});
				_getMySubscribeOrderTimeOut.Start();
			}
			// If Send throws, the listener is already registered and any timer is already running.
			// The timer still fires later and removes the listener.
			CatNet.Current.Send(getMySubscribeOrder);
		}
	}
}
