using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Common
{
    /// <summary>Creates a window of the main form; false when the user's group may not open it.</summary>
    public delegate bool CreateFormDelegate();

    /// <summary>Shows one camera in a 1x1 popup video window.</summary>
    public delegate void ShowPopupVideo1x1Delegate(ICamera cam);

    public partial class Root
    {
        /// <summary>The window registry of the running program's main form.</summary>
        public static WindowsRegistry Windows { get; } = new WindowsRegistry();
    }

    /// <summary>
    /// The windows of the main form: one slot per window, the creators the main form publishes
    /// (CreateFormX, filled by its SetDelegates) and ShowX, which calls the creator and brings the
    /// window up. A slot empties itself when its window closes, so the next ShowX creates it again.
    /// </summary>
    public class WindowsRegistry
    {
        private readonly Dictionary<string, Form> forms = new Dictionary<string, Form>();
        private bool running;

        /// <summary>The object (camera, device) selected last in the windows.</summary>
        public object CurrentObject { get; set; }

        public ShowPopupVideo1x1Delegate ShowFormVideo1x1;

        public CreateFormDelegate CreateFormPlayer, CreateFormPlaybackServerDiagnostic, CreateFormWebServerDiagnostic,
            CreateFormVideo1, CreateFormVideo2, CreateFormVideo3, CreateFormVideo4, CreateFormVideo5, CreateFormVideo6,
            CreateFormVideoController, CreateFormLogs, CreateFormMapEdit, CreateFormMapViewer, CreateFormPTZ, CreateFormPOS,
            CreateFormLicenses, CreateFormPOSCFG, CreateFormRecorder, CreateFormServersConfig, CreateFormDiagnostic,
            CreateFormDevices, CreateStreamsGroupsForm, CreateImageEventsForm, CreateFormConfiguration, CreateFormIO,
            CreateFormInputOutputConfig, CreateFormCurrentLog, CreateFormAviExport, CreateFormDatExport, CreateFormRecordExport,
            CreateFormRtspDiagnostic, CreateFormQuasarenServerDiagnostic, CreateFormRecordingsInfo, CreateFormScreenshotsViewer;

        public Form PlayerForm { get => Get(); set => Set(value); }
        /// <summary>The playback navigator in the player slot.</summary>
        public Interfaces.IPlayerNavigator Player => PlayerForm as Interfaces.IPlayerNavigator;
        public Form Video1Form { get => Get(); set => Set(value); }
        public Form Video2Form { get => Get(); set => Set(value); }
        public Form Video3Form { get => Get(); set => Set(value); }
        public Form Video4Form { get => Get(); set => Set(value); }
        public Form Video5Form { get => Get(); set => Set(value); }
        public Form Video6Form { get => Get(); set => Set(value); }
        public Form VideoPtzControllerForm { get => Get(); set => Set(value); }
        public Form PTZFrom { get => Get(); set => Set(value); }
        public Form POSFrom { get => Get(); set => Set(value); }
        public Form POSCFGFrom { get => Get(); set => Set(value); }
        public Form LicensesFrom { get => Get(); set => Set(value); }
        public Form DiagForm { get => Get(); set => Set(value); }
        public Form DigitalIOForm { get => Get(); set => Set(value); }
        public Form InputOutputConfigForm { get => Get(); set => Set(value); }
        public Form ServersConfigForm { get => Get(); set => Set(value); }
        public Form LogForm { get => Get(); set => Set(value); }
        public Form CurrentLogsForm { get => Get(); set => Set(value); }
        public Form AviExportForm { get => Get(); set => Set(value); }
        public Form DatExportForm { get => Get(); set => Set(value); }
        public Form RecordExportForm { get => Get(); set => Set(value); }
        public Form MapEditForm { get => Get(); set => Set(value); }
        public Form MapViewerForm { get => Get(); set => Set(value); }
        public Form PlaybackServerDiagnosticForm { get => Get(); set => Set(value); }
        public Form WebServerDiagnosticForm { get => Get(); set => Set(value); }
        public Form RtspDiagnosticForm { get => Get(); set => Set(value); }
        public Form QuasarenServerDiagnosticForm { get => Get(); set => Set(value); }
        public Form RecorderForm { get => Get(); set => Set(value); }
        public Form ConfigForm { get => Get(); set => Set(value); }
        public Form DeviceListForm { get => Get(); set => Set(value); }
        public Form DevicesGroupsListForm { get => Get(); set => Set(value); }
        public Form ImageEventsForm { get => Get(); set => Set(value); }
        public Form RecordingsInfoForm { get => Get(); set => Set(value); }
        public Form ScreenshotsViewerForm { get => Get(); set => Set(value); }

        /// <summary>Starts window management: from now on ShowX opens windows.</summary>
        public void Run()
        {
            running = true;
        }

        /// <summary>Ends window management: every window in a slot is closed and its slot emptied.</summary>
        public void Stop()
        {
            running = false;
            foreach (Form form in forms.Values.ToList())
            {
                if (!form.IsDisposed)
                    form.Close();
            }
            forms.Clear();
            CurrentObject = null;
        }

        public void ShowPlayer() => Show(CreateFormPlayer, () => PlayerForm);
        public void ShowVideo1() => Show(CreateFormVideo1, () => Video1Form);
        public void ShowVideo2() => Show(CreateFormVideo2, () => Video2Form);
        public void ShowVideo3() => Show(CreateFormVideo3, () => Video3Form);
        public void ShowVideo4() => Show(CreateFormVideo4, () => Video4Form);
        public void ShowVideo5() => Show(CreateFormVideo5, () => Video5Form);
        public void ShowVideo6() => Show(CreateFormVideo6, () => Video6Form);
        public void ShowPTZ() => Show(CreateFormPTZ, () => PTZFrom);
        public void ShowPOS() => Show(CreateFormPOS, () => POSFrom);
        public void ShowPOSCFG() => Show(CreateFormPOSCFG, () => POSCFGFrom);
        public void ShowLicenses() => Show(CreateFormLicenses, () => LicensesFrom);
        public void ShowDiagnostic() => Show(CreateFormDiagnostic, () => DiagForm);
        public void ShowDigitalIO() => Show(CreateFormIO, () => DigitalIOForm);
        public void ShowInputOutputConfiguration() => Show(CreateFormInputOutputConfig, () => InputOutputConfigForm);
        public void ShowServersConfiguration() => Show(CreateFormServersConfig, () => ServersConfigForm);
        public void ShowLogs() => Show(CreateFormLogs, () => LogForm);
        public void ShowCurrentLogs() => Show(CreateFormCurrentLog, () => CurrentLogsForm);
        public void ShowAviExport() => Show(CreateFormAviExport, () => AviExportForm);
        public void ShowDatExport() => Show(CreateFormDatExport, () => DatExportForm);
        public void ShowMapEditor() => Show(CreateFormMapEdit, () => MapEditForm);
        public void ShowMapViewer() => Show(CreateFormMapViewer, () => MapViewerForm);
        public void ShowRtspServer() => Show(CreateFormRtspDiagnostic, () => RtspDiagnosticForm);
        public void ShowRecorder() => Show(CreateFormRecorder, () => RecorderForm);
        public void ShowConfiguration() => Show(CreateFormConfiguration, () => ConfigForm);
        public void ShowDevices() => Show(CreateFormDevices, () => DeviceListForm);
        public void ShowDevicesGroups() => Show(CreateStreamsGroupsForm, () => DevicesGroupsListForm);
        public void ShowImageEventsForm() => Show(CreateImageEventsForm, () => ImageEventsForm);
        public void ShowRecordingsInfo() => Show(CreateFormRecordingsInfo, () => RecordingsInfoForm);
        public void ShowScreenshotsViewer() => Show(CreateFormScreenshotsViewer, () => ScreenshotsViewerForm);

        /// <summary>
        /// Calls the creator (it makes the window once and fills its slot) and brings the window
        /// up. Nothing happens before Run, after Stop, without a creator, or when the creator
        /// refuses (the user's group lacks the right). The slot is read after the call, because
        /// the creator fills it. A dock window taken out of its panel and kept (a layout load
        /// that did not restore it) is docked again where it was last.
        /// </summary>
        private void Show(CreateFormDelegate create, Func<Form> slot)
        {
            if (!running || create == null || !create())
                return;

            Form form = slot();
            if (form != null && !form.IsDisposed)
            {
                if (form is DockContent content && content.DockPanel != null && form.Parent == null)
                    content.Show(content.DockPanel);
                if (form.WindowState == FormWindowState.Minimized)
                    form.WindowState = FormWindowState.Normal;
                form.Activate();
            }
        }

        private Form Get([CallerMemberName] string slot = null)
        {
            return forms.TryGetValue(slot, out Form form) ? form : null;
        }

        private void Set(Form form, [CallerMemberName] string slot = null)
        {
            if (form == null)
            {
                forms.Remove(slot);
                return;
            }
            forms[slot] = form;
            form.FormClosed += (sender, e) =>
            {
                if (forms.TryGetValue(slot, out Form current) && current == sender)
                    forms.Remove(slot);
            };
        }
    }
}
