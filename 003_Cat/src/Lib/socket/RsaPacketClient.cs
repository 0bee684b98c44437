/*
 * Adds an RSA key exchange and encrypted messaging on top of a PacketClient. On every successful
 * connect it sends the local public key in an RsaPublicKeyNoticeProtocol packet and subscribes to
 * key pair changes. Incoming packets are first tried as a server key notice, which is stored for
 * encryption, then as an RsaPackageProtocol. The decrypted data goes to JSON and string listeners
 * when it loads as a string protocol, and to byte listeners otherwise. RsaSend throws until a
 * server key has arrived, so callers should Connect and wait for the got-server-key event before
 * sending.
 */
using Assets.DorvaLia;
using Assets.DorvaLia.json;
using Cat;
using Cat.Lib.rsa;
using Cat.Native;
using System;
using System.Collections.Generic;

namespace Cat.Lib.socket
{
    /// <summary>
    /// 初始化流程
    /// Init公钥
    /// Send公钥
    /// Get服务端公钥
    /// OnReady 
    /// </summary>
    public class RsaPacketClient: IDisposable
    {
        /// <summary>
        /// Receives exceptions from listeners and from building the JSON object; with null, they
        /// are dropped.
        /// </summary>
        public ILog Log { get; set; } = Debug.AsLog;

        public PacketClient PacketClient { get; }

        private SafeList<ReceiveRsaPacketStringDelegate> _receiveRsaPacketStringDelegates;

        private SafeList<ReceiveRsaPacketBytesDelegate> _receiveRsaPacketBytesDelegates;

        private SafeList<SendRsaPacketStringDelegate> _sendRsaPacketStringDelegates;

        private SafeList<SendRsaPacketBytesDelegate> _sendRsaPacketBytesDelegates;

        private SafeList<RsaPublicKeySendDelegate> _rsaPublicKeySendDelegates;

        private SafeList<GotServerRsaPublicKeyDelegate> _gotServerRsaPublicKeyDelegates;

        /// <summary>
        /// Set when a server key notice arrives; until then RsaSend throws ServerRsaNullException.
        /// </summary>
        private RsaPublicKey _serverPublicKey;

        /// <summary>
        /// Kept in a field so Dispose can remove the same delegate instance from
        /// CatSystem.OnRsaKeyPairChange.
        /// </summary>
        private Action _rsaKeyPairChangeEvent;

        /// <summary>
        /// Static, so only the first instance copies the system private key into
        /// RsaPackageProtocol; later instances reuse it, and the key change handler updates it.
        /// </summary>
        private static bool   _isSetLocalPrivateKey;
        /// <summary>
        /// Makes NoticeRsaPublicKey send only once; every caller clears it first when a fresh
        /// announcement is wanted.
        /// </summary>
        private        bool   _isNoticeRsaPublicKey;

        public RsaPacketClient( PacketClient packetClient ) {
            if( !_isSetLocalPrivateKey ) {
                RsaPackageProtocol.LocalPrivateKey = CatSystem.RsaKeyPair.RsaPrivateKey;
                _isSetLocalPrivateKey = true;
            }
            PacketClient = packetClient;
            Init();
        }

        public void Connect() {
            PacketClient.Connect();
        }

