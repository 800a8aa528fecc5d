/*
 * Lazily creates, caches and tracks the main server window's child forms, and handles its
 * remaining menu clicks. Each child form has a slot in Root.Windows. A CreateFormX method first
 * checks the current login's group rights and returns false when access is denied. Otherwise it
 * builds the form through CreateForm<T> only while the slot is null, then usually subscribes a
 * FormClosed handler and calls an OnXCreated hook that checks the matching toolbar button. The
 * matching property calls the create method on demand and returns the slot cast with `as`, so it
 * yields null when access was refused. The menu handlers open dialogs, import or export the device
 * list as XML, and change the password, and Dispose releases the decoder and layout dialogs.
 */
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using static Quasaren.Common.Root;
using Quasaren.Common.Static;
using Quasaren.Forms;
using Quasaren.Forms.FileDialog;
using Quasaren.Forms.NBase_GUI;
using Quasaren.Forms.NBase_GUI.Controls.Menu;
using Quasaren.Forms.QuasarenBase_GUI;
using Quasaren.Forms.Wizard;
using Quasaren.InputOutputModule.InputOutput_GUI.Forms;
using Quasaren.LogSystem.LogSystem_GUI.Forms;
using Quasaren.Pos.Forms;
using Quasaren.Video.VideoLog;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using frm = Quasaren.Forms;
using Licensing.GUI.Forms;

namespace Quasaren.ServerUI
{
    public partial class FormServer : Form, IState
    {
        #region Menu Events

        #region [Player]

        /// <summary>
        /// The null check is on Root.Windows.PlayerForm, but the value returned is
        /// Root.Windows.Player, a separate member. Creation only happens while PlayerForm is still
        /// null.
        /// </summary>
        private IPlayerNavigator FormPlayerNavigator
        {
            get
            {
                if (Root.Windows.PlayerForm == null)
                {
                    CreateFormPlayer();
                }

                return Root.Windows.Player;
            }
        }

        /// <summary>
        /// Detaches itself so the closed form's event no longer references this window. It also
        /// unchecks the Player toolbar button so the button follows the window's lifetime. The `is
        /// Form` test guards the cast when the sender is not a Form.
        /// </summary>
        private void OnFormPlayerNavigationClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormPlayerNavigationClosed;

            nToolStripButtonPlayer.Checked = false;
        }

        /// <summary>
        /// Counterpart of the closed handler: marks the toolbar button as checked once the player
        /// window exists.
        /// </summary>
        private void OnFormPlayerNavigationCreated(EventArgs e)
        {
            nToolStripButtonPlayer.Checked = true;
        }

        #endregion

        #region [Video 1]

