/*
 * Collects form fields in insertion order and encodes them as the body for HttpClient's POST.
 * Duplicate keys are kept as separate pairs.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Cat.Lib.http
{
    /// <summary>
    /// post表单数据(application/x-www-form-urlencoded)
    /// </summary>
    public class HttpPostData
    {
        private readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();

        public void Add(string key, string value)
        {
            _fields.Add(new KeyValuePair<string, string>(key, value));
        }

        /// <summary>
        /// 值可能是很长的base64，所以不用FormUrlEncodedContent
        /// </summary>
        internal string ToFormUrlEncoded()
        {
            var sb = new StringBuilder();
            foreach (var field in _fields)
            {
                // A separator goes only between pairs, so one field gives "k=v" and no fields give
                // an empty string.
                if (sb.Length > 0)
                {
                    sb.Append('&');
                }
                // The '+', '/' and '=' of base64 values are percent-encoded here, so they reach
                // the server unchanged.
                sb.Append(WebUtility.UrlEncode(field.Key)).Append('=').Append(WebUtility.UrlEncode(field.Value));
            }
            return sb.ToString();
        }
    }
}
