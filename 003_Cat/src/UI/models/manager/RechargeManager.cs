/*
 * Sends recharge-panel requests over CatNet and passes the reply to a callback. The shorter
 * overloads all forward to the four-argument form: the two-argument ones add a default timer that
 * only logs, and the result-only one wraps the callback so any exception is logged. The final form
 * makes sure the request has an id and registers a listener that matches replies by that id. It
 * then optionally starts a timer that unregisters the listener on expiry, and sends the request
 * last.
 */
using Assets.DorvaLia.json;
using Cat.Lib;
using Cat.Lib.socket;
using System;

namespace Cat.UI.models.manager
{
	internal class RechargeManager : BaseModel
	{
		private static RechargeManager _staticCurrent;
		private Action<_protocol.app.prompt.GetRechargePanel, _protocol.app.prompt.GetRechargePanelResult> _getRechargePanelExtra;
		private TimeOut _getRechargePanelTimeOut;

		/// <summary>
		/// Shared instance.
		/// </summary>

		public static RechargeManager CurrentManager
		{
			// Created on first read; the constructor is public, so other instances can still
			// exist.
			get { return _staticCurrent ?? (_staticCurrent = new RechargeManager()); }
		}

		public RechargeManager()
		{
		}

		private void GetRechargePanel(_protocol.app.prompt.GetRechargePanel getRechargePanel, _protocol.app.prompt.GetRechargePanelResult getRechargePanelResult)
		{
			_ = getRechargePanelResult.successful;
		}

		public Action<_protocol.app.prompt.GetRechargePanel, _protocol.app.prompt.GetRechargePanelResult> GetRechargePanelExtra
		{
			// Builds one delegate bound to the private two-argument overload on first read, so
			// every later read returns that same delegate.
			get { return _getRechargePanelExtra ?? (_getRechargePanelExtra = GetRechargePanel); }
		}

		public void GetRechargePanel(_protocol.app.prompt.GetRechargePanel getRechargePanel, Action<_protocol.app.prompt.GetRechargePanelResult> callBack)
		{
			GetRechargePanel(getRechargePanel, callBack, new TimeOut(CatNet.DefaultTimeOut, () =>
			{
				Debug.Log("发送" + getRechargePanel?.ToString() + "\n超时！");
			}));
		}

		public void GetRechargePanel(_protocol.app.prompt.GetRechargePanel getRechargePanel, Action<_protocol.app.prompt.GetRechargePanelResult, Exception> callBack)
		{
			GetRechargePanel(getRechargePanel, callBack, new TimeOut(CatNet.DefaultTimeOut, () =>
			{
				Debug.Log("发送" + getRechargePanel?.ToString() + "\n超时！");
			}));
		}

		public void GetRechargePanel(_protocol.app.prompt.GetRechargePanel getRechargePanel, Action<_protocol.app.prompt.GetRechargePanelResult> callBack, TimeOut timeOut)
		{
			// If the inner call reports an exception, it is logged and callBack still runs, with
			// the null result that came with it.
			GetRechargePanel(getRechargePanel, (_protocol.app.prompt.GetRechargePanelResult result, Exception exception) =>
			{
				if (exception != null)
					Debug.AsLog.Log(exception);

				callBack?.Invoke(result);
			}, timeOut);
		}

		public void GetRechargePanel(_protocol.app.prompt.GetRechargePanel getRechargePanel, Action<_protocol.app.prompt.GetRechargePanelResult, Exception> callBack, TimeOut timeOut)
		{
			// A caller-supplied id is kept and only a missing one is filled, because replies are
			// matched on requestId.
			if (IsStringNull(getRechargePanel.requestId))
				getRechargePanel.requestId = CatNet.NewNextRequestId;

			// Each call keeps its own timer; the field only holds the timer of the latest call.
			TimeOut requestTimeOut = null;
			_getRechargePanelTimeOut = null;

			// Wait for the matching reply.

			DynamicPasswordNetClient.ReceiveJsonDelegate receiveResult = (DorvaLiaJObject jObject) =>
			{
				_protocol.app.prompt.GetRechargePanelResult result = new _protocol.app.prompt.GetRechargePanelResult();

				if (result.load(jObject) && result.requestId == getRechargePanel.requestId)
				{
					// The lambda reads requestTimeOut when the reply arrives, so it sees the timer
					// assigned below; cancelling it keeps the expiry from removing the listener or
					// firing the timeout callback.
					requestTimeOut?.Cancel();

					try
					{
						// If callBack throws here, it is invoked a second time with a null result
						// and the caught exception.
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
				// Only Time and Callback are taken from the caller's TimeOut; this new timer is
				// the one started, and on expiry it drops the listener first so a late reply is
				// ignored.
				_getRechargePanelTimeOut = new TimeOut(timeOut.Time, () =>
				{
					CatNet.Current.OnReceiveJson.Remove(receiveResult);
					timeOut.Callback?.Invoke();
				});
				requestTimeOut = _getRechargePanelTimeOut;
				_getRechargePanelTimeOut.Start();
			}

			CatNet.Current.Send(getRechargePanel);
		}
	}
}
