namespace Quasaren.ServerUI.Login
{
    partial class FormSecondPassword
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlNPictureOK = new Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture();
            this.ctrlNPictureCancel = new Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture();
            this.labelLogin = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.nTextBoxLogin = new Quasaren.Forms.NBase_GUI.Controls.NTextBox();
            this.nTextBoxPassword = new Quasaren.Forms.NBase_GUI.Controls.NTextBox();
            this.label_wrong = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ctrlNPictureOK
            // 
            this.ctrlNPictureOK.BackColor = System.Drawing.Color.FromArgb(105, 105, 105);
            this.ctrlNPictureOK.HideText = false;
            this.ctrlNPictureOK.Location = new System.Drawing.Point(129, 131);
            this.ctrlNPictureOK.Name = "ctrlNPictureOK";
            this.ctrlNPictureOK.Size = new System.Drawing.Size(78, 22);
            this.ctrlNPictureOK.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.activeOff;
            this.ctrlNPictureOK.TabIndex = 1;
            this.ctrlNPictureOK.Text = "OK";
            this.ctrlNPictureOK.ToolTipString = "";
            this.ctrlNPictureOK.Click += new System.EventHandler(this.ctrlNPictureOK_Click);
            // 
            // ctrlNPictureCancel
            // 
            this.ctrlNPictureCancel.BackColor = System.Drawing.Color.FromArgb(105, 105, 105);
            this.ctrlNPictureCancel.HideText = false;
            this.ctrlNPictureCancel.Location = new System.Drawing.Point(12, 131);
            this.ctrlNPictureCancel.Name = "ctrlNPictureCancel";
            this.ctrlNPictureCancel.Size = new System.Drawing.Size(78, 22);
            this.ctrlNPictureCancel.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.activeOff;
            this.ctrlNPictureCancel.TabIndex = 2;
            this.ctrlNPictureCancel.Text = "Cancel";
            this.ctrlNPictureCancel.ToolTipString = "";
            this.ctrlNPictureCancel.Click += new System.EventHandler(this.ctrlNPictureCancel_Click);
            // 
            // labelLogin
            // 
            this.labelLogin.AutoSize = true;
            this.labelLogin.ForeColor = System.Drawing.Color.White;
            this.labelLogin.Location = new System.Drawing.Point(40, 15);
            this.labelLogin.Name = "labelLogin";
            this.labelLogin.Size = new System.Drawing.Size(69, 13);
            this.labelLogin.TabIndex = 3;
            this.labelLogin.Text = "Second login";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.ForeColor = System.Drawing.Color.White;
            this.labelPassword.Location = new System.Drawing.Point(40, 60);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(92, 13);
            this.labelPassword.TabIndex = 4;
            this.labelPassword.Text = "Second password";
            // 
            // nTextBoxLogin
            // 
            this.nTextBoxLogin.BackColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.nTextBoxLogin.ForeColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.nTextBoxLogin.Location = new System.Drawing.Point(40, 31);
            this.nTextBoxLogin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nTextBoxLogin.MaxLength = 120;
            this.nTextBoxLogin.Name = "nTextBoxLogin";
            this.nTextBoxLogin.Size = new System.Drawing.Size(140, 20);
            this.nTextBoxLogin.TabIndex = 5;
            this.nTextBoxLogin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nTextBoxLogin_KeyDown);
            // 
            // nTextBoxPassword
            // 
            this.nTextBoxPassword.BackColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.nTextBoxPassword.ForeColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.nTextBoxPassword.Location = new System.Drawing.Point(40, 76);
            this.nTextBoxPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nTextBoxPassword.MaxLength = 128;
            this.nTextBoxPassword.Name = "nTextBoxPassword";
            this.nTextBoxPassword.Size = new System.Drawing.Size(140, 20);
            this.nTextBoxPassword.TabIndex = 6;
            this.nTextBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nTextBoxPassword_KeyDown);
            // 
            // label_wrong
            // 
            this.label_wrong.BackColor = System.Drawing.Color.Transparent;
            this.label_wrong.ForeColor = System.Drawing.Color.Gold;
            this.label_wrong.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_wrong.Location = new System.Drawing.Point(12, 100);
            this.label_wrong.Margin = new System.Windows.Forms.Padding(0);
            this.label_wrong.Name = "label_wrong";
            this.label_wrong.Size = new System.Drawing.Size(195, 13);
            this.label_wrong.TabIndex = 8;
            this.label_wrong.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormSecondPassword
            // 
            this.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
            this.ClientSize = new System.Drawing.Size(219, 164);
            this.Controls.Add(this.label_wrong);
            this.Controls.Add(this.nTextBoxPassword);
            this.Controls.Add(this.nTextBoxLogin);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelLogin);
            this.Controls.Add(this.ctrlNPictureCancel);
            this.Controls.Add(this.ctrlNPictureOK);
            this.ForeColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSecondPassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormSecondPassword";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture ctrlNPictureOK;
        private Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture ctrlNPictureCancel;
        private System.Windows.Forms.Label labelLogin;
        private System.Windows.Forms.Label labelPassword;
        private Quasaren.Forms.NBase_GUI.Controls.NTextBox nTextBoxLogin;
        private Quasaren.Forms.NBase_GUI.Controls.NTextBox nTextBoxPassword;
        private System.Windows.Forms.Label label_wrong;
    }
}
