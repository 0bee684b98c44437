/*
 * An exception with a fixed message that keeps the RsaPacketClient it concerns, so a handler can
 * reach that client.
 */
using System;

namespace Cat.Lib.socket
{
    /// <summary>
    /// 还没有收到服务端rsa公钥时发送rsa数据
    /// </summary>
    public class ServerRsaNullException: Exception
    {
        public RsaPacketClient Client { get; }

        public ServerRsaNullException( RsaPacketClient client ) : base( "服务端rsa公钥为空" ) {
            Client = client;
        }
    }
}
