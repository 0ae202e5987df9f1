/*
 * Small HTTP helpers with a shared 15-second timeout: one sends HEAD to a URL and reports whether
 * the answer is 2xx, the other GETs a body as UTF-8 text. Neither throws: any failure, including a
 * non-success status that HttpWebRequest raises as WebException, becomes false or an empty string.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Dallera.Product.Xunwa.Plugin.Core.HttpGet
{
    public static class HttpGetResult
    {
        /// <summary>
        /// HttpDownloadFile also uses this for its connect and read/write timeouts.
        /// </summary>
        internal const int TimeoutMs = 15000;

        /// <summary>
        /// URL 是否应答 (HEAD 请求返回 2xx)
        /// </summary>
        public static bool CheckResIsLive(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                request.Timeout = TimeoutMs;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    int code = (int)response.StatusCode;
                    // HttpWebRequest follows redirects by default, so a 3xx that ends at a 2xx
                    // page counts as live.
                    return code >= 200 && code < 300;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// GET 的正文 (UTF-8)；失败时为空串
        /// </summary>
        public static string GetResBtWebClient(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = TimeoutMs;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    // Decodes as UTF-8 whatever charset the response declares.
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
