/*
 * Keeps one auto-reconnecting socket connection and fans its events out to app subscribers.
 * Setting ServerInfoHandle calls Start, which fetches the server address on
 * CatSystem.NetTaskQueue, replaces the DynamicPasswordNetClient and runs InitListener.
 * InitListener wires bridges that update the locked Connect flag and pass each event to the
 * matching SafeList of subscribers. Connect failures and disconnects schedule another Start 5000
 * ms later through an Association coroutine. The constructor starts a heartbeat coroutine that
 * forces a reconnect when no one-byte reply has arrived for over 10000 ms; these coroutines only
 * run once Association.Init has started its thread.
 */
using System;
using System.Collections;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using Cat.Lib.socket;

namespace Cat.Lib
{
    /// <summary>
    /// NET系统
    /// </summary>
    internal class CatNet
    {
        private static CatNet _staticCurrent;
        public static long DefaultTimeOut = 30;
        /// <summary>
        /// Time in ms of the last one-byte heartbeat reply or successful connect; CheckHeartBeat
        /// compares the current time against it.
        /// </summary>
        private long _heartBeatTime;

        private static long _requestId = 1;
        /// <summary>
        /// Post-increment returns the value before bumping it: the first read gives "1", the next
        /// "2".
        /// </summary>
        public static string NewNextRequestId => "" + _requestId++;

        public static CatNet Current
        {
            // Created on first access, and its constructor starts the heartbeat coroutine.
            get { return _staticCurrent ?? (_staticCurrent = new CatNet()); }
        }

        /// <summary>
        /// Guards _connect, which Send, the client bridges and the heartbeat coroutine all read or
        /// write.
        /// </summary>
        private object _connectLock = new object();
        private bool _connect;
        public bool Connect
        {
            get
            {
                lock (_connectLock)
                {
                    return _connect;
                }
            }
            private set
            {
                lock (_connectLock)
                {
                    _connect = value;
                }
            }
        }

        private Func<ServerInfo> _privateServerInfoHandle;
        public Cat.Native.ILog Log { get; set; } = Debug.AsLog;
        /// <summary>
        /// Called only from DealDisConnect, when CheckNetIsOkHandle returns false; no reconnect is
        /// scheduled in that case.
        /// </summary>
        public Action NetErrHandle { get; set; } = () => Debug.Log("网络连接有问题...");

        
        /// <summary>
        /// Subscriber lists fed by InitListener's bridges; each handler's return value decides
        /// whether it stays registered and, for the receive lists, whether later handlers still see
        /// the message.
        /// </summary>
        public readonly SafeList<DynamicPasswordNetClient.ReceiveJsonDelegate> OnReceiveJson = new SafeList<DynamicPasswordNetClient.ReceiveJsonDelegate>();
        public readonly SafeList<DynamicPasswordNetClient.ReceiveStringDelegate> OnReceiveString = new SafeList<DynamicPasswordNetClient.ReceiveStringDelegate>();
        public readonly SafeList<DynamicPasswordNetClient.ReceiveBytesDelegate> OnReceiveBytes = new SafeList<DynamicPasswordNetClient.ReceiveBytesDelegate>();
        public readonly SafeList<DynamicPasswordNetClient.ConnectSuccessDelegate> OnConnectSuccess = new SafeList<DynamicPasswordNetClient.ConnectSuccessDelegate>();
        public readonly SafeList<DynamicPasswordNetClient.ConnectFailDelegate> OnConnectFail = new SafeList<DynamicPasswordNetClient.ConnectFailDelegate>();
        public readonly SafeList<DynamicPasswordNetClient.DisConnectDelegate> OnDisConnect = new SafeList<DynamicPasswordNetClient.DisConnectDelegate>();

        private CatNet()
        {
            _heartBeatTime = CatSystem.CurrentTimeMillis();

            // Queued before any client exists; Send ignores bytes until Connect is true, so early
            // heartbeats are dropped.
            Association.Start(CheckHeartBeat());
            OnReceiveBytes.Add(bytes =>
            {
                // A one-byte frame is treated as the heartbeat reply: it refreshes _heartBeatTime,
                // and returning Match keeps the remaining byte subscribers from seeing it.
                if (bytes.Length == 1)
                {
                    _heartBeatTime = CatSystem.CurrentTimeMillis();
                    return NetEventDelegateReturnB.Match;
                }

                return NetEventDelegateReturnB.NotMatch;
            });

            OnConnectSuccess.Add(() =>
            {
                // Resets the heartbeat clock on each connect, so an old timestamp from before the
                // connection does not trip the 10000 ms check right away.
                _heartBeatTime = CatSystem.CurrentTimeMillis();
                return NetEventDelegateReturnA.NotRemove;
            });
        }

        /// <summary>
        /// 发送，不带重试
        /// </summary>
        /// <param name="bytes"></param>
        public void Send(byte[] bytes)
        {
            // Messages sent while disconnected are dropped, not queued or retried.
            if(Connect)
                _netClient.SendBytes(bytes);
        }

