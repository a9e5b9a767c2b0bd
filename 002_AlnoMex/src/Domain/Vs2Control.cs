/*
 * Runs the vs2 media server as an external process and configures it. Constructing the class does
 * all the work in a fixed order. StopVs2 first kills earlier vs2, FMSCore and FMSEdge processes so
 * their ports are free. SetVs2Conf then picks the first free TCP port from the configured one,
 * stores it back in app.config, rewrites vs2.ini and opens the firewall. StartVs2 launches the
 * server last, so it reads the new file; port detection parses netstat output gathered through a
 * hidden cmd.exe in Cmd.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using log4net;
using System.IO;
using System.Configuration;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace AlnoMex.Domain
{
    public class Vs2Control
    {
        private static ILog log = LogManager.GetLogger("Vs2Helper");
        private App app;
        private int vs2Port;
        public int Vs2Port
        {
            get { return vs2Port; }
            set { vs2Port = value; }
        }
        ///<summary>
        //开启保存视频服务
        ///</summary>
        public Vs2Control()
        {
            this.app = App.instance;
            Vs2Port = app.config.VS2Port;
            this.StopVs2();
            SetVs2Conf();
            this.StartVs2();
            
        }

        /// <summary>
        /// 开启视频服务器
        /// </summary>
        /// <returns></returns>
        public bool StartVs2()
        {
            try
            {
                Process cmd = new Process();
                // The program path is the application base directory joined with the Vs2 app
                // setting. A missing setting throws and ends in the catch, which reports through
                // ErrorMessage, the log and a message box.
                cmd.StartInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings["Vs2"].ToString();
                cmd.StartInfo.Arguments = "-console";
                cmd.StartInfo.CreateNoWindow = true;
                cmd.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                cmd.Start();
                // Close only releases this object's handle and the server keeps running, so true
                // means only that it was started.
                cmd.Close();
                return true;
            }
            catch (Exception e)
            {
                ErrorMessage.SendMessage(app.dicString["ErrVs2"]);
                log.Error(app.dicString["ErrVs2"] +e.Message);
                MessageBox.Show(app.dicString["ErrVs2"]);
                return false;
            }
        }
        public void StopVs2()
        {
           // Kills every process with these names on the machine, whoever started it, and waits
           // until each has exited so that its port is free. A process that cannot be killed, such
           // as one that exited meanwhile or belongs to another user, is logged and skipped.
           List<Process> vs2Processes = new List<Process>();
           vs2Processes.AddRange( Process.GetProcessesByName("vs2"));
           vs2Processes.AddRange( Process.GetProcessesByName("FMSCore"));
           vs2Processes.AddRange( Process.GetProcessesByName("FMSEdge"));
            for (int i=vs2Processes.Count-1; i >=0;i--){
                try
                {
                    vs2Processes[i].Kill();
                    vs2Processes[i].WaitForExit();
                }
                catch (Exception e)
                {
                    log.Error("StopVs2:" + e.Message);
                }
                // This runs after a failed kill too, so each handle is released.
                vs2Processes[i].Close();
            }
        }
        /// <summary>
        /// 修改VS2.ini
        /// </summary>
        private void SetVs2Conf()
        {
            try
            {
                // If Cmd fails and returns null, the split in CheckPort throws and the catch is
                // reached before the port, vs2.ini or the firewall are changed.
                Vs2Port = this.CheckPort(Vs2Port);
                app.config.VS2Port = Vs2Port;
                string vs2Conf = AppDomain.CurrentDomain.BaseDirectory + "Tools\\vs2\\conf\\vs2.ini";
                if (File.Exists(vs2Conf))
                {
                    // Deleting first makes the append below write a fresh file. For port 8000 it
                    // holds VS2_PORT=8000 and, on the next line, VS2_PATH with the media folder
                    // under the base directory, in the system's default ANSI encoding.
                    File.Delete(vs2Conf);
                }
                string content = "VS2_PORT=" + Vs2Port + "\r\nVS2_PATH=" + AppDomain.CurrentDomain.BaseDirectory + "Tools\\vs2\\media";
                File.AppendAllText(vs2Conf, content, System.Text.Encoding.Default);

                this.SetWinFirewall(Vs2Port);
            }
            catch (Exception e)
            {
                ErrorMessage.SendMessage("SetVs2Conf:" + e.Message);

                log.Error("SetVs2Conf:" + e.Message);
            }
        }

        /// <summary>
        /// 检查端口是否被占用
        /// </summary>
        /// <param name="pPort"></param>
        /// <returns></returns>
        private int CheckPort(int pPort)
        {
            string s = this.Cmd(new string[] { "netstat -ano", "exit" }, false);

            string[] num = s.Split('\n');
            Regex rx = new Regex("\\s+", RegexOptions.Compiled);
            for (int i = pPort; i < 65535; i++)
            {

                var flag = true;
                for (int j = 0; j < num.Length; j++)
                {

                    num[j] = num[j].Trim();
                    if (num[j].StartsWith("TCP", StringComparison.OrdinalIgnoreCase))
                    {
                        num[j] = rx.Replace(num[j], ",");
                        string[] ddd = (num[j].Split(','));


                        if (ddd[1].EndsWith(":" + i))
                        {
                            flag = false;
                            break;
                        }

                    }


                }
                if (flag)
                    return i;
            }
            return 0;
        }
        //执行单条命令 pCommand:要执行的命令 pVoid:是否需要返回值

        private string Cmd(string[] pCommand, bool pVoid)
        {
            // Starts a hidden cmd.exe and types each command on its own line. When pVoid is false,
            // it returns the whole console output, including cmd's own banner and prompts.
            // ReadToEnd waits until cmd.exe exits, which needs an exit command in the list, and
            // any failure returns null.
            string res = null;
            try
            {
                Process pro = new Process();
                pro.StartInfo.FileName = "cmd.exe";
                pro.StartInfo.UseShellExecute = false;
                pro.StartInfo.RedirectStandardInput = true;
                pro.StartInfo.RedirectStandardOutput = true;
                pro.StartInfo.RedirectStandardError = true;
                pro.StartInfo.CreateNoWindow = true;
                pro.Start();
                for (int i = 0; i < pCommand.Length; i++)
                {
                    pro.StandardInput.WriteLine(pCommand[i]);
                }
                if (!pVoid) res = pro.StandardOutput.ReadToEnd();
                pro.Close();
            }
            catch (Exception ex)
            {
                return null;
            }
            return res;
        }

        /// <summary>
        /// 设置防火墙
        /// </summary>
        /// <param name="port"></param>
        private void SetWinFirewall(int port)
        {
            try
            {
                // Only Windows versions with major number 5, such as XP, get a rule: a
                // GloballyOpenPorts entry under HKLM\SYSTEM\ControlSet001, for example name
                // 8000:TCP with data 8000:TCP:*:Enabled:8000. This needs write access to HKLM; on
                // other versions nothing is changed.
                if (Environment.OSVersion.Version.Major == 5)
                {
                    RegistryKey keyLocalMachine = Registry.LocalMachine;
                    RegistryKey rightFile = keyLocalMachine.OpenSubKey("SYSTEM", true);
                    RegistryKey rightConfig = rightFile.CreateSubKey(@"ControlSet001\services\SharedAccess\Parameters\FirewallPolicy\StandardProfile\GloballyOpenPorts\List");
                    //设置防火墙端口访问权限
                    rightConfig.SetValue(port + ":TCP", port + ":TCP:*:Enabled:" + port, RegistryValueKind.String);
                    rightConfig.Close();
                    rightFile.Close();
                    keyLocalMachine.Close();
                }
            }
            catch (Exception)
            {
                ErrorMessage.SendMessage(app.dicString["ErrFireWall"]);
                log.Error(app.dicString["ErrFireWall"]);
            }
        }

    }
}