        /// <summary>
        /// Returns false without creating anything when the user's group lacks the Video1 right.
        /// When the form already exists it still returns true, so true means "allowed", not "newly
        /// created". The slot is assigned before the closed handler is attached and before the
        /// created hook runs, so anything reading the slot during those calls already sees the new
        /// form.
        /// </summary>
        private bool CreateFormVideo1()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.Video1)
                return false;

            if (Root.Windows.Video1Form == null)
            {
                Root.Windows.Video1Form = (Form)CreateForm<FormVideoPtzPrimary>();
                Root.Windows.Video1Form.FormClosed += OnFormVideoClosed;
                OnFormVideoCreated(new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// When CreateFormVideo1 refuses access, the slot stays null and the `as` cast returns
        /// null, so callers must handle a null window.
        /// </summary>
        private FormVideoPtzPrimary FormVideo1
        {
            get
            {
                if (Root.Windows.Video1Form == null)
                {
                    CreateFormVideo1();
                }

                return Root.Windows.Video1Form as FormVideoPtzPrimary;
            }
        }

        /// <summary>
        /// Unsubscribes from the closing form and clears the Video toolbar button's checked state.
        /// </summary>
        private void OnFormVideoClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormVideoClosed;

            nToolStripButtonVideo.Checked = false;
        }

        private void OnFormVideoCreated(EventArgs e)
        {
            nToolStripButtonVideo.Checked = true;
        }

        #endregion

        #region [Video 2]

        /// <summary>
        /// Same rights-gated pattern, keyed on the Video2 right and the Video2Form slot. The slot
        /// must be set before OnFormVideoSecCreated runs, because that hook reads FormVideo2. With
        /// the slot still null, the getter would call back into this method.
        /// </summary>
        private bool CreateFormVideo2()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.Video2)
                return false;

            if (Root.Windows.Video2Form == null)
            {
                Root.Windows.Video2Form = (Form)CreateForm<VideoForm>();
                Root.Windows.Video2Form.FormClosed += OnFormVideoSecClosed;
                OnFormVideoSecCreated(this, new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// Returns null when the Video2 right is missing, because the slot is never filled.
        /// </summary>
        private VideoForm FormVideo2
        {
            get
            {
                if (Root.Windows.Video2Form == null)
                {
                    CreateFormVideo2();
                }

                return Root.Windows.Video2Form as VideoForm;
            }
        }

        /// <summary>
        /// Unsubscribes and unchecks the second video toolbar button when that window closes.
        /// </summary>
        private void OnFormVideoSecClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormVideoSecClosed;

            nToolStripButtonVideo_2.Checked = false;
        }

        /// <summary>
        /// Unlike the other created hooks, this one also docks the window into this form's
        /// dockPanel by assigning DockPanel. It reaches the form through the FormVideo2 property,
        /// which depends on the slot already being filled by CreateFormVideo2.
        /// </summary>
        private void OnFormVideoSecCreated(object sender, EventArgs e)
        {
            FormVideo2.FormClosed += OnFormVideoSecClosed;
            FormVideo2.DockPanel = dockPanel;
            nToolStripButtonVideo_2.Checked = true;
        }

        /// <summary>
        /// Third video window: gated on the Video3 right. It follows the same create-once,
        /// attach-closed-handler, check-button order as Video1.
        /// </summary>
        private bool CreateFormVideo3()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.Video3)
                return false;

            if (Root.Windows.Video3Form == null)
            {
                Root.Windows.Video3Form = (Form)CreateForm<FormVideoPtz_3>();
                Root.Windows.Video3Form.FormClosed += OnFormVideo3Closed;
                OnFormVideo3Created(new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// Creates on first access when permitted; otherwise the slot stays null and this returns
        /// null.
        /// </summary>
        private FormVideoPtz_3 FormVideo3
        {
            get
            {
                if (Root.Windows.Video3Form == null)
                {
                    CreateFormVideo3();
                }

                return Root.Windows.Video3Form as FormVideoPtz_3;
            }
        }

        /// <summary>
        /// Detaches and unchecks the Video 3 toolbar button so the button reflects whether the
        /// window is open.
        /// </summary>
        private void OnFormVideo3Closed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormVideo3Closed;

            nToolStripButtonVideo_3.Checked = false;
        }

        private void OnFormVideo3Created(EventArgs e)
        {
            nToolStripButtonVideo_3.Checked = true;
        }

        /// <summary>
        /// Fourth video window, gated on the Video4 right. A denied user gets false and no form.
        /// </summary>
        private bool CreateFormVideo4()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.Video4)
                return false;

            if (Root.Windows.Video4Form == null)
            {
                Root.Windows.Video4Form = (Form)CreateForm<FormVideoPtz_4>();
                Root.Windows.Video4Form.FormClosed += OnFormVideo4Closed;
                OnFormVideo4Created(new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// Lazily creates the fourth video window; returns null when the Video4 right is missing.
        /// </summary>
        private FormVideoPtz_4 FormVideo4
        {
            get
            {
                if (Root.Windows.Video4Form == null)
                {
                    CreateFormVideo4();
                }

                return Root.Windows.Video4Form as FormVideoPtz_4;
            }
        }

        /// <summary>
        /// Detaches and unchecks the Video 4 button when the window closes.
        /// </summary>
        private void OnFormVideo4Closed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormVideo4Closed;

            nToolStripButtonVideo_4.Checked = false;
        }

        private void OnFormVideo4Created(EventArgs e)
        {
            nToolStripButtonVideo_4.Checked = true;
        }

        /// <summary>
        /// Fifth video window, gated on the Video5 right, with the same create-once sequence.
        /// </summary>
        private bool CreateFormVideo5()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.Video5)
                return false;

            if (Root.Windows.Video5Form == null)
            {
                Root.Windows.Video5Form = (Form)CreateForm<FormVideoPtz_5>();
                Root.Windows.Video5Form.FormClosed += OnFormVideo5Closed;
                OnFormVideo5Created(new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// Returns null when the Video5 right prevents creation.
        /// </summary>
        private FormVideoPtz_5 FormVideo5
        {
            get
            {
                if (Root.Windows.Video5Form == null)
                {
                    CreateFormVideo5();
                }

                return Root.Windows.Video5Form as FormVideoPtz_5;
            }
        }

        /// <summary>
        /// Detaches and unchecks the Video 5 button when the window closes.
        /// </summary>
        private void OnFormVideo5Closed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormVideo5Closed;

            nToolStripButtonVideo_5.Checked = false;
        }

        private void OnFormVideo5Created(EventArgs e)
        {
            nToolStripButtonVideo_5.Checked = true;
        }

        /// <summary>
        /// Sixth video window, gated on the Video6 right.
        /// </summary>
        private bool CreateFormVideo6()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.Video6)
                return false;

            if (Root.Windows.Video6Form == null)
            {
                Root.Windows.Video6Form = (Form)CreateForm<FormVideoPtz_6>();
                Root.Windows.Video6Form.FormClosed += OnFormVideo6Closed;
                OnFormVideo6Created(new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// Returns null when the Video6 right prevents creation.
        /// </summary>
        private FormVideoPtz_6 FormVideo6
        {
            get
            {
                if (Root.Windows.Video6Form == null)
                {
                    CreateFormVideo6();
                }

                return Root.Windows.Video6Form as FormVideoPtz_6;
            }
        }

        /// <summary>
        /// Detaches and unchecks the Video 6 button when the window closes.
        /// </summary>
        private void OnFormVideo6Closed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormVideo6Closed;

            nToolStripButtonVideo_6.Checked = false;
        }

        private void OnFormVideo6Created(EventArgs e)
        {
            nToolStripButtonVideo_6.Checked = true;
        }

        /// <summary>
        /// No rights check here, so this always returns true. The controller form is created at
        /// most once while its slot is null.
        /// </summary>
        private bool CreateFormVideoWindowController()
        {
            if (Root.Windows.VideoPtzControllerForm == null)
            {
                Root.Windows.VideoPtzControllerForm = (Form)CreateForm<FormVideoPtzController>();
                Root.Windows.VideoPtzControllerForm.FormClosed += OnVideoWindowControllerClosed;
                OnVideoWindowControllerCreated(new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// Calls the create method on every read; it does nothing once the slot is filled. The
        /// value returned comes from Quasaren.Forms.Root.FormVideoController, not from the
        /// Root.Windows.VideoPtzControllerForm slot that the create method fills.
        /// </summary>
        private FormVideoPtzController FormVideoWindowController
        {
            get
            {
                CreateFormVideoWindowController();
                return Quasaren.Forms.Root.FormVideoController;
            }
        }

        /// <summary>
        /// Only detaches the handler; no toolbar button is tied to the controller window.
        /// </summary>
        private void OnVideoWindowControllerClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnVideoWindowControllerClosed;
        }

        private void OnVideoWindowControllerCreated(EventArgs e)
        {
        }

        /// <summary>
        /// When called off the UI thread, marshals itself through Invoke with the same camera. On
        /// the UI thread InvokeRequired is false, so the else branch shows the video in dockPanel.
        /// The empty catch swallows any exception from marshalling or showing, so a failure leaves
        /// no visible trace.
        /// </summary>
        private void ShowFormVideo1x1(ICamera cam)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new ShowPopupVideo1x1Delegate(ShowFormVideo1x1), cam);
                else
                {
                    FormVideoWindow.ShowVideo(dockPanel, cam);
                }
            }
            catch { }
        }

        #endregion

        #region [PTZ Control]

        /// <summary>
        /// Gated on the PtzActive right rather than a numbered video right. The PTZ form is created
        /// docked to the left side.
        /// </summary>
        private bool CreateFormPTZ()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.PtzActive)
                return false;

            if (Root.Windows.PTZFrom == null)
            {
                Root.Windows.PTZFrom = (Form)CreateForm<FormPTZ>(DockState.DockLeft);
                Root.Windows.PTZFrom.FormClosed += OnFormPTZNavigationClosed;
                OnFormPTZNavigationCreated(new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// Protected so derived forms can reach the PTZ window. Like the other properties, it
        /// yields null when creation was refused.
        /// </summary>
        protected FormPTZ FormPTZNavigation
        {
            get
            {
                if (Root.Windows.PTZFrom == null)
                {
                    CreateFormPTZ();
                }

                return Root.Windows.PTZFrom as FormPTZ;
            }
        }

        /// <summary>
        /// Virtual, so a derived form can extend the close reaction; an override that skips the
        /// base call also skips the unsubscribe and the button reset.
        /// </summary>
        protected virtual void OnFormPTZNavigationClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormPTZNavigationClosed;

            nToolStripButtonPTZ.Checked = false;
        }

        /// <summary>
        /// Virtual hook called right after the PTZ form is created; checks the PTZ toolbar button.
        /// </summary>
        protected virtual void OnFormPTZNavigationCreated(EventArgs e)
        {
            nToolStripButtonPTZ.Checked = true;
        }

        #endregion

        #region [POS]

        /// <summary>
        /// No rights check: the POS window is always allowed and opens docked as a document tab.
        /// </summary>
        private bool CreateFormPOS()
        {
            if (Root.Windows.POSFrom == null)
            {
                Root.Windows.POSFrom = (Form)CreateForm<FormPOS>(DockState.Document);
                Root.Windows.POSFrom.FormClosed += OnFormPOSNavigationClosed;
                OnFormPOSNavigationCreated(new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// Never returns null from a refusal, since CreateFormPOS always proceeds; null can only
        /// come from the `as` cast if the slot holds another type.
        /// </summary>
        protected FormPOS FormPOSNavigation
        {
            get
            {
                if (Root.Windows.POSFrom == null)
                {
                    CreateFormPOS();
                }

                return Root.Windows.POSFrom as FormPOS;
            }
        }

        /// <summary>
        /// Only detaches the handler; no toolbar button is associated with the POS window.
        /// </summary>
        protected virtual void OnFormPOSNavigationClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormPOSNavigationClosed;
        }

        protected virtual void OnFormPOSNavigationCreated(EventArgs e)
        {
        }

        #endregion

        #region [Licenses]

        /// <summary>
        /// The licenses window has no rights check and is created once, docked as a document.
        /// </summary>
        private bool CreateFormLicenses()
        {
            if (Root.Windows.LicensesFrom == null)
            {
                Root.Windows.LicensesFrom = (Form)CreateForm<FormLicenses>(DockState.Document);
                Root.Windows.LicensesFrom.FormClosed += OnFormLicensesNavigationClosed;
                OnFormLicensesNavigationCreated(new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// Creates the licenses window on demand and returns it typed as FormLicenses.
        /// </summary>
        protected FormLicenses FormLicensesNavigation
        {
            get
            {
                if (Root.Windows.LicensesFrom == null)
                {
                    CreateFormLicenses();
                }

                return Root.Windows.LicensesFrom as FormLicenses;
            }
        }

        /// <summary>
        /// Virtual close hook that only removes its own subscription.
        /// </summary>
        protected virtual void OnFormLicensesNavigationClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormLicensesNavigationClosed;
        }

        protected virtual void OnFormLicensesNavigationCreated(EventArgs e)
        {
        }

        #endregion

        #region [POS CFG]

        /// <summary>
        /// Despite the similar name, this slot holds FormPos, a different type from the FormPOS
        /// used by CreateFormPOS. It is docked as a document and has no rights check.
        /// </summary>
        private bool CreateFormPOSCFG()
        {
            if (Root.Windows.POSCFGFrom == null)
            {
                Root.Windows.POSCFGFrom = (Form)CreateForm<FormPos>(DockState.Document);
                Root.Windows.POSCFGFrom.FormClosed += OnFormPOSCFGNavigationClosed;
                OnFormPOSCFGNavigationCreated(new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// Returns the POS configuration window, creating it on first access.
        /// </summary>
        protected FormPos FormPOSCFGNavigation
        {
            get
            {
                if (Root.Windows.POSCFGFrom == null)
                {
                    CreateFormPOSCFG();
                }

                return Root.Windows.POSCFGFrom as FormPos;
            }
        }

        /// <summary>
        /// Detaches the handler from the closing POS configuration form.
        /// </summary>
        protected virtual void OnFormPOSCFGNavigationClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormPOSCFGNavigationClosed;
        }

        protected virtual void OnFormPOSCFGNavigationCreated(EventArgs e)
        {
        }
        #endregion

        #region [Diagnostic]

        /// <summary>
        /// No rights check and no FormClosed subscription, so no toolbar state is tied to the
        /// diagnostic window.
        /// </summary>
        private bool CreateFormDiagnostic()
        {
            if (Root.Windows.DiagForm == null)
            {
                Root.Windows.DiagForm = (Form)CreateForm<FormDiag>();
            }

            return true;
        }

        /// <summary>
        /// Calls the create method unconditionally; that method only builds the form while the slot
        /// is null.
        /// </summary>
        private FormDiag FormDiagnostic
        {
            get
            {
                CreateFormDiagnostic();
                return Root.Windows.DiagForm as FormDiag;
            }
        }
        #endregion

        #region [Input/Output]
        /// <summary>
        /// Only groups whose GroupType is Admin may open the digital I/O window. The device list is
        /// handed to the form right after creation. bFormIOVisible is set true only when a new form
        /// is built, not when an existing one is reused.
        /// </summary>
        private bool CreateFormIO()
        {
            if (BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.GroupType != GroupType.Admin)
                return false;

            if (Root.Windows.DigitalIOForm == null)
            {
                Root.Windows.DigitalIOForm = (Form)CreateForm<FormDIO>();
                Root.Windows.DigitalIOForm.FormClosed += formIO_FormClosed;

                (Root.Windows.DigitalIOForm as FormDIO).Devices = BaseQuasarenRoot.Devices;

                bFormIOVisible = true;
            }

            return true;
        }

        /// <summary>
        /// Calls the create method on every read; non-admin users get null because the slot is
        /// never filled.
        /// </summary>
        protected FormDIO FormIO
        {
            get
            {
                CreateFormIO();
                return Root.Windows.DigitalIOForm as FormDIO;
            }
        }

        /// <summary>
        /// Only clears the visibility flag; unlike the other close handlers, it does not detach
        /// itself.
        /// </summary>
        void formIO_FormClosed(object sender, FormClosedEventArgs e)
        {
            bFormIOVisible = false;
        }

        #endregion

        #region [Device Config]

        /// <summary>
        /// Two refusals, checked in order: in client mode the server configuration window is
        /// unavailable to everyone; otherwise only Admin groups may open it.
        /// </summary>
        private bool CreateFormServersConfig()
        {
            if (Root.IsClientMode)
                return false;

            if (BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.GroupType != GroupType.Admin)
                return false;

            if (Root.Windows.ServersConfigForm == null)
            {
                Root.Windows.ServersConfigForm = (Form)CreateForm<Quasaren.Net.ApplicationServers.Forms.FormServersConfig>();
                Root.Windows.ServersConfigForm.FormClosed += OnFormServerConfigClosed;
            }

            return true;
        }

        /// <summary>
        /// Returns null in client mode or for non-admin users, because the slot then stays empty.
        /// </summary>
        protected Quasaren.Net.ApplicationServers.Forms.FormServersConfig FormServerConfig
        {
            get
            {
                if (Root.Windows.ServersConfigForm == null)
                {
                    CreateFormServersConfig();
                }

                return Root.Windows.ServersConfigForm as Quasaren.Net.ApplicationServers.Forms.FormServersConfig;
            }
        }

        /// <summary>
        /// Virtual close hook that removes its own subscription from the closing configuration
        /// form.
        /// </summary>
        protected virtual void OnFormServerConfigClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormServerConfigClosed;
        }

        protected virtual void OnFormServerConfigCreated(EventArgs e)
        {
        }
        #endregion

        #region [Logs]

        /// <summary>
        /// Written with the positive check outside, but it behaves like the other gates: false when
        /// LogsActive is off, true whether the form was just built or already existed.
        /// </summary>
        private bool CreateFormLogs()
        {
            if (BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.LogsActive)
            {
                if (Root.Windows.LogForm == null)
                {
                    Root.Windows.LogForm = (Form)CreateForm<FormEventList>();
                    Root.Windows.LogForm.FormClosed += OnFormLogsClosed;
                    OnFormLogsCreated(new EventArgs());
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null when the group lacks LogsActive.
        /// </summary>
        private FormEventList FormLogs
        {
            get
            {
                if (Root.Windows.LogForm == null)
                {
                    CreateFormLogs();
                }

                return Root.Windows.LogForm as FormEventList;
            }
        }

        /// <summary>
        /// Detaches and unchecks the Logs toolbar button when the log window closes.
        /// </summary>
        private void OnFormLogsClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormLogsClosed;

            nToolStripButtonLogs.Checked = false;
        }

        /// <summary>
        /// Marks the Logs button checked once the log window exists.
        /// </summary>
        private void OnFormLogsCreated(EventArgs e)
        {
            nToolStripButtonLogs.Checked = true;
        }

        #endregion

        #region [Input/Output Configuration]

        /// <summary>
        /// Input/output configuration is limited to Admin groups, the same gate as the digital I/O
        /// window.
        /// </summary>
        private bool CreateInputOutput()
        {
            if (BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.GroupType != GroupType.Admin)
                return false;

            if (Root.Windows.InputOutputConfigForm == null)
            {
                Root.Windows.InputOutputConfigForm = (Form)CreateForm<FormInputOutput>();
                Root.Windows.InputOutputConfigForm.FormClosed += OnFormInputOutputConfigClosed;
            }

            return true;
        }

        /// <summary>
        /// Calls the create method on each read; a refusal leaves the slot empty and this returns
        /// null.
        /// </summary>
        private FormInputOutput FormInputOutputConfig
        {
            get
            {
                CreateInputOutput();
                return Root.Windows.InputOutputConfigForm as FormInputOutput;
            }
        }

        /// <summary>
        /// Detaches the handler from the closing configuration form.
        /// </summary>
        private void OnFormInputOutputConfigClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormInputOutputConfigClosed;
        }

        private void OnFormInputOutputConfigCreated(EventArgs e)
        {
        }

        #endregion

        #region [Current Log]

        /// <summary>
        /// The current-log window has no rights check and no close handler; it is built once while
        /// its slot is empty.
        /// </summary>
        private bool CreateFormCurrentLog()
        {
            if (Root.Windows.CurrentLogsForm == null)
            {
                Root.Windows.CurrentLogsForm = (Form)CreateForm<FormCurrentLog>();
            }

            return true;
        }

        /// <summary>
        /// Creates the current-log window on first read and returns it typed as FormCurrentLog.
        /// </summary>
        private FormCurrentLog CurrentLog
        {
            get
            {
                CreateFormCurrentLog();
                return Root.Windows.CurrentLogsForm as FormCurrentLog;
            }
        }

        #endregion

        #region [Export Avi]

        /// <summary>
        /// The AVI, DAT and record export windows share the single ExportActive right. Each is
        /// created once and has no close handler attached here.
        /// </summary>
        private bool CreateFormAviExport()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.ExportActive)
                return false;

            if (Root.Windows.AviExportForm == null)
            {
                Root.Windows.AviExportForm = (Form)CreateForm<AviBackup_GUI.AviBackup>();
            }

            return true;
        }
        #endregion

        #region [Export Dat]

        /// <summary>
        /// DAT export uses the same ExportActive gate as AVI export and fills the DatExportForm
        /// slot.
        /// </summary>
        private bool CreateFormDatExport()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.ExportActive)
                return false;

            if (Root.Windows.DatExportForm == null)
            {
                Root.Windows.DatExportForm = (Form)CreateForm<DatBackup_GUI.DatBackup>();
            }

            return true;
        }

        /// <summary>
        /// Fills the RecordExportForm slot under the same ExportActive gate.
        /// </summary>
        private bool CreateFormRecordExport()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.ExportActive)
                return false;

            if (Root.Windows.RecordExportForm == null)
            {
                Root.Windows.RecordExportForm = (Form)CreateForm<RecordBackup_GUI.RecordBackupForm>();
            }

            return true;
        }
        #endregion
        #endregion

        /// <summary>
        /// The main window closes only when the wizard's Show returns true; otherwise it stays
        /// open.
        /// </summary>
        private void wizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (WizardManager.Instance.Show())
            {
                Close();
            }
        }

        #region IState Members

        public void UpdateState()
        {
        }
        #endregion

        /// <summary>
        /// Opening is delegated to the shared Root.Windows helper rather than the local
        /// CreateFormPOSCFG.
        /// </summary>
        private void posToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Quasaren.Common.Root.Windows.ShowPOSCFG();
        }

        /// <summary>
        /// Also delegates to Root.Windows rather than the local POS create method.
        /// </summary>
        private void nToolStripMenuItem_form_pos_control_Click(object sender, EventArgs e)
        {
            Quasaren.Common.Root.Windows.ShowPOS();
        }

        /// <summary>
        /// Builds a fresh modal record export dialog on each click, independent of the
        /// RecordExportForm slot. The using block disposes it once the dialog closes.
        /// </summary>
        private void recordsExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (RecordBackup_GUI.RecordBackupForm form = new RecordBackup_GUI.RecordBackupForm())
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Delegates to the shared Root.Windows helper.
        /// </summary>
        private void recordingsInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Quasaren.Common.Root.Windows.ShowRecordingsInfo();
        }

        private void screenshotsViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Quasaren.Common.Root.Windows.ShowScreenshotsViewer();
        }

        /// <summary>
        /// The save dialog is created on first use and then reused. Its extension, filter and
        /// suggested name are reset before every showing. The suggested name joins the devices text
        /// and the program version with an underscore. This ShowDialog returns a bool, and true
        /// triggers the save to the chosen path.
        /// </summary>
        private void nToolStripMenuItemExportDevAsXML_Click(object sender, EventArgs e)
        {
            if (saveFileDialogXML == null)
            {
                saveFileDialogXML = new NSaveFileDialog();
            }

            saveFileDialogXML.DefaultExt = "xml";
            saveFileDialogXML.Filter = "XML|*.xml";
            saveFileDialogXML.FileName = StaticTexts.text_devices + "_" + Quasaren.Common.Static.Version.GetVersion();

            if (saveFileDialogXML.ShowDialog())
            {
                Save.Configuration.SaveDevicesAsXML(saveFileDialogXML.FileName);
            }
        }

        /// <summary>
        /// The open dialog is created lazily and reused. After a file is chosen, the returned count
        /// decides the message. For example, a count of 3 shows the success text, a period, a line
        /// break, then the "added" text followed by 3. A count of 0 or below shows the failure
        /// text, and `?? ""` keeps a null text from reaching MsgShow.
        /// </summary>
        private void nToolStripMenuItemImportDevFromXML_Click(object sender, EventArgs e)
        {
            if (openFileDialogXML == null)
            {
                openFileDialogXML = new NOpenFileDialog();
            }

            openFileDialogXML.DefaultExt = "xml";
            openFileDialogXML.Filter = "XML|*.xml";

            if (openFileDialogXML.ShowDialog())
            {
                int count = Save.Configuration.LoadDevicesFromXML(openFileDialogXML.FileName);
                if (count > 0)
                {
                    Messager.MsgShow(this,
                        StaticTexts.text_DeviceImportSucceeded + "." + Environment.NewLine + StaticTexts.text_added + " " + count,
                        MessageType.Ok);
                }
                else
                    Messager.MsgShow(this,
                        StaticTexts.text_DeviceImportFail ?? "",
                        MessageType.Critical_Error);
            }
        }

        /// <summary>
        /// Delegates to the shared Root.Windows helper.
        /// </summary>
        private void licensesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Quasaren.Common.Root.Windows.ShowLicenses();
        }

        /// <summary>
        /// Opens a new modal licenses dialog at tab index 1. The instance is not disposed here
        /// after ShowDialog returns.
        /// </summary>
        private void label_uregisteredVersion_Click(object sender, EventArgs e)
        {
            var lic = new FormLicenses();
            lic.SetTab(1);
            lic.ShowDialog();
        }

        private void label_uregisteredVersion_MouseEnter(object sender, EventArgs e)
        {
        }

        private void label_uregisteredVersion_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same behavior as clicking the unregistered-version label: a new licenses dialog opened
        /// modally at tab index 1.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            var lic = new FormLicenses();
            lic.SetTab(1);
            lic.ShowDialog();
        }

        /// <summary>
        /// The dialog is prefilled with the stored password, with null replaced by an empty string.
        /// Only on OK is the new password passed through CryptPassword and stored with SetPassword;
        /// cancelling leaves the stored password unchanged.
        /// </summary>
        private void changePasswordMenuItem_Click(object sender, EventArgs e)
        {
            ChangePassword changePassword = new ChangePassword();
            changePassword.CurrentPassword = BaseQuasarenRoot.CurrentLogin.User.Password.Passwd ?? "";
            if (changePassword.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string pass = Quasaren.Common.Base.Password.Password.CryptPassword(changePassword.Password);
                BaseQuasarenRoot.CurrentLogin.User.Password.SetPassword(pass, false);
            }
        }

        /// <summary>
        /// The extra cleanup runs only when disposing is true and components is non-null; otherwise
        /// only base.Dispose runs. avDecoder is set to null after disposal, so a second Dispose
        /// call skips it. If any of these calls throws, the rest of the try block is skipped and
        /// the exception is swallowed. base.Dispose still always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

                try
                {
                    if (avDecoder != null)
                    {
                        avDecoder.Dispose();
                        avDecoder = null;
                    }

                    openFileDialogLayout.Dispose();
                    saveFileDialogLayout.Dispose();
                }
                catch (Exception) { }
            }

            base.Dispose(disposing);
        }
    }
}
