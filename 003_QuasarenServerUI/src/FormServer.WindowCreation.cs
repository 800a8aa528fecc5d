/*
 * Creates, reuses and restores the dockable tool windows of the main server window. Each window
 * kind has a Create method that checks the current login's group permission, builds the form once
 * through the generic CreateForm helper, stores it in its slot on the shared Windows holder and
 * wires close handlers that keep toolbar or menu check marks in step. A matching property calls
 * that method and then returns the stored form. SetDelegates publishes the Create methods on the
 * Windows holder, wrapped by GetSafeInvoke so they run on the UI thread under lockForm, and
 * ClearDelegates resets those slots to null. GetContentFromPersistString maps persisted type names
 * back to windows through the properties, and ShowDialogSaveLayout writes the dock layout to a
 * user-chosen XML file.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using WeifenLuo.WinFormsUI.Docking.Enums;
using Quasaren.RecInfo.Forms;
using Quasaren.LogSystem.LogSystem_GUI.Forms;
using Quasaren.FileSystem.NPlayer_GUI;
using Quasaren.Forms;
using Quasaren.Video.VideoLog;
using Quasaren.FileSystem.NRecorder_GUI_2.Forms;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Enums;
using Quasaren.ServerUI.Forms;
using Quasaren.Net.QuasarenServer.QuasarenServer_GUI;
using Quasaren.Net.PlaybackServer.PlaybackServer_GUI;
using Quasaren.Net.QuasarenRtspServer.QuasarenRtspServer_GUI;
using static Quasaren.Common.Root;
using Quasaren.InputOutputModule.InputOutput_GUI.Forms;
using Quasaren.Config.Config_GUI.Forms;
using Quasaren.Pos.Forms;
using WebAppDiagnostics;
using Quasaren.ServerUI;
using Quasaren.Common;

namespace Quasaren.ServerUI
{
    public partial class FormServer : Form, IState
    {
        /// <summary>
        /// Show save layout dialog
        /// </summary>
        public bool ShowDialogSaveLayout()
        {
            // The dialog opens in the last layout directory remembered in the CONFIG paths, and
            // the branch below runs only when ShowDialog reports true.
            saveFileDialogLayout.InitialDirectory = SettingsAndPermissions.ApplicationSettings.DefaultPaths.CONFIG.QuasarenLayoutDirectory;
            if (saveFileDialogLayout.ShowDialog())
            {
                string saveFileName = saveFileDialogLayout.FileName;

                // The chosen folder is stored and persisted with SaveToFile before the layout is
                // written, so the next save dialog starts there even if writing the layout fails.
                SettingsAndPermissions.ApplicationSettings.DefaultPaths.CONFIG.QuasarenLayoutDirectory = Path.GetDirectoryName(saveFileName);

                SettingsAndPermissions.ApplicationSettings.DefaultPaths.CONFIG.SaveToFile();

                // When the file name is empty, the layout falls back to a per-user file under the
                // executable's folder built from the current group and login ids, e.g. <exe
                // dir>\Config\Users\<group id>\<user id>\DockPanel.xml.
                if (saveFileName == "")
                {
                    saveFileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Config", "Users",
                        Quasaren.Common.Root.BaseQuasarenRoot.UserManager.CurrentGroup.QuasarenId.ToString(),
                        Quasaren.Common.Root.BaseQuasarenRoot.UserManager.CurrentLogin.User.QuasarenId.ToString(), "DockPanel.xml");
                }

                // Writes the current arrangement of the docked windows. True is returned only
                // after this call completes, so an exception here reaches the caller instead of
                // producing false.
                dockPanel.SaveAsXml(saveFileName);

                return true;
            }
            else
            {
                // False means the user dismissed the dialog, and neither the layout nor the
                // directory setting was written.
                return false;
            }
        }


        #region Safe Forms Creation
        /// <summary>
        /// Shorthand that opens the new window as a tabbed document in the central dock area.
        /// </summary>
        private T CreateForm<T>()
        {
            return CreateForm<T>(DockState.Document);
        }

        /// <summary>
        /// Builds T through its public parameterless constructor and shows it at once. T must be a
        /// DockContent or at least a Form: a DockContent joins dockPanel in the requested state,
        /// and any other Form is shown floating and owned by this window. Any other type fails the
        /// Form cast with InvalidCastException. The casts go through object because an
        /// unconstrained T cannot be cast directly to a class type.
        /// </summary>
        private T CreateForm<T>(DockState state)
        {
            T t = Activator.CreateInstance<T>();
            if (t != null)
            {
                if (t is DockContent)
                {
                    ((DockContent)(object)t).Show(dockPanel, state);
                }
                else
                {
                    ((Form)(object)t).Show(this);
                }
            }
            // The form is already visible here. Callers store it in their Windows slot and check
            // that slot first, so each window kind is built once.
            return t;
        }

        /// <summary>
        /// Maps a persisted window identifier, compared against a type's namespace-qualified name
        /// from Type.ToString(), to the window that should fill that slot. Branches are tested in
        /// order and the first match wins. Where the returned property is one defined below, its
        /// getter creates the window on demand if the login's group allows it, so restoring a
        /// layout also opens the windows it lists. A denied window, an unknown name or a caught
        /// exception gives null.
        /// </summary>
        protected IDockContent GetContentFromPersistString(string persistString)
        {
            try
            {
                if (persistString == typeof(FormEventList).ToString())
                    return FormLogs;

                // The explicit cast to IDockContent is checked at run time. An object that does
                // not implement it throws InvalidCastException, which is logged below, and null is
                // returned.
                if (persistString == typeof(Quasaren.FileSystem.NPlayer_GUI.NPlayer_GUI).ToString())
                    return (IDockContent)FormPlayerNavigator;

                if (persistString == typeof(FormVideoPtzPrimary).ToString())
                    return FormVideo1;

                if (persistString == typeof(VideoForm).ToString())
                    return FormVideo2;

                if (persistString == typeof(FormVideoPtz_3).ToString())
                    return FormVideo3;

                if (persistString == typeof(FormVideoPtz_4).ToString())
                    return FormVideo4;

                if (persistString == typeof(FormVideoPtz_5).ToString())
                    return FormVideo5;

                if (persistString == typeof(FormVideoPtz_6).ToString())
                    return FormVideo6;

                if (persistString == typeof(FormPTZ).ToString())
                    return FormPTZNavigation;

                if (persistString == typeof(DeviceListRecorderForm).ToString())
                    return FormRecorder;

                if (persistString == typeof(Quasaren.Net.ApplicationServers.Forms.FormServersConfig).ToString())
                    return FormServerConfig;

                if (persistString == typeof(Quasaren.Map.Maps.Forms.EditMap).ToString())
                    return FormMapEditor;

                if (persistString == typeof(Quasaren.Map.Maps.Forms.ViewMap).ToString())
                    return FormMapViewer;

                if (persistString == typeof(FormDiag).ToString())
                    return FormDiagnostic;

                if (persistString == typeof(FormDeviceListInServer).ToString())
                    return FormDeviceListInServer;

                if (persistString == typeof(StreamGroupsForm).ToString())
                    return StreamGroupsFormInServer;

                if (persistString == typeof(SlideShowEventForms).ToString())
                    return SlideShowEventFormsInServer;

                if (persistString == typeof(FormConfig2).ToString())
                    return FormSettings;

                if (persistString == typeof(FormDIO).ToString())
                    return FormIO;

                if (persistString == typeof(Quasaren.InputOutputModule.InputOutput_GUI.Forms.FormInputOutput).ToString())
                    return FormInputOutputConfig;

                if (persistString == typeof(FormVideoPtzController).ToString())
                    return FormVideoWindowController;

                if (persistString == typeof(FormCurrentLog).ToString())
                    return CurrentLog;

                if (persistString == typeof(Quasaren.Net.PlaybackServer.PlaybackServer_GUI.PlaybackServerDiagnostic).ToString())
                    return PlaybackServerDiagnostic;

                if (persistString == typeof(Quasaren.Net.QuasarenRtspServer.QuasarenRtspServer_GUI.RtspServerDiagnostic).ToString())
                    return RtspDiagnostic;

                if (persistString == typeof(Quasaren.Net.QuasarenServer.QuasarenServer_GUI.QuasarenServerDiagnostic).ToString())
                    return QuasarenDiagnostic;

                if (persistString == typeof(FormPos).ToString())
                    return FormPOSCFGNavigation;

                if (persistString == typeof(FormPOS).ToString())
                    return FormPOSNavigation;

                if (persistString == typeof(FormRecordingsInfo).ToString())
                    return FormRecordingsInfo;

                if (persistString == typeof(FormScreenshotsViewer).ToString())
                    return FormScreenshotsViewer;
            }
            catch (Exception ex)
            {
                // The exception is logged with a layout-loading prefix rather than rethrown, and
                // the entry falls through to the null return.
                LogException("Loading layout: " + ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// Publishes this window's creation routines on the shared Windows holder, so other code
        /// can open tool windows without a reference to this form. Each Create method is wrapped by
        /// GetSafeInvoke, so callers on worker threads are marshalled to the UI thread.
        /// ShowFormVideo1x1 is assigned directly and runs on whichever thread calls it.
        /// </summary>
        private void SetDelegates()
        {
            Windows.ShowFormVideo1x1 = ShowFormVideo1x1;
            Windows.CreateFormPlayer = GetSafeInvoke(CreateFormPlayer);
            Windows.CreateFormPlaybackServerDiagnostic = GetSafeInvoke(CreateFromPlaybackServerDiagnostic);
            Windows.CreateFormWebServerDiagnostic = GetSafeInvoke(CreateFormWebDiagnostic);
            Windows.CreateFormVideo1 = GetSafeInvoke(CreateFormVideo1);
            Windows.CreateFormVideo2 = GetSafeInvoke(CreateFormVideo2);
            Windows.CreateFormVideo3 = GetSafeInvoke(CreateFormVideo3);
            Windows.CreateFormVideo4 = GetSafeInvoke(CreateFormVideo4);
            Windows.CreateFormVideo5 = GetSafeInvoke(CreateFormVideo5);
            Windows.CreateFormVideo6 = GetSafeInvoke(CreateFormVideo6);
            Windows.CreateFormVideoController = GetSafeInvoke(CreateFormVideoWindowController);
            Windows.CreateFormLogs = GetSafeInvoke(CreateFormLogs);
            Windows.CreateFormMapEdit = GetSafeInvoke(CreateFormEditMap);
            Windows.CreateFormMapViewer = GetSafeInvoke(CreateFormMapViewer);
            Windows.CreateFormPTZ = GetSafeInvoke(CreateFormPTZ);
            Windows.CreateFormPOS = GetSafeInvoke(CreateFormPOS);
            Windows.CreateFormLicenses = GetSafeInvoke(CreateFormLicenses);
            Windows.CreateFormPOSCFG = GetSafeInvoke(CreateFormPOSCFG);
            Windows.CreateFormRecorder = GetSafeInvoke(CreateFormRecorder);
            Windows.CreateFormServersConfig = GetSafeInvoke(CreateFormServersConfig);
            Windows.CreateFormDiagnostic = GetSafeInvoke(CreateFormDiagnostic);
            Windows.CreateFormDevices = GetSafeInvoke(CreateFormDevices);
            Windows.CreateStreamsGroupsForm = GetSafeInvoke(CreateStreamsGroupsForm);
            Windows.CreateImageEventsForm = GetSafeInvoke(CreateImageEventsForm);
            Windows.CreateFormConfiguration = GetSafeInvoke(CreateFormConfiguration);
            Windows.CreateFormIO = GetSafeInvoke(CreateFormIO);
            Windows.CreateFormInputOutputConfig = GetSafeInvoke(CreateInputOutput);
            Windows.CreateFormCurrentLog = GetSafeInvoke(CreateFormCurrentLog);
            Windows.CreateFormAviExport = GetSafeInvoke(CreateFormAviExport);
            Windows.CreateFormDatExport = GetSafeInvoke(CreateFormDatExport);
            Windows.CreateFormRecordExport = GetSafeInvoke(CreateFormRecordExport);
            Windows.CreateFormRtspDiagnostic = GetSafeInvoke(CreateFormRtspDiagnostic);
            Windows.CreateFormQuasarenServerDiagnostic = GetSafeInvoke(CreateFormQuasarenDiagnostic);
            Windows.CreateFormRecordingsInfo = GetSafeInvoke(CreateFormRecordingsInfo);
            Windows.CreateFormScreenshotsViewer = GetSafeInvoke(CreateFormScreenshotsViewer);
        }

        /// <summary>
        /// Sets published slots to null so later calls through the Windows holder cannot reach this
        /// form's methods. Code invoking a slot has to check it for null first.
        /// </summary>
        private void ClearDelegates()
        {
            Windows.ShowFormVideo1x1 = null;
            Windows.CreateFormPlayer = null;
            Windows.CreateFormPlaybackServerDiagnostic = null;
            Windows.CreateFormVideo1 = null;
            Windows.CreateFormVideo2 = null;
            Windows.CreateFormVideo3 = null;
            Windows.CreateFormVideo4 = null;
            Windows.CreateFormVideo5 = null;
            Windows.CreateFormVideo6 = null;
            Windows.CreateFormVideoController = null;
            Windows.CreateFormLogs = null;
            Windows.CreateFormMapEdit = null;
            Windows.CreateFormMapViewer = null;
            Windows.CreateFormPTZ = null;
            Windows.CreateFormPOS = null;
            Windows.CreateFormLicenses = null;
            Windows.CreateFormPOSCFG = null;
            Windows.CreateFormRecorder = null;
            Windows.CreateFormServersConfig = null;
            Windows.CreateFormDiagnostic = null;
            Windows.CreateFormDevices = null;
            Windows.CreateFormConfiguration = null;
            Windows.CreateFormIO = null;
            Windows.CreateFormInputOutputConfig = null;
            Windows.CreateFormCurrentLog = null;
            Windows.CreateFormAviExport = null;
            Windows.CreateFormDatExport = null;
            Windows.CreateFormRecordExport = null;
            Windows.CreateFormRtspDiagnostic = null;
            Windows.CreateFormQuasarenServerDiagnostic = null;
            Windows.CreateFormRecordingsInfo = null;
            Windows.CreateFormScreenshotsViewer = null;
        }

        /// <summary>
        /// Wraps a creation routine so it runs on the thread that owns this form and under
        /// lockForm. From another thread, Control.Invoke blocks until the UI thread has run the
        /// routine and returns its boxed bool, which is unboxed here. On the UI thread the routine
        /// runs directly. The lock serialises creation, and because Monitor locks are re-entrant, a
        /// routine that triggers another wrapped routine on the same thread does not deadlock.
        /// </summary>
        private CreateFormDelegate GetSafeInvoke(CreateFormDelegate del)
        {
            return delegate
            {
                if (this.InvokeRequired)
                    return (bool)Invoke(new Func<bool>(() => { lock (lockForm) return del(); }));
                else
                    lock (lockForm)
                        return del();
            };
        }
        #endregion

        #region Screenshots Form
        /// <summary>
        /// Opens the screenshots viewer as a document tab when the login's group permits it. It
        /// returns false only when the permission is missing. True means the window exists, whether
        /// it was just built or already stored.
        /// </summary>
        private bool CreateFormScreenshotsViewer()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.ScreenshotsViewer)
                return false;

            if (Windows.ScreenshotsViewerForm == null)
                Windows.ScreenshotsViewerForm = CreateForm<FormScreenshotsViewer>();

            return true;
        }

        /// <summary>
        /// Ensures creation, then returns the stored window. If the permission is missing and
        /// nothing is stored, the as-cast yields null.
        /// </summary>
        private FormScreenshotsViewer FormScreenshotsViewer
        {
            get
            {
                CreateFormScreenshotsViewer();
                return Windows.ScreenshotsViewerForm as FormScreenshotsViewer;
            }
        }
        #endregion

        #region Recording info Form
        /// <summary>
        /// Follows the same create-once pattern for the recordings-info window, gated by the
        /// group's RecInfo flag. This window docks on the right edge instead of opening as a
        /// document.
        /// </summary>
        private bool CreateFormRecordingsInfo()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.RecInfo)
                return false;

            if (Windows.RecordingsInfoForm == null)
                Windows.RecordingsInfoForm = CreateForm<FormRecordingsInfo>(DockState.DockRight);

            return true;
        }

        private FormRecordingsInfo FormRecordingsInfo
        {
            get
            {
                CreateFormRecordingsInfo();
                return Windows.RecordingsInfoForm as FormRecordingsInfo;
            }
        }
        #endregion

        #region Maps Form
        /// <summary>
        /// Builds the map viewer once when maps are enabled for the group, subscribes the close
        /// handler and raises the created hook. The subscription happens only on creation, so
        /// repeated calls add no duplicate handlers.
        /// </summary>
        private bool CreateFormMapViewer()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.MapsActive)
                return false;

            if (Windows.MapViewerForm == null)
            {
                Windows.MapViewerForm = CreateForm<Quasaren.Map.Maps.Forms.ViewMap>();
                Windows.MapViewerForm.FormClosed += OnFormMapsViewerClosed;
                OnFormMapViewerCreated(new EventArgs());
            }

            return true;
        }

        private Quasaren.Map.Maps.Forms.ViewMap FormMapViewer
        {
            get
            {
                CreateFormMapViewer();
                return Windows.MapViewerForm as Quasaren.Map.Maps.Forms.ViewMap;
            }
        }

        /// <summary>
        /// Called once per creation, after the viewer is already stored in its slot.
        /// </summary>
        private void OnFormMapViewerCreated(EventArgs e)
        {
        }

        /// <summary>
        /// Detaches itself so the closed form's event no longer references this window. The Windows
        /// slot is not cleared here.
        /// </summary>
        private void OnFormMapsViewerClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormMapsViewerClosed;
        }

        /// <summary>
        /// The map editor follows the viewer's create-once path and uses the same MapsActive
        /// permission, so both windows are allowed or denied together.
        /// </summary>
        private bool CreateFormEditMap()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.MapsActive)
                return false;

            if (Windows.MapEditForm == null)
            {
                Windows.MapEditForm = CreateForm<Quasaren.Map.Maps.Forms.EditMap>();
                Windows.MapEditForm.FormClosed += OnFormMapsEditorClosed;
                OnFormMapEditorCreated(new EventArgs());
            }

            return true;
        }

        private Quasaren.Map.Maps.Forms.EditMap FormMapEditor
        {
            get
            {
                CreateFormEditMap();
                return Windows.MapEditForm as Quasaren.Map.Maps.Forms.EditMap;
            }
        }

        private void OnFormMapEditorCreated(EventArgs e)
        {
        }

        private void OnFormMapsEditorClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormMapsEditorClosed;
        }


        #endregion

        #region PlaybackServerDiagnostic Form
        /// <summary>
        /// Diagnostic windows have no permission check. Each call returns true, and the window is
        /// built as a document tab on first use.
        /// </summary>
        private bool CreateFromPlaybackServerDiagnostic()
        {
            if (Windows.PlaybackServerDiagnosticForm == null)
            {
                Windows.PlaybackServerDiagnosticForm = CreateForm<PlaybackServerDiagnostic>();
            }
            return true;
        }
        private PlaybackServerDiagnostic PlaybackServerDiagnostic
        {
            get
            {
                CreateFromPlaybackServerDiagnostic();
                return Windows.PlaybackServerDiagnosticForm as PlaybackServerDiagnostic;
            }
        }

        /// <summary>
        /// The web server diagnostic window follows the same unconditional create-once rule.
        /// </summary>
        private bool CreateFormWebDiagnostic()
        {
            if (Windows.WebServerDiagnosticForm == null)
            {
                Windows.WebServerDiagnosticForm = CreateForm<WebAppServerDiagnostic>();
            }
            return true;
        }

        /// <summary>
        /// The getter creates the window before the cast, so the result is non-null unless the slot
        /// holds an object of another type.
        /// </summary>
        private WebAppServerDiagnostic WebServerDiagnostic
        {
            get
            {
                CreateFormWebDiagnostic();
                return Windows.WebServerDiagnosticForm as WebAppServerDiagnostic;
            }
        }
        #endregion

        #region RtspDiagnostic Form
        /// <summary>
        /// Follows the same unconditional pattern for the RTSP diagnostic window.
        /// </summary>
        private bool CreateFormRtspDiagnostic()
        {
            if (Windows.RtspDiagnosticForm == null)
            {
                Windows.RtspDiagnosticForm = CreateForm<RtspServerDiagnostic>();
            }
            return true;
        }

        private RtspServerDiagnostic RtspDiagnostic
        {
            get
            {
                CreateFormRtspDiagnostic();
                return Windows.RtspDiagnosticForm as RtspServerDiagnostic;
            }
        }
        #endregion

        #region QuasarenServerDiagnostic Form
        /// <summary>
        /// Follows the same unconditional pattern for the server diagnostic window.
        /// </summary>
        private bool CreateFormQuasarenDiagnostic()
        {
            if (Windows.QuasarenServerDiagnosticForm == null)
            {
                Windows.QuasarenServerDiagnosticForm = CreateForm<QuasarenServerDiagnostic>();
            }
            return true;
        }

        private QuasarenServerDiagnostic QuasarenDiagnostic
        {
            get
            {
                CreateFormQuasarenDiagnostic();
                return Windows.QuasarenServerDiagnosticForm as QuasarenServerDiagnostic;
            }
        }
        #endregion

        #region Recorder Form
        /// <summary>
        /// The recorder device list is refused in two cases: client mode, or a group that is not
        /// Admin. Both return false before the slot is touched. For example, an Admin in client
        /// mode gets false and no window.
        /// </summary>
        private bool CreateFormRecorder()
        {
            if (Quasaren.Common.Root.IsClientMode)
                return false;

            if (BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.GroupType != GroupType.Admin)
                return false;

            if (Windows.RecorderForm == null)
            {
                Windows.RecorderForm = CreateForm<DeviceListRecorderForm>();
            }
            return true;
        }

        private DeviceListRecorderForm FormRecorder
        {
            get
            {
                CreateFormRecorder();
                return Windows.RecorderForm as DeviceListRecorderForm;
            }
        }
        #endregion

        #region Config Form
        /// <summary>
        /// Only Admin groups may open the configuration window. The created hook checks the
        /// settings toolbar button and the close handler unchecks it, so the button follows the
        /// window's lifetime.
        /// </summary>
        private bool CreateFormConfiguration()
        {
            if (BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.GroupType != GroupType.Admin)
                return false;

            if (Windows.ConfigForm == null)
            {
                Windows.ConfigForm = CreateForm<FormConfig2>();
                Windows.ConfigForm.FormClosed += OnFormConfigGUI_FormClosed;
                OnFormConfigGUI_FormCreated(new EventArgs());
            }
            return true;
        }

        private FormConfig2 FormSettings
        {
            get
            {
                CreateFormConfiguration();
                return Windows.ConfigForm as FormConfig2;
            }
        }


        private void OnFormConfigGUI_FormCreated(EventArgs e)
        {
            nToolStripButtonSettings.Checked = true;
        }

        /// <summary>
        /// Unsubscribing first keeps one handler per window instance. The button is cleared
        /// whatever the close reason.
        /// </summary>
        private void OnFormConfigGUI_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormConfigGUI_FormClosed;

            nToolStripButtonSettings.Checked = false;
        }
        #endregion

        #region Devices Form
        /// <summary>
        /// The device list docks on the right when the group has devices enabled. The slot must be
        /// assigned before OnFormDeviceListInServerCreated runs, because that hook reads the
        /// FormDeviceListInServer property, which calls back into this method. With the slot still
        /// null, that call would build another window and recurse without end.
        /// </summary>
        private bool CreateFormDevices()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.DevicesActive)
                return false;
            
            if (Windows.DeviceListForm == null)
            {
                Windows.DeviceListForm = CreateForm<FormDeviceListInServer>(DockState.DockRight);
                Windows.DeviceListForm.FormClosed += OnFormDeviceListInServerClosed;
                OnFormDeviceListInServerCreated(new EventArgs());
            }
            return true;
        }

        private FormDeviceListInServer FormDeviceListInServer
        {
            get
            {
                CreateFormDevices();
                return Windows.DeviceListForm as FormDeviceListInServer;
            }
        }

        private void OnFormDeviceListInServerClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnFormDeviceListInServerClosed;

            nToolStripButtonDevices.Checked = false;
        }

        /// <summary>
        /// Binds the shared device collection to the new window's control and checks the devices
        /// toolbar button. Runs once per created instance.
        /// </summary>
        private void OnFormDeviceListInServerCreated(EventArgs e)
        {
            FormDeviceListInServer.DevicesControl.Devices = BaseQuasarenRoot.Devices;
            nToolStripButtonDevices.Checked = true;
        }
        #endregion

        #region Devices Groups Form
        /// <summary>
        /// The stream groups window reuses the DevicesActive permission and docks on the right. Its
        /// open state is mirrored on menuItemStreamsGroups by the created hook and the close
        /// handler.
        /// </summary>
        private bool CreateStreamsGroupsForm()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.DevicesActive)
                return false;

            if (Windows.DevicesGroupsListForm == null)
            {
                Windows.DevicesGroupsListForm = CreateForm<StreamGroupsForm>(DockState.DockRight);
                Windows.DevicesGroupsListForm.FormClosed += OnStreamGroupsFormInServerClosed;
                OnFormDevicesGroupsListInServerCreated(new EventArgs());
            }
            return true;
        }

        private StreamGroupsForm StreamGroupsFormInServer
        {
            get
            {
                CreateStreamsGroupsForm();
                return Windows.DevicesGroupsListForm as StreamGroupsForm;
            }
        }

        private void OnStreamGroupsFormInServerClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnStreamGroupsFormInServerClosed;

            menuItemStreamsGroups.Checked = false;
        }

        private void OnFormDevicesGroupsListInServerCreated(EventArgs e)
        {
            menuItemStreamsGroups.Checked = true;
        }
        #endregion

        #region ImageEvents Form
        private SlideShowEventForms SlideShowEventFormsInServer
        {
            get
            {
                CreateImageEventsForm();
                return Windows.ImageEventsForm as SlideShowEventForms;
            }
        }

        /// <summary>
        /// The image events window is also gated by DevicesActive. Inicialize receives the
        /// configured number of images per window only here, at creation time.
        /// </summary>
        private bool CreateImageEventsForm()
        {
            if (!BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.DevicesActive)
                return false;

            if (Windows.ImageEventsForm == null)
            {
                Windows.ImageEventsForm = CreateForm<SlideShowEventForms>(DockState.DockRight);
                var slideShowEventForm = Windows.ImageEventsForm as SlideShowEventForms;
                // The as-cast guards the Inicialize call in case the slot holds a different form
                // type.
                if (slideShowEventForm != null)
                {
                    slideShowEventForm.Inicialize(ModulesSetup.EventSnapshot.NumberOfImagesShowOnWindow);
                }

                Windows.ImageEventsForm.FormClosed += OnImageEventsFormInServerClosed;
                OnImageEventsFormInServerCreated(new EventArgs());
            }
            return true;
        }

        /// <summary>
        /// Detaches itself and unchecks the image events menu item, so the menu reflects that the
        /// window is gone.
        /// </summary>
        private void OnImageEventsFormInServerClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                ((Form)sender).FormClosed -= OnImageEventsFormInServerClosed;

            imageEventWindowMenuItem.Checked = false;
        }

        private void OnImageEventsFormInServerCreated(EventArgs e)
        {
            imageEventWindowMenuItem.Checked = true;
        }
        #endregion

        #region Player Form
        /// <summary>
        /// Unlike the other Create methods, this returns true only when it builds the player now.
        /// An existing player or a missing playback permission both give false. The active content
        /// is read before the player is shown, so it refers to the video controller window active
        /// at the time of the call.
        /// </summary>
        private bool CreateFormPlayer()
        {
            if (BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.PlaybackActive && Windows.PlayerForm == null)
            {
                FormVideoPtzController currentForm = dockPanel.ActiveContent as FormVideoPtzController;
                Windows.PlayerForm = CreateForm<NPlayer_GUI>(DockState.DockBottom);
                // When the FloatPlbWin setting is on and that controller's dock panel has an
                // active pane, the player is moved from the bottom dock to the bottom side of that
                // pane.
                if (Root.Setup.FloatPlbWin && currentForm != null && currentForm.DockPanel.ActivePane != null && (Windows.PlayerForm as DockContent) != null)
                    ((DockContent)Windows.PlayerForm).DockTo(currentForm.DockPanel.ActivePane, DockStyle.Bottom, 1);
                // The close handler and created hook are wired only on the creating path, so
                // repeated calls never stack handlers.
                Windows.PlayerForm.FormClosed += OnFormPlayerNavigationClosed;
                OnFormPlayerNavigationCreated(new EventArgs());

                return true;
            }
            return false;
        }
        #endregion
    }
}
