/*
 * Turns a SocketTcpClient's raw byte stream into whole packets in both directions, using an
 * IPackager to frame outgoing data and to build the pickup-ers that reassemble incoming bytes.
 * Bytes from the TCP client's receive event go through DealReceiveBytes. There they build up in a
 * pickup-er until a packet is complete, and the packet is then dispatched by type to the string or
 * byte receive listeners. Send tells the send listeners about the plain payload first, then hands
 * the packed bytes to the TCP client. When recordSendDone is set, a second pickup-er rebuilds
 * packets from the TCP client's send event and raises the done listeners. Listener return values
 * decide who is removed and whether later listeners still run.
 */
using System;
using System.Net.Sockets;
using Cat.Native;

namespace Cat.Lib.socket
{
    /// <summary>
    /// 数据包client
    /// </summary>
    public class PacketClient : IDisposable
    {
        /// <summary>
        /// 日志
        /// </summary>
        public ILog Log { get; set; } = Debug.AsLog;

        /// <summary>
        /// tcpClient
        /// </summary>
        public SocketTcpClient TcpClient { get; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public PacketClient( string host, int port, IPackager packager ) : this( host, port, packager, false )
        {
        }

        /// <summary>
        /// Creates its own SocketTcpClient from host and port. The shorter overload above passes
        /// false, so done events only fire for callers that opt in through this or the
        /// four-argument overload.
        /// </summary>
        public PacketClient( string host, int port, IPackager packager, bool recordSendDone )
            : this( new SocketTcpClient( host, port ), packager, recordSendDone )
        {
        }

        /// <summary>
        /// Wraps an existing SocketTcpClient without send-done tracking; that same instance is
        /// exposed through TcpClient.
        /// </summary>
        public PacketClient( SocketTcpClient socketTcpClient, IPackager packager ) : this( socketTcpClient, packager,
            false )
        {
        }

        public PacketClient( SocketTcpClient socketTcpClient, IPackager packager, bool recordSendDone )
        {
            TcpClient = socketTcpClient;
            _packager = packager;
            // The receive side gets a pickup-er of its own because it holds partial-packet state
            // between events; the send side, when enabled, gets a separate one so the two streams
            // never mix.
            _packagePickUpEr = packager.CreatePackagePickupEr();

            // Returning NotRemove keeps this handler registered on the TCP client for its whole
            // life, so every received chunk passes through DealReceiveBytes.
            socketTcpClient.AppendReceiveBytesDelegate( bytes =>
            {
                DealReceiveBytes( bytes );
                return NetEventDelegateReturnA.NotRemove;
            } );
            // _packagePickUpErSend is only created together with the send handler, so it stays
            // null otherwise and DealSendBytes is never reached with it null.
            if( recordSendDone )
            {
                _packagePickUpErSend = packager.CreatePackagePickupEr();
                socketTcpClient.AppendSendBytesDelegate( bytes =>
                {
                    DealSendBytes( bytes );
                    return NetEventDelegateReturnA.NotRemove;
                } );
            }
        }

        /// <summary>
        /// Rebuilds packets from the bytes the TCP client reports on its send event and raises the
        /// done listeners with the payload the packager unpacks, so those listeners see the
        /// unpacked string or bytes rather than the framed form.
        /// </summary>
        private void DealSendBytes( byte[] bytes )
        {
            byte[] remainBytes = _packagePickUpErSend.AppendBytes( bytes );
            if( _packagePickUpErSend.IsComplete() )
            {
                var dataPackage = _packagePickUpErSend.GetDataPackage();
                // Clearing before dispatch and before the remainder is handled lets the next
                // packet start from an empty pickup-er; a packet whose type is neither Binary nor
                // String is dropped without any notice.
                _packagePickUpErSend.Clear();

                switch( dataPackage.GetDataPackageType() )
                {
                    case DataPackageType.Binary:
                        NoticeSendPacketBytesDone( dataPackage.GetDataByBytes() );
                        break;

                    case DataPackageType.String:
                        NoticeSendPacketStringDone( dataPackage.GetDataByString() );
                        break;
                }

                // Whatever AppendBytes handed back is fed in again. For example, a chunk holding
                // one whole packet plus the start of a second dispatches the first here; the
                // recursive call then appends the rest, which waits for later chunks if still
                // incomplete. A remainder is only looked at after a completed packet.
                if( remainBytes != null )
                {
                    DealSendBytes( remainBytes );
                }
            }
        }

        /// <summary>
        /// Send listeners receive the plain text before it is packed and passed to TcpClient, so
        /// they have already run even if SendBytes then throws.
        /// </summary>
        public void Send( string msg )
        {
            NoticeSendPacketString( msg );
            TcpClient.SendBytes( _packager.PacketString( msg ) );
        }

        /// <summary>
        /// Same order as the string overload: byte send listeners first, then the packed bytes go
        /// out.
        /// </summary>
        public void Send( byte[] bytes )
        {
            NoticeSendPacketBytes( bytes );
            TcpClient.SendBytes( _packager.PacketBytes( bytes ) );
        }

        /// <summary>
        /// Mirrors DealSendBytes for incoming data. Partial packets stay in _packagePickUpEr across
        /// calls, a finished one is routed by type to NoticeReceivePacketBytes or
        /// NoticeReceivePacketString, and any remainder is processed recursively.
        /// </summary>
        private void DealReceiveBytes( byte[] bytes )
        {
            byte[] remainBytes = _packagePickUpEr.AppendBytes( bytes );
            if( _packagePickUpEr.IsComplete() )
            {
                var dataPackage = _packagePickUpEr.GetDataPackage();
                _packagePickUpEr.Clear();

                switch( dataPackage.GetDataPackageType() )
                {
                    case DataPackageType.Binary:
                        NoticeReceivePacketBytes( dataPackage.GetDataByBytes() );
                        break;

                    case DataPackageType.String:
                        NoticeReceivePacketString( dataPackage.GetDataByString() );
                        break;
                }

                if( remainBytes != null )
                {
                    DealReceiveBytes( remainBytes );
                }
            }
        }

        /// <summary>
        /// 连接
        /// </summary>
        public void Connect()
        {
            TcpClient.Connect();
        }

        public void Close()
        {
            TcpClient.Close();
        }

        /// <summary>
        /// Only the TCP client is disposed; every registered listener stays in its list.
        /// </summary>
        public void Dispose()
        {
            TcpClient.Dispose();
        }

        #region 监听收到消息事件

        /// <summary>
        /// MatchRemove also stops the loop after removing. NotMatch, or any value not listed in the
        /// summary below, leaves the listener in place and lets the next one run.
        /// </summary>
        public delegate NetEventDelegateReturnB ReceivePacketStringDelegate( string data );

        private readonly SafeList<ReceivePacketStringDelegate> _receivePacketStringDelegates =
            new SafeList<ReceivePacketStringDelegate>();

        /// <summary>
        /// 接收消息
        /// </summary>
        public void AppendReceivePacketStringDelegate( ReceivePacketStringDelegate receivePacketString )
        {
            _receivePacketStringDelegates.Add( receivePacketString );
        }

        /// <summary>
        /// 从列表中移除
        /// </summary>
        public void RemoveReceivePacketStringDelegate( ReceivePacketStringDelegate receivePacketString )
        {
            _receivePacketStringDelegates.Remove( receivePacketString );
        }

        /// <summary>
        /// 通知收到事件
        /// Match 为匹配后停止
        /// NotMatchRemove 为不匹配移除
        /// MatchRemove 为匹配移除
        /// </summary>
        private void NoticeReceivePacketString( string data )
        {
            // Walks the list returned by ToList while removals go through the Remove method. The
            // first listener that returns Match or MatchRemove keeps every later listener from
            // seeing this message.
            foreach( var item in _receivePacketStringDelegates.ToList() )
            {
                try
                {
                    // A null entry yields a null result, which equals none of the enum values, so
                    // the loop simply moves on.
                    var dealResult = item?.Invoke( data );
                    if( dealResult == NetEventDelegateReturnB.Match )
                    {
                        return;
                    }

                    if( dealResult == NetEventDelegateReturnB.MatchRemove )
                    {
                        RemoveReceivePacketStringDelegate( item );
                        return;
                    }

                    if( dealResult == NetEventDelegateReturnB.NotMatchRemove )
                    {
                        RemoveReceivePacketStringDelegate( item );
                    }
                }
                catch( Exception e )
                {
                    // A throwing listener is logged and skipped, and the remaining listeners still
                    // run; with Log set to null the exception is dropped silently.
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听收到数据事件

        /// <summary>
        /// Follows the same return rules as ReceivePacketStringDelegate, applied to Binary packets
        /// in NoticeReceivePacketBytes.
        /// </summary>
        public delegate NetEventDelegateReturnB ReceivePacketBytesDelegate( byte[] bytes );

        private readonly SafeList<ReceivePacketBytesDelegate> _receivePacketBytesDelegates =
            new SafeList<ReceivePacketBytesDelegate>();

        /// <summary>
        /// 接收消息
        /// </summary>
        public void AppendReceiveBytesDelegate( ReceivePacketBytesDelegate receivePacketBytes )
        {
            _receivePacketBytesDelegates.Add( receivePacketBytes );
        }

        /// <summary>
        /// 从列表中移除
        /// </summary>
        public void RemoveReceiveBytesDelegate( ReceivePacketBytesDelegate receivePacketBytes )
        {
            _receivePacketBytesDelegates.Remove( receivePacketBytes );
        }

        /// <summary>
        /// 通知收到事件
        /// Match 为匹配后停止
        /// NotMatchRemove 为不匹配移除
        /// MatchRemove 为匹配移除
        /// </summary>
        private void NoticeReceivePacketBytes( byte[] bytes )
        {
            // Same dispatch as NoticeReceivePacketString: Match and MatchRemove stop the loop,
            // NotMatchRemove unregisters and continues, and exceptions are logged.
            foreach( var item in _receivePacketBytesDelegates.ToList() )
            {
                try
                {
                    var dealResult = item?.Invoke( bytes );
                    if( dealResult == NetEventDelegateReturnB.Match )
                    {
                        return;
                    }

                    if( dealResult == NetEventDelegateReturnB.MatchRemove )
                    {
                        RemoveReceiveBytesDelegate( item );
                        return;
                    }

                    if( dealResult == NetEventDelegateReturnB.NotMatchRemove )
                    {
                        RemoveReceiveBytesDelegate( item );
                    }
                }
                catch( Exception e )
                {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听发送数据事件

        /// <summary>
        /// Send-side listeners return NetEventDelegateReturnA: Remove unregisters the listener, and
        /// any other value keeps it. None of them can stop the listeners after it.
        /// </summary>
        public delegate NetEventDelegateReturnA SendPacketBytesDelegate( byte[] bytes );

        private readonly SafeList<SendPacketBytesDelegate> _sendPacketBytesDelegates =
            new SafeList<SendPacketBytesDelegate>();

        /// <summary>
        /// 监听发送
        /// </summary>
        public void AppendSendPacketBytesDelegate( SendPacketBytesDelegate sendPacketBytes )
        {
            _sendPacketBytesDelegates.Add( sendPacketBytes );
        }

        /// <summary>
        /// 从列表中移除
        /// </summary>
        public void RemoveSendPacketBytesDelegate( SendPacketBytesDelegate sendPacketBytes )
        {
            _sendPacketBytesDelegates.Remove( sendPacketBytes );
        }

        /// <summary>
        /// 通知发送事件
        /// </summary>
        private void NoticeSendPacketBytes( byte[] bytes )
        {
            // Every listener in the list runs; only those that return Remove are taken out.
            foreach( var item in _sendPacketBytesDelegates.ToList() )
            {
                try
                {
                    if( item?.Invoke( bytes ) == NetEventDelegateReturnA.Remove )
                    {
                        RemoveSendPacketBytesDelegate( item );
                    }
                }
                catch( Exception e )
                {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听发送字节流完成事件

        /// <summary>
        /// Raised only when recordSendDone was set, from DealSendBytes once a sent Binary packet
        /// has been rebuilt.
        /// </summary>
        public delegate NetEventDelegateReturnA SendPacketBytesDoneDelegate( byte[] bytes );

        private readonly SafeList<SendPacketBytesDoneDelegate> _sendPacketBytesDoneDelegates =
            new SafeList<SendPacketBytesDoneDelegate>();

        /// <summary>
        /// 监听发送完成
        /// </summary>
        public void AppendSendPacketBytesDoneDelegate( SendPacketBytesDoneDelegate sendPacketBytesDone )
        {
            _sendPacketBytesDoneDelegates.Add( sendPacketBytesDone );
        }

        /// <summary>
        /// 从列表中移除
        /// </summary>
        public void RemoveSendPacketBytesDoneDelegate( SendPacketBytesDoneDelegate sendPacketBytesDone )
        {
            _sendPacketBytesDoneDelegates.Remove( sendPacketBytesDone );
        }

        /// <summary>
        /// 通知发送完成事件
        /// </summary>
        private void NoticeSendPacketBytesDone( byte[] bytes )
        {
            // Same loop as NoticeSendPacketBytes; without recordSendDone nothing ever calls it.
            foreach( var item in _sendPacketBytesDoneDelegates.ToList() )
            {
                try
                {
                    if( item?.Invoke( bytes ) == NetEventDelegateReturnA.Remove )
                    {
                        RemoveSendPacketBytesDoneDelegate( item );
                    }
                }
                catch( Exception e )
                {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听发送文本消息

        /// <summary>
        /// Raised by Send(string) with the unpacked text, before packing and sending.
        /// </summary>
        public delegate NetEventDelegateReturnA SendPacketStringDelegate( string data );

        private readonly SafeList<SendPacketStringDelegate> _sendPacketStringDelegates =
            new SafeList<SendPacketStringDelegate>();

        /// <summary>
        /// 监听发送
        /// </summary>
        public void AppendSendPacketStringDelegate( SendPacketStringDelegate sendPacketString )
        {
            _sendPacketStringDelegates.Add( sendPacketString );
        }

        /// <summary>
        /// 从列表中移除
        /// </summary>
        public void RemoveSendPacketStringDelegate( SendPacketStringDelegate sendPacketString )
        {
            _sendPacketStringDelegates.Remove( sendPacketString );
        }

        /// <summary>
        /// 通知发送字符
        /// </summary>
        private void NoticeSendPacketString( string data )
        {
            // Every listener sees the text; those that return Remove are unregistered.
            foreach( var item in _sendPacketStringDelegates.ToList() )
            {
                try
                {
                    if( item?.Invoke( data ) == NetEventDelegateReturnA.Remove )
                    {
                        RemoveSendPacketStringDelegate( item );
                    }
                }
                catch( Exception e )
                {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听发送文本成功事件

        /// <summary>
        /// Fed by DealSendBytes for String packets, so it is never raised without recordSendDone.
        /// </summary>
        public delegate NetEventDelegateReturnA SendPacketStringDoneDelegate( string data );

        private readonly SafeList<SendPacketStringDoneDelegate> _sendPacketStringDoneDelegates =
            new SafeList<SendPacketStringDoneDelegate>();

        /// <summary>
        /// 监听发送完成
        /// </summary>
        public void AppendSendPacketStringDoneDelegate( SendPacketStringDoneDelegate sendPacketStringDone )
        {
            _sendPacketStringDoneDelegates.Add( sendPacketStringDone );
        }

        /// <summary>
        /// 从列表中移除
        /// </summary>
        public void RemoveSendPacketStringDoneDelegate( SendPacketStringDoneDelegate sendPacketStringDone )
        {
            _sendPacketStringDoneDelegates.Remove( sendPacketStringDone );
        }

        /// <summary>
        /// 通知发送字符完成
        /// </summary>
        private void NoticeSendPacketStringDone( string data )
        {
            // Runs after a sent String packet has been rebuilt from the send event, with the text
            // unpacked by the packager.
            foreach( var item in _sendPacketStringDoneDelegates.ToList() )
            {
                try
                {
                    if( item?.Invoke( data ) == NetEventDelegateReturnA.Remove )
                    {
                        RemoveSendPacketStringDoneDelegate( item );
                    }
                }
                catch( Exception e )
                {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        /// <summary>
        /// Frames outgoing data in both Send overloads and supplied both pickup-ers in the
        /// constructor.
        /// </summary>
        private readonly IPackager _packager;

        /// <summary>
        /// Keeps the incomplete incoming packet between receive events until IsComplete reports
        /// true.
        /// </summary>
        private readonly IPackagePickupEr _packagePickUpEr;

        /// <summary>
        /// Null unless the constructor was given recordSendDone true.
        /// </summary>
        private readonly IPackagePickupEr _packagePickUpErSend;
    }
}