        public void Send(string data)
        {
            if(Connect)
                _netClient.SendString(data);
        }

        public void Send(JsonProtocol jsonProtocol)
        {
            if(Connect)
                _netClient.SendJsonProtocol(jsonProtocol);
        }

        /// <summary>
        /// Heartbeat payload that CheckHeartBeat sends on every cycle.
        /// </summary>
        private static byte[] _sendByte = {(byte) 1};
        private DynamicPasswordNetClient _netClient;//网络类

        // ReSharper disable once InconsistentNaming
        public Func<ServerInfo> ServerInfoHandle
        {
            get { return _privateServerInfoHandle; }
            // Each assignment calls Start, which disposes any existing client and connects a new
            // one once a non-null ServerInfo arrives.
            set
            {
                _privateServerInfoHandle = value;
                Start();
            }
        }

        /// <summary>
        /// Bridges the current client's events to this class's subscriber lists; Start calls it
        /// once per new client, so each client gets its own set of bridges.
        /// </summary>
        private void InitListener()
        {
            if (_netClient == null)
            {
                return;
            }

            _netClient.OnConnectFail.Add(() =>
            {
                Connect = false;
                // The loop walks a copy so handlers can be removed inside it; a handler returning
                // Remove is dropped, and a null entry's ?.Invoke gives null, which never equals
                // Remove.
                foreach (DynamicPasswordNetClient.ConnectFailDelegate failDelegate in OnConnectFail.ToList())
                {
                    try
                    {
                        if (failDelegate?.Invoke() == NetEventDelegateReturnA.Remove)
                        {
                            OnConnectFail.Remove(failDelegate);
                        }
                    }
                    catch (Exception e)
                    {
                        Log?.Log(e);
                    }
                }

                // After the subscribers run, a retry is scheduled 5000 ms out.
                StartLater();
                return NetEventDelegateReturnA.NotRemove;
            });

            _netClient.OnConnectSuccess.Add(() =>
            {
                Connect = true;
                foreach (DynamicPasswordNetClient.ConnectSuccessDelegate successDelegate in OnConnectSuccess.ToList())
                {
                    try
                    {
                        if (successDelegate != null && successDelegate.Invoke() == NetEventDelegateReturnA.Remove)
                        {
                            OnConnectSuccess.Remove(successDelegate);
                        }
                    }
                    catch (Exception e)
                    {
                        Log?.Log(e);
                    }
                }

                return NetEventDelegateReturnA.NotRemove;
            });

            _netClient.OnDisConnect.Add(() =>
            {
                Connect = false;
                foreach (DynamicPasswordNetClient.DisConnectDelegate disConnectDelegate in OnDisConnect.ToList())
                {
                    try
                    {
                        if (disConnectDelegate != null && disConnectDelegate.Invoke() == NetEventDelegateReturnA.Remove)
                        {
                            OnDisConnect.Remove(disConnectDelegate);
                        }
                    }
                    catch (Exception e)
                    {
                        Log?.Log(e);
                    }
                }

                // Either schedules a reconnect or reports a network error, depending on
                // CheckNetIsOkHandle.
                DealDisConnect();

                return NetEventDelegateReturnA.NotRemove;
            });

            _netClient.OnReceiveJson.Add((DorvaLiaJObject jObject) =>
            {
                // Dispatch rule shared by the three receive bridges: Match stops the loop,
                // MatchRemove unregisters the handler and stops, NotMatchRemove unregisters it and
                // continues, and NotMatch continues. A handler that throws is logged and the next
                // one is tried.
                foreach (DynamicPasswordNetClient.ReceiveJsonDelegate jsonDelegate in OnReceiveJson.ToList())
                {
                    try
                    {
                        NetEventDelegateReturnB? result = jsonDelegate?.Invoke(jObject);
                        if (result == NetEventDelegateReturnB.Match)
                        {
                            break;
                        }

                        if (result == NetEventDelegateReturnB.MatchRemove)
                        {
                            OnReceiveJson.Remove(jsonDelegate);
                            break;
                        }

                        if (result == NetEventDelegateReturnB.NotMatchRemove)
                        {
                            OnReceiveJson.Remove(jsonDelegate);
                        }
                    }
                    catch (Exception e)
                    {
                        Log?.Log(e);
                    }
                }

                // The bridge always reports Match to the client, whether or not any subscriber
                // took the message.
                return NetEventDelegateReturnB.Match;
            });

            _netClient.OnReceiveString.Add((string data) =>
            {
                foreach (DynamicPasswordNetClient.ReceiveStringDelegate stringDelegate in OnReceiveString.ToList())
                {
                    try
                    {
                        NetEventDelegateReturnB? result = stringDelegate?.Invoke(data);
                        if (result == NetEventDelegateReturnB.Match)
                        {
                            break;
                        }

                        if (result == NetEventDelegateReturnB.MatchRemove)
                        {
                            OnReceiveString.Remove(stringDelegate);
                            break;
                        }

                        if (result == NetEventDelegateReturnB.NotMatchRemove)
                        {
                            OnReceiveString.Remove(stringDelegate);
                        }
                    }
                    catch (Exception e)
                    {
                        Log?.Log(e);
                    }
                }

                return NetEventDelegateReturnB.Match;
            });

            _netClient.OnReceiveBytes.Add((byte[] bytes) =>
            {
                foreach (DynamicPasswordNetClient.ReceiveBytesDelegate bytesDelegate in OnReceiveBytes.ToList())
                {
                    try
                    {
                        NetEventDelegateReturnB? result = bytesDelegate?.Invoke(bytes);
                        if (result == NetEventDelegateReturnB.Match)
                        {
                            break;
                        }

                        if (result == NetEventDelegateReturnB.MatchRemove)
                        {
                            OnReceiveBytes.Remove(bytesDelegate);
                            break;
                        }

                        if (result == NetEventDelegateReturnB.NotMatchRemove)
                        {
                            OnReceiveBytes.Remove(bytesDelegate);
                        }
                    }
                    catch (Exception e)
                    {
                        Log?.Log(e);
                    }
                }

                return NetEventDelegateReturnB.Match;
            });
        }

