/*
 * Startup and shell services for the application: it checks for administrator rights and for a
 * base directory made only of allowed characters, fills in default folders and the head image,
 * then writes the shared settings to XML. First-run work runs on thread-pool threads. One reports
 * the network adapter address with the OS and software version to an install endpoint and saves
 * the result in the config. The other copies a bundled settings file into the user's application
 * data. All state lives on the App singleton, whose setting, config, user and dicString this class
 * reads and writes, and the remaining methods open web pages or offer to run a bundled installer.
 */
using Helper;
using AlnoMex.Domain;
using log4net;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace AlnoMex.Controls
{
    public class MainControl
    {
        private ILog log;
        /// <summary>
        /// Assigned by InitVs2, so callers must run InitVs2 before using it.
        /// </summary>
        public Vs2Control vs2help;
        private App app ;
        public MainControl()
        {
            log = LogManager.GetLogger(GetType());
            // Caches the App singleton; every method reads and writes shared state through it, so
            // the singleton must exist before this constructor runs.
            app = App.instance;
        }

        /// <summary>
        /// 增加安全级别
        /// </summary>
        public void CheckSecurity()
        {
            // Exits the process outright rather than returning, so nothing after this call runs
            // without administrator rights.
            if (!NSecurity.IsAdministrator())
            {
                MessageBox.Show("请以管理员权限运行软件");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// 初始化设置数据
        /// </summary>
        public void InitSetting()
        {
            // A user-set CoursePath is kept, and only an empty one defaults to a Course folder
            // under the user's Documents folder.
            if (app.setting.CoursePath.Length == 0)
            {
                app.setting.CoursePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AlnoMex\\Course";
            }
            // Unlike the other paths, DocumentPath is overwritten on every call, so any saved
            // value is replaced.
            app.setting.DocumentPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AlnoMex\\Documents";
            if (app.setting.UserImagePath.Length == 0)
            {
                app.setting.UserImagePath = AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings["HeadImage"].ToString();
            }
            else //判断头像是否存在，不存在是默认头像
            {
                // A saved head image that no longer exists on disk falls back to the HeadImage app
                // setting under the base directory, the same as an empty path.
                if (!File.Exists(app.setting.UserImagePath))
                {
                    app.setting.UserImagePath = AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings["HeadImage"].ToString();
                }
            }
            // Saving here also creates the course and document folders, so they exist once
            // initialisation is done.
            saveSetting();
        }

        /// <summary>
        /// 设置完成后保存
        /// </summary>
        public void saveSetting()
        {
            try
            {
                // Both folders are created before serializing so the saved paths point at existing
                // directories.
                if (!Directory.Exists(app.setting.CoursePath))
                {
                    Directory.CreateDirectory(app.setting.CoursePath);
                }
                //文稿目录
                if (!Directory.Exists(app.setting.DocumentPath))
                {
                    // The OutPut, PDF and Temp subfolders are only made when the document folder
                    // itself is new; an existing document folder is left as it is.
                    Directory.CreateDirectory(app.setting.DocumentPath);
                    Directory.CreateDirectory(app.setting.DocumentPath + "\\OutPut");
                    Directory.CreateDirectory(app.setting.DocumentPath + "\\PDF");
                    Directory.CreateDirectory(app.setting.DocumentPath + "\\Temp");
                }
                // Serializes the whole Setting object to the file named by the Setting app setting
                // under the base directory.
                XmlSerialize.SerializeXML<Setting>(app.setting, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["Setting"].ToString()));
            }
            catch (Exception)
            {
                // Any failure, in folder creation or serialization, is reported through
                // ErrorMessage and the log, and the method then returns normally.
                ErrorMessage.SendMessage(app.dicString["ErrSaveSetting"]);
                log.Error(app.dicString["ErrSaveSetting"]);
            }
        }

        /// <summary>
        /// 检查目录是否包含中文字符
        /// </summary>
        public void CheckPath()
        {
            Program.Log("检查中文目录");
            // The whole base directory must consist of ASCII letters, digits, whitespace and the
            // listed punctuation; any other character, for example C:\程序\AlnoMex\, fails the match
            // and the process exits.
            if (!Regex.IsMatch(AppDomain.CurrentDomain.BaseDirectory, @"^[a-zA-Z0-9\`\~\!\@\#\$\%\^\&\(\)\-_\{\}\[\]\;\'\,\.\+\=\s\\\/\:]*$"))
            {
                string msg = app.dicString["ErrNoChinesePaht"];
                log.Error(msg);
                MessageBox.Show(msg);
                Environment.Exit(0);
            }
        }

        /// <summary>
        ///  初始化VS2助手
        /// </summary>
        public void InitVs2()
        {
            Program.Log("初始化VS2");
            vs2help = new Vs2Control();
        }

        /// <summary>
        /// 检查是否为首次安装
        /// </summary>
        public void CheckInstall()
        {
            // Install reporting only happens while config.Init is false; once a report succeeds
            // Init becomes true and is saved, so later starts skip it.
            if (!app.config.Init)
            {
                // Runs on a pool thread so the network call does not hold up the caller.
                ThreadPool.QueueUserWorkItem(new WaitCallback(CheckMachineCodeT));
            }
        }

        /// <summary>
        /// 首次安装需要复制solsol文件
        /// </summary>
        public void CopyFlashSol()
        {
            // The copy runs in the background, and its errors are reported from that thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(SetSecurty));
        }

        /// <summary>
        /// 检查MAC码是否存在
        /// </summary>
        /// <param name="o"></param>
        private void CheckMachineCodeT(object o)
        {
            try
            {
                // MachineCode is stored even when the report fails, and the config is saved below
                // whether or not the report succeeds.
                app.config.MachineCode = GetMacAddress();
                // The version string is the SoftName app setting, three spaces, then the assembly
                // version, e.g. <SoftName>   1.2.0.0.
                string sversion = ConfigurationManager.AppSettings["SoftName"].ToString() + "   " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
                if (PostInstall(app.config.MachineCode, sversion))
                {
                    app.config.Init = true;
                }
                XmlSerialize.SerializeXML<AppConfig>(app.config, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["AppConfig"].ToString()));
            }
            catch (Exception ex)
            {
                // Failures are only logged; if the config was not saved, Init stays false on disk
                // and the next start reports again.
                log.Error("CheckMachineCodeT==>>" + ex.Message);
            }
        }

        /// <summary>
        /// 获取MAC地址
        /// </summary>
        /// <returns></returns>
        private string GetMacAddress()
        {
            string macAddress = "";
            try
            {
                ManagementClass mc;
                // Queries the WMI adapter configurations and takes the first one with IP enabled,
                // so enumeration order decides which adapter is used when several qualify.
                mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc2 = mc.GetInstances();
                foreach (ManagementObject mo in moc2)
                {
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        macAddress = mo["MacAddress"].ToString();
                        break;
                    }
                }
                moc2 = null;
                mc = null;
            }
            catch
            {
                // Any WMI failure yields the fixed text unknow instead of an exception.
                macAddress = "unknow";
            }
            finally
            {
            }
            // Colons are stripped, so 00:1A:2B:3C:4D:5E becomes 001A2B3C4D5E; if no adapter has IP
            // enabled, the result is an empty string.
            macAddress=macAddress.Replace(":", "");
            return macAddress;
        }

        /// <summary>
        /// 安装需要发送上传系统MAC码
        /// </summary>
        /// <param name="mcode"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        private bool PostInstall(string mcode, string version)
        {
            try
            {
                HttpService hs = new HttpService();
                // Sends a form-style body with pc, os and sv fields to the install URL and
                // receives an XML reply.
                string xmlstr = hs.PostData("pc=" + mcode + "&os=" + Environment.OSVersion.VersionString + "&sv=" + version, WebServiceProxy.InstallUrl, "", "");
                XmlDocument xmlDoc = new XmlDocument();
                // With a null resolver the parser does not fetch external resources referenced by
                // the reply.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(xmlstr);
                XmlNode xn = xmlDoc.SelectSingleNode("/root/errcode");
                // Success means there is no /root/errcode node, so any well-formed reply without
                // it counts; unparsable replies or transport errors return false.
                if (xn == null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 复制Flash插件到指定文件，解决Falsh插件安全问题
        /// </summary>
        /// <param name="o"></param>
        private void SetSecurty(object o)
        {
            try
            {
                string solsource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tools\\settings.sol");
                string sol = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Macromedia\\Flash Player\\macromedia.com\\support\\flashplayer\\sys\\";
                // The target is a #local folder under the user's roaming application data, and the
                // folder is created if it is missing.
                string fldpath = Path.Combine(sol, "#local");
                string soltarget = Path.Combine(fldpath, "settings.sol");
                if (!Directory.Exists(fldpath))
                {
                    Directory.CreateDirectory(fldpath);
                }
                // Overwrite is true, so each call replaces any existing copy with the bundled one.
                File.Copy(solsource, soltarget, true);
            }
            catch (Exception ex)
            {
                // Errors are surfaced through ErrorMessage from the pool thread as well as logged.
                ErrorMessage.SendMessage(ex.Message);
                log.Error("setSecurty"+ex.Message);
            }
        }

        /// <summary>
        /// 打开官网网址
        /// </summary>
        public void OpenWebUrl()
        {
            Function.OpenBrowser(WebServiceProxy.serviceUrl);
        }

        /// <summary>
        /// 打开帮助官网,更新说明
        /// </summary>
        /// <param name="pParam"></param>
        public void OpenHelp(params string[] pParam)
        {
            Function.OpenBrowser(WebServiceProxy.GetPath(WebServiceProxy.Help));
        }

        public void LinkToHomePage()
        {
            // The user's token is appended as a query parameter; after logout the token is empty
            // and the URL ends in ?token= with no value.
            Function.OpenBrowser(WebServiceProxy.GetPath(WebServiceProxy.MyHomePageURL) + "?token=" + app.user.Token);
        }

        public void LinkToUserCenter()
        {
            Function.OpenBrowser(WebServiceProxy.GetPath(WebServiceProxy.Ucenter) + "?token=" + app.user.Token);
        }
        /// <summary>
        /// 提示安装录屏
        /// </summary>
        public void InstallUScreenCapture()
        {
            if (MessageBox.Show("没有安装屏幕摄像机。\n是否现在安装？", "提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                string msiPath = AppDomain.CurrentDomain.BaseDirectory + @"Tools\UScreenCapture\Setup.msi";
                Process msi = Process.Start(msiPath);
                // Polls every 250 ms until the installer exits, blocking the calling thread for
                // the whole install.
                while (!msi.HasExited)
                {
                    Thread.Sleep(250);
                }
                DialogResult resDialog = MessageBox.Show("安装完成,请重新启动软件", "提示", MessageBoxButtons.OK);
                if (resDialog == DialogResult.OK)
                {
                    // Once OK is pressed the process exits, as the message asks for a restart
                    // after installation.
                    Environment.Exit(0);
                }
            }
        }
    }
}
