/*
 * Shows a borderless progress form while a course is generated on a background thread. The
 * constructor stores a request string whose fields are separated by '|'. Load attaches a 100 ms
 * timer and creates the worker thread. Each timer tick moves a looping progress bar on the UI
 * thread and starts the worker once. The worker sends "video" requests to video generation and any
 * other request to the other generation call. On success or on any exception, it stops the timer,
 * shows a message and closes the form through Invoke.
 */
namespace AlnoMex.View
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using AlnoMex.Controller;
    using AlnoMex.Domain;
    using System.IO;

    public class ProgressForm : OfficeForm
    {
        private App app;
        private int pV = 0;
        private IContainer components = null;
        private CourseControl courseControl;
        private string pa;
        private string[] arr;
        private string streamName = "";
        private string time = "";
        private System.Threading.Thread CourseT;
        private bool TLock = false;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the tick handler cannot
        /// touch controls directly and goes through Invoke.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer(100d);
        private ProgressBarX progressBarX1;
        private Label label1;

        public ProgressForm(string pa)
        {
            InitializeComponent();
            this.pa = pa;
            // The instance is looked up by name with `as`, so it is null if the registry holds
            // something else; the null call then throws inside the worker's try and shows the
            // failure message.
            this.courseControl = (AlnoMex.Domain.InstanceBase.GetInstance("CourseControl") as AlnoMex.Controller.CourseControl);
            this.app = App.instance;
        }

        private void ProgressForm_Load(object sender, EventArgs e)
        {
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timerTheout);
            timer.Start();
            label1.Focus();
            //生成课件
            CourseT = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(OutPutCourse));
            CourseT.Name = "OutPutCourseThread";
        }

        /// <summary>
        /// 定时器事件
        /// </summary>
        private void timerTheout(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The bar only loops and does not measure real work: steps of 5 wrap to 0 at 100, so
            // it shows 0, 5 … 95 and restarts every 20 ticks, about two seconds.
            pV += 5;
            if (pV >= 100)
            {
                pV = 0;
            }
            this.Invoke(new MyInvokeDelegate(PP));
            lock (timer)
            {
                if (!TLock)
                {
                    TLock = true;
                    // The worker thread is created in Load but started here on the first timer
                    // tick, so generation begins only after the form is shown; TLock, checked and
                    // set under the lock, keeps overlapping ticks from starting the thread twice.
                    CourseT.IsBackground = true;
                    CourseT.Start();
                }
            }
        }

        /// <summary>
        /// 委托
        /// </summary>
        private delegate void MyInvokeDelegate();
        private void PP()
        {
            this.progressBarX1.Value = this.pV;
        }

        public void OutPutCourse(object o)
        {
            // For "video|abc|12", arr[1] is "abc" and arr[2] is "12". Too few fields make the
            // later index reads throw, and each generation method catches that as a failure.
            arr = pa.Split('|');
            if (arr[0] == "video")
            {
                OutPutVideo();
            }
            else
            {
                OutPutIMK();
            }
        }

        /// <summary>
        /// 生成刻录光盘
        /// </summary>
        private void OutPutIMK()
        {
            try
            {
                courseControl.OutPutIMKCouese(arr[1]);
                //关闭定时器
                timer.Stop();
                MessageBox.Show("生成课件完成");
                // Close runs on the UI thread through Invoke.
                this.Invoke(new MyInvokeDelegate(Close));
            }
            catch (Exception)
            {
                timer.Stop();
                MessageBox.Show("生成课件失败");
                this.Invoke(new MyInvokeDelegate(Close));
            }
        }

        /// <summary>
        /// 生成视频课件
        /// </summary>
        private void OutPutVideo()
        {
            string path = null;
            FileInfo fileInfo = null;
            try
            {
                streamName = arr[1];
                time = arr[2];

                // The video is expected as <stream>.flv under Tools\vs2\media\video\alnomex beside
                // the executable.
                path = System.AppDomain.CurrentDomain.BaseDirectory + "Tools\\vs2\\media\\video\\alnomex" + "\\" + streamName + ".flv";
                fileInfo = new FileInfo(path);
                //课件读取路径
                string tempPath = app.setting.CoursePath + "\\" + streamName;
                courseControl.OutPutVideoCouese(fileInfo);
                //关闭定时器
                timer.Stop();
                MessageBox.Show("生成课件完成");
                this.Invoke(new MyInvokeDelegate(Close));
            }
            catch (Exception)
            {
                timer.Stop();
                MessageBox.Show("生成课件失败");
                this.Invoke(new MyInvokeDelegate(Close));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The progress bar is docked to the bottom below the label. The Load handler attached here
        /// is what creates the worker thread and starts the timer.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(AlnoMex.View.ProgressForm));
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarX1.Location = new System.Drawing.Point(0, 58);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(440, 22);
            this.progressBarX1.TabIndex = 0;

            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(112, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(194, 21);
            this.label1.TabIndex = 1;
            this.label1.Text = "正在生成课件，请稍候......";

            base.ClientSize = new System.Drawing.Size(440, 80);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.progressBarX1);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.Icon = ((System.Drawing.Icon)(manager.GetObject("$this.Icon")));
            base.Name = "ProgressForm";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ProgressForm";
            base.Load += new System.EventHandler(this.ProgressForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
