using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasaren.Common.Base;
using Quasaren.Common.Enums;
using Quasaren.Common.Static;
using Quasaren.Codecs;

using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI;
using Quasaren.Controller.Common.Commands;
using Quasaren.Forms;
using Quasaren.ServerUI.Forms;

using WeifenLuo.WinFormsUI.Docking;

using Quasaren.Devices;
using Quasaren.Common;




using System.Drawing.Imaging;
using System.IO;
using Quasaren.VssCommon;
using System.Threading;
using NBase = Quasaren.Forms.NBase_GUI;
using System.Windows.Forms.VisualStyles;

namespace Quasaren.ServerUI
{
    public partial class FormServer : Form, Quasaren.Common.Interfaces.IState
    {
        private bool bFormIOVisible;


        #region Methods

        private const int WM_NCLBUTTONDOWN = 161;

        #endregion

        private DeserializeDockContent m_deserializeDockContent;
        public bool evaluationOrDemoExpired;

        private AvDecoder avDecoder = new AvDecoder();
        private System.Windows.Forms.Timer sleeperTimer = new System.Windows.Forms.Timer();
        private bool sleeperFormNotClosed;

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.ImageList imageList;
        private NBase.Controls.Menu.NToolStrip nToolStrip1;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonDevices;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonSchedule;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonLogs;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonPlayer;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonVideo;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonVideo_3;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonVideo_4;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonPOS;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonPTZ;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonUsers;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonSettings;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemFile;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemCloseAll;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemCloseAllButThisOne;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_login;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItem_Logout;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemView;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemPropertyWindow;
        private NBase.Controls.Menu.NToolStripMenuItem menuItemDevices;
        private System.Windows.Forms.ToolStripMenuItem formPtzControlToolStripMenuItem;
        private NBase.Controls.Menu.NToolStripMenuItem menuItemTreeUserManager;
        private NBase.Controls.Menu.NToolStripMenuItem menuItemPlayerNavigator2;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_recorder;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_form_ptz_control;
        private System.Windows.Forms.ToolStripMenuItem scheduleToolStripMenuItem;
        private NBase.Controls.Menu.NToolStripMenuItem menuItem_users;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemEventList;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemCurrentEventList;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_network;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_network_properties;
        private NBase.Controls.Menu.NToolStripSeparator nToolStripSeparator3;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemToolBar;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem1;
        protected NBase.Controls.Menu.NToolStripMenuItem addressIPToolStripMenuItem;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemUserManager;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemCameraList;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemClients;
        private NBase.Controls.Menu.NToolStripMenuItem menuItemVideoD3D;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemVideo;
        private NBase.Controls.Menu.NToolStripMenuItem menuItemEventsConfirmation;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemAccessRigths;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemTools;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemLockLayout;
        protected NBase.Controls.Menu.NToolStripSeparator menuItem6;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemDockingMdi;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemDockingSdi;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemDockingWindow;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemSystemMdi;
        protected NBase.Controls.Menu.NToolStripSeparator menuItem5;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemShowDocumentIcon;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_ExportToAvi;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_checkSystem;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_WaterMark;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_saveConfiguration;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripDiag;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemHelp;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemAbout;
        private NBase.Controls.Menu.NToolStripMenuItem commandToolStripMenuItem;
        private NBase.Controls.Menu.NToolStripMenuItem setDClientToolStripMenuItem;
        private NBase.Controls.Menu.NToolStripSeparator nToolStripSeparator1;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_mwTest;
        protected NBase.Controls.Menu.NMenuStrip mainMenu;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItemDIO;
        private NBase.Controls.Menu.NToolStripMenuItem menuItemLoadLayout;
        private NBase.Controls.Menu.NToolStripMenuItem menuItemSaveLayout;
        private System.Windows.Forms.ToolStripMenuItem saveConfigurationToolStripMenuItem;
        protected NBase.Controls.Menu.NToolStripSeparator nToolStripSeparator4;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItemSave;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItemLoad;
        protected NBase.Controls.Menu.NToolStripMenuItem menuItemClose;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_maps_viewer;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_maps_editor;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_Update;
        private System.Windows.Forms.Label label_time;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer timer1;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItemVideo2;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItemVideo3;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItemVideo4;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonVideo_2;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_AviBackup;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_DatBackup;
        private System.Windows.Forms.ToolStripMenuItem configurationBackupToolStripMenuItem;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_Editros;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_EditorsMap;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_Editors_VideoDivision;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serversConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applicationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firewallToolStripMenuItem;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_recorder2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_video3;
        private System.Windows.Forms.ToolStripMenuItem inputOutputToolStripMenuItem;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItemVideo1x1;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_controller;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItem_configuration;
        private Quasaren.Forms.FileDialog.NOpenFileDialog openFileDialogLayout;
        private Quasaren.Forms.FileDialog.NSaveFileDialog saveFileDialogLayout;
        public DockPanel dockPanel;
        public System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem wizardToolStripMenuItem;
        private System.Windows.Forms.Label label_uregisteredVersion;
        private System.Windows.Forms.ToolStripMenuItem posToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nToolStripMenuItem_form_pos_control;
        private NBase.Controls.Menu.NToolStripMenuItem recordsExportToolStripMenuItem;
        private Quasaren.Forms.Panic.ToolStripPanicHost toolStripPanicHost1;
        private System.Windows.Forms.PictureBox CustomLogo;
        private System.Windows.Forms.ToolStripMenuItem recordingsInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem screenshotsViewerToolStripMenuItem;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonVideo_5;
        private NBase.Controls.Menu.NToolStripButton nToolStripButtonVideo_6;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItemVideo5;
        protected NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItemVideo6;
        private System.Windows.Forms.ToolStripMenuItem exportToDatToolStripMenuItem;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItemExportDevAsXML;
        private NBase.Controls.Menu.NToolStripMenuItem nToolStripMenuItemImportDevFromXML;
        private System.Windows.Forms.ToolStripMenuItem menuItemStreamsGroups;
        private System.Windows.Forms.ToolStripMenuItem imageEventWindowMenuItem;
        private System.Windows.Forms.ToolStripMenuItem licensesToolStripMenuItem;
        private System.Windows.Forms.Panel panelLogo;

