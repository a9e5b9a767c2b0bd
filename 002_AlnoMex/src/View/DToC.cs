/*
 * A dialog that turns files chosen by the user into courses. Each file is routed by its extension
 * code to the video or document path of the shared CourseControl, and the outcome is listed as one
 * line per file. A failure is logged and listed without stopping the remaining files.
 */
namespace AlnoMex.View
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using AlnoMex.Controller;
    using AlnoMex.Controls;
    using AlnoMex.Domain;

    /// <summary>
    /// 文件转课件：选择的每个文件生成一个课件，并显示结果
    /// </summary>
    public class DToC : OfficeForm
    {
        /// <summary>
        /// Used as the open-file dialog's Filter.
        /// </summary>
        public string filter;
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(DToC));
        private CourseControl courseControl;
        private ConvertControl convertControl;
        private ButtonX btnAdd;
        private ListBox lstResult;

        public DToC()
        {
            InitializeComponent();
            courseControl = InstanceBase.GetInstance("CourseControl") as CourseControl;
            convertControl = InstanceBase.GetInstance("ConvertControl") as ConvertControl;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            of.Multiselect = true;
            of.Filter = filter;
            if (of.ShowDialog() == DialogResult.OK)
            {
                // The wait cursor can be reset straight after ToCourse, because ToCourse catches
                // each file's errors itself.
                this.Cursor = Cursors.WaitCursor;
                ToCourse(of.FileNames);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 视频生成视频课件，PDF 和图片生成文档、图片课件
        /// </summary>
        internal void ToCourse(string[] fileNames)
        {
            foreach (string fileName in fileNames)
            {
                FileInfo file = new FileInfo(fileName);
                try
                {
                    // Code 4 is video. Everything else, Word and PowerPoint included, goes to
                    // OutPutDocCouese, whose FileToImage accepts only PDF and images; anything
                    // else throws and is listed as failed.
                    if (convertControl.CheckFilesType(file.Extension) == 4)
                        courseControl.OutPutVideoCouese(file);
                    else
                        courseControl.OutPutDocCouese(file);
                    lstResult.Items.Add(file.Name + "：生成课件完成");
                }
                catch (Exception ex)
                {
                    log.Error("DToC:" + ex.Message);
                    lstResult.Items.Add(file.Name + "：生成课件失败");
                }
            }
        }

        private void InitializeComponent()
        {
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.lstResult = new System.Windows.Forms.ListBox();
            this.SuspendLayout();

            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(400, 28);
            this.btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdd.Text = "选择文件";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);

            this.lstResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstResult.Name = "lstResult";

            base.ClientSize = new System.Drawing.Size(400, 240);
            base.Controls.Add(this.lstResult);
            base.Controls.Add(this.btnAdd);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.Name = "DToC";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "文件转课件";
            this.ResumeLayout(false);
        }
    }
}
