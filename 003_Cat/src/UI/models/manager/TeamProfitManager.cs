/*
 * Requests the member's team and income data over CatNet through one singleton that keeps a
 * separate timer field per request type. For each type, three convenience overloads forward to a
 * four-argument form. That form fills a missing request id, registers a reply listener keyed on
 * that id, optionally starts a timer that unregisters the listener on expiry, and then sends the
 * request. A matching reply cancels that call's timer and passes the result to the callback.
 */
using Assets.DorvaLia.json;
using Cat.Lib;
using Cat.Lib.socket;
using System;

namespace Cat.UI.models.manager
{
	/// <summary>
	/// Requests team and income figures. Each request keeps its own timer.
	/// </summary>
	internal class TeamProfitManager : BaseManager
	{
		private static TeamProfitManager _staticCurrent;
		private Action<_protocol.app.member.GetMyTeam, _protocol.app.member.GetMyTeamResult> _getMyTeamExtra;
		private TimeOut _getMyTeamTimeOut;
		private Action<_protocol.app.member.GetMyIncome, _protocol.app.member.GetMyIncomeResult> _getMyIncomeExtra;
		private TimeOut _getMyIncomeTimeOut;

		/// <summary>
		/// Shared instance.
		/// </summary>

		public static TeamProfitManager CurrentManager
		{
			// Created on first read; the private constructor makes this property the only source
			// of instances.
			get { return _staticCurrent ?? (_staticCurrent = new TeamProfitManager()); }
		}

		private TeamProfitManager()
		{
		}

		private void GetMyTeam(_protocol.app.member.GetMyTeam getMyTeam, _protocol.app.member.GetMyTeamResult getMyTeamResult)
		{
			_ = getMyTeamResult.successful;
		}

		public Action<_protocol.app.member.GetMyTeam, _protocol.app.member.GetMyTeamResult> GetMyTeamExtra
		{
			// Caches a delegate bound to the private two-argument GetMyTeam, so every read returns
			// the same delegate.
			get { return _getMyTeamExtra ?? (_getMyTeamExtra = GetMyTeam); }
		}

		public void GetMyTeam(_protocol.app.member.GetMyTeam getMyTeam, Action<_protocol.app.member.GetMyTeamResult> callBack)
		{
			// Uses CatNet.DefaultTimeOut with a callback that only logs; unregistering the
			// listener on expiry is done by the timer built in the four-argument overload.
			GetMyTeam(getMyTeam, callBack, new TimeOut(CatNet.DefaultTimeOut, () =>
			{
				Debug.Log("发送" + getMyTeam?.ToString() + "\n超时！");
			}));
		}

		public void GetMyTeam(_protocol.app.member.GetMyTeam getMyTeam, Action<_protocol.app.member.GetMyTeamResult, Exception> callBack)
		{
			GetMyTeam(getMyTeam, callBack, new TimeOut(CatNet.DefaultTimeOut, () =>
			{
				Debug.Log("发送" + getMyTeam?.ToString() + "\n超时！");
			}));
		}

		public void GetMyTeam(_protocol.app.member.GetMyTeam getMyTeam, Action<_protocol.app.member.GetMyTeamResult> callBack, TimeOut timeOut)
		{
			// An exception passed by the inner call is logged, and the result-only callBack then
			// runs with that call's null result.
			GetMyTeam(getMyTeam, (_protocol.app.member.GetMyTeamResult result, Exception exception) =>
			{
				if (exception != null)
					Debug.AsLog.Log(exception);

				callBack?.Invoke(result);
			}, timeOut);
		}

