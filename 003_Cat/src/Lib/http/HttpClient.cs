/*
 * Wraps one shared System.Net.Http.HttpClient in blocking GET and POST calls that hand their
 * result to callbacks before returning. Each call blocks on the async request with
 * GetAwaiter().GetResult(). Any non-2xx status becomes an exception through
 * EnsureSuccessStatusCode. The overloads that take onError catch every exception and pass it
 * there. The single-callback GET logs the failure and gives null to onResult. GetUrlAsStream and
 * the single-callback POST let exceptions reach the caller.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace Cat.Lib.http
{
    /// <summary>
    /// http请求，同步执行，回调在方法返回前调用
    /// </summary>
    public class HttpClient
    {
        /// <summary>
        /// Static, so every instance sends its requests through this one client.
        /// </summary>
        private static readonly System.Net.Http.HttpClient Client = new System.Net.Http.HttpClient();

        /// <summary>
        /// 请求失败时记录日志，回调得到null
        /// </summary>
        public void GetUrlAsString(string url, Action<string> onResult)
        {
            // Because the fallback handler calls onResult(null), callers of this overload must
            // accept a null body.
            GetUrlAsString(url, onResult, e =>
            {
                Debug.Log("http请求失败：" + url + " " + e.Message);
                onResult(null);
            });
        }

        public void GetUrlAsString(string url, Action<string> onResult, Action<Exception> onError)
        {
            string result;
            try
            {
                result = GetString(url);
            }
            catch (Exception e)
            {
                // With a null onError the failure is dropped and onResult is never called.
                onError?.Invoke(e);
                return;
            }
            // onResult runs outside the try, so an exception thrown by the callback itself
            // propagates instead of going to onError.
            onResult(result);
        }

        public void GetUrlAsStream(string url, Action<Stream> onResult)
        {
            // The stream is usable only inside the callback, because both usings dispose it and
            // the response once onResult returns.
            using (var response = Client.GetAsync(url).GetAwaiter().GetResult())
            {
                response.EnsureSuccessStatusCode();
                using (var stream = response.Content.ReadAsStreamAsync().GetAwaiter().GetResult())
                {
                    onResult(stream);
                }
            }
        }

        public void PostUrlAsString(string url, HttpPostData data, Action<string> onResult)
        {
            // Has no catch, so network failures and non-2xx statuses throw to the caller and
            // onResult is skipped.
            onResult(PostString(url, data));
        }

        public void PostUrlAsString(string url, HttpPostData data, Action<string> onResult, Action<Exception> onError)
        {
            string result;
            try
            {
                result = PostString(url, data);
            }
            catch (Exception e)
            {
                onError?.Invoke(e);
                return;
            }
            onResult(result);
        }

        private static string GetString(string url)
        {
            using (var response = Client.GetAsync(url).GetAwaiter().GetResult())
            {
                response.EnsureSuccessStatusCode();
                return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }

        private static string PostString(string url, HttpPostData data)
        {
            // The body is sent as UTF-8 with the form content type; data must not be null.
            var content = new StringContent(data.ToFormUrlEncoded(), Encoding.UTF8, "application/x-www-form-urlencoded");
            using (var response = Client.PostAsync(url, content).GetAwaiter().GetResult())
            {
                response.EnsureSuccessStatusCode();
                return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }
    }
}
