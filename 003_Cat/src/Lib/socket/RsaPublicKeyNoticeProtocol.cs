/*
 * A binary protocol message whose payload is a public key's raw bytes. It pairs these bytes with
 * the type string from UniqueType for export and load.
 */
namespace Cat.Lib.socket
{
    /// <summary>
    /// rsa公钥通知，内容为公钥的X.509 DER字节，不加密
    /// </summary>
    public class RsaPublicKeyNoticeProtocol: AbsTypeHeadBinaryProtocol
    {
        public byte[] PublicKey { get; set; }

        protected override byte[] ExportBinaryExceptType() {
            return PublicKey;
        }

        protected override bool LoadExceptType( byte[] bs ) {
            // An empty payload is refused, so a loaded message always carries a non-empty key.
            if( bs.Length == 0 ) {
                return false;
            }
            PublicKey = bs;
            return true;
        }

        protected override string UniqueType() {
            return "dorvalia.net.protocol.binaryProtocol.RSAPublicKeyNoticeProtocol";
        }
    }
}
