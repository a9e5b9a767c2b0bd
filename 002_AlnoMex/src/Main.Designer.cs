namespace AlnoMex
{
    partial class Main
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.topFlash = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.taskBar = new System.Windows.Forms.NotifyIcon(this.components);
            this.iconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemHideMain = new System.Windows.Forms.ToolStripMenuItem();
            this.itemShowMain = new System.Windows.Forms.ToolStripMenuItem();
            this.itemExitMain = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.linkCheckUpdate = new System.Windows.Forms.LinkLabel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.mainFlash = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.panel1 = new System.Windows.Forms.Panel();
            this.recordFlash = new AxShockwaveFlashObjects.AxShockwaveFlash();
            ((System.ComponentModel.ISupportInitialize)(this.topFlash)).BeginInit();
            this.iconMenu.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainFlash)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recordFlash)).BeginInit();
            this.SuspendLayout();
            // 
            // topFlash
            // 
            this.topFlash.Dock = System.Windows.Forms.DockStyle.Top;
            this.topFlash.Enabled = true;
            this.topFlash.Location = new System.Drawing.Point(0, 0);
            this.topFlash.MaximumSize = new System.Drawing.Size(0, 90);
            this.topFlash.Name = "topFlash";
            this.topFlash.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("topFlash.OcxState")));
            this.topFlash.Size = new System.Drawing.Size(892, 90);
            this.topFlash.TabIndex = 6;
            this.topFlash.FlashCall += new AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEventHandler(this.TopFlashCall);
            // 
            // taskBar
            // 
            this.taskBar.ContextMenuStrip = this.iconMenu;
            this.taskBar.Icon = ((System.Drawing.Icon)(resources.GetObject("taskBar.Icon")));
            this.taskBar.Visible = true;
            this.taskBar.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // iconMenu
            // 
            this.iconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemHideMain,
            this.itemShowMain,
            this.itemExitMain});
            this.iconMenu.Name = "contextMenuStrip1";
            this.iconMenu.Size = new System.Drawing.Size(125, 70);
            this.iconMenu.Text = "任务栏";
            // 
            // itemHideMain
            // 
            this.itemHideMain.Name = "itemHideMain";
            this.itemHideMain.Size = new System.Drawing.Size(124, 22);
            this.itemHideMain.Text = "隐藏窗口";
            this.itemHideMain.Click += new System.EventHandler(this.itemHideMain_Click);
            // 
            // itemShowMain
            // 
            this.itemShowMain.Enabled = false;
            this.itemShowMain.Name = "itemShowMain";
            this.itemShowMain.Size = new System.Drawing.Size(124, 22);
            this.itemShowMain.Text = "显示窗口";
            this.itemShowMain.Click += new System.EventHandler(this.itemShowMain_Click);
            // 
            // itemExitMain
            // 
            this.itemExitMain.Name = "itemExitMain";
            this.itemExitMain.Size = new System.Drawing.Size(124, 22);
            this.itemExitMain.Text = "退出";
            this.itemExitMain.Click += new System.EventHandler(this.itemExitMain_Click);
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackgroundImage = global::AlnoMex.Properties.Resources.bottom_bg;
            this.bottomPanel.Controls.Add(this.linkCheckUpdate);
            this.bottomPanel.Controls.Add(this.lblVersion);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 543);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(892, 30);
            this.bottomPanel.TabIndex = 0;
            // 
            // linkCheckUpdate
            // 
            this.linkCheckUpdate.AutoSize = true;
            this.linkCheckUpdate.BackColor = System.Drawing.Color.Transparent;
            this.linkCheckUpdate.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkCheckUpdate.LinkColor = System.Drawing.Color.White;
            this.linkCheckUpdate.Location = new System.Drawing.Point(118, 10);
            this.linkCheckUpdate.Name = "linkCheckUpdate";
            this.linkCheckUpdate.Size = new System.Drawing.Size(53, 12);
            this.linkCheckUpdate.TabIndex = 1;
            this.linkCheckUpdate.TabStop = true;
            this.linkCheckUpdate.Text = "检查更新";
            this.linkCheckUpdate.Visible = false;
            this.linkCheckUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCheckUpdate_LinkClicked);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(5, 10);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(65, 12);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "软件版本：";
            // 
            // mainFlash
            // 
            this.mainFlash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainFlash.Enabled = true;
            this.mainFlash.Location = new System.Drawing.Point(0, 0);
            this.mainFlash.Name = "mainFlash";
            this.mainFlash.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mainFlash.OcxState")));
            this.mainFlash.Size = new System.Drawing.Size(892, 453);
            this.mainFlash.TabIndex = 7;
            this.mainFlash.FlashCall += new AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEventHandler(this.MainFlashCall);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.recordFlash);
            this.panel1.Controls.Add(this.mainFlash);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 90);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(892, 453);
            this.panel1.TabIndex = 8;
            // 
            // recordFlash
            // 
            this.recordFlash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recordFlash.Enabled = true;
            this.recordFlash.Location = new System.Drawing.Point(0, 0);
            this.recordFlash.Name = "recordFlash";
            this.recordFlash.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("recordFlash.OcxState")));
            this.recordFlash.Size = new System.Drawing.Size(892, 453);
            this.recordFlash.TabIndex = 8;
            this.recordFlash.Visible = false;
            this.recordFlash.FlashCall += new AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEventHandler(this.RecordFlashCall);
            // 
            // Main
            // 
            this.ClientSize = new System.Drawing.Size(892, 573);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.topFlash);
            this.Controls.Add(this.bottomPanel);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(900, 600);
            this.Name = "Main";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            ((System.ComponentModel.ISupportInitialize)(this.topFlash)).EndInit();
            this.iconMenu.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainFlash)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recordFlash)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AxShockwaveFlashObjects.AxShockwaveFlash topFlash;
        private System.Windows.Forms.NotifyIcon taskBar;
        private System.Windows.Forms.ContextMenuStrip iconMenu;
        private System.Windows.Forms.ToolStripMenuItem itemHideMain;
        private System.Windows.Forms.ToolStripMenuItem itemShowMain;
        private System.Windows.Forms.ToolStripMenuItem itemExitMain;
        private System.Windows.Forms.Panel bottomPanel;
        private AxShockwaveFlashObjects.AxShockwaveFlash mainFlash;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.LinkLabel linkCheckUpdate;
        private System.Windows.Forms.Panel panel1;
        private AxShockwaveFlashObjects.AxShockwaveFlash recordFlash;
    }
}
