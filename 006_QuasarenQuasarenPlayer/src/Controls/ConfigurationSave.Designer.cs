namespace Quasaren.QuasarenPlayer.Controls
{
    partial class ConfigurationSave
    {
        private System.Windows.Forms.CheckBox checkBox_windows;
        private System.Windows.Forms.CheckBox checkBox_display;
        private Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture ctrlNPicture1;
        private Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture ctrlNPicture2;
        private Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture ctrlNPicture3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBox_users;
        private System.Windows.Forms.CheckBox checkBox_forms;
        private System.Windows.Forms.CheckBox checkBox_database;
        private System.Windows.Forms.CheckBox checkBox_root;
        private Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture ctrlNPicture_export;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationSave));
            this.checkBox_windows = new System.Windows.Forms.CheckBox();
            this.checkBox_display = new System.Windows.Forms.CheckBox();
            this.ctrlNPicture1 = new Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture();
            this.ctrlNPicture2 = new Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture();
            this.ctrlNPicture3 = new Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox_root = new System.Windows.Forms.CheckBox();
            this.checkBox_database = new System.Windows.Forms.CheckBox();
            this.checkBox_forms = new System.Windows.Forms.CheckBox();
            this.checkBox_users = new System.Windows.Forms.CheckBox();
            this.ctrlNPicture_export = new Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBox_windows
            // 
            this.checkBox_windows.AutoSize = true;
            this.checkBox_windows.Location = new System.Drawing.Point(20, 41);
            this.checkBox_windows.Name = "checkBox_windows";
            this.checkBox_windows.Size = new System.Drawing.Size(61, 17);
            this.checkBox_windows.TabIndex = 0;
            this.checkBox_windows.Text = "camera";
            this.checkBox_windows.UseVisualStyleBackColor = true;
            // 
            // checkBox_display
            // 
            this.checkBox_display.AutoSize = true;
            this.checkBox_display.Location = new System.Drawing.Point(20, 64);
            this.checkBox_display.Name = "checkBox_display";
            this.checkBox_display.Size = new System.Drawing.Size(58, 17);
            this.checkBox_display.TabIndex = 1;
            this.checkBox_display.Text = "display";
            this.checkBox_display.UseVisualStyleBackColor = true;
            // 
            // ctrlNPicture1
            // 
            this.ctrlNPicture1.BackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.DimGray;
            this.ctrlNPicture1.Location = new System.Drawing.Point(265, 294);
            this.ctrlNPicture1.Name = "ctrlNPicture1";
            this.ctrlNPicture1.Size = new System.Drawing.Size(103, 39);
            this.ctrlNPicture1.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.Normal;
            this.ctrlNPicture1.TabIndex = 2;
            this.ctrlNPicture1.Text = "Save";
            this.ctrlNPicture1.ToolTipString = "";
            // 
            // ctrlNPicture2
            // 
            this.ctrlNPicture2.BackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.DimGray;
            this.ctrlNPicture2.Location = new System.Drawing.Point(13, 19);
            this.ctrlNPicture2.Name = "ctrlNPicture2";
            this.ctrlNPicture2.Size = new System.Drawing.Size(64, 27);
            this.ctrlNPicture2.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.Normal;
            this.ctrlNPicture2.TabIndex = 3;
            this.ctrlNPicture2.Text = "Select all";
            this.ctrlNPicture2.ToolTipString = "";
            this.ctrlNPicture2.Click += new System.EventHandler(this.ctrlNPicture2_Click);
            // 
            // ctrlNPicture3
            // 
            this.ctrlNPicture3.BackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.DimGray;
            this.ctrlNPicture3.Location = new System.Drawing.Point(101, 19);
            this.ctrlNPicture3.Name = "ctrlNPicture3";
            this.ctrlNPicture3.Size = new System.Drawing.Size(70, 27);
            this.ctrlNPicture3.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.Normal;
            this.ctrlNPicture3.TabIndex = 4;
            this.ctrlNPicture3.Text = "Deselect all";
            this.ctrlNPicture3.ToolTipString = "";
            this.ctrlNPicture3.Click += new System.EventHandler(this.ctrlNPicture3_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBox_root);
            this.panel1.Controls.Add(this.checkBox_database);
            this.panel1.Controls.Add(this.checkBox_forms);
            this.panel1.Controls.Add(this.checkBox_users);
            this.panel1.Controls.Add(this.checkBox_display);
            this.panel1.Controls.Add(this.checkBox_windows);
            this.panel1.Location = new System.Drawing.Point(13, 66);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(158, 203);
            this.panel1.TabIndex = 5;
            // 
            // checkBox_root
            // 
            this.checkBox_root.AutoSize = true;
            this.checkBox_root.Location = new System.Drawing.Point(20, 18);
            this.checkBox_root.Name = "checkBox_root";
            this.checkBox_root.Size = new System.Drawing.Size(44, 17);
            this.checkBox_root.TabIndex = 5;
            this.checkBox_root.Text = "root";
            this.checkBox_root.UseVisualStyleBackColor = true;
            // 
            // checkBox_database
            // 
            this.checkBox_database.AutoSize = true;
            this.checkBox_database.Location = new System.Drawing.Point(20, 87);
            this.checkBox_database.Name = "checkBox_database";
            this.checkBox_database.Size = new System.Drawing.Size(70, 17);
            this.checkBox_database.TabIndex = 4;
            this.checkBox_database.Text = "database";
            this.checkBox_database.UseVisualStyleBackColor = true;
            // 
            // checkBox_forms
            // 
            this.checkBox_forms.AutoSize = true;
            this.checkBox_forms.Location = new System.Drawing.Point(20, 133);
            this.checkBox_forms.Name = "checkBox_forms";
            this.checkBox_forms.Size = new System.Drawing.Size(51, 17);
            this.checkBox_forms.TabIndex = 3;
            this.checkBox_forms.Text = "forms";
            this.checkBox_forms.UseVisualStyleBackColor = true;
            // 
            // checkBox_users
            // 
            this.checkBox_users.AutoSize = true;
            this.checkBox_users.Location = new System.Drawing.Point(20, 110);
            this.checkBox_users.Name = "checkBox_users";
            this.checkBox_users.Size = new System.Drawing.Size(51, 17);
            this.checkBox_users.TabIndex = 2;
            this.checkBox_users.Text = "users";
            this.checkBox_users.UseVisualStyleBackColor = true;
            // 
            // ctrlNPicture_export
            // 
            this.ctrlNPicture_export.BackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.DimGray;
            this.ctrlNPicture_export.Location = new System.Drawing.Point(265, 19);
            this.ctrlNPicture_export.Name = "ctrlNPicture_export";
            this.ctrlNPicture_export.Size = new System.Drawing.Size(94, 34);
            this.ctrlNPicture_export.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.Normal;
            this.ctrlNPicture_export.TabIndex = 6;
            this.ctrlNPicture_export.Text = "Export";
            this.ctrlNPicture_export.ToolTipString = "";
            this.ctrlNPicture_export.Click += new System.EventHandler(this.ctrlNPicture_export_Click);
            // 
            // ConfigurationSave
            // 
            this.Controls.Add(this.ctrlNPicture_export);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ctrlNPicture3);
            this.Controls.Add(this.ctrlNPicture2);
            this.Controls.Add(this.ctrlNPicture1);
            this.Name = "ConfigurationSave";
            this.Size = new System.Drawing.Size(383, 349);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
