/*
 * Loads service-centre entries, system notices and the newest app version from the server over
 * CatNet. Every request carries a request id and registers a listener on
 * CatNet.Current.OnReceiveJson that matches replies by that id, and the request is sent only after
 * its listener is in place. GetMessageInfoList writes its results into the shared Market, and
 * GetVersionInfo writes into the model of CheckVersion.CurrentPage. The GetAppSystemNotice and
 * NewestData families follow a callback-plus-timer pattern in which the shorter overloads forward
 * to a four-argument form.
 */
using Assets.DorvaLia.json;
using Cat.Lib;
using Cat.Lib.socket;
using Cat.UI.models.catMarket;
using Cat.UI.Pages.main;
using Cat.UI.Pages.service;
using System;
using System.Collections.ObjectModel;

namespace Cat.UI.models.manager
{
	internal class ServiceManager : BaseManager
	{
		private static ServiceManager _staticCurrent;
		private Action<_protocol.app.systemNotice.GetAppSystemNotice, _protocol.app.systemNotice.GetAppSystemNoticeResult> _getAppSystemNoticeExtra;
		private TimeOut _getAppSystemNoticeTimeOut;
		private Action<_protocol.app.edition.NewestData, _protocol.app.edition.NewestDataResult> _newestDataExtra;
		private TimeOut _newestDataTimeOut;

		/// <summary>
		/// Shared instance.
		/// </summary>

		public static ServiceManager CurrentManager
		{
			// Created on first read; the constructor is private, so this property is the only way
			// to get an instance.
			get { return _staticCurrent ?? (_staticCurrent = new ServiceManager()); }
		}

		private ServiceManager()
		{
		}

		/// <summary>
		/// Load the service centre entries.
		/// </summary>

		public void GetServiceInfoList(bool isNext, Action<bool, string, ObservableCollection<Pages.service.PageItem>> callback)
		{
			Debug.Log("加载服务内容列表");

			_protocol.app.prompt.GetServerCenter center = new _protocol.app.prompt.GetServerCenter();
			center.requestId = CatNet.NewNextRequestId;

			CatNet.Current.OnReceiveJson.Add(new DynamicPasswordNetClient.ReceiveJsonDelegate((DorvaLiaJObject data) =>
			{
				_protocol.app.prompt.GetServerCenterResult result = new _protocol.app.prompt.GetServerCenterResult();

				// Only a successful reply with this id matches. A failed reply returns NotMatch,
				// so the listener stays registered and callback is not invoked, which is why
				// callback's first argument is true whenever it runs.
				if (result.load(data) && result.requestId == center.requestId && result.successful)
				{
					ObservableCollection<Pages.service.PageItem> dataRecordList = new ObservableCollection<Pages.service.PageItem>();

					// A null list still yields an empty collection, so callback never receives
					// null as its third argument.
					if (result.list != null)
					{
						result.list.ForEach((_protocol.pojo.Prompt prompt) =>
						{
							dataRecordList.Add(new Pages.service.PageItem(prompt.title, prompt.content));
						});
					}

					callback?.Invoke(result.successful, result.failMsg, dataRecordList);
					return NetEventDelegateReturnB.MatchRemove;
				}

				return NetEventDelegateReturnB.NotMatch;
			}));

			CatNet.Current.Send(center);
		}

		/// <summary>
		/// Load the system notices into the market.
		/// </summary>

