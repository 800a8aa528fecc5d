namespace Quasaren.ServerUI.Forms
{
    partial class FormSearchDevices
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
            this.ctrlSearchDevices1 = new Quasaren.ServerUI.Controls.CtrlSearchDevices();
            this.SuspendLayout();
            // 
            // ctrlSearchDevices1
            // 
            this.ctrlSearchDevices1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlSearchDevices1.Location = new System.Drawing.Point(0, 0);
            this.ctrlSearchDevices1.MinimumSize = new System.Drawing.Size(0, 338);
            this.ctrlSearchDevices1.Name = "ctrlSearchDevices1";
            this.ctrlSearchDevices1.Size = new System.Drawing.Size(813, 402);
            this.ctrlSearchDevices1.TabIndex = 0;
            // 
            // FormSearchDevices
            // 
            this.ClientSize = new System.Drawing.Size(813, 402);
            this.Controls.Add(this.ctrlSearchDevices1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormSearchDevices";
            this.TabText = "FormSearchDevices";
            this.Text = "FormSearchDevices";
            this.ResumeLayout(false);
        }

        private Quasaren.ServerUI.Controls.CtrlSearchDevices ctrlSearchDevices1;
    }
}