        public string EvaluationInfo 
        {
            set 
            {
                label_uregisteredVersion.Text = value.ToUpper();

                if (value == "")
                    panel4.Visible = false;
                else
                {
                   panel4.Visible = true;
                }

                if (NotificationColor == Color.Red)
                    NotificationColor = Color.FromArgb(215, 0, 0);
                else
                    NotificationColor = Color.Red;
                SetNotification(NotificationColor);
            }
        }
        private void SetNotification(Color color)
        {
            SetRoundedControl(pictureBox2, 5);
            SetRoundedControl(label_uregisteredVersion, 5);
            label_uregisteredVersion.BackColor = color;
            pictureBox2.BackColor = color;
        }
        private void SetRoundedControl(Control ctrl, int radius)
        {
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.AddArc(0, 0, radius, radius, 180, 90);
            gp.AddArc(ctrl.Width - radius, 0, radius, radius, 270, 90);
            gp.AddArc(ctrl.Width - radius, ctrl.Height - radius, radius, radius, 0, 90);
            gp.AddArc(0, ctrl.Height - radius, radius, radius, 90, 90);
            gp.CloseAllFigures();
            ctrl.Region = new Region(gp);
        }
        public bool EvaluationInfoVisible
        {
            set
            {
                label_uregisteredVersion.Visible = value;
            }
        }

        private string text_savedSuccesfuly = "Configuration saved succesfully";
        private string text_savedFailed = "Error!";