        private void Init() {
            _receiveRsaPacketStringDelegates = new SafeList<ReceiveRsaPacketStringDelegate>();
            _receiveRsaPacketBytesDelegates  = new SafeList<ReceiveRsaPacketBytesDelegate>();
            _sendRsaPacketStringDelegates    = new SafeList<SendRsaPacketStringDelegate>();
            _sendRsaPacketBytesDelegates     = new SafeList<SendRsaPacketBytesDelegate>();
            _rsaPublicKeySendDelegates       = new SafeList<RsaPublicKeySendDelegate>();
            _gotServerRsaPublicKeyDelegates  = new SafeList<GotServerRsaPublicKeyDelegate>();

            // After a key pair change, the flag is cleared so the new public key is sent to the
            // server. Only then is the static private key used for decryption switched to the new
            // one.
            _rsaKeyPairChangeEvent = () => {
                _isNoticeRsaPublicKey = false;
                NoticeRsaPublicKey();
                RsaPackageProtocol.LocalPrivateKey = CatSystem.RsaKeyPair.RsaPrivateKey;
            };
            //连接成功时监听配置改变进行线上更换rsa密钥
            PacketClient.TcpClient.AppendConnectSuccessDelegate( () => {
                // The subscription happens on each connect success; Dispose removes it.
                CatSystem.OnRsaKeyPairChange.Add( _rsaKeyPairChangeEvent );
                return NetEventDelegateReturnA.NotRemove;
            } );
            // Each successful connect, reconnects included, announces the local public key again
            // because the flag is cleared first.
            PacketClient.TcpClient.AppendConnectSuccessDelegate( () => {
                                                                     _isNoticeRsaPublicKey = false;
                                                                     NoticeRsaPublicKey();
                                                                     return NetEventDelegateReturnA.NotRemove;
                                                                 } );
            // Registered during construction, so it runs after any PacketClient byte listeners
            // added before. Match stops later PacketClient listeners from seeing key notices and
            // encrypted packets, while NotMatch passes other packets on.
            PacketClient.AppendReceiveBytesDelegate( bytes => {
                var serverPublicKeyProtocol = new RsaPublicKeyNoticeProtocol();
                //服务端提供的rsa公钥
                if( serverPublicKeyProtocol.Load( bytes ) ) {
                    // The raw key bytes are turned back into base64 text for CreateFromJavaKey,
                    // the reverse of what NoticeRsaPublicKey does with the local key.
                    string serverPublicKeyString = Convert.ToBase64String( serverPublicKeyProtocol.PublicKey );
                    _serverPublicKey                   = RsaPublicKey.CreateFromJavaKey( serverPublicKeyString );
                    // Also stored in the static slot so RsaPackageProtocol instances encrypt with
                    // this key.
                    RsaPackageProtocol.ServerPublicKey = _serverPublicKey;
                    NoticeGotServerRsaPublicKey();
                    return NetEventDelegateReturnB.Match;
                }

                //业务协议
                var rsaBytesProtocol = new RsaPackageProtocol();
                if( rsaBytesProtocol.Load( bytes ) ) {
                    // Decrypted data that loads as a string protocol goes to the string listeners;
                    // anything else goes to the byte listeners as raw decrypted bytes.
                    var rsaStringProtocol = new RsaStringPackageProtocol();
                    if( rsaStringProtocol.Load( rsaBytesProtocol.Data ) ) {
                        NoticeReceiveRsaPacketString( rsaStringProtocol.Data );
                    }
                    else {
                        NoticeReceiveRsaPacketBytes( rsaBytesProtocol.Data );
                    }
                    return NetEventDelegateReturnB.Match;
                }
                return NetEventDelegateReturnB.NotMatch;
            } );
        }

        /// <summary>
        /// Because the static ServerPublicKey is shared by every instance, it is set to this
        /// client's key right before export. With two clients talking to different servers, each
        /// send still encrypts for its own server.
        /// </summary>
        private void RsaSend( byte[] bytes, bool needNotice ) {
            if( _serverPublicKey == null ) {
                throw new ServerRsaNullException( this );
            }
            var protocol = new RsaPackageProtocol();
            protocol.Data = bytes;
            RsaPackageProtocol.ServerPublicKey = _serverPublicKey;

            PacketClient.Send( protocol.ExportBinary() );

            // The string overload passes false, so byte listeners never see a wrapped string
            // payload.
            if( needNotice ) {
                NoticeSendRsaPacketBytes( bytes );
            }
        }

        public void RsaSend( byte[] bytes ) {
            RsaSend( bytes, true );
        }

        /// <summary>
        /// String listeners get the original text only after a successful send; if RsaSend throws,
        /// they are not called.
        /// </summary>
        public void RsaSend( string str ) {
            var protocol = new RsaStringPackageProtocol() { Data = str };
            RsaSend( protocol.ExportBinary(), false );
            NoticeSendRsaPacketString( str );
        }

        /// <summary>
        /// The local key's base64 JavaKey text is decoded to raw bytes for the notice. Once sent,
        /// the key-sent listeners are raised, and later calls do nothing until the flag is cleared.
        /// </summary>
        private void NoticeRsaPublicKey() {
            if( _isNoticeRsaPublicKey ) {
                return;
            }
            _isNoticeRsaPublicKey = true;
            var protocol = new RsaPublicKeyNoticeProtocol();
            protocol.PublicKey = Convert.FromBase64String( CatSystem.RsaKeyPair.RsaPublicKey.JavaKey );
            PacketClient.Send( protocol.ExportBinary() );
            NoticeRsaPublicKeySend();
        }

        /// <summary>
        /// Removing the handler keeps the key change event from reaching a disposed client.
        /// </summary>
        public void Dispose() {
            PacketClient?.Dispose();
            CatSystem.OnRsaKeyPairChange.Remove( _rsaKeyPairChangeEvent );
        }

