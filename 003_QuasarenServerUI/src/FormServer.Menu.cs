/*
 * Sets the captions, tooltips and visibility of the server window's menus and toolbar, and handles
 * two small form events. SetTextes fills in every caption from text fields of this class or from
 * StaticTexts. SetMenu reads the logged-in user's group from Root.BaseQuasarenRoot and shows or
 * hides items to match that group's rights. In SetMenu, some rights come from
 * CurrentLogin.User.OwnerGroup and others from UserManager.CurrentGroup, and only the second is
 * checked for null. A mouse click on the form clears the shared selection in Quasaren.Forms.Root,
 * and each tick of timer1 refreshes the date and time display.
 */
using System;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Microsoft.Win32;
using Quasaren.Common;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Static;
using Quasaren.Forms;
using System.Security.Policy;
using System.Security.Permissions;
using Root = Quasaren.Common.Root;

namespace Quasaren.ServerUI
{
    public partial class FormServer : Form, IState
    {
        /// <summary>
        /// Assigns display strings only and touches no visibility or state, so it can run before or
        /// after SetMenu. For items that expose TextOff and TextOn, all three properties get the
        /// same string, so the caption matches whichever of them the item shows. Items set through
        /// Text alone, or through ToolTipText for toolbar buttons, have just that one property
        /// changed here.
        /// </summary>
        private void SetTextes()
        {
            // Captions come from two sources: StaticTexts members, and text_ fields reached
            // without qualification, which resolve to members of this class or its other parts.
            licensesToolStripMenuItem.Text = StaticTexts.text_Licenses_Licensing;
            firewallToolStripMenuItem.Text = StaticTexts.text_firewall;

            nToolStripMenuItemSave.Text = text_nToolStripMenuItemSave;
            nToolStripMenuItemSave.TextOff = text_nToolStripMenuItemSave;
            nToolStripMenuItemSave.TextOn = text_nToolStripMenuItemSave;
            recordsExportToolStripMenuItem.Text= StaticTexts.text_RecordExportQuasaren;

            nToolStripMenuItemLoad.Text = text_nToolStripMenuItemLoad;
            nToolStripMenuItemLoad.TextOff = text_nToolStripMenuItemLoad;
            nToolStripMenuItemLoad.TextOn = text_nToolStripMenuItemLoad;

            menuItemStreamsGroups.Text = StaticTexts.text_Groups;
            menuItemClose.Text = text_menuItemClose;
            menuItemClose.TextOff = text_menuItemClose;
            menuItemClose.TextOn = text_menuItemClose;

            // This caption is a literal rather than a text field, so it stays the same whatever
            // the text fields hold. In WinForms the ampersand makes the following letter the
            // access key, so this item answers to Alt+A and the ampersand itself is not drawn.
            menuItemCloseAll.Text = "Close &All";
            menuItemCloseAll.TextOff = "Close &All";
            menuItemCloseAll.TextOn = "Close &All";

            menuItemCloseAllButThisOne.Text = text_menuItemCloseAllButThisOne;
            menuItemCloseAllButThisOne.TextOff = text_menuItemCloseAllButThisOne;
            menuItemCloseAllButThisOne.TextOn = text_menuItemCloseAllButThisOne;

            nToolStripMenuItem_login.Text = text_nToolStripMenuItem_login;
            nToolStripMenuItem_login.TextOff = text_nToolStripMenuItem_login;
            nToolStripMenuItem_login.TextOn = text_nToolStripMenuItem_login;
            menuItem_Logout.Text = text_menuItemLogout;
            menuItem_Logout.TextOff = text_menuItemLogout;
            menuItem_Logout.TextOn = text_menuItemLogout;

            menuItemView.Text = text_menuItemView;
            menuItemView.TextOff = text_menuItemView;
            menuItemView.TextOn = text_menuItemView;

            menuItemPropertyWindow.Text = text_menuItemPropertyWindow;
            menuItemPropertyWindow.TextOff = text_menuItemPropertyWindow;
            menuItemPropertyWindow.TextOn = text_menuItemPropertyWindow;

            // The Devices item takes its caption from text_toolStripMenuItem2. A caption change
            // for this item must be made in that field.
            menuItemDevices.Text = text_toolStripMenuItem2;
            menuItemDevices.TextOff = text_toolStripMenuItem2;
            menuItemDevices.TextOn = text_toolStripMenuItem2;

            menuItemTreeUserManager.Text = text_menuItemTreeUserManager;
            menuItemTreeUserManager.TextOff = text_menuItemTreeUserManager;
            menuItemTreeUserManager.TextOn = text_menuItemTreeUserManager;

            menuItemPlayerNavigator2.Text = text_menuItemPlayerNavigator;
            menuItemPlayerNavigator2.TextOff = text_menuItemPlayerNavigator;
            menuItemPlayerNavigator2.TextOn = text_menuItemPlayerNavigator;

            nToolStripMenuItem_recorder.Text = text_nToolStripMenuItem_recorder;
            nToolStripMenuItem_recorder.TextOff = text_nToolStripMenuItem_recorder;
            nToolStripMenuItem_recorder.TextOn = text_nToolStripMenuItem_recorder;

            // The second recorder item shares the first one's text field, so both entries always
            // show the same caption.
            nToolStripMenuItem_recorder2.Text = text_nToolStripMenuItem_recorder;
            nToolStripMenuItem_recorder2.TextOff = text_nToolStripMenuItem_recorder;
            nToolStripMenuItem_recorder2.TextOn = text_nToolStripMenuItem_recorder;

            nToolStripMenuItem_form_ptz_control.Text = text_nToolStripMenuItem_form_ptz_control;
            nToolStripMenuItem_form_ptz_control.TextOff = text_nToolStripMenuItem_form_ptz_control;
            nToolStripMenuItem_form_ptz_control.TextOn = text_nToolStripMenuItem_form_ptz_control;
            // The POS search item and the POS configuration item use two different StaticTexts
            // entries, and only their Text property is set.
            nToolStripMenuItem_form_pos_control.Text = StaticTexts.text_posAndAnalyticsSearch;
            posToolStripMenuItem.Text = StaticTexts.text_posAndAnalyticsConfig;
            menuItem_users.Text = text_menuItemUserRights;
            menuItem_users.TextOff = text_menuItemUserRights;
            menuItem_users.TextOn = text_menuItemUserRights;

            menuItemEventList.Text = text_menuItemEventList;
            menuItemEventList.TextOff = text_menuItemEventList;
            menuItemEventList.TextOn = text_menuItemEventList;

            nToolStripMenuItem_network.Text = text_nToolStripMenuItem_network;
            nToolStripMenuItem_network.TextOff = text_nToolStripMenuItem_network;
            nToolStripMenuItem_network.TextOn = text_nToolStripMenuItem_network;

            nToolStripMenuItem_network_properties.Text = text_nToolStripMenuItem_network_properties;
            nToolStripMenuItem_network_properties.TextOff = text_nToolStripMenuItem_network_properties;
            nToolStripMenuItem_network_properties.TextOn = text_nToolStripMenuItem_network_properties;

            menuItemToolBar.Text = text_menuItemToolBar;
            menuItemToolBar.TextOff = text_menuItemToolBar;
            menuItemToolBar.TextOn = text_menuItemToolBar;

            nToolStripMenuItem1.Text = text_nToolStripMenuItem1;
            nToolStripMenuItem1.TextOff = text_nToolStripMenuItem1;
            nToolStripMenuItem1.TextOn = text_nToolStripMenuItem1;

            addressIPToolStripMenuItem.Text = text_addressIPToolStripMenuItem;
            addressIPToolStripMenuItem.TextOff = text_addressIPToolStripMenuItem;
            addressIPToolStripMenuItem.TextOn = text_addressIPToolStripMenuItem;

            menuItemUserManager.Text = text_menuItemUserManager;
            menuItemUserManager.TextOff = text_menuItemUserManager;
            menuItemUserManager.TextOn = text_menuItemUserManager;

            menuItemCameraList.Text = text_menuItemCameraList;
            menuItemCameraList.TextOff = text_menuItemCameraList;
            menuItemCameraList.TextOn = text_menuItemCameraList;

            menuItemClients.Text = text_menuItemClients;
            menuItemClients.TextOff = text_menuItemClients;
            menuItemClients.TextOn = text_menuItemClients;

            menuItemVideoD3D.Text = text_menuItemVideoD3D;
            menuItemVideoD3D.TextOff = text_menuItemVideoD3D;
            menuItemVideoD3D.TextOn = text_menuItemVideoD3D;

            menuItemVideo.Text = text_menuItemVideo;
            menuItemVideo.TextOff = text_menuItemVideo;
            menuItemVideo.TextOn = text_menuItemVideo;

            menuItemEventsConfirmation.Text = text_menuItemEventsConfirmation;
            menuItemEventsConfirmation.TextOff = text_menuItemEventsConfirmation;
            menuItemEventsConfirmation.TextOn = text_menuItemEventsConfirmation;

            menuItemAccessRigths.Text = text_menuItemAccessRigths;
            menuItemAccessRigths.TextOff = text_menuItemAccessRigths;
            menuItemAccessRigths.TextOn = text_menuItemAccessRigths;

            menuItemTools.Text = text_menuItemTools;
            menuItemTools.TextOff = text_menuItemTools;
            menuItemTools.TextOn = text_menuItemTools;

            menuItemLockLayout.Text = text_menuItemLockLayout;
            menuItemLockLayout.TextOff = text_menuItemLockLayout;
            menuItemLockLayout.TextOn = text_menuItemLockLayout;

            menuItemSaveLayout.Text = text_menuItemSaveLayout;
            menuItemSaveLayout.TextOff = text_menuItemSaveLayout;
            menuItemSaveLayout.TextOn = text_menuItemSaveLayout;

            menuItemLoadLayout.Text = text_menuItemLoadLayout;
            menuItemLoadLayout.TextOff = text_menuItemLoadLayout;
            menuItemLoadLayout.TextOn = text_menuItemLoadLayout;

            menuItemDockingMdi.Text = text_menuItemDockingMdi;
            menuItemDockingMdi.TextOff = text_menuItemDockingMdi;
            menuItemDockingMdi.TextOn = text_menuItemDockingMdi;

            menuItemDockingSdi.Text = text_menuItemDockingSdi;
            menuItemDockingSdi.TextOff = text_menuItemDockingSdi;
            menuItemDockingSdi.TextOn = text_menuItemDockingSdi;

            menuItemDockingWindow.Text = text_menuItemDockingWindow;
            menuItemDockingWindow.TextOff = text_menuItemDockingWindow;
            menuItemDockingWindow.TextOn = text_menuItemDockingWindow;

            menuItemSystemMdi.Text = text_menuItemSystemMdi;
            menuItemSystemMdi.TextOff = text_menuItemSystemMdi;
            menuItemSystemMdi.TextOn = text_menuItemSystemMdi;

            menuItemShowDocumentIcon.Text = text_menuItemShowDocumentIcon;
            menuItemShowDocumentIcon.TextOff = text_menuItemShowDocumentIcon;
            menuItemShowDocumentIcon.TextOn = text_menuItemShowDocumentIcon;

            menuItemCurrentEventList.Text = StaticTexts.text_currentEventLog;

            menuItemHelp.Text = text_menuItemHelp;
            menuItemHelp.TextOff = text_menuItemHelp;
            menuItemHelp.TextOn = text_menuItemHelp;

            menuItemAbout.Text = text_menuItemAbout;
            menuItemAbout.TextOff = text_menuItemAbout;
            menuItemAbout.TextOn = text_menuItemAbout;

            commandToolStripMenuItem.Text = text_commandToolStripMenuItem;
            commandToolStripMenuItem.TextOff = text_commandToolStripMenuItem;
            commandToolStripMenuItem.TextOn = text_commandToolStripMenuItem;

            setDClientToolStripMenuItem.Text = text_setDClientToolStripMenuItem;
            setDClientToolStripMenuItem.TextOff = text_setDClientToolStripMenuItem;
            setDClientToolStripMenuItem.TextOn = text_setDClientToolStripMenuItem;

            nToolStripMenuItem_mwTest.Text = text_nToolStripMenuItem_mwTest;
            nToolStripMenuItem_mwTest.TextOff = text_nToolStripMenuItem_mwTest;
            nToolStripMenuItem_mwTest.TextOn = text_nToolStripMenuItem_mwTest;

            menuItemFile.Text = text_menuItemFile;
            menuItemFile.TextOff = text_menuItemFile;
            menuItemFile.TextOn = text_menuItemFile;

            nToolStripMenuItem_configuration.Text = text_nToolStripMenuItem_Configuration;
            nToolStripMenuItem_configuration.TextOff = text_nToolStripMenuItem_Configuration;
            nToolStripMenuItem_configuration.TextOn = text_nToolStripMenuItem_Configuration;

            nToolStripMenuItem_ExportToAvi.Text = text_nToolStripMenuItem_ExportToAvi;
            nToolStripMenuItem_ExportToAvi.TextOff = text_nToolStripMenuItem_ExportToAvi;
            nToolStripMenuItem_ExportToAvi.TextOn = text_nToolStripMenuItem_ExportToAvi;

            // saveConfigurationToolStripMenuItem gets only its Text. SetMenu treats it, and not
            // nToolStripMenuItem_saveConfiguration, as the save entry admins see.
            saveConfigurationToolStripMenuItem.Text = text_saveConfigurationToolStripMenuItem;

            // The PTZ form item reuses the video caption, text_menuItemVideo, so it reads the same
            // as menuItemVideo.
            formPtzControlToolStripMenuItem.Text = text_menuItemVideo;

            // Numbered video captions are built by appending a suffix to one base string. If
            // StaticTexts.text_video holds "Video", the item on this line shows "Video 2" and the
            // 1x1 item shows "Video 1x1".
            nToolStripMenuItemVideo2.Text = StaticTexts.text_video + " 2";
            nToolStripMenuItemVideo3.Text = StaticTexts.text_video + " 3";
            nToolStripMenuItemVideo4.Text = StaticTexts.text_video + " 4";
            nToolStripMenuItemVideo5.Text = StaticTexts.text_video + " 5";
            nToolStripMenuItemVideo6.Text = StaticTexts.text_video + " 6";
            nToolStripMenuItemVideo1x1.Text = StaticTexts.text_video + " 1x1";

            nToolStripMenuItem_maps_editor.Text = text_nToolStripMapsEditor;
            nToolStripMenuItem_maps_editor.TextOff = text_nToolStripMapsEditor;
            nToolStripMenuItem_maps_editor.TextOn = text_nToolStripMapsEditor;

            nToolStripMenuItem_maps_viewer.Text = text_nToolStripMapsViwer;
            nToolStripMenuItem_maps_viewer.TextOff = text_nToolStripMapsViwer;
            nToolStripMenuItem_maps_viewer.TextOn = text_nToolStripMapsViwer;

            nToolStripMenuItem_WaterMark.Text = text_nToolStripWaterMark;
            nToolStripMenuItem_WaterMark.TextOff = text_nToolStripWaterMark;
            nToolStripMenuItem_WaterMark.TextOn = text_nToolStripWaterMark;

            nToolStripMenuItem_checkSystem.Text = text_nToolStripCheckSystem;
            nToolStripMenuItem_checkSystem.TextOff = text_nToolStripCheckSystem;
            nToolStripMenuItem_checkSystem.TextOn = text_nToolStripCheckSystem;

            nToolStripDiag.Text = text_nToolStripDiagnosticWindow;
            nToolStripDiag.TextOff = text_nToolStripDiagnosticWindow;
            nToolStripDiag.TextOn = text_nToolStripDiagnosticWindow;

            // Toolbar buttons get tooltips only. Their Text is not set here, so what they show on
            // the bar itself depends on how they are set up elsewhere.
            nToolStripButtonLogs.ToolTipText = text_ToolStripButtonLogs;
            nToolStripButtonSettings.ToolTipText = StaticTexts.text_applicationSettings;
            nToolStripButtonUsers.ToolTipText = text_nToolStripButtonUsers;
            nToolStripButtonDevices.ToolTipText = text_nToolStripButtonDevices;
            nToolStripButtonSchedule.ToolTipText = text_nToolStripButtonSchedule;
            nToolStripButtonPlayer.ToolTipText = text_nToolStripButtonPlayer;
            // scheduleToolStripMenuItem sits among the button tooltips but is a menu item, so it
            // gets its Text and not a tooltip.
            scheduleToolStripMenuItem.Text = text_scheduleToolStripMenuItem;
            // The first video button is labelled " 1", so the six button tooltips read 1 to 6,
            // while the numbered menu items above start at 2.
            nToolStripButtonVideo.ToolTipText = StaticTexts.text_video + " 1";
            nToolStripButtonVideo_2.ToolTipText = StaticTexts.text_video + " 2";
            nToolStripButtonVideo_3.ToolTipText = StaticTexts.text_video + " 3";
            nToolStripButtonVideo_4.ToolTipText = StaticTexts.text_video + " 4";
            nToolStripButtonVideo_5.ToolTipText = StaticTexts.text_video + " 5";
            nToolStripButtonVideo_6.ToolTipText = StaticTexts.text_video + " 6";

            nToolStripMenuItem_Update.Text = text_Update;
            nToolStripMenuItem_Update.TextOff = text_Update;
            nToolStripMenuItem_Update.TextOn = text_Update;

            configurationBackupToolStripMenuItem.Text = StaticTexts.text_configurationBackup;

            // AVI record export and the Quasaren record export item set earlier are two separate
            // items with separate texts. SetMenu shows or hides both under the same export rights.
            nToolStripMenuItem_AviBackup.Text = StaticTexts.text_RecordExportAvi;
            nToolStripMenuItem_Update.Text = text_Update;
            nToolStripMenuItem_Editros.Text = text_editors;
            nToolStripMenuItem_EditorsMap.Text = text_mapsEditor;
            nToolStripMenuItem_Editors_VideoDivision.Text = text_videoDivision;
            serversConfigurationToolStripMenuItem.Text = text_servers;
            applicationToolStripMenuItem.Text = StaticTexts.text_applicationSettings;
            inputOutputToolStripMenuItem.Text = StaticTexts.text_InputOutputConfigure;
            wizardToolStripMenuItem.Text = StaticTexts.text_wizard;
            recordingsInfoToolStripMenuItem.Text = StaticTexts.text_RecordingsInfo;
            screenshotsViewerToolStripMenuItem.Text = StaticTexts.text_ScreenshotsViewer;
            imageEventWindowMenuItem.Text = StaticTexts.text_TemperatureMeasurements;
            nToolStripMenuItemImportDevFromXML.Text = StaticTexts.text_ImportDevicesFromXML;
		    nToolStripMenuItemExportDevAsXML.Text = StaticTexts.text_ExportDevicesToXML;

		    changePasswordMenuItem.Text = StaticTexts.text_ChangePassword;
        }

