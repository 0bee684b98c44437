/*
 * Static string checks and filters for user input: removing or detecting a fixed list of keywords
 * and symbols, regex tests for letters and digits, numbers, phone numbers, ID-style codes and
 * email shape, and stripping HTML tags. The methods are independent and share no state beyond the
 * word list.
 */
using System;
using System.Text.RegularExpressions;

namespace Cat.Lib
{
    static class PublicTool
    {
        /// <summary>
        /// SpecialCode uses these entries as regex patterns and IsContainsIllegalCharacters uses
        /// them as plain substrings. The array is public and mutable, so any change affects both.
        /// </summary>
        public static string[] strs = { "public", "select", "system", "eval", "delete", "javascript", "document", "or", "and", "<", ">", "#", "alert" };

        public static string SpecialCode(string s)
        {
            // Removes every case-insensitive occurrence of each entry, including inside words, so
            // "Word" becomes "Wd" because of "or". Removals run in list order, so text joined by
            // one removal is rechecked only by later entries.
            foreach (string i in strs)
                s = Regex.Replace(s, i, "", RegexOptions.IgnoreCase);
            return s;
        }

        /// <summary>
        /// 含有非法字符返回false
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsContainsIllegalCharacters(string s)
        {
            bool result = true;
            s = s.ToLower();//以防止被大小写绕过检测到
            foreach (string i in strs)
            {
                // Matches are plain substrings, so ordinary words such as "order" or "band" are
                // rejected. An empty string returns true.
                if (s.IndexOf(i) > -1)
                {
                    result = false;
                    return result;
                }
            }
            return result;
        }

        public static bool IsLetterOrNumber(string value)
        {
            return Regex.IsMatch(value, @"^[A-Za-z0-9]+$");
        }

        public static bool IsChineseChar(string s)
        {
            bool result = true;
            for (int i = 0; i < s.Length; i++)
            {
                if (!Regex.IsMatch(s[i].ToString(), @"[\u4e00-\u9fbb]"))
                {
                    result = false;
                }

            }
            return result;
        }

        public static bool IsNumeric(string value)
        {
            // Accepts an optional sign, digits and an optional fraction: "-3.5" passes, while
            // ".5", "1." and "1e3" fail.
            return Regex.IsMatch(value, @"^[-+]?\d+(\.\d+)?$");
        }

        /// <summary>
        /// 是否是由字母和数字组成、长度为16、18或19位的证件号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsChineseID(string value)
        {
            if (Regex.IsMatch(value, @"^[A-Za-z0-9]+$"))
            {
                if (value.Length == 16 || value.Length == 18 || value.Length == 19)
                    return true;
            }
            return false;
        }

        public static bool IsTelephone(string value)
        {
            // Requires exactly 11 digits, a leading 1 and a second digit of 3, 4, 5, 7, 8 or 9.
            Regex regex = new Regex(@"^1[345789]\d{9}$");
            return regex.IsMatch(value);
        }

        /// <summary>
        /// 判断是否是支付宝账号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsAlipayAccount(string value)
        {
            // True when the value passes either the phone check or the email-shape check.
            if (IsTelephone(value))
            {//手机号
                return true;
            }
            if (JudgeEmailAddress(value))
            {
                //邮箱
                return true;
            }
            return false;
        }

        /// <summary>
        ///验证 邮箱地址
        /// 1.邮箱的整体格式为"您自己定义的字符串"+"@"+"您自己定义的字符串"+"."+"您自己定义的字符串"
        ///2.邮箱名中不能有空格跟汉字
        ///3.不能有两个连接的点具体例子(123..456@123.com)
        ///4.不能有两个连接的小老鼠具体例子(123@@456.com)
        ///5.点和小老鼠不能连接书写具体例子(123.456@.com)
        ///6.地址一定要有点具体例子(123@123com)          
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        public static bool JudgeEmailAddress(string emailAddress)
        {
            if (emailAddress.IndexOf("@") == -1) return false;
            if (emailAddress.IndexOf("@") != emailAddress.LastIndexOf("@")) return false;

            if (emailAddress.IndexOf(".") == -1) return false;
            if (emailAddress.IndexOf("@") > emailAddress.LastIndexOf(".")) return false;
            if (emailAddress.StartsWith("@")) return false;
            if (emailAddress.EndsWith(".")) return false;
            if (emailAddress.IndexOf("@.") != -1) return false;
            if (emailAddress.IndexOf("..") != -1) return false;

            return true;
        }

        //替换HTML标记
        public static string ParseTags(string HTMLStr)
        {
            if (HTMLStr != null)
            {
                // Removes everything from each '<' to the next '>'. A '<' with no closing '>' is
                // left in place.
                return Regex.Replace(HTMLStr, @"<[^>]*>", "");
            }
            return null;
        }
    }
}
