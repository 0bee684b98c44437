/*
 * Implements a password-keyed XOR transform. The password's MD5 is stretched by repeated grouped
 * MD5 hashing into a keystream, which is XORed over the data. Encryption wraps the plaintext in 16
 * bytes taken from the password hash, so decryption can detect a wrong password and throw
 * PasswordException. Every Encrypt and Decrypt overload only converts between UTF-8 strings,
 * base64 and bytes before reaching PasswordDeviceBytesToBytes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Cat.Lib
{
    public class PasswordException : Exception
    {
        public PasswordException(string msg) : base(msg)
        {
        }
    }

    public class PasswordDevice
    {
        /// <summary>
        /// Default cap on keystream length in bytes. The actual length also depends on the data
        /// size, as worked out in PasswordDeviceBytesToBytes.
        /// </summary>
        private static int DEFAULT_PASSWORD_LEN = 4096;

        /// <summary>
        /// 为一个字符串创建一个MD5字符串摘要或HASH值，结果为32位大写字符串摘要
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string Md5Encrypt32(string password)
        {
            // Hashes the UTF-8 bytes of the string, giving 32 uppercase hex characters.
            return Md5Encrypt32(Encoding.UTF8.GetBytes(password));
        }

        /// <summary>
        /// 为一个字符串创建一个MD5字符串摘要或HASH值，结果为32位大写字符串摘要
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string Md5Encrypt32(byte[] bytes)
        {
            return BytesToHexString(Md5Encrypt32BytesToBytes(bytes), "");
        }

        /// <summary>
        /// Joins uppercase two-digit hex pairs with interval between them. An empty array yields
        /// null rather than an empty string.
        /// </summary>
        private static string BytesToHexString(byte[] bytes, string interval)
        {
            string str = null;
            foreach (var b in bytes)
            { //X:16进制，x2：2位
                if (str == null) { str = b.ToString("X2"); continue; }
                str = str + interval + b.ToString("X2");
            }
            return str;
        }

        public static byte[] Md5Encrypt32BytesToBytes(byte[] bytes)
        {
            MD5 md5 = MD5.Create();
            return md5.ComputeHash(bytes);
        }

        private static byte[] PasswordSizeChange(byte[] passWordBytes, int size)
        { // 先将passWordBytes按8个字节一组交错分组，再对每组取md5，然后将各组的md5交错组成新的passWordBytes，长度不足size时继续扩充
            // Starting from the 16-byte hash, each round doubles the length, 16 to 32 to 64 and so
            // on, because every 8-byte group yields a 16-byte digest. The result is 16 times a
            // power of two and at least size, so size 100 gives 128 bytes. When size is 16 or
            // less, the hash comes back unchanged.
            if (passWordBytes.Length < size)
            {
                // The input length is always a multiple of 8 here (16, 32, 64...), so every group
                // is filled with exactly 8 bytes.
                int groupCount = passWordBytes.Length / 8;
                byte[][] sourceGroup = new byte[groupCount][];
                for (int i = 0; i < passWordBytes.Length; i++)
                {
                    var x = i % groupCount;
                    if (sourceGroup[x] == null) sourceGroup[x] = new byte[8];
                    var y = i / groupCount;
                    sourceGroup[x][y] = passWordBytes[i];
                }
                byte[][] md5Group = new byte[groupCount][];
                for (int i = 0; i < sourceGroup.Length; i++)
                {
                    md5Group[i] = Md5Encrypt32BytesToBytes(sourceGroup[i]);
                }
                var total = groupCount * 16;
                byte[] newPasswordBytes = new byte[total];
                for (int i = 0; i < total; i++)
                {
                    var x = i % groupCount;
                    var y = i / groupCount;
                    newPasswordBytes[i] = md5Group[x][y];
                }
                if (total < size) return PasswordSizeChange(newPasswordBytes, size);
                return newPasswordBytes;
            }

            return passWordBytes;
        }

        public static string DecryptBase64StrToStr(string data, string passWord)
        {
            return DecryptBase64StrToStr(data, passWord, DEFAULT_PASSWORD_LEN);
        }

        /// <summary>
        /// 用passWord解密str，返回解密后的字符串
        /// </summary>
        /// <param name="data">原始base64字符串</param>
        /// <param name="passWord">解密用的字符串密码</param>
        /// <returns></returns>
        public static string DecryptBase64StrToStr(string data, string passWord, int passWordSizeChange)
        {
            // Invalid base64 throws FormatException before any password check is made.
            return DecryptBytesToStr(Convert.FromBase64String(data), passWord, passWordSizeChange); ;
        }

        public static byte[] DecryptBase64StrToBytes(string data, string passWord)
        {
            return DecryptBase64StrToBytes(data, passWord, DEFAULT_PASSWORD_LEN);
        }

        /// <summary>
        /// 用passWord解密str，返回解密后的字符串
        /// </summary>
        /// <param name="data">原始base64字符串</param>
        /// <param name="passWord">解密用的字符串密码</param>
        /// <param name="passWordSizeChange">密码扩充大小必须大于等于加密时扩充密码时的大小，否则解密失败，小于原始大小时无作用</param>
        /// <returns></returns>
        public static byte[] DecryptBase64StrToBytes(string data, string passWord, int passWordSizeChange)
        {
            return DecryptBytesToBytes(Convert.FromBase64String(data), passWord, passWordSizeChange);
        }

        public static string DecryptBytesToStr(byte[] data, string passWord)
        {
            return DecryptBytesToStr(data, passWord, DEFAULT_PASSWORD_LEN);
        }

        /// <summary>
        /// 用passWord解密str，返回解密后的字符串
        /// </summary>
        /// <param name="data">原始bytestr</param>
        /// <param name="passWord">解密用的字符串密码</param>
        /// <returns></returns>
        public static string DecryptBytesToStr(byte[] data, string passWord, int passWordSizeChange)
        {
            // Decoding as UTF-8 assumes the plaintext was text. Arbitrary bytes come back altered
            // by replacement characters.
            return Encoding.UTF8.GetString(DecryptBytesToBytes(data, passWord, passWordSizeChange));
        }

        public static byte[] DecryptBytesToBytes(byte[] data, string passWord)
        {
            return DecryptBytesToBytes(data, passWord, DEFAULT_PASSWORD_LEN);
        }

        /// <summary>
        /// 用passWord解密str，返回解密后的字符串
        /// </summary>
        /// <param name="data">原始bytestr</param>
        /// <param name="passWord">解密用的字符串密码</param>
        /// <param name="passWordSizeChange">密码扩充大小必须大于等于加密时扩充密码时的大小，否则解密失败，小于原始大小时无作用</param>
        /// <returns></returns>
        public static byte[] DecryptBytesToBytes(byte[] data, string passWord, int passWordSizeChange)
        {
            return PasswordDeviceBytesToBytes(data, passWord, passWordSizeChange, false);
        }

        public static string EncryptStrToBase64Str(string data, string passWord)
        {
            return EncryptStrToBase64Str(data, passWord, DEFAULT_PASSWORD_LEN);
        }

        /// <summary>
        /// 用passWord加密str，返回加密密后的字符串
        /// </summary>
        /// <param name="data">原始字符串</param>
        /// <param name="passWord">加密用的字符串密码</param>
        /// <param name="passWordSizeChange">密码扩充大小必须大于等于加密时扩充密码时的大小，否则解密失败，小于原始大小时无作用</param>
        /// <returns></returns>
        public static string EncryptStrToBase64Str(string data, string passWord, int passWordSizeChange)
        {
            return Convert.ToBase64String(EncryptStrToBytes(data, passWord, passWordSizeChange));
        }

        public static byte[] EncryptStrToBytes(string data, string passWord)
        {
            return EncryptStrToBytes(data, passWord, DEFAULT_PASSWORD_LEN);
        }

        /// <summary>
        /// 用passWord加密str，返回加密密后的字符串
        /// </summary>
        /// <param name="data">原始字符串</param>
        /// <param name="passWord">加密用的字符串密码</param>
        /// <param name="passWordSizeChange">密码扩充大小必须大于等于加密时扩充密码时的大小，否则解密失败，小于原始大小时无作用</param>
        /// <returns></returns>
        public static byte[] EncryptStrToBytes(string data, string passWord, int passWordSizeChange)
        {
            return EncryptBytesToBytes(Encoding.UTF8.GetBytes(data), passWord, passWordSizeChange);
        }

        public static string EncryptBytesToBase64Str(byte[] data, string passWord)
        {
            return EncryptBytesToBase64Str(data, passWord, DEFAULT_PASSWORD_LEN);
        }

        /// <summary>
        /// 用passWord加密str，返回加密密后的字符串
        /// </summary>
        /// <param name="data">原始字符串</param>
        /// <param name="passWord">加密用的字符串密码</param>
        /// <param name="passWordSizeChange">密码扩充大小必须大于等于加密时扩充密码时的大小，否则解密失败，小于原始大小时无作用</param>
        /// <returns></returns>
        public static string EncryptBytesToBase64Str(byte[] data, string passWord, int passWordSizeChange)
        {
            return Convert.ToBase64String(EncryptBytesToBytes(data, passWord, passWordSizeChange));
        }

        public static byte[] EncryptBytesToBytes(byte[] data, string passWord)
        {
            return EncryptBytesToBytes(data, passWord, DEFAULT_PASSWORD_LEN);
        }

        /// <summary>
        /// 用passWord加密data，返回加密后的字节
        /// </summary>
        /// <param name="data">原始bytestr</param>
        /// <param name="passWord">加密用的字符串密码</param>
        /// <param name="passWordSizeChange">密码扩充大小必须大于等于加密时扩充密码时的大小，否则解密失败，小于原始大小时无作用</param>
        /// <returns></returns>
        public static byte[] EncryptBytesToBytes(byte[] data, string passWord, int passWordSizeChange)
        {
            return PasswordDeviceBytesToBytes(data, passWord, passWordSizeChange, true);
        }

        private static byte[] PasswordDeviceBytesToBytes(byte[] data, string passWord, int passWordSizeChange, bool isEncrypt)
        {
            // The keystream size is capped at the framed length: data + 16 when encrypting, and
            // the received length when decrypting. For a matching pair these are the same number,
            // so both sides derive the same keystream as long as they use the same
            // passWordSizeChange. For 10 bytes of data with the default 4096, the cap is 26 and
            // the keystream is 32 bytes.
            int cpLen = data.Length;
            if (isEncrypt) cpLen += 16;
            if (passWordSizeChange > cpLen) passWordSizeChange = cpLen;//size不能大于当前数据
            // The 16-byte MD5 of the password seeds the keystream and also supplies the check
            // bytes.
            byte[] passWordBytes = Md5Encrypt32BytesToBytes(Encoding.UTF8.GetBytes(passWord));
            // 加密时在数据前面加上md5后的密码的后8个字节，后面加上前8个字节，固定16个字节。解密时验证并丢弃数据前后各8个字节。
            if (isEncrypt)
            {
                // The framing is hash[8..16] + data + hash[0..8], so the plaintext grows by
                // exactly 16 bytes before the XOR.
                var newData = new byte[data.Length + 16];
                Array.Copy(passWordBytes, 8, newData, 0, 8);
                Array.Copy(data, 0, newData, 8, data.Length);
                Array.Copy(passWordBytes, 0, newData, 8 + data.Length, 8);
                data = newData;
            }
            byte[] newPasswordBytes = PasswordSizeChange(passWordBytes, passWordSizeChange);
            byte[] desBytes = new byte[data.Length];
            int passWordIndex = 0;
            // The keystream repeats when it is shorter than the data: for 5000 bytes with a
            // 4096-byte key, byte 4096 is XORed with key byte 0 again. XOR is its own inverse,
            // which is why one loop serves both directions.
            for (int i = 0; i < data.Length; i++)
            {
                if (passWordIndex == newPasswordBytes.Length)
                    passWordIndex = 0;
                desBytes[i] = (byte)(data[i] ^ newPasswordBytes[passWordIndex++]);
            }
            if (!isEncrypt)
            {
                // Input shorter than 16 bytes cannot contain the framing, so it is reported as a
                // wrong password too.
                if (desBytes.Length < 16) throw new PasswordException("密码不匹配!");
                int so = desBytes.Length - 8;
                // Compares the trailing 8 bytes with hash[0..8] and the leading 8 with
                // hash[8..16]. A mismatch means the password or the keystream size differs from
                // the ones used to encrypt.
                for (int i = 0; i < 8; i++)
                {//判断passWord是否正确
                    if (passWordBytes[i] != desBytes[so + i])
                    {
                        throw new PasswordException("密码不匹配!");
                    }
                    if (passWordBytes[8 + i] != desBytes[i])
                    {
                        throw new PasswordException("密码不匹配!");
                    }
                }
                // Strips the framing and returns exactly the original data. A 16-byte input
                // decrypts to an empty array.
                byte[] newBytes = new byte[desBytes.Length - 16];
                Array.Copy(desBytes, 8, newBytes, 0, newBytes.Length);
                return newBytes;
            }
            return desBytes;
        }
    }
}
