using Quasaren.Common.Interfaces;
using Quasaren.ServerUI.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime;
using System.Threading;
using System.Windows.Forms;

namespace Quasaren.ServerUI
{
    public partial class FormServer : Form,  IState
    {
		/// <summary>
		/// Creates every control with layout suspended; setup continues in InitializeComponentPart2
		/// through Part5.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormServer));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat2 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat3 = new System.Drawing.StringFormat();
            panel1 = new System.Windows.Forms.Panel();
            nToolStrip1 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStrip();
            nToolStripButtonVideo = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            nToolStripButtonVideo_2 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            nToolStripButtonVideo_3 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            nToolStripButtonVideo_4 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            nToolStripButtonVideo_5 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            nToolStripButtonVideo_6 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            nToolStripButtonPlayer = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            nToolStripButtonPTZ = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            nToolStripButtonDevices = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            nToolStripButtonLogs = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            nToolStripButtonSettings = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            nToolStripButtonUsers = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            nToolStripButtonSchedule = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripButton();
            toolStripPanicHost1 = new Quasaren.Forms.Panic.ToolStripPanicHost();
            panelLogo = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            panelDateTime = new System.Windows.Forms.Panel();
            panelIcoDate = new System.Windows.Forms.Panel();
            label_date = new System.Windows.Forms.Label();
            panelIcoClock = new System.Windows.Forms.Panel();
            label_time = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            CustomLogo = new System.Windows.Forms.PictureBox();
            label_uregisteredVersion = new System.Windows.Forms.Label();
            imageList = new System.Windows.Forms.ImageList(components);
            timer1 = new System.Windows.Forms.Timer(components);
            dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            mainMenu = new Quasaren.Forms.NBase_GUI.Controls.Menu.NMenuStrip();
            menuItemFile = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            saveConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            nToolStripSeparator4 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripSeparator();
            nToolStripMenuItemSave = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItemLoad = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemClose = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemCloseAll = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemCloseAllButThisOne = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_login = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItem_Logout = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            changePasswordMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            nToolStripMenuItemExportDevAsXML = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItemImportDevFromXML = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemView = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemLockLayout = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemLoadLayout = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemSaveLayout = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItem6 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripSeparator();
            menuItemPropertyWindow = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemDevices = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemStreamsGroups = new System.Windows.Forms.ToolStripMenuItem();
            formPtzControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            nToolStripMenuItemVideo2 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItemVideo3 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItemVideo4 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItemVideo5 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItemVideo6 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            toolStripMenuItem_video3 = new System.Windows.Forms.ToolStripMenuItem();
            nToolStripMenuItemVideo1x1 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            imageEventWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            nToolStripMenuItem_controller = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemTreeUserManager = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemPlayerNavigator2 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_recorder = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_form_ptz_control = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            scheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuItem_users = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemEventList = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemCurrentEventList = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_network = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_network_properties = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripSeparator3 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripSeparator();
            menuItemToolBar = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItemDIO = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_maps_viewer = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem1 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            addressIPToolStripMenuItem = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemUserManager = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemCameraList = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemClients = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemVideoD3D = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemVideo = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemEventsConfirmation = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemAccessRigths = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            nToolStripMenuItem_form_pos_control = new System.Windows.Forms.ToolStripMenuItem();
            recordingsInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTools = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemDockingMdi = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemDockingSdi = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemDockingWindow = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemShowDocumentIcon = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemSystemMdi = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItem5 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripSeparator();
            nToolStripMenuItem_AviBackup = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            recordsExportToolStripMenuItem = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_ExportToAvi = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            exportToDatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            nToolStripMenuItem_checkSystem = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_WaterMark = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_saveConfiguration = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripDiag = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_maps_editor = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            configurationBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            nToolStripMenuItem_Editros = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_EditorsMap = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_Editors_VideoDivision = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            wizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            screenshotsViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            nToolStripMenuItem_configuration = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            serversConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            nToolStripMenuItem_recorder2 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            applicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            firewallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            inputOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            posToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuItemHelp = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripMenuItem_Update = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            menuItemAbout = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            licensesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            commandToolStripMenuItem = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            setDClientToolStripMenuItem = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            nToolStripSeparator1 = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripSeparator();
            nToolStripMenuItem_mwTest = new Quasaren.Forms.NBase_GUI.Controls.Menu.NToolStripMenuItem();
            timerLicenses = new System.Windows.Forms.Timer(components);
            panel3 = new System.Windows.Forms.Panel();
            panel4 = new System.Windows.Forms.Panel();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            panel1.SuspendLayout();
            nToolStrip1.SuspendLayout();
            panelLogo.SuspendLayout();
            panelDateTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CustomLogo).BeginInit();
            mainMenu.SuspendLayout();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(nToolStrip1);
            panel1.Controls.Add(panelLogo);
            panel1.Controls.Add(CustomLogo);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 29);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1319, 52);
            panel1.TabIndex = 11;
            // 
            // nToolStrip1
            // 
            nToolStrip1.AutoSize = false;
            nToolStrip1.BackColor = System.Drawing.Color.Transparent;
            nToolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            nToolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            nToolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            nToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{
            nToolStripButtonVideo,
            nToolStripButtonVideo_2,
            nToolStripButtonVideo_3,
            nToolStripButtonVideo_4,
            nToolStripButtonVideo_5,
            nToolStripButtonVideo_6,
            nToolStripButtonPlayer,
            nToolStripButtonPTZ,
            nToolStripButtonDevices,
            nToolStripButtonLogs,
            nToolStripButtonSettings,
            nToolStripButtonUsers,
            nToolStripButtonSchedule,
            toolStripPanicHost1});
            nToolStrip1.Location = new System.Drawing.Point(0, 0);
            nToolStrip1.Name = "nToolStrip1";
            nToolStrip1.Padding = new System.Windows.Forms.Padding(0);
            nToolStrip1.Size = new System.Drawing.Size(874, 52);
            nToolStrip1.TabIndex = 13;
            nToolStrip1.Text = "nToolStrip1";
            // 
            // nToolStripButtonVideo
            // 
            nToolStripButtonVideo.AutoSize = false;
            nToolStripButtonVideo.CheckOnClick = true;
            nToolStripButtonVideo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            nToolStripButtonVideo.ImageActive = null;
            nToolStripButtonVideo.ImageDisabled = null;
            nToolStripButtonVideo.ImageNormal = null;
            nToolStripButtonVideo.ImageOver = null;
            nToolStripButtonVideo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonVideo.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonVideo.Name = "nToolStripButtonVideo";
            nToolStripButtonVideo.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonVideo.Text = "Video 1";
            nToolStripButtonVideo.Click += new System.EventHandler(nToolStripButtonVideo_Click);
            // 
            // nToolStripButtonVideo_2
            // 
            nToolStripButtonVideo_2.AutoSize = false;
            nToolStripButtonVideo_2.CheckOnClick = true;
            nToolStripButtonVideo_2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            nToolStripButtonVideo_2.ImageActive = null;
            nToolStripButtonVideo_2.ImageDisabled = null;
            nToolStripButtonVideo_2.ImageNormal = null;
            nToolStripButtonVideo_2.ImageOver = null;
            nToolStripButtonVideo_2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonVideo_2.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonVideo_2.Name = "nToolStripButtonVideo_2";
            nToolStripButtonVideo_2.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonVideo_2.Text = "Video 2";
            nToolStripButtonVideo_2.Click += new System.EventHandler(nToolStripButton1_Click);
            // 
            // nToolStripButtonVideo_3
            // 
            nToolStripButtonVideo_3.AutoSize = false;
            nToolStripButtonVideo_3.CheckOnClick = true;
            nToolStripButtonVideo_3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            nToolStripButtonVideo_3.ImageActive = null;
            nToolStripButtonVideo_3.ImageDisabled = null;
            nToolStripButtonVideo_3.ImageNormal = null;
            nToolStripButtonVideo_3.ImageOver = null;
            nToolStripButtonVideo_3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonVideo_3.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonVideo_3.Name = "nToolStripButtonVideo_3";
            nToolStripButtonVideo_3.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonVideo_3.Text = "Video 3";
            nToolStripButtonVideo_3.Click += new System.EventHandler(nToolStripButtonVideo_3_Click);
            // 
            // nToolStripButtonVideo_4    
            // 
            nToolStripButtonVideo_4.AutoSize = false;
            nToolStripButtonVideo_4.CheckOnClick = true;
            nToolStripButtonVideo_4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            nToolStripButtonVideo_4.ImageActive = null;
            nToolStripButtonVideo_4.ImageDisabled = null;
            nToolStripButtonVideo_4.ImageNormal = null;
            nToolStripButtonVideo_4.ImageOver = null;
            nToolStripButtonVideo_4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonVideo_4.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonVideo_4.Name = "nToolStripButtonVideo_4";
            nToolStripButtonVideo_4.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonVideo_4.Text = "Video 4";
            nToolStripButtonVideo_4.Click += new System.EventHandler(nToolStripButtonVideo_4_Click);
            // 
            // nToolStripButtonVideo_5
            // 
            nToolStripButtonVideo_5.AutoSize = false;
            nToolStripButtonVideo_5.CheckOnClick = true;
            nToolStripButtonVideo_5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            nToolStripButtonVideo_5.ImageActive = null;
            nToolStripButtonVideo_5.ImageDisabled = null;
            nToolStripButtonVideo_5.ImageNormal = null;
            nToolStripButtonVideo_5.ImageOver = null;
            nToolStripButtonVideo_5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonVideo_5.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonVideo_5.Name = "nToolStripButtonVideo_5";
            nToolStripButtonVideo_5.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonVideo_5.Text = "Video 5";
            nToolStripButtonVideo_5.Click += new System.EventHandler(nToolStripButtonVideo_5_Click);
            // 
            // nToolStripButtonVideo_6
            // 
            nToolStripButtonVideo_6.AutoSize = false;
            nToolStripButtonVideo_6.CheckOnClick = true;
            nToolStripButtonVideo_6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            nToolStripButtonVideo_6.ImageActive = null;
            nToolStripButtonVideo_6.ImageDisabled = null;
            nToolStripButtonVideo_6.ImageNormal = null;
            nToolStripButtonVideo_6.ImageOver = null;
            nToolStripButtonVideo_6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonVideo_6.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonVideo_6.Name = "nToolStripButtonVideo_6";
            nToolStripButtonVideo_6.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonVideo_6.Text = "Video 6";
            nToolStripButtonVideo_6.Click += new System.EventHandler(nToolStripButtonVideo_6_Click);
            // 
            // nToolStripButtonPlayer
            // 
            nToolStripButtonPlayer.AutoSize = false;
            nToolStripButtonPlayer.CheckOnClick = true;
            nToolStripButtonPlayer.ImageActive = null;
            nToolStripButtonPlayer.ImageDisabled = null;
            nToolStripButtonPlayer.ImageNormal = null;
            nToolStripButtonPlayer.ImageOver = null;
            nToolStripButtonPlayer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonPlayer.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonPlayer.Name = "nToolStripButtonPlayer";
            nToolStripButtonPlayer.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonPlayer.Text = "Player";
            nToolStripButtonPlayer.ToolTipText = "Player";
            nToolStripButtonPlayer.Click += new System.EventHandler(nToolStripButtonPlayer_Click);
            // 
            // nToolStripButtonPTZ
            // 
            nToolStripButtonPTZ.AutoSize = false;
            nToolStripButtonPTZ.CheckOnClick = true;
            nToolStripButtonPTZ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            nToolStripButtonPTZ.ImageActive = null;
            nToolStripButtonPTZ.ImageDisabled = null;
            nToolStripButtonPTZ.ImageNormal = null;
            nToolStripButtonPTZ.ImageOver = null;
            nToolStripButtonPTZ.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonPTZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonPTZ.Name = "nToolStripButtonPTZ";
            nToolStripButtonPTZ.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonPTZ.Text = "PTZ";
            nToolStripButtonPTZ.ToolTipText = "PTZ";
            nToolStripButtonPTZ.Click += new System.EventHandler(nToolStripButtonPTZ_Click);
            // 
            // nToolStripButtonDevices
            // 
            nToolStripButtonDevices.AutoSize = false;
            nToolStripButtonDevices.CheckOnClick = true;
            nToolStripButtonDevices.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            nToolStripButtonDevices.ImageActive = null;
            nToolStripButtonDevices.ImageDisabled = null;
            nToolStripButtonDevices.ImageNormal = null;
            nToolStripButtonDevices.ImageOver = null;
            nToolStripButtonDevices.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonDevices.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonDevices.Name = "nToolStripButtonDevices";
            nToolStripButtonDevices.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonDevices.Text = "Devices";
            nToolStripButtonDevices.ToolTipText = "Devices";
            nToolStripButtonDevices.Click += new System.EventHandler(nToolStripButtonDevices_Click);
            // 
            // nToolStripButtonLogs
            // 
            nToolStripButtonLogs.AutoSize = false;
            nToolStripButtonLogs.CheckOnClick = true;
            nToolStripButtonLogs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            nToolStripButtonLogs.ImageActive = null;
            nToolStripButtonLogs.ImageDisabled = null;
            nToolStripButtonLogs.ImageNormal = null;
            nToolStripButtonLogs.ImageOver = null;
            nToolStripButtonLogs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonLogs.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonLogs.Name = "nToolStripButtonLogs";
            nToolStripButtonLogs.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonLogs.Text = "Logs";
            nToolStripButtonLogs.ToolTipText = "Logs";
            nToolStripButtonLogs.Click += new System.EventHandler(nToolStripButtonLogs_Click);
            // 
            // nToolStripButtonSettings
            // 
            nToolStripButtonSettings.AutoSize = false;
            nToolStripButtonSettings.CheckOnClick = true;
            nToolStripButtonSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            nToolStripButtonSettings.ImageActive = null;
            nToolStripButtonSettings.ImageDisabled = null;
            nToolStripButtonSettings.ImageNormal = null;
            nToolStripButtonSettings.ImageOver = null;
            nToolStripButtonSettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonSettings.Name = "nToolStripButtonSettings";
            nToolStripButtonSettings.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonSettings.Text = "Configuration";
            nToolStripButtonSettings.ToolTipText = "Configuration";
            nToolStripButtonSettings.Click += new System.EventHandler(nToolStripButtonSettings_Click);
            // 
            // nToolStripButtonUsers
            // 
            nToolStripButtonUsers.AutoSize = false;
            nToolStripButtonUsers.CheckOnClick = true;
            nToolStripButtonUsers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            nToolStripButtonUsers.Image = Quasaren.ServerUI.Properties.Resources.users_normal;
            nToolStripButtonUsers.ImageActive = Quasaren.ServerUI.Properties.Resources.users_on;
            nToolStripButtonUsers.ImageDisabled = Quasaren.ServerUI.Properties.Resources.users_unactive;
            nToolStripButtonUsers.ImageNormal = Quasaren.ServerUI.Properties.Resources.users_normal;
            nToolStripButtonUsers.ImageOver = Quasaren.ServerUI.Properties.Resources.users_over;
            nToolStripButtonUsers.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonUsers.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonUsers.Name = "nToolStripButtonUsers";
            nToolStripButtonUsers.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonUsers.Text = "nToolStripButton7";
            nToolStripButtonUsers.Visible = false;
            // 
            // nToolStripButtonSchedule
            // 
            nToolStripButtonSchedule.AutoSize = false;
            nToolStripButtonSchedule.CheckOnClick = true;
            nToolStripButtonSchedule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            nToolStripButtonSchedule.Image = Quasaren.ServerUI.Properties.Resources.harmonogram_normal;
            nToolStripButtonSchedule.ImageActive = Quasaren.ServerUI.Properties.Resources.harmonogram_on;
            nToolStripButtonSchedule.ImageDisabled = Quasaren.ServerUI.Properties.Resources.harmonogram_unactive;
            nToolStripButtonSchedule.ImageNormal = Quasaren.ServerUI.Properties.Resources.harmonogram_normal;
            nToolStripButtonSchedule.ImageOver = Quasaren.ServerUI.Properties.Resources.harmonogram_over;
            nToolStripButtonSchedule.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            nToolStripButtonSchedule.ImageTransparentColor = System.Drawing.Color.Magenta;
            nToolStripButtonSchedule.Name = "nToolStripButtonSchedule";
            nToolStripButtonSchedule.Size = new System.Drawing.Size(40, 40);
            nToolStripButtonSchedule.Text = "nToolStripButton2";
            nToolStripButtonSchedule.Visible = false;
            // 
            // toolStripPanicHost1
            // 
            toolStripPanicHost1.AutoSize = false;
            toolStripPanicHost1.BackColor = System.Drawing.Color.Transparent;
            toolStripPanicHost1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            toolStripPanicHost1.ForeColor = System.Drawing.Color.White;
            toolStripPanicHost1.Name = "toolStripPanicHost1";
            toolStripPanicHost1.Padding = new System.Windows.Forms.Padding(2);
            toolStripPanicHost1.Size = new System.Drawing.Size(210, 40);
            toolStripPanicHost1.Text = "toolStripPanicHost1";
            // 
            // panelLogo
            // 
            panelLogo.BackColor = System.Drawing.Color.Transparent;
            panelLogo.BackgroundImage = (System.Drawing.Image)resources.GetObject("panelLogo.BackgroundImage");
            panelLogo.Controls.Add(panel2);
            panelLogo.Controls.Add(panelDateTime);
            panelLogo.Controls.Add(pictureBox1);
            panelLogo.Dock = System.Windows.Forms.DockStyle.Right;
            panelLogo.Location = new System.Drawing.Point(874, 0);
            panelLogo.Name = "panelLogo";
            panelLogo.Size = new System.Drawing.Size(445, 52);
            panelLogo.TabIndex = 17;
            // 
            // panel2
            // 
            panel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            panel2.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            panel2.Location = new System.Drawing.Point(281, 8);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1, 38);
            panel2.TabIndex = 18;
            // 
            // panelDateTime
            // 
            panelDateTime.Controls.Add(panelIcoDate);
            panelDateTime.Controls.Add(label_date);
            panelDateTime.Controls.Add(panelIcoClock);
            panelDateTime.Controls.Add(label_time);
            panelDateTime.Location = new System.Drawing.Point(32, 0);
            panelDateTime.Name = "panelDateTime";
            panelDateTime.Size = new System.Drawing.Size(228, 52);
            panelDateTime.TabIndex = 17;
            panelDateTime.Visible = false;
            // 
            // panelIcoDate
            // 
            panelIcoDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            panelIcoDate.BackgroundImage = Quasaren.ServerUI.Properties.Resources.calendar_white_ico;
            panelIcoDate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            panelIcoDate.Location = new System.Drawing.Point(45, 0);
            panelIcoDate.Name = "panelIcoDate";
            panelIcoDate.Size = new System.Drawing.Size(16, 52);
            panelIcoDate.TabIndex = 19;
            // 
            // label_date
            // 
            label_date.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            label_date.AutoSize = true;
            label_date.BackColor = System.Drawing.Color.Transparent;
            label_date.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            label_date.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
            label_date.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label_date.Location = new System.Drawing.Point(67, 18);
            label_date.Name = "label_date";
            label_date.Size = new System.Drawing.Size(69, 13);
            label_date.TabIndex = 16;
            label_date.Tag = "";
            label_date.Text = "08.05.2023";
            label_date.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelIcoClock
            // 
            panelIcoClock.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            panelIcoClock.BackgroundImage = Quasaren.ServerUI.Properties.Resources.clock_white_ico;
            panelIcoClock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            panelIcoClock.Location = new System.Drawing.Point(148, 0);
            panelIcoClock.Name = "panelIcoClock";
            panelIcoClock.Size = new System.Drawing.Size(16, 52);
            panelIcoClock.TabIndex = 18;
            // 
            // label_time
            // 
            label_time.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            label_time.AutoSize = true;
            label_time.BackColor = System.Drawing.Color.Transparent;
            label_time.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            label_time.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
            label_time.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label_time.Location = new System.Drawing.Point(170, 18);
            label_time.Name = "label_time";
            label_time.Size = new System.Drawing.Size(55, 13);
            label_time.TabIndex = 16;
            label_time.Tag = "";
            label_time.Text = "14:34:06";
            label_time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            pictureBox1.BackColor = System.Drawing.Color.Transparent;
            pictureBox1.BackgroundImage = Properties.Resources.quasaren_logo_start;
            pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            pictureBox1.Location = new System.Drawing.Point(306, 3);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(127, 49);
            pictureBox1.TabIndex = 15;
            pictureBox1.TabStop = false;
            // 
            // CustomLogo
            // 
            CustomLogo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            CustomLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            CustomLogo.Location = new System.Drawing.Point(1043, 5);
            CustomLogo.Name = "CustomLogo";
            CustomLogo.Size = new System.Drawing.Size(140, 29);
            CustomLogo.TabIndex = 18;
            CustomLogo.TabStop = false;
            CustomLogo.Visible = false;
            // 
            // label_uregisteredVersion
            // 
            label_uregisteredVersion.AutoSize = true;
            label_uregisteredVersion.BackColor = System.Drawing.SystemColors.Highlight;
            label_uregisteredVersion.Cursor = System.Windows.Forms.Cursors.Hand;
            label_uregisteredVersion.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label_uregisteredVersion.ForeColor = System.Drawing.Color.White;
            label_uregisteredVersion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label_uregisteredVersion.Location = new System.Drawing.Point(5, 5);
            label_uregisteredVersion.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            label_uregisteredVersion.Name = "label_uregisteredVersion";
            label_uregisteredVersion.Padding = new System.Windows.Forms.Padding(25, 2, 15, 2);
            label_uregisteredVersion.Size = new System.Drawing.Size(177, 17);
            label_uregisteredVersion.TabIndex = 17;
            label_uregisteredVersion.Text = "UNREGISTERED VERSION";
            label_uregisteredVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label_uregisteredVersion.Visible = false;
            label_uregisteredVersion.Click += new System.EventHandler(this.label_uregisteredVersion_Click);
            label_uregisteredVersion.MouseEnter += new System.EventHandler(this.label_uregisteredVersion_MouseEnter);
            label_uregisteredVersion.MouseLeave += new System.EventHandler(this.label_uregisteredVersion_MouseLeave);
            // 
            // imageList
            // 
            imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, "");
            imageList.Images.SetKeyName(1, "");
            imageList.Images.SetKeyName(2, "");
            imageList.Images.SetKeyName(3, "");
            imageList.Images.SetKeyName(4, "");
            imageList.Images.SetKeyName(5, "");
            imageList.Images.SetKeyName(6, "");
            imageList.Images.SetKeyName(7, "");
            imageList.Images.SetKeyName(8, "");
            // 
            // timer1
            // 
            timer1.Enabled = true;
            timer1.Interval = 1000;
            timer1.Tick += new System.EventHandler(timer1_Tick);
            // 
            // dockPanel
            // 
            dockPanel.ActiveAutoHideContent = null;
            dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            dockPanel.DockBackColor = System.Drawing.SystemColors.Control;
            dockPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dockPanel.Location = new System.Drawing.Point(0, 81);
            dockPanel.Name = "dockPanel";
            dockPanel.Size = new System.Drawing.Size(1319, 452);
            dockPanelGradient.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin.DockStripGradient = dockPanelGradient;
            tabGradient.EndColor = System.Drawing.SystemColors.Control;
            tabGradient.StartColor = System.Drawing.SystemColors.Control;
            tabGradient.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin.TabGradient = tabGradient;
            dockPanelSkin.AutoHideStripSkin = autoHideStripSkin;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin.DocumentGradient = dockPaneStripGradient;
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            tabGradient7.StartColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin.ToolWindowGradient = dockPaneStripToolWindowGradient;
            dockPanelSkin.DockPaneStripSkin = dockPaneStripSkin;
            dockPanel.Skin = dockPanelSkin;
            dockPanel.TabIndex = 14;
            // 
            // mainMenu
            // 
            mainMenu.AllowMerge = false;
            mainMenu.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            mainMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            mainMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{
            menuItemFile,
            menuItemView,
            menuItemTools,
            nToolStripMenuItem_configuration,
            menuItemHelp,
            commandToolStripMenuItem});
            mainMenu.Location = new System.Drawing.Point(0, 0);
            mainMenu.Name = "mainMenu";
            mainMenu.Size = new System.Drawing.Size(1319, 29);
            mainMenu.TabIndex = 11;
            // 
            // menuItemFile
            // 
            menuItemFile.Border1 = System.Drawing.Color.Black;
            menuItemFile.Border2 = System.Drawing.Color.White;
            menuItemFile.BorderAngle = 110F;
            menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]{
            saveConfigurationToolStripMenuItem,
            nToolStripSeparator4,
            nToolStripMenuItemSave,
            nToolStripMenuItemLoad,
            menuItemClose,
            menuItemCloseAll,
            menuItemCloseAllButThisOne,
            nToolStripMenuItem_login,
            changePasswordMenuItem,
            menuItem_Logout,
            nToolStripMenuItemExportDevAsXML,
            nToolStripMenuItemImportDevFromXML});
            menuItemFile.Name = "menuItemFile";
            menuItemFile.OffAngle = 110F;
            menuItemFile.OffAngleFont = 90F;
            menuItemFile.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            menuItemFile.OffEnabledSecondColorFont = System.Drawing.Color.White;
            menuItemFile.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            menuItemFile.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            menuItemFile.OffFirstColor = System.Drawing.Color.Black;
            menuItemFile.OffFirstColorFont = System.Drawing.Color.Gray;
            menuItemFile.OffSecondColor = System.Drawing.Color.Black;
            menuItemFile.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            menuItemFile.OnAngle = 110F;
            menuItemFile.OnAngleFont = 90F;
            menuItemFile.OnFirstColor = System.Drawing.Color.Black;
            menuItemFile.OnFirstColorFont = System.Drawing.Color.White;
            menuItemFile.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            menuItemFile.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            menuItemFile.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            stringFormat.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat.Trimming = System.Drawing.StringTrimming.Character;
            menuItemFile.SF = stringFormat;
            menuItemFile.ShowShortcutKeys = false;
            menuItemFile.Size = new System.Drawing.Size(37, 25);
            menuItemFile.StaryImagePositionX = 5;
            menuItemFile.StaryShutCatPositionX = 120;
            menuItemFile.StaryTextPositionX = 5;
            menuItemFile.Text = "File";
            menuItemFile.TextOff = "File";
            menuItemFile.TextOn = "File";
            // 
            // saveConfigurationToolStripMenuItem
            // 
            saveConfigurationToolStripMenuItem.Name = "saveConfigurationToolStripMenuItem";
            saveConfigurationToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            saveConfigurationToolStripMenuItem.Text = "Save configuration";
            saveConfigurationToolStripMenuItem.Click += new System.EventHandler(saveConfigurationToolStripMenuItem_Click);
            // 
            // nToolStripSeparator4
            // 
            nToolStripSeparator4.BackColor = System.Drawing.Color.Black;
            nToolStripSeparator4.ForeColor = System.Drawing.Color.Orange;
            nToolStripSeparator4.Name = "nToolStripSeparator4";
            nToolStripSeparator4.Size = new System.Drawing.Size(206, 6);
            nToolStripSeparator4.Visible = false;
            // 
            // nToolStripMenuItemSave
            // 
            nToolStripMenuItemSave.Border1 = System.Drawing.Color.Black;
            nToolStripMenuItemSave.Border2 = System.Drawing.Color.White;
            nToolStripMenuItemSave.BorderAngle = 110F;
            nToolStripMenuItemSave.Name = "nToolStripMenuItemSave";
            nToolStripMenuItemSave.OffAngle = 110F;
            nToolStripMenuItemSave.OffAngleFont = 90F;
            nToolStripMenuItemSave.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            nToolStripMenuItemSave.OffEnabledSecondColorFont = System.Drawing.Color.White;
            nToolStripMenuItemSave.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            nToolStripMenuItemSave.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            nToolStripMenuItemSave.OffFirstColor = System.Drawing.Color.Black;
            nToolStripMenuItemSave.OffFirstColorFont = System.Drawing.Color.Gray;
            nToolStripMenuItemSave.OffSecondColor = System.Drawing.Color.Black;
            nToolStripMenuItemSave.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            nToolStripMenuItemSave.OnAngle = 110F;
            nToolStripMenuItemSave.OnAngleFont = 90F;
            nToolStripMenuItemSave.OnFirstColor = System.Drawing.Color.Black;
            nToolStripMenuItemSave.OnFirstColorFont = System.Drawing.Color.White;
            nToolStripMenuItemSave.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            nToolStripMenuItemSave.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat2.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat2.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat2.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat2.Trimming = System.Drawing.StringTrimming.Character;
            nToolStripMenuItemSave.SF = stringFormat2;
            nToolStripMenuItemSave.ShowShortcutKeys = false;
            nToolStripMenuItemSave.Size = new System.Drawing.Size(209, 22);
            nToolStripMenuItemSave.StaryImagePositionX = 5;
            nToolStripMenuItemSave.StaryShutCatPositionX = 120;
            nToolStripMenuItemSave.StaryTextPositionX = 25;
            nToolStripMenuItemSave.Text = "Save";
            nToolStripMenuItemSave.TextOff = "Save";
            nToolStripMenuItemSave.TextOn = "Save";
            nToolStripMenuItemSave.Visible = false;
            nToolStripMenuItemSave.Click += new System.EventHandler(nToolStripMenuItemSave_Click);
            // 
            // nToolStripMenuItemLoad
            // 
            nToolStripMenuItemLoad.Border1 = System.Drawing.Color.Black;
            nToolStripMenuItemLoad.Border2 = System.Drawing.Color.White;
            nToolStripMenuItemLoad.BorderAngle = 110F;
            nToolStripMenuItemLoad.Name = "nToolStripMenuItemLoad";
            nToolStripMenuItemLoad.OffAngle = 110F;
            nToolStripMenuItemLoad.OffAngleFont = 90F;
            nToolStripMenuItemLoad.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            nToolStripMenuItemLoad.OffEnabledSecondColorFont = System.Drawing.Color.White;
            nToolStripMenuItemLoad.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            nToolStripMenuItemLoad.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            nToolStripMenuItemLoad.OffFirstColor = System.Drawing.Color.Black;
            nToolStripMenuItemLoad.OffFirstColorFont = System.Drawing.Color.Gray;
            nToolStripMenuItemLoad.OffSecondColor = System.Drawing.Color.Black;
            nToolStripMenuItemLoad.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            nToolStripMenuItemLoad.OnAngle = 110F;
            nToolStripMenuItemLoad.OnAngleFont = 90F;
            nToolStripMenuItemLoad.OnFirstColor = System.Drawing.Color.Black;
            nToolStripMenuItemLoad.OnFirstColorFont = System.Drawing.Color.White;
            nToolStripMenuItemLoad.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            nToolStripMenuItemLoad.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat3.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat3.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat3.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat3.Trimming = System.Drawing.StringTrimming.Character;
            nToolStripMenuItemLoad.SF = stringFormat3;
            nToolStripMenuItemLoad.ShowShortcutKeys = false;
            nToolStripMenuItemLoad.Size = new System.Drawing.Size(209, 22);
            nToolStripMenuItemLoad.StaryImagePositionX = 5;
            nToolStripMenuItemLoad.StaryShutCatPositionX = 120;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();    
            InitializeComponentPart5();
        }
	}
}
