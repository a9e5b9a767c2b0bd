/*
 * Hosts three Flash movies: a top bar, a main guide page, and a recorder/player that takes over
 * the body area when recording or playback is active. Flash drives the app by raising FlashCall
 * events, which AddFlashCall turns into reflective calls on this form's public methods that take a
 * string array. The shared app.mStatus value records which mode the player area is in. Other parts
 * read it to decide whether to prompt before exiting, whether to pass settings to the recorder,
 * and whether the tray icon blinks. Startup runs in two stages: Main_Load does the security, path
 * and vs2 setup and loads the movies, and a one-shot timer about a second later loads settings,
 * checks installed devices and starts the update check on a pool thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using AxShockwaveFlashObjects;
using AlnoMex.Domain;
using AlnoMex.Controls;
using AlnoMex.Controller;
using AlnoMex.View;
using System.Xml.XPath;
using System.Xml;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using AlnoMex.Properties;
using KnightsWarriorAutoupdater;
using AutoUpdater;
using System.Timers;
using log4net;
using System.Configuration;
using Helper;
using System.Security.Cryptography;

namespace AlnoMex
{
    public partial class Main : OfficeForm
    {
        /// <summary>
        /// Static logger, assigned in the constructor from this form's runtime type.
        /// </summary>
        private static ILog log;
        /// <summary>
        /// Shared application state: status code, device lists, settings, config, user and
        /// localized strings.
        /// </summary>
        private App app;

        private UsersControl userControl;
        private MainControl mainControl;
        /// <summary>
        /// Only assigned in TasksTimerOut, so it stays null until the first tick of the startup
        /// timer.
        /// </summary>
        private CourseControl courseControl;
        private MaterialControl materialControl;

        /// <summary>
        /// Small topmost form shown during screen recording while the main window is hidden and
        /// disabled.
        /// </summary>
        private EndScreenForm endScreenForm;
        private SettingForm settingForm;
        private DToC dToCForm;
        private CourseForm courseForm;
        private ProgressForm pf;
        private DocsManageForm docsManageForm;
        /// <summary>
        /// Ticks every 1000 ms for the whole session and drives the tray icon blink in
        /// TaskBarTimerOut.
        /// </summary>
        private System.Timers.Timer taskBarTimer = new System.Timers.Timer(1000);
        /// <summary>
        /// One-shot startup timer: TasksTimerOut stops it and clears the field on its first tick.
        /// </summary>
        private System.Timers.Timer tasksTimer = new System.Timers.Timer(1000);
        /// <summary>
        /// Tick counter whose parity selects between the two blink icons while recording.
        /// </summary>
        int mIcoNum = 0;


        public Main()
        {
            // Must run first, because the lines below use the designer-created controls.
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
            log = LogManager.GetLogger(GetType());
            app = App.instance;
            // Window title comes from the localized string table under the key "AppName".
            Text = app.dicString["AppName"];
            userControl = InstanceBase.GetInstance("UsersControl") as UsersControl;
            // Loads the user with id 1 through the users control.
            userControl.GetById(1);
            mainControl = InstanceBase.GetInstance("MainControl") as MainControl;
            // Both timer handlers are attached here, but the timers only start at the end of
            // Main_Load.
            taskBarTimer.Elapsed += new ElapsedEventHandler(TaskBarTimerOut);
            tasksTimer.Elapsed += new ElapsedEventHandler(TasksTimerOut);
            Program.Log("初始化主程序");
        }
       
        /// <summary>
        /// 加载时执行,初始化程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_Load(object sender, EventArgs e)
        {           
            mainControl.CheckSecurity();//检测安全证书 
            mainControl.CheckPath();
            mainControl.InitVs2();//初始化vs2 必须在检测安全证书之后
            // The top bar and the guide movie are loaded synchronously during Load, before either
            // timer starts.
            loadTopFlash();//加载顶栏
            LoadGuideSwf();//加载GuideSwf
            // The heavier setup in TasksTimerOut runs about one second later, on a pool thread,
            // because System.Timers.Timer raises Elapsed off the UI thread.
            tasksTimer.Start();          
            taskBarTimer.Start();
        }


        /// <summary>
        /// 计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TasksTimerOut(Object sender, ElapsedEventArgs e)
        {
            // Stopping and nulling the timer makes this body run once; the field cannot be
            // restarted afterwards.
            tasksTimer.Stop();           
            tasksTimer = null;
            // Settings are loaded here, so code that reads app.setting before this tick sees
            // whatever state it had before loading.
            mainControl.InitSetting();//读取设置文件恢复上一次设置            
            courseControl = InstanceBase.GetInstance("CourseControl") as CourseControl;
            materialControl = InstanceBase.GetInstance("MaterialControl") as MaterialControl;            
            mainControl.CheckInstall();//检测是否安装捕获摄像头麦克风等
            mainControl.CopyFlashSol();//复制flash cookie数据
            // The version check does network and file work, so it is queued to the pool instead of
            // blocking this timer thread.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(CheckNewVersion));//检测新版本        
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // closeWindow ends the process itself, or returns when the user keeps the window.
            e.Cancel = true;
            closeWindow();
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void closeWindow()
        {
            // A status of 2 triggers a confirmation, and answering No returns with the window
            // still open.
            if (app.mStatus == 2)
            {
                DialogResult dr = MessageBox.Show("课件录制中，确认要退出？现在退出，未保存内容将丢失！\n点击“是”退出程序，点击“否”将返回", "提示", MessageBoxButtons.YesNo);
                if (dr == DialogResult.No)
                    return;
            }
            // The window and tray icon are hidden before the external process is stopped, so the
            // user sees no half-closed window during shutdown.
            Visible = false;
            taskBar.Visible = false;            
            mainControl.vs2help.StopVs2();
            Environment.Exit(0);//窗口关闭时退出(防止进程死在那里结束不了)            
        }
        /// <summary>
        /// 错误消息
        /// </summary>
        /// <param name="pParam"></param>
        public void flashMessage(params string[] pParam)
        {
            // Writes only the first argument; any further arguments are ignored.
            Console.WriteLine(pParam[0]);
        }

        /// <summary>
        /// 回到首页和录制器处在未开始状态的方法（主程序调用）
        /// </summary>
        public void GotoMain()
        {
            // Resets the status and then loads the empty movie named by the "Null" app setting, so
            // the recorder or player holds no leftover state when the guide movie is shown again.
            app.mStatus = (int)RecordStutas.Initialized;
            recordFlash.LoadMovie(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["Null"]));//加载空SWF 清空播放器状态
            recordFlash.Visible = false;
            mainFlash.Visible = true;
        }

        /// <summary>
        /// 播放课件
        /// </summary>
        /// <param name="playerPath"></param>
        /// <param name="fullPath"></param>
        /// <param name="type"></param>
        public void Play(string playerPath, string fullPath, string type)
        {
            // Loading null.swf first resets the player. FlashVars is set before the real player
            // loads so the new movie reads auto=1 and the course url at startup.
            try
            {
                recordFlash.LoadMovie(0, AppDomain.CurrentDomain.BaseDirectory + @"null.swf");
                recordFlash.FlashVars = "auto=1&url=" + fullPath;
                recordFlash.LoadMovie(0, playerPath);

                mainFlash.Visible = false;
                recordFlash.Visible = true;
                // Matches the player's width to the form's width.
                recordFlash.Width = Width;
                app.mStatus = (int)RecordStutas.Play;   
            }
            catch (Exception e)
            {
                // A failure is reported through ErrorMessage and logged. The status is left
                // unchanged because the assignment at the end of the try block is skipped.
                ErrorMessage.SendMessage(e.Message);
                log.Error(e.Message);
            }
        }
        /// <summary>
        /// Same reset-then-load sequence as Play, but it passes version=2 instead of auto=1 with
        /// the document url.
        /// </summary>
        public void PlayDoc(string playerPath, string fullPath)
        {
            try
            {
                recordFlash.LoadMovie(0, AppDomain.CurrentDomain.BaseDirectory + @"null.swf");
                recordFlash.FlashVars = "version=2&url=" + fullPath;
                recordFlash.LoadMovie(0, playerPath);

                mainFlash.Visible = false;
                recordFlash.Visible = true;
                recordFlash.Width = Width;
                app.mStatus = (int)RecordStutas.Play;
            }
            catch (Exception e)
            {
                ErrorMessage.SendMessage(e.Message);
                log.Error(e.Message);
            }
        }
        /// <summary>
        /// Same sequence as Play, with only the url in FlashVars.
        /// </summary>
        internal void PlayVideo(string playerPath, string fullPath)
        {
            try
            {
                recordFlash.LoadMovie(0, AppDomain.CurrentDomain.BaseDirectory + @"null.swf");
                recordFlash.FlashVars = "url=" + fullPath;
                recordFlash.LoadMovie(0, playerPath);

                mainFlash.Visible = false;
                recordFlash.Visible = true;
                recordFlash.Width = Width;
                app.mStatus = (int)RecordStutas.Play;
            }
            catch (Exception e)
            {
                ErrorMessage.SendMessage(e.Message);
                log.Error(e.Message);
            }
        }

        /// <summary>
        /// 设置当前的录制状态(by录制器)
        /// </summary>
        /// <param name="pParam"></param>
        public void SetRecordStatus(params string[] pParam)
        {
            // The recorder movie sends its status as text. Convert.ToInt32 throws on non-numeric
            // input, and AddFlashCall does not catch that.
            app.mStatus = Convert.ToInt32(pParam[0]);

        }

        /// <summary>
        /// 开始录制
        /// </summary>
        /// <param name="pParam"></param>
        public void btnStartRecordOnClick(params string[] pParam)
        {
            //将录制器在这里加载
            if (app.carmerNames == null)
                MessageBox.Show("请先安装摄像头，否则将无法录制视频课件");//检验照摄头
            // A missing camera only shows a warning, but a missing microphone stops here before
            // the recorder is loaded.
            if (app.micNames == null)
            {
                MessageBox.Show("请先安装麦克风，才能录制课件");
            }
            else
            {
                try
                {
                    string vs2Address;
                    vs2Address = "rtmp://127.0.0.1:" + app.config.VS2Port + "/" + app.config.ServerName + "/" + app.config.AppName; //vs2端口从config中取
                    mainFlash.Visible = false;
                    recordFlash.Visible = true;
                    //加载录制器swf
                    recordFlash.LoadMovie(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["Record"]));
                    recordFlash.Width = Width;
                    // The status is set right after the recorder movie loads, before its
                    // parameters are sent.
                    app.mStatus = (int)RecordStutas.Start;

                    //视频分辨率
                    string cameraWH = "240";   //默认为240
                    // Maps the resolution index to a frame height: 0 to 4 give 240, 360, 480, 720
                    // and 1080, and any other index falls back to 240.
                    switch (app.setting.CameraResolution)
                    {
                        case 0:
                            cameraWH = "240";
                            break;
                        case 1:
                            cameraWH = "360";
                            break;
                        case 2:
                            cameraWH = "480";
                            break;
                        case 3:
                            cameraWH = "720";
                            break;
                        case 4:
                            cameraWH = "1080";
                            break;
                        default:
                            cameraWH = "240";
                            break;
                    }
                    // Setting values are concatenated into the XML as they are, and the frame rate
                    // is fixed at 25.
                    string setParam = "<root><Camera1Name>" + app.setting.CameraName + "</Camera1Name><Camera1WH>" + cameraWH + "</Camera1WH><Camera1Q>" + app.setting.CameraQuality + "</Camera1Q><Camera1FPS>25</Camera1FPS><MicName>" + app.setting.MicName + "</MicName><vs2Url>" + vs2Address + "</vs2Url></root>";
                    // Hands the device, quality and stream settings to the freshly loaded recorder
                    // through its SetValue function.
                    recordFlash.CallFunction(Function.BuildXml("SetValue", setParam));
                }
                catch (Exception e)
                {
                    MessageBox.Show("录制启动失败，请重试");
                    log.Error(e.Message);
                }
            }
        }
     
        /// <summary>
        /// 把PPT设给录制器（by录制器）
        /// </summary>
        /// <param name="path"></param>
        public void SetDocs(string path)
        {
            // Takes a single string, so AddFlashCall cannot reach it. It is only callable from C#.
            string paramXml = path;
            recordFlash.CallFunction(Function.BuildXml("SetDocs", paramXml));
        }

        /// <summary>
        /// 屏幕录制
        /// </summary>
        private void ScreenRecord()
        {
            //检测是否安装屏幕录制插件
            if (!app.ISUScreenCapture)
            {
                // Runs the plugin installer when the flag from GetCameraAudio says the screen
                // capture plugin is absent, then loads the recorder either way.
                mainControl.InstallUScreenCapture();
            }
            LoadScreenRecord();
        }
        /// <summary>
        /// 加载屏幕录制SWF
        /// </summary>
        public void LoadScreenRecord()
        {
            try
            {
                //加载屏幕录制器swf
                string vs2Address = "rtmp://127.0.0.1:" + app.config.VS2Port + "/" + app.config.ServerName + "/" + app.config.AppName; //取config文件  
                // The screen recorder movie replaces whatever is in the player area, and then
                // receives the capture frame rate and the same local vs2 url format as camera
                // recording.
                recordFlash.LoadMovie(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ScreenRecord"]));
                String xmlString = "<root><ScreenFPS>" + app.setting.ScreenCaptureFps + "</ScreenFPS>" + "<Vs2Url>" + vs2Address + "</Vs2Url></root>";
                recordFlash.CallFunction(Function.BuildXml("SetValue", xmlString));            
                // While in this status, TaskBarTimerOut blinks the tray icon and StopScreenRecord
                // will send StopRecord.
                app.mStatus = (int)RecordStutas.Record;
                endScreenForm = new EndScreenForm();
                endScreenForm.Owner = this;
                endScreenForm.TopMost = true;
                // The main window is hidden and then disabled, leaving only the topmost end form
                // on screen. RecordFailed or SaveCourse later re-enable it.
                this.Visible = false;
                endScreenForm.Show();
                this.Enabled = false;
                int x = Screen.PrimaryScreen.Bounds.Width;
                // Centers the end form horizontally at the top edge of the primary screen. For
                // example, a 1920-wide screen and a 300-wide form give x = 810.
                endScreenForm.Location = new Point((x - endScreenForm.Width) / 2, 0);

            }
            catch (Exception e)
            {
                MessageBox.Show("屏幕录制启动失败，请重试");
                log.Error(e.Message);               
            }
        }

        internal void StopScreenRecord()
        {
            try
            {               
                // The stop request goes to the recorder only in Record status; in any other status
                // the method does nothing.
                if (app.mStatus == (int)RecordStutas.Record)
                {
                    recordFlash.CallFunction(Function.BuildXml("StopRecord", new string[] { "" }));
                }
            }
            catch (Exception e)
            {
                // If the call into the recorder throws, the error is logged and the UI falls back
                // to the guide page.
                Program.Log(e.Message);
                GotoMain();
            }
        }
        public void RecordFailed(params string[] pParam)
        {
            MessageBox.Show(pParam[0]);      
            // Re-enables the window that LoadScreenRecord disabled, before returning to the guide
            // page.
            Enabled = true;
            GotoMain();
        }

        /// <summary>
        /// 录制结束,保存课件（by录制器）
        /// </summary>
        /// <param name="pParam"></param>
        public void SaveCourse(params string[] pParam)
        {
            // Restores and re-enables the window that screen recording hid. The first argument is
            // the value handed to the progress form.
            Visible = true;
            WindowState = FormWindowState.Normal;
            Enabled = true;
            // The pool thread Invokes back onto the UI thread. This lets the Flash callback return
            // before the modal progress dialog opens, instead of the dialog blocking inside the
            // FlashCall event.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object o)
            {
                Invoke(new MyInvokeDelegate1(ShowProgressForm), pParam[0].ToString());
            }));

        }
        /// <summary>
        /// 显示进度条窗体
        /// </summary>
        /// <param name="str"></param>
        private void ShowProgressForm(string str)
        {
            pf = new ProgressForm(str);
            pf.Owner = this;
            // ShowDialog blocks until the progress form closes, so gotoMain resets the player only
            // after saving finishes.
            pf.ShowDialog();
            gotoMain();
        }

        //录制Flash调用callFun("FlashCall",path+"|write")这个方法后，该方法会自动执行
        private void RecordFlashCall(object sender, _IShockwaveFlashEvents_FlashCallEvent e)
        {
            AddFlashCall(recordFlash, e);
        }

        #region 1.4.0中的内容
        
        /// <summary>
        /// 加载顶栏Flash
        /// </summary>
        private void loadTopFlash()
        {
            try
            {
                // The top bar movie path comes from the "Top" app setting, relative to the
                // application directory.
                String xmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["Top"]);
                if (File.Exists(xmlPath))
                {
                    topFlash.LoadMovie(0, xmlPath);
                }
                else
                {
                    MessageBox.Show("系统文件损坏");
                    log.Error("找不到头部文件");
                }

            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }

        }

        private void TopFlashCall(object sender, _IShockwaveFlashEvents_FlashCallEvent e)
        {
            AddFlashCall(topFlash, e);
        }
        //主程序swf调用主程序cs的函数用来接收主程序swf从flash cookie得到的值，（用于判断是否需要安装插件）
        public void GetCameraAudio(params string[] pParam)
        {

            try
            {
                // Expects three &-separated key=value parts in a fixed order: cameras,
                // microphones, screen plugin flag. Keys are ignored and parts are read by
                // position. For example, "c=A,B&m=&s=true" gives cameras [A,B], microphones null
                // and plugin true.
                string[] result = pParam[0].Split('&');
                // An empty value becomes null rather than an empty array. btnStartRecordOnClick
                // checks these fields for null.
                app.carmerNames = result[0].Split('=')[1] == "" ? null : result[0].Split('=')[1].Split(',');//设给app(app也由cs程序实例化的)
                app.micNames = result[1].Split('=')[1] == "" ? null : result[1].Split('=')[1].Split(',');
                app.ISUScreenCapture = Convert.ToBoolean(result[2].Split('=')[1]);
            }
            catch (Exception e)
            {
                // If a part is missing, the index error is logged and any fields already assigned
                // keep their new values.
                log.Error("GetCameraAudio" + e.Message);
            }
        }

        /// <summary>
        /// 课件管理
        /// </summary>
        /// <param name="flashvar"></param>
        public void btnDocsOnClick(params string[] pParam)
        {
            // Queued, then Invoked onto the UI thread, so the Flash call returns before the modal
            // dialog opens.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object o)
            {
                Invoke(new invokeDelegate(ShowDocsManageForm));
            }));
        }

        /// <summary>
        /// 显示课件管理窗口
        /// </summary>
        private void ShowDocsManageForm()
        {
            docsManageForm = new DocsManageForm();
            docsManageForm.Owner = this;
            docsManageForm.ShowDialog();
        }

        /// <summary>
        /// 进入课件制作页面
        /// </summary>
        /// <param name="flashvar"></param>
        public void btnCreaterOnClick(params string[] pParam)
        {
            // When not recording, it goes straight back to the guide page. When recording, it asks
            // first, and only Yes abandons the recording.
            if (app.mStatus != (int)RecordStutas.Record)
            {
                gotoMain();
                return;
            }
            else
            {
                DialogResult dr = MessageBox.Show("正在录制课件，取消录制？", "提示", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    gotoMain();
                }
            }
        }

        /// <summary>
        /// Same reset as GotoMain, and also resizes the main movie to the form width. Unlike
        /// GotoMain, this one is called from the rest of this form.
        /// </summary>
        public void gotoMain()
        {
            app.mStatus = (int)RecordStutas.Initialized;
            String xmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["Null"]);
            recordFlash.LoadMovie(0, xmlPath);//加载空SWF 清空播放器状态
            recordFlash.Visible = false;
            mainFlash.Visible = true;
            mainFlash.Width = this.Width;
        }

        /// <summary>
        /// 我的课件
        /// </summary>
        /// <param name="flashvar"></param>
        public void btnCoursewareOnClick(params string[] pParam)
        {
            // Opens a fresh course window each time; ShowDialog blocks until it is closed.
            courseForm = new CourseForm();
            courseForm.Owner = this;
            courseForm.ShowDialog();
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        /// <param name="flashvar"></param>
        public void btnSystemOnClick(params string[] pParam)
        {
            settingForm = new SettingForm();
            settingForm.Owner = this;
            settingForm.ShowDialog();
        }

        /// <summary>
        /// 加载左侧页面
        /// </summary>
        public void LoadGuideSwf()
        {
            try
            {
                string swfPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["Main"]);
                // The movie is loaded before the parameters are sent, so its SetValue function
                // exists to receive them.
                mainFlash.LoadMovie(0, swfPath);
                // Sends the web service urls plus the current user's token, names, password and
                // remember flag. The flag is lowercased, so the movie gets "true" or "false".
                string param =
                    "<root>" +
                        "<logOut>" + WebServiceProxy.GetPath(WebServiceProxy.LogoutUrl) + @"</logOut>" +//退出地址   *****退出操作
                        "<Singin>" + WebServiceProxy.GetPath(WebServiceProxy.LoginUrl) + @"</Singin>" +//登录地址   *****大部分
                        "<SingUpUrl>" + WebServiceProxy.GetPath(WebServiceProxy.SingUpURL) + @"</SingUpUrl>" +
                        "<ForgetPwd>" + WebServiceProxy.GetPath(WebServiceProxy.ForgetPassworURL) + @"</ForgetPwd>" +//忘记密码
                        "<HomePage>" + WebServiceProxy.GetPath(WebServiceProxy.MyHomePageURL) + @"</HomePage>" +//我的空间
                        "<Manage>" + WebServiceProxy.GetPath(WebServiceProxy.Ucenter) + @"</Manage>" +//帐号管理*****退出操作
                        "<GetNews>" + WebServiceProxy.GetPath(WebServiceProxy.GetNewsUrl) + @"</GetNews>" +//最新消息
                        "<QAUrl>" + WebServiceProxy.GetPath(WebServiceProxy.QAUrl) + @"</QAUrl>" +//帮助
                        "<CheckLogin>" + WebServiceProxy.GetPath(WebServiceProxy.TokenCheck) + @"</CheckLogin>" +
                        "<Token>" + app.user.Token + "</Token>" +
                        "<UserName>" + app.user.RealName + "</UserName>" +
                        "<Pwd>" + app.user.Password + "</Pwd>" +
                        "<Name>" + app.user.Name + "</Name>" +
                        "<Rem>" + app.user.RemrmberPwd.ToString().ToLower() + "</Rem>" +

                    "</root>";
                mainFlash.CallFunction(Function.BuildXml("SetValue", param));
            }
            catch (Exception e)
            {

                log.Error(e.Message);
            }
        }

        //主Flash调用主程序cs的函数用来接收主程序swf退出登录
        private void MainFlashCall(object sender, _IShockwaveFlashEvents_FlashCallEvent e)
        {
            AddFlashCall(mainFlash, e);
        }

        /// <summary>
        ///  登出后处理方法（被admin.swf调用）
        /// </summary>
        /// <param name="pParam"></param>
        public void LogOut(params string[] pParam)
        {
            // Delegates to the users control.
            userControl.Logout();
        }
        /// <summary>
        /// 登录成功后连接的方法（被admin.swf调用）
        /// </summary>
        /// <param name="pParam"></param>
        public void LoginSuccess(params string[] pParam)
        {
            // Passes the whole argument array from the movie straight to the users control.
            userControl.LoginSuccess(pParam);
        }
        /// <summary>
        /// 登录（被admin.swf调用）
        /// </summary>
        /// <param name="pParam"></param>
        public void btnLoginOnClick(params string[] pParam)
        {
            // Asks the main movie to show its login view, sending one empty argument.
            mainFlash.CallFunction(Function.BuildXml("ShowLogin", new string[] { "" }));
        }

        /// <summary>
        /// 图片转换为课件
        /// </summary>
        /// <param name="flashvar"></param>
        /// 
        public void btnDocsToCourseOnClick(params string[] pParam)
        {
            // Builds a file dialog filter from the configured PDF and image patterns, for example
            // "文件|*.pdf;*.jpg" if those are the config values.
            string str = "文件|" + app.config.PDF + ";" + app.config.Image;
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object o)
            {
                Invoke(new MyInvokeDelegate1(ShowDTCForm), str);
            }));
        }

        /// <summary>
        /// 视频转换为课件
        /// </summary>
        /// <param name="flashvar"></param>
        public void btnVideoToCourseOnClick(params string[] pParam)
        {
            // Same as the document variant, but the filter lists only the configured video
            // patterns.
            string str = "视频文件|" + app.config.Video;
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object o)
            {
                Invoke(new MyInvokeDelegate1(ShowDTCForm), str);
            }));
                   
        }

        /// <summary>
        /// 显示格式转换窗口
        /// </summary>
        /// <param name="f"></param>
        private void ShowDTCForm(string f)
        {
            dToCForm = new DToC();
            dToCForm.Owner = this;
            // The filter must be set before ShowDialog, which blocks until the conversion window
            // closes.
            dToCForm.filter = f;
            dToCForm.ShowDialog();
        }

        /// <summary>
        /// 录制屏幕开始
        /// </summary>
        /// <param name="pParam"></param>
        public void btnRecordScreenOnClick(params string[] pParam)
        {
            // Queued and Invoked back to the UI thread, so the FlashCall handler returns before
            // the plugin check and recorder load run.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(Object o)
            {
                Invoke(new invokeDelegate(ScreenRecord));
            }));
        }
        //录制器加载后调用
        //把配置信息传入录制器
        internal void SaveSetting()
        {
            // Settings are pushed only while the recorder is loaded (Start or Record). Being
            // internal, this cannot be reached through AddFlashCall.
            if (app.mStatus == (int)RecordStutas.Start || app.mStatus == (int)RecordStutas.Record)
            {
                string cameraWH = "240";
                // Same index-to-height mapping as in btnStartRecordOnClick.
                switch (app.setting.CameraResolution)
                {
                    case 0:
                        cameraWH = "240";
                        break;
                    case 1:
                        cameraWH = "360";
                        break;
                    case 2:
                        cameraWH = "480";
                        break;
                    case 3:
                        cameraWH = "720";
                        break;
                    case 4:
                        cameraWH = "1080";
                        break;
                    default:
                        cameraWH = "240";
                        break;
                }
                // Same device XML as when recording starts, but without the vs2 url, and sent
                // through SetSetting instead of SetValue.
                string param = "<root><Camera1Name>" + app.setting.CameraName + "</Camera1Name><Camera1WH>" + cameraWH + "</Camera1WH><Camera1Q>" + app.setting.CameraQuality + "</Camera1Q><Camera1FPS>25</Camera1FPS><MicName>" + app.setting.MicName
                    + "</MicName></root>";

                recordFlash.CallFunction(Function.BuildXml("SetSetting", param));
            }
        }
        #endregion

        #region 统一方法
        /// <summary>
        /// 把Flash方法插入到C#方法里面C#不能再FlashCall里写方法，方法会一直在过程中
        /// </summary>
        /// <param name="flashObject"></param>
        /// <param name="e"></param>
        public void AddFlashCall(AxShockwaveFlashObjects.AxShockwaveFlash flashObject, AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEvent e)
        {
            // The request is the Flash external interface invoke XML, whose root element has a
            // name attribute and an arguments child.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(e.request);
            XmlNode invokeNode = doc.SelectSingleNode("invoke");
            string methodName = invokeNode.Attributes["name"].Value;
            // Only public instance methods declared on this object's own type are looked up, so
            // inherited Form members cannot be reached.
            MethodInfo method = this.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null || !IsFlashCallable(method))
            {
                // An unknown or non-callable name gets a string reply and nothing is invoked.
                // Successful calls set no return value.
                flashObject.SetReturnValue("<string>不存在的方法</string>");
                return;
            }
            XmlNodeList nodeList = doc.SelectSingleNode("//arguments").ChildNodes;
            // The array is created as string[] even though the variable is object[], so its
            // runtime type matches the string[] parameter that Invoke must bind to.
            object[] p = new string[nodeList.Count];
            for (int i = 0; i < nodeList.Count; i++)
            {
                // Each argument's text is taken as it is, so numbers and booleans from Flash
                // arrive as strings.
                p[i] = nodeList[i].InnerText;
            }
            // The whole array is wrapped as the single parameter. For example, SetRecordStatus
            // with argument "3" ends up calling SetRecordStatus(new[] {"3"}).
            method.Invoke(this, new object[] { p }); //反射调用方法
        }

        /// <summary>
        /// Flash只能调用本类中声明的、参数为string[]的公共方法
        /// </summary>
        /// <param name="method"></param>
        /// <returns></returns>
        private static bool IsFlashCallable(MethodInfo method)
        {
            // Excludes compiler-generated special-name methods such as property accessors and
            // event add/remove methods.
            if (method.IsSpecialName)
                return false;
            ParameterInfo[] parameters = method.GetParameters();
            // A params string[] method qualifies; methods taking a plain string, several strings
            // or no parameters do not.
            return parameters.Length == 1 && parameters[0].ParameterType == typeof(string[]);
        }


        #endregion

        /// <summary>
        /// 设置软件右下角显示的版本号
        /// </summary>
        private void SetVersion()
        {
            lblVersion.Text = app.dicString["lblVersion"] + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Maps each child element of the remote document to a RemoteFile, keyed by its name
        /// attribute.
        /// </summary>
        private Dictionary<String, RemoteFile> ParseRemoteXml(String xml)
        {
            Dictionary<String, RemoteFile> result = new Dictionary<string, RemoteFile>();

            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                // The source is the configured server url, so this call fetches over the network.
                document.Load(xml);
                foreach (XmlNode node in document.DocumentElement.ChildNodes)
                {
                    // A duplicate name makes Dictionary.Add throw. The catch below then returns
                    // the entries collected up to that point.
                    result.Add(node.Attributes["name"].Value, new RemoteFile(node));
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }

            // Returns an empty or partial dictionary on failure, which CheckNewVersion reads as no
            // update.
            return result;
        }

        private void linkCheckUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String exePath = AppDomain.CurrentDomain.BaseDirectory + "\\Updater.exe";
            // Starts the updater from the application directory, then exits through closeWindow,
            // so the running files are released.
            Process p = Process.Start(exePath);
            closeWindow();
        }

        /// <summary>
        /// 检查是否有新版本
        /// </summary>
        /// <param name="o"></param>
        public void CheckNewVersion(Object o)
        {
            // This runs on a pool thread, so the labels are set on the UI thread.
            Invoke(new invokeDelegate(SetVersion));

            // An update is flagged if any shared file has a newer remote version, or if the remote
            // list contains a file that is not listed locally.
            bool upDate = false;

            try
            {
                UpConfig config = UpConfig.LoadConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpdater.xml"));

                // SetVersion has already run, so the version label is set even when updating is
                // disabled.
                if (!config.Enabled)
                    return;

                //从远端xml得到文件列表
                Dictionary<string, RemoteFile> dicRemoteFile = ParseRemoteXml(config.ServerUrl);

                foreach (LocalFile localFile in config.UpdateFileList)
                {
                    if (dicRemoteFile.ContainsKey(localFile.Name))
                    {
                        RemoteFile fmr = dicRemoteFile[localFile.Name];
                        Version vNew = new Version(fmr.LastVer);
                        Version oldV = new Version(localFile.LastVer);
                        if (vNew > oldV)
                        {
                            upDate = true;
                        }
                        // Matched entries are removed so the next loop sees only files that exist
                        // remotely but not locally.
                        dicRemoteFile.Remove(localFile.Name);
                    }
                }

                // Any remaining entry means a new remote file, and one is enough to flag an
                // update.
                foreach (RemoteFile file in dicRemoteFile.Values)
                {
                    upDate = true;
                    break;
                };

                log.Debug(upDate);

                if (upDate)
                {
                    // Invoked because this method runs on a pool thread. It reveals the hidden
                    // update link with a localized caption.
                    Invoke((invokeDelegate)delegate
                    {
                        linkCheckUpdate.Text = app.dicString["findNewVersion"];
                        linkCheckUpdate.Visible = true;
                    });
                }
            }
            catch (Exception e)
            {
                // Any failure in loading the config or comparing versions is logged, and the
                // update link stays hidden.
                log.Error("检查更新" + e.Message);
            }
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the tray icon toggles the window. The menu items are kept in sync so
            // only the one that matches the current state is enabled.
            this.Visible = !this.Visible;
            this.itemHideMain.Enabled = this.Visible;
            this.itemShowMain.Enabled = !this.Visible;
            if (this.Visible)
                this.Focus();
        }

        /// <summary>
        /// Runs on a pool thread every second. While in Record status the counter alternates the
        /// icon, with odd counts showing notifyIcon2 and even counts notifyIcon1, so each icon
        /// shows for one second.
        /// </summary>
        public void TaskBarTimerOut(Object source, ElapsedEventArgs e)
        {
            if (app.mStatus == (int)RecordStutas.Record)
            {
                mIcoNum++;
                if (mIcoNum % 2 == 0)
                    taskBar.Icon = Resources.notifyIcon1;
                else
                    taskBar.Icon = Resources.notifyIcon2;
            }
            else
            {
                // Resetting the counter means the next recording's blink always starts on
                // notifyIcon2.
                mIcoNum = 0;
                taskBar.Icon = Resources.OM;
            }
        }

        /// <summary>
        /// Keeps the tray menu consistent with visibility: Hide is disabled while the window is
        /// hidden.
        /// </summary>
        private void itemHideMain_Click(object sender, EventArgs e)
        {
            this.itemHideMain.Enabled = false;
            this.itemShowMain.Enabled = true;
            this.Visible = false;
        }

        private void itemShowMain_Click(object sender, EventArgs e)
        {
            this.itemHideMain.Enabled = true;
            this.itemShowMain.Enabled = false;
            this.Visible = true;
            // Un-minimizes as well as shows, so a window that was minimized before hiding comes
            // back in normal state.
            this.WindowState = FormWindowState.Normal;
            this.Focus();
        }

        private void itemExitMain_Click(object sender, EventArgs e)
        {
            // Follows the same exit path as closing the window, including the confirmation for
            // status 2.
            closeWindow();
        }

        /// <summary>
        /// Delegate shapes used with Invoke to move pool thread work back onto the UI thread: one
        /// takes a string, the other takes nothing.
        /// </summary>
        private delegate void MyInvokeDelegate1(string str);
        private delegate void invokeDelegate();
    }
}
