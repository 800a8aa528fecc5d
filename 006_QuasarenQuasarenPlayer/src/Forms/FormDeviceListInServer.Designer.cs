namespace Quasaren.QuasarenPlayer.Forms
{
    partial class FormDeviceListInServer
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
            this.components = new System.ComponentModel.Container();
            System.Drawing.StringFormat stringFormat1 = new System.Drawing.StringFormat();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeviceListInServer));
            this.nToolStrip1 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStrip();
            this.nToolStripButtonAddDevice = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            this.nToolStripButtonRemoveDevice = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            this.nToolStripButtonSearchDevices = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            this.contextMenuAddDevice = new Quasaren.Forms.NBase_GUI.Controls.Menu.NContextMenu(this.components);
            this.nToolStripMenuItemIP = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            this.ctrlDeviceList1 = new Quasaren.QuasarenPlayer.Controls.CtrlDeviceListInServer();
            this.nToolStrip1.SuspendLayout();
            this.contextMenuAddDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // nToolStrip1
            // 
            this.nToolStrip1.BackColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.Graphite;
            this.nToolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.nToolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.nToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nToolStripButtonAddDevice,
            this.nToolStripButtonRemoveDevice,
            this.nToolStripButtonSearchDevices});
            this.nToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.nToolStrip1.Name = "nToolStrip1";
            this.nToolStrip1.Size = new System.Drawing.Size(553, 28);
            this.nToolStrip1.TabIndex = 1;
            this.nToolStrip1.Text = "nToolStrip1";
            this.nToolStrip1.Visible = true;
            // 
            // nToolStripButtonAddDevice
            // 
            this.nToolStripButtonAddDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nToolStripButtonAddDevice.Image = global::Quasaren.QuasarenPlayer.Properties.Resources.dodajDev_normal;
            this.nToolStripButtonAddDevice.ImageActive = global::Quasaren.QuasarenPlayer.Properties.Resources.dodajDev_on;
            this.nToolStripButtonAddDevice.ImageDisabled = global::Quasaren.QuasarenPlayer.Properties.Resources.dodajDev_unactive;
            this.nToolStripButtonAddDevice.ImageNormal = global::Quasaren.QuasarenPlayer.Properties.Resources.dodajDev_normal;
            this.nToolStripButtonAddDevice.ImageOver = global::Quasaren.QuasarenPlayer.Properties.Resources.dodajDev_over;
            this.nToolStripButtonAddDevice.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nToolStripButtonAddDevice.ImageTransparentColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.Transparent;
            this.nToolStripButtonAddDevice.Name = "nToolStripButtonAddDevice";
            this.nToolStripButtonAddDevice.Size = new System.Drawing.Size(25, 25);
            this.nToolStripButtonAddDevice.Click += new System.EventHandler(this.nToolStripButtonAddDevice_Click);
            // 
            // nToolStripButtonRemoveDevice
            // 
            this.nToolStripButtonRemoveDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nToolStripButtonRemoveDevice.Image = global::Quasaren.QuasarenPlayer.Properties.Resources.usunDev_normal;
            this.nToolStripButtonRemoveDevice.ImageActive = global::Quasaren.QuasarenPlayer.Properties.Resources.usunDev_on;
            this.nToolStripButtonRemoveDevice.ImageDisabled = global::Quasaren.QuasarenPlayer.Properties.Resources.usunDev_unactive;
            this.nToolStripButtonRemoveDevice.ImageNormal = global::Quasaren.QuasarenPlayer.Properties.Resources.usunDev_normal;
            this.nToolStripButtonRemoveDevice.ImageOver = global::Quasaren.QuasarenPlayer.Properties.Resources.usunDev_over;
            this.nToolStripButtonRemoveDevice.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nToolStripButtonRemoveDevice.ImageTransparentColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.Transparent;
            this.nToolStripButtonRemoveDevice.Name = "nToolStripButtonRemoveDevice";
            this.nToolStripButtonRemoveDevice.Size = new System.Drawing.Size(25, 25);
            this.nToolStripButtonRemoveDevice.Click += new System.EventHandler(this.nToolStripButtonRemoveDevice_Click);
            // 
            // nToolStripButtonSearchDevices
            // 
            this.nToolStripButtonSearchDevices.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nToolStripButtonSearchDevices.Image = global::Quasaren.QuasarenPlayer.Properties.Resources.szukajDev_normal;
            this.nToolStripButtonSearchDevices.ImageActive = global::Quasaren.QuasarenPlayer.Properties.Resources.szukajDev_on;
            this.nToolStripButtonSearchDevices.ImageDisabled = global::Quasaren.QuasarenPlayer.Properties.Resources.szukajDev_unactive;
            this.nToolStripButtonSearchDevices.ImageNormal = global::Quasaren.QuasarenPlayer.Properties.Resources.szukajDev_normal;
            this.nToolStripButtonSearchDevices.ImageOver = global::Quasaren.QuasarenPlayer.Properties.Resources.szukajDev_over;
            this.nToolStripButtonSearchDevices.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.nToolStripButtonSearchDevices.ImageTransparentColor = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.Transparent;
            this.nToolStripButtonSearchDevices.Name = "nToolStripButtonSearchDevices";
            this.nToolStripButtonSearchDevices.Size = new System.Drawing.Size(25, 25);
            this.nToolStripButtonSearchDevices.Click += new System.EventHandler(this.nToolStripButtonSearchDevices_Click);
            // 
            // contextMenuAddDevice
            // 
            this.contextMenuAddDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nToolStripMenuItemIP});
            this.contextMenuAddDevice.Name = "contextMenuStripAddDevice";
            this.contextMenuAddDevice.Size = new System.Drawing.Size(85, 26);
            // 
            // nToolStripMenuItemIP
            // 
            this.nToolStripMenuItemIP.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItemIP.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItemIP.BorderAngle = 110F;
            this.nToolStripMenuItemIP.Name = "nToolStripMenuItemIP";
            this.nToolStripMenuItemIP.OffAngle = 110F;
            this.nToolStripMenuItemIP.OffAngleFont = 90F;
            this.nToolStripMenuItemIP.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItemIP.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemIP.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItemIP.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItemIP.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemIP.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItemIP.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemIP.OffSecondColorFont = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.Silver;
            this.nToolStripMenuItemIP.OnAngle = 110F;
            this.nToolStripMenuItemIP.OnAngleFont = 90F;
            this.nToolStripMenuItemIP.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemIP.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemIP.OnSecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(149)))), ((int)(((byte)(43)))));
            this.nToolStripMenuItemIP.OnSecondColorFont = Quasaren.Forms.NBase_GUI.CalsavexPalette.BasePalette.LightGray;
            stringFormat1.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat1.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat1.Trimming = System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItemIP.SF = stringFormat1;
            this.nToolStripMenuItemIP.Size = new System.Drawing.Size(84, 22);
            this.nToolStripMenuItemIP.StaryImagePositionX = 5;
            this.nToolStripMenuItemIP.StaryShutCatPositionX = 120;
            this.nToolStripMenuItemIP.StaryTextPositionX = 25;
            this.nToolStripMenuItemIP.Text = "IP";
            this.nToolStripMenuItemIP.TextOff = "IP";
            this.nToolStripMenuItemIP.TextOn = "IP";
            this.nToolStripMenuItemIP.Click += new System.EventHandler(this.nToolStripMenuItemIP_Click);
            // 
            // ctrlDeviceList1
            // 
            this.ctrlDeviceList1.AllowDrop = true;
            this.ctrlDeviceList1.AutoScroll = true;
            this.ctrlDeviceList1.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ctrlDeviceList1.Devices = null;
            this.ctrlDeviceList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDeviceList1.Location = new System.Drawing.Point(0, 0);
            this.ctrlDeviceList1.Name = "ctrlDeviceList1";
            this.ctrlDeviceList1.SelectedObject = ((Quasaren.Common.Base.QuasarenObject)(null));
            this.ctrlDeviceList1.Size = new System.Drawing.Size(553, 460);
            this.ctrlDeviceList1.TabIndex = 0;
            this.ctrlDeviceList1.CameraSelected += new System.EventHandler<Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid.TreeGridNodeCameraEventArgs>(this.ctrlDeviceList1_CameraSelected);
            this.ctrlDeviceList1.DeviceSelected += new System.EventHandler<Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid.TreeGridNodeDeviceEventArgs>(this.ctrlDeviceList1_DeviceSelected);
            // 
            // FormDeviceListInServer
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(553, 460);
            this.DefaultSize = new System.Drawing.Size(569, 496);
            this.Controls.Add(this.ctrlDeviceList1);
            this.Controls.Add(this.nToolStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDeviceListInServer";
            this.TabText = "Devices";
            this.Text = "Devices";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDeviceListInServer_FormClosing);
            this.nToolStrip1.ResumeLayout(false);
            this.nToolStrip1.PerformLayout();
            this.contextMenuAddDevice.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Quasaren.QuasarenPlayer.Controls.CtrlDeviceListInServer ctrlDeviceList1;
        private Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStrip nToolStrip1;
        private Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton nToolStripButtonAddDevice;
        private Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton nToolStripButtonRemoveDevice;
        private Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton nToolStripButtonSearchDevices;
        private Quasaren.Forms.NBase_GUI.Controls.Menu.NContextMenu contextMenuAddDevice;
        private Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem nToolStripMenuItemIP;
    }
}
