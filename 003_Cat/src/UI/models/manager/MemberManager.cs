/*
 * Sends member-account requests over Lib.CatNet.Current and turns each reply into a callback.
 * Every request gets a requestId and a JSON handler in OnReceiveJson that waits for a result with
 * the same requestId. An optional timer removes that handler and runs a timeout action if no reply
 * comes first. Each request kind has four overloads: two supply Lib.CatNet.DefaultTimeOut with a
 * timeout action that only logs, one adapts a result-only callback, and one does the real send.
 * The shared instance's constructor also adds two permanent routes for kick and account-ban
 * pushes, which wipe the login state held in Member.Current and send the UI back to the login
 * page.
 */
using System;

namespace Cat.UI.models.manager
{
	internal class MemberManager : BaseManager
	{
		/// <summary>
		/// Backing field for CurrentManager; it stays null until that property is first read.
		/// </summary>
		static MemberManager _staticCurrent;
		public static MemberManager CurrentManager
		{
			// Creates the instance on first read and returns the same one after that. The
			// constructor is public, so any other new MemberManager() adds its own pair of notice
			// routes as well.
			get{ return _staticCurrent ?? (_staticCurrent = new MemberManager()); }
		}

		/// <summary>
		/// Each constructed instance adds the kick-notice and ban-notice routes to
		/// Lib.CatNet.Current.OnReceiveJson. Their handlers return Match, and nothing here removes
		/// them, so they stay registered.
		/// </summary>
		public MemberManager()
		{
			NoticeKickMemberInfo();
			NoticeAppMembersStatus();
		}

		void RegisterMemberInfo(_protocol.app.member.RegisterMemberInfo registerMemberInfo
			, _protocol.app.member.RegisterMemberInfoResult registerMemberInfoResult)
		{
			// The result's successful flag is read into a local and nothing else is done with it;
			// RegisterMemberInfoExtra hands out a delegate to this method.
			var successful = registerMemberInfoResult.successful;
		}
		Action<_protocol.app.member.RegisterMemberInfo, _protocol.app.member.RegisterMemberInfoResult> _registerMemberInfoExtra;
		public Action<_protocol.app.member.RegisterMemberInfo, _protocol.app.member.RegisterMemberInfoResult> RegisterMemberInfoExtra
		{
			// The delegate is created on first read and cached in _registerMemberInfoExtra, so
			// every later read returns that same delegate instance.
			get{ return _registerMemberInfoExtra ?? (_registerMemberInfoExtra = RegisterMemberInfo); }
		}

