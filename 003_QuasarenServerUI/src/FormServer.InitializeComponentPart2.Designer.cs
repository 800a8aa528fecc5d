using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasaren.Common.Interfaces;

namespace Quasaren.ServerUI
{
    public partial class FormServer : System.Windows.Forms.Form, IState
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormServer));
            System.Drawing.StringFormat stringFormat1 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat2 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat3 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat4 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat5 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat6 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat7 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat8 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat9 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat10 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat11 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat12 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat13 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat14 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat15 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat16 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat17 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat18 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat19 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat20 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat21 = new System.Drawing.StringFormat();
            this.nToolStripMenuItemLoad.StaryTextPositionX = 25;
            this.nToolStripMenuItemLoad.Text = "Load";
            this.nToolStripMenuItemLoad.TextOff = "Load";
            this.nToolStripMenuItemLoad.TextOn = "Load";
            this.nToolStripMenuItemLoad.Visible = false;
            // 
            // menuItemClose
            // 
            this.menuItemClose.Border1 = System.Drawing.Color.Black;
            this.menuItemClose.Border2 = System.Drawing.Color.White;
            this.menuItemClose.BorderAngle = 110F;
            this.menuItemClose.Name = "menuItemClose";
            this.menuItemClose.OffAngle = 110F;
            this.menuItemClose.OffAngleFont = 90F;
            this.menuItemClose.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemClose.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemClose.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemClose.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemClose.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemClose.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemClose.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemClose.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.menuItemClose.OnAngle = 110F;
            this.menuItemClose.OnAngleFont = 90F;
            this.menuItemClose.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemClose.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemClose.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.menuItemClose.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat1.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat1.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat1.Trimming = System.Drawing.StringTrimming.Character;
            this.menuItemClose.SF = stringFormat1;
            this.menuItemClose.ShowShortcutKeys = false;
            this.menuItemClose.Size = new System.Drawing.Size(209, 22);
            this.menuItemClose.StaryImagePositionX = 5;
            this.menuItemClose.StaryShutCatPositionX = 120;
            this.menuItemClose.StaryTextPositionX = 25;
            this.menuItemClose.Text = "Close";
            this.menuItemClose.TextOff = "Close";
            this.menuItemClose.TextOn = "Close";
            this.menuItemClose.Visible = false;
            this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
            // 
            // menuItemCloseAll
            // 
            this.menuItemCloseAll.Border1 = System.Drawing.Color.Black;
            this.menuItemCloseAll.Border2 = System.Drawing.Color.White;
            this.menuItemCloseAll.BorderAngle = 110F;
            this.menuItemCloseAll.Name = "menuItemCloseAll";
            this.menuItemCloseAll.OffAngle = 110F;
            this.menuItemCloseAll.OffAngleFont = 90F;
            this.menuItemCloseAll.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemCloseAll.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemCloseAll.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemCloseAll.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemCloseAll.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemCloseAll.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemCloseAll.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemCloseAll.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.menuItemCloseAll.OnAngle = 110F;
            this.menuItemCloseAll.OnAngleFont = 90F;
            this.menuItemCloseAll.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemCloseAll.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemCloseAll.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.menuItemCloseAll.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat2.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat2.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat2.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat2.Trimming = System.Drawing.StringTrimming.Character;
            this.menuItemCloseAll.SF = stringFormat2;
            this.menuItemCloseAll.ShowShortcutKeys = false;
            this.menuItemCloseAll.Size = new System.Drawing.Size(209, 22);
            this.menuItemCloseAll.StaryImagePositionX = 5;
            this.menuItemCloseAll.StaryShutCatPositionX = 120;
            this.menuItemCloseAll.StaryTextPositionX = 25;
            this.menuItemCloseAll.Text = "Close all";
            this.menuItemCloseAll.TextOff = "Close all";
            this.menuItemCloseAll.TextOn = "Close all";
            this.menuItemCloseAll.Visible = false;
            this.menuItemCloseAll.Click += new System.EventHandler(this.menuItemCloseAll_Click);
            // 
            // menuItemCloseAllButThisOne
            // 
            this.menuItemCloseAllButThisOne.Border1 = System.Drawing.Color.Black;
            this.menuItemCloseAllButThisOne.Border2 = System.Drawing.Color.White;
            this.menuItemCloseAllButThisOne.BorderAngle = 110F;
            this.menuItemCloseAllButThisOne.Name = "menuItemCloseAllButThisOne";
            this.menuItemCloseAllButThisOne.OffAngle = 110F;
            this.menuItemCloseAllButThisOne.OffAngleFont = 90F;
            this.menuItemCloseAllButThisOne.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemCloseAllButThisOne.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemCloseAllButThisOne.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemCloseAllButThisOne.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemCloseAllButThisOne.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemCloseAllButThisOne.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemCloseAllButThisOne.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemCloseAllButThisOne.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.menuItemCloseAllButThisOne.OnAngle = 110F;
            this.menuItemCloseAllButThisOne.OnAngleFont = 90F;
            this.menuItemCloseAllButThisOne.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemCloseAllButThisOne.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemCloseAllButThisOne.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.menuItemCloseAllButThisOne.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat3.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat3.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat3.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat3.Trimming = System.Drawing.StringTrimming.Character;
            this.menuItemCloseAllButThisOne.SF = stringFormat3;
            this.menuItemCloseAllButThisOne.ShowShortcutKeys = false;
            this.menuItemCloseAllButThisOne.Size = new System.Drawing.Size(209, 22);
            this.menuItemCloseAllButThisOne.StaryImagePositionX = 5;
            this.menuItemCloseAllButThisOne.StaryShutCatPositionX = 120;
            this.menuItemCloseAllButThisOne.StaryTextPositionX = 25;
            this.menuItemCloseAllButThisOne.Text = "Close all but no this";
            this.menuItemCloseAllButThisOne.TextOff = "Close all but no this";
            this.menuItemCloseAllButThisOne.TextOn = "Close all but no this";
            this.menuItemCloseAllButThisOne.Visible = false;
            this.menuItemCloseAllButThisOne.Click += new System.EventHandler(this.menuItemCloseAllButThisOne_Click);
            // 
            // nToolStripMenuItem_login
            // 
            this.nToolStripMenuItem_login.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItem_login.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItem_login.BorderAngle = 110F;
            this.nToolStripMenuItem_login.Name = "nToolStripMenuItem_login";
            this.nToolStripMenuItem_login.OffAngle = 110F;
            this.nToolStripMenuItem_login.OffAngleFont = 90F;
            this.nToolStripMenuItem_login.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItem_login.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_login.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItem_login.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItem_login.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_login.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItem_login.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_login.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.nToolStripMenuItem_login.OnAngle = 110F;
            this.nToolStripMenuItem_login.OnAngleFont = 90F;
            this.nToolStripMenuItem_login.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_login.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_login.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItem_login.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat4.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat4.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat4.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat4.Trimming = System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItem_login.SF = stringFormat4;
            this.nToolStripMenuItem_login.ShowShortcutKeys = false;
            this.nToolStripMenuItem_login.Size = new System.Drawing.Size(209, 22);
            this.nToolStripMenuItem_login.StaryImagePositionX = 5;
            this.nToolStripMenuItem_login.StaryShutCatPositionX = 120;
            this.nToolStripMenuItem_login.StaryTextPositionX = 25;
            this.nToolStripMenuItem_login.Text = "Login";
            this.nToolStripMenuItem_login.TextOff = "Login";
            this.nToolStripMenuItem_login.TextOn = "Login";
            this.nToolStripMenuItem_login.Visible = false;
            this.nToolStripMenuItem_login.Click += new System.EventHandler(this.nToolStripMenuItem_login_Click);
            // 
            // menuItem_Logout
            // 
            this.menuItem_Logout.Border1 = System.Drawing.Color.Black;
            this.menuItem_Logout.Border2 = System.Drawing.Color.White;
            this.menuItem_Logout.BorderAngle = 110F;
            this.menuItem_Logout.Name = "menuItem_Logout";
            this.menuItem_Logout.OffAngle = 110F;
            this.menuItem_Logout.OffAngleFont = 90F;
            this.menuItem_Logout.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItem_Logout.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItem_Logout.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItem_Logout.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItem_Logout.OffFirstColor = System.Drawing.Color.Black;
            this.menuItem_Logout.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItem_Logout.OffSecondColor = System.Drawing.Color.Black;
            this.menuItem_Logout.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.menuItem_Logout.OnAngle = 110F;
            this.menuItem_Logout.OnAngleFont = 90F;
            this.menuItem_Logout.OnFirstColor = System.Drawing.Color.Black;
            this.menuItem_Logout.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItem_Logout.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.menuItem_Logout.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat5.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat5.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat5.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat5.Trimming = System.Drawing.StringTrimming.Character;
            this.menuItem_Logout.SF = stringFormat5;
            this.menuItem_Logout.ShowShortcutKeys = false;
            this.menuItem_Logout.Size = new System.Drawing.Size(209, 22);
            this.menuItem_Logout.StaryImagePositionX = 5;
            this.menuItem_Logout.StaryShutCatPositionX = 120;
            this.menuItem_Logout.StaryTextPositionX = 25;
            this.menuItem_Logout.Text = "Logout";
            this.menuItem_Logout.TextOff = "Logout";
            this.menuItem_Logout.TextOn = "Logout";
            this.menuItem_Logout.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // changePasswordMenuItem
            // 
            this.changePasswordMenuItem.Name = "changePasswordMenuItem";
            this.changePasswordMenuItem.Size = new System.Drawing.Size(209, 22);
            this.changePasswordMenuItem.Text = "Change password";
            this.changePasswordMenuItem.Click += new System.EventHandler(this.changePasswordMenuItem_Click);
            // 
            // nToolStripMenuItemExportDevAsXML
            // 
            this.nToolStripMenuItemExportDevAsXML.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItemExportDevAsXML.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItemExportDevAsXML.BorderAngle = 110F;
            this.nToolStripMenuItemExportDevAsXML.Name = "nToolStripMenuItemExportDevAsXML";
            this.nToolStripMenuItemExportDevAsXML.OffAngle = 110F;
            this.nToolStripMenuItemExportDevAsXML.OffAngleFont = 90F;
            this.nToolStripMenuItemExportDevAsXML.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItemExportDevAsXML.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemExportDevAsXML.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItemExportDevAsXML.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItemExportDevAsXML.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemExportDevAsXML.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItemExportDevAsXML.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemExportDevAsXML.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.nToolStripMenuItemExportDevAsXML.OnAngle = 110F;
            this.nToolStripMenuItemExportDevAsXML.OnAngleFont = 90F;
            this.nToolStripMenuItemExportDevAsXML.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemExportDevAsXML.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemExportDevAsXML.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItemExportDevAsXML.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat6.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat6.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat6.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat6.Trimming = System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItemExportDevAsXML.SF = stringFormat6;
            this.nToolStripMenuItemExportDevAsXML.Size = new System.Drawing.Size(209, 22);
            this.nToolStripMenuItemExportDevAsXML.StaryImagePositionX = 5;
            this.nToolStripMenuItemExportDevAsXML.StaryShutCatPositionX = 120;
            this.nToolStripMenuItemExportDevAsXML.StaryTextPositionX = 25;
            this.nToolStripMenuItemExportDevAsXML.Text = "Export Devices to XML";
            this.nToolStripMenuItemExportDevAsXML.TextOff = "Export Devices to XML";
            this.nToolStripMenuItemExportDevAsXML.TextOn = "Export Devices to XML";
            this.nToolStripMenuItemExportDevAsXML.Click += new System.EventHandler(this.nToolStripMenuItemExportDevAsXML_Click);
            // 
            // nToolStripMenuItemImportDevFromXML
            // 
            this.nToolStripMenuItemImportDevFromXML.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItemImportDevFromXML.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItemImportDevFromXML.BorderAngle = 110F;
            this.nToolStripMenuItemImportDevFromXML.Name = "nToolStripMenuItemImportDevFromXML";
            this.nToolStripMenuItemImportDevFromXML.OffAngle = 110F;
            this.nToolStripMenuItemImportDevFromXML.OffAngleFont = 90F;
            this.nToolStripMenuItemImportDevFromXML.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItemImportDevFromXML.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemImportDevFromXML.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItemImportDevFromXML.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItemImportDevFromXML.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemImportDevFromXML.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItemImportDevFromXML.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemImportDevFromXML.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.nToolStripMenuItemImportDevFromXML.OnAngle = 110F;
            this.nToolStripMenuItemImportDevFromXML.OnAngleFont = 90F;
            this.nToolStripMenuItemImportDevFromXML.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemImportDevFromXML.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemImportDevFromXML.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItemImportDevFromXML.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat7.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat7.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat7.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat7.Trimming = System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItemImportDevFromXML.SF = stringFormat7;
            this.nToolStripMenuItemImportDevFromXML.Size = new System.Drawing.Size(209, 22);
            this.nToolStripMenuItemImportDevFromXML.StaryImagePositionX = 5;
            this.nToolStripMenuItemImportDevFromXML.StaryShutCatPositionX = 120;
            this.nToolStripMenuItemImportDevFromXML.StaryTextPositionX = 25;
            this.nToolStripMenuItemImportDevFromXML.Text = "Import Devices from XML";
            this.nToolStripMenuItemImportDevFromXML.TextOff = "Import Devices from XML";
            this.nToolStripMenuItemImportDevFromXML.TextOn = "Import Devices from XML";
            this.nToolStripMenuItemImportDevFromXML.Click += new System.EventHandler(this.nToolStripMenuItemImportDevFromXML_Click);
            // 
            // menuItemView
            // 
            this.menuItemView.Border1 = System.Drawing.Color.Black;
            this.menuItemView.Border2 = System.Drawing.Color.White;
            this.menuItemView.BorderAngle = 110F;
            this.menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemLockLayout,
            this.menuItemLoadLayout,
            this.menuItemSaveLayout,
            this.menuItem6,
            this.menuItemPropertyWindow,
            this.menuItemDevices,
            this.menuItemStreamsGroups,
            this.formPtzControlToolStripMenuItem,
            this.nToolStripMenuItemVideo2,
            this.nToolStripMenuItemVideo3,
            this.nToolStripMenuItemVideo4,
            this.nToolStripMenuItemVideo5,
            this.nToolStripMenuItemVideo6,
            this.toolStripMenuItem_video3,
            this.nToolStripMenuItemVideo1x1,
            this.imageEventWindowMenuItem,
            this.nToolStripMenuItem_controller,
            this.menuItemTreeUserManager,
            this.menuItemPlayerNavigator2,
            this.nToolStripMenuItem_recorder,
            this.nToolStripMenuItem_form_ptz_control,
            this.scheduleToolStripMenuItem,
            this.menuItem_users,
            this.menuItemEventList,
            this.menuItemCurrentEventList,
            this.nToolStripMenuItem_network,
            this.nToolStripSeparator3,
            this.menuItemToolBar,
            this.nToolStripMenuItemDIO,
            this.nToolStripMenuItem_maps_viewer,
            this.nToolStripMenuItem1,
            this.testToolStripMenuItem,
            this.nToolStripMenuItem_form_pos_control,
            this.recordingsInfoToolStripMenuItem});
            this.menuItemView.MergeIndex = 1;
            this.menuItemView.Name = "menuItemView";
            this.menuItemView.OffAngle = 110F;
            this.menuItemView.OffAngleFont = 90F;
            this.menuItemView.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemView.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemView.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemView.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemView.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemView.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemView.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemView.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.menuItemView.OnAngle = 110F;
            this.menuItemView.OnAngleFont = 90F;
            this.menuItemView.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemView.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemView.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.menuItemView.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat8.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat8.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat8.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat8.Trimming = System.Drawing.StringTrimming.Character;
            this.menuItemView.SF = stringFormat8;
            this.menuItemView.ShowShortcutKeys = false;
            this.menuItemView.Size = new System.Drawing.Size(44, 25);
            this.menuItemView.StaryImagePositionX = 5;
            this.menuItemView.StaryShutCatPositionX = 120;
            this.menuItemView.StaryTextPositionX = 5;
            this.menuItemView.Text = "View";
            this.menuItemView.TextOff = "View";
            this.menuItemView.TextOn = "View";
            // 
            // menuItemLockLayout
            // 
            this.menuItemLockLayout.Border1 = System.Drawing.Color.Black;
            this.menuItemLockLayout.Border2 = System.Drawing.Color.White;
            this.menuItemLockLayout.BorderAngle = 110F;
            this.menuItemLockLayout.Name = "menuItemLockLayout";
            this.menuItemLockLayout.OffAngle = 110F;
            this.menuItemLockLayout.OffAngleFont = 90F;
            this.menuItemLockLayout.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemLockLayout.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemLockLayout.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemLockLayout.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemLockLayout.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemLockLayout.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemLockLayout.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemLockLayout.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.menuItemLockLayout.OnAngle = 110F;
            this.menuItemLockLayout.OnAngleFont = 90F;
            this.menuItemLockLayout.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemLockLayout.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemLockLayout.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.menuItemLockLayout.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat9.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat9.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat9.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat9.Trimming = System.Drawing.StringTrimming.Character;
            this.menuItemLockLayout.SF = stringFormat9;
            this.menuItemLockLayout.Size = new System.Drawing.Size(188, 30);
            this.menuItemLockLayout.StaryImagePositionX = 5;
            this.menuItemLockLayout.StaryShutCatPositionX = 120;
            this.menuItemLockLayout.StaryTextPositionX = 25;
            this.menuItemLockLayout.Text = "Lock layout";
            this.menuItemLockLayout.TextOff = "Lock layout";
            this.menuItemLockLayout.TextOn = "Lock layout";
            this.menuItemLockLayout.Visible = false;
            this.menuItemLockLayout.Click += new System.EventHandler(this.menuItemLockLayout_Click);
            // 
            // menuItemLoadLayout
            // 
            this.menuItemLoadLayout.Border1 = System.Drawing.Color.Black;
            this.menuItemLoadLayout.Border2 = System.Drawing.Color.White;
            this.menuItemLoadLayout.BorderAngle = 110F;
            this.menuItemLoadLayout.Name = "menuItemLoadLayout";
            this.menuItemLoadLayout.OffAngle = 110F;
            this.menuItemLoadLayout.OffAngleFont = 90F;
            this.menuItemLoadLayout.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemLoadLayout.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemLoadLayout.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemLoadLayout.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemLoadLayout.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemLoadLayout.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemLoadLayout.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemLoadLayout.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.menuItemLoadLayout.OnAngle = 110F;
            this.menuItemLoadLayout.OnAngleFont = 90F;
            this.menuItemLoadLayout.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemLoadLayout.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemLoadLayout.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.menuItemLoadLayout.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat10.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat10.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat10.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat10.Trimming = System.Drawing.StringTrimming.Character;
            this.menuItemLoadLayout.SF = stringFormat10;
            this.menuItemLoadLayout.Size = new System.Drawing.Size(188, 30);
            this.menuItemLoadLayout.StaryImagePositionX = 5;
            this.menuItemLoadLayout.StaryShutCatPositionX = 120;
            this.menuItemLoadLayout.StaryTextPositionX = 25;
            this.menuItemLoadLayout.Text = "Load Layout";
            this.menuItemLoadLayout.TextOff = "Load Layout";
            this.menuItemLoadLayout.TextOn = "Load Layout";
            this.menuItemLoadLayout.Click += new System.EventHandler(this.menuItemLoadLayout_Click);
            // 
            // menuItemSaveLayout
            // 
            this.menuItemSaveLayout.Border1 = System.Drawing.Color.Black;
            this.menuItemSaveLayout.Border2 = System.Drawing.Color.White;
            this.menuItemSaveLayout.BorderAngle = 110F;
            this.menuItemSaveLayout.Name = "menuItemSaveLayout";
            this.menuItemSaveLayout.OffAngle = 110F;
            this.menuItemSaveLayout.OffAngleFont = 90F;
            this.menuItemSaveLayout.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemSaveLayout.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemSaveLayout.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemSaveLayout.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemSaveLayout.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemSaveLayout.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemSaveLayout.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemSaveLayout.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.menuItemSaveLayout.OnAngle = 110F;
            this.menuItemSaveLayout.OnAngleFont = 90F;
            this.menuItemSaveLayout.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemSaveLayout.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemSaveLayout.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.menuItemSaveLayout.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat11.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat11.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat11.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat11.Trimming = System.Drawing.StringTrimming.Character;
            this.menuItemSaveLayout.SF = stringFormat11;
            this.menuItemSaveLayout.Size = new System.Drawing.Size(188, 30);
            this.menuItemSaveLayout.StaryImagePositionX = 5;
            this.menuItemSaveLayout.StaryShutCatPositionX = 120;
            this.menuItemSaveLayout.StaryTextPositionX = 25;
            this.menuItemSaveLayout.Text = "Save Layout";
            this.menuItemSaveLayout.TextOff = "Save Layout";
            this.menuItemSaveLayout.TextOn = "Save Layout";
            this.menuItemSaveLayout.Click += new System.EventHandler(this.menuItemSaveLayout_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.BackColor = System.Drawing.Color.Black;
            this.menuItem6.ForeColor = System.Drawing.Color.Orange;
            this.menuItem6.Name = "menuItem6";
            this.menuItem6.Size = new System.Drawing.Size(185, 6);
            // 
            // menuItemPropertyWindow
            // 
            this.menuItemPropertyWindow.Border1 = System.Drawing.Color.Black;
            this.menuItemPropertyWindow.Border2 = System.Drawing.Color.White;
            this.menuItemPropertyWindow.BorderAngle = 110F;
            this.menuItemPropertyWindow.Name = "menuItemPropertyWindow";
            this.menuItemPropertyWindow.OffAngle = 110F;
            this.menuItemPropertyWindow.OffAngleFont = 90F;
            this.menuItemPropertyWindow.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemPropertyWindow.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemPropertyWindow.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemPropertyWindow.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemPropertyWindow.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemPropertyWindow.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemPropertyWindow.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemPropertyWindow.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.menuItemPropertyWindow.OnAngle = 110F;
            this.menuItemPropertyWindow.OnAngleFont = 90F;
            this.menuItemPropertyWindow.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemPropertyWindow.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemPropertyWindow.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.menuItemPropertyWindow.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat12.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat12.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat12.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat12.Trimming = System.Drawing.StringTrimming.Character;
            this.menuItemPropertyWindow.SF = stringFormat12;
            this.menuItemPropertyWindow.ShowShortcutKeys = false;
            this.menuItemPropertyWindow.Size = new System.Drawing.Size(188, 30);
            this.menuItemPropertyWindow.StaryImagePositionX = 5;
            this.menuItemPropertyWindow.StaryShutCatPositionX = 120;
            this.menuItemPropertyWindow.StaryTextPositionX = 25;
            this.menuItemPropertyWindow.Text = "Property";
            this.menuItemPropertyWindow.TextOff = "Property";
            this.menuItemPropertyWindow.TextOn = "Property";
            this.menuItemPropertyWindow.Visible = false;
            this.menuItemPropertyWindow.Click += new System.EventHandler(this.menuItemPropertyWindow_Click);
            // 
            // menuItemDevices
            // 
            this.menuItemDevices.Border1 = System.Drawing.Color.Black;
            this.menuItemDevices.Border2 = System.Drawing.Color.White;
            this.menuItemDevices.BorderAngle = 110F;
            this.menuItemDevices.Name = "menuItemDevices";
            this.menuItemDevices.OffAngle = 110F;
            this.menuItemDevices.OffAngleFont = 90F;
            this.menuItemDevices.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemDevices.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemDevices.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemDevices.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemDevices.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemDevices.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemDevices.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemDevices.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.menuItemDevices.OnAngle = 110F;
            this.menuItemDevices.OnAngleFont = 90F;
            this.menuItemDevices.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemDevices.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemDevices.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.menuItemDevices.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat13.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat13.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat13.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat13.Trimming = System.Drawing.StringTrimming.Character;
            this.menuItemDevices.SF = stringFormat13;
            this.menuItemDevices.Size = new System.Drawing.Size(188, 30);
            this.menuItemDevices.StaryImagePositionX = 5;
            this.menuItemDevices.StaryShutCatPositionX = 120;
            this.menuItemDevices.StaryTextPositionX = 25;
            this.menuItemDevices.Text = "Devices";
            this.menuItemDevices.TextOff = "Devices";
            this.menuItemDevices.TextOn = "Devices";
            this.menuItemDevices.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // menuItemStreamsGroups
            // 
            this.menuItemStreamsGroups.Name = "menuItemStreamsGroups";
            this.menuItemStreamsGroups.Size = new System.Drawing.Size(188, 30);
            this.menuItemStreamsGroups.Text = "Groups";
            this.menuItemStreamsGroups.Click += new System.EventHandler(this.groupsToolStripMenuItem_Click);
            // 
            // formPtzControlToolStripMenuItem
            // 
            this.formPtzControlToolStripMenuItem.Name = "formPtzControlToolStripMenuItem";
            this.formPtzControlToolStripMenuItem.Size = new System.Drawing.Size(188, 30);
            this.formPtzControlToolStripMenuItem.Text = "Video";
            this.formPtzControlToolStripMenuItem.Click += new System.EventHandler(this.formPtzControlToolStripMenuItem_Click);
            // 
            // nToolStripMenuItemVideo2
            // 
            this.nToolStripMenuItemVideo2.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo2.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo2.BorderAngle = 110F;
            this.nToolStripMenuItemVideo2.Name = "nToolStripMenuItemVideo2";
            this.nToolStripMenuItemVideo2.OffAngle = 110F;
            this.nToolStripMenuItemVideo2.OffAngleFont = 90F;
            this.nToolStripMenuItemVideo2.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo2.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo2.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItemVideo2.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItemVideo2.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo2.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItemVideo2.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo2.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.nToolStripMenuItemVideo2.OnAngle = 110F;
            this.nToolStripMenuItemVideo2.OnAngleFont = 90F;
            this.nToolStripMenuItemVideo2.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo2.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo2.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItemVideo2.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat14.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat14.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat14.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat14.Trimming = System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItemVideo2.SF = stringFormat14;
            this.nToolStripMenuItemVideo2.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItemVideo2.StaryImagePositionX = 5;
            this.nToolStripMenuItemVideo2.StaryShutCatPositionX = 120;
            this.nToolStripMenuItemVideo2.StaryTextPositionX = 25;
            this.nToolStripMenuItemVideo2.Text = "Video Secondary";
            this.nToolStripMenuItemVideo2.TextOff = "Video Secondary";
            this.nToolStripMenuItemVideo2.TextOn = "Video Secondary";
            this.nToolStripMenuItemVideo2.Click += new System.EventHandler(this.nToolStripMenuItem_VideoLog_Click);
            // 
            // nToolStripMenuItemVideo3
            // 
            this.nToolStripMenuItemVideo3.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo3.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo3.BorderAngle = 110F;
            this.nToolStripMenuItemVideo3.Name = "nToolStripMenuItemVideo3";
            this.nToolStripMenuItemVideo3.OffAngle = 110F;
            this.nToolStripMenuItemVideo3.OffAngleFont = 90F;
            this.nToolStripMenuItemVideo3.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo3.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo3.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItemVideo3.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItemVideo3.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo3.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItemVideo3.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo3.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.nToolStripMenuItemVideo3.OnAngle = 110F;
            this.nToolStripMenuItemVideo3.OnAngleFont = 90F;
            this.nToolStripMenuItemVideo3.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo3.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo3.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItemVideo3.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat15.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat15.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat15.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat15.Trimming = System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItemVideo3.SF = stringFormat15;
            this.nToolStripMenuItemVideo3.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItemVideo3.StaryImagePositionX = 5;
            this.nToolStripMenuItemVideo3.StaryShutCatPositionX = 120;
            this.nToolStripMenuItemVideo3.StaryTextPositionX = 25;
            this.nToolStripMenuItemVideo3.Text = "Video 3";
            this.nToolStripMenuItemVideo3.TextOff = "Video 3";
            this.nToolStripMenuItemVideo3.TextOn = "Video 3";
            this.nToolStripMenuItemVideo3.Click += new System.EventHandler(this.nToolStripMenuItemVideo3_Click);
            // 
            // nToolStripMenuItemVideo4
            // 
            this.nToolStripMenuItemVideo4.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo4.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo4.BorderAngle = 110F;
            this.nToolStripMenuItemVideo4.Name = "nToolStripMenuItemVideo4";
            this.nToolStripMenuItemVideo4.OffAngle = 110F;
            this.nToolStripMenuItemVideo4.OffAngleFont = 90F;
            this.nToolStripMenuItemVideo4.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo4.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo4.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItemVideo4.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItemVideo4.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo4.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItemVideo4.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo4.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.nToolStripMenuItemVideo4.OnAngle = 110F;
            this.nToolStripMenuItemVideo4.OnAngleFont = 90F;
            this.nToolStripMenuItemVideo4.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo4.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo4.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItemVideo4.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat16.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat16.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat16.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat16.Trimming = System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItemVideo4.SF = stringFormat16;
            this.nToolStripMenuItemVideo4.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItemVideo4.StaryImagePositionX = 5;
            this.nToolStripMenuItemVideo4.StaryShutCatPositionX = 120;
            this.nToolStripMenuItemVideo4.StaryTextPositionX = 25;
            this.nToolStripMenuItemVideo4.Text = "Video 4";
            this.nToolStripMenuItemVideo4.TextOff = "Video 4";
            this.nToolStripMenuItemVideo4.TextOn = "Video 4";
            this.nToolStripMenuItemVideo4.Click += new System.EventHandler(this.nToolStripMenuItemVideo4_Click);
            // 
            // nToolStripMenuItemVideo5
            // 
            this.nToolStripMenuItemVideo5.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo5.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo5.BorderAngle = 110F;
            this.nToolStripMenuItemVideo5.Name = "nToolStripMenuItemVideo5";
            this.nToolStripMenuItemVideo5.OffAngle = 110F;
            this.nToolStripMenuItemVideo5.OffAngleFont = 90F;
            this.nToolStripMenuItemVideo5.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo5.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo5.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItemVideo5.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItemVideo5.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo5.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItemVideo5.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo5.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.nToolStripMenuItemVideo5.OnAngle = 110F;
            this.nToolStripMenuItemVideo5.OnAngleFont = 90F;
            this.nToolStripMenuItemVideo5.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo5.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo5.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItemVideo5.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat17.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat17.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat17.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat17.Trimming = System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItemVideo5.SF = stringFormat17;
            this.nToolStripMenuItemVideo5.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItemVideo5.StaryImagePositionX = 5;
            this.nToolStripMenuItemVideo5.StaryShutCatPositionX = 120;
            this.nToolStripMenuItemVideo5.StaryTextPositionX = 25;
            this.nToolStripMenuItemVideo5.Text = "Video 5";
            this.nToolStripMenuItemVideo5.TextOff = "Video 5";
            this.nToolStripMenuItemVideo5.TextOn = "Video 5";
            this.nToolStripMenuItemVideo5.Click += new System.EventHandler(this.nToolStripMenuItemVideo5_Click);
            // 
            // nToolStripMenuItemVideo6
            // 
            this.nToolStripMenuItemVideo6.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo6.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo6.BorderAngle = 110F;
            this.nToolStripMenuItemVideo6.Name = "nToolStripMenuItemVideo6";
            this.nToolStripMenuItemVideo6.OffAngle = 110F;
            this.nToolStripMenuItemVideo6.OffAngleFont = 90F;
            this.nToolStripMenuItemVideo6.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo6.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo6.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItemVideo6.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItemVideo6.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo6.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItemVideo6.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo6.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.nToolStripMenuItemVideo6.OnAngle = 110F;
            this.nToolStripMenuItemVideo6.OnAngleFont = 90F;
            this.nToolStripMenuItemVideo6.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo6.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo6.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItemVideo6.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat18.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat18.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat18.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat18.Trimming = System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItemVideo6.SF = stringFormat18;
            this.nToolStripMenuItemVideo6.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItemVideo6.StaryImagePositionX = 5;
            this.nToolStripMenuItemVideo6.StaryShutCatPositionX = 120;
            this.nToolStripMenuItemVideo6.StaryTextPositionX = 25;
            this.nToolStripMenuItemVideo6.Text = "Video 6";
            this.nToolStripMenuItemVideo6.TextOff = "Video 6";
            this.nToolStripMenuItemVideo6.TextOn = "Video 6";
            this.nToolStripMenuItemVideo6.Click += new System.EventHandler(this.nToolStripMenuItemVideo6_Click);
            // 
            // toolStripMenuItem_video3
            // 
            this.toolStripMenuItem_video3.Name = "toolStripMenuItem_video3";
            this.toolStripMenuItem_video3.Size = new System.Drawing.Size(188, 30);
            this.toolStripMenuItem_video3.Text = "Video 3";
            this.toolStripMenuItem_video3.Visible = false;
            // 
            // nToolStripMenuItemVideo1x1
            // 
            this.nToolStripMenuItemVideo1x1.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo1x1.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo1x1.BorderAngle = 110F;
            this.nToolStripMenuItemVideo1x1.Name = "nToolStripMenuItemVideo1x1";
            this.nToolStripMenuItemVideo1x1.OffAngle = 110F;
            this.nToolStripMenuItemVideo1x1.OffAngleFont = 90F;
            this.nToolStripMenuItemVideo1x1.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo1x1.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo1x1.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItemVideo1x1.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItemVideo1x1.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo1x1.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItemVideo1x1.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo1x1.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.nToolStripMenuItemVideo1x1.OnAngle = 110F;
            this.nToolStripMenuItemVideo1x1.OnAngleFont = 90F;
            this.nToolStripMenuItemVideo1x1.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItemVideo1x1.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItemVideo1x1.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItemVideo1x1.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat19.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat19.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat19.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat19.Trimming = System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItemVideo1x1.SF = stringFormat19;
            this.nToolStripMenuItemVideo1x1.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItemVideo1x1.StaryImagePositionX = 5;
            this.nToolStripMenuItemVideo1x1.StaryShutCatPositionX = 120;
            this.nToolStripMenuItemVideo1x1.StaryTextPositionX = 25;
            this.nToolStripMenuItemVideo1x1.Text = "Video 1x1";
            this.nToolStripMenuItemVideo1x1.TextOff = "Video 1x1";
            this.nToolStripMenuItemVideo1x1.TextOn = "Video 1x1";
            this.nToolStripMenuItemVideo1x1.Visible = false;
            this.nToolStripMenuItemVideo1x1.Click += new System.EventHandler(this.nToolStripMenuItemVideo1x1_Click);
            // 
            // imageEventWindowMenuItem
            // 
            this.imageEventWindowMenuItem.Name = "imageEventWindowMenuItem";
            this.imageEventWindowMenuItem.Size = new System.Drawing.Size(188, 30);
            this.imageEventWindowMenuItem.Text = "ImageEventWindow";
            this.imageEventWindowMenuItem.Click += new System.EventHandler(this.imageEventWindowMenuItem_Click);
            // 
            // nToolStripMenuItem_controller
            // 
            this.nToolStripMenuItem_controller.Border1 = System.Drawing.Color.Black;
            this.nToolStripMenuItem_controller.Border2 = System.Drawing.Color.White;
            this.nToolStripMenuItem_controller.BorderAngle = 110F;
            this.nToolStripMenuItem_controller.Image = ((System.Drawing.Image)(resources.GetObject("nToolStripMenuItem_controller.Image")));
            this.nToolStripMenuItem_controller.Name = "nToolStripMenuItem_controller";
            this.nToolStripMenuItem_controller.OffAngle = 110F;
            this.nToolStripMenuItem_controller.OffAngleFont = 90F;
            this.nToolStripMenuItem_controller.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.nToolStripMenuItem_controller.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_controller.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.nToolStripMenuItem_controller.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.nToolStripMenuItem_controller.OffFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_controller.OffFirstColorFont = System.Drawing.Color.Gray;
            this.nToolStripMenuItem_controller.OffSecondColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_controller.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.nToolStripMenuItem_controller.OnAngle = 110F;
            this.nToolStripMenuItem_controller.OnAngleFont = 90F;
            this.nToolStripMenuItem_controller.OnFirstColor = System.Drawing.Color.Black;
            this.nToolStripMenuItem_controller.OnFirstColorFont = System.Drawing.Color.White;
            this.nToolStripMenuItem_controller.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.nToolStripMenuItem_controller.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat20.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat20.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat20.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat20.Trimming = System.Drawing.StringTrimming.Character;
            this.nToolStripMenuItem_controller.SF = stringFormat20;
            this.nToolStripMenuItem_controller.Size = new System.Drawing.Size(188, 30);
            this.nToolStripMenuItem_controller.StaryImagePositionX = 5;
            this.nToolStripMenuItem_controller.StaryShutCatPositionX = 120;
            this.nToolStripMenuItem_controller.StaryTextPositionX = 25;
            this.nToolStripMenuItem_controller.Text = "Video Controller";
            this.nToolStripMenuItem_controller.TextOff = "Video Controller";
            this.nToolStripMenuItem_controller.TextOn = "Video Controller";
            this.nToolStripMenuItem_controller.Visible = false;
            this.nToolStripMenuItem_controller.Click += new System.EventHandler(this.nToolStripMenuItem_controller_Click);
            // 
            // menuItemTreeUserManager
            // 
            this.menuItemTreeUserManager.Border1 = System.Drawing.Color.Black;
            this.menuItemTreeUserManager.Border2 = System.Drawing.Color.White;
            this.menuItemTreeUserManager.BorderAngle = 110F;
            this.menuItemTreeUserManager.Image = global::Quasaren.ServerUI.Properties.Resources.toolbar_users1;
            this.menuItemTreeUserManager.Name = "menuItemTreeUserManager";
            this.menuItemTreeUserManager.OffAngle = 110F;
            this.menuItemTreeUserManager.OffAngleFont = 90F;
            this.menuItemTreeUserManager.OffEnabledFirstColorFont = System.Drawing.Color.Black;
            this.menuItemTreeUserManager.OffEnabledSecondColorFont = System.Drawing.Color.White;
            this.menuItemTreeUserManager.OffEnableFirstColor = System.Drawing.Color.DarkGray;
            this.menuItemTreeUserManager.OffEnableSecondColor = System.Drawing.Color.WhiteSmoke;
            this.menuItemTreeUserManager.OffFirstColor = System.Drawing.Color.Black;
            this.menuItemTreeUserManager.OffFirstColorFont = System.Drawing.Color.Gray;
            this.menuItemTreeUserManager.OffSecondColor = System.Drawing.Color.Black;
            this.menuItemTreeUserManager.OffSecondColorFont = System.Drawing.Color.FromArgb(192, 192, 192);
            this.menuItemTreeUserManager.OnAngle = 110F;
            this.menuItemTreeUserManager.OnAngleFont = 90F;
            this.menuItemTreeUserManager.OnFirstColor = System.Drawing.Color.Black;
            this.menuItemTreeUserManager.OnFirstColorFont = System.Drawing.Color.White;
            this.menuItemTreeUserManager.OnSecondColor = System.Drawing.Color.FromArgb(244, 149, 43);
            this.menuItemTreeUserManager.OnSecondColorFont = System.Drawing.Color.FromArgb(211, 211, 211);
            stringFormat21.Alignment = System.Drawing.StringAlignment.Far;
            stringFormat21.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat21.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat21.Trimming = System.Drawing.StringTrimming.Character;
            this.menuItemTreeUserManager.SF = stringFormat21;
            this.menuItemTreeUserManager.Size = new System.Drawing.Size(188, 30);
            this.menuItemTreeUserManager.StaryImagePositionX = 5;
            this.menuItemTreeUserManager.StaryShutCatPositionX = 120;
            this.menuItemTreeUserManager.StaryTextPositionX = 25;
            this.menuItemTreeUserManager.Text = "Users";
            this.menuItemTreeUserManager.TextOff = "Users";
            this.menuItemTreeUserManager.TextOn = "Users";
        }
    }
}
