/*
 * Wraps an RSA packet client with a second layer of encryption keyed by a dynamic password, and
 * turns its network callbacks into queued events that coroutines deliver to subscribers. Connect
 * registers listeners on the packet client and starts three coroutines. DealSend waits until both
 * RSA public keys have been exchanged, sends a generated password over RSA, then encrypts each
 * queued string or byte payload with it, regenerating it once it is older than
 * DynamicPasswordRefreshInterval. DealReceive decrypts nothing itself but hands payloads already
 * decrypted in the receive listener to the handler lists, and DealVoid delivers connect, fail and
 * disconnect events. Network-side callbacks only enqueue into concurrent queues, so subscriber
 * code runs inside the coroutines.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using Cat;
using Cat.Native;

namespace Cat.Lib.socket
{
    /// <summary>
    /// Instances come only from CreatePackClient because the constructor is private; Connect must
    /// be called before anything is sent or received.
    /// </summary>
    public class DynamicPasswordNetClient : IDisposable
    {
        /// <summary>
        /// These three flags gate DealSend in this order; payloads stay queued until all three are
        /// true, and none of them is ever reset to false.
        /// </summary>
        private bool _haveGotServerRsaPublicKey;
        private bool _haveSendLocalRsaPublicKey;
        private bool _haveSendDynamicPassword;
        /// <summary>
        /// Coroutine handles are kept only so Dispose can pass them to Association.Stop; each stays
        /// null until its coroutine is started.
        /// </summary>
        private IEnumerator _sendDataTask;
        private IEnumerator _receiveDataTask;
        private IEnumerator _connectTask;
        private IEnumerator _dealVoid;

        /// <summary>
        /// Set from the server's RSA JSON message in InitListener; while it is null every incoming
        /// packet is answered with NotMatch and dropped by this layer.
        /// </summary>
        private DynamicPassword _dynamicPasswordForReceive;
        /// <summary>
        /// Created lazily by RefreshDynamicPassword on the first DealSend pass after the RSA
        /// handshake, and refreshed in place afterwards.
        /// </summary>
        private DynamicPassword _dynamicPasswordForSend;

        /// <summary>
        /// Static, so every client instance draws from the same generator.
        /// </summary>
        private static readonly RandomNumberGenerator SecureRandom = RandomNumberGenerator.Create();

        /// <summary>
        /// Handlers are called on a snapshot of the list, and their return value decides whether
        /// dispatch stops and whether they are removed.
        /// </summary>
        public readonly SafeList<ReceiveJsonDelegate> OnReceiveJson = new SafeList<ReceiveJsonDelegate>();
        public readonly SafeList<ReceiveStringDelegate> OnReceiveString = new SafeList<ReceiveStringDelegate>();
        public readonly SafeList<ReceiveBytesDelegate> OnReceiveBytes = new SafeList<ReceiveBytesDelegate>();
        public readonly SafeList<ConnectSuccessDelegate> OnConnectSuccess = new SafeList<ConnectSuccessDelegate>();
        public readonly SafeList<ConnectFailDelegate> OnConnectFail = new SafeList<ConnectFailDelegate>();
        public readonly SafeList<DisConnectDelegate> OnDisConnect = new SafeList<DisConnectDelegate>();

        public static DynamicPasswordNetClient CreatePackClient(string host, int port)
        {
            return CreatePackClient(host, port, false);
        }

        public static DynamicPasswordNetClient CreatePackClient(string host, int port, bool recordSendDone)
        {
            return new DynamicPasswordNetClient(JavaStandardPackager.CreateDorvaLiaRsaPacketClient(host, port, recordSendDone));
        }

        public RsaPacketClient RsaPacketClient { get; }

        /// <summary>
        /// Milliseconds, compared against CatSystem.CurrentTimeMillis differences; the constructor
        /// sets 5000.
        /// </summary>
        public long DynamicPasswordRefreshInterval { get; set; }

        /// <summary>
        /// Milliseconds between heartbeat bytes; the constructor sets 5000, and a change takes
        /// effect on the next wait.
        /// </summary>
        public long HeartBeatInterval { get; set; }

        /// <summary>
        /// Every catch in the dispatch loops logs through this with a null check, so assigning null
        /// silences those exceptions.
        /// </summary>
        public ILog Log { get; set; } = Debug.AsLog;
        
        /// <summary>
        /// 需要执行的回调函数
        /// </summary>
        private readonly ConcurrentQueue<VoidDelegate> _needDealVoidDelegates = new ConcurrentQueue<VoidDelegate>();
        /// <summary>
        /// 需要执行的接收回调函数
        /// </summary>
        private readonly ConcurrentQueue<byte[]> _needReceiveBts = new ConcurrentQueue<byte[]>();
        /// <summary>
        /// Strings that failed to parse as JSON land here; JSON-parsable strings go only to the
        /// JSON queue.
        /// </summary>
        private readonly ConcurrentQueue<string> _needReceiveStrList = new ConcurrentQueue<string>();
        private readonly ConcurrentQueue<DorvaLiaJObject> _needReceiveJson = new ConcurrentQueue<DorvaLiaJObject>();
        /// <summary>
        /// 需要发送的数据
        /// </summary>
        private readonly ConcurrentQueue<byte[]> _needSendBts = new ConcurrentQueue<byte[]>();
        /// <summary>
        /// Serialised JSON protocols share this queue with plain strings, and the whole queue is
        /// drained before any queued bytes.
        /// </summary>
        private readonly ConcurrentQueue<string> _needSendStrList = new ConcurrentQueue<string>();
        
        /// <summary>
        /// Registers three built-in handlers that return Remove, so each runs once;
        /// RemoveAllListener also clears them.
        /// </summary>
        private DynamicPasswordNetClient(RsaPacketClient rsaPacketClient)
        {
            this.RsaPacketClient = rsaPacketClient;
            HeartBeatInterval = 5000;
            DynamicPasswordRefreshInterval = 5000;
            
            OnConnectSuccess.Add(
                () =>
                {
                    // The heartbeat is started only after a successful connect, and Dispose stops
                    // it through _connectTask.
                    _connectTask = KeepHeartBeat();
                    Association.Start(_connectTask);
                    return NetEventDelegateReturnA.Remove;
                });
            OnConnectFail.Add(
                () =>
                {
                    Dispose();
                    return NetEventDelegateReturnA.Remove;
                });
            OnDisConnect.Add(
                () =>
                {
                    // The packet client is closed before Dispose so the socket is shut even though
                    // Dispose only calls RsaPacketClient.Dispose and stops coroutines.
                    rsaPacketClient.PacketClient.Close();
                    Dispose();
                    return NetEventDelegateReturnA.Remove;
                });
        }

        /// <summary>
        /// Never finishes on its own; it runs until Dispose stops it.
        /// </summary>
        private IEnumerator KeepHeartBeat()
        {
            while (true)
            {
                yield return CatSystem.WaitForMillisSecond(HeartBeatInterval);
                CatSystem.NetTaskQueue.ExecuteTaskLater(() =>
                {
                    // The heartbeat is a single zero byte sent straight through PacketClient,
                    // bypassing the dynamic-password encryption.
                    RsaPacketClient.PacketClient.Send(new byte[]
                    {
                        0
                    });
                });
            }
            // ReSharper disable once IteratorNeverReturns
        }

        /// <summary>
        /// The first call creates and sends a password; later calls regenerate it only when stale,
        /// for example Time 10000, interval 5000 and now 15000 gives 5000 &gt;= 5000, so a new one
        /// is made.
        /// </summary>
        private void RefreshDynamicPassword()
        {
            if (_dynamicPasswordForSend == null)
            {
                _dynamicPasswordForSend = new DynamicPassword();
                UpdateDynamicPassword(_dynamicPasswordForSend);
            }
            else
            {
                if (CatSystem.CurrentTimeMillis() - _dynamicPasswordForSend.Time >= DynamicPasswordRefreshInterval)
                {
                    UpdateDynamicPassword(_dynamicPasswordForSend);
                }
            }
        }

        /// <summary>
        /// Runs forever, draining every queued connection event each frame before yielding, so
        /// events raised on network callbacks reach subscribers inside this coroutine.
        /// </summary>
        private IEnumerator DealVoid()
        {
            while (true)
            {
                while (_needDealVoidDelegates.TryDequeue(out var one))
                {
                    switch (one)
                    {
                        case VoidDelegate.ConnectSuccess:
                            foreach (var connectSuccessDelegate in OnConnectSuccess.ToList())
                            {
                                try
                                {
                                    // A handler that returns Remove is taken out of the live list;
                                    // the snapshot from ToList keeps the loop valid while doing
                                    // so.
                                    if (connectSuccessDelegate?.Invoke() == NetEventDelegateReturnA.Remove)
                                    {
                                        OnConnectSuccess.Remove(connectSuccessDelegate);
                                    }
                                }
                                catch (Exception exception)
                                {
                                    Log?.Log(exception);
                                }
                            }
                            break;
                        case VoidDelegate.ConnectFail:
                            foreach (var connectFailDelegate in OnConnectFail.ToList())
                            {
                                try
                                {
                                    if (connectFailDelegate?.Invoke() == NetEventDelegateReturnA.Remove)
                                    {
                                        OnConnectFail.Remove(connectFailDelegate);
                                    }
                                }
                                catch (Exception exception)
                                {
                                    Log?.Log(exception);
                                }
                            }

                            break;
                        case VoidDelegate.DisConnect:
                            foreach (var disConnectDelegate in OnDisConnect.ToList())
                            {
                                try
                                {
                                    if (disConnectDelegate.Invoke() == NetEventDelegateReturnA.Remove)
                                    {
                                        OnDisConnect.Remove(disConnectDelegate);
                                    }
                                }
                                catch (Exception exception)
                                {
                                    Log?.Log(exception);
                                }
                            }

                            break;
                    }
                }

                yield return null;
            }
            // ReSharper disable once IteratorNeverReturns
        }

        /// <summary>
        /// Rejection sampling: bytes 250 to 255 are redrawn so that 0 to 249 map evenly onto ten
        /// digits, e.g. 137 gives 7, while 252 is discarded.
        /// </summary>
        private static int NextSecureDigit()
        {
            var buffer = new byte[1];
            do
            {
                SecureRandom.GetBytes(buffer);
            } while (buffer[0] >= 250);

            return buffer[0] % 10;
        }

        /// <summary>
        /// Builds a new password and timestamp on the same object, then sends it to the server over
        /// the RSA channel on the network task queue.
        /// </summary>
        private void UpdateDynamicPassword(DynamicPassword dynamicPassword)
        {
            var randomPrefix = new byte[32];
            SecureRandom.GetBytes(randomPrefix);
            // 32 random bytes become 44 Base64 characters, and the ten digits appended below make
            // a 54-character password.
            dynamicPassword.Password = Convert.ToBase64String(randomPrefix);
            for (var i = 0; i < 10; i++)
            {
                dynamicPassword.Password = dynamicPassword.Password + NextSecureDigit().ToString();
            }
            dynamicPassword.Time = CatSystem.CurrentTimeMillis();
            // Serialised now so the queued task sends the password and time exactly as they were
            // at this moment.
            var dynamicPasswordToString = dynamicPassword.exportJSONObject().ToString();
            CatSystem.NetTaskQueue.ExecuteTaskLater(() =>
                {
                    try
                    {
                        RsaPacketClient.RsaSend(dynamicPasswordToString);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                , (b) =>
                {
                    // The flag is set only if RsaSend did not throw; the second lambda receives
                    // the first one's return value.
                    if (b)
                    {
                        _haveSendDynamicPassword = true;
                    }
                });
        }

        /// <summary>
        /// Runs forever; each frame it drains JSON, then strings, then bytes, and yields once all
        /// three queues are empty.
        /// </summary>
        private IEnumerator DealReceive()
        {
            while (true)
            {
                while (_needReceiveJson.TryDequeue(out var jsonObject))
                {
                    foreach (var receiveJsonDelegate in OnReceiveJson.ToList())
                    {
                        try
                        {
                            var returnType = receiveJsonDelegate?.Invoke(jsonObject);
                            // Match ends dispatch of this message; MatchRemove also removes the
                            // handler; NotMatchRemove removes it but lets later handlers see the
                            // message; NotMatch or a null handler just passes it on.
                            if (returnType == NetEventDelegateReturnB.Match)
                            {
                                break;
                            }

                            if (returnType == NetEventDelegateReturnB.MatchRemove)
                            {
                                OnReceiveJson.Remove(receiveJsonDelegate);
                                break;
                            }

                            if (returnType == NetEventDelegateReturnB.NotMatchRemove)
                            {
                                OnReceiveJson.Remove(receiveJsonDelegate);
                            }
                        }
                        catch (Exception exception)
                        {
                            // A throwing handler is logged and the next handler still gets the
                            // same message.
                            Log?.Log(exception);
                        }
                    }
                }

                while (_needReceiveStrList.TryDequeue(out var strData))
                {
                    foreach (var receiveStringDelegate in OnReceiveString.ToList())
                    {
                        try
                        {
                            var returnType = receiveStringDelegate?.Invoke(strData);
                            if (returnType == NetEventDelegateReturnB.Match)
                            {
                                break;
                            }

                            if (returnType == NetEventDelegateReturnB.MatchRemove)
                            {
                                OnReceiveString.Remove(receiveStringDelegate);
                                break;
                            }

                            if (returnType == NetEventDelegateReturnB.NotMatchRemove)
                            {
                                OnReceiveString.Remove(receiveStringDelegate);
                            }
                        }
                        catch (Exception exception)
                        {
                            Log?.Log(exception);
                        }
                    }
                }

                while (_needReceiveBts.TryDequeue(out var btsData))
                {
                    foreach (var receiveBytesDelegate in OnReceiveBytes.ToList())
                    {
                        try
                        {
                            var returnType = receiveBytesDelegate?.Invoke(btsData);
                            if (returnType == NetEventDelegateReturnB.Match)
                            {
                                break;
                            }

                            if (returnType == NetEventDelegateReturnB.MatchRemove)
                            {
                                OnReceiveBytes.Remove(receiveBytesDelegate);
                                break;
                            }

                            if (returnType == NetEventDelegateReturnB.NotMatchRemove)
                            {
                                OnReceiveBytes.Remove(receiveBytesDelegate);
                            }
                        }
                        catch (Exception exception)
                        {
                            Log?.Log(exception);
                        }
                    }
                }

                yield return null;
            }
            // ReSharper disable once IteratorNeverReturns
        }
        
        /// <summary>
        /// Only queues the array; it is copied when DealSend dequeues it, so changes made to it
        /// before then are still sent.
        /// </summary>
        public void SendBytes(byte[] bytes)
        {
            _needSendBts.Enqueue(bytes);
        }

        public void SendString(string data)
        {
            _needSendStrList.Enqueue(data);
        }

        /// <summary>
        /// The protocol is serialised at call time, so later changes to the object are not sent.
        /// </summary>
        public void SendJsonProtocol(JsonProtocol jsonProtocol)
        {
            _needSendStrList.Enqueue(jsonProtocol.exportJSONObject().ToString());
        }

        /// <summary>
        /// Runs forever; until the handshake flags are set, queued payloads simply wait across
        /// frames.
        /// </summary>
        private IEnumerator DealSend()
        {
            while (true)
            {
                if (_haveGotServerRsaPublicKey)
                {
                    if (_haveSendLocalRsaPublicKey)
                    {
                        // Called every frame before draining, so a stale password is replaced
                        // before new payloads are encrypted.
                        RefreshDynamicPassword();
                        if (_haveSendDynamicPassword)
                        {
                            bool haveData;
                            do
                            {
                                haveData = _needSendStrList.TryDequeue(out var data);
                                if (haveData)
                                {
                                    var needSendStrCopy = data;
                                    // The password is captured now so a later refresh cannot
                                    // change the key used by an already queued send task.
                                    var password = _dynamicPasswordForSend.Password;
                                    CatSystem.NetTaskQueue.ExecuteTaskLater(() =>
                                    {
                                        var dynamicPasswordPackageProtocol = new DynamicPasswordPackageProtocol
                                        {
                                            Password = password
                                        };
                                        dynamicPasswordPackageProtocol.SetDataString(needSendStrCopy);
                                        RsaPacketClient.PacketClient.Send(dynamicPasswordPackageProtocol.ExportBinary());
                                    });
                                }
                            } while (haveData);
                            do
                            {
                                haveData = _needSendBts.TryDequeue(out var bts);
                                if (haveData)
                                {
                                    // The closure gets its own copy, taken at dequeue time, so the
                                    // caller's array can change afterwards without affecting the
                                    // packet.
                                    var needSendBtCopy = new byte[bts.Length];
                                    Array.Copy(bts, 0, needSendBtCopy, 0, bts.Length);
                                    var password = _dynamicPasswordForSend.Password;
                                    CatSystem.NetTaskQueue.ExecuteTaskLater(() =>
                                    {
                                        var dynamicPasswordPackageProtocol = new DynamicPasswordPackageProtocol
                                        {
                                            Password = password
                                        };
                                        dynamicPasswordPackageProtocol.SetDataBytes(needSendBtCopy);
                                        RsaPacketClient.PacketClient.Send(dynamicPasswordPackageProtocol
                                            .ExportBinary());
                                    });
                                }
                            } while (haveData);
                        }
                    }
                }

                yield return null;
            }
            // ReSharper disable once IteratorNeverReturns
        }

        /// <summary>
        /// Each call appends another full set of listeners, so calling Connect twice registers
        /// everything twice.
        /// </summary>
        private void InitListener()
        {
            // Both handshake listeners return Remove, so each flag is set by the first matching
            // event only.
            RsaPacketClient.AppendGotServerRsaPublicKeyDelegate(() =>
            {
                _haveGotServerRsaPublicKey = true;
                return NetEventDelegateReturnA.Remove;
            });
            RsaPacketClient.AppendRsaPublicKeySendDelegate(() =>
            {
                _haveSendLocalRsaPublicKey = true;
                return NetEventDelegateReturnA.Remove;
            });
            // Any RSA JSON message that loads as a DynamicPassword replaces the receive password;
            // other messages get NotMatch and stay available to other RSA JSON listeners.
            RsaPacketClient.AppendReceiveRsaJsonDelegate((jObject) =>
            {
                var receiveData = new DynamicPassword();
                if (receiveData.load(jObject))
                {
                    _dynamicPasswordForReceive = receiveData;
                    return NetEventDelegateReturnB.Match;
                }

                return NetEventDelegateReturnB.NotMatch;
            });
            RsaPacketClient.PacketClient.AppendReceiveBytesDelegate((bytes) =>
            {
                // Packets arriving before the server's password is known are not decrypted and are
                // passed on as NotMatch.
                if (_dynamicPasswordForReceive != null)
                {
                    var dynamicPasswordPackageProtocol = new DynamicPasswordPackageProtocol
                    {
                        Password = _dynamicPasswordForReceive.Password
                    };
                    if (dynamicPasswordPackageProtocol.Load(bytes))
                    {
                        if (dynamicPasswordPackageProtocol.GetTypeProtocol() ==
                            DynamicPasswordPackageProtocol.TypeString)
                        {
                            var dataString = dynamicPasswordPackageProtocol.GetDataString();
                            try
                            {
                                // String payloads are first parsed as JSON; if the constructor
                                // throws, the raw string is queued instead.
                                var dorvaLiaJObject = new DorvaLiaJObject(dataString);
                                _needReceiveJson.Enqueue(dorvaLiaJObject);
                            }
                            catch (Exception)
                            {
                                _needReceiveStrList.Enqueue(dataString);
                            }
                        }
                        else
                        {
                            _needReceiveBts.Enqueue(dynamicPasswordPackageProtocol.GetDataBytes());
                        }

                        return NetEventDelegateReturnB.Match;
                    }
                }

                return NetEventDelegateReturnB.NotMatch;
            });
            // Connection events are only queued here, so OnConnectSuccess and the other lists run
            // later inside DealVoid.
            RsaPacketClient.PacketClient.TcpClient.AppendConnectSuccessDelegate(() =>
            {
                _needDealVoidDelegates.Enqueue(VoidDelegate.ConnectSuccess);
                return NetEventDelegateReturnA.Remove;
            });
            RsaPacketClient.PacketClient.TcpClient.AppendConnectErrorDelegate((e) =>
            {
                _needDealVoidDelegates.Enqueue(VoidDelegate.ConnectFail);
                return NetEventDelegateReturnA.Remove;
            });
            // Receive errors and send errors both become a DisConnect event, which by default
            // closes and disposes the client.
            RsaPacketClient.PacketClient.TcpClient.AppendReceiveBytesErrorDelegate((exception) =>
            {
                _needDealVoidDelegates.Enqueue(VoidDelegate.DisConnect);
                return NetEventDelegateReturnA.Remove;
            });
            RsaPacketClient.PacketClient.TcpClient.AppendSendBytesErrorDelegate((bytes, exception) =>
            {
                _needDealVoidDelegates.Enqueue(VoidDelegate.DisConnect);
                return NetEventDelegateReturnA.Remove;
            });
        }

        /// <summary>
        /// Listeners and coroutines are set up before RsaPacketClient.Connect so no early callback
        /// or handshake event is missed.
        /// </summary>
        public void Connect()
        {
            this.InitListener();
            _sendDataTask = this.DealSend();
            Association.Start(_sendDataTask);
            _receiveDataTask = this.DealReceive();
            Association.Start(_receiveDataTask);
            _dealVoid = this.DealVoid();
            Association.Start(_dealVoid);
            RsaPacketClient.Connect();
        }

        /// <summary>
        /// Also removes the constructor's built-in handlers, so after this call a connect will not
        /// start the heartbeat and a failure will not dispose.
        /// </summary>
        public void RemoveAllListener()
        {
            OnConnectFail.Clear();
            OnConnectSuccess.Clear();
            OnDisConnect.Clear();
            OnReceiveBytes.Clear();
            OnReceiveJson.Clear();
            OnReceiveString.Clear();
        }

        /// <summary>
        /// Disposes the RSA client and stops whichever coroutines were started; handles that are
        /// still null are skipped.
        /// </summary>
        public void Dispose()
        {
            if (RsaPacketClient != null)
            {
                RsaPacketClient.Dispose();
                if (_sendDataTask != null)
                {
                    Association.Stop(_sendDataTask);
                }

                if (_receiveDataTask != null)
                {
                    Association.Stop(_receiveDataTask);
                }

                if (_connectTask != null)
                {
                    Association.Stop(_connectTask);
                }

                if (_dealVoid != null)
                {
                    Association.Stop(_dealVoid);
                }
            }
        }
        
        /// <summary>
        /// For the A-type delegates, returning Remove makes DealVoid drop the handler after this
        /// call.
        /// </summary>
        public delegate NetEventDelegateReturnA ConnectFailDelegate();

        public delegate NetEventDelegateReturnA ConnectSuccessDelegate();

        public delegate NetEventDelegateReturnA DisConnectDelegate();

        /// <summary>
        /// For the B-type delegates, the NetEventDelegateReturnB value controls dispatch as
        /// described in DealReceive.
        /// </summary>
        public delegate NetEventDelegateReturnB ReceiveBytesDelegate(byte[] bytes);

        public delegate NetEventDelegateReturnB ReceiveJsonDelegate(DorvaLiaJObject dorvaLiaJObject);

        public delegate NetEventDelegateReturnB ReceiveStringDelegate(string data);

        /// <summary>
        /// Starts at 1, so the three values are 1, 2 and 3.
        /// </summary>
        private enum VoidDelegate
        {
            ConnectSuccess = 1,
            ConnectFail,
            DisConnect,
        }
    }

    /// <summary>
    /// The password message exchanged over RSA: this client sends one of its own and loads the
    /// server's from incoming RSA JSON.
    /// </summary>
    public class DynamicPassword : JsonProtocol
    {
        public string Password { get; set; }

        public long Time { get; set; }

        public DorvaLiaJObject exportJSONObject()
        {
            DorvaLiaJObject @object = new DorvaLiaJObject();
            // The class tag is what load checks, so both sides must use this exact string.
            @object.Add("class", "Hot.DorvaLiaHot.net.protocol.DynamicPassword");
            if (Password != null)
            {
                @object.Add("password", Password);
            }

            // A zero Time is left out, and load then keeps the default Time of 0.
            if (Time != 0)
            {
                @object.Add("time", Time);
            }

            return @object;
        }

        /// <summary>
        /// Returns false when the class key is missing or differs, or when reading a value throws;
        /// missing password or time keys still count as a match.
        /// </summary>
        public bool load(DorvaLiaJObject json)
        {
            if (!json.isHasKey("class"))
            {
                return false;
            }

            try
            {
                if (!json.get("class").asString().Equals("Hot.DorvaLiaHot.net.protocol.DynamicPassword"))
                {
                    return false;
                }

                if (json.isHasKey("password"))
                {
                    Password = json.get("password").asString();
                }


                if (json.isHasKey("time"))
                {
                    Time = json.get("time").asLong();
                }

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }
    }

    /// <summary>
    /// Carries one payload, either a string or a byte array, encrypted with Password; the base
    /// class handles the type head around it.
    /// </summary>
    class DynamicPasswordPackageProtocol : AbsTypeHeadBinaryProtocol
    {
        /// <summary>
        /// Stays -1 until a setter or LoadExceptType assigns TypeBt or TypeString.
        /// </summary>
        private int _typeProtocol = -1;
        private byte[] _dataBytes;
        private string _dataString;
        public static readonly int TypeBt = 0;
        public static readonly int TypeString = 1;

        /// <summary>
        /// Write-only: callers set it before export or load, and only this class reads it.
        /// </summary>
        public string Password { private get; set; }


        /// <summary>
        /// Null when the packet holds a string, since the setters clear the other field.
        /// </summary>
        public byte[] GetDataBytes()
        {
            return _dataBytes;
        }

        public void SetDataBytes(byte[] dataBytes)
        {
            _dataBytes = dataBytes;
            _dataString = null;
            _typeProtocol = DynamicPasswordPackageProtocol.TypeBt;
        }

        public string GetDataString()
        {
            return _dataString;
        }

        public void SetDataString(string dataString)
        {
            _dataString = dataString;
            _dataBytes = null;
            _typeProtocol = DynamicPasswordPackageProtocol.TypeString;
        }

        public int GetTypeProtocol()
        {
            return _typeProtocol;
        }

        /// <summary>
        /// Output layout is one type byte followed by the encrypted payload, e.g. a string whose
        /// encryption gives 20 bytes yields 21 bytes starting with 1.
        /// </summary>
        protected override byte[] ExportBinaryExceptType()
        {
            try
            {
                byte[] bytes;
                if (_typeProtocol == TypeString)
                {
                    bytes = PasswordDevice.EncryptStrToBytes(_dataString, Password);
                }
                else
                {
                    bytes = PasswordDevice.EncryptBytesToBytes(_dataBytes, Password);
                }

                var dataTemp = new byte[1 + bytes.Length];
                dataTemp[0] = (byte) _typeProtocol;
                Array.Copy(bytes, 0, dataTemp, 1, bytes.Length);
                return dataTemp;
            }
            catch (Exception e)
            {
                // Failures are logged and reported as a null array rather than thrown.
                Debug.AsLog.Log(e);
                return null;
            }
        }

        /// <summary>
        /// Reverses ExportBinaryExceptType: the first byte picks the type, and the rest is
        /// decrypted with Password.
        /// </summary>
        protected override bool LoadExceptType(byte[] bs)
        {
            try
            {
                // An empty input makes the array size -1, which throws and is reported as false.
                var bytes = new byte[bs.Length - 1];
                Array.Copy(bs, 1, bytes, 0, bytes.Length);
                // Any first byte other than 1 is decoded as bytes, not only 0.
                if (bs[0] == DynamicPasswordPackageProtocol.TypeString)
                {
                    _typeProtocol = TypeString;
                    _dataString = PasswordDevice.DecryptBytesToStr(bytes, Password);
                }
                else
                {
                    _typeProtocol = TypeBt;
                    _dataBytes = PasswordDevice.DecryptBytesToBytes(bytes, Password);
                }

                return true;
            }
            catch (Exception)
            {
                // ignored
            }

            return false;
        }

        protected override string UniqueType()
        {
            // This name is returned to the base class as the protocol's type identifier.
            return "dorvalia.net.protocol.binaryProtocol.DynamicPasswordPackageProtocol";
        }
    }
}
