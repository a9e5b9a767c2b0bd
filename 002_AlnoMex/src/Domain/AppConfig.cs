/*
 * Holds application settings as plain auto-properties with no defaults or validation: an init
 * flag, machine code, port, application and server names, one string per document kind, and two
 * conversion timeouts.
 */
using System;

namespace AlnoMex.Domain
{
    public class AppConfig
    {
        public bool Init { get; set; }
        public String MachineCode { get; set; }
        public int VS2Port { get; set; }
        /// <summary>
        ///应用程序名称
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        ///录制服务器 地址
        /// </summary>
        public string ServerName { get; set; }

        public string Video { get; set; }
        public string PDF { get; set; }
        public string Image { get; set; }
        public string Word { get; set; }
        public string PPT { get; set; }
        //转换swf最大超时时间
        public int TimeOutForSwf { get; set; }
        //转换Office最大超时时间
        public int TimeOutForOffice { get; set; }
    }
}