		public void GetMyTeam(_protocol.app.member.GetMyTeam getMyTeam, Action<_protocol.app.member.GetMyTeamResult, Exception> callBack, TimeOut timeOut)
		{
			if (IsStringNull(getMyTeam.requestId))
				getMyTeam.requestId = CatNet.NewNextRequestId;

			// Each team request keeps its own timer; the field holds the latest one.
			_getMyTeamTimeOut = null;
			TimeOut requestTimeOut = null;

			// Wait for the matching reply.

			DynamicPasswordNetClient.ReceiveJsonDelegate receiveResult = (DorvaLiaJObject jObject) =>
			{
				_protocol.app.member.GetMyTeamResult result = new _protocol.app.member.GetMyTeamResult();

				// Messages that fail to load or carry another requestId return NotMatch, which
				// leaves the listener waiting for its own reply.
				if (result.load(jObject) && result.requestId == getMyTeam.requestId)
				{
					// The lambda reads requestTimeOut when the reply arrives, so it sees the timer
					// assigned below; cancelling it keeps the expiry from removing the listener or
					// running the timeout callback.
					requestTimeOut?.Cancel();

					try
					{
						// A throwing callBack is called once more, with a null result and the
						// exception it raised.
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
				// Only Time and Callback come from the caller's TimeOut; the new timer is the one
				// started, and it removes the listener before running that callback.
				requestTimeOut = _getMyTeamTimeOut = new TimeOut(timeOut.Time, () =>
				{
					CatNet.Current.OnReceiveJson.Remove(receiveResult);
					timeOut.Callback?.Invoke();
				});
				_getMyTeamTimeOut.Start();
			}

			CatNet.Current.Send(getMyTeam);
		}

		private void GetMyIncome(_protocol.app.member.GetMyIncome getMyIncome, _protocol.app.member.GetMyIncomeResult getMyIncomeResult)
		{
			_ = getMyIncomeResult.successful;
		}

		public Action<_protocol.app.member.GetMyIncome, _protocol.app.member.GetMyIncomeResult> GetMyIncomeExtra
		{
			// Same lazy caching, bound to the private two-argument GetMyIncome.
			get { return _getMyIncomeExtra ?? (_getMyIncomeExtra = GetMyIncome); }
		}

		public void GetMyIncome(_protocol.app.member.GetMyIncome getMyIncome, Action<_protocol.app.member.GetMyIncomeResult> callBack)
		{
			GetMyIncome(getMyIncome, callBack, new TimeOut(CatNet.DefaultTimeOut, () =>
			{
				Debug.Log("发送" + getMyIncome?.ToString() + "\n超时！");
			}));
		}

		public void GetMyIncome(_protocol.app.member.GetMyIncome getMyIncome, Action<_protocol.app.member.GetMyIncomeResult, Exception> callBack)
		{
			GetMyIncome(getMyIncome, callBack, new TimeOut(CatNet.DefaultTimeOut, () =>
			{
				Debug.Log("发送" + getMyIncome?.ToString() + "\n超时！");
			}));
		}

		public void GetMyIncome(_protocol.app.member.GetMyIncome getMyIncome, Action<_protocol.app.member.GetMyIncomeResult> callBack, TimeOut timeOut)
		{
			GetMyIncome(getMyIncome, (_protocol.app.member.GetMyIncomeResult result, Exception exception) =>
			{
				if (exception != null)
					Debug.AsLog.Log(exception);

				callBack?.Invoke(result);
			}, timeOut);
		}

		public void GetMyIncome(_protocol.app.member.GetMyIncome getMyIncome, Action<_protocol.app.member.GetMyIncomeResult, Exception> callBack, TimeOut timeOut)
		{
			// The income path mirrors GetMyTeam: a missing id is filled because replies are
			// matched on requestId, while a caller-supplied id is kept.
			if (IsStringNull(getMyIncome.requestId))
				getMyIncome.requestId = CatNet.NewNextRequestId;

			// Each income request keeps its own timer; the field holds the latest one.
			_getMyIncomeTimeOut = null;
			TimeOut requestTimeOut = null;

			// Wait for the matching reply.

			DynamicPasswordNetClient.ReceiveJsonDelegate receiveResult = (DorvaLiaJObject jObject) =>
			{
				_protocol.app.member.GetMyIncomeResult result = new _protocol.app.member.GetMyIncomeResult();

				if (result.load(jObject) && result.requestId == getMyIncome.requestId)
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

			// With a null timeOut no timer is created, so the listener remains until a reply with
			// this id arrives.
			if (timeOut != null)
			{
				requestTimeOut = _getMyIncomeTimeOut = new TimeOut(timeOut.Time, () =>
				{
					CatNet.Current.OnReceiveJson.Remove(receiveResult);
					timeOut.Callback?.Invoke();
				});
				_getMyIncomeTimeOut.Start();
			}

			CatNet.Current.Send(getMyIncome);
		}
	}
}