		/// <summary>
		/// Result-only callback with the default timeout. On expiry only the log line runs, so
		/// callBack is never invoked for a request that gets no reply.
		/// </summary>
		public void RegisterMemberInfo(_protocol.app.member.RegisterMemberInfo registerMemberInfo
			, Action<_protocol.app.member.RegisterMemberInfoResult> callBack)
		{
			RegisterMemberInfo(registerMemberInfo, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				// Logs a timeout message that names the request through its string form.
				Lib.Debug.Log("发送" + registerMemberInfo + "\n超时！");
			}));
		}

		/// <summary>
		/// Same default timeout, but the callback also gets an exception slot. That slot is
		/// non-null only when the first invocation of callBack on a real result threw, as traced in
		/// the core overload.
		/// </summary>
		public void RegisterMemberInfo(_protocol.app.member.RegisterMemberInfo registerMemberInfo
			, Action<_protocol.app.member.RegisterMemberInfoResult, Exception> callBack)
		{
			RegisterMemberInfo(registerMemberInfo, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + registerMemberInfo + "\n超时！");
			}));
		}

		public void RegisterMemberInfo(_protocol.app.member.RegisterMemberInfo registerMemberInfo
			, Action<_protocol.app.member.RegisterMemberInfoResult> callBack, Lib.TimeOut timeOut)
		{
			// Adapts a result-only callback to the two-argument core. If callBack throws on a real
			// result, the core calls this adapter again with (null, e), which logs e and then
			// calls callBack(null). callBack must therefore accept a null result.
			RegisterMemberInfo(registerMemberInfo, (registerMemberInfoResult, exception) =>
			{
				if (exception != null)
				{
					Lib.Debug.AsLog.Log(exception);
				}

				callBack?.Invoke(registerMemberInfoResult);
			}, timeOut);

		}

		/// <summary>
		/// Holds the timer of the most recent RegisterMemberInfo send. It is replaced on each send
		/// and is only read to start that timer.
		/// </summary>
		Lib.TimeOut _registerMemberInfoTimeOut;
		/// <summary>
		/// Core send, in this order: assign requestId, forget the previous timer of this kind,
		/// register the reply handler, start a new timer, then send. The passed TimeOut supplies
		/// only Time and Callback and is never started itself.
		/// </summary>
		public void RegisterMemberInfo(_protocol.app.member.RegisterMemberInfo registerMemberInfo
			, Action<_protocol.app.member.RegisterMemberInfoResult, Exception> callBack, Lib.TimeOut timeOut)
		{
			// A requestId that is already set is kept. Only when IsStringNull reports it missing
			// does it get a fresh Lib.CatNet.NewNextRequestId, so resending the same object reuses
			// its id.
			if (IsStringNull(registerMemberInfo.requestId))
			{
				registerMemberInfo.requestId = Lib.CatNet.NewNextRequestId;
			}

			// Each request keeps its own timer. Sending again before the earlier reply leaves the
			// earlier timer running, so the earlier handler is still removed on expiry.
			_registerMemberInfoTimeOut = null;
			// Declared as null before the handler so the handler can capture it. It is assigned
			// further down, before Send, and stays null when timeOut is null, which makes the
			// Cancel call a no-op.
			Lib.TimeOut registerMemberInfoTimeOut = null;
			// This handler runs for incoming JSON until it is removed. It reads
			// registerMemberInfo.requestId when each message arrives, not at registration, so
			// changing requestId on the request object after sending changes which reply matches.
			Lib.socket.DynamicPasswordNetClient.ReceiveJsonDelegate receiveRegisterMemberInfoResult = jObject =>
			{
				var registerMemberInfoResult = new _protocol.app.member.RegisterMemberInfoResult();
				// Both tests must pass: load must accept the JSON as this result type, and its
				// requestId must equal the request's. Example: sends with ids A and B each add a
				// handler; a reply carrying B returns NotMatch in A's handler and matches only in
				// B's.
				if (registerMemberInfoResult.load(jObject) && registerMemberInfoResult.requestId == registerMemberInfo.requestId)
				{
					// The handler cancels its own captured timer first, so the timeout action
					// cannot run after a reply has been delivered.
					registerMemberInfoTimeOut?.Cancel();
					try
					{
						callBack?.Invoke(registerMemberInfoResult, null);
					}
					catch (Exception e)
					{
						// If callBack throws on the real result, it is called a second time with a
						// null result and the exception. An exception from that second call is not
						// caught here and propagates out of the handler.
						callBack?.Invoke(null, e);
					}
					// A matched reply returns MatchRemove, whereas the notice routes return Match
					// and stay. NotMatch leaves this handler waiting for later messages.
					return Lib.socket.NetEventDelegateReturnB.MatchRemove;
				}
				return Lib.socket.NetEventDelegateReturnB.NotMatch;
			};
			// The handler is added before Send so that a reply arriving at once still finds it.
			Lib.CatNet.Current.OnReceiveJson.Add(receiveRegisterMemberInfoResult);
			// With a null timeOut no timer exists, and the handler stays in OnReceiveJson until a
			// matching reply arrives.
			if (timeOut != null)
			{
				_registerMemberInfoTimeOut = registerMemberInfoTimeOut = new Lib.TimeOut(timeOut.Time, () =>
				{
					// On expiry the handler is removed first, so a late reply is no longer
					// delivered; then the caller's timeout action runs.
					Lib.CatNet.Current.OnReceiveJson.Remove(receiveRegisterMemberInfoResult);
					timeOut.Callback?.Invoke();
				});
				_registerMemberInfoTimeOut.Start();
			}
			Lib.CatNet.Current.Send(registerMemberInfo);
		}

		void LoginMemberInfo(_protocol.app.member.LoginMemberInfo loginMemberInfo
			, _protocol.app.member.LoginMemberInfoResult loginMemberInfoResult)
		{
			// The result's successful flag is read into a local and nothing else is done with it;
			// LoginMemberInfoExtra returns a cached delegate to this method.
			var successful = loginMemberInfoResult.successful;
		}
		Action<_protocol.app.member.LoginMemberInfo, _protocol.app.member.LoginMemberInfoResult> _loginMemberInfoExtra;
		public Action<_protocol.app.member.LoginMemberInfo, _protocol.app.member.LoginMemberInfoResult> LoginMemberInfoExtra
		{
			get{ return _loginMemberInfoExtra ?? (_loginMemberInfoExtra = LoginMemberInfo); }
		}

		public void LoginMemberInfo(_protocol.app.member.LoginMemberInfo loginMemberInfo
			, Action<_protocol.app.member.LoginMemberInfoResult> callBack)
		{
			// Default-timeout overload for a result-only callback. It forwards through the adapter
			// overload, so on timeout the request is only logged and callBack is not called.
			LoginMemberInfo(loginMemberInfo, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + loginMemberInfo + "\n超时！");
			}));
		}

		public void LoginMemberInfo(_protocol.app.member.LoginMemberInfo loginMemberInfo
			, Action<_protocol.app.member.LoginMemberInfoResult, Exception> callBack)
		{
			LoginMemberInfo(loginMemberInfo, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + loginMemberInfo + "\n超时！");
			}));
		}

		public void LoginMemberInfo(_protocol.app.member.LoginMemberInfo loginMemberInfo
			, Action<_protocol.app.member.LoginMemberInfoResult> callBack, Lib.TimeOut timeOut)
		{
			// Any exception handed back by the core is logged, and callBack still runs, with a
			// null result in that case.
			LoginMemberInfo(loginMemberInfo, (loginMemberInfoResult, exception) =>
			{
				if (exception != null)
				{
					Lib.Debug.AsLog.Log(exception);
				}

				callBack?.Invoke(loginMemberInfoResult);
			}, timeOut);

		}

		/// <summary>
		/// Timer of the most recent LoginMemberInfo send.
		/// </summary>
		Lib.TimeOut _loginMemberInfoTimeOut;
		public void LoginMemberInfo(_protocol.app.member.LoginMemberInfo loginMemberInfo
			, Action<_protocol.app.member.LoginMemberInfoResult, Exception> callBack, Lib.TimeOut timeOut)
		{
			if (IsStringNull(loginMemberInfo.requestId))
			{
				loginMemberInfo.requestId = Lib.CatNet.NewNextRequestId;
			}

			// Cleared before the new timer is made, so with a null timeOut the field is left null
			// after this send.
			_loginMemberInfoTimeOut = null;
			Lib.TimeOut loginMemberInfoTimeOut = null;
			Lib.socket.DynamicPasswordNetClient.ReceiveJsonDelegate receiveLoginMemberInfoResult = jObject =>
			{
				var loginMemberInfoResult = new _protocol.app.member.LoginMemberInfoResult();
				// Only LoginMemberInfoResult JSON whose requestId equals loginMemberInfo.requestId
				// matches. Any other message, including results for other request kinds, returns
				// NotMatch and leaves this handler in place.
				if (loginMemberInfoResult.load(jObject) && loginMemberInfoResult.requestId == loginMemberInfo.requestId)
				{
					loginMemberInfoTimeOut?.Cancel();
					try
					{
						callBack?.Invoke(loginMemberInfoResult, null);
					}
					catch (Exception e)
					{
						callBack?.Invoke(null, e);
					}
					return Lib.socket.NetEventDelegateReturnB.MatchRemove;
				}
				return Lib.socket.NetEventDelegateReturnB.NotMatch;
			};
			Lib.CatNet.Current.OnReceiveJson.Add(receiveLoginMemberInfoResult);
			if (timeOut != null)
			{
				// The new TimeOut takes only Time from the caller's object; the caller's Callback
				// runs inside it, after the handler has been removed.
				_loginMemberInfoTimeOut = loginMemberInfoTimeOut = new Lib.TimeOut(timeOut.Time, () =>
				{
					Lib.CatNet.Current.OnReceiveJson.Remove(receiveLoginMemberInfoResult);
					timeOut.Callback?.Invoke();
				});
				_loginMemberInfoTimeOut.Start();
			}
			// Send comes last, after the handler is registered and the timer is started, in the
			// same order as RegisterMemberInfo.
			Lib.CatNet.Current.Send(loginMemberInfo);
		}

		void VerifiedMember(_protocol.app.member.VerifiedMember verifiedMember
			, _protocol.app.member.VerifiedMemberResult verifiedMemberResult)
		{
			// The successful flag is read into a local only; VerifiedMemberExtra returns a cached
			// delegate to this method.
			var successful = verifiedMemberResult.successful;
		}
		Action<_protocol.app.member.VerifiedMember, _protocol.app.member.VerifiedMemberResult> _verifiedMemberExtra;
		public Action<_protocol.app.member.VerifiedMember, _protocol.app.member.VerifiedMemberResult> VerifiedMemberExtra
		{
			get{ return _verifiedMemberExtra ?? (_verifiedMemberExtra = VerifiedMember); }
		}

		public void VerifiedMember(_protocol.app.member.VerifiedMember verifiedMember
			, Action<_protocol.app.member.VerifiedMemberResult> callBack)
		{
			// With the default timeout, the timeout action only logs and callBack is not invoked.
			VerifiedMember(verifiedMember, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + verifiedMember + "\n超时！");
			}));
		}

		public void VerifiedMember(_protocol.app.member.VerifiedMember verifiedMember
			, Action<_protocol.app.member.VerifiedMemberResult, Exception> callBack)
		{
			VerifiedMember(verifiedMember, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + verifiedMember + "\n超时！");
			}));
		}

		public void VerifiedMember(_protocol.app.member.VerifiedMember verifiedMember
			, Action<_protocol.app.member.VerifiedMemberResult> callBack, Lib.TimeOut timeOut)
		{
			// Wraps callBack so that an exception from the core is logged and callBack still runs,
			// with a null result in that case.
			VerifiedMember(verifiedMember, (verifiedMemberResult, exception) =>
			{
				if (exception != null)
				{
					Lib.Debug.AsLog.Log(exception);
				}

				callBack?.Invoke(verifiedMemberResult);
			}, timeOut);

		}

		/// <summary>
		/// Timer of the most recent VerifiedMember send.
		/// </summary>
		Lib.TimeOut _verifiedMemberTimeOut;
		public void VerifiedMember(_protocol.app.member.VerifiedMember verifiedMember
			, Action<_protocol.app.member.VerifiedMemberResult, Exception> callBack, Lib.TimeOut timeOut)
		{
			// A fresh Lib.CatNet.NewNextRequestId is assigned only when IsStringNull reports the
			// id missing; otherwise the caller's id is sent and matched.
			if (IsStringNull(verifiedMember.requestId))
			{
				verifiedMember.requestId = Lib.CatNet.NewNextRequestId;
			}

			_verifiedMemberTimeOut = null;
			Lib.TimeOut verifiedMemberTimeOut = null;
			Lib.socket.DynamicPasswordNetClient.ReceiveJsonDelegate receiveVerifiedMemberResult = jObject =>
			{
				var verifiedMemberResult = new _protocol.app.member.VerifiedMemberResult();
				// Matches VerifiedMemberResult replies by requestId. The first match cancels the
				// timer, delivers the result and ends this handler's wait through MatchRemove.
				if (verifiedMemberResult.load(jObject) && verifiedMemberResult.requestId == verifiedMember.requestId)
				{
					verifiedMemberTimeOut?.Cancel();
					try
					{
						callBack?.Invoke(verifiedMemberResult, null);
					}
					catch (Exception e)
					{
						callBack?.Invoke(null, e);
					}
					return Lib.socket.NetEventDelegateReturnB.MatchRemove;
				}
				return Lib.socket.NetEventDelegateReturnB.NotMatch;
			};
			Lib.CatNet.Current.OnReceiveJson.Add(receiveVerifiedMemberResult);
			if (timeOut != null)
			{
				// Example: with a timeOut built from Lib.CatNet.DefaultTimeOut and no reply in
				// that time, the handler is removed and the default overload's log line runs. A
				// reply arriving after that matches no handler.
				_verifiedMemberTimeOut = verifiedMemberTimeOut = new Lib.TimeOut(timeOut.Time, () =>
				{
					Lib.CatNet.Current.OnReceiveJson.Remove(receiveVerifiedMemberResult);
					timeOut.Callback?.Invoke();
				});
				_verifiedMemberTimeOut.Start();
			}
			Lib.CatNet.Current.Send(verifiedMember);
		}

		/// <summary>
		/// Sends without assigning a requestId, adding a handler or starting a timer, so no reply
		/// is awaited. It does not call ClearLoginInfo, and local login state is left as it is.
		/// </summary>
		public void LoginOut(_protocol.app.member.LoginOut loginOut)
		{
			Lib.CatNet.Current.Send(loginOut);
		}

		void UserAgreement(_protocol.app.member.UserAgreement userAgreement
			, _protocol.app.member.UserAgreementResult userAgreementResult)
		{
			// The successful flag is read into a local only; UserAgreementExtra returns a cached
			// delegate to this method.
			var successful = userAgreementResult.successful;
		}
		Action<_protocol.app.member.UserAgreement, _protocol.app.member.UserAgreementResult> _userAgreementExtra;
		public Action<_protocol.app.member.UserAgreement, _protocol.app.member.UserAgreementResult> UserAgreementExtra
		{
			get{ return _userAgreementExtra ?? (_userAgreementExtra = UserAgreement); }
		}

		public void UserAgreement(_protocol.app.member.UserAgreement userAgreement
			, Action<_protocol.app.member.UserAgreementResult> callBack)
		{
			// Default-timeout overload for a result-only callback; the timeout action only logs.
			UserAgreement(userAgreement, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + userAgreement + "\n超时！");
			}));
		}

		public void UserAgreement(_protocol.app.member.UserAgreement userAgreement
			, Action<_protocol.app.member.UserAgreementResult, Exception> callBack)
		{
			UserAgreement(userAgreement, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + userAgreement + "\n超时！");
			}));
		}

		public void UserAgreement(_protocol.app.member.UserAgreement userAgreement
			, Action<_protocol.app.member.UserAgreementResult> callBack, Lib.TimeOut timeOut)
		{
			// Exceptions from the core are logged, then callBack gets the result, which is null in
			// that case.
			UserAgreement(userAgreement, (userAgreementResult, exception) =>
			{
				if (exception != null)
				{
					Lib.Debug.AsLog.Log(exception);
				}

				callBack?.Invoke(userAgreementResult);
			}, timeOut);

		}

		/// <summary>
		/// Timer of the most recent UserAgreement send. GetUserAgreementInfo also sends through the
		/// core overload below.
		/// </summary>
		Lib.TimeOut _userAgreementTimeOut;
		public void UserAgreement(_protocol.app.member.UserAgreement userAgreement
			, Action<_protocol.app.member.UserAgreementResult, Exception> callBack, Lib.TimeOut timeOut)
		{
			if (IsStringNull(userAgreement.requestId))
			{
				userAgreement.requestId = Lib.CatNet.NewNextRequestId;
			}

			// Reset here and reassigned only when a timeOut is supplied.
			_userAgreementTimeOut = null;
			Lib.TimeOut userAgreementTimeOut = null;
			Lib.socket.DynamicPasswordNetClient.ReceiveJsonDelegate receiveUserAgreementResult = jObject =>
			{
				var userAgreementResult = new _protocol.app.member.UserAgreementResult();
				// A reply counts only if it loads as UserAgreementResult and carries this
				// request's requestId; anything else returns NotMatch.
				if (userAgreementResult.load(jObject) && userAgreementResult.requestId == userAgreement.requestId)
				{
					userAgreementTimeOut?.Cancel();
					try
					{
						// The first call gets the real result; only if it throws is callBack run
						// again with (null, e).
						callBack?.Invoke(userAgreementResult, null);
					}
					catch (Exception e)
					{
						callBack?.Invoke(null, e);
					}
					return Lib.socket.NetEventDelegateReturnB.MatchRemove;
				}
				return Lib.socket.NetEventDelegateReturnB.NotMatch;
			};
			Lib.CatNet.Current.OnReceiveJson.Add(receiveUserAgreementResult);
			if (timeOut != null)
			{
				// The timer removes exactly this handler on expiry, so timers from other
				// UserAgreement sends are unaffected.
				_userAgreementTimeOut = userAgreementTimeOut = new Lib.TimeOut(timeOut.Time, () =>
				{
					Lib.CatNet.Current.OnReceiveJson.Remove(receiveUserAgreementResult);
					timeOut.Callback?.Invoke();
				});
				_userAgreementTimeOut.Start();
			}
			Lib.CatNet.Current.Send(userAgreement);
		}

		#region 请求用户注册协议
		/// <summary>
		/// Requests the agreement text with an empty UserAgreement and copies the title and body
		/// into model on success, then reports (successful, failMsg). It uses the default timeout,
		/// so on expiry callback is not called at all.
		/// </summary>
		public void GetUserAgreementInfo(UI.Pages.login.UserAgreementModel model, Action<bool, string> callback)
		{
			Lib.Debug.Log("请求用户注册协议开始");
			var userAgreement = new _protocol.app.member.UserAgreement();
			UserAgreement(userAgreement, (result, exception) =>
			{
				// An exception here means a run of this lambda on the real result threw. Example:
				// a null model throws on the assignment below, the core reruns this lambda with
				// that exception, and callback gets (false, its message).
				if (exception != null)
				{
					callback?.Invoke(false, exception.Message);
					return;
				}

				Lib.Debug.Log(" ----> " + result.ToString());
				// model is only changed when successful is true; callback still receives failMsg
				// either way.
				if (result.successful)
				{
					model.AgreementTitle = result.userAgreementTitle;

					model.AgreementContent = result.userAgreement;
				}
				callback?.Invoke(result.successful, result.failMsg);
			});
		}
		#endregion

		void LogInJsonProtocol(_protocol.app.LogInJsonProtocol logInJsonProtocol
			, _protocol.app.LogInResultJsonProtocol logInResultJsonProtocol)
		{
			// The successful flag is read into a local only; LogInJsonProtocolExtra returns a
			// cached delegate to this method.
			var successful = logInResultJsonProtocol.successful;
		}
		Action<_protocol.app.LogInJsonProtocol, _protocol.app.LogInResultJsonProtocol> _logInJsonProtocolExtra;
		public Action<_protocol.app.LogInJsonProtocol, _protocol.app.LogInResultJsonProtocol> LogInJsonProtocolExtra
		{
			get{ return _logInJsonProtocolExtra ?? (_logInJsonProtocolExtra = LogInJsonProtocol); }
		}

		public void LogInJsonProtocol(_protocol.app.LogInJsonProtocol logInJsonProtocol
			, Action<_protocol.app.LogInResultJsonProtocol> callBack)
		{
			// With the default timeout the timeout action only logs, so callBack gets no call when
			// no reply arrives. AutoLoginJsonProtocol passes its own timeout instead.
			LogInJsonProtocol(logInJsonProtocol, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + logInJsonProtocol + "\n超时！");
			}));
		}

		public void LogInJsonProtocol(_protocol.app.LogInJsonProtocol logInJsonProtocol
			, Action<_protocol.app.LogInResultJsonProtocol, Exception> callBack)
		{
			LogInJsonProtocol(logInJsonProtocol, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + logInJsonProtocol + "\n超时！");
			}));
		}

		public void LogInJsonProtocol(_protocol.app.LogInJsonProtocol logInJsonProtocol
			, Action<_protocol.app.LogInResultJsonProtocol> callBack, Lib.TimeOut timeOut)
		{
			// Logs any exception from the core and still calls callBack, then with a null result.
			LogInJsonProtocol(logInJsonProtocol, (logInResultJsonProtocol, exception) =>
			{
				if (exception != null)
				{
					Lib.Debug.AsLog.Log(exception);
				}

				callBack?.Invoke(logInResultJsonProtocol);
			}, timeOut);

		}

		Lib.TimeOut _logInJsonProtocolTimeOut;
		/// <summary>
		/// Same send and match sequence as RegisterMemberInfo. AutoLoginJsonProtocol also sends
		/// through here, so a manual login and an automatic one share this timer field, while
		/// each request keeps and cancels only its own timer.
		/// </summary>
		public void LogInJsonProtocol(_protocol.app.LogInJsonProtocol logInJsonProtocol
			, Action<_protocol.app.LogInResultJsonProtocol, Exception> callBack, Lib.TimeOut timeOut)
		{
			// A missing requestId is filled from Lib.CatNet.NewNextRequestId before the handler
			// captures the request object.
			if (IsStringNull(logInJsonProtocol.requestId))
			{
				logInJsonProtocol.requestId = Lib.CatNet.NewNextRequestId;
			}

			// Unlike the other request kinds, _logInJsonProtocolTimeOut is not cleared first. With
			// a null timeOut it keeps the timer from the previous send.
			Lib.TimeOut logInJsonProtocolTimeOut = null;
			Lib.socket.DynamicPasswordNetClient.ReceiveJsonDelegate receiveLogInResultJsonProtocol = jObject =>
			{
				var logInResultJsonProtocol = new _protocol.app.LogInResultJsonProtocol();
				// Matches LogInResultJsonProtocol replies by requestId, so overlapping logins each
				// get only their own reply.
				if (logInResultJsonProtocol.load(jObject) && logInResultJsonProtocol.requestId == logInJsonProtocol.requestId)
				{
					// This cancels only this send's timer, not whichever timer the shared field
					// holds now.
					logInJsonProtocolTimeOut?.Cancel();
					try
					{
						callBack?.Invoke(logInResultJsonProtocol, null);
					}
					catch (Exception e)
					{
						callBack?.Invoke(null, e);
					}
					return Lib.socket.NetEventDelegateReturnB.MatchRemove;
				}
				return Lib.socket.NetEventDelegateReturnB.NotMatch;
			};
			Lib.CatNet.Current.OnReceiveJson.Add(receiveLogInResultJsonProtocol);
			if (timeOut != null)
			{
				// On expiry the handler is removed before the caller's timeout action runs. For
				// AutoLoginJsonProtocol, that action clears IsAutoLogin and reports failure.
				_logInJsonProtocolTimeOut = logInJsonProtocolTimeOut = new Lib.TimeOut(timeOut.Time, () =>
				{
					Lib.CatNet.Current.OnReceiveJson.Remove(receiveLogInResultJsonProtocol);
					timeOut.Callback?.Invoke();
				});
				_logInJsonProtocolTimeOut.Start();
			}
			Lib.CatNet.Current.Send(logInJsonProtocol);
		}

		#region 自动登录
		/// <summary>
		/// Logs in with remembered credentials and reports (successful, failMsg), or (false,
		/// message), through callback. Member.Current.IsAutoLogin blocks a second run while one is
		/// pending; it is cleared when credentials are missing, on a reply, and on timeout.
		/// </summary>
		public void AutoLoginJsonProtocol(Action<bool, string> callback)
		{
			// Returns without calling callback, so a caller waiting on callback gets nothing while
			// another auto login is pending.
			if (Member.Current.IsAutoLogin)
			{
				Lib.Debug.Log("已自动登录....");
				return;
			}
			Member.Current.IsAutoLogin = true;
			Lib.Debug.Log("自动登录开始：");
			var sendData = new _protocol.app.LogInJsonProtocol();
			// The stored AutoMemberInfo is preferred. Only when it is null is a MemberInfo built
			// from AutoPhoneNum and AutoPassword, and both must be non-null.
			if (Member.Current.AutoMemberInfo != null)
			{
				sendData.memberInfo = Member.Current.AutoMemberInfo;
			}
			else if (Member.Current.AutoPhoneNum != null && Member.Current.AutoPassword != null)
			{
				sendData.memberInfo = new _protocol.pojo.MemberInfo
				{
					phoneNum = Member.Current.AutoPhoneNum,
					password = Member.Current.AutoPassword
				};
			}
			else
			{
				// With no credentials, the flag is cleared and the method returns without sending
				// and without calling callback. This is the case right after ClearLoginInfo.
				Member.Current.IsAutoLogin = false;
				return;
			}
			LogInJsonProtocol(sendData, (protocol, exception) =>
			{
				// The flag is cleared first, so it is reset both on the result call and on a rerun
				// with an exception.
				Member.Current.IsAutoLogin = false;

				if (exception != null)
				{
					callback?.Invoke(false, exception.Message);
					return;
				}

				if (protocol.successful)
				{
					// On success, the returned memberInfo becomes the stored AutoMemberInfo for
					// the next auto login, and its password is taken from AutoPassword, not from
					// the reply. If the reply's memberInfo is null, the next line throws; the core
					// reruns this lambda with that exception, and callback gets (false, its
					// message).
					Member.Current.AutoMemberInfo = protocol.memberInfo;
					Member.Current.AutoMemberInfo.password = Member.Current.AutoPassword;
				}
				callback?.Invoke(protocol.successful, protocol.failMsg);
			}, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Member.Current.IsAutoLogin = false;
				callback?.Invoke(false, "登录超时");
			}));
		}
		#endregion

		#region 通知剔除下线信息
		/// <summary>
		/// Adds a route that stays in OnReceiveJson. Each call adds one more route, and the
		/// constructor already calls this method once.
		/// </summary>
		public void NoticeKickMemberInfo()
		{
			Lib.Debug.Log("----------->>> 添加剔除下线接收路由");
			Lib.CatNet.Current.OnReceiveJson.Add(data =>
			{
				var notice = new _protocol.app.member.NoticeKickMemberInfo();
				// Any message that loads as NoticeKickMemberInfo counts; no requestId is checked.
				if (notice.load(data))
				{
					Lib.Debug.Log("收到剔除下线通知：" + notice.kickMsg);
					// Login state is cleared on the thread that runs the route, before the alert
					// is handed to Lib.CatSystem.DoUi.
					ClearLoginInfo();
					Lib.CatSystem.DoUi(() =>
					{
						Lib.CatSystem.Alert(notice.kickMsg, () =>
						{
							// The home page switches to the login page only when the alert's
							// action runs.
							UI.Pages.main.HomePage.CurrentPage.SetCurrentPage(UI.Pages.login.Login.CurrentPage);
						});
					});
					// Returning Match rather than MatchRemove keeps the route for later kick
					// notices.
					return Lib.socket.NetEventDelegateReturnB.Match;
				}
				return Lib.socket.NetEventDelegateReturnB.NotMatch;
			});
		}
		#endregion

		#region 账号封禁通知
		/// <summary>
		/// Same flow as NoticeKickMemberInfo, applied to NoticeAppMembersStatus pushes, but the
		/// method is private. It logs memberStatus.memberId and shows a fixed account-disabled
		/// message instead of one sent by the server.
		/// </summary>
		void NoticeAppMembersStatus()
		{
			Lib.Debug.Log("----------->>> 添加账号封禁通知接收路由");
			Lib.CatNet.Current.OnReceiveJson.Add(data =>
			{
				var protocol = new _protocol.app.member.NoticeAppMembersStatus();
				if (protocol.load(data))
				{
					Lib.Debug.Log("收到账号封禁通知：" + protocol.memberStatus.memberId);
					// State is cleared before the alert, so by the time the login page opens,
					// AutoLoginJsonProtocol no longer has credentials to send.
					ClearLoginInfo();
					Lib.CatSystem.DoUi(() =>
					{
						Lib.CatSystem.Alert("您的账号已被禁用，如有疑问请联系客服！", () =>
						{
							UI.Pages.main.HomePage.CurrentPage.SetCurrentPage(UI.Pages.login.Login.CurrentPage);
						});
					});
					// The route is kept with Match, so every later ban push is handled the same
					// way.
					return Lib.socket.NetEventDelegateReturnB.Match;
				}
				return Lib.socket.NetEventDelegateReturnB.NotMatch;
			});
		}
		#endregion

		/// <summary>
		/// Wipes the remembered credentials, the chat record list of LiveChatManager.CurrentManager
		/// and the profile fields of Member.Current, and sends nothing to the server. IsAutoLogin
		/// is left unchanged, so an auto login already in flight still clears it on reply or
		/// timeout.
		/// </summary>
		public void ClearLoginInfo()
		{
			Lib.Debug.Log("清除登录信息");
			// Once all three auto fields are null, AutoLoginJsonProtocol takes its no-credentials
			// branch and returns without sending.
			Member.Current.AutoMemberInfo = null;
			Member.Current.AutoPhoneNum = null;
			Member.Current.AutoPassword = null;
			//清除数据
			LiveChatManager.CurrentManager.DataRecordList.Clear();

			// Numeric profile fields go back to 0 and string fields to null.
			Member.Current.Id = 0;
			Member.Current.PhoneNum = null;
			Member.Current.HeadIco = 0;
			Member.Current.SmallMoney = 0;
			Member.Current.RealnameStatus = 0;
			Member.Current.ShareCode = null;
			Member.Current.ShareUrl = null;
		}

		void EditMemberInfoLoginPassword(_protocol.app.member.EditMemberInfoLoginPassword editMemberInfoLoginPassword
			, _protocol.app.member.EditMemberInfoLoginPasswordResult editMemberInfoLoginPasswordResult)
		{
			// The successful flag is read into a local only; EditMemberInfoLoginPasswordExtra
			// returns a cached delegate to this method.
			var successful = editMemberInfoLoginPasswordResult.successful;
		}
		Action<_protocol.app.member.EditMemberInfoLoginPassword, _protocol.app.member.EditMemberInfoLoginPasswordResult> _editMemberInfoLoginPasswordExtra;
		public Action<_protocol.app.member.EditMemberInfoLoginPassword, _protocol.app.member.EditMemberInfoLoginPasswordResult> EditMemberInfoLoginPasswordExtra
		{
			get{ return _editMemberInfoLoginPasswordExtra ?? (_editMemberInfoLoginPasswordExtra = EditMemberInfoLoginPassword); }
		}

		public void EditMemberInfoLoginPassword(_protocol.app.member.EditMemberInfoLoginPassword editMemberInfoLoginPassword
			, Action<_protocol.app.member.EditMemberInfoLoginPasswordResult> callBack)
		{
			// With the default timeout, the timeout action only logs and callBack is not invoked.
			EditMemberInfoLoginPassword(editMemberInfoLoginPassword, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + editMemberInfoLoginPassword + "\n超时！");
			}));
		}

		public void EditMemberInfoLoginPassword(_protocol.app.member.EditMemberInfoLoginPassword editMemberInfoLoginPassword
			, Action<_protocol.app.member.EditMemberInfoLoginPasswordResult, Exception> callBack)
		{
			EditMemberInfoLoginPassword(editMemberInfoLoginPassword, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + editMemberInfoLoginPassword + "\n超时！");
			}));
		}

		public void EditMemberInfoLoginPassword(_protocol.app.member.EditMemberInfoLoginPassword editMemberInfoLoginPassword
			, Action<_protocol.app.member.EditMemberInfoLoginPasswordResult> callBack, Lib.TimeOut timeOut)
		{
			// If callBack throws on a real result, it is called again with null after the
			// exception is logged.
			EditMemberInfoLoginPassword(editMemberInfoLoginPassword, (editMemberInfoLoginPasswordResult, exception) =>
			{
				if (exception != null)
				{
					Lib.Debug.AsLog.Log(exception);
				}

				callBack?.Invoke(editMemberInfoLoginPasswordResult);
			}, timeOut);

		}

		/// <summary>
		/// Timer of the most recent EditMemberInfoLoginPassword send.
		/// </summary>
		Lib.TimeOut _editMemberInfoLoginPasswordTimeOut;
		public void EditMemberInfoLoginPassword(_protocol.app.member.EditMemberInfoLoginPassword editMemberInfoLoginPassword
			, Action<_protocol.app.member.EditMemberInfoLoginPasswordResult, Exception> callBack, Lib.TimeOut timeOut)
		{
			if (IsStringNull(editMemberInfoLoginPassword.requestId))
			{
				editMemberInfoLoginPassword.requestId = Lib.CatNet.NewNextRequestId;
			}

			_editMemberInfoLoginPasswordTimeOut = null;
			Lib.TimeOut editMemberInfoLoginPasswordTimeOut = null;
			Lib.socket.DynamicPasswordNetClient.ReceiveJsonDelegate receiveEditMemberInfoLoginPasswordResult = jObject =>
			{
				var editMemberInfoLoginPasswordResult = new _protocol.app.member.EditMemberInfoLoginPasswordResult();
				// Matches replies by type and requestId. NotMatch keeps the handler waiting,
				// either until the timer removes it or, with a null timeOut, until a match
				// arrives.
				if (editMemberInfoLoginPasswordResult.load(jObject) && editMemberInfoLoginPasswordResult.requestId == editMemberInfoLoginPassword.requestId)
				{
					editMemberInfoLoginPasswordTimeOut?.Cancel();
					try
					{
						callBack?.Invoke(editMemberInfoLoginPasswordResult, null);
					}
					catch (Exception e)
					{
						callBack?.Invoke(null, e);
					}
					return Lib.socket.NetEventDelegateReturnB.MatchRemove;
				}
				return Lib.socket.NetEventDelegateReturnB.NotMatch;
			};
			Lib.CatNet.Current.OnReceiveJson.Add(receiveEditMemberInfoLoginPasswordResult);
			if (timeOut != null)
			{
				// The timer is created after the handler is registered and before Send, so a reply
				// can only arrive after both exist.
				_editMemberInfoLoginPasswordTimeOut = editMemberInfoLoginPasswordTimeOut = new Lib.TimeOut(timeOut.Time, () =>
				{
					Lib.CatNet.Current.OnReceiveJson.Remove(receiveEditMemberInfoLoginPasswordResult);
					timeOut.Callback?.Invoke();
				});
				_editMemberInfoLoginPasswordTimeOut.Start();
			}
			Lib.CatNet.Current.Send(editMemberInfoLoginPassword);
		}

		void EditMemberInfoTwoLevelPassword(_protocol.app.member.EditMemberInfoTwoLevelPassword editMemberInfoTwoLevelPassword
			, _protocol.app.member.EditMemberInfoTwoLevelPasswordResult editMemberInfoTwoLevelPasswordResult)
		{
			// The successful flag is read into a local only; EditMemberInfoTwoLevelPasswordExtra
			// returns a cached delegate to this method.
			var successful = editMemberInfoTwoLevelPasswordResult.successful;
		}
		Action<_protocol.app.member.EditMemberInfoTwoLevelPassword, _protocol.app.member.EditMemberInfoTwoLevelPasswordResult> _editMemberInfoTwoLevelPasswordExtra;
		public Action<_protocol.app.member.EditMemberInfoTwoLevelPassword, _protocol.app.member.EditMemberInfoTwoLevelPasswordResult> EditMemberInfoTwoLevelPasswordExtra
		{
			get{ return _editMemberInfoTwoLevelPasswordExtra ?? (_editMemberInfoTwoLevelPasswordExtra = EditMemberInfoTwoLevelPassword); }
		}

		public void EditMemberInfoTwoLevelPassword(_protocol.app.member.EditMemberInfoTwoLevelPassword editMemberInfoTwoLevelPassword
			, Action<_protocol.app.member.EditMemberInfoTwoLevelPasswordResult> callBack)
		{
			// Default-timeout overload; on expiry it only logs, and callBack is not invoked.
			EditMemberInfoTwoLevelPassword(editMemberInfoTwoLevelPassword, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + editMemberInfoTwoLevelPassword + "\n超时！");
			}));
		}

		public void EditMemberInfoTwoLevelPassword(_protocol.app.member.EditMemberInfoTwoLevelPassword editMemberInfoTwoLevelPassword
			, Action<_protocol.app.member.EditMemberInfoTwoLevelPasswordResult, Exception> callBack)
		{
			EditMemberInfoTwoLevelPassword(editMemberInfoTwoLevelPassword, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + editMemberInfoTwoLevelPassword + "\n超时！");
			}));
		}

		public void EditMemberInfoTwoLevelPassword(_protocol.app.member.EditMemberInfoTwoLevelPassword editMemberInfoTwoLevelPassword
			, Action<_protocol.app.member.EditMemberInfoTwoLevelPasswordResult> callBack, Lib.TimeOut timeOut)
		{
			// A null result reaches callBack only after an exception, which is logged first.
			EditMemberInfoTwoLevelPassword(editMemberInfoTwoLevelPassword, (editMemberInfoTwoLevelPasswordResult, exception) =>
			{
				if (exception != null)
				{
					Lib.Debug.AsLog.Log(exception);
				}

				callBack?.Invoke(editMemberInfoTwoLevelPasswordResult);
			}, timeOut);

		}

		/// <summary>
		/// Timer of the most recent EditMemberInfoTwoLevelPassword send.
		/// </summary>
		Lib.TimeOut _editMemberInfoTwoLevelPasswordTimeOut;
		public void EditMemberInfoTwoLevelPassword(_protocol.app.member.EditMemberInfoTwoLevelPassword editMemberInfoTwoLevelPassword
			, Action<_protocol.app.member.EditMemberInfoTwoLevelPasswordResult, Exception> callBack, Lib.TimeOut timeOut)
		{
			if (IsStringNull(editMemberInfoTwoLevelPassword.requestId))
			{
				editMemberInfoTwoLevelPassword.requestId = Lib.CatNet.NewNextRequestId;
			}

			_editMemberInfoTwoLevelPasswordTimeOut = null;
			Lib.TimeOut editMemberInfoTwoLevelPasswordTimeOut = null;
			Lib.socket.DynamicPasswordNetClient.ReceiveJsonDelegate receiveEditMemberInfoTwoLevelPasswordResult = jObject =>
			{
				var editMemberInfoTwoLevelPasswordResult = new _protocol.app.member.EditMemberInfoTwoLevelPasswordResult();
				// A reply matches only if it loads as EditMemberInfoTwoLevelPasswordResult and
				// carries this request's requestId.
				if (editMemberInfoTwoLevelPasswordResult.load(jObject) && editMemberInfoTwoLevelPasswordResult.requestId == editMemberInfoTwoLevelPassword.requestId)
				{
					// The handler cancels the timer it captured, so an earlier send's timer is
					// left to expire on its own.
					editMemberInfoTwoLevelPasswordTimeOut?.Cancel();
					try
					{
						callBack?.Invoke(editMemberInfoTwoLevelPasswordResult, null);
					}
					catch (Exception e)
					{
						callBack?.Invoke(null, e);
					}
					return Lib.socket.NetEventDelegateReturnB.MatchRemove;
				}
				return Lib.socket.NetEventDelegateReturnB.NotMatch;
			};
			Lib.CatNet.Current.OnReceiveJson.Add(receiveEditMemberInfoTwoLevelPasswordResult);
			if (timeOut != null)
			{
				_editMemberInfoTwoLevelPasswordTimeOut = editMemberInfoTwoLevelPasswordTimeOut = new Lib.TimeOut(timeOut.Time, () =>
				{
					Lib.CatNet.Current.OnReceiveJson.Remove(receiveEditMemberInfoTwoLevelPasswordResult);
					timeOut.Callback?.Invoke();
				});
				_editMemberInfoTwoLevelPasswordTimeOut.Start();
			}
			Lib.CatNet.Current.Send(editMemberInfoTwoLevelPassword);
		}

		void ForgetPassword(_protocol.app.member.ForgetPassword forgetPassword
			, _protocol.app.member.ForgetPasswordResult forgetPasswordResult)
		{
			// The successful flag is read into a local only; ForgetPasswordExtra returns a cached
			// delegate to this method.
			var successful = forgetPasswordResult.successful;
		}
		Action<_protocol.app.member.ForgetPassword, _protocol.app.member.ForgetPasswordResult> _forgetPasswordExtra;
		public Action<_protocol.app.member.ForgetPassword, _protocol.app.member.ForgetPasswordResult> ForgetPasswordExtra
		{
			get{ return _forgetPasswordExtra ?? (_forgetPasswordExtra = ForgetPassword); }
		}

		public void ForgetPassword(_protocol.app.member.ForgetPassword forgetPassword
			, Action<_protocol.app.member.ForgetPasswordResult> callBack)
		{
			// Default-timeout overload; the timeout action only logs the request.
			ForgetPassword(forgetPassword, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + forgetPassword + "\n超时！");
			}));
		}

		public void ForgetPassword(_protocol.app.member.ForgetPassword forgetPassword
			, Action<_protocol.app.member.ForgetPasswordResult, Exception> callBack)
		{
			ForgetPassword(forgetPassword, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + forgetPassword + "\n超时！");
			}));
		}

		public void ForgetPassword(_protocol.app.member.ForgetPassword forgetPassword
			, Action<_protocol.app.member.ForgetPasswordResult> callBack, Lib.TimeOut timeOut)
		{
			// Logs any exception and still calls callBack, which then gets null.
			ForgetPassword(forgetPassword, (forgetPasswordResult, exception) =>
			{
				if (exception != null)
				{
					Lib.Debug.AsLog.Log(exception);
				}

				callBack?.Invoke(forgetPasswordResult);
			}, timeOut);

		}

		/// <summary>
		/// Timer of the most recent ForgetPassword send.
		/// </summary>
		Lib.TimeOut _forgetPasswordTimeOut;
		public void ForgetPassword(_protocol.app.member.ForgetPassword forgetPassword
			, Action<_protocol.app.member.ForgetPasswordResult, Exception> callBack, Lib.TimeOut timeOut)
		{
			if (IsStringNull(forgetPassword.requestId))
			{
				forgetPassword.requestId = Lib.CatNet.NewNextRequestId;
			}

			_forgetPasswordTimeOut = null;
			Lib.TimeOut forgetPasswordTimeOut = null;
			Lib.socket.DynamicPasswordNetClient.ReceiveJsonDelegate receiveForgetPasswordResult = jObject =>
			{
				var forgetPasswordResult = new _protocol.app.member.ForgetPasswordResult();
				// Replies are matched by type and requestId; the first match is delivered and then
				// returns MatchRemove.
				if (forgetPasswordResult.load(jObject) && forgetPasswordResult.requestId == forgetPassword.requestId)
				{
					forgetPasswordTimeOut?.Cancel();
					try
					{
						callBack?.Invoke(forgetPasswordResult, null);
					}
					catch (Exception e)
					{
						callBack?.Invoke(null, e);
					}
					return Lib.socket.NetEventDelegateReturnB.MatchRemove;
				}
				return Lib.socket.NetEventDelegateReturnB.NotMatch;
			};
			Lib.CatNet.Current.OnReceiveJson.Add(receiveForgetPasswordResult);
			if (timeOut != null)
			{
				// On expiry the handler is removed, then the caller's timeout action runs.
				_forgetPasswordTimeOut = forgetPasswordTimeOut = new Lib.TimeOut(timeOut.Time, () =>
				{
					Lib.CatNet.Current.OnReceiveJson.Remove(receiveForgetPasswordResult);
					timeOut.Callback?.Invoke();
				});
				_forgetPasswordTimeOut.Start();
			}
			Lib.CatNet.Current.Send(forgetPassword);
		}

		void BindingMemberCashOutInfo(_protocol.torrerel.members.BindingMemberCashOutInfo bindingMemberCashOutInfo
			, _protocol.torrerel.members.BindingMemberCashOutInfoResult bindingMemberCashOutInfoResult)
		{
			// The successful flag is read into a local only; BindingMemberCashOutInfoExtra returns
			// a cached delegate to this method.
			var successful = bindingMemberCashOutInfoResult.successful;
		}
		Action<_protocol.torrerel.members.BindingMemberCashOutInfo, _protocol.torrerel.members.BindingMemberCashOutInfoResult> _bindingMemberCashOutInfoExtra;
		public Action<_protocol.torrerel.members.BindingMemberCashOutInfo, _protocol.torrerel.members.BindingMemberCashOutInfoResult> BindingMemberCashOutInfoExtra
		{
			get{ return _bindingMemberCashOutInfoExtra ?? (_bindingMemberCashOutInfoExtra = BindingMemberCashOutInfo); }
		}

		public void BindingMemberCashOutInfo(_protocol.torrerel.members.BindingMemberCashOutInfo bindingMemberCashOutInfo
			, Action<_protocol.torrerel.members.BindingMemberCashOutInfoResult> callBack)
		{
			// Uses the _protocol.torrerel.members types but the same request flow. With the
			// default timeout, the timeout action only logs.
			BindingMemberCashOutInfo(bindingMemberCashOutInfo, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + bindingMemberCashOutInfo + "\n超时！");
			}));
		}

		public void BindingMemberCashOutInfo(_protocol.torrerel.members.BindingMemberCashOutInfo bindingMemberCashOutInfo
			, Action<_protocol.torrerel.members.BindingMemberCashOutInfoResult, Exception> callBack)
		{
			BindingMemberCashOutInfo(bindingMemberCashOutInfo, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + bindingMemberCashOutInfo + "\n超时！");
			}));
		}

		public void BindingMemberCashOutInfo(_protocol.torrerel.members.BindingMemberCashOutInfo bindingMemberCashOutInfo
			, Action<_protocol.torrerel.members.BindingMemberCashOutInfoResult> callBack, Lib.TimeOut timeOut)
		{
			// An exception from the core is logged, and callBack then gets a null result.
			BindingMemberCashOutInfo(bindingMemberCashOutInfo, (bindingMemberCashOutInfoResult, exception) =>
			{
				if (exception != null)
				{
					Lib.Debug.AsLog.Log(exception);
				}

				callBack?.Invoke(bindingMemberCashOutInfoResult);
			}, timeOut);

		}

		/// <summary>
		/// Timer of the most recent BindingMemberCashOutInfo send.
		/// </summary>
		Lib.TimeOut _bindingMemberCashOutInfoTimeOut;
		public void BindingMemberCashOutInfo(_protocol.torrerel.members.BindingMemberCashOutInfo bindingMemberCashOutInfo
			, Action<_protocol.torrerel.members.BindingMemberCashOutInfoResult, Exception> callBack, Lib.TimeOut timeOut)
		{
			if (IsStringNull(bindingMemberCashOutInfo.requestId))
			{
				bindingMemberCashOutInfo.requestId = Lib.CatNet.NewNextRequestId;
			}

			_bindingMemberCashOutInfoTimeOut = null;
			Lib.TimeOut bindingMemberCashOutInfoTimeOut = null;
			Lib.socket.DynamicPasswordNetClient.ReceiveJsonDelegate receiveBindingMemberCashOutInfoResult = jObject =>
			{
				var bindingMemberCashOutInfoResult = new _protocol.torrerel.members.BindingMemberCashOutInfoResult();
				// A reply matches only if it loads as BindingMemberCashOutInfoResult with this
				// request's requestId.
				if (bindingMemberCashOutInfoResult.load(jObject) && bindingMemberCashOutInfoResult.requestId == bindingMemberCashOutInfo.requestId)
				{
					bindingMemberCashOutInfoTimeOut?.Cancel();
					try
					{
						// If this first call throws, callBack runs a second time with (null, e).
						callBack?.Invoke(bindingMemberCashOutInfoResult, null);
					}
					catch (Exception e)
					{
						callBack?.Invoke(null, e);
					}
					return Lib.socket.NetEventDelegateReturnB.MatchRemove;
				}
				return Lib.socket.NetEventDelegateReturnB.NotMatch;
			};
			Lib.CatNet.Current.OnReceiveJson.Add(receiveBindingMemberCashOutInfoResult);
			if (timeOut != null)
			{
				_bindingMemberCashOutInfoTimeOut = bindingMemberCashOutInfoTimeOut = new Lib.TimeOut(timeOut.Time, () =>
				{
					Lib.CatNet.Current.OnReceiveJson.Remove(receiveBindingMemberCashOutInfoResult);
					timeOut.Callback?.Invoke();
				});
				_bindingMemberCashOutInfoTimeOut.Start();
			}
			Lib.CatNet.Current.Send(bindingMemberCashOutInfo);
		}

		void GetMyMemberCashOutInfo(_protocol.torrerel.members.GetMyMemberCashOutInfo getMyMemberCashOutInfo
			, _protocol.torrerel.members.GetMyMemberCashOutInfoResult getMyMemberCashOutInfoResult)
		{
			// The successful flag is read into a local only; GetMyMemberCashOutInfoExtra returns a
			// cached delegate to this method.
			var successful = getMyMemberCashOutInfoResult.successful;
		}
		Action<_protocol.torrerel.members.GetMyMemberCashOutInfo, _protocol.torrerel.members.GetMyMemberCashOutInfoResult> _getMyMemberCashOutInfoExtra;
		public Action<_protocol.torrerel.members.GetMyMemberCashOutInfo, _protocol.torrerel.members.GetMyMemberCashOutInfoResult> GetMyMemberCashOutInfoExtra
		{
			get{ return _getMyMemberCashOutInfoExtra ?? (_getMyMemberCashOutInfoExtra = GetMyMemberCashOutInfo); }
		}

		public void GetMyMemberCashOutInfo(_protocol.torrerel.members.GetMyMemberCashOutInfo getMyMemberCashOutInfo
			, Action<_protocol.torrerel.members.GetMyMemberCashOutInfoResult> callBack)
		{
			// Default-timeout overload; on expiry only the log line runs, and callBack is not
			// called.
			GetMyMemberCashOutInfo(getMyMemberCashOutInfo, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + getMyMemberCashOutInfo + "\n超时！");
			}));
		}

		public void GetMyMemberCashOutInfo(_protocol.torrerel.members.GetMyMemberCashOutInfo getMyMemberCashOutInfo
			, Action<_protocol.torrerel.members.GetMyMemberCashOutInfoResult, Exception> callBack)
		{
			GetMyMemberCashOutInfo(getMyMemberCashOutInfo, callBack, new Lib.TimeOut(Lib.CatNet.DefaultTimeOut, () =>
			{
				Lib.Debug.Log("发送" + getMyMemberCashOutInfo + "\n超时！");
			}));
		}

		public void GetMyMemberCashOutInfo(_protocol.torrerel.members.GetMyMemberCashOutInfo getMyMemberCashOutInfo
			, Action<_protocol.torrerel.members.GetMyMemberCashOutInfoResult> callBack, Lib.TimeOut timeOut)
		{
			// Logs any exception from the core and still calls callBack, then with a null result.
			GetMyMemberCashOutInfo(getMyMemberCashOutInfo, (getMyMemberCashOutInfoResult, exception) =>
			{
				if (exception != null)
				{
					Lib.Debug.AsLog.Log(exception);
				}

				callBack?.Invoke(getMyMemberCashOutInfoResult);
			}, timeOut);

		}

		/// <summary>
		/// Timer of the most recent GetMyMemberCashOutInfo send.
		/// </summary>
		Lib.TimeOut _getMyMemberCashOutInfoTimeOut;
		public void GetMyMemberCashOutInfo(_protocol.torrerel.members.GetMyMemberCashOutInfo getMyMemberCashOutInfo
			, Action<_protocol.torrerel.members.GetMyMemberCashOutInfoResult, Exception> callBack, Lib.TimeOut timeOut)
		{
			if (IsStringNull(getMyMemberCashOutInfo.requestId))
			{
				getMyMemberCashOutInfo.requestId = Lib.CatNet.NewNextRequestId;
			}

			_getMyMemberCashOutInfoTimeOut = null;
			Lib.TimeOut getMyMemberCashOutInfoTimeOut = null;
			Lib.socket.DynamicPasswordNetClient.ReceiveJsonDelegate receiveGetMyMemberCashOutInfoResult = jObject =>
			{
				var getMyMemberCashOutInfoResult = new _protocol.torrerel.members.GetMyMemberCashOutInfoResult();
				// Matches GetMyMemberCashOutInfoResult replies by requestId. The request object is
				// read when each message arrives, so it should not be changed after sending.
				if (getMyMemberCashOutInfoResult.load(jObject) && getMyMemberCashOutInfoResult.requestId == getMyMemberCashOutInfo.requestId)
				{
					getMyMemberCashOutInfoTimeOut?.Cancel();
					try
					{
						callBack?.Invoke(getMyMemberCashOutInfoResult, null);
					}
					catch (Exception e)
					{
						callBack?.Invoke(null, e);
					}
					return Lib.socket.NetEventDelegateReturnB.MatchRemove;
				}
				return Lib.socket.NetEventDelegateReturnB.NotMatch;
			};
			Lib.CatNet.Current.OnReceiveJson.Add(receiveGetMyMemberCashOutInfoResult);
			if (timeOut != null)
			{
				// The timer removes this send's handler on expiry and then runs the caller's
				// timeout action; with a null timeOut, no timer is made.
				_getMyMemberCashOutInfoTimeOut = getMyMemberCashOutInfoTimeOut = new Lib.TimeOut(timeOut.Time, () =>
				{
					Lib.CatNet.Current.OnReceiveJson.Remove(receiveGetMyMemberCashOutInfoResult);
					timeOut.Callback?.Invoke();
				});
				_getMyMemberCashOutInfoTimeOut.Start();
			}
			// Sent last, after the handler and any timer are in place.
			Lib.CatNet.Current.Send(getMyMemberCashOutInfo);
		}

	}
}