        private Quasaren.Forms.FileDialog.NOpenFileDialog openFileDialogXML = new Quasaren.Forms.FileDialog.NOpenFileDialog();
        private Quasaren.Forms.FileDialog.NSaveFileDialog saveFileDialogXML = new Quasaren.Forms.FileDialog.NSaveFileDialog();

        #region Declare Strings

        private string text_menuItemFile = "File";
        private string text_menuItemNew = "New";
        private string text_menuItemOpen = "Open...";
        private string text_nToolStripMenuItemSave = "Save";
        private string text_nToolStripMenuItemLoad = "Load";
        private string text_menuItemClose = "Close";
        private string text_menuItemCloseAllButThisOne = "Close All But This One";
        private string text_nToolStripMenuItem_login = "Login";
        private string text_menuItemLogout = "Logout";
        private string text_menuItemView = "View";
        private string text_menuItemPropertyWindow = "Property Window";
        private string text_toolStripMenuItem2 = "Devices";
        private string text_menuItemTreeUserManager = "Users";
        private string text_menuItemPlayerNavigator = "Player";
        private string text_nToolStripMenuItem_recorder = "Recorder";
        private string text_nToolStripMenuItem_form_ptz_control = "Ptz Control";
        private string text_menuItemUserRights = "User Rights";
        private string text_menuItemEventList = "Logs";
        private string text_nToolStripMenuItem_network = "Network";
        private string text_nToolStripMenuItem_network_properties = "Serwer properties";
        private string text_menuItemToolBar = "ToolBar";
        private string text_nToolStripMenuItem1 = "Test Forms";
        private string text_addressIPToolStripMenuItem = "AddressIP";
        private string text_menuItemUserManager = "UserManager";
        private string text_menuItemCameraList = "Camera List";
        private string text_menuItemClients = "Clients";
        private string text_menuItemVideoD3D = "Video D3D";
        private string text_menuItemVideo = "Video 1";
        private string text_menuItemVideo2 = "Video 2";
        private string text_menuItemVideo3 = "Video 3";
        private string text_menuItemVideo4 = "Video 4";
        private string text_menuItemDevices = "Devices";
        private string text_menuItemEventsConfirmation = "Events confirmation";
        private string text_menuItemAccessRigths = "AccessRights";
        private string text_menuItemTools = "Tools";
        private string text_menuItemLockLayout = "Lock Layout";
        private string text_menuItemSaveLayout = "Save Layout";
        private string text_menuItemLoadLayout = "Load Layout";
        private string text_menuItemDockingMdi = "Document Style: Docking MDI";
        private string text_menuItemDockingSdi = "Document Style: Docking SDI";
        private string text_menuItemDockingWindow = "Document Style: Docking Window";
        private string text_menuItemSystemMdi = "Document Style: System MDI";
        private string text_menuItemShowDocumentIcon = "Show Document Icon";
        private string text_menuItemWindow = "Window";
        private string text_menuItemHelp = "Help";
        private string text_menuItemAbout = "About QUASAREN...";
        private string text_commandToolStripMenuItem = "Command";
        private string text_setDClientToolStripMenuItem = "SetDClient";
        private string text_nToolStripMenuItem_mwTest = "Test";
        private string text_nToolStripButtonVideo = "Video";
        private string text_nToolStripButtonPlayer = "Player";
        private string text_nToolStripButtonSchedule = "Schedule";
        private string text_nToolStripButtonPTZ = "PTZ Control";
        private string text_nToolStripButtonDevices = "Devices";
        private string text_nToolStripButtonUsers = "Users";
        private string text_nToolStripButtonSettings = "Properties";
        private string text_ToolStripButtonLogs = "Logs";
        private string text_scheduleToolStripMenuItem = "Schedule";
        private string text_nToolStripMenuItem_Configuration = "Configuration";
        private string text_nToolStripMenuItem_ExportToAvi = "Export to Avi";
        private string text_saveConfigurationToolStripMenuItem = "Save configuration";
        private string text_nToolStripMaps = "Maps";
        private string text_nToolStripMapsEditor = "Editor";
        private string text_nToolStripMapsViwer = "Viewer";
        private string text_nToolStripWaterMark = "Water mark";
        private string text_nToolStripMenuItem_AviBackup = "Avi backup";
        private string text_nToolStripMenuItem_Servers_Firewall = "Firewall";
        private string text_mapsEditor = "Maps editor";
        private string text_nToolStripCheckSystem = "Check system";
        private string text_nToolStripDiagnosticWindow = "Diagnostic window";
        private string text_ConfigurationSaved = "Connfiguration saved.";
        private string text_Update = "Update";
        private string text_editors = "Editors";
        private string text_servers = "Servers";
        private string text_videoDivision = "Video division";
        private System.Windows.Forms.Label label_date;
        private System.Windows.Forms.Panel panelDateTime;
        private System.Windows.Forms.Panel panelIcoClock;
        private System.Windows.Forms.Panel panelIcoDate;
        private System.Windows.Forms.Panel panel2;