        #region 监听收到rsa消息

        public delegate NetEventDelegateReturnB ReceiveRsaPacketStringDelegate( string data );

        public void AppendReceiveRsaPacketStringDelegate( ReceiveRsaPacketStringDelegate receivePacketString ) {
            _receiveRsaPacketStringDelegates.Add( receivePacketString );
        }

        public void RemoveReceiveRsaPacketStringDelegate( ReceiveRsaPacketStringDelegate receivePacketString ) {
            _receiveRsaPacketStringDelegates.Remove( receivePacketString );
        }

        /// <summary>
        /// 通知收到事件
        /// </summary>
        private void NoticeReceiveRsaPacketString( string data ) {
            // JSON listeners run first. If building the object from the text throws, that is
            // logged and the string listeners still run. A Match from a JSON listener does not
            // stop the string listeners.
            try {
                var dorvaLiaJObject = new DorvaLiaJObject( data );
                NoticeReceiveRsaJson( dorvaLiaJObject );
            }
            catch( Exception e ) {
                Log?.Log( e );
            }

            // MatchRemove removes the listener and stops the loop, NotMatchRemove removes it and
            // continues, and exceptions are logged per listener.
            foreach( var item in _receiveRsaPacketStringDelegates.ToList() ) {
                try {
                    var result = item?.Invoke( data );
                    if( result == NetEventDelegateReturnB.Match ) {
                        return;
                    }

                    if( result == NetEventDelegateReturnB.MatchRemove ) {
                        RemoveReceiveRsaPacketStringDelegate( item );
                        return;
                    }

                    if( result == NetEventDelegateReturnB.NotMatchRemove ) {
                        RemoveReceiveRsaPacketStringDelegate( item );
                    }
                }
                catch( Exception e ) {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听收到rsa数据

        public delegate NetEventDelegateReturnB ReceiveRsaPacketBytesDelegate( byte[] bytes );

        public void AppendReceiveRsaPacketBytesDelegate( ReceiveRsaPacketBytesDelegate receivePacketBytes ) {
            _receiveRsaPacketBytesDelegates.Add( receivePacketBytes );
        }

        public void RemoveReceiveRsaPacketBytesDelegate( ReceiveRsaPacketBytesDelegate receivePacketBytes ) {
            _receiveRsaPacketBytesDelegates.Remove( receivePacketBytes );
        }

        /// <summary>
        /// 通知收到事件
        /// </summary>
        private void NoticeReceiveRsaPacketBytes( byte[] bytes ) {
            // Receives decrypted payloads that did not load as a string protocol; the return rules
            // are the same as for string listeners.
            foreach( var item in _receiveRsaPacketBytesDelegates.ToList() ) {
                try {
                    var result = item?.Invoke( bytes );
                    if( result == NetEventDelegateReturnB.Match ) {
                        return;
                    }

                    if( result == NetEventDelegateReturnB.MatchRemove ) {
                        RemoveReceiveRsaPacketBytesDelegate( item );
                        return;
                    }

                    if( result == NetEventDelegateReturnB.NotMatchRemove ) {
                        RemoveReceiveRsaPacketBytesDelegate( item );
                    }
                }
                catch( Exception e ) {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听发送字节

        public delegate NetEventDelegateReturnA SendRsaPacketBytesDelegate( byte[] bytes );

        public void AppendSendRsaPacketBytesDelegate( SendRsaPacketBytesDelegate sendPacketBytes ) {
            _sendRsaPacketBytesDelegates.Add( sendPacketBytes );
        }

        public void RemoveSendRsaPacketBytesDelegate( SendRsaPacketBytesDelegate sendPacketBytes ) {
            _sendRsaPacketBytesDelegates.Remove( sendPacketBytes );
        }

        /// <summary>
        /// 通知发送事件
        /// </summary>
        private void NoticeSendRsaPacketBytes( byte[] bytes ) {
            // Gets the plain bytes from RsaSend(byte[]) after they are sent, never the encrypted
            // form.
            foreach( var item in _sendRsaPacketBytesDelegates.ToList() ) {
                try {
                    if( item?.Invoke( bytes ) == NetEventDelegateReturnA.Remove ) {
                        RemoveSendRsaPacketBytesDelegate( item );
                    }
                }
                catch( Exception e ) {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听发送字符消息

        public delegate NetEventDelegateReturnA SendRsaPacketStringDelegate( string data );

        public void AppendSendRsaPacketStringDelegate( SendRsaPacketStringDelegate sendPacketString ) {
            _sendRsaPacketStringDelegates.Add( sendPacketString );
        }

        public void RemoveSendRsaPacketStringDelegate( SendRsaPacketStringDelegate sendPacketString ) {
            _sendRsaPacketStringDelegates.Remove( sendPacketString );
        }

        /// <summary>
        /// 通知发送字符
        /// </summary>
        private void NoticeSendRsaPacketString( string data ) {
            // Gets the original text after RsaSend(string) has sent it.
            foreach( var item in _sendRsaPacketStringDelegates.ToList() ) {
                try {
                    if( item?.Invoke( data ) == NetEventDelegateReturnA.Remove ) {
                        RemoveSendRsaPacketStringDelegate( item );
                    }
                }
                catch( Exception e ) {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听rsa公钥发送后的事件

        public delegate NetEventDelegateReturnA RsaPublicKeySendDelegate();

        public void AppendRsaPublicKeySendDelegate( RsaPublicKeySendDelegate callback ) {
            _rsaPublicKeySendDelegates.Add( callback );
        }

        public void RemoveRsaPublicKeySendDelegate( RsaPublicKeySendDelegate callback ) {
            _rsaPublicKeySendDelegates.Remove( callback );
        }

        /// <summary>
        /// Raised after the key notice has been handed to PacketClient.Send.
        /// </summary>
        private void NoticeRsaPublicKeySend() {
            foreach( var item in _rsaPublicKeySendDelegates.ToList() ) {
                try {
                    if( item?.Invoke() == NetEventDelegateReturnA.Remove ) {
                        RemoveRsaPublicKeySendDelegate( item );
                    }
                }
                catch( Exception e ) {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听服务端rsa公钥收到后的事件

        public delegate NetEventDelegateReturnA GotServerRsaPublicKeyDelegate();

        public void AppendGotServerRsaPublicKeyDelegate( GotServerRsaPublicKeyDelegate callback ) {
            _gotServerRsaPublicKeyDelegates.Add( callback );
        }

        public void RemoveGotServerRsaPublicKeyDelegate( GotServerRsaPublicKeyDelegate callback ) {
            _gotServerRsaPublicKeyDelegates.Remove( callback );
        }

        /// <summary>
        /// Raised each time a server key notice loads; callers can use it as the signal that
        /// RsaSend is allowed.
        /// </summary>
        private void NoticeGotServerRsaPublicKey() {
            foreach( var item in _gotServerRsaPublicKeyDelegates.ToList() ) {
                try {
                    if( item?.Invoke() == NetEventDelegateReturnA.Remove ) {
                        RemoveGotServerRsaPublicKeyDelegate( item );
                    }
                }
                catch( Exception e ) {
                    Log?.Log( e );
                }
            }
        }

        #endregion

        #region 监听rsa抵达json

        public delegate NetEventDelegateReturnB ReceiveRsaJsonDelegate( DorvaLiaJObject dorvaLiaJObject );

        private readonly SafeList<ReceiveRsaJsonDelegate> _receiveRsaJsonDelegates =
            new SafeList<ReceiveRsaJsonDelegate>();

        public void AppendReceiveRsaJsonDelegate( ReceiveRsaJsonDelegate receiveRsaJsonDelegate ) {
            _receiveRsaJsonDelegates.Add( receiveRsaJsonDelegate );
        }

        public void RemoveReceiveRsaJsonDelegate( ReceiveRsaJsonDelegate receiveRsaJsonDelegate ) {
            _receiveRsaJsonDelegates.Remove( receiveRsaJsonDelegate );
        }

        /// <summary>
        /// 通知收到事件
        /// </summary>
        private void NoticeReceiveRsaJson( DorvaLiaJObject dorvaLiaJObject ) {
            // Same rules as the other receive lists, except that entries are removed on the list
            // directly rather than through the Remove method.
            foreach( var item in _receiveRsaJsonDelegates.ToList() ) {
                try {
                    var result = item?.Invoke( dorvaLiaJObject );
                    if( result == NetEventDelegateReturnB.Match ) {
                        return;
                    }

                    if( result == NetEventDelegateReturnB.MatchRemove ) {
                        _receiveRsaJsonDelegates.Remove( item );
                        return;
                    }

                    if( result == NetEventDelegateReturnB.NotMatchRemove ) {
                        _receiveRsaJsonDelegates.Remove( item );
                    }
                }
                catch( Exception e ) {
                    Log?.Log( e );
                }
            }
        }

        #endregion
    }
}
