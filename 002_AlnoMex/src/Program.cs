/*
 * Starts the program: it configures log4net from the app config, loads all shared state into
 * App.instance, then runs the Main window on the STA thread. LoadApp reads each file name from
 * appSettings and resolves it against the program folder. It finishes before any form is created.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using AlnoMex.Domain;
using Helper;
using log4net;
using log4net.Config;

namespace AlnoMex
{
    static class Program
    {
        private static ILog log = LogManager.GetLogger("AlnoMex");

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            XmlConfigurator.Configure();
            Log("启动程序");
            // Runs before the message loop, so a missing or unreadable file ends startup with an
            // exception before any window opens.
            LoadApp();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }

        /// <summary>
        /// 读取配置、设置、字符串和数据库
        /// </summary>
        internal static void LoadApp()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            App app = App.instance;
            // A missing appSettings key gives null, and Path.Combine then throws.
            app.config = XmlSerialize.DeserializeXML<AppConfig>(Path.Combine(baseDir, ConfigurationManager.AppSettings["AppConfig"]));
            app.setting = XmlSerialize.DeserializeXML<Setting>(Path.Combine(baseDir, ConfigurationManager.AppSettings["Setting"]));
            app.dicString = new Dictionary<string, string>();
            // A later item with a repeated id overwrites the earlier one in the string table.
            foreach (StringBundleItem item in XmlSerialize.DeserializeXML<StringBundle>(Path.Combine(baseDir, ConfigurationManager.AppSettings["StringBundle"])).list)
            {
                app.dicString[item.id] = item.value;
            }
            app.sqlite = new SQLiteHelper(Path.Combine(baseDir, ConfigurationManager.AppSettings["DataBase"]));
            // 表不存在时按脚本建表
            app.sqlite.ExecuteNonQuery(File.ReadAllText(Path.Combine(baseDir, ConfigurationManager.AppSettings["Schema"])));
            Log("读取配置完成");
        }

        public static void Log(string message)
        {
            log.Info(message);
        }
    }
}
