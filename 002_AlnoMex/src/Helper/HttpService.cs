/*
 * Posts an already form-encoded string as UTF-8 with WebClient and returns the response text.
 * Callers escape the values themselves, and failures reach the caller as exceptions.
 */
using System.Net;
using System.Text;

namespace Helper
{
    public class HttpService
    {
        /// <summary>
        /// POST 表单数据，返回响应内容
        /// </summary>
        public string PostData(string data, string url, string cookie, string referer)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return client.UploadString(url, data);
            }
        }
    }
}
