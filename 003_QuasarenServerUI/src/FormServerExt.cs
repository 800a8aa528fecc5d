/*
 * Handles the main window's keyboard shortcuts, toolbar toggles and menu commands, its close
 * sequence, and saving and restoring the docking layout of dockPanel. Toolbar handlers show or
 * close the docked video, player, PTZ, device, settings and log panes, and most menu handlers
 * delegate to Root.Windows or open a modal dialog. On closing, a system shutdown request is
 * handled first. Layout and configuration are then saved, the logoff is logged and shared Root
 * references are cleared before the panes are removed. FormClosed detaches device events and
 * releases the controller and decoders. LoadLayout tries the group or per-user layout file first
 * and falls back to the default layout files.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Firewall_GUI.Forms;
using Quasaren.BackUpWriter.BackUpWriter_GUI.Forms;
using Quasaren.Common;
using Quasaren.Common.Base;
using Quasaren.Common.Enums.LogSystem;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Static;
using Quasaren.Controller.VideoTecDCZ;
using Quasaren.Forms;
using Quasaren.Forms.Controls;
using Quasaren.Forms.NBase_GUI.Forms;
using Quasaren.LogSystem;
using Quasaren.LogSystem.LogSystem_GUI.Forms;
using Quasaren.Root;
using Quasaren.ServerUI.Forms;
using Quasaren.ServerUI.Login;
using TalraRo.Enums;


namespace Quasaren.ServerUI
{
    public partial class FormServer
    {
        /// <summary>
        /// Refreshes the caption from Root.AppTitle and shows the current local time and date as
        /// zero-padded fields. Any exception is swallowed, so a failed refresh never reaches the
        /// caller.
        /// </summary>
        private void UpdateDateTimeInfo()
        {
            try
            {
                this.Text = Quasaren.Common.Root.AppTitle;


                DateTime dt = DateTime.Now;
                // Each field is padded to two digits, so five past nine and three seconds in the
                // morning shows as 09:05:03.
                label_time.Text = dt.Hour.ToString("d2") + ":" + dt.Minute.ToString("d2") + ":" + dt.Second.ToString("d2");
                // Day and month get two digits and the year four, so day 7 of month 3 starts as
                // 07.03. followed by the four-digit year.
                label_date.Text = dt.Day.ToString("d2") + "." + dt.Month.ToString("d2") + "." + dt.Year.ToString("d4");
                // The panel is made visible only after both labels hold values.
                panelDateTime.Visible = true;

            }
            catch (Exception)
            {
            }

        }
        private void nToolStripMenuItem_controller_Click(object sender, EventArgs e)
        {
            FormVideoWindowController.Show();
        }

        /// <summary>
        /// Calls the base handler first. It then maps unmodified F1 to F6 to the video panes and,
        /// in test mode, Ctrl+Alt combinations to diagnostic displays.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Function keys act only with no modifier held. A Ctrl or Alt combination skips this
            // block and goes to the test-mode check below.
            if (e.Modifiers == Keys.None)
            {
                if (e.KeyCode == Keys.F1)
                {
                    FormVideo1.Show(dockPanel);
                }
                else if (e.KeyCode == Keys.F2)
                {
                    FormVideo2.Show(dockPanel);
                }
                else if (e.KeyCode == Keys.F3)
                {
                    // Panes 3 to 6 open by key only outside server mode; F1 and F2 work in both
                    // modes.
                    if (!Quasaren.Common.Root.IsServerMode)
                    {
                        FormVideo3.Show(dockPanel);
                    }
                }
                else if (e.KeyCode == Keys.F4)
                {
                    if (!Quasaren.Common.Root.IsServerMode)
                    {
                        FormVideo4.Show(dockPanel);
                    }
                }
                else if (e.KeyCode == Keys.F5)
                {
                    if (!Quasaren.Common.Root.IsServerMode)
                    {
                        FormVideo5.Show(dockPanel);
                    }
                }
                else if (e.KeyCode == Keys.F6)
                {
                    if (!Quasaren.Common.Root.IsServerMode)
                    {
                        FormVideo6.Show(dockPanel);
                    }
                }

            }
            // This check is separate from the block above, so it runs for every key event. It acts
            // only when both Ctrl and Alt are held and the TestMode flag is set.
            if (Quasaren.Common.Static.Version.TestMode && e.Alt && e.Control)
            {
                // Ctrl+Alt+C opens camera statistics only when the current object in Root.Windows
                // is an ICamera; otherwise the key does nothing.
                if (e.KeyCode == Keys.C && Root.Windows.CurrentObject is ICamera)
                {
                    Quasaren.Forms.FormControlDisplay frm =
                        new Quasaren.Forms.FormControlDisplay(new CtrlCameraStats() { Camera = (Root.Windows.CurrentObject as ICamera) });
                    // Each display opens as a fixed tool window owned by this form, so it stays in
                    // front of it.
                    frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    frm.Show(this);
                }
                else if (e.KeyCode == Keys.B)
                {
                    // Ctrl+Alt+B opens a buffer viewer and needs no current object.
                    FormControlDisplay frm =
                        new Quasaren.Forms.FormControlDisplay(new CtrlBufferViewer());
                    frm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    frm.Show(this);
                }

            }
        }
        /// <summary>
        /// Uses the non-short-circuit &amp; so the layout is saved even when the configuration save
        /// fails. The result is true only when both succeed.
        /// </summary>
        private bool SaveConfiguration()
        {
            return Quasaren.Save.Configuration.SaveAll() & SaveLayout();
        }

        /// <summary>
        /// Runs before the window closes. A system shutdown request is handled first and may cancel
        /// the close; otherwise state is saved and the panes are removed.
        /// </summary>
        private void FormServer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (systemShutdown)
            {
                // The flag is cleared at once, so a later close by the user is not taken for a
                // shutdown again.
                systemShutdown = false;
                // When the setup forbids system shutdown, the user is told and the close is
                // cancelled, so the window keeps running.
                if (!Quasaren.Common.Root.Setup.AllowSystemShutdown)
                {
                    NMessageBox.ShowF(Quasaren.Common.Static.StaticTexts.text_OSShutingDownStopped,
                        Quasaren.Common.Static.StaticTexts.text_CaptionInformation, NMessageBoxButtons.OK);

                    e.Cancel = true;
                    return;
                }
                else
                {
                    // Vypni aplikaciu
                    Root.QuasarenExit();
                }
                
            }
            // Saving happens before CloseAllContents below, so the layout written to disk still
            // holds the panes that were open.
            try
            {
                // Save layout of observer
                SaveLayout();

                // Save configuration
                Quasaren.Save.Configuration.SaveAllAsync();

                // Log
                if (Root.LogSystemObject != null)
                {
                    // The logoff entry is written only when a log system exists, and it is tagged
                    // with the current login.
                    Root.LogSystemObject.AddLogApplication(StaticTexts.text_userLogedOff, Priority.Others,
                        Quasaren.Common.Enums.LogSystem.LogType.UserLogedOff,
                        Root.BaseQuasarenRoot.CurrentLogin, null);
                }

                // Virtual playback cameras are released and Root's parent form and panel are
                // cleared before the panes close.
                Root.PlaybackContainer.ReleaseAllVirtualCamera();

                Root.ParentForm = null;
                Root.ParentPanel = null;
            }
            catch (Exception ex)
            {
                // A failure in any save step is logged with the method where it happened, and the
                // close still goes on.
                Root.LogSystemObject.AddLogException("FormServer: function " + ex.TargetSite + "\n" + ex.ToString());
            }

            // Removing contents has its own try block, so a failure here never cancels the close.
            try
            {
                CloseAllContents();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs after the window is gone. It detaches this form from the device list events and
        /// clears the static references to this form, its dock panel and the hint owner, then
        /// disposes the controller.
        /// </summary>
        private void FormServer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any exception in this block is swallowed, so the window stop, delegate clearing and
            // decoder release below still run.
            try
            {
                ((Quasaren.Root.QuasarenRoot)(Quasaren.Common.Root.RootObj)).Devices.DeviceAdded -= DevicesIp_DeviceAdded;
                ((Quasaren.Root.QuasarenRoot)(Quasaren.Common.Root.RootObj)).Devices.DeviceRemoved -= DevicesIp_DeviceRemoved;

                Root.DockPanelOnTheServer = null;
                Quasaren.Forms.Root.FormDockPanel = null;
                Quasaren.Common.Root.ParentForm = null;
                Quasaren.Common.Root.ParentPanel = null;
                FormHint.DefaultOwner = null;

                ((VideoTecDCZ_controller)Quasaren.Common.Root.Controller).Dispose();
                // Root.Controller is cleared only after the dispose call returns.
                Quasaren.Common.Root.Controller = null;
            }
            catch
            { }
            Quasaren.Common.Root.Windows.Stop();
            ClearDelegates();
            Quasaren.Devices.Camera.ImageCache.GroupOfDecodedFrames.ReleaseDecoders();
            // Lets the monitor power off again now that the window is closed.
            Common.Root.KeepMonitorActive(false);
        }

        /// <summary>
        /// Toolbar toggle for the first video pane. The button's Checked state after the click
        /// decides whether the pane is shown or closed.
        /// </summary>
        private void nToolStripButtonVideo_Click(object sender, EventArgs e)
        {
            // Nothing happens while the pane object has not been created.
            if (FormVideo1 == null)
            {
                return;
            }
            if (nToolStripButtonVideo.Checked)
            {
                FormVideo1.Show(dockPanel);
            }
            else
            {
                // A pane that has not finished initialising is not closed. Instead the button is
                // re-checked, so it keeps showing the pane as open.
                if (FormVideo1.IsInitialized)
                {
                    FormVideo1.Close(true);
                }
                else
                {
                    nToolStripButtonVideo.Checked = true;
                }
            }
        }
        /// <summary>
        /// Same toggle pattern as the first video pane, for pane 3.
        /// </summary>
        private void nToolStripButtonVideo_3_Click(object sender, EventArgs e)
        {
            if (FormVideo3 == null)
            {
                return;
            }
            if (nToolStripButtonVideo_3.Checked)
            {
                FormVideo3.Show(dockPanel);
            }
            else
            {
                if (FormVideo3.IsInitialized)
                {
                    FormVideo3.Close(true);
                }
                else
                {
                    nToolStripButtonVideo_3.Checked = true;
                }
            }

        }
        /// <summary>
        /// Same toggle pattern, for pane 4.
        /// </summary>
        private void nToolStripButtonVideo_4_Click(object sender, EventArgs e)
        {
            if (FormVideo4 == null)
            {
                return;
            }
            if (nToolStripButtonVideo_4.Checked)
            {
                FormVideo4.Show(dockPanel);
            }
            else
            {
                if (FormVideo4.IsInitialized)
                {
                    FormVideo4.Close(true);
                }
                else
                {
                    nToolStripButtonVideo_4.Checked = true;
                }
            }

        }
        /// <summary>
        /// Same toggle pattern, for pane 5.
        /// </summary>
        private void nToolStripButtonVideo_5_Click(object sender, EventArgs e)
        {
            if (FormVideo5 == null)
            {
                return;
            }
            if (nToolStripButtonVideo_5.Checked)
            {
                FormVideo5.Show(dockPanel);
            }
            else
            {
                if (FormVideo5.IsInitialized)
                {
                    FormVideo5.Close(true);
                }
                else
                {
                    nToolStripButtonVideo_5.Checked = true;
                }
            }

        }
        /// <summary>
        /// Same toggle pattern, for pane 6.
        /// </summary>
        private void nToolStripButtonVideo_6_Click(object sender, EventArgs e)
        {
            if (FormVideo6 == null)
            {
                return;
            }
            if (nToolStripButtonVideo_6.Checked)
            {
                FormVideo6.Show(dockPanel);
            }
            else
            {
                if (FormVideo6.IsInitialized)
                {
                    FormVideo6.Close(true);
                }
                else
                {
                    nToolStripButtonVideo_6.Checked = true;
                }
            }
        }
        /// <summary>
        /// The player navigator uses its own ShowForm and CloseForm calls instead of Show and
        /// Close, and closing it has no initialisation check.
        /// </summary>
        private void nToolStripButtonPlayer_Click(object sender, EventArgs e)
        {
            if (FormPlayerNavigator == null)
            {
                return;
            }
            if (nToolStripButtonPlayer.Checked)
            {
                FormPlayerNavigator.ShowForm(dockPanel);
            }
            else
            {
                FormPlayerNavigator.CloseForm();
            }
        }
        /// <summary>
        /// The PTZ, device list, settings and log panes close directly whenever their button is
        /// unchecked, with no initialisation check.
        /// </summary>
        private void nToolStripButtonPTZ_Click(object sender, EventArgs e)
        {
            if (FormPTZNavigation == null)
            {
                return;
            }
            if (nToolStripButtonPTZ.Checked)
            {
                FormPTZNavigation.Show(dockPanel);
            }
            else
            {
                FormPTZNavigation.Close();
            }
        }
        private void nToolStripButtonDevices_Click(object sender, EventArgs e)
        {
            if (FormDeviceListInServer == null)
            {
                return;
            }
            if (nToolStripButtonDevices.Checked)
            {
                FormDeviceListInServer.Show(dockPanel);
            }
            else
            {
                FormDeviceListInServer.Close();
            }
        }
        private void nToolStripButtonSettings_Click(object sender, EventArgs e)
        {
            if (FormSettings == null)
            {
                return;
            }

            if (nToolStripButtonSettings.Checked)
            {
                FormSettings.Show(dockPanel);
            }
            else
            {
                FormSettings.Close();
            }
        }
        /// <summary>
        /// Toggle for video pane 2. Unlike the other video toggles, any exception here is
        /// swallowed.
        /// </summary>
        private void nToolStripButton1_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormVideo2 == null)
                {
                    return;
                }
                if (nToolStripButtonVideo_2.Checked)
                {
                    FormVideo2.Show(dockPanel);
                }
                else
                {
                    if (FormVideo2.IsInitialized)
                    {
                        FormVideo2.Close(true);
                    }
                    else
                    {
                        nToolStripButtonVideo_2.Checked = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Both device events rebuild the whole device list on the root object, whichever device
        /// changed.
        /// </summary>
        private void DevicesIp_DeviceRemoved(object sender, EventArgs e)
        {
            ((Quasaren.Root.QuasarenRoot)Root.BaseQuasarenRoot).UpdateDeviceList();
        }

        /// <summary>
        /// Same rebuild as on removal; the event arguments are not read.
        /// </summary>
        private void DevicesIp_DeviceAdded(object sender, Quasaren.Common.Base.Events.Device.DeviceEventArgs e)
        {
            ((Quasaren.Root.QuasarenRoot)Root.BaseQuasarenRoot).UpdateDeviceList();
        }


        #region Menu Events

        private void nToolStripButtonLogs_Click(object sender, EventArgs e)
        {
            if (FormLogs == null)
            {
                return;
            }
            if (nToolStripButtonLogs.Checked)
            {
                FormLogs.Show(dockPanel);
            }
            else
            {
                FormLogs.Close();
            }
        }

        private void menuItemLoadLayout_Click(object sender, EventArgs e)
        {
            ShowDialogLoadLayout();
        }
        private void menuItemSaveLayout_Click(object sender, EventArgs e)
        {
            ShowDialogSaveLayout();
        }
        /// <summary>
        /// Reports in a message box whether both the configuration and the layout were saved. A
        /// warning is shown when either of them failed.
        /// </summary>
        private void saveConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SaveConfiguration())
            {
                NMessageBox.ShowF(text_savedSuccesfuly, StaticTexts.text_CaptionInformation);
            }
            else
            {
                NMessageBox.ShowF(text_savedFailed, StaticTexts.text_CaptionError,
                    NMessageBoxButtons.OK, NMessageBoxIcons.Warning);
            }
        }
        private void nToolStripMenuItemSave_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Closes only the active document. In SystemMdi style that is the active MDI child;
        /// otherwise it is the dock panel's active document, if there is one.
        /// </summary>
        protected void menuItemClose_Click(object sender, EventArgs e)
        {
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
                this.ActiveMdiChild.Close();
            else if (dockPanel.ActiveDocument != null)
                dockPanel.ActiveDocument.DockHandler.Close();
        }
        protected void menuItemCloseAll_Click(object sender, EventArgs e)
        {
            CloseAllDocuments();
        }
        /// <summary>
        /// Closes every document except the active one.
        /// </summary>
        protected void menuItemCloseAllButThisOne_Click(object sender, EventArgs e)
        {
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                Form activeMdi = ActiveMdiChild;
                foreach (Form form in this.MdiChildren)
                    if (form != activeMdi)
                        form.Close();
            }
            else
            {
                // Iterates over a copy made by ToArray, because closing a document removes it from
                // dockPanel.Documents during the loop.
                foreach (IDockContent document in dockPanel.Documents.ToArray())
                    if (!document.DockHandler.IsActivated)
                        document.DockHandler.Close();
            }
        }

        private void nToolStripMenuItem_login_Click(object sender, EventArgs e)
        {
            // The login dialog is modal and is disposed as soon as it returns; its result is not
            // read.
            using (FormLogin frmLogin = new FormLogin())
            {
                frmLogin.ShowDialog();
            }
        }

        /// <summary>
        /// Goes through the normal close path, so FormClosing saves the layout and configuration.
        /// </summary>
        protected void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected void menuItemPropertyWindow_Click(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowDevices();
        }

        private void groupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowDevicesGroups();
        }

        private void imageEventWindowMenuItem_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowImageEventsForm();
        }

        private void formPtzControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowVideo1();
        }

        private void nToolStripMenuItem_VideoLog_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowVideo2();
        }

        private void menuItemPlayerNavigator2_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowPlayer();
        }
        private void nToolStripMenuItem_recorder2_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowRecorder();
        }
        private void nToolStripMenuItem_form_ptz_control_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowPTZ();
        }

        protected void menuItemEventList_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowLogs();
        }

        protected void menuItemCurrentEventList_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowCurrentLogs();
        }

        protected void menuItemToolBar_Click(object sender, EventArgs e)
        {
            // Toggles the menu check and sets the toolbar panel's visibility to the new value in
            // one statement.
            panel1.Visible = menuItemToolBar.Checked = !menuItemToolBar.Checked;
        }

        private void nToolStripMenuItemIO_Click_1(object sender, EventArgs e)
        {
            Root.Windows.ShowDigitalIO();
        }

        private void nToolStripMenuItem_maps_viewer_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowMapViewer();
        }

        private void serversConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowServersConfiguration();
        }

        private void applicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowConfiguration();
        }

        private void firewallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FirewallControl frmFirewall = new FirewallControl())
            {
                frmFirewall.ShowDialog();
            }
        }

        private void inputOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowInputOutputConfiguration();
        }

        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormTestMS frmTestMS = new FormTestMS();
            frmTestMS.ShowDialog();
        }

        private void nToolStripMenuItemVideo1x1_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowFormVideo1x1(null);
        }

        private void nToolStripMenuItemVideo3_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowVideo3();
        }

        private void nToolStripMenuItemVideo4_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowVideo4();
        }

        private void nToolStripMenuItemVideo5_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowVideo5();
        }

        private void nToolStripMenuItemVideo6_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowVideo6();
        }

        protected void menuItemLockLayout_Click(object sender, EventArgs e)
        {
            // Regular and nested docking are switched together, so both are either allowed or
            // locked.
            dockPanel.AllowEndUserNestedDocking = dockPanel.AllowEndUserDocking = !dockPanel.AllowEndUserDocking;
            // The menu item shows as checked when docking is locked.
            menuItemLockLayout.Checked = !dockPanel.AllowEndUserDocking;
            // The lock state is stored on the logged-in user.
            Root.BaseQuasarenRoot.UserManager.CurrentLogin.User.LockedLayout = menuItemLockLayout.Checked;
        }

        /// <summary>
        /// Handler shared by the four document-style menu items; the sender picks the style.
        /// </summary>
        protected void SetDocumentStyle(object sender, System.EventArgs e)
        {
            DocumentStyle oldStyle = dockPanel.DocumentStyle;
            DocumentStyle newStyle;
            // Any sender other than the three docking items, including menuItemSystemMdi, selects
            // SystemMdi.
            if (sender == menuItemDockingMdi)
                newStyle = DocumentStyle.DockingMdi;
            else if (sender == menuItemDockingWindow)
                newStyle = DocumentStyle.DockingWindow;
            else if (sender == menuItemDockingSdi)
                newStyle = DocumentStyle.DockingSdi;
            else
                newStyle = DocumentStyle.SystemMdi;

            // Choosing the current style again changes nothing.
            if (oldStyle == newStyle)
                return;

            // Documents are closed first only when SystemMdi is on either side of the change.
            // Switches among the three docking styles keep open documents.
            if (oldStyle == DocumentStyle.SystemMdi || newStyle == DocumentStyle.SystemMdi)
                CloseAllDocuments();

            dockPanel.DocumentStyle = newStyle;
            // Exactly one of the four menu items ends up checked, matching the new style.
            menuItemDockingMdi.Checked = (newStyle == DocumentStyle.DockingMdi);
            menuItemDockingWindow.Checked = (newStyle == DocumentStyle.DockingWindow);
            menuItemDockingSdi.Checked = (newStyle == DocumentStyle.DockingSdi);
            menuItemSystemMdi.Checked = (newStyle == DocumentStyle.SystemMdi);
        }

        private void nToolStripMenuItem_ExportToAvi_Click(object sender, EventArgs e)
        {
            // A new export form is created on each click, so repeated clicks open several
            // instances.
            Quasaren.Forms.Video2.Video2Form.VideoForm2 vf2 = new Quasaren.Forms.Video2.Video2Form.VideoForm2();
            vf2.Show(dockPanel);
        }

        private void nToolStripMenuItem_checkSystem_Click(object sender, EventArgs e)
        {
            using (Quasaren.Forms.SystemTesting frmSystemTest = new Quasaren.Forms.SystemTesting())
            {
                frmSystemTest.ShowDialog();
            }
        }

        private void nToolStripMenuItem_WaterMark_Click(object sender, EventArgs e)
        {
        }

        private void nToolStripMenuItem_saveConfiguration_Click(object sender, EventArgs e)
        {
            using (FormConfigurationSave frmConfigSave = new FormConfigurationSave())
            {
                frmConfigSave.ShowDialog();
            }
        }

        private void nToolStripDiag_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowDiagnostic();
        }

        private void nToolStripMenuItem_maps_editor_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowMapEditor();
        }

        private void nToolStripMenuItem_AviBackup_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowAviExport();
        }

        private void exportToDatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowDatExport();
        }

        private void configurationBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FormBackup frmBckup = new FormBackup())
            {
                frmBckup.ShowDialog();
            }
        }

        private void nToolStripMenuItem_Editors_VideoDivision_Click(object sender, EventArgs e)
        {
        }

        private void nToolStripMenuItem_Update_Click(object sender, EventArgs e)
        {
            Root.Update_EngineObject.StartFormUpdate();
        }

        private void menuItemAbout_Click_1(object sender, EventArgs e)
        {
            AboutDialog dlg = new AboutDialog();
            dlg.ShowDialog();
        }

        protected void menuItemDevices_Click(object sender, EventArgs e)
        {
        }

        protected void menuItemVideo_Click(object sender, EventArgs e)
        {

        }

        protected void addressIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Quasaren.Common.Base.AddressIP adr = new Quasaren.Common.Base.AddressIP("rtsp://192.168.20.106:554");
            FormControlDisplay frm =
                new FormControlDisplay(new Quasaren.Common.CtrlsProperty.AddressIPCtrl(adr, true));
            frm.Show();
        }
        protected void menuItemCameraList_Click(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            new FormTest().Show();
        }
        private void toolStripButton1_Click(object sender, EventArgs e)
        {

        }

        private void menuItemUserRights_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Always shows the navigator, whatever state the toolbar button is in.
        /// </summary>
        private void menuItemPlayerNavigator_Click(object sender, EventArgs e)
        {
            FormPlayerNavigator.ShowForm(dockPanel);
        }

        private void nToolStripMenuItem_network_properties_Click(object sender, EventArgs e)
        {
        }

        private void menuItemVideoD3D_Click(object sender, EventArgs e)
        {
        }

        private void nToolStripMenuItem_mwTest_Click(object sender, EventArgs e)
        {
        }

        private void nToolStripMenuItem_rtspDiagnostic_Click(object sender, EventArgs e)
        {
            Root.Windows.ShowRtspServer();
        }

        private void nToolStripMenuItem_quasarenServer_Click(object sender, EventArgs e)
        {
            // Opens the same servers configuration view as the other servers configuration menu
            // item.
            Root.Windows.ShowServersConfiguration();
        }

        private void nToolStripMenuItem_Servers_Firewall_Click(object sender, EventArgs e)
        {
            using (FirewallControl frmFirewall = new FirewallControl())
            {
                frmFirewall.ShowDialog();
            }
        }

        #endregion


        /// <summary>
        /// Finds the first open document whose caption equals text exactly. It compares the form's
        /// Text in SystemMdi style and the tab text otherwise, and returns null when nothing
        /// matches.
        /// </summary>
        protected IDockContent FindDocument(string text)
        {
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                foreach (Form form in this.MdiChildren)
                {
                    // An MDI child that is not an IDockContent gives null from the as cast, even
                    // when its text matches.
                    if (form.Text == text)
                        return form as IDockContent;
                }
                return null;
            }
            else
            {
                foreach (IDockContent content in dockPanel.Documents)
                {
                    if (content.DockHandler.TabText == text)
                        return content;
                }
                return null;
            }
        }

        /// <summary>
        /// Closes every document with dock layout suspended, so the panel lays out once at the end
        /// instead of after each close.
        /// </summary>
        protected void CloseAllDocuments()
        {
            dockPanel.SuspendLayout(true);
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                foreach (Form form in MdiChildren)
                    form.Close();
            }
            else
            {
                // ToArray takes a snapshot, because each Close removes the document from the live
                // collection.
                foreach (IDockContent content in dockPanel.Documents.ToArray())
                {
                    content.DockHandler.Close(false);
                }
            }
            dockPanel.ResumeLayout(true, true);
        }

        /// <summary>
        /// Removes all dock contents, then closes any documents still open. The layout loaders call
        /// this before LoadFromXml so each file starts from an empty panel.
        /// </summary>
        protected void CloseAllContents()
        {
            dockPanel.RemoveAllContents();
            CloseAllDocuments();
        }


        /// <summary>
        /// Clears the panel, then tries Source\DockPanel_default.nconfig next to the executable and
        /// then DockPanel.nconfig there. It returns false when neither exists, which leaves the
        /// panel empty.
        /// </summary>
        public bool LoadDefaultLayout()
        {
            CloseAllContents();

            string defaultLayoutFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                @"Source\DockPanel_default.nconfig");
            if (File.Exists(defaultLayoutFile))
            {
                try
                {
                    // If loading the first file fails, false is returned without trying the second
                    // file.
                    dockPanel.LoadFromXml(defaultLayoutFile, m_deserializeDockContent);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            defaultLayoutFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                "DockPanel.nconfig");
            if (File.Exists(defaultLayoutFile))
            {
                // This load has no try block, so an exception from it reaches the caller.
                dockPanel.LoadFromXml(defaultLayoutFile, m_deserializeDockContent);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads the layout set for the current user group. When the group has none, it loads the
        /// current user's DockPanel.xml from the Users folder of the configuration directory.
        /// </summary>
        public bool LoadLayoutFromGroup()
        {
            if (Root.BaseQuasarenRoot != null)
            {
                // If the group names a layout file that does not exist, the method returns false
                // without trying the per-user file.
                if (Root.BaseQuasarenRoot.UserManager.CurrentGroup.Layout != null)
                {
                    string fileName = Path.Combine(Root.BaseQuasarenRoot.UserManager.CurrentGroup.Layout.Directory.FullName, Root.BaseQuasarenRoot.UserManager.CurrentGroup.Layout.Name);
                    if (File.Exists(fileName))
                    {
                        // Layout is suspended while contents are cleared and reloaded, and the
                        // finally block resumes it on success and on failure alike.
                        dockPanel.SuspendLayout(true);
                        try
                        {
                            CloseAllContents();
                            dockPanel.LoadFromXml(fileName, m_deserializeDockContent);
                        }
                        catch (Exception)
                        {
                            // The finally block still runs before this return, so layout is
                            // resumed.
                            return false;
                        }
                        finally
                        {
                            dockPanel.ResumeLayout(true, true);
                        }

                        return true;
                    }


                }
                else
                {
                    // For group id G and user id U the path is
                    // ConfigurationDirectory\Users\G\U\DockPanel.xml.
                    string layout_file = Path.Combine(Quasaren.Common.Static.Paths.ConfigurationDirectory,
                        "Users",
                        Root.BaseQuasarenRoot.UserManager.CurrentGroup.QuasarenId.ToString(),
                        Root.BaseQuasarenRoot.UserManager.CurrentLogin.User.QuasarenId.ToString(),
                        "DockPanel.xml");
                    if (File.Exists(layout_file))
                    {
                        try
                        {
                            // If the load fails, the contents are already removed and false is
                            // returned, so LoadLayout falls back to the default files.
                            CloseAllContents();
                            dockPanel.LoadFromXml(layout_file, m_deserializeDockContent);
                        }
                        catch (Exception)
                        {
                            return false;
                        }

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false at once when no root object exists. Otherwise it tries the group or user
        /// layout, and on failure the default layouts.
        /// </summary>
        public bool LoadLayout()
        {
            if (Root.BaseQuasarenRoot != null)
            {
                bool ret = false;
                ret = LoadLayoutFromGroup();
                if (!ret)
                    ret = LoadDefaultLayout();

                return ret;
            }
            return false;
        }

        /// <summary>
        /// Writes the current dock layout to DockPanel.xml under
        /// UsersConfigurationDirectory\&lt;group id&gt;\&lt;user id&gt;, creating the folder when
        /// it is missing. Any exception gives false instead of escaping.
        /// </summary>
        public bool SaveLayout()
        {
            try
            {
                string dir = Path.Combine(Quasaren.Common.Static.Paths.UsersConfigurationDirectory,
                    Root.BaseQuasarenRoot.UserManager.CurrentGroup.QuasarenId.ToString(),
                    Root.BaseQuasarenRoot.UserManager.CurrentLogin.User.QuasarenId.ToString());
                // CreateDirectory also builds the group folder when that is missing.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                string layout_file = Path.Combine(dir, "DockPanel.xml");
                dockPanel.SaveAsXml(layout_file);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lets the user pick a layout file, remembers its folder in the application settings and
        /// loads the file into the cleared panel. It returns true only when the load succeeds.
        /// </summary>
        public bool ShowDialogLoadLayout()
        {
            try
            {
                // The dialog opens in the folder remembered from the last load.
                openFileDialogLayout.InitialDirectory = SettingsAndPermissions.ApplicationSettings.DefaultPaths.CONFIG.QuasarenLayoutDirectory;
                // Clearing the name stops an earlier choice from being preselected.
                openFileDialogLayout.FileName = "";



                // A cancelled dialog returns false through the else branch.
                if (openFileDialogLayout.ShowDialog())
                {
                    string ostreamName = "";
                    string InitDir = "";
                    ostreamName = openFileDialogLayout.FileName;
                    InitDir = Path.GetDirectoryName(ostreamName);
                    // The folder is saved to settings before the file is checked, so even a
                    // missing file updates the remembered folder.
                    SettingsAndPermissions.ApplicationSettings.DefaultPaths.CONFIG.QuasarenLayoutDirectory = InitDir;
                    SettingsAndPermissions.ApplicationSettings.DefaultPaths.CONFIG.SaveToFile();
                    if (File.Exists(ostreamName))
                    {
                        // An exception between suspend and resume returns false through the catch;
                        // the finally resumes layout first.
                        dockPanel.SuspendLayout(true);
                        try
                        {
                            CloseAllContents();
                            dockPanel.LoadFromXml(ostreamName, m_deserializeDockContent);
                            return true;
                        }
                        finally
                        {
                            dockPanel.ResumeLayout(true, true);
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            // Reached when the chosen file no longer exists.
            return false;
        }
    }
}
