/*
 * Holds a matched RSA public and private key and generates new pairs with BouncyCastle.
 * CreateNewDorvaLiaRsaKeyPair wraps both halves, and their constructors compute the base64 JavaKey
 * encodings immediately.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Security;

namespace Cat.Lib.rsa
{
    /// <summary>
    /// rsa密钥对
    /// </summary>
    public class RsaKeyPair
    {
        public RsaPublicKey RsaPublicKey { get; }

        public RsaPrivateKey RsaPrivateKey { get; }

        public RsaKeyPair(RsaPublicKey rsaPublicKey, RsaPrivateKey rsaPrivateKey)
        {
            RsaPublicKey = rsaPublicKey;
            RsaPrivateKey = rsaPrivateKey;
        }

        /// <summary>
        /// 创建新的rsa密钥对
        /// </summary>
        /// <param name="keySize">密钥位数</param>
        public static RsaKeyPair CreateNewDorvaLiaRsaKeyPair(int keySize)
        {
            var generator = new RsaKeyPairGenerator();
            // keySize is in bits. For example, 1024 gives a 128-byte modulus, which sets the block
            // sizes used by RsaPublicKey and RsaPrivateKey.
            generator.Init(new KeyGenerationParameters(new SecureRandom(), keySize));
            var pair = generator.GenerateKeyPair();
            return new RsaKeyPair(new RsaPublicKey(pair.Public), new RsaPrivateKey(pair.Private));
        }
    }
}
