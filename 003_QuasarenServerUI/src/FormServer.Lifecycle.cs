/*
 * Sets up and runs the server main window's lifecycle: menu icons and colours, which video entries
 * are visible, an idle dialog driven by a timer, closing from any thread, and the startup steps.
 * At load, server mode first picks a set of visible video entries, and then the current group's
 * rights hide any entries that group lacks. Sleeper_Tick starts a background thread that stops
 * sleeperTimer, shows SleeperForm modally on the UI thread and then restarts the timer. The
 * sleeperFormNotClosed flag, which both methods share, keeps a second thread from starting while
 * the dialog is open. OnLoad loads the saved layout, builds the menu, starts the windows manager,
 * may run the setup wizard for senior administrators, and shows the counters.
 */
using Quasaren.Common;
using Quasaren.Common.Base;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Users;
using Quasaren.Forms.Common;
using Quasaren.Forms.NBase_GUI;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.Wizard;
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;


namespace Quasaren.ServerUI
{
    public partial class FormServer : Form, IState
    {
        #region Quasaren.Common.Sleeper members.

        #region Codecs

        /// <summary>
        /// Loads each menu image from a file under PaletteSingleton.LayoutPath and sets the Off/On
        /// second font colours to Silver and LightGray. Image.FromFile throws if a file is missing,
        /// so an absent png stops the remaining items from being styled. Several items load
        /// video.png separately, so each gets its own Image instance.
        /// </summary>
        private void InitializeControlsColorAndIcon()
        {
            nToolStripMenuItem_form_pos_control.Image = Image.FromFile(PaletteSingleton.LayoutPath + "pos.png");
            nToolStripMenuItemDIO.Image = Image.FromFile(PaletteSingleton.LayoutPath + "io.png");
            nToolStripMenuItem_maps_viewer.Image = Image.FromFile(PaletteSingleton.LayoutPath + "maps.png");
            formPtzControlToolStripMenuItem.Image = Image.FromFile(PaletteSingleton.LayoutPath + "video.png");
            recordingsInfoToolStripMenuItem.Image = Image.FromFile(PaletteSingleton.LayoutPath + "ri.png");
            nToolStripMenuItemVideo3.Image = Image.FromFile(PaletteSingleton.LayoutPath + "video.png");
            nToolStripMenuItemVideo4.Image = Image.FromFile(PaletteSingleton.LayoutPath + "video.png");
            nToolStripMenuItemVideo5.Image = Image.FromFile(PaletteSingleton.LayoutPath + "video.png");
            nToolStripMenuItemVideo6.Image = Image.FromFile(PaletteSingleton.LayoutPath + "video.png");
            nToolStripMenuItemVideo2.Image = Image.FromFile(PaletteSingleton.LayoutPath + "video.png");
            // Items that get only colours and no image keep whatever image the designer gave them.
            nToolStripMenuItemVideo2.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItemVideo2.OnSecondColorFont = BasePalette.LightGray;
            toolStripMenuItem_video3.Image = Image.FromFile(PaletteSingleton.LayoutPath + "video.png");
            nToolStripMenuItemVideo1x1.Image = Image.FromFile(PaletteSingleton.LayoutPath + "video.png");
            nToolStripMenuItemVideo1x1.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItemVideo1x1.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_controller.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_controller.OnSecondColorFont = BasePalette.LightGray;
            menuItemTreeUserManager.OffSecondColorFont = BasePalette.Silver;
            menuItemTreeUserManager.OnSecondColorFont = BasePalette.LightGray;
            menuItemPlayerNavigator2.Image = Image.FromFile(PaletteSingleton.LayoutPath + "player.png");
            menuItemPlayerNavigator2.OffSecondColorFont = BasePalette.Silver;
            menuItemPlayerNavigator2.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_recorder.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_recorder.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_form_ptz_control.Image = Image.FromFile(PaletteSingleton.LayoutPath + "ptz.png");
            nToolStripMenuItem_form_ptz_control.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_form_ptz_control.OnSecondColorFont = BasePalette.LightGray;
            menuItem_users.OffSecondColorFont = BasePalette.Silver;
            menuItem_users.OnSecondColorFont = BasePalette.LightGray;
            menuItemEventList.Image = Image.FromFile(PaletteSingleton.LayoutPath + "logs.png");
            menuItemEventList.OffSecondColorFont = BasePalette.Silver;
            menuItemEventList.OnSecondColorFont = BasePalette.LightGray;
            menuItemCurrentEventList.Image = Image.FromFile(PaletteSingleton.LayoutPath + "livelogs.png");
            menuItemCurrentEventList.OffSecondColorFont = BasePalette.Silver;
            menuItemCurrentEventList.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_network.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_network.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_network_properties.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_network_properties.OnSecondColorFont = BasePalette.LightGray;
            menuItemToolBar.OffSecondColorFont = BasePalette.Silver;
            menuItemToolBar.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItemDIO.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItemDIO.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_maps_viewer.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_maps_viewer.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem1.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem1.OnSecondColorFont = BasePalette.LightGray;
            addressIPToolStripMenuItem.OffSecondColorFont = BasePalette.Silver;
            addressIPToolStripMenuItem.OnSecondColorFont = BasePalette.LightGray;
            menuItemUserManager.OffSecondColorFont = BasePalette.Silver;
            menuItemUserManager.OnSecondColorFont = BasePalette.LightGray;
            menuItemCameraList.OffSecondColorFont = BasePalette.Silver;
            menuItemCameraList.OnSecondColorFont = BasePalette.LightGray;
            menuItemClients.OffSecondColorFont = BasePalette.Silver;
            menuItemClients.OnSecondColorFont = BasePalette.LightGray;
            menuItemVideoD3D.OffSecondColorFont = BasePalette.Silver;
            menuItemVideoD3D.OnSecondColorFont = BasePalette.LightGray;
            menuItemVideo.OffSecondColorFont = BasePalette.Silver;
            menuItemVideo.OnSecondColorFont = BasePalette.LightGray;
            menuItemEventsConfirmation.OffSecondColorFont = BasePalette.Silver;
            menuItemEventsConfirmation.OnSecondColorFont = BasePalette.LightGray;
            menuItemAccessRigths.OffSecondColorFont = BasePalette.Silver;
            menuItemAccessRigths.OnSecondColorFont = BasePalette.LightGray;
            menuItemTools.OffSecondColorFont = BasePalette.Silver;
            menuItemTools.OnSecondColorFont = BasePalette.LightGray;
            menuItemLockLayout.OffSecondColorFont = BasePalette.Silver;
            menuItemLockLayout.OnSecondColorFont = BasePalette.LightGray;
            menuItemDockingMdi.OffSecondColorFont = BasePalette.Silver;
            menuItemDockingMdi.OnSecondColorFont = BasePalette.LightGray;
            menuItemDockingSdi.OffSecondColorFont = BasePalette.Silver;
            menuItemDockingSdi.OnSecondColorFont = BasePalette.LightGray;
            menuItemDockingWindow.OffSecondColorFont = BasePalette.Silver;
            menuItemDockingWindow.OnSecondColorFont = BasePalette.LightGray;
            menuItemSystemMdi.OffSecondColorFont = BasePalette.Silver;
            menuItemSystemMdi.OnSecondColorFont = BasePalette.LightGray;
            menuItemShowDocumentIcon.OffSecondColorFont = BasePalette.Silver;
            menuItemShowDocumentIcon.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_ExportToAvi.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_ExportToAvi.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_checkSystem.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_checkSystem.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_WaterMark.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_WaterMark.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_saveConfiguration.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_saveConfiguration.OnSecondColorFont = BasePalette.LightGray;
            nToolStripDiag.OffSecondColorFont = BasePalette.Silver;
            nToolStripDiag.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_maps_editor.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_maps_editor.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_AviBackup.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_AviBackup.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_Editros.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_Editros.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_EditorsMap.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_EditorsMap.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_Editors_VideoDivision.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_Editors_VideoDivision.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_configuration.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_configuration.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_recorder2.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_recorder2.OnSecondColorFont = BasePalette.LightGray;
            menuItemHelp.OffSecondColorFont = BasePalette.Silver;
            menuItemHelp.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_Update.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_Update.OnSecondColorFont = BasePalette.LightGray;
            menuItemAbout.OffSecondColorFont = BasePalette.Silver;
            menuItemAbout.OnSecondColorFont = BasePalette.LightGray;
            commandToolStripMenuItem.OffSecondColorFont = BasePalette.Silver;
            commandToolStripMenuItem.OnSecondColorFont = BasePalette.LightGray;
            setDClientToolStripMenuItem.OffSecondColorFont = BasePalette.Silver;
            setDClientToolStripMenuItem.OnSecondColorFont = BasePalette.LightGray;
            nToolStripMenuItem_mwTest.OffSecondColorFont = BasePalette.Silver;
            nToolStripMenuItem_mwTest.OnSecondColorFont = BasePalette.LightGray;
        }


