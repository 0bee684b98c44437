/*
 * Wraps a BouncyCastle RSA private key, exposes it as base64 DER PKCS#8, and decrypts output of
 * RsaPublicKey.EncryptBytesToBytes. The ciphertext is cut into modulus-sized blocks. Each block is
 * decrypted and its PKCS#1 v1.5 padding removed, and the plaintexts are joined in order.
 */
using System;
using System.IO;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

namespace Cat.Lib.rsa
{
    /// <summary>
    /// rsa私钥，JavaKey为PKCS#8 PrivateKeyInfo的base64
    /// </summary>
    public class RsaPrivateKey
    {
        private readonly AsymmetricKeyParameter _key;

        public string JavaKey { get; }

        internal RsaPrivateKey(AsymmetricKeyParameter key)
        {
            _key = key;
            // Computed once in the constructor, so a key that cannot be encoded fails at
            // construction rather than on first use.
            JavaKey = Convert.ToBase64String(PrivateKeyInfoFactory.CreatePrivateKeyInfo(key).GetDerEncoded());
        }

        public static RsaPrivateKey CreateFromJavaKey(string javaKey)
        {
            // Invalid base64 throws FormatException; the decoded bytes must be a PKCS#8 structure.
            return new RsaPrivateKey(PrivateKeyFactory.CreateKey(Convert.FromBase64String(javaKey)));
        }

        /// <summary>
        /// 分段解密，每段k字节(PKCS#1 v1.5)
        /// </summary>
        public byte[] DecryptBytesToBytes(byte[] data)
        {
            var engine = new Pkcs1Encoding(new RsaEngine());
            engine.Init(false, _key);
            // For decryption the input block is the full modulus length, for example 128 bytes
            // with a 1024-bit key.
            var blockSize = engine.GetInputBlockSize();
            // With a 1024-bit key, 256 bytes pass as two blocks, while 200 bytes or an empty array
            // are rejected before any decryption.
            if (data.Length == 0 || data.Length % blockSize != 0)
            {
                throw new InvalidCipherTextException("密文长度不对");
            }
            using (var ms = new MemoryStream())
            {
                for (var offset = 0; offset < data.Length; offset += blockSize)
                {
                    // Each block yields at most k-11 bytes, and the last may be shorter; only the
                    // returned length is written.
                    var block = engine.ProcessBlock(data, offset, blockSize);
                    ms.Write(block, 0, block.Length);
                }
                return ms.ToArray();
            }
        }
    }
}
