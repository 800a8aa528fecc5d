namespace Quasaren.QuasarenPlayer.Forms
{
    partial class FormConfigurationSave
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
            this.configurationSave1 = new Quasaren.QuasarenPlayer.Controls.ConfigurationSave();
            this.ctrlNPicture1 = new Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture();
            this.SuspendLayout();
            // 
            // configurationSave1
            // 
            this.configurationSave1.Location = new System.Drawing.Point(12, 12);
            this.configurationSave1.Name = "configurationSave1";
            this.configurationSave1.Size = new System.Drawing.Size(398, 351);
            this.configurationSave1.TabIndex = 0;
            // 
            // ctrlNPicture1
            // 
            this.ctrlNPicture1.BackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.DimGray;
            this.ctrlNPicture1.Location = new System.Drawing.Point(42, 296);
            this.ctrlNPicture1.Name = "ctrlNPicture1";
            this.ctrlNPicture1.Size = new System.Drawing.Size(123, 52);
            this.ctrlNPicture1.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.Normal;
            this.ctrlNPicture1.TabIndex = 1;
            this.ctrlNPicture1.Text = "ctrlNPicture1";
            this.ctrlNPicture1.ToolTipString = "";
            this.ctrlNPicture1.Click += new System.EventHandler(this.ctrlNPicture1_Click);
            // 
            // FormConfigurationSave
            // 
            this.ClientSize = new System.Drawing.Size(419, 382);
            this.Controls.Add(this.ctrlNPicture1);
            this.Controls.Add(this.configurationSave1);
            this.Name = "FormConfigurationSave";
            this.Text = "FormConfigurationSave";
            this.ResumeLayout(false);
        }

        private Quasaren.QuasarenPlayer.Controls.ConfigurationSave configurationSave1;
        private Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture ctrlNPicture1;
    }
}