		public void GetMessageInfoList(Action callback)
		{
			_protocol.app.systemNotice.GetAppSystemNotice notice = new _protocol.app.systemNotice.GetAppSystemNotice();
			notice.requestId = CatNet.NewNextRequestId;

			// No timer is armed here, so if no reply with this id arrives, the listener stays
			// registered.
			CatNet.Current.OnReceiveJson.Add(new DynamicPasswordNetClient.ReceiveJsonDelegate((DorvaLiaJObject data) =>
			{
				_protocol.app.systemNotice.GetAppSystemNoticeResult result = new _protocol.app.systemNotice.GetAppSystemNoticeResult();

				if (result.load(data) && result.requestId == notice.requestId)
				{
					Debug.Log("result.successful = " + result.successful.ToString());

					if (result.successful)
					{
						Debug.Log("result.successful");
						// A fresh collection replaces the old one before filling. MessagePageItems
						// therefore raises one property change while the list is empty, and later
						// entries arrive as collection-change notifications; a null
						// systemNoticeList leaves the market with an empty list.
						Market.Current.MessagePageItems = new ObservableCollection<MessagePageItem>();
						Debug.Log("成功从服务器接收到消息中心信息");

						if (result.systemNoticeList != null)
						{
							Debug.Log("消息中心列表不为空！");

							result.systemNoticeList.ForEach((_protocol.pojo.SystemNotice item) =>
							{
								Debug.Log("getAppSystemNoticeResult.systemNoticeList.ForEach");

								MessagePageItem pageItem = new MessagePageItem();
								pageItem.Title = item.noticeTitle;

								// sendTime is read as Unix milliseconds and shown in local time:
								// for example, 0 is 1970-01-01 00:00:00 UTC, which in a UTC+8 zone
								// formats as 1970-01-01 08:00:00.
								DateTime sendTime = DateTimeOffset.FromUnixTimeMilliseconds(item.sendTime).LocalDateTime;
								pageItem.DateTime = sendTime.ToString("yyyy-MM-dd HH:mm:ss");
								Debug.Log("pageItem.DateTime = " + pageItem.DateTime);

								pageItem.Contents = item.noticeContent;
								Market.Current.MessagePageItems.Add(pageItem);
							});
						}

						callback?.Invoke();
						return NetEventDelegateReturnB.MatchRemove;
					}

					// A failed reply is logged and removes the listener, and the callback is not
					// invoked.
					Debug.Log(result.failMsg);
					return NetEventDelegateReturnB.MatchRemove;
				}

				return NetEventDelegateReturnB.NotMatch;
			}));

			CatNet.Current.Send(notice);
		}

		/// <summary>
		/// Fetch the newest app version.
		/// </summary>

		public void GetVersionInfo(Action callback)
		{
			Debug.Log("发送了版本比对");

			_protocol.app.edition.NewestData newest = new _protocol.app.edition.NewestData();
			newest.requestId = CatNet.NewNextRequestId;

			CatNet.Current.OnReceiveJson.Add(new DynamicPasswordNetClient.ReceiveJsonDelegate((DorvaLiaJObject data) =>
			{
				Debug.Log("收到了版本比对");

				_protocol.app.edition.NewestDataResult result = new _protocol.app.edition.NewestDataResult();

				// A reply with this id matches whether or not it succeeded. On success, the
				// edition code, content and download URL are copied into the CheckVersion page
				// model before callback runs; on failure, callback is skipped.
				if (result.load(data) && newest.requestId == result.requestId)
				{
					Debug.Log("result.load(data) && newest.requestId == result.requestId");

					if (result.successful)
					{
						Debug.Log("result.successful");
						CheckVersion.CurrentPage.Model.Version = result.edition.editionCode;
						CheckVersion.CurrentPage.Model.Content = result.edition.content;
						CheckVersion.CurrentPage.Model.DownloadUrl = result.edition.downloadUrl;
						callback?.Invoke();
					}

					return NetEventDelegateReturnB.MatchRemove;
				}

				return NetEventDelegateReturnB.NotMatch;
			}));

			CatNet.Current.Send(newest);
		}

		private void GetAppSystemNotice(_protocol.app.systemNotice.GetAppSystemNotice getAppSystemNotice, _protocol.app.systemNotice.GetAppSystemNoticeResult getAppSystemNoticeResult)
		{
			_ = getAppSystemNoticeResult.successful;
		}

