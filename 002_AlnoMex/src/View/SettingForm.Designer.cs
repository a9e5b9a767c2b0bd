namespace AlnoMex.View
{
    partial class SettingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
            this.txtImageUrl = new System.Windows.Forms.TextBox();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnSave = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnSumbit = new DevComponents.DotNetBar.ButtonX();
            this.lblCamear = new DevComponents.DotNetBar.LabelX();
            this.lblResolution = new DevComponents.DotNetBar.LabelX();
            this.lblQuality = new DevComponents.DotNetBar.LabelX();
            this.lblCoueseSavePath = new DevComponents.DotNetBar.LabelX();
            this.lblMic = new DevComponents.DotNetBar.LabelX();
            this.lblImage = new DevComponents.DotNetBar.LabelX();
            this.lblScreenFPS = new DevComponents.DotNetBar.LabelX();
            this.cbbVideo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbbWH = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.cbbMic = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.numQuality = new DevComponents.Editors.IntegerInput();
            this.numFps = new DevComponents.Editors.IntegerInput();
            this.btnChoose = new DevComponents.DotNetBar.ButtonX();
            this.btnChooseImage = new DevComponents.DotNetBar.ButtonX();
            this.lblTipCQ = new DevComponents.DotNetBar.LabelX();
            this.lblTipFps = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.numQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFps)).BeginInit();
            this.SuspendLayout();
            // 
            // txtImageUrl
            // 
            this.txtImageUrl.BackColor = System.Drawing.Color.White;
            this.txtImageUrl.Location = new System.Drawing.Point(120, 156);
            this.txtImageUrl.Name = "txtImageUrl";
            this.txtImageUrl.ReadOnly = true;
            this.txtImageUrl.Size = new System.Drawing.Size(294, 21);
            this.txtImageUrl.TabIndex = 31;
            this.txtImageUrl.TextChanged += new System.EventHandler(this.ControlChanged);
            // 
            // txtPath
            // 
            this.txtPath.BackColor = System.Drawing.Color.White;
            this.txtPath.Location = new System.Drawing.Point(120, 229);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(294, 21);
            this.txtPath.TabIndex = 26;
            this.txtPath.TextChanged += new System.EventHandler(this.ControlChanged);
            // 
            // btnSave
            // 
            this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSave.Location = new System.Drawing.Point(250, 278);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSave.TabIndex = 42;
            this.btnSave.Text = "确定";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.Location = new System.Drawing.Point(334, 278);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSumbit
            // 
            this.btnSumbit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSumbit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSumbit.Location = new System.Drawing.Point(418, 278);
            this.btnSumbit.Name = "btnSumbit";
            this.btnSumbit.Size = new System.Drawing.Size(75, 23);
            this.btnSumbit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSumbit.TabIndex = 44;
            this.btnSumbit.Text = "应用";
            this.btnSumbit.Click += new System.EventHandler(this.btnSumbit_Click);
            // 
            // lblCamear
            // 
            this.lblCamear.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCamear.Location = new System.Drawing.Point(21, 12);
            this.lblCamear.Name = "lblCamear";
            this.lblCamear.Size = new System.Drawing.Size(75, 23);
            this.lblCamear.TabIndex = 47;
            this.lblCamear.Text = "视频设备:";
            // 
            // lblResolution
            // 
            this.lblResolution.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResolution.Location = new System.Drawing.Point(21, 48);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(75, 23);
            this.lblResolution.TabIndex = 48;
            this.lblResolution.Text = "视频分辨率:";
            // 
            // lblQuality
            // 
            this.lblQuality.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuality.Location = new System.Drawing.Point(21, 84);
            this.lblQuality.Name = "lblQuality";
            this.lblQuality.Size = new System.Drawing.Size(75, 23);
            this.lblQuality.TabIndex = 49;
            this.lblQuality.Text = "视频质量:";
            // 
            // lblCoueseSavePath
            // 
            this.lblCoueseSavePath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCoueseSavePath.Location = new System.Drawing.Point(21, 228);
            this.lblCoueseSavePath.Name = "lblCoueseSavePath";
            this.lblCoueseSavePath.Size = new System.Drawing.Size(93, 23);
            this.lblCoueseSavePath.TabIndex = 50;
            this.lblCoueseSavePath.Text = "课件保存路径:";
            // 
            // lblMic
            // 
            this.lblMic.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMic.Location = new System.Drawing.Point(21, 192);
            this.lblMic.Name = "lblMic";
            this.lblMic.Size = new System.Drawing.Size(75, 23);
            this.lblMic.TabIndex = 51;
            this.lblMic.Text = "麦克风:";
            // 
            // lblImage
            // 
            this.lblImage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblImage.Location = new System.Drawing.Point(21, 156);
            this.lblImage.Name = "lblImage";
            this.lblImage.Size = new System.Drawing.Size(75, 23);
            this.lblImage.TabIndex = 52;
            this.lblImage.Text = "头像:";
            // 
            // lblScreenFPS
            // 
            this.lblScreenFPS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblScreenFPS.Location = new System.Drawing.Point(21, 120);
            this.lblScreenFPS.Name = "lblScreenFPS";
            this.lblScreenFPS.Size = new System.Drawing.Size(99, 23);
            this.lblScreenFPS.TabIndex = 53;
            this.lblScreenFPS.Text = "屏幕摄像机帧率:";
            // 
            // cbbVideo
            // 
            this.cbbVideo.DisplayMember = "Text";
            this.cbbVideo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbbVideo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbVideo.FormattingEnabled = true;
            this.cbbVideo.ItemHeight = 15;
            this.cbbVideo.Location = new System.Drawing.Point(120, 12);
            this.cbbVideo.Name = "cbbVideo";
            this.cbbVideo.Size = new System.Drawing.Size(190, 21);
            this.cbbVideo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbbVideo.TabIndex = 54;
            this.cbbVideo.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
            // 
            // cbbWH
            // 
            this.cbbWH.DisplayMember = "Text";
            this.cbbWH.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbbWH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbWH.FormattingEnabled = true;
            this.cbbWH.ItemHeight = 15;
            this.cbbWH.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
            this.cbbWH.Location = new System.Drawing.Point(120, 48);
            this.cbbWH.Name = "cbbWH";
            this.cbbWH.Size = new System.Drawing.Size(190, 21);
            this.cbbWH.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbbWH.TabIndex = 55;
            this.cbbWH.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "240";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "360";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "480";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "720";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "1080";
            // 
            // cbbMic
            // 
            this.cbbMic.DisplayMember = "Text";
            this.cbbMic.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbbMic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbMic.FormattingEnabled = true;
            this.cbbMic.ItemHeight = 15;
            this.cbbMic.Location = new System.Drawing.Point(120, 192);
            this.cbbMic.Name = "cbbMic";
            this.cbbMic.Size = new System.Drawing.Size(190, 21);
            this.cbbMic.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbbMic.TabIndex = 56;
            this.cbbMic.SelectedIndexChanged += new System.EventHandler(this.ControlChanged);
            // 
            // numQuality
            // 
            this.numQuality.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numQuality.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numQuality.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numQuality.Location = new System.Drawing.Point(120, 84);
            this.numQuality.MaxValue = 100;
            this.numQuality.MinValue = 1;
            this.numQuality.Name = "numQuality";
            this.numQuality.ShowUpDown = true;
            this.numQuality.Size = new System.Drawing.Size(61, 21);
            this.numQuality.TabIndex = 57;
            this.numQuality.Value = 1;
            this.numQuality.ValueChanged += new System.EventHandler(this.ControlChanged);
            // 
            // numFps
            // 
            this.numFps.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numFps.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numFps.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numFps.Location = new System.Drawing.Point(120, 121);
            this.numFps.MaxValue = 25;
            this.numFps.MinValue = 1;
            this.numFps.Name = "numFps";
            this.numFps.ShowUpDown = true;
            this.numFps.Size = new System.Drawing.Size(61, 21);
            this.numFps.TabIndex = 58;
            this.numFps.Value = 1;
            this.numFps.ValueChanged += new System.EventHandler(this.ControlChanged);
            // 
            // btnChoose
            // 
            this.btnChoose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnChoose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnChoose.Location = new System.Drawing.Point(420, 227);
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.Size = new System.Drawing.Size(75, 23);
            this.btnChoose.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnChoose.TabIndex = 59;
            this.btnChoose.Text = "浏览";
            this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
            // 
            // btnChooseImage
            // 
            this.btnChooseImage.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnChooseImage.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnChooseImage.Location = new System.Drawing.Point(420, 156);
            this.btnChooseImage.Name = "btnChooseImage";
            this.btnChooseImage.Size = new System.Drawing.Size(75, 23);
            this.btnChooseImage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnChooseImage.TabIndex = 60;
            this.btnChooseImage.Text = "浏览";
            this.btnChooseImage.Click += new System.EventHandler(this.btnChooseImage_Click);
            // 
            // lblTipCQ
            // 
            this.lblTipCQ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTipCQ.Location = new System.Drawing.Point(202, 83);
            this.lblTipCQ.Name = "lblTipCQ";
            this.lblTipCQ.Size = new System.Drawing.Size(75, 23);
            this.lblTipCQ.TabIndex = 61;
            this.lblTipCQ.Text = "labelX8";
            // 
            // lblTipFps
            // 
            this.lblTipFps.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTipFps.Location = new System.Drawing.Point(202, 120);
            this.lblTipFps.Name = "lblTipFps";
            this.lblTipFps.Size = new System.Drawing.Size(75, 23);
            this.lblTipFps.TabIndex = 62;
            this.lblTipFps.Text = "labelX9";
            // 
            // SettingForm
            // 
            this.ClientSize = new System.Drawing.Size(510, 309);
            this.Controls.Add(this.lblTipFps);
            this.Controls.Add(this.lblTipCQ);
            this.Controls.Add(this.btnChooseImage);
            this.Controls.Add(this.btnChoose);
            this.Controls.Add(this.numFps);
            this.Controls.Add(this.numQuality);
            this.Controls.Add(this.cbbMic);
            this.Controls.Add(this.cbbWH);
            this.Controls.Add(this.cbbVideo);
            this.Controls.Add(this.lblScreenFPS);
            this.Controls.Add(this.lblImage);
            this.Controls.Add(this.lblMic);
            this.Controls.Add(this.lblCoueseSavePath);
            this.Controls.Add(this.lblQuality);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.lblCamear);
            this.Controls.Add(this.btnSumbit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtImageUrl);
            this.Controls.Add(this.txtPath);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置";
            this.Load += new System.EventHandler(this.SettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFps)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txtImageUrl;
        private System.Windows.Forms.TextBox txtPath;
        private DevComponents.DotNetBar.ButtonX btnSave;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnSumbit;
        private DevComponents.DotNetBar.LabelX lblCamear;
        private DevComponents.DotNetBar.LabelX lblResolution;
        private DevComponents.DotNetBar.LabelX lblQuality;
        private DevComponents.DotNetBar.LabelX lblCoueseSavePath;
        private DevComponents.DotNetBar.LabelX lblMic;
        private DevComponents.DotNetBar.LabelX lblImage;
        private DevComponents.DotNetBar.LabelX lblScreenFPS;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbbVideo;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbbWH;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbbMic;
        private DevComponents.Editors.IntegerInput numQuality;
        private DevComponents.Editors.IntegerInput numFps;
        private DevComponents.DotNetBar.ButtonX btnChoose;
        private DevComponents.DotNetBar.ButtonX btnChooseImage;
        private DevComponents.DotNetBar.LabelX lblTipCQ;
        private DevComponents.DotNetBar.LabelX lblTipFps;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
    }
}
