/*
 * Holds the program-wide state in one shared instance: the loaded configuration, settings, user,
 * string table, database helper and recorder status. Other classes read all of it through
 * App.instance.
 */
using AlnoMex.Domain;
using Helper;
using System.Collections.Generic;

namespace AlnoMex
{
    /// <summary>
    /// 全局数据：配置、设置、用户、字符串、数据库和录制状态
    /// </summary>
    public class App
    {
        public static App instance = new App();

        public AppConfig config;
        public Setting setting;
        public User user;
        public Dictionary<string, string> dicString;
        public SQLiteHelper sqlite;
        /// <summary>
        /// RecordStutas 的值
        /// </summary>
        public int mStatus;
        public string[] carmerNames;
        public string[] micNames;
        public bool ISUScreenCapture;
    }
}
