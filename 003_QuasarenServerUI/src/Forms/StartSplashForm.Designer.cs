using Quasaren.Forms.NBase_GUI.Controls;
namespace Quasaren.ServerUI.Forms
{
    partial class StartSplashForm
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private CtrlNPicture btnAbort_close;
        private CtrlNPicture btnClose;
        private System.Windows.Forms.RichTextBox rbText_cmd;  
        private Quasaren.Forms.Controls.NProgressBar progressBar;
        private System.Windows.Forms.Timer timer_close;
        private Quasaren.Forms.Controls.NProgressBar progressBar_close;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartSplashForm));
            this.rbText_cmd = new System.Windows.Forms.RichTextBox();
            this.btnAbort_close = new CtrlNPicture();
            this.btnClose = new CtrlNPicture();
            this.timer_close = new System.Windows.Forms.Timer(this.components);
            this.pictureCalsavex = new System.Windows.Forms.PictureBox();
            this.pictureQUASAREN = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.progressBar_close = new Quasaren.Forms.Controls.NProgressBar();
            this.progressBar = new Quasaren.Forms.Controls.NProgressBar();
            this.panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCalsavex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureQUASAREN)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbText_cmd
            // 
            this.rbText_cmd.AutoWordSelection = true;
            this.rbText_cmd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rbText_cmd.HideSelection = false;
            this.rbText_cmd.Location = new System.Drawing.Point(10, 90);
            this.rbText_cmd.MaxLength = 21474;
            this.rbText_cmd.Name = "rbText_cmd";
            this.rbText_cmd.ReadOnly = true;
            this.rbText_cmd.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rbText_cmd.ShowSelectionMargin = true;
            this.rbText_cmd.Size = new System.Drawing.Size(360, 210);
            this.rbText_cmd.TabIndex = 9;
            this.rbText_cmd.Text = "";
            // 
            // btnAbort_close
            // 
            this.btnAbort_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(105)))), ((int)(((byte)(105)))));
            this.btnAbort_close.HideText = false;
            this.btnAbort_close.Location = new System.Drawing.Point(101, 351);
            this.btnAbort_close.Name = "btnAbort_close";
            this.btnAbort_close.Size = new System.Drawing.Size(77, 22);
            this.btnAbort_close.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.Just;
            this.btnAbort_close.TabIndex = 14;
            this.btnAbort_close.Text = "Abort";
            this.btnAbort_close.ToolTipString = "";
            this.btnAbort_close.Visible = false;
            this.btnAbort_close.Click += new System.EventHandler(this.btnAbort_close_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(105)))), ((int)(((byte)(105)))));
            this.btnClose.HideText = false;
            this.btnClose.Location = new System.Drawing.Point(194, 351);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(77, 22);
            this.btnClose.Status = Quasaren.Forms.NBase_GUI.Controls.CtrlNPicture.ctrlState.Just;
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Start Quasaren";
            this.btnClose.ToolTipString = "";
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // timer_close
            // 
            this.timer_close.Interval = 400;
            this.timer_close.Tick += new System.EventHandler(this.timer_close_Tick);
            // 
            // pictureCalsavex
            // 
            this.pictureCalsavex.BackColor = System.Drawing.Color.Transparent;
            this.pictureCalsavex.BackgroundImage = global::Quasaren.ServerUI.Properties.Resources.calsavex_black;
            this.pictureCalsavex.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureCalsavex.Location = new System.Drawing.Point(250, 9);
            this.pictureCalsavex.Name = "pictureCalsavex";
            this.pictureCalsavex.Size = new System.Drawing.Size(120, 65);
            this.pictureCalsavex.TabIndex = 22;
            this.pictureCalsavex.TabStop = false;
            // 
            // pictureQUASAREN
            // 
            this.pictureQUASAREN.BackColor = System.Drawing.Color.Transparent;
            this.pictureQUASAREN.BackgroundImage = global::Quasaren.ServerUI.Properties.Resources.quasaren_logo_start;
            this.pictureQUASAREN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureQUASAREN.Location = new System.Drawing.Point(10, 9);
            this.pictureQUASAREN.Name = "pictureQUASAREN";
            this.pictureQUASAREN.Size = new System.Drawing.Size(188, 69);
            this.pictureQUASAREN.TabIndex = 21;
            this.pictureQUASAREN.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(12, 80);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(359, 1);
            this.panel1.TabIndex = 23;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(12, 315);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(359, 1);
            this.panel2.TabIndex = 24;
            // 
            // progressBar_close
            // 
            this.progressBar_close.Angle = 90F;
            this.progressBar_close.Color1 = System.Drawing.SystemColors.WindowFrame;
            this.progressBar_close.Color2 = System.Drawing.SystemColors.WindowFrame;
            this.progressBar_close.Location = new System.Drawing.Point(9, 335);
            this.progressBar_close.Name = "progressBar_close";
            this.progressBar_close.Rec = new System.Drawing.Rectangle(0, 0, 1, 10);
            this.progressBar_close.ShowValue = false;
            this.progressBar_close.Size = new System.Drawing.Size(358, 10);
            this.progressBar_close.TabIndex = 14;
            this.progressBar_close.Value = 0;
            // 
            // progressBar
            // 
            this.progressBar.Angle = 85F;
            this.progressBar.Color1 = System.Drawing.SystemColors.WindowFrame;
            this.progressBar.Color2 = System.Drawing.SystemColors.WindowFrame;
            this.progressBar.Location = new System.Drawing.Point(8, 318);
            this.progressBar.Name = "progressBar";
            this.progressBar.Rec = new System.Drawing.Rectangle(0, 0, 1, 10);
            this.progressBar.ShowValue = true;
            this.progressBar.Size = new System.Drawing.Size(360, 10);
            this.progressBar.TabIndex = 10;
            this.progressBar.Value = 0;
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = global::Quasaren.ServerUI.Properties.Resources.TalraRoBackground;
            this.panel3.Controls.Add(this.pictureCalsavex);
            this.panel3.Controls.Add(this.pictureQUASAREN);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(384, 83);
            this.panel3.TabIndex = 25;
            // 
            // StartSplashForm
            // 
            this.ClientSize = new System.Drawing.Size(384, 385);
            this.ControlBox = false;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.progressBar_close);
            this.Controls.Add(this.btnAbort_close);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.rbText_cmd);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartSplashForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Loading ...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSplash_FormClosing);
            this.Load += new System.EventHandler(this.FormSplash_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSplash_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureCalsavex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureQUASAREN)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureCalsavex;
        private System.Windows.Forms.PictureBox pictureQUASAREN;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
    }
}