        public System.Drawing.Color NotificationColor = Color.Red;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Timer timerLicenses;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ToolStripMenuItem changePasswordMenuItem;
        #endregion

        public FormServer() : base()
        {
            MinimumSize = new(1024, 400);
            Globalizator.Globalizator.TranslateStrings(this);

            // Required for Windows Form Designer support
            InitializeComponent();

            //Setting background image
            panel1.BackgroundImage = (Image)(Bitmap)Image.FromFile(PaletteSingleton.LayoutPath + "gradient.png");
            label_uregisteredVersion.BackColor = BasePalette.Transparent;
            if (System.IO.File.Exists(PaletteSingleton.LayoutPath + "custom_logo.png"))
            {
                CustomLogo.Show();
                CustomLogo.Location = new Point(1029, 5);
                CustomLogo.BackColor = BasePalette.Transparent;
                CustomLogo.BackgroundImage = (Image)(Bitmap)Image.FromFile(PaletteSingleton.LayoutPath + "custom_logo.png");
                CustomLogo.InitialImage = (Image)(Bitmap)Image.FromFile(PaletteSingleton.LayoutPath + "custom_logo.png");
            }

            // Form setup
            label_time.BackColor = BasePalette.Transparent;
            nToolStrip1.BackColor = BasePalette.Transparent;
            InitializeToolStrip();

            InitializeControlsColors();
            // Setup ikon in application
            InitializeControlsColorAndIcon();
            SetTextes();

            Globalizator.Globalizator.TranslateControls(this);

            m_deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
            SetDelegates();
            Text += " ";
            ((Quasaren.Root.QuasarenRoot)Root.RootObj).Devices.DeviceAdded += new Quasaren.Common.Base.Events.Device.DeviceEventHandler(DevicesIp_DeviceAdded);
            ((Quasaren.Root.QuasarenRoot)Root.RootObj).Devices.DeviceRemoved += new EventHandler(DevicesIp_DeviceRemoved);
            Root.DockPanelOnTheServer = dockPanel;
            Quasaren.Forms.Root.FormDockPanel = dockPanel;
            Quasaren.Common.Root.ParentForm = this;
            Quasaren.Common.Root.ParentPanel = dockPanel;
            panel1.Visible = Root.BaseQuasarenRoot.UserManager.CurrentGroup.VideoOnOff;
            toolStripPanicHost1.Visible = Root.BaseQuasarenRoot.UserManager.CurrentGroup.Panic;
            nToolStripMenuItem_checkSystem.Visible = Quasaren.Common.Static.Version.TestMode;
            nToolStripMenuItem_saveConfiguration.Visible = Quasaren.Common.Static.Version.TestMode;
            nToolStripDiag.Visible = Quasaren.Common.Static.Version.TestMode || Quasaren.Common.Root.Setup.EnableDiagnosticWindow;
            nToolStripMenuItemDIO.Visible = Quasaren.Common.Static.Version.TestMode;
            nToolStripMenuItem_Editors_VideoDivision.Visible = Quasaren.Common.Static.Version.TestMode;
            nToolStripMenuItem_ExportToAvi.Visible = false;
            nToolStripMenuItemVideo1x1.Visible = Quasaren.Common.Static.Version.TestMode;
            nToolStripMenuItem_recorder2.Visible = !Quasaren.Common.Root.IsClientMode;
            firewallToolStripMenuItem.Visible = !Quasaren.Common.Root.IsClientMode;
            serversConfigurationToolStripMenuItem.Visible = !Quasaren.Common.Root.IsClientMode;
            licensesToolStripMenuItem.Visible = Common.Root.BaseQuasarenRoot.CurrentLogin?.User.IsAdmin ?? false;
            nToolStripMenuItemExportDevAsXML.Visible = Common.Root.BaseQuasarenRoot.CurrentLogin?.User.IsAdmin ?? false;
            nToolStripMenuItemImportDevFromXML.Visible = Common.Root.BaseQuasarenRoot.CurrentLogin?.User.IsAdmin ?? false;
            changePasswordMenuItem.Visible = Common.Root.BaseQuasarenRoot.CurrentLogin?.User.OwnerGroup.CanChangePassword ?? false;
            Quasaren.Forms.Root.SetControllerRef(ControllerType.MD1_controller);
            nToolStripMenuItem_Update.Visible = false;
#if DEBUG
            toolStripMenuItem_video3.Visible = false;
#endif
            if(Root.Controller == null)
                Root.Controller = new Quasaren.Controller.VideoTecDCZ.VideoTecDCZ_controller(Handle);
            Quasaren.Forms.NBase_GUI.Forms.FormHint.DefaultOwner = this;
            Quasaren.Forms.FileDialog.Utils.DisableDeleting = !Quasaren.Common.Root.IsAdminCurrenUser;
            openFileDialogLayout = new Quasaren.Forms.FileDialog.NOpenFileDialog();
            saveFileDialogLayout = new Quasaren.Forms.FileDialog.NSaveFileDialog();
            openFileDialogLayout.DefaultExt = "lay";
            openFileDialogLayout.Filter = "Layouts|*.lay";
            saveFileDialogLayout.DefaultExt = "lay";
            saveFileDialogLayout.Filter = "Layouts|*.lay";

            if (Quasaren.Common.Static.Version.TestMode)
                exportToDatToolStripMenuItem.Visible = true;
            else
                exportToDatToolStripMenuItem.Visible = false;

            bool hideNonAdminControlObjects = Common.Root.BaseQuasarenRoot.UserManager.CurrentGroup.GroupType == GroupType.Administrator;
            
            if (Quasaren.Common.Base.Sleeper.Instance.Enabled && !hideNonAdminControlObjects)
            {
                sleeperTimer.Tick += Sleeper_Tick;
                sleeperTimer.Interval = Quasaren.Common.Base.Sleeper.Instance.TimeoutNextWindow;
                sleeperTimer.Enabled = Quasaren.Common.Base.Sleeper.Instance.Enabled;
            }

            timerLicenses.Tick += TimerLicenses_Tick;

            if (!Quasaren.Common.Root.Setup.AllowMonitorUnActive) 
            {
                Quasaren.Common.Root.KeepMonitorActive(true);
            }

        }
        private void NotificationTimerTick(object sender, EventArgs e)
        {
            if (NotificationColor == Color.Red)
                NotificationColor = Color.DarkRed;
            else
                NotificationColor = Color.Red;
        }
        
        private void TimerLicenses_Tick(object? sender, EventArgs e)
        {
            if (Root.LicenseManager == null)
                return;
            this.EvaluationInfo = Root.LicenseManager.GetDescriptionStatus();
        }
    }
}
