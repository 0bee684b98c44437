/*
 * Holds a byte payload that export encrypts with the static server public key and load decrypts
 * with the static local private key. These keys are shared by every instance, and a failed
 * decryption is logged and reported as false.
 */
using Cat.Lib.rsa;
using System;

namespace Cat.Lib.socket
{
    public class RsaPackageProtocol: AbsTypeHeadBinaryProtocol
    {
        public byte[] Data { get; set; }

        public static RsaPublicKey ServerPublicKey;

        public static RsaPrivateKey LocalPrivateKey;

        protected override byte[] ExportBinaryExceptType() {
            return ServerPublicKey.EncryptBytesToBytes(Data);
        }

        protected override bool LoadExceptType( byte[] bs ) {
            try {
                Data = LocalPrivateKey.DecryptBytesToBytes( bs );
                return true;
            } catch( Exception e ) {
                Debug.AsLog.Log( e );
            }
            return false;
        }

        protected override string UniqueType() {
            return "dorvalia.net.protocol.binaryProtocol.RSAPackageProtocol";
        }
    }
}