        /// <summary>
        /// Loops forever on the Association thread. Each cycle sends a heartbeat, which is dropped
        /// unless connected, then yields WaitForMillisSecond(5000). If the connection is still
        /// marked up and more than 10000 ms have passed since _heartBeatTime, it marks the
        /// connection down and calls Start. E.g. last reply at t=20000 and check at t=30500: the
        /// gap of 10500 is over 10000, so it reconnects.
        /// </summary>
        private IEnumerator CheckHeartBeat()
        {
            while (true)
            {
                Send(_sendByte);
                yield return CatSystem.WaitForMillisSecond(5000);

                if (Connect)
                {
                    if (CatSystem.CurrentTimeMillis() - _heartBeatTime > 10000)
                    {
                        // Cleared first, so Send stops writing to the old client while Start
                        // fetches a new server address.
                        Connect = false;
                        Debug.Log("心跳异常，重连：" + CatSystem.CurrentTimeMillis());
                        Start();
                        yield return null;
                    }
                }
            }
        }

        /// <summary>
        /// Optional probe run after a disconnect: true means retry in 5000 ms, false means no retry
        /// and NetErrHandle is called.
        /// </summary>
        public Func<bool> CheckNetIsOkHandle { get; set; }
        
        private void DealDisConnect()
        {
            if (CheckNetIsOkHandle != null)
            {
                // The probe runs through NetTaskQueue, and its bool result is handed to the second
                // delegate.
                CatSystem.NetTaskQueue.ExecuteTaskLater(() => CheckNetIsOkHandle.Invoke(),
                    b =>
                    {
                        if (b)
                        {
                            StartLater();
                        }
                        else
                        {
                            NetErrHandle?.Invoke();
                        }
                    });
                return;
            }
            
            StartLater();
        }

        /// <summary>
        /// Fixed 5000 ms back-off used after a connect failure, after a disconnect and when the
        /// server info comes back null.
        /// </summary>
        private void StartLater()
        {
            Log?.Log("即将重连(" + CatSystem.CurrentTimeMillis() + ")...");
            StartLater(5000);
        }

        private void StartLater(long millisSecond)
        {
            Association.Start(StartLaterIEnumerator(millisSecond));
        }

        /// <summary>
        /// Coroutine that yields the wait and then calls Start, so the retry is driven by the
        /// Association thread.
        /// </summary>
        private IEnumerator StartLaterIEnumerator(long millisSecond)
        {
            yield return CatSystem.WaitForMillisSecond(millisSecond);
            Start();
        }
        
        /// <summary>
        /// Does nothing until ServerInfoHandle is set. The address is fetched through NetTaskQueue;
        /// a null result schedules a retry, otherwise the old client is disposed and replaced.
        /// </summary>
        private void Start()
        {
            if (ServerInfoHandle != null)
            {
                CatSystem.NetTaskQueue.ExecuteTaskLater(() => ServerInfoHandle?.Invoke(),
                    info =>
                    {
                        if (info != null)
                        {
                            _netClient?.Dispose();

                            Connect = false;
                            _netClient = DynamicPasswordNetClient.CreatePackClient(info.Ip, info.Port);
                            // Dynamic password refresh every 600000 ms, which is 10 minutes, and
                            // client heartbeat every 5000 ms.
                            _netClient.DynamicPasswordRefreshInterval = 600000;
                            _netClient.HeartBeatInterval = 5000;
                            // Wired before Connect so the bridges are in place for the new
                            // connection's first events.
                            InitListener();
                            Log?.Log("开始连接(" + CatSystem.CurrentTimeMillis() + ")...");
                            _netClient.Connect();
                        }
                        else
                        {
                            StartLater();
                        }
                    }
                );
            }
        }
    }

    /// <summary>
    /// Server address returned by ServerInfoHandle; Start needs a non-null instance to connect.
    /// </summary>
    internal class ServerInfo
    {
        public string Ip { get; set; }
        public int Port { get; set; }
    }
}
