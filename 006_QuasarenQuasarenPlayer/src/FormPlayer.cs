/*
 * Main playback window: a docking host whose toolbar and F1–F3 keys toggle a video grid, a
 * playback navigator and a device list. These child forms are created lazily through the shared
 * Common.Root.Windows slots and are reached through properties that create them on first access.
 * The constructor and OnLoad register thread-marshalling creator delegates in those slots, and
 * FormClosed clears them. The Folder and File buttons call Clean first, then turn a recording
 * folder or a PAK archive into virtual channels on the first device. SetDivision then sizes the
 * grid to the channel count and binds every channel to a cell. PAK contents are extracted under
 * AppData\TMP, which Clean, CloseForm and no other code here delete.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Seldelor.Utilities.Serializers;
using WeifenLuo.WinFormsUI.Docking;

using Quasaren.Codecs;
using Quasaren.Common;
using Quasaren.Common.Base.Events.Device;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.PTZ;
using Quasaren.Common.Static;
using Quasaren.Devices;
using Quasaren.Devices.PlayerDev;
using Quasaren.FileSystem.Player;
using Quasaren.FileSystem.Recorder;
using Quasaren.Forms;
using Quasaren.Forms.FileDialog;
using Quasaren.Forms.NBase_GUI;
using CalsavexPalette = Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls.Menu;
using Quasaren.Forms.NBase_GUI.Forms;
using Quasaren.Globalizator;
using Quasaren.QuasarenPlayer.Exceptions;
using Quasaren.QuasarenPlayer.Forms;
using Quasaren.QuasarenPlayer.Properties;
using Quasaren.Pos.Forms;
using Quasaren.Root;
using Quasaren.Video.VideoLog;

#pragma warning disable CS1591

namespace Quasaren.QuasarenPlayer
{
    public partial class FormPlayer : Form, IState
    {
        #region fields

        /// <summary>
        /// Static, so every FormPlayer instance shares it; GetSafeInvoke takes it around creator
        /// calls made on the UI thread.
        /// </summary>
        private static object lockForm = new object();
        /// <summary>
        /// Built in the constructor around GetContentFromPersistString, mapping saved layout
        /// entries back to live dock forms.
        /// </summary>
        private DeserializeDockContent m_deserializeDockContent;

        protected ImageList imageList;
        private NToolStrip nToolStrip1;
        private NToolStripButton nToolStripButtonDevices;
        private NToolStripButton nToolStripButtonPlayer;
        private NToolStripButton nToolStripButtonVideo;
        private NToolStripButton nToolStripButtonPOS;
        private System.Windows.Forms.Timer timer1;

        public WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        /// <summary>
        /// Created with the form and disposed in the Dispose override in the designer part, where
        /// any exception from disposal is ignored.
        /// </summary>
        private AvDecoder avDecoder = new AvDecoder();
        /// <summary>
        /// Path of the most recently opened PAK archive; the File dialog starts from it on the next
        /// open.
        /// </summary>
        private string lastPakFile = "";
        public System.Windows.Forms.Panel panel1;
        private NToolStripButton nToolStripButton_Folder;
        private NToolStripButton nToolStripButton_File;
        private NToolStripButton nToolStripButton_Clean;
        /// <summary>
        /// Static running counter for naming folder channels "Camera 1", "Camera 2" and so on; PAK
        /// loads also increment it, and Clean resets it to zero.
        /// </summary>
        private static int camcount = 0;
        /// <summary>
        /// Static folder last picked with the Folder button; the next browse starts at its parent.
        /// </summary>
        private static string lastPath = "";
        private System.ComponentModel.IContainer components = null;

        #region Texts
        /// <summary>
        /// Default English strings for menus and buttons; the constructor passes the form to
        /// TranslateStrings before anything else runs.
        /// </summary>
        string text_menuItemFile = "File";
        string text_menuItemNew = "New";
        string text_menuItemOpen = "Open...";
        string text_nToolStripMenuItemSave = "Save";
        string text_nToolStripMenuItemLoad = "Load";
        string text_menuItemClose = "Close";
        string text_menuItemCloseAllButThisOne = "Close All But This One";
        string text_nToolStripMenuItem_login = "Login";
        string text_menuItemLogout = "Logout";
        string text_menuItemView = "View";
        string text_menuItemPropertyWindow = "Property Window";
        string text_toolStripMenuItem2 = "Devices";
        string text_menuItemTreeUserManager = "Users";
        string text_menuItemPlayerNavigator = "Player";
        string text_nToolStripMenuItem_recorder = "Recorder";
        string text_nToolStripMenuItem_form_ptz_control = "Ptz Control";
        string text_menuItemUserRights = "User Rights";
        string text_menuItemEventList = "Logs";
        string text_nToolStripMenuItem_network = "Network";
        string text_nToolStripMenuItem_network_properties = "Serwer properties";
        string text_menuItemToolBar = "ToolBar";
        string text_nToolStripMenuItem1 = "Test Forms";
        string text_addressIPToolStripMenuItem = "AddressIP";
        string text_menuItemUserManager = "UserManager";
        string text_menuItemCameraList = "Camera List";
        string text_menuItemClients = "Clients";
        string text_menuItemVideoD3D = "Video D3D";
        string text_menuItemVideo = "Video 1";
        string text_menuItemDevices = "Devices";
        string text_menuItemEventsConfirmation = "Events confirmation";
        string text_menuItemAccessRigths = "AccessRights";
        string text_menuItemTools = "Tools";
        string text_menuItemLockLayout = "Lock Layout";
        string text_menuItemSaveLayout = "Save Layout";
        string text_menuItemLoadLayout = "Load Layout";
        string text_menuItemDockingMdi = "Document Style: Docking MDI";
        string text_menuItemDockingSdi = "Document Style: Docking SDI";
        string text_menuItemDockingWindow = "Document Style: Docking Window";
        string text_menuItemSystemMdi = "Document Style: System MDI";
        string text_menuItemShowDocumentIcon = "Show Document Icon";
        string text_menuItemWindow = "Window";
        string text_menuItemHelp = "Help";
        string text_menuItemAbout = "About QUASAREN...";
        string text_commandToolStripMenuItem = "Command";
        string text_setDClientToolStripMenuItem = "SetDClient";
        string text_nToolStripMenuItem_mwTest = "Test";
        string text_nToolStripButtonVideo = "Video";
        string text_nToolStripButtonPlayer = "Player";
        string text_nToolStripButtonSchedule = "Schedule";
        string text_nToolStripButtonPTZ = "PTZ Control";
        string text_nToolStripButtonDevices = "Devices";
        string text_nToolStripButtonUsers = "Users";
        string text_nToolStripButtonSettings = "Properties";
        string text_ToolStripButtonLogs = "Logs";
        string text_scheduleToolStripMenuItem = "Schedule";
        string text_nToolStripMenuItem_Configuration = "Configuration";
        string text_nToolStripMenuItem_ExportToAvi = "Export to Avi";
        string text_saveConfigurationToolStripMenuItem = "Save configuration";
        string text_nToolStripMaps = "Maps";
        string text_nToolStripMapsEditor = "Editor";
        string text_nToolStripMapsViwer = "Viewer";
        string text_nToolStripWaterMark = "Water mark";
        string text_nToolStripMenuItem_AviBackup = "Avi backup";
        string text_nToolStripMenuItem_Servers_Firewall = "Firewall";
        string text_mapsEditor = "Maps editor";
        string text_nToolStripCheckSystem = "Check system";
        string text_nToolStripDiagnosticWindow = "Diagnostic window";
        string text_ConfigurationSaved = "Connfiguration saved.";
        string text_Update = "Update";
        string text_editors = "Editors";
        string text_servers = "Servers";
        string text_videoDivision = "Video division";
        #endregion
        #endregion

        #region formClass
        
        public FormPlayer()
        {
            // Runs before InitializeComponent, so only the form's own fields exist at this point,
            // not its controls.
            Globalizator.Globalizator.TranslateStrings(this, "");
            InitializeComponent();

            nToolStrip1.BackColor = CalsavexPalette.BasePalette.Transparent;
            // Tooltips are assigned from StaticTexts before TranslateControls runs, so the
            // translation pass sees them already set.
            SetTextes();
            Globalizator.Globalizator.TranslateControls(this);

            // DockPanel layout loading needs a callback that turns a persist string into content;
            // this wraps GetContentFromPersistString for that.
            m_deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
            // Registers the player, POS, POS configuration and device-list creators in
            // Common.Root.Windows; ClearDelegates in FormClosed removes them again.
            SetDelegates();

            // Publishes the dock panel and this form globally so other modules can dock their
            // forms here; FormClosing and FormClosed null these references again.
            Quasaren.Forms.Root.FormDockPanel = dockPanel;

            Common.Root.ParentForm = this;
            Common.Root.ParentPanel = dockPanel;

            panel1.Visible = true;
            FormHint.DefaultOwner = this;
        }

        public delegate void CloseFormDelegate();
        /// <summary>
        /// May be called from any thread; off the UI thread it re-posts itself with BeginInvoke and
        /// returns at once, without waiting for the close.
        /// </summary>
        private void CloseForm()
        {
            if (InvokeRequired)
                BeginInvoke(new CloseFormDelegate(CloseForm));
            else
            {
                // Removes the TMP tree that LoadPak extracts into, recursively, before the window
                // closes.
                string path = Path.Combine(Paths.AppDataDirectory, "TMP");
                if (Directory.Exists(path))
                    Directory.Delete(path, true);

                Close();
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Forces a paint before the possibly slow start of the window manager and the creation
            // of the first two child forms.
            Refresh();

            if (Common.Root.Windows != null) Common.Root.Windows.Run();

            // Reading FormVideo1 and FormPlayerNavigator creates those forms on first use; here
            // both are shown at startup.
            FormVideo1.Show(dockPanel);
            FormPlayerNavigator.ShowForm(dockPanel);

            // The export creators are registered here rather than in SetDelegates, so they are
            // available only after the form has loaded; ClearDelegates does not reset them.
            Common.Root.Windows.CreateFormAviExport = GetSafeInvoke(CreateFormAviExport);
            Common.Root.Windows.CreateFormRecordExport = GetSafeInvoke(CreateFormRecordExport);
        }

        void SetTextes()
        {
            nToolStripButtonDevices.ToolTipText = StaticTexts.text_devices;
            nToolStripButtonPlayer.ToolTipText = StaticTexts.text_player;
            nToolStripButtonVideo.ToolTipText = StaticTexts.text_video;
            nToolStripButton_File.ToolTipText = StaticTexts.text_file;
            nToolStripButton_Folder.ToolTipText = StaticTexts.text_folder;
            nToolStripButton_Clean.ToolTipText = StaticTexts.text_clear;
        }

        private void FormServer_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the bare form area clears the global selection.
            Quasaren.Forms.Root.SelectedObject = null;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so these shortcuts fire even while a child
            // control has focus.
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.F1)
                FormVideo1.Show(dockPanel);

            if (e.KeyCode == Keys.F2)
                FormPlayerNavigator.ShowForm(dockPanel);

            if (e.KeyCode == Keys.F3)
                FormDeviceListInServer.Show(dockPanel);
        }

        /// <summary>
        /// Shutdown order here is: release the virtual playback cameras, stop the main video
        /// control, then drop the global parent references; any exception is swallowed so closing
        /// is never cancelled.
        /// </summary>
        private void FormServer_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Common.Root.PlaybackContainer.ReleaseAllVirtualCamera();
                FormVideo1.VideoControl.Stop(true);

                Common.Root.ParentForm = null;
                Common.Root.ParentPanel = null;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Detaches the device list handlers and global references, stops the window manager,
        /// clears the creator delegates and releases the cached frame decoders; only the first
        /// group sits inside the try block.
        /// </summary>
        private void FormServer_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {             
                ((QuasarenRoot)Root.RootObj).Devices.DeviceAdded -= DevicesIp_DeviceAdded;
                ((QuasarenRoot)Root.RootObj).Devices.DeviceRemoved -= DevicesIp_DeviceRemoved;

                Quasaren.Forms.Root.FormDockPanel = null;

                Common.Root.ParentForm = null;
                Common.Root.ParentPanel = null;

                FormHint.DefaultOwner = null;
            }
            catch
            {
            }

            // Outside the try, so a failure here propagates unlike the steps above.
            Common.Root.Windows.Stop();
            ClearDelegates();

            Devices.Camera.ImageCache.GroupOfDecodedFrames.ReleaseDecoders();
        }

        /// <summary>
        /// Returns false in every case; when the content has already been disposed it calls Show on
        /// it with the dock panel.
        /// </summary>
        private bool ShowClose(DockContent content)
        {
            if (content == null)
                   return false;

            if (content.IsDisposed)
                content.Show(dockPanel);

            return false;
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked when this runs, so Checked means "user wants
        /// the window open". Holding Left Alt bypasses the toggle and opens the second video window
        /// instead.
        /// </summary>
        private void nToolStripButtonVideo_Click(object sender, EventArgs e)
        {
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt))
            {
                FormVideo2.Show(dockPanel);
            }
            else
            {
                if (FormVideo1 == null) return;
                if (nToolStripButtonVideo.Checked)
                {
                    FormVideo1.Show(dockPanel);
                    // The grid is filled from the first registered device; with no devices the
                    // null device yields a single-cell layout.
                    IDeviceVideo device = null;
                    if (Common.Root.BaseQuasarenRoot.Devices.Devices.Count >= 1)
                        device = (IDeviceVideo)Common.Root.BaseQuasarenRoot.Devices[0];
                    SetDivision(device);
                }
                else
                {
                    // A video form that has not finished initializing is not closed; the button is
                    // re-checked so it keeps matching the visible window.
                    if(FormVideo1.IsInitialized)
                    FormVideo1.Close();
                    else
                        nToolStripButtonVideo.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same toggle pattern as the video button: checked shows the navigator and rebinds the
        /// grid, unchecked closes the navigator.
        /// </summary>
        private void nToolStripButtonPlayer_Click(object sender, EventArgs e)
        {
            if (FormPlayerNavigator == null) return;
            if (nToolStripButtonPlayer.Checked)
            {
                FormPlayerNavigator.ShowForm(dockPanel);
                IDeviceVideo device = null;
                if (Common.Root.BaseQuasarenRoot.Devices.Devices.Count >= 1)
                    device = (IDeviceVideo)Common.Root.BaseQuasarenRoot.Devices[0];
                SetDivision(device);
            }
            else
            {
                FormPlayerNavigator.CloseForm();
            }
        }

        /// <summary>
        /// Reading FormDeviceListInServer creates the form if the user has device rights; without
        /// them it can be null and the click does nothing.
        /// </summary>
        private void nToolStripButtonDevices_Click(object sender, EventArgs e)
        {
            if (FormDeviceListInServer == null) return;
            if (nToolStripButtonDevices.Checked)
                FormDeviceListInServer.Show(dockPanel);
            else
                FormDeviceListInServer.Close();

        }



        #region devices event
        /// <summary>
        /// Both device events rebuild the root's device list; FormClosed detaches these handlers
        /// from the root's Devices collection.
        /// </summary>
        private void DevicesIp_DeviceRemoved(object sender, EventArgs e)
        {
            ((QuasarenRoot)Common.Root.BaseQuasarenRoot).UpdateDeviceList();
        }

        private void DevicesIp_DeviceAdded(object sender, DeviceEventArgs e)
        {
            ((QuasarenRoot)Common.Root.BaseQuasarenRoot).UpdateDeviceList();
        }
        #endregion
        #endregion

        //CREATE FORMS--------------------------------

        private bool CreateFormAviExport()
        {
            // Users whose group lacks export rights get false and no form; otherwise at most one
            // export form exists at a time, shared through Common.Root.Windows.
            if (!Common.Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.ExportActive)
                return false;

            if (Common.Root.Windows.AviExportForm == null)
            {
                Common.Root.Windows.AviExportForm = CreateForm<AviBackup_GUI.AviBackup>();
            }
            return true;
        }

        private bool CreateFormRecordExport()
        {

            if (!Common.Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.ExportActive)
                return false;

            if (Common.Root.Windows.RecordExportForm == null)
                Common.Root.Windows.RecordExportForm = CreateForm<RecordBackup_GUI.RecordBackupForm>();

            return true;
        }
        /// <summary>
        /// Convenience overload that opens the form as a tabbed document.
        /// </summary>
        private T CreateForm<T>()
        {
            return CreateForm<T>(DockState.Document);
        }
        /// <summary>
        /// T needs a public parameterless constructor. DockContent types are docked into dockPanel
        /// in the given state; any other form is shown as a normal window owned by this form.
        /// </summary>
        private T CreateForm<T>(DockState state)
        {
            T form = Activator.CreateInstance<T>();
            if (form != null)
            {
                if (form is DockContent)
                    (form as DockContent).Show(dockPanel, state);
                else
                    (form as Form).Show(this);
            }
            return form;
        }
        /// <summary>
        /// Matches the saved full type name against each known dock form and returns the live
        /// instance, creating it through the property getters; an unknown name returns null.
        /// </summary>
        protected IDockContent GetContentFromPersistString(string persistString)
        {
            if (persistString == typeof(FileSystem.NPlayer_GUI.NPlayer_GUI).ToString())
                return FormPlayerNavigator as IDockContent;
            else if (persistString == typeof(FormVideoForPlayer).ToString())
                return FormVideo1;
            else if (persistString == typeof(FormDeviceListInServer).ToString())
                return FormDeviceListInServer;
            else if (persistString == typeof(Pos.Forms.FormPos).ToString())
                return FormPOSCFGNavigation;
            else if (persistString == typeof(FormPOS).ToString())
                return FormPOSNavigation;
            return null;
        }
        #region  delegates

        /// <summary>
        /// Each creator is wrapped by GetSafeInvoke so code on any thread can call it;
        /// ClearDelegates must run before the form goes away so nothing calls into a closed window.
        /// </summary>
        private void SetDelegates()
        {
            Common.Root.Windows.CreateFormPlayer = GetSafeInvoke(CreateFormPlayer);
            Common.Root.Windows.CreateFormPOS = GetSafeInvoke(CreateFormPOS);
            Common.Root.Windows.CreateFormPOSCFG = GetSafeInvoke(CreateFormPOSCFG);
            Common.Root.Windows.CreateFormDevices = GetSafeInvoke(CreateFormDevices);
        }
        private void ClearDelegates()
        {
            Common.Root.Windows.CreateFormPlayer = null;
            Common.Root.Windows.CreateFormPOS = null;
            Common.Root.Windows.CreateFormPOSCFG = null;
            Common.Root.Windows.CreateFormDevices = null;
        }

        private delegate T DelegateCreateForm<T>();
        /// <summary>
        /// Off the UI thread the creator runs through a synchronous Invoke and its bool result is
        /// unboxed. On the UI thread it runs directly under the static lock, which is re-entrant,
        /// so a creator that triggers another creator on the same thread does not deadlock.
        /// </summary>
        private CreateFormDelegate GetSafeInvoke(CreateFormDelegate del)
        {
            CreateFormDelegate invoker = () =>
            {
                if (InvokeRequired)
                {
                    return (bool)Invoke(del);
                }
                else
                {
                    lock (lockForm)
                    {
                        return del();
                    }
                }
            };
            return invoker;
        }
        #endregion

        #region devices
        /// <summary>
        /// Returns false when the user lacks device rights. Otherwise it creates the list docked on
        /// the right only if the slot is empty, hooks its close and marks the toolbar button
        /// checked.
        /// </summary>
        private bool CreateFormDevices()
        {
            if (!Common.Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.DevicesActive)
                return false;

            if (Common.Root.Windows.DeviceListForm == null)
            {
                Common.Root.Windows.DeviceListForm = CreateForm<FormDeviceListInServer>(DockState.DockRight);
                Common.Root.Windows.DeviceListForm.FormClosed += OnFormDeviceListInServerClosed;

                // By this point DeviceListForm is already set, so the property read inside the
                // created handler does not create the form a second time.
                OnFormDeviceListInServerCreated(new EventArgs());
            }
            return true;
        }
        /// <summary>
        /// Calls CreateFormDevices on every read, which is a no-op once the form exists.
        /// </summary>
        private FormDeviceListInServer FormDeviceListInServer
        {
            get
            {
                CreateFormDevices();
                return Common.Root.Windows.DeviceListForm as FormDeviceListInServer;
            }
        }
        /// <summary>
        /// Unhooks itself so a later form instance is not tied to this handler, and unchecks the
        /// button so it reflects the closed window.
        /// </summary>
        private void OnFormDeviceListInServerClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                (sender as Form).FormClosed -= OnFormDeviceListInServerClosed;

            nToolStripButtonDevices.Checked = false;
        }
        private void OnFormDeviceListInServerCreated(EventArgs e)
        {
            // Gives the new list the root's device collection and checks the toolbar button.
            if (Common.Root.BaseQuasarenRoot != null)
                FormDeviceListInServer.DevicesControl.Devices = Common.Root.BaseQuasarenRoot.Devices;
            nToolStripButtonDevices.Checked = true;
        }
        #endregion

        #region player
        /// <summary>
        /// Needs playback rights; creates the navigator docked at the bottom and returns true only
        /// when it has just created it, otherwise false.
        /// </summary>
        private bool CreateFormPlayer()
        {
            if (Common.Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.PlaybackActive)
            {
                if (Common.Root.Windows.PlayerForm == null)
                {
                    Common.Root.Windows.PlayerForm = CreateForm<FileSystem.NPlayer_GUI.NPlayer_GUI>(DockState.DockBottom);
                    Common.Root.Windows.PlayerForm.FormClosed += OnFormPlayerNavigationClosed;

                    OnFormPlayerNavigationCreated(new EventArgs());
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the navigator interface held by Common.Root.Windows.Player, not the PlayerForm
        /// slot that CreateFormPlayer fills.
        /// </summary>
        private IPlayerNavigator FormPlayerNavigator
        {
            get
            {
                if (Common.Root.Windows.PlayerForm == null)
                    CreateFormPlayer();

                return Common.Root.Windows.Player;
            }
        }
        private void OnFormPlayerNavigationClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                (sender as Form).FormClosed -= OnFormPlayerNavigationClosed;

            nToolStripButtonPlayer.Checked = false;
        }
        private void OnFormPlayerNavigationCreated(EventArgs e)
        {
            nToolStripButtonPlayer.Checked = true;
        }
        #endregion

        #region video1
        /// <summary>
        /// Creates the main video form as a document tab if the slot is empty; no rights check
        /// applies, so it always returns true.
        /// </summary>
        private bool CreateFormVideo1()
        {
            if (Common.Root.Windows.Video1Form == null)
            {
                Common.Root.Windows.Video1Form = CreateForm<FormVideoForPlayer>();
                Common.Root.Windows.Video1Form.FormClosed += OnFormVideoClosed;

                OnFormVideoCreated(new EventArgs());
            }
            return true;
        }
        /// <summary>
        /// Lazy accessor used all over this class; each read re-creates the form once its slot is
        /// empty again.
        /// </summary>
        private FormVideoForPlayer FormVideo1
        {
            get
            {
                if (Common.Root.Windows.Video1Form == null)
                    CreateFormVideo1();

                return Common.Root.Windows.Video1Form as FormVideoForPlayer;
            }
        }
        private void OnFormVideoClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                (sender as Form).FormClosed -= OnFormVideoClosed;

            nToolStripButtonVideo.Checked = false;
        }
        private void OnFormVideoCreated(EventArgs e)
        {
            nToolStripButtonVideo.Checked = true;
        }
        #endregion

        #region video2
        /// <summary>
        /// The second video window requires the Video2 group right; without it FormVideo2 returns
        /// whatever the slot holds, possibly null.
        /// </summary>
        private bool CreateFormVideo2()
        {
            if (!Common.Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.Video2)
                return false;

            if (Common.Root.Windows.Video2Form == null)
            {
                Common.Root.Windows.Video2Form = CreateForm<VideoForm>();
                Common.Root.Windows.Video2Form.FormClosed += OnFormVideoSecClosed;

                OnFormVideoSecCreated(this, new EventArgs());
            }
            return true;
        }
        private VideoForm FormVideo2
        {
            get
            {
                if (Common.Root.Windows.Video2Form == null)
                    CreateFormVideo2();

                return Common.Root.Windows.Video2Form as VideoForm;
            }
        }
        private void OnFormVideoSecClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                (sender as Form).FormClosed -= OnFormVideoSecClosed;


        }
        private void OnFormVideoSecCreated(object sender, EventArgs e)
        {
            FormVideo2.FormClosed += OnFormVideoSecClosed;
            // Gives the second video window this form's dock panel.
            FormVideo2.DockPanel = dockPanel;
        }
        #endregion

        #region POS

        /// <summary>
        /// Creates the POS form as a document on first request; POSFrom is the slot name used by
        /// Common.Root.Windows.
        /// </summary>
        private bool CreateFormPOS()
        {
            if (Common.Root.Windows.POSFrom == null)
            {
                Common.Root.Windows.POSFrom = CreateForm<FormPOS>();
                Common.Root.Windows.POSFrom.FormClosed += OnFormPOSNavigationClosed;

                OnFormPOSNavigationCreated(new EventArgs());
            }
            return true;
        }
        protected Quasaren.Forms.FormPOS FormPOSNavigation
        {
            get
            {
                if (Common.Root.Windows.POSFrom == null)
                    CreateFormPOS();

                return Common.Root.Windows.POSFrom as Quasaren.Forms.FormPOS;
            }
        }
        /// <summary>
        /// Virtual hooks for the POS forms; here they only unhook the close handler, and the
        /// created hooks do nothing.
        /// </summary>
        protected virtual void OnFormPOSNavigationClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                (sender as Form).FormClosed -= OnFormPOSNavigationClosed;
        }
        protected virtual void OnFormPOSNavigationCreated(EventArgs e)
        {
        }

        #endregion

        #region POSCFG

        private bool CreateFormPOSCFG()
        {
            if (Common.Root.Windows.POSCFGFrom == null)
            {
                Common.Root.Windows.POSCFGFrom = CreateForm<Pos.Forms.FormPos>();
                Common.Root.Windows.POSCFGFrom.FormClosed += OnFormPOSCFGNavigationClosed;

                OnFormPOSCFGNavigationCreated(new EventArgs());
            }
            return true;
        }
        protected Quasaren.Pos.Forms.FormPos FormPOSCFGNavigation
        {
            get
            {
                if (Common.Root.Windows.POSCFGFrom == null)
                    CreateFormPOSCFG();

                return Common.Root.Windows.POSCFGFrom as Quasaren.Pos.Forms.FormPos;
            }
        }
        protected virtual void OnFormPOSCFGNavigationClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
                (sender as Form).FormClosed -= OnFormPOSCFGNavigationClosed;
        }
        protected virtual void OnFormPOSCFGNavigationCreated(EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// IState member; this form keeps no state to refresh here.
        /// </summary>
        public void UpdateState()
        {

        }

        private void posToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Common.Root.Windows.ShowPOSCFG();
        }

        private void nToolStripMenuItem_form_pos_control_Click(object sender, EventArgs e)
        {
            Common.Root.Windows.ShowPOS();
        }
        /// <summary>
        /// Chooses the smallest grid that fits the camera count: for example 1 or 0 gives One, 4
        /// gives Quad, 5 gives Nine, 16 gives Sixteen, 20 gives TwentyFive and 26 or more give
        /// ThirtyFour.
        /// </summary>
        private Division GetDivision(int cameraCount)
        {
            if (cameraCount <= 1)
                return Division.One;
            if (cameraCount > 1 && cameraCount <= 4)
                return Division.Quad;
            if (cameraCount > 4 && cameraCount <= 9)
                return Division.Nine;
            if (cameraCount > 9 && cameraCount <= 16)
                return Division.Sixteen;
            if (cameraCount > 16 && cameraCount <= 25)
                return Division.TwentyFive;
            else
                return Division.ThirtyFour;
        }

        /// <summary>
        /// The grid is reset to live and emptied before the dialog opens, so it stays empty if the
        /// user cancels.
        /// </summary>
        private void nToolStripButton_Folder_Click(object sender, EventArgs e)
        {
            FormVideo1.VideoControl.SetAllCamerasAsLive();
            FormVideo1.VideoControl.RemoveAllCameras();
            using (NFolderBrowserDialog fdb = new NFolderBrowserDialog())
            {
                try
                {
                    // When lastPath is not a usable folder or has no parent, the exception is
                    // swallowed and the dialog keeps its default start folder.
                    DirectoryInfo di = new DirectoryInfo(lastPath);
                    fdb.SelectedPath = di.Parent.FullName;
                }
                catch {; }

                bool result = fdb.ShowDialog();
                if (result)
                {
                    // Clean runs before loading, so each folder normally replaces the previous
                    // recordings; see Clean for the Left Ctrl exception.
                    Clean();
                    lastPath = fdb.SelectedPath;
                    LoadFolder(fdb.SelectedPath);
                }
            }
        }
        /// <summary>
        /// Adds one virtual channel per call on the first device, which is cast to PlayerDevice.
        /// The chosen folder must contain a subfolder named exactly "index"; otherwise a message is
        /// shown and nothing is added.
        /// </summary>
        private void LoadFolder(string dir)
        {
            PlayerDevice player = null;
            if (Common.Root.BaseQuasarenRoot.Devices.Devices.Count >= 1)
                player = (PlayerDevice)Common.Root.BaseQuasarenRoot.Devices[0];

            // Starts at the current time and is lowered to the channel's earliest recording,
            // giving the point where playback begins.
            DateTime recordFromNearest = DateTime.Now;
            DirectoryInfo di = new DirectoryInfo(dir);
            DirectoryInfo[] dirs = di.GetDirectories();
            bool indexExist = false;
            foreach (var folder in dirs)
            {
                if (folder.Name == "index") indexExist = true;
            }
            if (!indexExist)
            {
                NMessageBox.ShowF(StaticTexts.text_folderContainsIncorrectData);
            }
            else
            {
                if (player != null)
                {
                    player.IsFromFolder = true;
                    camcount++;

                    ICamera virtCamera = new PlayerChannel(player, 666);

                    virtCamera.Name = "Camera " + camcount.ToString(); ;
                    virtCamera.Visible = true;
                    ((ICameraStream)virtCamera).Device.Visible = true;

                    virtCamera.Record.RootFolder = dir;
                    // A folder already used as some channel's root is not opened or added again;
                    // the counter has still advanced and the name is still consumed.
                    bool recordSourceExist = true;
                    foreach (ICamera cam in player.Cameras)
                    {
                        if (virtCamera.Record.RootFolder == cam.Record.RootFolder)
                        {
                            recordSourceExist = false;
                        }
                    }
                    if ((recordSourceExist)&&(indexExist))
                    {
                        virtCamera.Record.Open(virtCamera.Record.RootFolder);
                        player.Cameras.Add(virtCamera);
                    }
                    if (recordFromNearest > virtCamera.Record.RecordFrom)
                        recordFromNearest = virtCamera.Record.RecordFrom;
                }
                // Stamping ConfigStamp marks the device configuration as changed; SetDivision then
                // rebinds the grid to the device's channels.
                player.ConfigStamp = DateTime.Now;
                SetDivision(player);

                if (Common.Root.Windows.Player != null)
                    Common.Root.Windows.Player.SetPlaybackStartStamp(recordFromNearest, false);
            }
        }

        /// <summary>
        /// Reads the PAK header, obtains a camera list, extracts index and database files into
        /// AppData\TMP, then creates one virtual channel per listed camera on the first device.
        /// Every extraction passes IsInsideFolder first, so entry paths cannot write outside TMP.
        /// </summary>
        private void LoadPak(string file)
        {
            DateTime recordFromNearest = DateTime.Now;
            PAKstream pStream = new PAKstream(file, FileMode.Open, FileAccess.Read);
            pStream.GetPAKDetails();
            lastPakFile = file;

            // When the archive lists a cameraList.nconfig entry, the JSON camera list is read from
            // the archive's last entry; otherwise, or if that yields null, the list is rebuilt
            // from the archived files.
            var list = pStream.fileList?.Where(x => x.path == "cameraList.nconfig").ToList();
            CameraPAKList newCameraList = null;
            if (list.Count > 0)
            {
                MemoryStream memoryStream;
                pStream.GetFile(pStream.fileList[pStream.fileList.Count - 1], out memoryStream);
                newCameraList = CameraPAKList.LoadFrom(memoryStream, SerializationMethod.Json);
            }
            if (newCameraList == null)
                newCameraList = pStream.RestoreCameraListFromFiles();

            PlayerDevice dev = null;
            if (Common.Root.BaseQuasarenRoot.Devices.Devices.Count >= 1)
            {
                dev = (PlayerDevice)Common.Root.BaseQuasarenRoot.Devices[0];
                // The first device is reinitialized and switched to archive mode before channels
                // are added.
                dev.InitDevice();
                dev.IsFromFolder = false;
            }
            string tmpPath = Path.Combine(Paths.AppDataDirectory, "TMP");
            if (!Directory.Exists(tmpPath))
                Directory.CreateDirectory(tmpPath);

            foreach (var elem in pStream.fileList)
            {
                // For .nbase entries the parent folder loses its last six characters, then drive
                // colons and backslashes are flattened. Example: C:\rec\cam1\index\a.nbase has
                // parent C:\rec\cam1\index; dropping six characters gives C:\rec\cam1, which
                // becomes C_#rec#cam1. The file is written to TMP\C_#rec#cam1\index\a.nbase.
                if (elem.path.Substring(elem.path.Length - 6, 6) == ".nbase")
                {
                    string aaa = elem.path.Substring(0, elem.path.LastIndexOf('\\'));
                    aaa = aaa.Substring(0, aaa.Length - 6);
                    string bbb = aaa.Replace(@":", "_");
                    bbb = Path.Combine(bbb.Replace(@"\", "#"), "index");
                    string ccc = Path.Combine(tmpPath, bbb);
                    string ddd = elem.path.Substring(elem.path.LastIndexOf('\\') + 1);
                    string target = Path.Combine(tmpPath, bbb, ddd);
                    if (IsInsideFolder(tmpPath, target))
                    {
                        if (!Directory.Exists(ccc))
                            Directory.CreateDirectory(ccc);
                        pStream.GetFile(elem, target);
                    }
                }

                int lastSlash = elem.path.LastIndexOf('\\');
                string filename = elem.path.Substring(lastSlash + 1);
                // These four named files are extracted into the flattened parent folder itself,
                // for example C:\rec\cam1\rec3.fdb goes to TMP\C_#rec#cam1\rec3.fdb; entries
                // without a backslash are skipped.
                if (filename == "log.mtxt" || filename == "mess.mdat" || filename == "rec3.fdb" || filename == "tmp.dat")
                    if (lastSlash >= 0)
                    {
                        string aaa = elem.path;
                        aaa = aaa.Substring(0, lastSlash);
                        string bbb = aaa.Replace(@":", "_");
                        bbb = bbb.Replace(@"\", "#");
                        string ccc = Path.Combine(tmpPath, bbb);
                        string ddd = filename;
                        string target = Path.Combine(tmpPath, bbb, ddd);
                        if (IsInsideFolder(tmpPath, target))
                        {
                            if (!Directory.Exists(ccc))
                                Directory.CreateDirectory(ccc);
                            pStream.GetFile(elem, target);
                        }
                    }
            }

            // All extraction is finished before the archive is closed; the channels below read the
            // archive through its file path.
            pStream.ClosePAK();


            if (dev != null)
            {

                foreach (var cam in newCameraList.Channels)
                {
                    camcount++;

                    ICamera virtCamera = new PlayerChannelPAK(dev, 666, file, cam.Folder);

                    virtCamera.Name = cam.Name;
                    virtCamera.Visible = true;
                    ((ICameraStream)virtCamera).Device.Visible = true;

                    virtCamera.Record.RootFolder = cam.Folder;

                    // The recorder's database is pointed at the TMP mirror of the channel folder,
                    // flattened as above. A channel with Folder C:\rec\cam1 therefore opens
                    // TMP\C_#rec#cam1, where the database files were extracted, while the recorder
                    // itself opens the original folder name.
                    if (virtCamera.Record is Recorder)
                    {
                        string path_fend = (cam).Folder;
                        string fff = path_fend.Replace(@":", "_");
                        fff = fff.Replace(@"\", "#");
                        string ddd_fend = Path.Combine(tmpPath, fff);

                        var recorder = (Recorder)virtCamera.Record;
                        recorder.Dbm.RootFolder = ddd_fend;
                        recorder.Dbm.Open();
                        recorder.Open(virtCamera.Record.RootFolder);
                        // The database's first recording date within the recorder's range lowers
                        // the shared playback start when it is earlier.
                        DateTime recFDbTemp = recorder.Dbm.GetDateOfRecordingBegin(ddd_fend, recorder.RecordFrom, recorder.RecordTo);
                        if (recordFromNearest > recFDbTemp)
                            recordFromNearest = recFDbTemp;
                    }

                    if (virtCamera is ICameraPTZ)
                    {
                        ICameraPTZ ptzcam = (ICameraPTZ)virtCamera;
                        // Fisheye channels get PTZ enabled so their view can be steered in
                        // playback.
                        if (ptzcam.IsFisheye)
                            ptzcam.EnabledPtz = true;
                    }


                    dev.Cameras.Add(virtCamera);

                }
                dev.ConfigStamp = DateTime.Now;
            }
            // Called even when no device exists; a null device produces a single empty cell.
            SetDivision(dev);

            if (Common.Root.Windows.Player != null)
                Common.Root.Windows.Player.SetPlaybackStartStamp(recordFromNearest, false);
        }

        /// <summary>
        /// Compares fully resolved paths with a trailing separator, ignoring case. For base
        /// C:\App\TMP, C:\App\TMP\x\a passes, C:\App\TMP\..\x resolves to C:\App\x and fails, and
        /// C:\App\TMP2\a fails because of the added separator.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private void SetDivision(IDeviceVideo dev)
        {
            // Ensures the video form exists, then polls IsInitialized every 10 ms for at most
            // about six seconds on the calling thread before continuing regardless.
            CreateFormVideo1();

            DateTime dt = DateTime.Now;
            while (!FormVideo1.IsInitialized)
            {
                if (dt.AddSeconds(6) < DateTime.Now)
                {
                    break;
                }
                System.Threading.Thread.Sleep(10);
            }

            // Grid size comes from the device's camera count, for example 7 cameras give a Nine
            // layout; cameras are then bound to cells 0, 1, 2 and so on in collection order.
            Division div = GetDivision(dev != null ? dev.Cameras.Count : 0);
            FormVideo1.SetDivision(div);
            FormVideo1.VideoControl.Name = "Video";

            int camNum = 0;

            FormVideo1.VideoControl.PtzEnabled = true;

            if (FormVideo1.VideoControl.DsPanel != null)
            {
                FormVideo1.VideoControl.DsPanel.AudioEnabled = true;
                FormVideo1.VideoControl.DsPanel.AudioVolume = 100;
            }

            if (dev != null)
            {
                foreach (var cam in dev.Cameras)
                {
                    FormVideo1.VideoControl.SetICamera(camNum, cam);
                    camNum++;
                }
            }
            // After binding, every cell is switched to the shared global playback timeline.
            FormVideo1.VideoControl.SetAllCamerasAsGlobalPlayback();
        }

        private void nToolStripButton_File_Click(object sender, EventArgs e)
        {
            try
            {
                using (NOpenFileDialog fdb = new NOpenFileDialog())
                {
                    fdb.Filter = "PAK Files (.PAK)|*.PAK";
                    fdb.FilterIndex = 1;
                    // The last PAK path is used as the starting location, so the dialog reopens
                    // near the previous archive.
                    fdb.InitialDirectory = lastPakFile;
                    bool result = fdb.ShowDialog();
                    if (result)
                    {
                        Clean();
                        LoadPak(fdb.FileName);
                    }
                }
            }
            catch (PAKFileHeaderException)
            {
                NMessageBox.ShowF(StaticTexts.text_ErrorInFileHeader, StaticTexts.text_ReadFileError);
            }
            catch (Exception ex)
            {
                NMessageBox.ShowF(StaticTexts.text_error + " " + ex.ToString());
            }
        }

        private void nToolStripButton_Clean_Click(object sender, EventArgs e)
        {
            Clean();
        }

        /// <summary>
        /// Holding Left Ctrl skips the whole cleanup, including when Folder or File calls it, so
        /// new recordings are appended to the loaded ones. Otherwise it resets the grid to one live
        /// cell, stops and disconnects every channel recorder, empties the first device, resets the
        /// camera counter and deletes TMP.
        /// </summary>
        private void Clean()
        {
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl))
                return;
            FormVideo1.VideoControl.SetAllCamerasAsLive();
            Common.Root.PlaybackContainer.ReleaseAllVirtualCamera();
            FormVideo1.VideoControl.RemoveAllCameras();
            FormVideo1.SetDivision(Division.One);


            IDeviceVideo deviceVideo = null;
            deviceVideo = (IDeviceVideo)Common.Root.BaseQuasarenRoot.Devices[0];
            if ((deviceVideo != null) && (Common.Root.BaseQuasarenRoot.Devices.Devices.Count >= 1))
            {
                foreach (var cam in deviceVideo.Cameras)
                {
                    cam.Record.Stop();
                    cam.Record.Disconnect();
                }
                deviceVideo.Cameras.Clear();
                // Stamping the device marks its configuration as changed after its channel list is
                // emptied.
                deviceVideo.ConfigStamp = DateTime.Now;
            }
            camcount = 0;
            FormVideo1.VideoControl.SetAllCamerasAsGlobalPlayback();


            // TMP is deleted last, after the recorders that read from it have been stopped and
            // disconnected.
            string path = Path.Combine(Paths.AppDataDirectory, "TMP");
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }
    }
}
