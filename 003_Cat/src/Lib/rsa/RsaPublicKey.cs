/*
 * Wraps a BouncyCastle RSA public key, exposes it as base64 DER X.509, and encrypts data of any
 * length for RsaPrivateKey.DecryptBytesToBytes. The plaintext is split into chunks of at most k-11
 * bytes. Each chunk gets random PKCS#1 v1.5 padding and becomes one full k-byte block, and the
 * blocks are concatenated in order.
 */
using System;
using System.IO;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace Cat.Lib.rsa
{
    /// <summary>
    /// rsa公钥，JavaKey为X.509 SubjectPublicKeyInfo的base64
    /// </summary>
    public class RsaPublicKey
    {
        private readonly AsymmetricKeyParameter _key;

        public string JavaKey { get; }

        internal RsaPublicKey(AsymmetricKeyParameter key)
        {
            _key = key;
            JavaKey = Convert.ToBase64String(SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(key).GetDerEncoded());
        }

        public static RsaPublicKey CreateFromJavaKey(string javaKey)
        {
            // Expects the same base64 SubjectPublicKeyInfo form that JavaKey produces; bad base64
            // throws FormatException.
            return new RsaPublicKey(PublicKeyFactory.CreateKey(Convert.FromBase64String(javaKey)));
        }

        /// <summary>
        /// 分段加密，每段k-11字节，输出每段k字节(PKCS#1 v1.5)
        /// </summary>
        public byte[] EncryptBytesToBytes(byte[] data)
        {
            var engine = new Pkcs1Encoding(new RsaEngine());
            // A fresh SecureRandom feeds the random padding, so encrypting the same data twice
            // gives different bytes.
            engine.Init(true, new ParametersWithRandom(_key, new SecureRandom()));
            // For encryption this is k-11 bytes, for example 117 with a 1024-bit key.
            var blockSize = engine.GetInputBlockSize();
            using (var ms = new MemoryStream())
            {
                // Example: 300 bytes with a 1024-bit key become chunks of 117, 117 and 66, giving
                // 3 blocks or 384 bytes. Empty input skips the loop and returns an empty array,
                // which DecryptBytesToBytes rejects.
                for (var offset = 0; offset < data.Length; offset += blockSize)
                {
                    var block = engine.ProcessBlock(data, offset, Math.Min(blockSize, data.Length - offset));
                    ms.Write(block, 0, block.Length);
                }
                return ms.ToArray();
            }
        }
    }
}
