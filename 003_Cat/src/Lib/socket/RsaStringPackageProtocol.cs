/*
 * A binary protocol message carrying one string as UTF-8. Unlike the key notice, it accepts any
 * payload, and an empty one loads as an empty string.
 */
using System.Text;

namespace Cat.Lib.socket
{
    public class RsaStringPackageProtocol: AbsTypeHeadBinaryProtocol
    {
        public string Data { get; set; }

        protected override byte[] ExportBinaryExceptType() {
            // Data must be set first, because Encoding.GetBytes throws ArgumentNullException on a
            // null string.
            return Encoding.UTF8.GetBytes( Data );
        }

        protected override bool LoadExceptType( byte[] bs ) {
            Data = Encoding.UTF8.GetString( bs );
            return true;
        }

        protected override string UniqueType() {
            return "dorvalia.net.protocol.binaryProtocol.RSAStringPackageProtocol";
        }
    }
}
