// Stand-in for the app's backend server: the TCP side of the app's protocol on loopback.
// Frames (JavaStandardPackager), type heads (AbsTypeHeadBinaryProtocol), the RSA key exchange, both
// dynamic passwords, a 1-byte answer to each 1-byte app heartbeat; raw keep-alives are ignored.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using Assets.DorvaLia.json;
using Assets.DorvaLia.socket;
using Cat.Lib;
using Cat.Lib.rsa;
using Cat.Lib.socket;

namespace Cat.Server
{
    public class TcpWire
    {
        private readonly CatHandlers _handlers;
        private readonly RsaKeyPair _keyPair = RsaKeyPair.CreateNewDorvaLiaRsaKeyPair(1024);
        private readonly List<WireClient> _clients = new List<WireClient>();
        private TcpListener _listener;

        public TcpWire(CatHandlers handlers)
        {
            _handlers = handlers;
        }

        public int Port { get; private set; }

        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint) _listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "CatServer tcp" }.Start();
            return Port;
        }

        public void Stop()
        {
            _listener?.Stop();
            lock (_clients)
            {
                foreach (var client in _clients)
                {
                    client.Close();
                }
                _clients.Clear();
            }
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    var client = new WireClient(_listener.AcceptTcpClient(), _handlers, _keyPair);
                    lock (_clients)
                    {
                        _clients.Add(client);
                    }
                    new Thread(() =>
                    {
                        client.Run();
                        lock (_clients)
                        {
                            _clients.Remove(client);
                        }
                    }) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // listener stopped
            }
        }
    }

    internal class WireClient
    {
        private readonly TcpClient _tcpClient;
        private readonly NetworkStream _stream;
        private readonly CatHandlers _handlers;
        private readonly RsaKeyPair _keyPair;
        private readonly JavaStandardPackager _packager = new JavaStandardPackager();
        private readonly object _sendLock = new object();
        private readonly Connection _connection;
        private RsaPublicKey _clientPublicKey;
        private string _clientPassword;
        private string _serverPassword;

        public WireClient(TcpClient tcpClient, CatHandlers handlers, RsaKeyPair keyPair)
        {
            _tcpClient = tcpClient;
            _stream = tcpClient.GetStream();
            _handlers = handlers;
            _keyPair = keyPair;
            _connection = new Connection(Push) { Drop = Close };
        }

        public void Run()
        {
            _handlers.Open(_connection);
            try
            {
                // The client sends nothing but its own key until it has ours.
                SendPayload(new RsaPublicKeyNoticeProtocol
                {
                    PublicKey = Convert.FromBase64String(_keyPair.RsaPublicKey.JavaKey)
                }.ExportBinary());
                var pickup = _packager.CreatePackagePickupEr();
                var buffer = new byte[16384];
                int read;
                while ((read = _stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    var bytes = new byte[read];
                    Array.Copy(buffer, bytes, read);
                    while (bytes != null && bytes.Length > 0)
                    {
                        bytes = pickup.AppendBytes(bytes);
                        if (pickup.IsComplete())
                        {
                            var payload = pickup.GetDataPackage().GetDataByBytes();
                            pickup.Clear();
                            DealPayload(payload);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // connection gone
            }
            finally
            {
                _handlers.Close(_connection);
                Close();
            }
        }

        public void Close()
        {
            _tcpClient.Close();
        }

        private void DealPayload(byte[] payload)
        {
            try
            {
                var publicKeyNotice = new RsaPublicKeyNoticeProtocol();
                if (publicKeyNotice.Load(payload))
                {
                    _clientPublicKey = RsaPublicKey.CreateFromJavaKey(Convert.ToBase64String(publicKeyNotice.PublicKey));
                    return;
                }

                var rsaPackage = new ServerRsaPackageProtocol { LocalPrivateKey = _keyPair.RsaPrivateKey };
                if (rsaPackage.Load(payload))
                {
                    var rsaString = new RsaStringPackageProtocol();
                    var dynamicPassword = new DynamicPassword();
                    if (rsaString.Load(rsaPackage.Data) && dynamicPassword.load(new DorvaLiaJObject(rsaString.Data)))
                    {
                        _clientPassword = dynamicPassword.Password;
                        if (_serverPassword == null && _clientPublicKey != null)
                        {
                            SendServerPassword();
                        }
                    }
                    return;
                }

                if (_clientPassword == null)
                {
                    return;
                }
                var package = new ServerDynamicPasswordPackageProtocol { Password = _clientPassword };
                if (!package.Load(payload))
                {
                    return;
                }
                if (package.Kind == ServerDynamicPasswordPackageProtocol.TypeString)
                {
                    var result = _handlers.Handle(_connection, new DorvaLiaJObject(package.DataString));
                    if (result != null)
                    {
                        Push(result);
                    }
                }
                else if (package.DataBytes.Length == 1)
                {
                    // The app's heartbeat: any 1-byte bytes package keeps its watchdog quiet.
                    SendPayload(new ServerDynamicPasswordPackageProtocol
                    {
                        Password = _serverPassword,
                        Kind = ServerDynamicPasswordPackageProtocol.TypeBt,
                        DataBytes = new byte[] { 1 }
                    }.ExportBinary());
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("tcp: " + e.Message);
            }
        }

        private void SendServerPassword()
        {
            _serverPassword = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)) + CatSystem.CurrentTimeMillis();
            var json = new DynamicPassword
            {
                Password = _serverPassword,
                Time = CatSystem.CurrentTimeMillis()
            }.exportJSONObject().ToString();
            SendPayload(new ServerRsaPackageProtocol
            {
                PeerPublicKey = _clientPublicKey,
                Data = new RsaStringPackageProtocol { Data = json }.ExportBinary()
            }.ExportBinary());
        }

        /// <summary>A JSON message to this client (a reply or a push); dropped before the handshake.</summary>
        private void Push(JsonProtocol message)
        {
            if (_serverPassword == null)
            {
                return;
            }
            try
            {
                SendPayload(new ServerDynamicPasswordPackageProtocol
                {
                    Password = _serverPassword,
                    Kind = ServerDynamicPasswordPackageProtocol.TypeString,
                    DataString = message.exportJSONObject().ToString()
                }.ExportBinary());
            }
            catch (Exception)
            {
                // connection gone; its reader cleans up
            }
        }

        private void SendPayload(byte[] payload)
        {
            var frame = _packager.PacketBytes(payload);
            lock (_sendLock)
            {
                _stream.Write(frame, 0, frame.Length);
            }
        }
    }

    /// <summary>
    /// The RSA package of the wire. The project's RsaPackageProtocol keeps both keys in statics (one
    /// peer per process: the app's); the server has one client key per connection.
    /// </summary>
    internal class ServerRsaPackageProtocol : AbsTypeHeadBinaryProtocol
    {
        public byte[] Data { get; set; }

        public RsaPublicKey PeerPublicKey { get; set; }

        public RsaPrivateKey LocalPrivateKey { get; set; }

        protected override byte[] ExportBinaryExceptType()
        {
            return PeerPublicKey.EncryptBytesToBytes(Data);
        }

        protected override bool LoadExceptType(byte[] bs)
        {
            try
            {
                Data = LocalPrivateKey.DecryptBytesToBytes(bs);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override string UniqueType()
        {
            return "dorvalia.net.protocol.binaryProtocol.RSAPackageProtocol";
        }
    }

    /// <summary>
    /// The dynamic-password package of the wire: [kind][PasswordDevice cipher text], kind 1 = string,
    /// anything else = bytes. The project's DynamicPasswordPackageProtocol is internal to Cat.
    /// </summary>
    internal class ServerDynamicPasswordPackageProtocol : AbsTypeHeadBinaryProtocol
    {
        public const int TypeBt = 0;
        public const int TypeString = 1;

        public string Password { get; set; }

        public int Kind { get; set; }

        public byte[] DataBytes { get; set; }

        public string DataString { get; set; }

        protected override byte[] ExportBinaryExceptType()
        {
            var bytes = Kind == TypeString
                ? PasswordDevice.EncryptStrToBytes(DataString, Password)
                : PasswordDevice.EncryptBytesToBytes(DataBytes, Password);
            var data = new byte[1 + bytes.Length];
            data[0] = (byte) Kind;
            Array.Copy(bytes, 0, data, 1, bytes.Length);
            return data;
        }

        protected override bool LoadExceptType(byte[] bs)
        {
            try
            {
                var bytes = new byte[bs.Length - 1];
                Array.Copy(bs, 1, bytes, 0, bytes.Length);
                if (bs[0] == TypeString)
                {
                    Kind = TypeString;
                    DataString = PasswordDevice.DecryptBytesToStr(bytes, Password);
                }
                else
                {
                    Kind = TypeBt;
                    DataBytes = PasswordDevice.DecryptBytesToBytes(bytes, Password);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override string UniqueType()
        {
            return "dorvalia.net.protocol.binaryProtocol.DynamicPasswordPackageProtocol";
        }
    }
}
