// Stand-in for the OMFUClient upload client (not to be had here). UpLoad sends the file over HTTP
// to host:port, where the courseware stand-in stores it and answers the file's sign; once stored,
// the callback gets (sign, true, "任务完成"). wfnReturn is left as it is.
using System;
using System.Net;

namespace OMFUClient
{
    public delegate void delegateStateChange(string sign, bool state, string description);

    public class Connect
    {
        private readonly string account;
        private readonly int port;
        private readonly string host;
        private readonly delegateStateChange callback;

        public Connect(string account, int port, string host, delegateStateChange callback)
        {
            this.account = account;
            this.port = port;
            this.host = host;
            this.callback = callback;
        }

        public string UpLoad(string fullName, string name, string token, string url, ref string wfnReturn)
        {
            string address = "http://" + host + ":" + port + "/upload?account=" + Uri.EscapeDataString(account)
                + "&name=" + Uri.EscapeDataString(name) + "&token=" + Uri.EscapeDataString(token)
                + "&url=" + Uri.EscapeDataString(url);
            using (WebClient client = new WebClient())
            {
                string sign = System.Text.Encoding.UTF8.GetString(client.UploadFile(address, fullName)).Trim();
                callback(sign, true, "任务完成");
                return sign;
            }
        }
    }
}
