namespace Quasaren.ServerUI.Controls
{
    partial class CtrlSearchDevices
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxPlay = new System.Windows.Forms.CheckBox();
            this.checkBoxConnect = new System.Windows.Forms.CheckBox();
            this.groupBoxStats = new System.Windows.Forms.GroupBox();
            this.labelChnCount = new System.Windows.Forms.Label();
            this.labelChnCounter = new System.Windows.Forms.Label();
            this.labelDevCounter = new System.Windows.Forms.Label();
            this.labelDevCount = new System.Windows.Forms.Label();
            this.nDataGridView1 = new Quasaren.Forms.NBase_GUI.Controls.NDataGridView();
            this.clAddress = new Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn();
            this.clName = new Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn();
            this.clDeviceType = new Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn();
            this.clCameraCount = new Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn();
            this.clFWVersion = new Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn();
            this.clHWVersion = new Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn();
            this.clState = new Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn();
            this.nButtonAddSelected = new Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture();
            this.nButtonSelectAll = new Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture();
            this.nButtonDeselect = new Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture();
            this.nButtonRefresh = new Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            this.groupBoxStats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nDataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.tableLayoutPanel1.Controls.Add(this.nDataGridView1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.nButtonAddSelected, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.nButtonSelectAll, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.nButtonDeselect, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.nButtonRefresh, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxOptions, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxStats, 1, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 119F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(814, 357);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.checkBoxPlay);
            this.groupBoxOptions.Controls.Add(this.checkBoxConnect);
            this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOptions.Location = new System.Drawing.Point(691, 163);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(120, 113);
            this.groupBoxOptions.TabIndex = 7;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Adding options";
            // 
            // checkBoxPlay
            // 
            this.checkBoxPlay.Location = new System.Drawing.Point(6, 64);
            this.checkBoxPlay.Name = "checkBoxPlay";
            this.checkBoxPlay.Size = new System.Drawing.Size(112, 38);
            this.checkBoxPlay.TabIndex = 1;
            this.checkBoxPlay.Text = "Run all channels";
            this.checkBoxPlay.UseVisualStyleBackColor = true;
            this.checkBoxPlay.CheckedChanged += new System.EventHandler(this.checkBoxPlay_CheckedChanged);
            // 
            // checkBoxConnect
            // 
            this.checkBoxConnect.Location = new System.Drawing.Point(6, 20);
            this.checkBoxConnect.Name = "checkBoxConnect";
            this.checkBoxConnect.Size = new System.Drawing.Size(112, 38);
            this.checkBoxConnect.TabIndex = 0;
            this.checkBoxConnect.Text = "Connect";
            this.checkBoxConnect.UseVisualStyleBackColor = true;
            this.checkBoxConnect.CheckedChanged += new System.EventHandler(this.checkBoxConnect_CheckedChanged);
            // 
            // groupBoxStats
            // 
            this.groupBoxStats.Controls.Add(this.labelChnCount);
            this.groupBoxStats.Controls.Add(this.labelChnCounter);
            this.groupBoxStats.Controls.Add(this.labelDevCounter);
            this.groupBoxStats.Controls.Add(this.labelDevCount);
            this.groupBoxStats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxStats.Location = new System.Drawing.Point(691, 282);
            this.groupBoxStats.Name = "groupBoxStats";
            this.groupBoxStats.Size = new System.Drawing.Size(120, 72);
            this.groupBoxStats.TabIndex = 8;
            this.groupBoxStats.TabStop = false;
            this.groupBoxStats.Text = "Info";
            // 
            // labelChnCount
            // 
            this.labelChnCount.AutoSize = true;
            this.labelChnCount.Location = new System.Drawing.Point(6, 45);
            this.labelChnCount.Name = "labelChnCount";
            this.labelChnCount.Size = new System.Drawing.Size(80, 13);
            this.labelChnCount.TabIndex = 0;
            this.labelChnCount.Text = "Total channels:";
            // 
            // labelChnCounter
            // 
            this.labelChnCounter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelChnCounter.AutoSize = true;
            this.labelChnCounter.Location = new System.Drawing.Point(96, 45);
            this.labelChnCounter.Name = "labelChnCounter";
            this.labelChnCounter.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelChnCounter.Size = new System.Drawing.Size(13, 13);
            this.labelChnCounter.TabIndex = 0;
            this.labelChnCounter.Text = "0";
            // 
            // labelDevCounter
            // 
            this.labelDevCounter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDevCounter.AutoSize = true;
            this.labelDevCounter.Location = new System.Drawing.Point(96, 23);
            this.labelDevCounter.Name = "labelDevCounter";
            this.labelDevCounter.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelDevCounter.Size = new System.Drawing.Size(13, 13);
            this.labelDevCounter.TabIndex = 0;
            this.labelDevCounter.Text = "0";
            // 
            // labelDevCount
            // 
            this.labelDevCount.AutoSize = true;
            this.labelDevCount.Location = new System.Drawing.Point(6, 23);
            this.labelDevCount.Name = "labelDevCount";
            this.labelDevCount.Size = new System.Drawing.Size(74, 13);
            this.labelDevCount.TabIndex = 0;
            this.labelDevCount.Text = "Total devices:";
            // 
            // nDataGridView1
            // 
            this.nDataGridView1.AllowUserToAddRows = false;
            this.nDataGridView1.AllowUserToDeleteRows = false;
            this.nDataGridView1.AllowUserToResizeRows = false;
            this.nDataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.nDataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.nDataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.nDataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nDataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.BlackLight;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.TextLight;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.nDataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.nDataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.nDataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clAddress,
            this.clName,
            this.clDeviceType,
            this.clCameraCount,
            this.clFWVersion,
            this.clHWVersion,
            this.clState});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.GrayLight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.TextDark;
            dataGridViewCellStyle2.NullValue = " ";
            dataGridViewCellStyle2.SelectionBackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.extra29;
            dataGridViewCellStyle2.SelectionForeColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.TextDark;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.nDataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.nDataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nDataGridView1.EnableHeadersVisualStyles = false;
            this.nDataGridView1.GridColor = System.Drawing.Color.Black;
            this.nDataGridView1.Location = new System.Drawing.Point(3, 3);
            this.nDataGridView1.Name = "nDataGridView1";
            this.nDataGridView1.ReadOnly = true;
            this.nDataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.nDataGridView1.RowHeadersVisible = false;
            this.nDataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tableLayoutPanel1.SetRowSpan(this.nDataGridView1, 6);
            this.nDataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.nDataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.nDataGridView1.Size = new System.Drawing.Size(682, 351);
            this.nDataGridView1.TabIndex = 10;
            // 
            // clAddress
            // 
            this.clAddress.HeaderText = "Address";
            this.clAddress.Name = "clAddress";
            this.clAddress.ReadOnly = true;
            this.clAddress.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // clName
            // 
            this.clName.HeaderText = "Name";
            this.clName.Name = "clName";
            this.clName.ReadOnly = true;
            this.clName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // clDeviceType
            // 
            this.clDeviceType.HeaderText = "Device type";
            this.clDeviceType.Name = "clDeviceType";
            this.clDeviceType.ReadOnly = true;
            this.clDeviceType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // clCameraCount
            // 
            this.clCameraCount.HeaderText = "Camera count";
            this.clCameraCount.Name = "clCameraCount";
            this.clCameraCount.ReadOnly = true;
            this.clCameraCount.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // clFWVersion
            // 
            this.clFWVersion.HeaderText = "Firmware";
            this.clFWVersion.Name = "clFWVersion";
            this.clFWVersion.ReadOnly = true;
            // 
            // clHWVersion
            // 
            this.clHWVersion.HeaderText = "HW Version";
            this.clHWVersion.Name = "clHWVersion";
            this.clHWVersion.ReadOnly = true;
            this.clHWVersion.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // clState
            // 
            this.clState.HeaderText = "State";
            this.clState.Name = "clState";
            this.clState.ReadOnly = true;
            this.clState.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // nButtonAddSelected
            // 
            this.nButtonAddSelected.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nButtonAddSelected.BackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.DimGray;
            this.nButtonAddSelected.Location = new System.Drawing.Point(699, 9);
            this.nButtonAddSelected.Name = "nButtonAddSelected";
            this.nButtonAddSelected.Size = new System.Drawing.Size(104, 22);
            this.nButtonAddSelected.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.Normal;
            this.nButtonAddSelected.TabIndex = 6;
            this.nButtonAddSelected.Text = "Add selected";
            this.nButtonAddSelected.ToolTipString = "";
            this.nButtonAddSelected.Click += new System.EventHandler(this.nButtonAddSelected_Click);
            // 
            // nButtonSelectAll
            // 
            this.nButtonSelectAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nButtonSelectAll.BackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.DimGray;
            this.nButtonSelectAll.Location = new System.Drawing.Point(699, 49);
            this.nButtonSelectAll.Name = "nButtonSelectAll";
            this.nButtonSelectAll.Size = new System.Drawing.Size(104, 22);
            this.nButtonSelectAll.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.Normal;
            this.nButtonSelectAll.TabIndex = 6;
            this.nButtonSelectAll.Text = "Select all";
            this.nButtonSelectAll.ToolTipString = "";
            this.nButtonSelectAll.Click += new System.EventHandler(this.nButtonSelectAll_Click);
            // 
            // nButtonDeselect
            // 
            this.nButtonDeselect.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nButtonDeselect.BackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.DimGray;
            this.nButtonDeselect.Location = new System.Drawing.Point(699, 89);
            this.nButtonDeselect.Name = "nButtonDeselect";
            this.nButtonDeselect.Size = new System.Drawing.Size(104, 22);
            this.nButtonDeselect.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.Normal;
            this.nButtonDeselect.TabIndex = 6;
            this.nButtonDeselect.Text = "Deselect";
            this.nButtonDeselect.ToolTipString = "";
            this.nButtonDeselect.Click += new System.EventHandler(this.nButtonDeselect_Click);
            // 
            // nButtonRefresh
            // 
            this.nButtonRefresh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nButtonRefresh.BackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.DimGray;
            this.nButtonRefresh.Location = new System.Drawing.Point(699, 129);
            this.nButtonRefresh.Name = "nButtonRefresh";
            this.nButtonRefresh.Size = new System.Drawing.Size(104, 22);
            this.nButtonRefresh.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.Normal;
            this.nButtonRefresh.TabIndex = 6;
            this.nButtonRefresh.Text = "Refresh";
            this.nButtonRefresh.ToolTipString = "";
            this.nButtonRefresh.Click += new System.EventHandler(this.nButtonRefresh_Click);
            // 
            // CtrlSearchDevices
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CtrlSearchDevices";
            this.Size = new System.Drawing.Size(814, 357);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxStats.ResumeLayout(false);
            this.groupBoxStats.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nDataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture nButtonAddSelected;
        private Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture nButtonSelectAll;
        private Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture nButtonDeselect;
        private Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture nButtonRefresh;
        private System.Windows.Forms.GroupBox groupBoxOptions;
        private System.Windows.Forms.CheckBox checkBoxPlay;
        private System.Windows.Forms.CheckBox checkBoxConnect;
        private System.Windows.Forms.GroupBox groupBoxStats;
        private System.Windows.Forms.Label labelChnCount;
        private System.Windows.Forms.Label labelDevCount;
        private System.Windows.Forms.Label labelChnCounter;
        private System.Windows.Forms.Label labelDevCounter;
        private Quasaren.Forms.NBase_GUI.Controls.NDataGridView nDataGridView1;
        private Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn clAddress;
        private Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn clName;
        private Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn clDeviceType;
        private Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn clCameraCount;
        private Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn clFWVersion;
        private Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn clHWVersion;
        private Quasaren.Forms.NBase_GUI.Controls.DataGrid.NDataGridViewTextBoxColumn clState;
    }
}