        /// <summary>
        /// Shows or hides menu items and toolbar buttons according to the rights of the logged-in
        /// user's group. It does nothing until Root.BaseQuasarenRoot exists. The role block runs
        /// first and the per-right assignments after it, so a per-right line wins wherever both set
        /// the same item.
        /// </summary>
        private void SetMenu()
        {
            // The whole method assumes a logged-in user. Past this guard it dereferences
            // CurrentLogin.User.OwnerGroup with no null checks, and it checks only
            // UserManager.CurrentGroup for null.
            if (Root.BaseQuasarenRoot == null) return;

            // The role block only decides the administrative items. Per-right assignments further
            // down can still override items it sets, such as menuItemToolBar.
            if (Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.GroupType == GroupType.Administrator)
            {
                nToolStripButtonSettings.Visible = true;
                nToolStripMenuItem_configuration.Visible = true;
                nToolStripMenuItem_maps_editor.Visible = true;
                wizardToolStripMenuItem.Visible = true;
                // Even for administrators, the diagnostic window entry appears only in test mode
                // or when the setup enables it. Either condition alone is enough.
                nToolStripDiag.Visible = Common.Static.Version.TestMode || Root.Setup.EnableDiagnosticWindow;
                // This legacy-named save item is hidden for every role. The visible save entry for
                // admins is saveConfigurationToolStripMenuItem on the next line.
                nToolStripMenuItem_saveConfiguration.Visible = false;
                saveConfigurationToolStripMenuItem.Visible = true;
                nToolStripMenuItem_checkSystem.Visible = true;
                // Only the admin branch sets the recorder item. For non-admins it keeps whatever
                // visibility it already had.
                nToolStripMenuItem_recorder.Visible = false;
                inputOutputToolStripMenuItem.Visible = true;
                nToolStripMenuItemDIO.Visible = true;
                configurationBackupToolStripMenuItem.Visible = true;
                menuItemToolBar.Visible = true;
            }
            else
            {
                // Non-admins also lose the Editros and Update entries. The admin branch never sets
                // those two, so for admins they keep their existing visibility.
                nToolStripButtonSettings.Visible = false;
                nToolStripMenuItem_configuration.Visible = false;
                nToolStripMenuItem_maps_editor.Visible = false;
                nToolStripDiag.Visible = false;
                nToolStripMenuItem_Editros.Visible = false;
                nToolStripDiag.Visible = false;
                nToolStripMenuItem_Update.Visible = false;
                nToolStripMenuItem_saveConfiguration.Visible = false;
                saveConfigurationToolStripMenuItem.Visible = false;
                nToolStripMenuItem_checkSystem.Visible = false;
                nToolStripMenuItemDIO.Visible = false;

                // For non-administrators, configuration backup is shown only when their group has
                // the Backup right. With no current group, it stays hidden.
                if (Root.BaseQuasarenRoot.UserManager.CurrentGroup != null && Root.BaseQuasarenRoot.UserManager.CurrentGroup.Backup)
                    configurationBackupToolStripMenuItem.Visible = true;
                else
                    configurationBackupToolStripMenuItem.Visible = false;
                // For non-admins this hides the toolbar menu item, but the VideoOnOff assignment
                // further down sets it again. The value written here therefore never decides the
                // final result.
                menuItemToolBar.Visible = false;
                wizardToolStripMenuItem.Visible = false;
            }

            // C# assignment yields the assigned value, so one chained statement gives all three
            // controls the group's DevicesActive flag.
            menuItemDevices.Visible = menuItemStreamsGroups.Visible =
            nToolStripButtonDevices.Visible = Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.DevicesActive;
            // Export items appear if the group has either the local or the remote export right.
            // Only when both are false do they hide.
            bool b = nToolStripMenuItem_AviBackup.Visible = recordsExportToolStripMenuItem.Visible = Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.ExportActive || Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.ExportRemoteActive;
            // All layout controls, including menuItem6, follow the single LayoutActive flag, so
            // layout save, load and lock appear or disappear together.
            menuItemLockLayout.Visible =
            menuItemLoadLayout.Visible =
            menuItemSaveLayout.Visible = menuItem6.Visible = Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.LayoutActive;
            // The event list menu item and the logs toolbar button are tied together, so a group
            // never sees one without the other.
            menuItemEventList.Visible =
            nToolStripButtonLogs.Visible = Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.LogsActive;
            // Like export, playback needs only one of the two rights, PlaybackActive or
            // PlaybackRemoteActive, to show the player menu item and its toolbar button.
            b = menuItemPlayerNavigator2.Visible = nToolStripButtonPlayer.Visible = Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.PlaybackActive || Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.PlaybackRemoteActive;
            // The PTZ toolbar button and the PTZ form menu item share PtzActive, so both appear or
            // hide together.
            nToolStripButtonPTZ.Visible = nToolStripMenuItem_form_ptz_control.Visible = Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.PtzActive;
            // With no current group, POS search stays visible. Configuration backup in the
            // non-admin branch takes the opposite default and hides.
            if (Root.BaseQuasarenRoot.UserManager.CurrentGroup != null)
                nToolStripMenuItem_form_pos_control.Visible = Root.BaseQuasarenRoot.UserManager.CurrentGroup.Pos;
            else
                nToolStripMenuItem_form_pos_control.Visible = true;
            // The maps viewer follows the group's MapsActive right for every role, whereas the
            // maps editor above is tied to the administrator role alone.
            nToolStripMenuItem_maps_viewer.Visible = Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.MapsActive;
            // This assignment overrides the role block. The toolbar menu item and panel1 end up
            // following VideoOnOff alone, so an administrator without that right loses them and a
            // non-admin with it gets them.
            panel1.Visible = menuItemToolBar.Visible = Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.VideoOnOff;

            // These rights come from UserManager.CurrentGroup rather than the login's OwnerGroup,
            // so they are applied only when that group exists.
            if (Root.BaseQuasarenRoot.UserManager.CurrentGroup != null)
            {
                recordingsInfoToolStripMenuItem.Visible = Root.BaseQuasarenRoot.UserManager.CurrentGroup.RecInfo;
                screenshotsViewerToolStripMenuItem.Visible = Root.BaseQuasarenRoot.UserManager.CurrentGroup.ScreenshotsViewer;
                // Video buttons 1 and 2 always follow the group's flags. Buttons 3 to 6 are set
                // only outside server mode; in server mode they keep their existing visibility.
                nToolStripButtonVideo.Visible = Root.BaseQuasarenRoot.UserManager.CurrentGroup.Video1;
                nToolStripButtonVideo_2.Visible = Root.BaseQuasarenRoot.UserManager.CurrentGroup.Video2;
                if(!Root.IsServerMode)
                {
                    nToolStripButtonVideo_3.Visible = Root.BaseQuasarenRoot.UserManager.CurrentGroup.Video3;
                    nToolStripButtonVideo_4.Visible = Root.BaseQuasarenRoot.UserManager.CurrentGroup.Video4;
                    nToolStripButtonVideo_5.Visible = Root.BaseQuasarenRoot.UserManager.CurrentGroup.Video5;
                    nToolStripButtonVideo_6.Visible = Root.BaseQuasarenRoot.UserManager.CurrentGroup.Video6;
                }
            }
            else
            {
                // With no current group, recordings info and the screenshots viewer are shown. The
                // six video buttons are left as they are.
                recordingsInfoToolStripMenuItem.Visible = true;
                screenshotsViewerToolStripMenuItem.Visible = true;
            }

            // A user with a locked layout can neither dock nor nested-dock panels. The lock menu
            // item's check mark shows that same flag on the next line. This path goes through
            // UserManager.CurrentLogin, not Root.BaseQuasarenRoot.CurrentLogin.
            dockPanel.AllowEndUserNestedDocking = dockPanel.AllowEndUserDocking = !Root.BaseQuasarenRoot.UserManager.CurrentLogin.User.LockedLayout;
            menuItemLockLayout.Checked = Root.BaseQuasarenRoot.UserManager.CurrentLogin.User.LockedLayout;
           
        }

        /// <summary>
        /// Clicking the form's own surface clears the shared selected object. The name is written
        /// in full because the Root alias at the top of the file points to Quasaren.Common.Root,
        /// not to Quasaren.Forms.Root.
        /// </summary>
        private void FormServer_MouseClick(object sender, MouseEventArgs e)
        {
            Quasaren.Forms.Root.SelectedObject = null;
        }
        
        /// <summary>
        /// Each tick of timer1 calls UpdateDateTimeInfo, so the date and time display is refreshed
        /// at the timer's interval.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.UpdateDateTimeInfo();
        }


    }
}