        #endregion Codecs
        /// <summary>
        /// Sets the video menu items and toolbar buttons visible or hidden, first by server mode
        /// and then by the current user group's rights. Rights are applied last and only ever hide,
        /// so they win over server mode.
        /// </summary>
        private void FormServer_Load(object sender, EventArgs e)
        {
            UpdateDateTimeInfo();
            // The 1x1 video entry is hidden in every mode and for every group.
            nToolStripMenuItemVideo1x1.Visible = false;
            #region Codecs
            // In server mode only the first two video pairs (menu item plus toolbar button) are
            // shown and pairs 3 to 6 are hidden. Outside server mode each pair keeps its designer
            // visibility unless a missing right below hides it.
            if (Root.IsServerMode)
            {
                formPtzControlToolStripMenuItem.Visible = true;
                nToolStripButtonVideo.Visible = true;
                nToolStripMenuItemVideo2.Visible = true;
                nToolStripButtonVideo_2.Visible = true;
                nToolStripMenuItemVideo3.Visible = false;
                nToolStripButtonVideo_3.Visible = false;
                nToolStripMenuItemVideo4.Visible = false;
                nToolStripButtonVideo_4.Visible = false;
                nToolStripMenuItemVideo5.Visible = false;
                nToolStripButtonVideo_5.Visible = false;
                nToolStripMenuItemVideo6.Visible = false;
                nToolStripButtonVideo_6.Visible = false;
            }
            
            // Example: in server mode, a group with Video1 true and Video2 false ends with only
            // the first pair visible. Pair 2 was shown by the block above and is hidden again
            // here.
            IUserManager UM = Root.BaseQuasarenRoot.UserManager;
            if (!UM.CurrentGroup.Video1)
            {
                // Video right 1 governs the PTZ-control menu item together with the first video
                // toolbar button.
                formPtzControlToolStripMenuItem.Visible = false;
                nToolStripButtonVideo.Visible = false;
            }
            if (!UM.CurrentGroup.Video2)
            {
                nToolStripMenuItemVideo2.Visible = false;
                nToolStripButtonVideo_2.Visible = false;
            }
            if (!UM.CurrentGroup.Video3)
            {
                nToolStripMenuItemVideo3.Visible = false;
                nToolStripButtonVideo_3.Visible = false;
            }
            if (!UM.CurrentGroup.Video4)
            {
                nToolStripMenuItemVideo4.Visible = false;
                nToolStripButtonVideo_4.Visible = false;
            }
            if (!UM.CurrentGroup.Video5)
            {
                nToolStripMenuItemVideo5.Visible = false;
                nToolStripButtonVideo_5.Visible = false;
            }
            if (!UM.CurrentGroup.Video6)
            {
                nToolStripMenuItemVideo6.Visible = false;
                nToolStripButtonVideo_6.Visible = false;
            }
            #endregion Codecs
        }

