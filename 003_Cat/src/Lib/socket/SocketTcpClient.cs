/*
 * Runs one TCP connection on its own background thread and reports connect, receive, send and
 * error events to listener lists. Connect starts that thread. The thread connects, publishes the
 * stream for SendBytes, and then reads until end of stream or an error. _lock guards the TcpClient
 * between that thread and Close, and _sendLock serializes writes. The volatile _closed flag stops
 * every notice once Close runs. A listener can unregister itself by returning Remove, and a
 * listener that throws is logged without stopping the others.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Cat.Native;

namespace Cat.Lib.socket
{
    /// <summary>
    /// tcp连接，连接和接收都在后台线程，结果通过监听通知
    /// </summary>
    public class SocketTcpClient : IDisposable
    {
        /// <summary>
        /// 日志
        /// </summary>
        public ILog Log { get; set; } = Debug.AsLog;

        private readonly string _host;

        private readonly int _port;

        /// <summary>
        /// Shared by ConnectAndReceive and Close. Close either sees the new client and disposes it,
        /// or the thread sees _closed and disposes the client itself.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Serializes SendBytes, so writes from different threads never interleave on the stream.
        /// </summary>
        private readonly object _sendLock = new object();

        private TcpClient _tcpClient;

        /// <summary>
        /// Null until the connection succeeds, and Close does not reset it. After Close, writes
        /// fail on the disposed stream, and because _closed is set they are not reported.
        /// </summary>
        private volatile NetworkStream _stream;

        /// <summary>
        /// Set by Close and never cleared, so an instance cannot reconnect after closing.
        /// </summary>
        private volatile bool _closed;

        /// <summary>
        /// 构造方法，不连接
        /// </summary>
        public SocketTcpClient( string host, int port )
        {
            _host = host;
            _port = port;
        }

        /// <summary>
        /// 在后台线程连接，成功后在同一线程接收数据，不抛出异常
        /// </summary>
        public void Connect()
        {
            // IsBackground keeps this thread from holding the process open at exit.
            var thread = new Thread( ConnectAndReceive ) { IsBackground = true };
            thread.Start();
        }

        private void ConnectAndReceive()
        {
            NetworkStream stream;
            try
            {
                var tcpClient = new TcpClient();
                lock( _lock )
                {
                    if( _closed )
                    {
                        tcpClient.Dispose();
                        return;
                    }

                    _tcpClient = tcpClient;
                }

                // Blocks this thread. If Close disposes the client meanwhile, Connect throws, and
                // the catch stays silent because _closed is set.
                tcpClient.Connect( _host, _port );
                stream = tcpClient.GetStream();
                _stream = stream;
            }
            catch( Exception e )
            {
                if( !_closed )
                {
                    NoticeConnectError( e );
                }

                return;
            }

            // Close may run between connecting and here; in that case no success notice is sent.
            if( _closed )
            {
                return;
            }

            NoticeConnectSuccess();

            // A read returns whatever has arrived, so one logical message may span several
            // notices, or several may share one.
            var buffer = new byte[8192];
            while( true )
            {
                int len;
                Exception error = null;
                try
                {
                    len = stream.Read( buffer, 0, buffer.Length );
                }
                catch( Exception e )
                {
                    // -1 routes the failure into the len <= 0 branch below. A read of 0 is the
                    // peer closing, which is reported as EndOfStreamException.
                    len = -1;
                    error = e;
                }

                // 本地关闭后读到的结束或异常不通知
                if( _closed )
                {
                    return;
                }

                if( len <= 0 )
                {
                    NoticeReceiveBytesError( error ?? new EndOfStreamException( "连接已被关闭" ) );
                    return;
                }

                // Each notice gets its own array of exactly len bytes, so the buffer can be reused
                // on the next read.
                var bytes = new byte[len];
                Array.Copy( buffer, 0, bytes, 0, len );
                NoticeReceiveBytes( bytes );
            }
        }

        /// <summary>
        /// 发送，线程安全，失败时通知发送错误，不抛出异常
        /// </summary>
        public void SendBytes( byte[] bytes )
        {
            lock( _sendLock )
            {
                try
                {
                    // Read once into a local, because the connection thread may set _stream at any
                    // time.
                    var stream = _stream;
                    if( stream == null )
                    {
                        throw new InvalidOperationException( "未连接" );
                    }

                    stream.Write( bytes, 0, bytes.Length );
                }
                catch( Exception e )
                {
                    if( !_closed )
                    {
                        NoticeSendBytesError( bytes, e );
                    }

                    return;
                }

                // Success is reported while still holding _sendLock, so send notices follow the
                // order of the writes.
                if( !_closed )
                {
                    NoticeSendBytes( bytes );
                }
            }
        }

        /// <summary>
        /// 关闭，之后不再通知任何事件
        /// </summary>
        public void Close()
        {
            TcpClient tcpClient;
            lock( _lock )
            {
                // Set inside the lock, so ConnectAndReceive cannot store a new client after this
                // point.
                _closed = true;
                tcpClient = _tcpClient;
                _tcpClient = null;
            }

            try
            {
                // Disposing closes the socket, which ends a pending Connect or Read on the
                // background thread. That thread then sees _closed and exits without notices.
                tcpClient?.Dispose();
            }
            catch( Exception e )
            {
                Log?.Log( e );
            }
        }

        public void Dispose()
        {
            Close();
        }

        #region 监听收到数据

        public delegate NetEventDelegateReturnA ReceiveBytesDelegate( byte[] bytes );

        private readonly SafeList<ReceiveBytesDelegate> _receiveBytesDelegates = new SafeList<ReceiveBytesDelegate>();

        public void AppendReceiveBytesDelegate( ReceiveBytesDelegate receiveBytes )
        {
            _receiveBytesDelegates.Add( receiveBytes );
        }

        private void NoticeReceiveBytes( byte[] bytes )
        {
            // Iterates a ToList snapshot, so listeners may add or remove entries during a notice.
            // ?. skips null entries, and an entry is removed only when it returns Remove.
            foreach( var item in _receiveBytesDelegates.ToList() )
            {
                try
                {
                    if( item?.Invoke( bytes ) == NetEventDelegateReturnA.Remove )
                    {
                        _receiveBytesDelegates.Remove( item );
                    }
                }
                catch( Exception e )
                {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听发送数据完成

        public delegate NetEventDelegateReturnA SendBytesDelegate( byte[] bytes );

        private readonly SafeList<SendBytesDelegate> _sendBytesDelegates = new SafeList<SendBytesDelegate>();

        public void AppendSendBytesDelegate( SendBytesDelegate sendBytes )
        {
            _sendBytesDelegates.Add( sendBytes );
        }

        /// <summary>
        /// Runs on the sending thread, inside _sendLock.
        /// </summary>
        private void NoticeSendBytes( byte[] bytes )
        {
            foreach( var item in _sendBytesDelegates.ToList() )
            {
                try
                {
                    if( item?.Invoke( bytes ) == NetEventDelegateReturnA.Remove )
                    {
                        _sendBytesDelegates.Remove( item );
                    }
                }
                catch( Exception e )
                {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听连接成功

        public delegate NetEventDelegateReturnA ConnectSuccessDelegate();

        private readonly SafeList<ConnectSuccessDelegate> _connectSuccessDelegates =
            new SafeList<ConnectSuccessDelegate>();

        public void AppendConnectSuccessDelegate( ConnectSuccessDelegate connectSuccess )
        {
            _connectSuccessDelegates.Add( connectSuccess );
        }

        /// <summary>
        /// Runs on the connection thread before the first read, so it always precedes any receive
        /// notice.
        /// </summary>
        private void NoticeConnectSuccess()
        {
            foreach( var item in _connectSuccessDelegates.ToList() )
            {
                try
                {
                    if( item?.Invoke() == NetEventDelegateReturnA.Remove )
                    {
                        _connectSuccessDelegates.Remove( item );
                    }
                }
                catch( Exception e )
                {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听连接失败

        public delegate NetEventDelegateReturnA ConnectErrorDelegate( Exception exception );

        private readonly SafeList<ConnectErrorDelegate> _connectErrorDelegates = new SafeList<ConnectErrorDelegate>();

        public void AppendConnectErrorDelegate( ConnectErrorDelegate connectError )
        {
            _connectErrorDelegates.Add( connectError );
        }

        /// <summary>
        /// Runs on the connection thread, which ends right after.
        /// </summary>
        private void NoticeConnectError( Exception exception )
        {
            foreach( var item in _connectErrorDelegates.ToList() )
            {
                try
                {
                    if( item?.Invoke( exception ) == NetEventDelegateReturnA.Remove )
                    {
                        _connectErrorDelegates.Remove( item );
                    }
                }
                catch( Exception e )
                {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听接收错误(断开)

        public delegate NetEventDelegateReturnA ReceiveBytesErrorDelegate( Exception exception );

        private readonly SafeList<ReceiveBytesErrorDelegate> _receiveBytesErrorDelegates =
            new SafeList<ReceiveBytesErrorDelegate>();

        public void AppendReceiveBytesErrorDelegate( ReceiveBytesErrorDelegate receiveBytesError )
        {
            _receiveBytesErrorDelegates.Add( receiveBytesError );
        }

        /// <summary>
        /// Sent at most once per connection, after which the receive thread ends.
        /// </summary>
        private void NoticeReceiveBytesError( Exception exception )
        {
            foreach( var item in _receiveBytesErrorDelegates.ToList() )
            {
                try
                {
                    if( item?.Invoke( exception ) == NetEventDelegateReturnA.Remove )
                    {
                        _receiveBytesErrorDelegates.Remove( item );
                    }
                }
                catch( Exception e )
                {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听发送错误

        public delegate NetEventDelegateReturnA SendBytesErrorDelegate( byte[] bytes, Exception exception );

        private readonly SafeList<SendBytesErrorDelegate> _sendBytesErrorDelegates =
            new SafeList<SendBytesErrorDelegate>();

        public void AppendSendBytesErrorDelegate( SendBytesErrorDelegate sendBytesError )
        {
            _sendBytesErrorDelegates.Add( sendBytesError );
        }

        /// <summary>
        /// Receives the bytes whose write failed, so a listener can tell which send it was.
        /// </summary>
        private void NoticeSendBytesError( byte[] bytes, Exception exception )
        {
            foreach( var item in _sendBytesErrorDelegates.ToList() )
            {
                try
                {
                    if( item?.Invoke( bytes, exception ) == NetEventDelegateReturnA.Remove )
                    {
                        _sendBytesErrorDelegates.Remove( item );
                    }
                }
                catch( Exception e )
                {
                    Log?.Log( e );
                }
            }
        }

        #endregion
    }
}
