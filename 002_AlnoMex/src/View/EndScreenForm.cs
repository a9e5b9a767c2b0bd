/*
 * A borderless one-button bar that stays out of the taskbar. Clicking it asks the owning Main form
 * to stop screen recording and then closes the bar, so it has to be shown with a Main owner.
 */
namespace AlnoMex.View
{
    using System;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    /// <summary>
    /// 屏幕录制时置顶的小工具条，点击结束录制
    /// </summary>
    public class EndScreenForm : OfficeForm
    {
        private ButtonX btnStop;

        public EndScreenForm()
        {
            InitializeComponent();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            ((Main)this.Owner).StopScreenRecord();
            this.Close();
        }

        private void InitializeComponent()
        {
            this.btnStop = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();

            this.btnStop.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStop.Name = "btnStop";
            this.btnStop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnStop.Text = "结束录制";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);

            base.ClientSize = new System.Drawing.Size(160, 32);
            base.Controls.Add(this.btnStop);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.Name = "EndScreenForm";
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "EndScreenForm";
            this.ResumeLayout(false);
        }
    }
}