        /// <summary>
        /// Runs on the UI thread, because sleeperTimer is a System.Windows.Forms.Timer. The idle
        /// dialog's work moves to a background thread so this handler returns at once. While the
        /// dialog is open the flag is true and further ticks start nothing.
        /// </summary>
        private void Sleeper_Tick(object sender, EventArgs e)
        {
            if (!sleeperFormNotClosed)
            {
                Thread thread = new Thread(ShowSleeperFormAndWaitForCloseThread);
                // A background thread does not keep the process alive if the application exits
                // while the dialog is open.
                thread.IsBackground = true; thread.Start();
            }
        }

        /// <summary>
        /// Runs on its own thread and uses Invoke for every UI step. Invoke blocks this thread
        /// until the delegate finishes on the UI thread, so the steps run in the order written. The
        /// timer is only stopped and restarted when InvokeRequired is true. If this method ran on
        /// the UI thread, the dialog would show but the timer would be left as it was.
        /// </summary>
        private void ShowSleeperFormAndWaitForCloseThread()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                                           {
                                               // Stopping the timer first keeps further ticks from
                                               // queuing behind the modal dialog.
                                               sleeperTimer.Stop();
                                           }));
            }

            // The disposed check is read on the UI thread when marshalling is needed. A disposed
            // form cannot own the dialog, and the method then skips straight to restarting the
            // timer.
            bool isDisposedOrNull = false;
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => 
                    { 
                        isDisposedOrNull = this.IsDisposed || this == null;
                    }));
            }
            else
            {
                isDisposedOrNull = this.IsDisposed || this == null;
            }

            if (!isDisposedOrNull)
            {
                // The flag is set before the dialog is created, so a tick that arrives during
                // creation does not start another thread.
                sleeperFormNotClosed = true;
                SleeperForm sleeper = new SleeperForm();
                if (sleeper != null)
                {
                    if (this.InvokeRequired)
                    {
                        // ShowDialog runs on the UI thread, and Invoke returns only after the user
                        // closes the dialog. So the Dispose below and the flag reset happen after
                        // the dialog has closed.
                        this.Invoke(new Action(() =>
                                                   {
                                                       sleeper.ShowDialog(this);
                                                   }));
                    }
                    else
                    {
                        sleeper.ShowDialog(this);
                    }
                    // Forms shown with ShowDialog are not disposed when they close, so they must
                    // be disposed here.
                    sleeper.Dispose();
                    sleeper = null;
                }
                // Cleared only after the dialog is gone, which lets the next tick start a new
                // thread.
                sleeperFormNotClosed = false;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                                           {
                                               // The next idle interval comes from
                                               // Sleeper.Instance.TimeoutNextWindow, so it can
                                               // differ from the interval that triggered this
                                               // dialog.
                                               sleeperTimer.Interval = Sleeper.Instance.TimeoutNextWindow;
                                               sleeperTimer.Start();
                                           }));
            }
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it queues a call to itself with
        /// BeginInvoke and returns without waiting. That second call then runs on the UI thread and
        /// closes the form.
        /// </summary>
        private void CloseForm()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new CloseFormDelegate(CloseForm));
                return;
            }
            else
            {
                Close();
            }
        }
        #endregion Codecs

        /// <summary>
        /// Checks two messages before normal handling. The end-of-session query sets
        /// systemShutdown, and the show-first-instance message brings this window to the front.
        /// Both messages are still passed on to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_QUERYENDSESSION)
            {
                // Only the flag is set here; whether the session is allowed to end is decided by
                // the base handling below.
                systemShutdown = true;
            }
            else
            //do not forget handle part of message pass to first instance window // with second application start
            if (m.Msg == Program.SingleInstance.WM_SHOWFIRSTINSTANCE)
            {
                // Sent when a second copy of the program starts. The current WindowState is passed
                // along with the handle, for restoring the window.
                Program.WinApi.ShowToFront(this.Handle, this.WindowState);
            }

            // Any exception thrown by base message handling is caught, so a faulty handler
            // cannot end the message loop. The exception is written to the trace output.
            try
            {
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                // The message counts as handled after the error is traced; it is not rethrown.
                System.Diagnostics.Trace.TraceError("FormServer.WndProc: " + ex);
            }

        }

        /// <summary>
        /// base.OnLoad comes first, so the Load event's handlers run before the layout is loaded
        /// and the menu is built.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Refresh repaints the form right away, before the layout loading, which can take a
            // while.
            Refresh();
            // A failed layout load only shows a message; startup still goes on to build the menu
            // and the rest.
            if (!LoadLayout())
            {
                MessageBox.Show("Error while loading the layout.");
            }

            SetMenu();

            // The windows manager is optional and is started only when it exists.
            if (Root.Windows != null)
            {
                Root.Windows.Run();
            }

            // Only users whose owner group is SrAdmin get the wizard check. If CheckAndShow
            // returns true, the form is closed.
            if (Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.GroupType == GroupType.SrAdmin)
            {
                if (WizardManager.Instance.CheckAndShow())
                {
                    this.Close();
                }
            }

            // This line runs on every path, including after the wizard has asked the form to
            // close.
            Root.CountersEngine.DisplayOnServer_AllCounters();
        }


    }
}
