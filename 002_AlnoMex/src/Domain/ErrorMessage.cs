/*
 * Sends a feedback message to the bug URL on a thread-pool thread, so the caller never waits. The
 * message is escaped into the msg field, and any send failure is only logged.
 */
using System;
using System.Threading;
using Helper;
using log4net;

namespace AlnoMex.Domain
{
    /// <summary>
    /// 问题反馈：把错误信息发到 bugUrl
    /// </summary>
    public class ErrorMessage
    {
        private static ILog log = LogManager.GetLogger(typeof(ErrorMessage));

        public static void SendMessage(string message)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    new HttpService().PostData("msg=" + Uri.EscapeDataString(message), WebServiceProxy.bugUrl, "", "");
                }
                catch (Exception e)
                {
                    log.Error("SendMessage:" + e.Message);
                }
            });
        }
    }
}
