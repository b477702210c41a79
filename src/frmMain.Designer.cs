namespace TheSims3FileView {
    partial class frmMain {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnSelPath = new System.Windows.Forms.Button();
            this.gbPath = new System.Windows.Forms.GroupBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbStatus = new System.Windows.Forms.ToolStripProgressBar();
            this.pbPic = new System.Windows.Forms.PictureBox();
            this.cmsImgMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiExpImg = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBackColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tscbImageSize = new System.Windows.Forms.ToolStripComboBox();
            this.tvFloderPackage = new System.Windows.Forms.TreeView();
            this.dgvPngList = new System.Windows.Forms.DataGridView();
            this.ImgName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImgHead = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImgLenght = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bkwPngList = new System.ComponentModel.BackgroundWorker();
            this.cmsFileMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.gbPath.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPic)).BeginInit();
            this.cmsImgMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPngList)).BeginInit();
            this.cmsFileMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(10, 20);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(588, 21);
            this.txtPath.TabIndex = 1;
            // 
            // btnSelPath
            // 
            this.btnSelPath.Location = new System.Drawing.Point(604, 19);
            this.btnSelPath.Name = "btnSelPath";
            this.btnSelPath.Size = new System.Drawing.Size(60, 23);
            this.btnSelPath.TabIndex = 2;
            this.btnSelPath.Text = "浏览...";
            this.btnSelPath.UseVisualStyleBackColor = true;
            this.btnSelPath.Click += new System.EventHandler(this.btnSelPath_Click);
            // 
            // gbPath
            // 
            this.gbPath.Controls.Add(this.txtPath);
            this.gbPath.Controls.Add(this.btnSelPath);
            this.gbPath.Location = new System.Drawing.Point(12, 12);
            this.gbPath.Name = "gbPath";
            this.gbPath.Size = new System.Drawing.Size(670, 49);
            this.gbPath.TabIndex = 0;
            this.gbPath.TabStop = false;
            this.gbPath.Text = "请选择需要查看的 Sims3Pack / Package 所在目录(*.nhd|*.dbc|*.ebc|*.sim|*.world|*.sims3pack|*.package)";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus,
            this.tspbStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 330);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(694, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslStatus
            // 
            this.tsslStatus.AutoSize = false;
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Size = new System.Drawing.Size(580, 17);
            this.tsslStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tspbStatus
            // 
            this.tspbStatus.Name = "tspbStatus";
            this.tspbStatus.Size = new System.Drawing.Size(100, 16);
            // 
            // pbPic
            // 
            this.pbPic.BackColor = System.Drawing.Color.White;
            this.pbPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPic.ContextMenuStrip = this.cmsImgMenu;
            this.pbPic.Image = global::TheSims3FileView.Properties.Resources.NoImage;
            this.pbPic.Location = new System.Drawing.Point(424, 66);
            this.pbPic.Name = "pbPic";
            this.pbPic.Size = new System.Drawing.Size(258, 258);
            this.pbPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPic.TabIndex = 6;
            this.pbPic.TabStop = false;
            // 
            // cmsImgMenu
            // 
            this.cmsImgMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExpImg,
            this.tsmiBackColor,
            this.toolStripSeparator1,
            this.tscbImageSize});
            this.cmsImgMenu.Name = "cmsImageMenu";
            this.cmsImgMenu.Size = new System.Drawing.Size(151, 79);
            // 
            // tsmiExpImg
            // 
            this.tsmiExpImg.Enabled = false;
            this.tsmiExpImg.Name = "tsmiExpImg";
            this.tsmiExpImg.Size = new System.Drawing.Size(150, 22);
            this.tsmiExpImg.Text = "图片另存为(&S)";
            this.tsmiExpImg.Click += new System.EventHandler(this.tsmiExpImg_Click);
            // 
            // tsmiBackColor
            // 
            this.tsmiBackColor.Name = "tsmiBackColor";
            this.tsmiBackColor.Size = new System.Drawing.Size(150, 22);
            this.tsmiBackColor.Text = "背景色(&B)";
            this.tsmiBackColor.Click += new System.EventHandler(this.tsmiBackColor_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(147, 6);
            // 
            // tscbImageSize
            // 
            this.tscbImageSize.DropDownHeight = 100;
            this.tscbImageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbImageSize.DropDownWidth = 60;
            this.tscbImageSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tscbImageSize.IntegralHeight = false;
            this.tscbImageSize.Items.AddRange(new object[] {
            "自动适应",
            "原始大小",
            "居中显示"});
            this.tscbImageSize.Name = "tscbImageSize";
            this.tscbImageSize.Size = new System.Drawing.Size(90, 21);
            this.tscbImageSize.SelectedIndexChanged += new System.EventHandler(this.tscbImageSize_SelectedIndexChanged);
            // 
            // tvFloderPackage
            // 
            this.tvFloderPackage.Location = new System.Drawing.Point(12, 67);
            this.tvFloderPackage.Name = "tvFloderPackage";
            this.tvFloderPackage.Size = new System.Drawing.Size(320, 257);
            this.tvFloderPackage.TabIndex = 3;
            this.tvFloderPackage.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvFloderPackage_AfterCheck);
            this.tvFloderPackage.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFloderPackage_AfterSelect);
            // 
            // dgvPngList
            // 
            this.dgvPngList.AllowUserToAddRows = false;
            this.dgvPngList.AllowUserToDeleteRows = false;
            this.dgvPngList.AllowUserToResizeRows = false;
            this.dgvPngList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPngList.BackgroundColor = System.Drawing.Color.White;
            this.dgvPngList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPngList.CausesValidation = false;
            this.dgvPngList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvPngList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPngList.ColumnHeadersVisible = false;
            this.dgvPngList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ImgName,
            this.ImgHead,
            this.ImgLenght});
            this.dgvPngList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.dgvPngList.Location = new System.Drawing.Point(338, 67);
            this.dgvPngList.MultiSelect = false;
            this.dgvPngList.Name = "dgvPngList";
            this.dgvPngList.ReadOnly = true;
            this.dgvPngList.RowHeadersVisible = false;
            this.dgvPngList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPngList.RowTemplate.Height = 23;
            this.dgvPngList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPngList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPngList.Size = new System.Drawing.Size(80, 257);
            this.dgvPngList.TabIndex = 5;
            this.dgvPngList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPngList_CellClick);
            // 
            // ImgName
            // 
            this.ImgName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ImgName.DataPropertyName = "ImageName";
            this.ImgName.FillWeight = 200F;
            this.ImgName.HeaderText = "图片名称";
            this.ImgName.MinimumWidth = 200;
            this.ImgName.Name = "ImgName";
            this.ImgName.ReadOnly = true;
            this.ImgName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ImgHead
            // 
            this.ImgHead.DataPropertyName = "ImageHead";
            this.ImgHead.HeaderText = "图片头位置";
            this.ImgHead.Name = "ImgHead";
            this.ImgHead.ReadOnly = true;
            this.ImgHead.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ImgHead.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ImgHead.Visible = false;
            this.ImgHead.Width = 5;
            // 
            // ImgLenght
            // 
            this.ImgLenght.DataPropertyName = "ImageLenght";
            this.ImgLenght.HeaderText = "图片长度";
            this.ImgLenght.Name = "ImgLenght";
            this.ImgLenght.ReadOnly = true;
            this.ImgLenght.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ImgLenght.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ImgLenght.Visible = false;
            this.ImgLenght.Width = 5;
            // 
            // bkwPngList
            // 
            this.bkwPngList.WorkerReportsProgress = true;
            this.bkwPngList.WorkerSupportsCancellation = true;
            this.bkwPngList.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkwPngList_DoWork);
            this.bkwPngList.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkwPngList_RunWorkerCompleted);
            // 
            // cmsFileMenu
            // 
            this.cmsFileMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpen,
            this.toolStripSeparator2,
            this.tsmiDelete});
            this.cmsFileMenu.Name = "cmsFileMenu";
            this.cmsFileMenu.Size = new System.Drawing.Size(163, 54);
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.Size = new System.Drawing.Size(162, 22);
            this.tsmiDelete.Text = "删除(&D)";
            this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(159, 6);
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Size = new System.Drawing.Size(162, 22);
            this.tsmiOpen.Text = "打开所选文件(&O)";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 352);
            this.Controls.Add(this.tvFloderPackage);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gbPath);
            this.Controls.Add(this.pbPic);
            this.Controls.Add(this.dgvPngList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "《模拟人生3》Sims3Pack / Package 文件浏览器 By Ralnevio";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.gbPath.ResumeLayout(false);
            this.gbPath.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPic)).EndInit();
            this.cmsImgMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPngList)).EndInit();
            this.cmsFileMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnSelPath;
        private System.Windows.Forms.GroupBox gbPath;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        private System.Windows.Forms.ToolStripProgressBar tspbStatus;
        private System.Windows.Forms.PictureBox pbPic;
        private System.Windows.Forms.TreeView tvFloderPackage;
        private System.Windows.Forms.DataGridView dgvPngList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImgName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImgHead;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImgLenght;
        private System.ComponentModel.BackgroundWorker bkwPngList;
        private System.Windows.Forms.ContextMenuStrip cmsImgMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiExpImg;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiBackColor;
        private System.Windows.Forms.ToolStripComboBox tscbImageSize;
        private System.Windows.Forms.ContextMenuStrip cmsFileMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
    }
}
