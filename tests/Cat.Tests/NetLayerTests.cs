/*
 * Unit-tests the client's net layer without the app: PasswordDevice encryption, RSA keys in the
 * app's own format, the length-framed packet packer and pickup, and the raw TCP client.
 * PasswordDevice is checked against fixed vectors and by round trip, and RSA against .NET's RSA as
 * an independent peer. The socket tests wire a SocketTcpClient to a loopback TcpListener through
 * the Watched helper, whose callbacks record sends, receives and errors. The static constructor
 * installs a minimal platform service first, because the TCP client reaches DependencyService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Cat.Lib;
using Cat.Lib.rsa;
using Cat.Lib.socket;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace Cat.Tests
{
    /// <summary>
    /// Net layer: PasswordDevice, RSA keys, JavaStandard framing, SocketTcpClient.
    /// </summary>
    public class NetLayerTests
    {
        static NetLayerTests()
        {
            // SocketTcpClient reads Debug.AsLog (DependencyService), which needs Device.PlatformServices.
            try
            {
                // Reading the property throws when no platform is set. Reading it first keeps a
                // platform some other test has already installed.
                _ = Device.PlatformServices;
            }
            catch (InvalidOperationException)
            {
                Device.PlatformServices = DispatchProxy.Create<IPlatformServices, NoPlatform>();
            }
        }

        // --- PasswordDevice (net-protocol.md §2.5) ---

        [Theory]
        [InlineData("1234", "", "81ea400363ee9d9781ea400363ee9d97")]
        [InlineData("1234", "hello", "c10bb40e322ba1717cd77e5bc704fcab33118d11c4")]
        [InlineData("1234", "x*100", "565924661b496711a0d9e86a53ba6e1de3d04884214a2ad466ff86b06b8153b49e1a0505b420c1ff4bafa9f3b7e5391d97a91058d8165a13337b56d23c65a75975def25eae7d234dbce9ac7e5c1550772d4753c69ecb39d3f738a098469e2537c745035c1a371387a1dda7b75465e61ee5563af4")]
        [InlineData("k", "x*5000", "md5:6c367f650b6b9ea1e255f4d792e213e5")]
        public void PasswordDevice_MatchesProtocolVectors(string password, string plain, string expected)
        {
            // A plain text of the form "x*N" means N bytes of 'x', which keeps long inputs out of
            // the attribute data.
            var bytes = plain.StartsWith("x*")
                ? Enumerable.Repeat((byte)'x', int.Parse(plain.Substring(2))).ToArray()
                : Encoding.UTF8.GetBytes(plain);

            var cipher = PasswordDevice.EncryptBytesToBytes(bytes, password);

            // A vector starting with "md5:" compares the MD5 of the cipher instead of the whole
            // long output. Either way the decrypt must give back the original bytes.
            var actual = expected.StartsWith("md5:") ? "md5:" + Hex(MD5.HashData(cipher)) : Hex(cipher);
            Assert.Equal(expected, actual);
            Assert.Equal(bytes, PasswordDevice.DecryptBytesToBytes(cipher, password));
        }

        [Fact]
        public void PasswordDevice_WrongPasswordThrows()
        {
            var cipher = PasswordDevice.EncryptStrToBytes("hello", "1234");

            // A key differing in one digit must fail with PasswordException and its fixed message,
            // not return wrong bytes.
            var e = Assert.Throws<PasswordException>(() => PasswordDevice.DecryptBytesToStr(cipher, "1235"));
            Assert.Equal("密码不匹配!", e.Message);
        }

        // --- RSA ---

        [Fact]
        public void Rsa_JavaKeysAndPkcs1BlocksMatchStandardRsa()
        {
            // A 512-bit key gives 64-byte cipher blocks. Exporting and re-importing both keys
            // checks that the Java-format text loads and exports unchanged.
            var pair = RsaKeyPair.CreateNewDorvaLiaRsaKeyPair(512);
            var publicKey = RsaPublicKey.CreateFromJavaKey(pair.RsaPublicKey.JavaKey);
            var privateKey = RsaPrivateKey.CreateFromJavaKey(pair.RsaPrivateKey.JavaKey);
            Assert.StartsWith("MFwwDQYJKoZIhvcNAQEBBQADSwAwSAJB", publicKey.JavaKey);
            Assert.Equal(pair.RsaPrivateKey.JavaKey, privateKey.JavaKey);

            // The same keys in .NET's RSA (X.509 / PKCS#8 import, PKCS#1 v1.5) as the independent peer.
            using var peer = RSA.Create();
            peer.ImportPkcs8PrivateKey(Convert.FromBase64String(privateKey.JavaKey), out _);
            // Importing the private key into .NET and exporting its public key must give the same
            // bytes as the app's public key, so both sides hold one key pair.
            Assert.Equal(Convert.FromBase64String(publicKey.JavaKey), peer.ExportSubjectPublicKeyInfo());

            var message = Enumerable.Range(0, 200).Select(i => (byte)i).ToArray();   // 4 blocks of 53 bytes
            var cipher = publicKey.EncryptBytesToBytes(message);
            // PKCS#1 v1.5 leaves 64 - 11 = 53 data bytes per block, so 200 bytes need 4 blocks and
            // 4 * 64 = 256 cipher bytes.
            Assert.Equal(4 * 64, cipher.Length);
            Assert.Equal(message, cipher.Chunk(64).SelectMany(b => peer.Decrypt(b, RSAEncryptionPadding.Pkcs1)).ToArray());

            // The reverse direction: the peer encrypts 53-byte chunks, and the app's private key
            // must decrypt the joined blocks back into one message.
            var peerCipher = message.Chunk(53).SelectMany(b => peer.Encrypt(b, RSAEncryptionPadding.Pkcs1)).ToArray();
            Assert.Equal(message, privateKey.DecryptBytesToBytes(peerCipher));
        }

        // --- JavaStandard framing ---

        [Fact]
        public void JavaStandardPickup_RebuildsFramesCutOrJoined()
        {
            var packager = new JavaStandardPackager();
            var big = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            // The four frames cover bytes, a string with a multibyte character, an empty payload
            // and a 300-byte payload, joined into one stream.
            var stream = packager.PacketBytes(new byte[] { 1, 2, 3 })
                .Concat(packager.PacketString("猫ab"))
                .Concat(packager.PacketBytes(new byte[0]))
                .Concat(packager.PacketBytes(big))
                .ToArray();
            Assert.Equal(new byte[] { 0, 0, 0, 0, 3, 1, 2, 3 }, stream.Take(8).ToArray());

            // Chunk sizes of 1, 4 and 7 cut frame headers and payloads at various points, and the
            // whole stream delivers all frames joined in one read.
            foreach (var chunkSize in new[] { 1, 4, 7, stream.Length })
            {
                var pickup = packager.CreatePackagePickupEr();
                var got = new List<IDataPackage>();
                for (var offset = 0; offset < stream.Length; offset += chunkSize)
                {
                    var bs = stream.Skip(offset).Take(chunkSize).ToArray();
                    // Same loop as PacketClient.DealReceiveBytes.
                    while (bs != null)
                    {
                        // AppendBytes takes what the current frame needs and hands back what is
                        // left, so one chunk can finish a frame and start the next. The loop ends
                        // when a frame is still incomplete or nothing is left.
                        bs = pickup.AppendBytes(bs);
                        if (!pickup.IsComplete())
                        {
                            break;
                        }
                        got.Add(pickup.GetDataPackage());
                        // Clear has to follow GetDataPackage. Without it the next frame's bytes
                        // would go into the finished one.
                        pickup.Clear();
                    }
                }

                // Every split must give the same four packages, with their types kept, including
                // the empty one.
                Assert.Equal(4, got.Count);
                Assert.Equal(new byte[] { 1, 2, 3 }, got[0].GetDataByBytes());
                Assert.Equal(DataPackageType.String, got[1].GetDataPackageType());
                Assert.Equal("猫ab", got[1].GetDataByString());
                Assert.Empty(got[2].GetDataByBytes());
                Assert.Equal(DataPackageType.Binary, got[3].GetDataPackageType());
                Assert.Equal(big, got[3].GetDataByBytes());
            }
        }

        // --- SocketTcpClient ---

        [Fact]
        public void SocketTcpClient_SendsAndReceives_AndReportsServerClose()
        {
            // Port 0 lets the system pick a free port, which Watched reads back from the listener.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new Watched(listener);
            try
            {
                client.Tcp.Connect();
                using (var server = listener.AcceptTcpClient())
                {
                    // The connect-success callback fires asynchronously, so the test waits on its
                    // event before using the stream.
                    Assert.True(client.Connected.Wait(5000));
                    var stream = server.GetStream();

                    client.Tcp.SendBytes(new byte[] { 5, 6, 7 });
                    var buffer = new byte[3];
                    // Read may return fewer bytes than asked, so it loops until all three have
                    // arrived.
                    for (var read = 0; read < 3;)
                    {
                        read += stream.Read(buffer, read, 3 - read);
                    }
                    Assert.Equal(new byte[] { 5, 6, 7 }, buffer);
                    Assert.Equal(new byte[] { 5, 6, 7 }, client.Sent.Single());

                    stream.Write(new byte[] { 8, 9 }, 0, 2);
                    // Received bytes arrive on the client's own thread, so the count is polled
                    // rather than read once.
                    Assert.True(SpinWait.SpinUntil(() => client.ReceivedCount == 2, 5000));
                    Assert.Equal(new byte[] { 8, 9 }, client.Received());
                    Assert.Equal(0, client.ReceiveErrors);
                }

                // Leaving the using block closes the server end, which the client must report as
                // exactly one receive error.
                Assert.True(SpinWait.SpinUntil(() => client.ReceiveErrors == 1, 5000));
            }
            finally
            {
                client.Tcp.Close();
                listener.Stop();
            }
        }

        [Fact]
        public void SocketTcpClient_LocalCloseFiresNothing()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new Watched(listener);
            try
            {
                client.Tcp.Connect();
                using (listener.AcceptTcpClient())
                {
                    Assert.True(client.Connected.Wait(5000));

                    // Closing locally and then sending must raise no error callback and record no
                    // send.
                    client.Tcp.Close();
                    client.Tcp.SendBytes(new byte[] { 1 });
                    // The pause gives any late callback time to fire before the counts are
                    // checked.
                    Thread.Sleep(300);

                    Assert.Equal(0, client.ReceiveErrors);
                    Assert.Equal(0, client.SendErrors);
                    Assert.Empty(client.Sent);
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// Records what a SocketTcpClient reports through its callbacks, which run on the client's
        /// threads. Counters use Interlocked and Volatile and the byte list a lock for that reason.
        /// </summary>
        private class Watched
        {
            public readonly SocketTcpClient Tcp;
            public readonly ManualResetEventSlim Connected = new ManualResetEventSlim();
            public readonly List<byte[]> Sent = new List<byte[]>();
            private readonly List<byte> _received = new List<byte>();
            private int _receiveErrors;
            private int _sendErrors;

            public int ReceiveErrors => Volatile.Read(ref _receiveErrors);
            public int SendErrors => Volatile.Read(ref _sendErrors);
            public int ReceivedCount { get { lock (_received) return _received.Count; } }
            public byte[] Received() { lock (_received) return _received.ToArray(); }

            public Watched(TcpListener listener)
            {
                Tcp = new SocketTcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                // Each callback returns NotRemove so it stays registered for later events.
                Tcp.AppendConnectSuccessDelegate(() => { Connected.Set(); return NetEventDelegateReturnA.NotRemove; });
                Tcp.AppendReceiveBytesDelegate(bytes => { lock (_received) _received.AddRange(bytes); return NetEventDelegateReturnA.NotRemove; });
                Tcp.AppendSendBytesDelegate(bytes => { lock (Sent) Sent.Add(bytes); return NetEventDelegateReturnA.NotRemove; });
                Tcp.AppendReceiveBytesErrorDelegate(e => { Interlocked.Increment(ref _receiveErrors); return NetEventDelegateReturnA.NotRemove; });
                Tcp.AppendSendBytesErrorDelegate((bytes, e) => { Interlocked.Increment(ref _sendErrors); return NetEventDelegateReturnA.NotRemove; });
            }
        }

        /// <summary>
        /// Lowercase hex matches the form of the expected vectors.
        /// </summary>
        private static string Hex(byte[] bytes) => Convert.ToHexString(bytes).ToLowerInvariant();

        /// <summary>
        /// Device.PlatformServices with no assemblies, so DependencyService finds nothing; nothing else is called.
        /// </summary>
        public class NoPlatform : DispatchProxy
        {
            /// <summary>
            /// Only GetAssemblies is answered, with an empty array, and every other member throws
            /// NotSupportedException, so any other use shows up at once.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(IPlatformServices.GetAssemblies))
                {
                    return new Assembly[0];
                }
                throw new NotSupportedException(targetMethod.Name);
            }
        }
    }
}
