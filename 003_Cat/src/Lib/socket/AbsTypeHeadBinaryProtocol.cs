/*
 * Reads and writes binary messages laid out as a 4-byte type-length prefix, then a UTF-8 type
 * string, then the payload. Load decodes the prefix with CatSystem.JavaStandardBytesToInt and
 * checks the type string against UniqueType. It hands only the payload to LoadExceptType.
 * ExportBinary builds the same layout around the bytes from ExportBinaryExceptType, so the two
 * methods are inverses.
 */
using System;
using System.Text;

namespace Cat.Lib.socket
{
    public abstract class AbsTypeHeadBinaryProtocol : IBinaryProtocol
    {
        /// <summary>
        /// 唯一的类型值
        /// </summary>
        protected abstract string UniqueType();
        
        /// <summary>
        /// Subclasses see only the payload bytes; the type header has already been checked and
        /// stripped.
        /// </summary>
        protected abstract bool LoadExceptType(byte[] bs);
        protected abstract byte[] ExportBinaryExceptType();
        
        public bool Load(byte[] bs)
        {
            var size = bs.Length;
            // Fewer than 4 bytes cannot hold the length prefix.
            if (size < 4)
            {
                return false;
            }

            var typeBs = new byte[]
            {
                bs[0], bs[1], bs[2], bs[3]
            };
            var typeSize = CatSystem.JavaStandardBytesToInt(typeBs);
            if (typeSize < 0)
            {
                return false;
            }

            // This rejects a prefix claiming more bytes than remain: a 10-byte input with typeSize
            // 8 gives 6 < 8, so the input is rejected.
            if (size - 4 < typeSize)
            {
                return false;
            }

            var bsType = new byte[typeSize];
            Array.Copy(bs, 4, bsType, 0, typeSize);
            // Decoding errors and exceptions from LoadExceptType are logged and reported as false,
            // not thrown.
            try
            {
                var type = Encoding.UTF8.GetString(bsType);
                if (type.Equals(UniqueType()))
                {
                    // Everything after the header is the payload: a 20-byte input with typeSize 5
                    // copies 11 bytes starting at offset 9.
                    var bsContentSize = bs.Length - 4 - typeSize;
                    var bsContent = new byte[bsContentSize];
                    Array.Copy(bs, 4 + typeSize, bsContent, 0, bsContentSize);
                    return LoadExceptType(bsContent);
                }
            }
            catch (Exception e)
            {
                Debug.AsLog.Log(e);
                return false;
            }

            // A well-formed message whose type string differs from UniqueType also yields false.
            return false;
        }

        public byte[] ExportBinary()
        {
            var bsType = Encoding.UTF8.GetBytes(UniqueType());
            var bsTypeSize = CatSystem.JavaStandardIntToBytes(bsType.Length);
            var bs =  ExportBinaryExceptType();
            
            // The buffer holds the prefix, the type bytes and the payload, copied in that order to
            // match what Load reads.
            var result = new byte[bsType.Length + bsTypeSize.Length + bs.Length];
            Array.Copy(bsTypeSize, 0, result, 0, bsTypeSize.Length);
            Array.Copy(bsType, 0, result, bsTypeSize.Length, bsType.Length);
            
            Array.Copy(bs, 0, result, bsTypeSize.Length+bsType.Length, bs.Length);
            return result;
        }
    }
}