		public Action<_protocol.app.systemNotice.GetAppSystemNotice, _protocol.app.systemNotice.GetAppSystemNoticeResult> GetAppSystemNoticeExtra
		{
			// Builds one delegate bound to the private two-argument GetAppSystemNotice on first
			// read and returns that same instance afterwards.
			get { return _getAppSystemNoticeExtra ?? (_getAppSystemNoticeExtra = GetAppSystemNotice); }
		}

		public void GetAppSystemNotice(_protocol.app.systemNotice.GetAppSystemNotice getAppSystemNotice, Action<_protocol.app.systemNotice.GetAppSystemNoticeResult> callBack)
		{
			// The default timer lasts CatNet.DefaultTimeOut and its callback only logs; removing
			// the listener on expiry is done by the wrapping timer in the four-argument overload.
			GetAppSystemNotice(getAppSystemNotice, callBack, new TimeOut(CatNet.DefaultTimeOut, () =>
			{
				Debug.Log("发送" + getAppSystemNotice?.ToString() + "\n超时！");
			}));
		}

		public void GetAppSystemNotice(_protocol.app.systemNotice.GetAppSystemNotice getAppSystemNotice, Action<_protocol.app.systemNotice.GetAppSystemNoticeResult, Exception> callBack)
		{
			GetAppSystemNotice(getAppSystemNotice, callBack, new TimeOut(CatNet.DefaultTimeOut, () =>
			{
				Debug.Log("发送" + getAppSystemNotice?.ToString() + "\n超时！");
			}));
		}

		public void GetAppSystemNotice(_protocol.app.systemNotice.GetAppSystemNotice getAppSystemNotice, Action<_protocol.app.systemNotice.GetAppSystemNoticeResult> callBack, TimeOut timeOut)
		{
			// Adapts a result-only callback: an exception from the inner call is logged, then
			// callBack runs with the null result that came with it.
			GetAppSystemNotice(getAppSystemNotice, (_protocol.app.systemNotice.GetAppSystemNoticeResult result, Exception exception) =>
			{
				if (exception != null)
					Debug.AsLog.Log(exception);

				callBack?.Invoke(result);
			}, timeOut);
		}

		public void GetAppSystemNotice(_protocol.app.systemNotice.GetAppSystemNotice getAppSystemNotice, Action<_protocol.app.systemNotice.GetAppSystemNoticeResult, Exception> callBack, TimeOut timeOut)
		{
			// Replies are matched on requestId, so a missing id is filled from the request counter
			// while a caller-supplied id is kept.
			if (IsStringNull(getAppSystemNotice.requestId))
				getAppSystemNotice.requestId = CatNet.NewNextRequestId;

			// A new call leaves the previous notice timer running.
			_getAppSystemNoticeTimeOut = null;
			TimeOut requestTimeOut = null;

			// Wait for the matching reply.

			DynamicPasswordNetClient.ReceiveJsonDelegate receiveResult = (DorvaLiaJObject jObject) =>
			{
				_protocol.app.systemNotice.GetAppSystemNoticeResult result = new _protocol.app.systemNotice.GetAppSystemNoticeResult();

				if (result.load(jObject) && result.requestId == getAppSystemNotice.requestId)
				{
					// requestTimeOut is captured by reference and set below before the request is
					// sent, so a matching reply stops the timer, and its expiry can no longer
					// unregister the listener or fire the timeout callback.
					requestTimeOut?.Cancel();

					try
					{
						// Should callBack throw, it is invoked again with a null result and the
						// caught exception.
						callBack?.Invoke(result, null);
					}
					catch (Exception e)
					{
						callBack?.Invoke(null, e);
					}

					return NetEventDelegateReturnB.MatchRemove;
				}

				return NetEventDelegateReturnB.NotMatch;
			};

			CatNet.Current.OnReceiveJson.Add(receiveResult);

			// With a null timeOut no timer exists, and the listener stays until a matching reply
			// arrives.
			if (timeOut != null)
			{
				// Only Time and Callback come from the caller's TimeOut; this wrapper is what gets
				// started, and on expiry it removes the listener before running the caller's
				// callback, so a late reply no longer matches.
				_getAppSystemNoticeTimeOut = requestTimeOut = new TimeOut(timeOut.Time, () =>
				{
					CatNet.Current.OnReceiveJson.Remove(receiveResult);
					timeOut.Callback?.Invoke();
				});
				_getAppSystemNoticeTimeOut.Start();
			}

			CatNet.Current.Send(getAppSystemNotice);
		}

