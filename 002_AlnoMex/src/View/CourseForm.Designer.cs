namespace AlnoMex.View
{
    partial class CourseForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CourseForm));
            this.btnUpload = new DevComponents.DotNetBar.ButtonX();
            this.btnDelete = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnPlay = new DevComponents.DotNetBar.ButtonX();
            this.dg = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.creationTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.downLoad = new System.Windows.Forms.DataGridViewButtonColumn();
            this.pDatagrid = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbbSelectType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.全部 = new DevComponents.Editors.ComboItem();
            this.录制 = new DevComponents.Editors.ComboItem();
            this.文档 = new DevComponents.Editors.ComboItem();
            this.视频 = new DevComponents.Editors.ComboItem();
            this.label1 = new System.Windows.Forms.Label();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.pDatagrid.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUpload
            // 
            this.btnUpload.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUpload.ColorTable = ((DevComponents.DotNetBar.eButtonColor)(7));
            this.btnUpload.Location = new System.Drawing.Point(3, 0);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 23);
            this.btnUpload.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(8));
            this.btnUpload.TabIndex = 3;
            this.btnUpload.Text = "上传";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelete.ColorTable = ((DevComponents.DotNetBar.eButtonColor)(7));
            this.btnDelete.Location = new System.Drawing.Point(161, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(8));
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = ((DevComponents.DotNetBar.eButtonColor)(7));
            this.btnCancel.Location = new System.Drawing.Point(240, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(8));
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消上传";
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.btnPlay.ColorTable = ((DevComponents.DotNetBar.eButtonColor)(7));
            this.btnPlay.Location = new System.Drawing.Point(82, 0);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(75, 23);
            this.btnPlay.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(8));
            this.btnPlay.TabIndex = 5;
            this.btnPlay.Text = "播放";
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.select,
            this.id,
            this.name,
            this.size,
            this.type,
            this.creationTime,
            this.status,
            this.fullName,
            this.downLoad});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle1;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dg.Location = new System.Drawing.Point(0, 25);
            this.dg.Name = "dg";
            this.dg.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dg.RowHeadersVisible = false;
            this.dg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dg.RowTemplate.Height = 23;
            this.dg.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(704, 404);
            this.dg.TabIndex = 7;
            this.dg.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewX1_CellClick);
            // 
            // select
            // 
            this.select.DataPropertyName = "select";
            this.select.HeaderText = "选择";
            this.select.Name = "select";
            this.select.ReadOnly = true;
            this.select.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.select.TrueValue = "true";
            this.select.Width = 50;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // name
            // 
            this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.name.DataPropertyName = "name";
            this.name.HeaderText = "课件名称";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            // 
            // size
            // 
            this.size.DataPropertyName = "size";
            this.size.HeaderText = "文件大小(M)";
            this.size.Name = "size";
            this.size.ReadOnly = true;
            // 
            // type
            // 
            this.type.DataPropertyName = "type";
            this.type.HeaderText = "课件类型";
            this.type.Name = "type";
            // 
            // creationTime
            // 
            this.creationTime.DataPropertyName = "creationTime";
            this.creationTime.HeaderText = "创建时间";
            this.creationTime.Name = "creationTime";
            // 
            // status
            // 
            this.status.DataPropertyName = "status";
            this.status.HeaderText = "状态";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            // 
            // fullName
            // 
            this.fullName.DataPropertyName = "fullName";
            this.fullName.HeaderText = "fullName";
            this.fullName.Name = "fullName";
            this.fullName.Visible = false;
            // 
            // downLoad
            // 
            this.downLoad.DataPropertyName = "downLoad";
            this.downLoad.HeaderText = "下载";
            this.downLoad.Name = "downLoad";
            this.downLoad.Text = "下载";
            // 
            // pDatagrid
            // 
            this.pDatagrid.Controls.Add(this.dg);
            this.pDatagrid.Controls.Add(this.panel1);
            this.pDatagrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pDatagrid.Location = new System.Drawing.Point(0, 0);
            this.pDatagrid.Name = "pDatagrid";
            this.pDatagrid.Size = new System.Drawing.Size(704, 429);
            this.pDatagrid.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Controls.Add(this.btnPlay);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnUpload);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(704, 25);
            this.panel1.TabIndex = 7;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.cbbSelectType);
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(522, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(182, 25);
            this.flowLayoutPanel1.TabIndex = 7;
            // 
            // cbbSelectType
            // 
            this.cbbSelectType.DisplayMember = "Text";
            this.cbbSelectType.Dock = System.Windows.Forms.DockStyle.Right;
            this.cbbSelectType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbbSelectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbSelectType.FormattingEnabled = true;
            this.cbbSelectType.ItemHeight = 15;
            this.cbbSelectType.Items.AddRange(new object[] {
            this.全部,
            this.录制,
            this.文档,
            this.视频});
            this.cbbSelectType.Location = new System.Drawing.Point(58, 3);
            this.cbbSelectType.Name = "cbbSelectType";
            this.cbbSelectType.Size = new System.Drawing.Size(121, 21);
            this.cbbSelectType.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(8));
            this.cbbSelectType.TabIndex = 6;
            this.cbbSelectType.SelectedIndexChanged += new System.EventHandler(this.cbbSelectType_SelectedIndexChanged);
            // 
            // 全部
            // 
            this.全部.Text = "全部";
            // 
            // 录制
            // 
            this.录制.Text = "录制";
            // 
            // 文档
            // 
            this.文档.Text = "文档";
            // 
            // 视频
            // 
            this.视频.Text = "视频";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "过滤：";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "视频";
            this.comboItem4.Value = "视频";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "文档";
            this.comboItem3.Value = "文档";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "录制";
            this.comboItem2.Value = "录制";
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "全部";
            this.comboItem1.Value = "all";
            // 
            // CourseForm
            // 
            this.ClientSize = new System.Drawing.Size(704, 429);
            this.Controls.Add(this.pDatagrid);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CourseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.CourseForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.pDatagrid.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.ButtonX btnUpload;
        private DevComponents.DotNetBar.ButtonX btnDelete;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.Controls.DataGridViewX dg;
        private DevComponents.DotNetBar.ButtonX btnPlay;
        private System.Windows.Forms.Panel pDatagrid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbbSelectType;
        private System.Windows.Forms.Label label1;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem 全部;
        private DevComponents.Editors.ComboItem 录制;
        private DevComponents.Editors.ComboItem 文档;
        private DevComponents.Editors.ComboItem 视频;
        private System.Windows.Forms.DataGridViewCheckBoxColumn select;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn size;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.DataGridViewTextBoxColumn creationTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn fullName;
        private System.Windows.Forms.DataGridViewButtonColumn downLoad;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