		private void NewestData(_protocol.app.edition.NewestData newestData, _protocol.app.edition.NewestDataResult newestDataResult)
		{
			_ = newestDataResult.successful;
		}

		public Action<_protocol.app.edition.NewestData, _protocol.app.edition.NewestDataResult> NewestDataExtra
		{
			// Same lazy caching as GetAppSystemNoticeExtra, bound to the private two-argument
			// NewestData.
			get { return _newestDataExtra ?? (_newestDataExtra = NewestData); }
		}

		public void NewestData(_protocol.app.edition.NewestData newestData, Action<_protocol.app.edition.NewestDataResult> callBack)
		{
			NewestData(newestData, callBack, new TimeOut(CatNet.DefaultTimeOut, () =>
			{
				Debug.Log("发送" + newestData?.ToString() + "\n超时！");
			}));
		}

		public void NewestData(_protocol.app.edition.NewestData newestData, Action<_protocol.app.edition.NewestDataResult, Exception> callBack)
		{
			NewestData(newestData, callBack, new TimeOut(CatNet.DefaultTimeOut, () =>
			{
				Debug.Log("发送" + newestData?.ToString() + "\n超时！");
			}));
		}

		public void NewestData(_protocol.app.edition.NewestData newestData, Action<_protocol.app.edition.NewestDataResult> callBack, TimeOut timeOut)
		{
			NewestData(newestData, (_protocol.app.edition.NewestDataResult result, Exception exception) =>
			{
				if (exception != null)
					Debug.AsLog.Log(exception);

				callBack?.Invoke(result);
			}, timeOut);
		}

		public void NewestData(_protocol.app.edition.NewestData newestData, Action<_protocol.app.edition.NewestDataResult, Exception> callBack, TimeOut timeOut)
		{
			// The version path mirrors GetAppSystemNotice: fill the id if it is missing, register
			// the listener, arm the optional timer, then send.
			if (IsStringNull(newestData.requestId))
				newestData.requestId = CatNet.NewNextRequestId;

			// A new call leaves the previous version timer running.
			_newestDataTimeOut = null;
			TimeOut requestTimeOut = null;

			// Wait for the matching reply.

			DynamicPasswordNetClient.ReceiveJsonDelegate receiveResult = (DorvaLiaJObject jObject) =>
			{
				_protocol.app.edition.NewestDataResult result = new _protocol.app.edition.NewestDataResult();

				if (result.load(jObject) && result.requestId == newestData.requestId)
				{
					requestTimeOut?.Cancel();

					try
					{
						callBack?.Invoke(result, null);
					}
					catch (Exception e)
					{
						callBack?.Invoke(null, e);
					}

					return NetEventDelegateReturnB.MatchRemove;
				}

				return NetEventDelegateReturnB.NotMatch;
			};

			CatNet.Current.OnReceiveJson.Add(receiveResult);

			if (timeOut != null)
			{
				// On expiry the listener is unregistered first, so a reply after the deadline is
				// ignored, and then the caller's callback runs.
				_newestDataTimeOut = requestTimeOut = new TimeOut(timeOut.Time, () =>
				{
					CatNet.Current.OnReceiveJson.Remove(receiveResult);
					timeOut.Callback?.Invoke();
				});
				_newestDataTimeOut.Start();
			}

			CatNet.Current.Send(newestData);
		}
	}
}
