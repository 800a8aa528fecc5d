/*
 * Runs a full-screen kiosk shell that supervises the TalraRo application, offers login-gated
 * system menus and sets up the embedded device. Buttons queue run, close and restart requests
 * through ExecuteCommand, and a background StateControl thread carries them out and also enforces
 * auto logout. WndProc receives watchdog notifications on the MessagesChannel id and moves
 * CurrentState through SetStatus. Two dispatcher timers handle remote-desktop reconnection with
 * the monitor layout, and the auto-hiding power menu. Closing is refused unless allowClose was
 * set, and App.ReturnCode carries the chosen exit reason.
 */
using Seldelor.Utilities.Date;
using QuasarenShell.Basic;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Diagnostics;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Microsoft.Win32;
using Quasaren.Common;
using Quasaren.Common.Diagnostic;
using Quasaren.Common.Enums;
using Quasaren.Common.Static;
using Quasaren.Globalizator;
using Version = Quasaren.Common.Static.Version;

namespace QuasarenShell
{
  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : Window
  {
    /// <summary>
    /// Values of CurrentState; SetStatus maps each to a status text, and WaitToCloseQUASAREN waits
    /// for Stopped.
    /// </summary>
    public enum QuasarenState
    {
      Stopped, Starting, Running, Stopping, LoggedIn
    }

    /// <summary>
    /// Selects what UpdateTaskInScheduler does: Disable and Enable are skipped when the task
    /// already has that status, while Run always runs the task.
    /// </summary>
    public enum TaskAction
    {
      Disable,
      Enable,
      Run
    }

    /// <summary>
    /// Shows or hides an on-screen keyboard, preferring the touch keyboard when its program file
    /// exists and otherwise falling back to the classic on-screen keyboard.
    /// </summary>
    public static class VirtualKeyboard
    {
      private const int SW_HIDE = 0;
      static readonly string appTouchKeyboard = @"C:\Program Files\Common Files\microsoft shared\ink\TabTip.exe";
      static readonly string appOnScreenKeyboard = @"C:\Windows\System32\osk.exe";

      /// <summary>
      /// True when the touch keyboard executable is at its fixed path; only the file's existence is
      /// checked, not whether it can start.
      /// </summary>
      public static bool IsTouchKeyboardAvailable {
        get {
          if (File.Exists(appTouchKeyboard))
            return true;
          return false;
        }
      }

      public static bool IsOnScreenKeyboardAvailable {
        get {
          if (File.Exists(appOnScreenKeyboard))
            return true;
          return false;
        }
      }

      /// <summary>
      /// Returns true only when Process.Start hands back a process object; any exception from the
      /// start is swallowed and reported as false.
      /// </summary>
      static bool StartProcess(string filename, string args = null, bool maximized = false) {
        try {
          ProcessStartInfo startInfo = new ProcessStartInfo(filename, args);
          if (maximized) startInfo.WindowStyle = ProcessWindowStyle.Maximized;
          Process p = Process.Start(startInfo);
          if (p != null) {
            return true;
          }
        } catch (Exception) {
        }
        return false;
      }

      static bool IsProcessExist(string name) {
        var processes = Process.GetProcessesByName(name);
        if (processes != null && processes.Length > 0) return true;
        return false;
      }

      /// <summary>
      /// Toggle the virtual keyboard to visible/hidden for Windows 7 and above.
      /// </summary>      
      public static void ToggleVirtualKeyboard() {
        // Touch keyboard path: FindWindow looks up an open keyboard by its window class, and an
        // enabled one is closed with a posted SC_CLOSE system command. When no window is found the
        // handle is zero, IsWindowEnabled reports false, and the program is started instead.
        if (IsTouchKeyboardAvailable) {
          var keyboard = Win32.FindWindow("IPTip_Main_Window", null);
          if (Win32.IsWindowEnabled(keyboard))
            Win32.PostMessage(keyboard, Win32.WM_SYSCOMMAND, Win32.SC_CLOSE, 0);
          else
            StartProcess(appTouchKeyboard);
        } else if (IsOnScreenKeyboardAvailable) {
          // On-screen keyboard path: the first running osk process is killed to hide it, otherwise
          // a new one is started, so each call flips whether it is shown.
          var processes = Process.GetProcessesByName("osk");
          if (processes != null && processes.Length > 0)
            processes[0].Kill();
          else
            StartProcess(appOnScreenKeyboard);
        }
      }
    }

    #region ************ SERVICE ***************
    /// <summary>
    /// Thin wrappers over the service control manager, WMI and InstallUtil that stop, reconfigure,
    /// install and uninstall Windows services.
    /// </summary>
    public static class ServiceHelper
    {
      /// <summary>
      /// SERVICE_NO_CHANGE is passed for every ChangeServiceConfig field that must keep its current
      /// value.
      /// </summary>
      const uint SERVICE_NO_CHANGE = 0xFFFFFFFF;
      const uint SERVICE_QUERY_CONFIG = 0x00000001;
      const uint SERVICE_CHANGE_CONFIG = 0x00000002;
      const uint SC_MANAGER_ALL_ACCESS = 0x000F003F;

      /// <summary>
      /// Change service start type.
      /// </summary>
      /// <param name="hService">Service handle.</param>
      /// <param name="nServiceType">New service type. Use SERVICE_NO_CHANGE  if you do not need to change the service type.</param>
      /// <param name="nStartType">New service start type. Use SERVICE_NO_CHANGE  if you do not need to change the service start type.</param>
      /// <param name="nErrorControl">Error control type. Use SERVICE_NO_CHANGE  if you do not need to change the error control type.</param>
      /// <param name="lpBinaryPathName">Path to service binary file. Use null if you don't need to change it.</param>
      /// <param name="lpLoadOrderGroup">Load order group. Specify null if not changing and dwTagID is SERVICE_NO_CHANGE.</param>
      /// <param name="lpdwTagId">Load order group tag identifier. Use IntPtr.Zero is not changing and load order group is not set.</param>
      /// <param name="lpDependencies">Array of strings containing the names of the services or load ordering groups that the system must start before this service. Specify null if not changing.</param>
      /// <param name="lpServiceStartName">The name of the account under which the service should run. Use null if not changing.</param>
      /// <param name="lpPassword">The password. Specify null if account has no password or if service runs in the LocalService, NetworkService, or LocalSystem account. Specify null if not changing.</param>
      /// <param name="lpDisplayName">The display name to be used by user interface programs to identify the service. Specify null if not changing.</param>
      [return: MarshalAs(UnmanagedType.Bool)]
      [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
      public static extern bool ChangeServiceConfig(
      IntPtr hService,
      uint nServiceType,
      uint nStartType,
      uint nErrorControl,
      string lpBinaryPathName,
      string lpLoadOrderGroup,
      IntPtr lpdwTagId,
      [In] char[] lpDependencies,
      string lpServiceStartName,
      string lpPassword,
      string lpDisplayName);

      [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
      static extern IntPtr OpenService(IntPtr hSCManager, string lpServiceName, uint dwDesiredAccess);

      [DllImport("advapi32.dll", EntryPoint = "OpenSCManagerW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
      public static extern IntPtr OpenSCManager(string machineName, string databaseName, uint dwAccess);

      [DllImport("advapi32.dll")]
      public static extern int CloseServiceHandle(IntPtr hSCObject);

      /// <summary>
      /// Opens the service manager, then the service with query and change-config rights, and
      /// rewrites only the start type; every other field is passed as no change or null. Failing to
      /// open either handle, or to change the config, throws ExternalException.
      /// </summary>
      public static void ChangeStartMode(ServiceController svc, ServiceStartMode mode) {
        var scManagerHandle = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
        if (scManagerHandle == IntPtr.Zero)
          throw new ExternalException("Open Service Manager Error");

        var serviceHandle = OpenService(
            scManagerHandle,
            svc.ServiceName,
            SERVICE_QUERY_CONFIG | SERVICE_CHANGE_CONFIG);
        if (serviceHandle == IntPtr.Zero)
          throw new ExternalException("Open Service Error");

        // ServiceStartMode values line up with the Win32 start type codes, so the enum is cast
        // straight to uint.
        var result = ChangeServiceConfig(
            serviceHandle,
            SERVICE_NO_CHANGE,
            (uint)mode,
            SERVICE_NO_CHANGE,
            null,
            null,
            IntPtr.Zero,
            null,
            null,
            null,
            null);

        if (result == false) {
          // GetLastWin32Error has to be read right after the failed call, before another interop
          // call can overwrite it; Win32Exception turns the code into readable text for the thrown
          // message.
          int nError = Marshal.GetLastWin32Error();
          var win32Exception = new Win32Exception(nError);
          throw new ExternalException("Could not change service start type: "
              + win32Exception.Message);
        }

        CloseServiceHandle(serviceHandle);
        CloseServiceHandle(scManagerHandle);
      }

      /// <summary>
      /// Reads StartMode through WMI for the named service and maps the string by substring: text
      /// containing "Auto" gives Automatic, and "Disabled" and "Manual" give their own values.
      /// </summary>
      public static ServiceStartMode GetServiceStartupMode(ServiceController svc) {
        System.Management.ManagementObject wmiService = new System.Management.ManagementObject("Win32_Service.Name='" + svc.ServiceName + "'");
        object startMode = wmiService["StartMode"];
        //Enum not work on scrren 10         
        string lower = startMode.ToString();

        // Any other text, such as a boot or system start mode, falls through to the last branch
        // and is reported as Disabled.
        if (lower.Contains("Auto"))
          return ServiceStartMode.Automatic;
        else if (lower.Contains("Disabled"))
          return ServiceStartMode.Disabled;
        else if (lower.Contains("Manual"))
          return ServiceStartMode.Manual;
        else
          return ServiceStartMode.Disabled;
      }

      /// <summary>
      /// Runs the .NET 4 InstallUtil from its fixed framework folder on the quoted file path and
      /// waits at most timeoutWaitToExit milliseconds (5000 by default). The exit code is not
      /// checked, and the info line is logged either way.
      /// </summary>
      public static void InstallService(string filename, int timeoutWaitToExit = 5000) {
        ProcessStartInfo startInfo = new ProcessStartInfo();
        startInfo.FileName = @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\InstallUtil.exe";
        startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
        startInfo.Arguments = string.Format("\"{0}\"", filename);
        startInfo.UseShellExecute = false;
        startInfo.Verb = "runas";
        startInfo.RedirectStandardOutput = true;
        startInfo.RedirectStandardError = true;
        startInfo.WindowStyle = ProcessWindowStyle.Minimized;
        startInfo.CreateNoWindow = true;
        var p = Process.Start(startInfo);
        if (p != null) p.WaitForExit(timeoutWaitToExit);
        Log.Info("Installing service: " + filename);
      }

      /// <summary>
      /// Finds the service by name ignoring case, stops it, reads its binary path from the registry
      /// and runs InstallUtil /uninstall on that path. Returns true once the uninstaller has
      /// started and been waited on up to the timeout; returns false when the service is not found
      /// or anything throws.
      /// </summary>
      public static bool UninstallService(string name, int timeoutWaitToExit = 5000) {
        try {
          var services = ServiceController.GetServices();
          var svc = services.FirstOrDefault(s => s.ServiceName.Equals(name, StringComparison.OrdinalIgnoreCase));
          if (svc != null) {
            StopService(svc);
            // The controller is closed before the uninstall runs, after StopService has waited for
            // the stop.
            svc.Close();
            ProcessStartInfo startInfo = new ProcessStartInfo();
            var pathToExe = GetServiceInstallPath(name);
            startInfo.FileName = @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\InstallUtil.exe";
            startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            startInfo.Arguments = string.Format("/uninstall {0}", pathToExe);
            startInfo.UseShellExecute = false;
            startInfo.Verb = "runas";
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.WindowStyle = ProcessWindowStyle.Minimized;
            startInfo.CreateNoWindow = true;
            var p = Process.Start(startInfo);
            if (p != null) p.WaitForExit(timeoutWaitToExit);
            Log.Info("Service " + name + " uninstalled");
            return true;
          }
        } catch (Exception e) {
          Log.Error("UninstallService: " + e.ToString());
        }
        return false;
      }

      /// <summary>
      /// Finds the service by name ignoring case and hands it to the controller overload; the
      /// controller is closed in finally even when the stop throws. An unknown name gives a null
      /// controller, which the overload treats as nothing to do.
      /// </summary>
      public static bool StopService(string name) {
        var services = ServiceController.GetServices();
        var svc = services.FirstOrDefault(s => s.ServiceName.Equals(name, StringComparison.OrdinalIgnoreCase));
        try {
          return StopService(svc);
        } finally {
          if (svc != null) svc.Close();
        }
      }

      /// <summary>
      /// Asks for a stop only when the service is neither stopped nor already stopping, then waits
      /// up to 10 seconds for Stopped. Errors, including the wait timing out, are logged and
      /// swallowed, so every path returns true.
      /// </summary>
      public static bool StopService(ServiceController sc) {
        try {
          if (sc != null) {
            if (sc.Status != ServiceControllerStatus.Stopped && sc.Status != ServiceControllerStatus.StopPending) {
              sc.Stop();
              sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 0, 10));
            }
          };
        } catch (Exception e) {
          Log.Error("StopService: " + e.ToString());
        }

        return true;
      }

      /// <summary>
      /// Reads ImagePath from the service's key under CurrentControlSet and returns it as text, or
      /// null when the value is absent. An absent key makes OpenSubKey return null and the GetValue
      /// call throw, which UninstallService catches.
      /// </summary>
      public static string GetServiceInstallPath(string serviceName) {
        var regKey = Registry.LocalMachine.OpenSubKey(string.Format("SYSTEM\\CurrentControlSet\\services\\{0}", serviceName));
        var val = regKey.GetValue("ImagePath");
        regKey.Close();
        if (val != null)
          return val.ToString();
        else
          return null;
      }
    }

    #endregion
    #region ****************** PROPERTIES ***********************    
    /// <summary>
    /// QUASAREN state as last set by SetStatus; it is written both from the StateControl thread and
    /// from WndProc on the UI thread.
    /// </summary>
    public QuasarenState CurrentState {
      get { return currentState; }
      private set { currentState = value; }
    }
    #endregion
    /// <summary>
    /// Commands queued by ExecuteCommand and carried out by the StateControl thread; None means
    /// nothing is pending.
    /// </summary>
    public enum QuasarenCommand { None, Close, Run, Restart };
    #region ************* STATIC *************
    private const int SW_MAXIMIZE = 9;
    private const int SW_HIDE = 0;
    private const int SW_SHOW = 5;
    /// <summary>
    /// While false, OnClosing cancels every close request; the constructor and the exit actions set
    /// it before calling Close.
    /// </summary>
    private bool allowClose = false;
    #endregion

    #region ************** VARIABLES **************
    private QuasarenState currentState = QuasarenState.Stopped;
    /// <summary>
    /// A single pending-command slot: a later ExecuteCommand made before StateControl picks the
    /// command up replaces the earlier one.
    /// </summary>
    private QuasarenCommand command = QuasarenCommand.None;
    /// <summary>
    /// Created by OpenProcessComunication; WndProc reads its WatchdogId, and the shutdown and
    /// users-changed notifications are sent through it.
    /// </summary>
    private Quasaren.Common.Diagnostic.MessagesChannel msgChannel;
    private Thread thStateControl;
    /// <summary>
    /// Set by the instance constructor and exposed through Instance.
    /// </summary>
    private static MainWindow instance;

    DispatcherTimer timerRemoteDesktop = new DispatcherTimer();
    DispatcherTimer timerPower = new DispatcherTimer();
    private bool remoteConnected = false;
    /// <summary>
    /// Guards timerRemoteDesktop_Tick so that a tick is skipped while the previous one is still
    /// running.
    /// </summary>
    private bool remoteDesktopBusy = false;
    /// <summary>
    /// Stamped on every QuasarenRunning heartbeat in WndProc.
    /// </summary>
    private DateTime timeQuasarenMessage;
    /// <summary>
    /// Time of the last RefreshMonitorsBackground; DetectMonitors checks it before refreshing
    /// again.
    /// </summary>
    private DateTime _timeLastRefreshMonitors;
    /// <summary>
    /// Holds one EmptyWindow per non-primary screen, in screen order; every access locks on the
    /// list itself.
    /// </summary>
    List<EmptyWindow> monitorList = new List<EmptyWindow>();

    //Menu States        
    private bool authorized = false;
    /// <summary>
    /// Records which side menu is open: system config, QUASAREN config or the service menu.
    /// HighlightCurrentMenu mirrors these flags onto the buttons.
    /// </summary>
    private bool bConfig = false;
    private bool bQuasarenConfig = false;
    private bool bServiceMenu = false;
    /// <summary>
    /// Set by RunServiceUI; while it is true, IsAuthorized always reports true and StateControl
    /// skips the auto logout.
    /// </summary>
    public static bool IsServiceMode = false;
    /// <summary>
    /// Start of the authorized session; it is refreshed on key and mouse activity and measured
    /// against AutoLogoutTimeout.
    /// </summary>
    private DateTime timeAuthorization;
    /// <summary>
    /// Last time the pointer was seen over the power menu; timerPower_Tick closes the menu 3
    /// seconds after it.
    /// </summary>
    private DateTime timePowerChecked;
    #endregion

    /// <summary>
    /// Keeps the CloseQUASAREN loop going until no TalraRo process is left.
    /// </summary>
    private bool closingQUASAREN = false;

    public static string AppDir {
      get {
        return appDir;
      }
    }
    private static string appDir = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// Set by the static constructor when the Windows product name contains "Windows 10".
    /// </summary>
    private static bool isWin10 = false;
    /// <summary>
    /// Credentials that window_Loaded tries, to detect an unchanged default login, and that
    /// btnResetPassword_Click restores.
    /// </summary>
    public static readonly string DefaultUsername = "root";
    public static readonly string DefaultPassword = "pass";

    /// <summary>
    /// If Ctrl+Alt with C is held while the window is created, a command prompt opens before
    /// anything else runs.
    /// </summary>
    public MainWindow() {
      if (Keyboard.Modifiers == (ModifierKeys.Alt | ModifierKeys.Control) && Keyboard.IsKeyDown(Key.C))
        ActivateProcess("C:\\Windows\\System32\\cmd.exe", false, false, 9);
      InitializeComponent();
      // The config panel starts hidden and the power menu closed, without transitions.
      VisualStateManager.GoToElementState(mainGrid, "hideConfig", false);
      VisualStateManager.GoToElementState(mainGrid, "PowerOff", false);
      // The message channel must exist before OnSourceInitialized hooks WndProc, because WndProc
      // reads its WatchdogId on every message.
      OpenProcessComunication();

      timerRemoteDesktop.Interval = TimeSpan.FromSeconds(3);
      timerRemoteDesktop.Tick += timerRemoteDesktop_Tick;
      // The remote desktop timer runs every 3 seconds for the whole life of the window; the power
      // timer is only configured here and is started by btnPower_Checked.
      timerRemoteDesktop.Start();

      timerPower.Interval = TimeSpan.FromSeconds(0.5);
      timerPower.Tick += timerPower_Tick;

      // StateControl loops forever; because it is a background thread, it does not keep the
      // process alive on exit.
      thStateControl = new Thread(StateControl);
      thStateControl.IsBackground = true;
      thStateControl.Start();

      instance = this;
      Translate();
      // Off embedded devices, and in test mode, the shell can be closed freely; otherwise only the
      // exit actions that set allowClose can close it.
      if (!IsEmbedded) allowClose = true;
      if (Version.TestMode) {
        textTestMode.Visibility = Visibility.Visible;
        allowClose = true;
      } else {
        btnCloseShell.Visibility = Visibility.Collapsed;
        textTestMode.Visibility = Visibility.Collapsed;
      }
      // These static SystemEvents handlers are removed again in OnClosed; otherwise the static
      // events would keep referring to the window.
      SystemEvents.TimeChanged += SystemEvents_TimeChanged;
      SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
    }

    /// <summary>
    /// Returns the Windows product name from the registry, or an empty string when it cannot be
    /// read; a missing key throws inside the try and is logged.
    /// </summary>
    public static string WindowsVersion {
      get {
        try {
          RegistryKey localKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion");
          string version = (string)localKey.GetValue("productName");
          localKey.Close();
          return version;
        } catch (Exception e) {
          Log.Error(e.ToString());
        }
        return "";
      }
    }


    /// <summary>
    /// Sets Root.ModeRun from AppConfig, falling back to Standard when no config loads, and
    /// replaces msgChannel with a new channel. It runs again after the mode file is deleted and
    /// whenever the timer finds the channel null.
    /// </summary>
    private void OpenProcessComunication() {
      var config = AppConfig.LoadFromFile();
      if (config != null)
        Root.ModeRun = config.Mode;
      else
        Root.ModeRun = ApplicationMode.Standard;

      msgChannel = new MessagesChannel();
    }

    /// <summary>
    /// Shows the test mode label and the close-shell and config buttons only while test mode is on;
    /// it is called after the secret code toggles the mode.
    /// </summary>
    private void OnTestModeChange() {
      if (Version.TestMode) {
        textTestMode.Visibility = Visibility.Visible;
        btnCloseShell.Visibility = Visibility.Visible;
        btnConfig.Visibility = Visibility.Visible;
      } else {
        btnCloseShell.Visibility = Visibility.Collapsed;
        textTestMode.Visibility = Visibility.Collapsed;
        btnConfig.Visibility = Visibility.Collapsed;
      }
    }


    /// <summary>
    /// Logs the unhandled exception and shows it as an alert; when Alt alone is held, it also opens
    /// a command prompt.
    /// </summary>
    static void currentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
      Root.LogSystemObject.AddLogException("Program: \n" + e.ExceptionObject.ToString());
      var msg = StaticTexts.text_fatalErrorAplicationClosing + Environment.NewLine
          + e.ExceptionObject.ToString();

      Messager.MsgShow(null, msg, MessageType.Alert);

      if (Keyboard.Modifiers == ModifierKeys.Alt)
        ActivateProcess("C:\\Windows\\System32\\cmd.exe", false, false, 9);
    }

    /// <summary>
    /// Writes the current translated texts into every menu button; ReloadTranslation calls it after
    /// the texts are refreshed.
    /// </summary>
    void Translate() {
      btnRestartQUASAREN.Content = StaticTexts.text_RestartQUASAREN;
      btnQUASARENConfig.Content = StaticTexts.text_QUASARENManagement;
      btnSysConfig.Content = StaticTexts.text_SystemConfiguration;
      btnControlPanel.Content = StaticTexts.text_ControlPanel;
      btnExplorer.Content = StaticTexts.text_Explorer;
      btnDiskManagement.Content = StaticTexts.text_DiskManagement;
      btnNetwork.Content = StaticTexts.text_Network;
      btnTaskManager.Content = StaticTexts.text_TaskManager;
      btnWindowsSettings.Content = StaticTexts.text_WindowsSettings;
      btnDateTime.Content = StaticTexts.text_DateTime;
      btnChangePassword.Content = StaticTexts.text_ChangePassword;
      btnEdge.Content = StaticTexts.text_EdgeBrowser;
      btnCloseQUASAREN.Content = StaticTexts.text_CloseQUASAREN;
      btnCloseShell.Content = StaticTexts.text_CloseShell;
      btnBackup.Content = StaticTexts.text_restoreConfiguration;
      btnUpdate.Content = StaticTexts.text_Update;
      btnChangeClientServer.Content = StaticTexts.text_ChangeClientServer;
      btnChangeLanguage.Content = StaticTexts.text_Language;
      btnHelp.Content = StaticTexts.text_Help;
      btnRemoteSupport.Content = StaticTexts.text_RemoteSupport;
      btnTurnOffDevice.Content = StaticTexts.text_TurnOffComputer;
      btnRestartDevice.Content = StaticTexts.text_RestartComputer;
      btnEventViewer.Content = StaticTexts.text_SystemEvents;
    }

    #region ****************** EVENTS ***********************    
    public static MainWindow Instance {
      get { return instance; }
    }

    /// <summary>
    /// Runs on its own background thread for the life of the window and polls every 100 ms. Each
    /// pass carries out at most one pending command, then checks for auto logout once a second. An
    /// exception pauses the loop for a second instead of ending the thread.
    /// </summary>
    void StateControl() {
      var lastTimeChecked = DateTime.Now;
      while (true) {
        try {
          // The command is taken and cleared before it runs, so a request made while QUASAREN is
          // starting or closing is kept for the next pass.
          var cmd = command;
          command = QuasarenCommand.None;
          switch (cmd) {
            case QuasarenCommand.Restart:
              CloseQUASAREN();
              StartQUASAREN();
              break;
            case QuasarenCommand.Run:
              StartQUASAREN();
              break;
            case QuasarenCommand.Close:
              CloseQUASAREN();
              break;
          }
          // A repeat of the same command issued while it was running is dropped here; a different
          // command set in the meantime stays pending for the next pass.
          if (command == cmd)
            command = QuasarenCommand.None;

          //Check every second
          if (Time.IsTimeout(1, lastTimeChecked)) {
            lastTimeChecked = DateTime.Now;
            //Check auto logout
            uint paInfo = Win32.GetIdleTime() / 1000;
            // The idle count is divided by 1000 and compared against UnactiveLogoutTimeout, so an
            // idle count of 125000 becomes 125 and exceeds a timeout of 120. The session also ends
            // once AutoLogoutTimeout has passed since timeAuthorization, whatever the activity.
            if (IsAuthorized && !IsServiceMode && Config.EnableAutoLogout)
              if (paInfo > Config.UnactiveLogoutTimeout || Time.IsTimeout(Config.AutoLogoutTimeout, timeAuthorization)) {
                LogOut();
                // After the logout, TalraRo is brought back to the front, or started when it is
                // not running.
                ActivateProcess("TalraRo.exe", false, false, 3);
              }
          }
          Thread.Sleep(100);
        } catch (System.Exception) {
          Thread.Sleep(1000);
        }
      }
    }

    /// <summary>
    /// Runs every 3 seconds on the UI thread. It reconnects the console when a remote desktop
    /// session has just ended, checks the monitor layout, and recreates the message channel when it
    /// is missing. Errors are swallowed so the timer keeps running.
    /// </summary>
    void timerRemoteDesktop_Tick(object sender, EventArgs e) {
      if (remoteDesktopBusy) return;
      remoteDesktopBusy = true;
      try {
        try {
          var isActive = WindowsLogon.IsRemoteDesktopConnected();

          // tscon runs only on the change from connected to disconnected and moves session 1 back
          // to the console; remoteConnected holds the state seen on the previous tick.
          if (!isActive && remoteConnected) {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = @"c:\Windows\System32\tscon.exe";
            startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            startInfo.Arguments = "1 /dest:console";
            startInfo.UseShellExecute = false;
            startInfo.Verb = "runas";
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.WindowStyle = ProcessWindowStyle.Minimized;
            startInfo.CreateNoWindow = true;
            Process.Start(startInfo);
          } else
          if (!remoteConnected & isActive) {
          }
          remoteConnected = isActive;
          DetectMonitors();
          if (msgChannel == null)
            OpenProcessComunication();//logon next time
        } catch (System.Exception) { }
      } finally {
        // Released in finally, so an exception cannot leave every later tick skipped.
        remoteDesktopBusy = false;
      }
    }



    /// <summary>
    /// Runs once, before the first MainWindow is built. A second instance brings the first one
    /// forward and shuts down with return code 3; otherwise the crash handler is registered, the
    /// shell config loaded and Windows 10 detected. Any exception here is swallowed.
    /// </summary>
    static MainWindow() {
      try {
        if (!SingleInstance.Start()) {
          SingleInstance.ShowFirstInstance();
          App.ReturnCode = 3;
          Application.Current.Shutdown(3);
          // Returning here skips the crash handler and the config load for the instance that is
          // shutting down.
          return;
        }

        AppDomain currentDomain = AppDomain.CurrentDomain;
        currentDomain.UnhandledException += new UnhandledExceptionEventHandler(currentDomain_UnhandledException);

        LoadConfig();
        if (WindowsVersion.Contains("Windows 10")) isWin10 = true;
        Quasaren.Save.Configuration.InitTranslation();

      } catch (Exception) {
      }
    }

    /// <summary>
    /// Loads ShellConfig; when no file loads, it creates and saves a default that protects
    /// TalraRoShell.exe. The config's protected apps are then appended to listOfProtectedApps, and
    /// a repeated call, as in btnConfig_Click, appends the same names again without changing the
    /// substring match.
    /// </summary>
    public static void LoadConfig() {
      var config = ShellConfig.LoadFromFile();
      if (config == null) {
        config = new ShellConfig();
        if (config.ProtectedApps.Count < 1) config.ProtectedApps.Add("TalraRoShell.exe");
        config.SaveToFile();
      }
      if (config.ProtectedApps.Count > 0)
        listOfProtectedApps.AddRange(config.ProtectedApps);
      Config = config;
    }


    /// <summary>
    /// Checks, on embedded devices only, whether the windows still match the screens. A refresh is
    /// needed when the EmptyWindow count differs from the number of secondary screens, when one of
    /// them sits on the wrong screen, or when the main window does not exactly cover the primary
    /// screen.
    /// </summary>
    private void DetectMonitors() {
      try {
        if (!IsEmbedded) return;
        var monitors = System.Windows.Forms.Screen.AllScreens;
        lock (monitorList) {
          // With 3 screens the list must hold 2 windows; when it does not, the per-screen check is
          // skipped and a refresh is requested directly.
          bool refreshMonitors = monitorList.Count != monitors.Length - 1;
          if (!refreshMonitors) {
            // cnt walks monitorList in step with the non-primary screens, so the list order must
            // match the Screen.AllScreens order that RefreshMonitorsBackground builds it in.
            int cnt = 0;
            for (int i = 0; i < monitors.Length; i++) {
              //find empty window
              if (!monitors[i].Primary) {
                if (!monitorList[cnt].TestScreenPosition()) {
                  if (Version.TestMode) Log.Info("DetectMonitors: Empty window is at wrong screen: " +
                    "Position=" + monitorList[cnt].GetScreen().Bounds.ToString() +
                    ", Screen=" + monitors[i].Bounds.ToString());

                  refreshMonitors = true;
                  break;
                }
                cnt++;
              } else {
                //Check main window position
                var scale = EmptyWindow.GetScreenScale(monitors[i]);
                // WPF positions are divided by the screen scale so they can be compared in screen
                // pixels: at scale 1.5, a window with Left 0 and ActualWidth 2880 gives a width of
                // 1920, which matches a 1920-wide screen.
                System.Drawing.Rectangle scr = new Rectangle((int)Math.Round(this.Left / scale), (int)Math.Round(this.Top / scale), (int)Math.Round(ActualWidth / scale), (int)Math.Round(ActualHeight / scale));
                if (!monitors[i].Bounds.Equals(scr)) {
                  if (Version.TestMode) Log.Info("DetectMonitors: Main window at wrong screen: " +
                    "Position=" + scr.ToString() +
                    ", Screen=" + monitors[i].Bounds.ToString());
                  refreshMonitors = true;
                  break;
                }
              }
            }
          }
          // A refresh starts only when IsTimeout(5000) passes against the last refresh time, so a
          // mismatch seen right after a refresh does not start another one at once.
          if (refreshMonitors && _timeLastRefreshMonitors.IsTimeout(5000))//avoid loop
          {
            RefreshMonitorsBackground();
          }
        }
      } catch (Exception e) {
        Log.Error("DetectMonitors: " + e.ToString());
      }
    }

    /// <summary>
    /// Rebuilds the layout: it closes every EmptyWindow, opens a new one on each non-primary screen
    /// when embedded, and stretches the main window over the primary screen. It then activates the
    /// window and stamps the refresh time.
    /// </summary>
    private void RefreshMonitorsBackground() {
      var monitors = System.Windows.Forms.Screen.AllScreens;
      try {
        lock (monitorList) {
          foreach (var d in monitorList)
            try {
              d.Close();
            } catch (Exception e) {
              Log.Error("RefreshMonitorsBackground: " + e.ToString());
            }
          monitorList.Clear();
          for (int i = 0; i < monitors.Length; i++) {
            //find empty window
            if (!monitors[i].Primary) {
              if (IsEmbedded) {
                EmptyWindow window = new EmptyWindow();
                monitorList.Add(window);
                window.ShowOnScreen(monitors[i], i);
              }
            } else {
              var scale = EmptyWindow.GetScreenScale(monitors[i]);
              // The window is set to Normal so the Left, Top, Width and Height values apply;
              // screen pixels are multiplied by the scale to get WPF units, the reverse of
              // DetectMonitors.
              this.WindowState = WindowState.Normal;
              // Left and Top are first set one unit inside the screen origin and then onto it, so
              // each gets two different values before UpdateLayout.
              this.Left = monitors[i].Bounds.Left * scale + 1;
              this.Top = monitors[i].Bounds.Top * scale + 1;
              this.Width = monitors[i].Bounds.Width * scale;
              this.Height = monitors[i].Bounds.Height * scale;

              this.Left = monitors[i].Bounds.Left * scale;
              this.Top = monitors[i].Bounds.Top * scale;
              this.UpdateLayout();
            }
          }
          Activate();
        }
      } catch (Exception e) {
        Log.Error("RefreshMonitorsBackground: " + e.ToString());
      }
      // Stamped even after a failed refresh, so DetectMonitors still waits before trying again.
      _timeLastRefreshMonitors = DateTime.Now;
    }

    private void SystemEvents_TimeChanged(object sender, EventArgs e) {
    }

    /// <summary>
    /// Any display change rebuilds the layout at once, without the 5 second guard that
    /// DetectMonitors uses.
    /// </summary>
    private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e) {
      RefreshMonitorsBackground();
    }

    #endregion

    /// <summary>
    /// Reads the OEM Model value from the native registry view (64-bit on 64-bit Windows) and
    /// returns "- - -" when the key or value is missing or empty; window_Loaded passes the result
    /// to QuasarenNvrVersion.
    /// </summary>
    static string GetHardwareVersion() {
      RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
      RegistryKey oemKey = key.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\OEMInformation");
      string model = null;
      if (oemKey != null) {
        model = oemKey.GetValue("Model") as string;
        oemKey.Close();
      }
      if (string.IsNullOrEmpty(model))
        return "- - -";
      else
        return model;
    }

    public static bool IsEmbedded => Root.IsEmbedded;
    /// <summary>
    /// True only on an embedded device whose product name the static constructor detected as
    /// Windows 10.
    /// </summary>
    public static bool IsWindows10Embedded {
      get {
        if (IsEmbedded && isWin10) return true;
        else return false;
      }
    }

    /// <summary>
    /// Starts online Windows activation by running slmgr.vbs /ato under wscript with no window; the
    /// result is not read and errors are ignored.
    /// </summary>
    public static void ActivateWindowsOnline() {
      try {
        ProcessStartInfo startInfo = new ProcessStartInfo();
        startInfo.FileName = @"c:\Windows\System32\wscript.exe";
        startInfo.WorkingDirectory = @"c:\Windows\System32\";
        startInfo.Arguments = @"c:\Windows\System32\slmgr.vbs /ato";
        startInfo.UseShellExecute = false;
        startInfo.Verb = "runas";
        startInfo.RedirectStandardOutput = true;
        startInfo.RedirectStandardError = true;
        startInfo.WindowStyle = ProcessWindowStyle.Minimized;
        startInfo.CreateNoWindow = true;
        Process.Start(startInfo);
      } catch (Exception) { }
    }

    /// <summary>
    /// Starts a file through the shell, so documents, .msc snap-ins and names found on the search
    /// path all open. Returns false on any exception, and also when Process.Start returns null
    /// because the shell handed the file to an already running process.
    /// </summary>
    public static bool StartProcess(string filename, string args = null, bool maximized = false) {
      try {
        ProcessStartInfo startInfo = new ProcessStartInfo(filename, args);
        startInfo.UseShellExecute = true;
        if (maximized) startInfo.WindowStyle = ProcessWindowStyle.Maximized;
        Process p = Process.Start(startInfo);
        if (p != null) {
          return true;
        }
      } catch (Exception) {
      }
      return false;
    }

    /// <summary>
    /// The same shell start without the maximized option; it is used for the date and time control
    /// panel.
    /// </summary>
    public static bool StartProcessShellExecute(string filename, string args = null) {
      try {
        ProcessStartInfo startInfo = new ProcessStartInfo(filename, args) { UseShellExecute = true };
        Process p = Process.Start(startInfo);
        if (p != null) {
          return true;
        }
      } catch (Exception) {
      }
      return false;
    }
    #region ************* FUNCTIONS ***************

    /// <summary>
    /// Needs a login and a Yes answer; then allowClose lets Close pass through OnClosing, and the
    /// exit reason is left in App.ReturnCode.
    /// </summary>
    private void TurnOffDevice(object sender, RoutedEventArgs e) {
      if (LogIn()) {
        if (ShowMessage(StaticTexts.text_DeviceWillBeTurnedOff + "." + Environment.NewLine + StaticTexts.text_ContinueAsk,
            MessageBoxButton.YesNo) != MessageBoxResult.Yes)
          return;
        //ShutDown=2 or Restart=1
        App.ReturnCode = 2;
        allowClose = true;
        Close();
      }
    }

    /// <summary>
    /// The same flow as TurnOffDevice, with return code 1.
    /// </summary>
    private void RestartDevice(object sender, RoutedEventArgs e) {
      if (LogIn()) {
        if (ShowMessage(StaticTexts.text_DeviceWillBeRestarted + "." + Environment.NewLine + StaticTexts.text_ContinueAsk,
            MessageBoxButton.YesNo) != MessageBoxResult.Yes)
          return;
        //ShutDown=2 or Restart=1
        App.ReturnCode = 1;
        allowClose = true;
        Close();
      }
    }

    private void RunExplorer(object sender, RoutedEventArgs e) {
      // Opens the file explorer on drive C.
      StartProcess("explorer.exe", "C:");
    }

    private void RunCMD(object sender, RoutedEventArgs e) {
      StartProcess("cmd.exe");
    }

    private void RunControlPanel(object sender, RoutedEventArgs e) {
      StartProcess("control.exe");

      // Windows10 OS NVR-7617v-ht doesn't show initially control panel after closing QUASAREN. So self-excited the control panel is a workaround for the bug 
      if (!QuasarenNvrVersion.Instance.IsVersionSevenOrGreater && IsWindows10Embedded) {

        // Started by its full path, built from the WINDIR variable, through the shell, in addition
        // to the control panel.
        String farg = Environment.GetEnvironmentVariable("WINDIR") + @"\" + "explorer.exe";

        Process P = new Process();
        P.StartInfo.FileName = farg;
        P.StartInfo.UseShellExecute = true;
        P.Start();
      }
    }

    private void RunNetworkConfiguration(object sender, RoutedEventArgs e) {
      StartProcess("control.exe", "netconnections");
    }

    private void RunTaskManager(object sender, RoutedEventArgs e) {
      StartProcess("taskmgr.exe");
    }

    private void RunDiskManagement(object sender, RoutedEventArgs e) {
      StartProcess("diskmgmt.msc");
    }

    private void RunEventViewer(object sender, RoutedEventArgs e) {
      StartProcess("eventvwr");
    }

    private void RunDateTimeConfiguration(object sender, RoutedEventArgs e) {
      StartProcessShellExecute("control.exe", "date/time");
    }

    /// <summary>
    /// Decides from the OS version whether the iexplore button is shown. Versions 6.1, 6.2 and 6.3
    /// give true; major version 10 with build 22000 or above gives false; builds 10240, 14393 and
    /// 17763 give true; other builds from 19044 up give false. Anything else, such as build 19041,
    /// is decided by the optional-feature registry check.
    /// </summary>
    public static bool IsIEAvailableForUse() { //win7 = 6.x, win8 = 6.2, win8.1 = 6.3, win10 = 10.0 (see for details: https://msdn.microsoft.com/en-us/library/windows/desktop/ms724832)
      OperatingSystem os = System.Environment.OSVersion;
      System.Version v = os.Version;
      if (v.Major == 6 && (v.Minor == 1 || v.Minor == 2 || v.Minor == 3))
        return true;  //Windows 7 (Server 2008) and Windows 8 (Server 2012) and Windows 8.1 (Server 2012 R2) IE is available

      if (v.Major == 10 && v.Build >= 22000)
        return false;

      if (v.Major == 10 && (v.Build == 10240 || v.Build == 14393 || v.Build == 17763))
        return true;

      if (v.Major == 10 && v.Build >= 19044)
        return false;

      if (IsInternetExplorerDisabled())
        return false;

      return true;
    }

    /// <summary>
    /// Reads the State value of the optional feature key; any integer other than 2 counts as
    /// disabled. A missing key, a missing value or a value that is not an integer counts as not
    /// disabled.
    /// </summary>
    static bool IsInternetExplorerDisabled() {
      const string key = @"Software\Microsoft\Windows\CurrentVersion\OptionalFeatures\Internet-Explorer-Optional-amd64";

      using var baseKey = Registry.LocalMachine.OpenSubKey(key);
      if (baseKey != null) {
        var value = baseKey.GetValue("State");
        if (value is int) {
          int ieOptional = (int)value;
          return ieOptional != 2; // 3 = disabled, 2 = enabled
        }
      }
      return false; // key doesn't exist
    }

    private void RunIE(object sender, RoutedEventArgs e) {
      // Both browser buttons start their browser maximized through the shell, by executable name.
      StartProcess("iexplore.exe", maximized: true);
    }

    private void RunEdge(object sender, RoutedEventArgs e) {
      StartProcess("msedge", maximized: true);
    }

    /// <summary>
    /// Closes the shell with return code 0.
    /// </summary>
    private void RestartShell() {
      App.ReturnCode = 0;
      allowClose = true;
      Close();
    }

    /// <summary>
    /// The window handle exists only from this point on, so the WndProc hook is added here rather
    /// than in the constructor.
    /// </summary>
    protected override void OnSourceInitialized(EventArgs e) {
      base.OnSourceInitialized(e);
      var source = PresentationSource.FromVisual(this) as HwndSource;
      source.AddHook(WndProc);
    }

    /// <summary>
    /// Receives the watchdog messages from QUASAREN on the registered message id. Every other message
    /// passes through unhandled.
    /// </summary>
    private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) {
      // handled is never set and zero is returned, so every message, the watchdog ones included,
      // still goes on to normal window processing.
      if (msg == msgChannel.WatchdogId) {
        switch ((AppNotification)wParam) {
          case AppNotification.QuasarenRunning:
            // The periodic QuasarenRunning heartbeat only lifts Stopped to Running. It never overrides
            // Starting or Stopping.
            timeQuasarenMessage = DateTime.Now;
            if (currentState == QuasarenState.Stopped)
              SetStatus(QuasarenState.Running);
            break;
          case AppNotification.QuasarenGuiReady:
            SetStatus(QuasarenState.Running);
            break;
          case AppNotification.QuasarenStarting:
            SetStatus(QuasarenState.Starting);
            break;
          case AppNotification.QuasarenClosing:
            SetStatus(QuasarenState.Stopping);
            break;
          case AppNotification.QuasarenClosed:
            SetStatus(QuasarenState.Stopped);
            break;
        }
      }
      return IntPtr.Zero;
    }


    #endregion
    /// <summary>
    /// Brings a running process to the front or starts it. The process is found by file name
    /// without extension, so "TalraRo.exe" matches processes named TalraRo; when one exists and
    /// forceRun is false, its main window gets windowState and the foreground.
    /// </summary>
    private static bool ActivateProcess(string name, bool forceRun = false, bool asAdmin = false, uint windowState = SW_MAXIMIZE) {
      try {
        var processList = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(name));
        if (processList.Length > 0 && !forceRun) {
          Win32.ShowWindow(processList[0].MainWindowHandle, windowState);
          Win32.SetForegroundWindow(processList[0].MainWindowHandle);
          return true;
        } else {
          ProcessStartInfo startInfo;
          // A name without a root is resolved against AppDir, so "TalraRo.exe" starts
          // AppDir\TalraRo.exe, while a rooted path such as the cmd.exe path is used as it is.
          if (string.IsNullOrWhiteSpace(Path.GetPathRoot(name)))
            startInfo = new ProcessStartInfo(Path.Combine(AppDir, name));
          else
            startInfo = new ProcessStartInfo(Path.Combine(name));
          // asAdmin asks for elevation with the runas verb. A null process, or any exception
          // (which is logged), gives false.
          if (asAdmin) startInfo.Verb = "runas";
          Process p = Process.Start(startInfo);
          if (p != null) {
            return true;
          }
        }
      } catch (Exception ex) {
        Root.LogException(ex);
      }
      return false;
    }

    #region ******************* MENU1 ********************    

    private void btnQUASAREN_Click(object sender, RoutedEventArgs e) {
      ExecuteCommand(QuasarenCommand.Run);
    }

    private void btnNWatch_Click(object sender, RoutedEventArgs e) {
      // forceRun starts a new elevated QuasarenWatch even when one is already running.
      ActivateProcess("QuasarenWatch.exe", true, true, SW_MAXIMIZE);
    }

    private void btnBackup_Click(object sender, RoutedEventArgs e) {
      ActivateProcess("TalraRoConfigRestore.exe", false, true, SW_MAXIMIZE);
    }

    private void btnUpdate_Click(object sender, RoutedEventArgs e) {
      // The blur stays on while the modal update window is open and is removed when it closes.
      BlurEffectOn();
      var window = new WindowUpdate();
      window.Owner = this;
      window.ShowDialog();
      BlurEffectOff();
    }

    /// <summary>
    /// Only stores the command; the StateControl thread carries it out within about 100 ms, so the
    /// clicking button does not wait for the start or close.
    /// </summary>
    internal void ExecuteCommand(QuasarenCommand cmd) {
      command = cmd;
    }

    #endregion

    /// <summary>
    /// Service mode counts as always authorized. Setting true stamps timeAuthorization, which the
    /// auto logout measures from, and setting false resets it to MinValue.
    /// </summary>
    private bool IsAuthorized {
      get {
        if (IsServiceMode)
          return true;
        else
          return authorized;
      }
      set {
        authorized = value;
        if (value)
          timeAuthorization = DateTime.Now;
        else
          timeAuthorization = DateTime.MinValue;
      }
    }

    void HighlightCurrentMenu() {
      btnSysConfig.IsSelected = bConfig;
      btnQUASARENConfig.IsSelected = bQuasarenConfig;
      btnService.IsSelected = bServiceMenu;
    }

    #region ************ CONFIGS ************
    /// <summary>
    /// Hiding always switches to the shared "hideConfig" state and clears the flag. Showing needs
    /// an existing login or a successful LogIn, and a cancelled login leaves the flag false.
    /// </summary>
    private void ShowConfig(bool visible, bool useTransitions = true) {
      if (!visible) {
        VisualStateManager.GoToElementState(mainGrid, "hideConfig", useTransitions);
        bConfig = false;
      } else {
        if (IsAuthorized || LogIn()) {
          VisualStateManager.GoToElementState(mainGrid, "showConfig", useTransitions);
          bConfig = true;
        }
      }
      HighlightCurrentMenu();
    }

    private void ShowQuasarenConfig(bool visible, bool useTransitions = true) {
      if (!visible) {
        VisualStateManager.GoToElementState(mainGrid, "hideConfig", useTransitions);
        bQuasarenConfig = false;
      } else {
        if (IsAuthorized || LogIn()) {
          VisualStateManager.GoToElementState(mainGrid, "showQuasarenConfig", useTransitions);
          bQuasarenConfig = true;
        }
      }
      HighlightCurrentMenu();
    }

    /// <summary>
    /// The service menu opens without a login; the way in is ShowResetCode, which turns on service
    /// mode.
    /// </summary>
    private void ShowService(bool visible, bool useTransitions = true) {
      if (!visible) {
        VisualStateManager.GoToElementState(mainGrid, "hideConfig", useTransitions);
        bServiceMenu = false;
      } else {
        VisualStateManager.GoToElementState(mainGrid, "showServiceMenu", useTransitions);
        bServiceMenu = true;
      }
      HighlightCurrentMenu();
    }

    /// <summary>
    /// The other two menu flags are cleared first so only one menu is highlighted; clicking a menu
    /// that is already open closes it and logs out.
    /// </summary>
    private void btnSysConfig_Click(object sender, RoutedEventArgs e) {
      bServiceMenu = false;
      bQuasarenConfig = false;
      if (bConfig) LogOut();
      ShowConfig(!bConfig);
    }

    private void btnQuasarenConfig_Click(object sender, RoutedEventArgs e) {
      bServiceMenu = false;
      bConfig = false;
      if (bQuasarenConfig) LogOut();
      ShowQuasarenConfig(!bQuasarenConfig);
    }

    /// <summary>
    /// Returns true at once while authorized; otherwise it shows the modal LoginWindow over a
    /// blurred window and marks the session authorized on success. A dialog that throws counts as a
    /// failed login, and the blur is removed in finally on every path.
    /// </summary>
    private bool LogIn() {
      try {
        if (IsAuthorized) return true;
        var loginWindow = new LoginWindow(true);
        BlurEffectOn();
        loginWindow.Owner = this;
        if (loginWindow.ShowDialog().Value) {
          IsAuthorized = true;
          return true;
        }
        return false;
      } catch (Exception e) {
        Log.Error("LogIn(): " + e.ToString());
        return false;
      } finally {
        BlurEffectOff();
      }

    }

    /// <summary>
    /// Clears the session at once on the calling thread, which may be StateControl, and posts the
    /// menu hiding and optional app cleanup to the UI thread. Unprotected apps are closed only when
    /// KillAppsOnLogout is set and test mode is off.
    /// </summary>
    private void LogOut() {
      IsAuthorized = false;
      Dispatcher.BeginInvoke(new Action(() => {
        ShowConfig(false);
        ShowQuasarenConfig(false);
        if (Config.KillAppsOnLogout && !Version.TestMode)
          CloseUnusedApps();
      }));

    }

    /// <summary>
    /// A second call leaves the existing blur alone, but a single BlurEffectOff removes it however
    /// many times it was turned on, so a nested dialog also clears the blur of the dialog that
    /// opened it.
    /// </summary>
    private void BlurEffectOn() {
      if (this.Effect is BlurEffect) return;
      BlurEffect effect = new BlurEffect();
      effect.Radius = 7;
      this.Effect = effect;
    }
    private void BlurEffectOff() {
      this.Effect = null;
    }
    #endregion

    private void btnCloseQUASAREN_Click(object sender, RoutedEventArgs e) {
      // After confirmation the close is carried out on the StateControl thread.
      if (ShowMessage(StaticTexts.text_TheQuasarenWillBeStopped + "." + Environment.NewLine + StaticTexts.text_ContinueAsk,
          MessageBoxButton.YesNo) == MessageBoxResult.Yes)
        ExecuteCommand(QuasarenCommand.Close);
    }

    /// <summary>
    /// Sends a shutdown request; QUASAREN's response is seen only through later watchdog messages
    /// and the process list.
    /// </summary>
    internal void SendCommandCloseQUASAREN() {
      msgChannel.NotifyQuasaren(AppNotification.ShutdownRequest);
    }
    internal void SendCommandUsersConfigChanged() {
      msgChannel.NotifyQuasaren(AppNotification.UsersConfigChanged);
    }

    /// <summary>
    /// QUASAREN counts as running whenever a process named TalraRo exists, whatever its state.
    /// </summary>
    private bool CheckIsQUASARENProcessRun() {
      var processList = Process.GetProcessesByName(Path.GetFileNameWithoutExtension("TalraRo.exe"));

      if (processList.Length > 0)
        return true;

      return false;
    }



    /// <summary>
    /// Resends the shutdown request every 500 ms and returns only once no TalraRo process is found.
    /// </summary>
    public void CloseQUASAREN() {
      SetStatus(QuasarenState.Stopping);

      SendCommandCloseQUASAREN();
      closingQUASAREN = true;
      // The loop has no timeout of its own; because it runs on the StateControl thread, no other
      // command is handled until it ends. When the process does not exit, KillQUASAREN, called by
      // WaitToCloseNMSorKill, is what ends it.
      do
        if (CheckIsQUASARENProcessRun()) {
          Thread.Sleep(500);
          SendCommandCloseQUASAREN();

        } else
          closingQUASAREN = false;
      while (closingQUASAREN);
      SetStatus(QuasarenState.Stopped);
    }

    /// <summary>
    /// Starting is shown only when no process exists yet. An already running QUASAREN is just brought to
    /// the front.
    /// </summary>
    private void StartQUASAREN() {
      if (!CheckIsQUASARENProcessRun())
        SetStatus(QuasarenState.Starting);

      // Starts TalraRo elevated through ActivateProcess; Running is set later by the watchdog
      // messages, and a failed start falls back to Stopped.
      bool result = ActivateProcess("TalraRo.exe", false, true, SW_MAXIMIZE);
      if (!result)
        SetStatus(QuasarenState.Stopped);
    }

    private void btnRestartQUASAREN_Click(object sender, RoutedEventArgs e) {
      ExecuteCommand(QuasarenCommand.Restart);
    }

    /// <summary>
    /// Sets currentState at once on the calling thread and posts the matching status text to the UI
    /// thread. Setting the same state again returns early, so the repeated QuasarenRunning
    /// heartbeat does not post the text again.
    /// </summary>
    private void SetStatus(QuasarenState state) {
      if (state == currentState) return;
      var text = "";
      currentState = state;
      switch (state) {
        case QuasarenState.Running:
          text = StaticTexts.text_QuasarenRunning;
          break;
        case QuasarenState.Starting:
          text = StaticTexts.text_QuasarenStarting;
          break;
        case QuasarenState.Stopped:
          text = StaticTexts.text_QuasarenStopped;
          break;
        case QuasarenState.Stopping:
          text = StaticTexts.text_QuasarenClosing;
          break;
        case QuasarenState.LoggedIn:
          text = StaticTexts.text_LogAplicationLoggedIn;
          break;
      }

      Dispatcher.BeginInvoke(new Action(() => {
        textState.Text = text;
      }));
    }

    private void btnCloseShell_Click(object sender, RoutedEventArgs e) {
      if (ShowMessage(StaticTexts.text_TheShellWillBeClosed + "." + Environment.NewLine + StaticTexts.text_ContinueAsk,
          MessageBoxButton.YesNo) == MessageBoxResult.Yes)
        CloseShell();
    }

    /// <summary>
    /// Posted through the dispatcher so it can be called from any thread; the shell exits with
    /// return code 3, the same code used when a second instance shuts down.
    /// </summary>
    public void CloseShell() {
      Dispatcher.BeginInvoke(new Action(() => {
        App.ReturnCode = 3;
        allowClose = true;
        Close();
      }));
    }

    protected override void OnActivated(EventArgs e) {
      base.OnActivated(e);
      if (IsEmbedded) {
        //avoid overlap empty window
        Win32.SendWpfWindowBack(this);
      }
    }

    private void btnChangePassword_Click(object sender, RoutedEventArgs e) {
      ChangePassword(false, false);
    }

    /// <summary>
    /// With useCradentials the user logs in first, and the new-password window gets that user and
    /// password; otherwise the login window is closed without being shown and
    /// LoginWindow.CurrentUser is used. newPassRequired switches the window to set mode, with a
    /// title naming the user.
    /// </summary>
    private void ChangePassword(bool useCradentials = true, bool newPassRequired = false) {
      var loginWindow = new LoginWindow(true);
      BlurEffectOn();
      bool ok = true;
      // A cancelled login leaves ok false, and no password window opens.
      if (useCradentials)
        ok = loginWindow.ShowDialog().Value;
      else
        loginWindow.Close();
      if (ok) {
        ChangePassWindow window = new ChangePassWindow();
        if (useCradentials) {
          window.User = loginWindow.User;
          window.Password = loginWindow.Passsword;
        } else {
          window.User = LoginWindow.CurrentUser;
        }

        if (newPassRequired) {
          window.TitleReason = StaticTexts.text_SetPassword + " (" + window.User + ")"; //Set password (root)
          window.EnableSetMode = true;
        }
        window.ShowDialog();
      }
      BlurEffectOff();
    }

    /// <summary>
    /// The translation is loaded first and the static texts are refreshed from it, and only then
    /// are the button texts rewritten, so the buttons get the new strings.
    /// </summary>
    public void ReloadTranslation() {
      Globalizator.Run();
      StaticTexts.UpdataTranslation();
      Translate();
    }

    /// <summary>
    /// True only while left Ctrl, left Alt and Q are all held at the moment of the check.
    /// </summary>
    private bool IsServiceShortcut {
      get {
        return (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.Q));
      }
    }
    /// <summary>
    /// IsProtectedApp matches these entries as case-insensitive substrings of a process's full
    /// executable path, so the AppDir entry protects every program in the shell's folder. appDir is
    /// declared earlier in this file, so it is already set when this list is built, and LoadConfig
    /// appends the configured names later.
    /// </summary>
    private static List<string> listOfProtectedApps = new List<string>
    {
                //Exe path
                AppDir,
                "msvsmon.exe",
                "eshell.exe",
                "customshellhost.exe",
                "devenv.exe",
                "calsavex_teamviewer",

                //Exe file name
                "TalraRo.exe",
                "teamviewer"
    };
    /// <summary>
    /// Loaded by LoadConfig in the static constructor, and again after the config window is
    /// accepted.
    /// </summary>
    public static ShellConfig Config;
    /// <summary>
    /// Runs once the window has loaded and prepares the device. An exception anywhere stops the
    /// rest of the sequence and is only logged.
    /// </summary>
    private void window_Loaded(object sender, RoutedEventArgs e) {
      try {
        string hv = GetHardwareVersion();
        QuasarenNvrVersion.Instance.SetVersion(hv);
        //Disable all role interface        
        btnService.Visibility = Visibility.Collapsed;
        btnConfig.Visibility = Visibility.Collapsed;
        // Buttons are hidden for features whose files or OS support are missing.
        if (GetPathToRemoteSupport() == null)
          btnRemoteSupport.Visibility = Visibility.Collapsed;
        if (!CheckIsHelpFileExist())
          btnHelp.Visibility = Visibility.Collapsed;
        if (!CheckIpToolExist())
          btnIpTool.Visibility = Visibility.Collapsed;
        if (!IsIEAvailableForUse())
          btnIE.Visibility = Visibility.Collapsed;
        if (!QuasarenNvrVersion.Instance.IsVersionSevenOrGreater)
          btnWindowsSettings.Visibility = Visibility.Collapsed;

        textVersion.Text =
            Environment.MachineName + Environment.NewLine +
            "SW: " + Version.GetVersion() + (Version.Is64bit ? " x64" : "") + Environment.NewLine +
            "FW: " + QuasarenNvrVersion.Instance.HardwareString + "";

        // Only the stopped state is set here; a running QUASAREN reports itself through the
        // watchdog messages.
        if (!CheckIsQUASARENProcessRun())
          SetStatus(QuasarenState.Stopped);


        // True while the default administrator credentials still log in.
        var isDefaultUser = WindowsLogon.CheckIsAdminLogin(DefaultUsername, DefaultPassword);
        if (IsServiceMode) isDefaultUser = false; //For service mode set default user even default password

        // On embedded devices QUASAREN starts now unless the default login still works; in that
        // case it starts after the password step below.
        if (IsEmbedded) {
          if (!isDefaultUser)
            ExecuteCommand(QuasarenCommand.Run);
        } else {
          // Without a debugger attached, the shell will not run off embedded devices; Close
          // succeeds because the constructor set allowClose for this case.
          if (!Debugger.IsAttached) {
            BlurEffectOn();
            WindowMessage.ShowMessage("This application is compatible ONLY with QUASAREN NVR Embedded devices", MessageBoxButton.OK, this);
            Close();
            return;
          }
        }

        // First setup with default credentials: the user picks a language and remote desktop is
        // turned off; a new password is required unless the service shortcut is held; then
        // QUASAREN starts.
        if (isDefaultUser) {
          var langChanged = ChangeLanguage(true);
          if (langChanged) ReloadTranslation();

          WindowsLogon.EnableRemoteDesktop(false);
          if (!IsServiceShortcut)
            ChangePassword(false, true);
          ExecuteCommand(QuasarenCommand.Run);
        }

        if (IsEmbedded) {
          //Disable password expiration
          string passExpFileMarker = Path.Combine(AppDir, "Config", "pwexp.ok");
          if (!File.Exists(passExpFileMarker))
            if (ChangePassWindow.DisablePasswordsExpiration())
              File.Create(passExpFileMarker);
          // The service, uninstall-entry and HTTP error log changes are made only on embedded
          // devices; the service and log cleanup run as background tasks.
          DisableServices();
          RemoveUninstallQUASAREN();
          DisableHttpErr();
          DeleteHttpErrLogs();
        }

        // Runs on every device, synchronously on the UI thread, with each task query starting a
        // schtasks process.
        DisableSchedulerTasks();
        FixHDMIUnderscan();

        // Comes last, so the window layout is checked once the rest of the setup is done.
        DetectMonitors();
      } catch (Exception ex) {
        Log.Error(ex.ToString());
      }
    }

    /// <summary>
    /// Disables four Application Experience scheduled tasks; tasks that are already disabled or
    /// absent are left as they are.
    /// </summary>
    void DisableSchedulerTasks() {
      UpdateTaskInScheduler(@"\Microsoft\Windows\Application Experience\ProgramDataUpdater", TaskAction.Disable);
      UpdateTaskInScheduler(@"\Microsoft\Windows\Application Experience\AitAgent", TaskAction.Disable);
      UpdateTaskInScheduler(@"\Microsoft\Windows\Application Experience\StartupAppTask", TaskAction.Disable);
      UpdateTaskInScheduler(@"\Microsoft\Windows\Application Experience\Microsoft Compatibility Appraiser", TaskAction.Disable);
    }

    /// <summary>
    /// Closes every EmptyWindow and detaches the static SystemEvents handlers that the constructor
    /// added.
    /// </summary>
    protected override void OnClosed(EventArgs e) {
      //Close all monitors
      try {
        lock (monitorList) {
          foreach (var d in monitorList)
            d.Close();
        }
      } catch (Exception ex) {
        Log.Error("OnCloased: " + ex.ToString());
      }
      SystemEvents.TimeChanged -= SystemEvents_TimeChanged;
      SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
      base.OnClosed(e);
    }

    /// <summary>
    /// The window stays blurred only while the modal message is open; finally removes the blur even
    /// when the dialog throws.
    /// </summary>
    public MessageBoxResult ShowMessage(string message, MessageBoxButton buttons = MessageBoxButton.OK) {
      try {
        BlurEffectOn();

        return WindowMessage.ShowMessage(message, buttons, this);
      } finally {
        BlurEffectOff();
      }
    }

    private void btnChangeClientServer_Click(object sender, RoutedEventArgs e) {
      if (ShowMessage(StaticTexts.text_ApplicationModeWillBeChanged + "." + Environment.NewLine + StaticTexts.text_ContinueAsk,
          MessageBoxButton.YesNo) == MessageBoxResult.Yes) {
        btnChangeClientServer.IsEnabled = false;
        // Runs off the UI thread because closing QUASAREN can take up to a minute. The button stays
        // disabled until the work is done.
        Task.Run(() => {
          try {
            WaitToCloseNMSorKill();
            //mode change at start of watchdog
            var path = Quasaren.Common.Static.Paths.GetConfigurationPath("AppMode.xml");
            // Deleting the mode file, and its .tmp copy, lets the mode be chosen again when QUASAREN
            // next starts.
            if (File.Exists(path))
              File.Delete(path);
            if (File.Exists(path + ".tmp"))
              File.Delete(path + ".tmp");
          } catch (Exception) { }
          // The channel is reopened so Root.ModeRun is read again from AppConfig, and then
          // QUASAREN is queued to start; this happens even when the close or the delete failed.
          OpenProcessComunication();
          ExecuteCommand(QuasarenCommand.Run);
          // Controls can only be changed on the UI thread, so the button is re-enabled through the
          // dispatcher.
          Dispatcher.BeginInvoke(new System.Action(() => btnChangeClientServer.IsEnabled = true));
        });
      }
    }


    #region *************** TIMER STATE ****************
    /// <summary>
    /// While the user is authorized, Escape logs out, and any other key re-stamps timeAuthorization
    /// through the setter, so typing keeps the session alive.
    /// </summary>
    protected override void OnPreviewKeyDown(KeyEventArgs e) {
      base.OnPreviewKeyDown(e);
      if (IsAuthorized) {
        if (e.Key == Key.Escape) {
          LogOut();
        } else IsAuthorized = IsAuthorized;
      }
    }

    /// <summary>
    /// Any mouse press during a session also restarts the auto logout period.
    /// </summary>
    protected override void OnPreviewMouseDown(MouseButtonEventArgs e) {
      base.OnPreviewMouseDown(e);
      if (IsAuthorized)
        IsAuthorized = IsAuthorized;
    }

    /// <summary>
    /// Queues a close and polls CurrentState every 100 ms until it is Stopped. With timeoutSeconds
    /// above 0 it gives up and returns false after that many seconds; 0 or less waits without
    /// limit. Called on the StateControl thread, it could only end by timeout, because that thread
    /// carries out the close.
    /// </summary>
    public bool WaitToCloseQUASAREN(int timeoutSeconds = 0) {
      ExecuteCommand(QuasarenCommand.Close);
      var start = DateTime.Now;
      while (CurrentState != QuasarenState.Stopped) {
        Thread.Sleep(100);
        if (timeoutSeconds > 0) {
          if (Time.IsTimeout(timeoutSeconds, start))
            return false;
        }
      }
      return true;
    }

    /// <summary>
    /// After 60 s without a clean close, QuasarenWatch is killed before TalraRo. This keeps the watcher
    /// from restarting the application.
    /// </summary>
    public bool WaitToCloseNMSorKill() {
      // Gives a clean close 60 seconds and kills both processes on timeout; it always returns
      // true, however QUASAREN ended.
      if (!WaitToCloseQUASAREN(60))
        KillQUASAREN();
      return true;
    }

    private void KillQUASAREN() {
      KillProcess("QuasarenWatch");
      KillProcess("TalraRo");
    }

    /// <summary>
    /// Kills every process with this name, then polls every 200 ms for up to 5 seconds until none
    /// is left; errors are logged.
    /// </summary>
    private void KillProcess(string name) {
      try {
        var start = DateTime.Now;
        var processList = Process.GetProcessesByName(name);
        if (processList.Length > 0) {
          foreach (Process p in processList)
            p.Kill();
          while (Process.GetProcessesByName(name).Length > 0) {
            Thread.Sleep(200);
            if (Time.IsTimeout(5, start))
              break;
          }
        }
      } catch (Exception e) {
        Log.Error("Fail: KillProcess " + name + " " + e.ToString());
      }
    }
    #endregion

    /// <summary>
    /// Turns on service mode: on embedded devices a command prompt opens, IsAuthorized stays true
    /// and auto logout stops. The service button is shown through its dispatcher, and open also
    /// opens the service menu.
    /// </summary>
    private void RunServiceUI(bool open = false) {
      Log.Info("Sevice UI opend");
      if (Root.IsEmbedded)
        RunCMD(null, null);
      IsServiceMode = true;
      btnService.Dispatcher.BeginInvoke(new System.Action(() => {
        btnService.Visibility = Visibility.Visible;
        if (open) btnService_Click(null, null);
      }));
    }

    /// <summary>
    /// Opening the power menu starts the 0.5 second timer, which closes the menu once the pointer
    /// has been away from it for 3 seconds.
    /// </summary>
    private void btnPower_Checked(object sender, RoutedEventArgs e) {
      VisualStateManager.GoToElementState(mainGrid, "PowerOn", true);
      timePowerChecked = DateTime.Now;
      TimerPowerStart();
    }

    private void btnPower_Unchecked(object sender, RoutedEventArgs e) {
      VisualStateManager.GoToElementState(mainGrid, "PowerOff", true);
      TimerPowerStop();
    }

    /// <summary>
    /// Both check states toggle the keyboard, so every click flips it, whether or not the button's
    /// state matches what is shown.
    /// </summary>
    private void btnKeyboard_Checked(object sender, RoutedEventArgs e) {
      VirtualKeyboard.ToggleVirtualKeyboard();
    }

    private void btnKeyboard_Unchecked(object sender, RoutedEventArgs e) {
      VirtualKeyboard.ToggleVirtualKeyboard();
    }

    private bool IsMouseOverPower() {

      // The position is taken relative to gridPower; the pointer is inside when it lies between 0
      // and the grid's actual size on both axes, edges included.
      System.Windows.Point p = Mouse.GetPosition(gridPower);
      if (p.X < 0 || p.Y < 0 || p.X > gridPower.ActualWidth || p.Y > gridPower.ActualHeight)
        return false;
      return true;
    }

    private void TimerPowerStart() {
      timerPower.Start();
    }

    private void TimerPowerStop() {
      timerPower.Stop();
    }

    /// <summary>
    /// The pointer over the menu refreshes timePowerChecked; after 3 seconds without that, the
    /// button is unchecked, and its Unchecked handler stops this timer.
    /// </summary>
    private void timerPower_Tick(object sender, EventArgs e) {
      if (IsMouseOverPower()) {
        timePowerChecked = DateTime.Now;
      } else
        if (Time.IsTimeout(3, timePowerChecked)) {
        btnPower.IsChecked = false;
      }
    }

    protected override void OnPreviewMouseMove(MouseEventArgs e) {
      base.OnPreviewMouseMove(e);
      // Moving the pointer off the power grid closes the menu at once, without waiting for the
      // timer.
      if (btnPower.IsChecked.Value) {

        if (!IsMouseOverPower()) {
          btnPower.IsChecked = false;
        };
      }
    }

    private void btnChangeLanguage_Click(object sender, RoutedEventArgs e) {
      if (ChangeLanguage(false)) {
        // A running QUASAREN keeps its old language, so the user is asked to restart it; the
        // shell's own texts reload at once.
        if (CurrentState != QuasarenState.Stopped)
          ShowMessage(StaticTexts.text_PleaseRestartTheNMStoApplyTheChanges, MessageBoxButton.OK);
        ReloadTranslation();
      }
    }

    /// <summary>
    /// setMode is passed to the language window as EnableSetMode; the result is true only when the
    /// dialog returns true.
    /// </summary>
    private bool ChangeLanguage(bool setMode = false) {
      BlurEffectOn();
      var window = new LanguageWindow();
      window.EnableSetMode = setMode;
      window.Owner = this;
      bool result = false;
      if (window.ShowDialog().Value) result = true;
      BlurEffectOff();
      return result;
    }

    private bool CheckIsHelpFileExist() {
      // Searches the lowercased full paths returned by GetFiles for "quasaren_", so the folder
      // part of the path counts as well.
      string[] allfiles = Directory.GetFiles(AppDir, "*.pdf").ToArray();
      foreach (string f in allfiles) {
        if (f.ToLower().Contains("quasaren_"))
          return true;
      }
      return false;
    }

    /// <summary>
    /// A PDF matching the UI language wins. Otherwise an "quasaren_en" file is used. Nothing opens when
    /// neither exists.
    /// </summary>
    private void btnHelp_Click(object sender, RoutedEventArgs e) {
      string[] allfiles = Directory.GetFiles(AppDir, "*.pdf").ToArray();
      var lang = Quasaren.Globalizator.Save.LangPrefix;
      string path = "";
      // With language "pl" and the files quasaren_en.pdf and quasaren_pl.pdf, the English file is
      // kept as the fallback until the Polish one matches and ends the loop. With no match, path
      // stays empty and File.Exists returns false.
      foreach (string f in allfiles) {
        if (f.ToLower().Contains("quasaren_en"))
          path = f;
        if (f.ToLower().Contains("quasaren_" + lang)) {
          path = f;
          break;
        }
      }

      if (File.Exists(path)) {
        var pr = StartProcess(path, null);
      }
    }

    private void DigitalClock_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
      // Double-clicking the clock needs a login before the date and time settings open.
      if (LogIn()) RunDateTimeConfiguration(this, new RoutedEventArgs());
    }

    private void btnMediaPlayer_Click(object sender, RoutedEventArgs e) {
      // A player installed at its fixed Program Files (x86) path is preferred; otherwise the
      // fallback player is started through the shell.
      string outstr = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\VideoLAN\\VLC\\vlc.exe";
      if (File.Exists(outstr))
        ActivateProcess(outstr);
      else
        // Windows10OS open the VLC with default of windows followed by zero all the buttons, Therefore windows Media player is added 
        StartProcess(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\Windows Media Player\\wmplayer.exe");
    }

    private string GetPathToRemoteSupport() {
      string filename = "calsavex_teamviewer_en.exe";
      var lang = Quasaren.Globalizator.Save.LangPrefix;
      if (lang == "pl") filename = "calsavex_teamviewer_pl.exe";
      else if (lang == "en") filename = "calsavex_teamviewer_en.exe";
      else if (lang == "ru") filename = "calsavex_teamviewer_rus.exe";

      filename = "TeamViewerQS.exe";
      // Returns the bare file name when the file exists in AppDir, otherwise null; callers combine
      // the name with AppDir, and window_Loaded hides the button on null.
      if (File.Exists(Path.Combine(AppDir, filename)))
        return filename;
      return null;
    }

    private void btnRemoteSupport_Click(object sender, RoutedEventArgs e) {
      string name = GetPathToRemoteSupport();
      if (name != null)
        StartProcess(Path.Combine(AppDir, name));
    }

    /// <summary>
    /// Cancels every close until the constructor or one of the exit actions sets allowClose.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e) {
      if (!allowClose)
        e.Cancel = true;
      base.OnClosing(e);
    }

    /// <summary>
    /// Looks for any executable whose lowercased path contains "nmsiptool"; btnIpTool_Click then
    /// starts or activates nmsiptool.exe from AppDir.
    /// </summary>
    private bool CheckIpToolExist() {
      string[] allfiles = Directory.GetFiles(AppDir, "*.exe").ToArray();
      foreach (string f in allfiles) {
        if (f.ToLower().Contains("nmsiptool"))
          return true;
      }
      return false;
    }

    private void btnIpTool_Click(object sender, RoutedEventArgs e) {
      ActivateProcess("nmsiptool.exe");
    }

    #region ***** FIX HDMI *******

    /// <summary>
    /// Walks each adapter key under Control\Video and, in its "0000" child, sets TVEnableOverscan
    /// and DigitalHDTVDefaultUnderscan both to 0. An error for one device is logged and the walk
    /// goes on.
    /// </summary>
    private void FixHDMIUnderscan() {
      try {
        RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
        var videokey = key.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Video");
        if (videokey != null) {
          var subKeys = videokey.GetSubKeyNames();
          foreach (var subKeyName in subKeys) {
            var subkey = videokey.OpenSubKey(subKeyName);
            var _subKeys = subkey.GetSubKeyNames();
            foreach (var _subKeyName in _subKeys) {
              if (_subKeyName == "0000") {
                try {
                  var GPU_device = subkey.OpenSubKey(_subKeyName);
                  var TVEnableOverscan = GPU_device.GetValue("TVEnableOverscan");
                  var DigitalHDTVDefaultUnderscan = GPU_device.GetValue("DigitalHDTVDefaultUnderscan");
                  // Example: with TVEnableOverscan 1 and DigitalHDTVDefaultUnderscan missing, both
                  // values are written as 0; when TVEnableOverscan is missing, nothing is written.
                  // A value that is not an integer makes the cast throw, and the inner catch logs
                  // it.
                  if (TVEnableOverscan == null || DigitalHDTVDefaultUnderscan == null || (int)TVEnableOverscan != 0 || (int)DigitalHDTVDefaultUnderscan != 0) {
                    if (TVEnableOverscan != null) {
                      GPU_device.Close();
                      // OpenSubKey without the writable flag opens the key read-only, so it is
                      // reopened writable before the values are set.
                      GPU_device = subkey.OpenSubKey(_subKeyName, true);
                      GPU_device.SetValue("TVEnableOverscan", 0, RegistryValueKind.DWord);//0
                      GPU_device.SetValue("DigitalHDTVDefaultUnderscan", 0, RegistryValueKind.DWord);//0
                      Log.Info("Fixed HDMI underscan");
                    }
                  }
                  GPU_device.Close();
                } catch (Exception e) { Log.Error(e.ToString()); }
                // The scan of this adapter's children stops once the "0000" child has been
                // handled.
                break;
              }
            }
            subkey.Close();
          }
          videokey.Close();
        }
        key.Close();
      } catch (Exception e) {
        Log.Error(e.ToString());
      }
    }
    #endregion

    #region ***** DISABLE HTTP ERR *******
    /// <summary>
    /// Opens the HTTP service parameters writable and sets EnableErrorLogging to 0; any failure is
    /// ignored.
    /// </summary>
    private void DisableHttpErr() {
      try {
        RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);

        var subkey = key.OpenSubKey(@"System\CurrentControlSet\Services\HTTP\Parameters", true);
        if (subkey != null) {
          subkey.SetValue("EnableErrorLogging", 0, RegistryValueKind.DWord);
          subkey.Close();
        }
        key.Close();
      } catch (Exception) {
      }
    }

    /// <summary>
    /// Runs in the background: deletes each file in the HTTPERR log folder, skipping files that
    /// fail, and logs the count only when at least one file was deleted.
    /// </summary>
    private void DeleteHttpErrLogs() {
      Task.Run(() => {
        try {
          int cnt = 0;
          var files = Directory.GetFiles(@"c:\Windows\System32\LogFiles\HTTPERR\");
          foreach (var f in files) {
            try {
              File.Delete(f);
              cnt++;
            } catch (Exception) { }
          }
          if (cnt > 0)
            Log.Info("HttpErr logs deleted: " + cnt.ToString() + " files");
        } catch (Exception) { }

      });
    }

    #endregion

    #region ******** DISABLE WINDOWS SERVICES ********** 
    /// <summary>
    /// Runs in the background with one service list shared by all four calls: two services are
    /// disabled and two are set to manual start.
    /// </summary>
    void DisableServices() {
      Task.Run(() => {
        try {
          var services = ServiceController.GetServices();
          DisableService("simptcp", services, ServiceStartMode.Disabled);
          DisableService("snmp", services, ServiceStartMode.Disabled);
          DisableService("asComSvc", services, ServiceStartMode.Manual);
          DisableService("asHmComSvc", services, ServiceStartMode.Manual);
        } catch (Exception) { }


      });
    }

    /// <summary>
    /// Stops the named service, without waiting, when it is not already stopped, then changes its
    /// start mode only when WMI reports a different one. A service that is not found is skipped,
    /// and errors are logged.
    /// </summary>
    void DisableService(string name, ServiceController[] services, ServiceStartMode startup = ServiceStartMode.Disabled) {
      try {
        if (services == null)
          services = ServiceController.GetServices();

        var svc = services.FirstOrDefault(s => s.ServiceName.Equals(name, StringComparison.OrdinalIgnoreCase));
        if (svc == null) {
          return;
        }

        if (svc.Status != ServiceControllerStatus.Stopped) {
          svc.Stop();
          Log.Info(string.Format("Service \"{0}\" stopped", name));
        } else {
        }
        if (ServiceHelper.GetServiceStartupMode(svc) != startup) {
          ServiceHelper.ChangeStartMode(svc, startup);
          Log.Info(string.Format("Service \"{0}\" startupMode=" + startup.ToString(), name));
        }
      } catch (Exception e) {
        Log.Error(e.ToString());
      }
    }
    #endregion


    private void btnService_Click(object sender, RoutedEventArgs e) {
      bQuasarenConfig = false;
      bConfig = false;
      // The same toggle as the config menus: clicking an open service menu closes it and logs out.
      if (bServiceMenu) LogOut();
      ShowService(!bServiceMenu);
    }

    /// <summary>
    /// Activation runs only when the user answers OK.
    /// </summary>
    private void btnActivateWindows_Click(object sender, RoutedEventArgs e) {
      if (ShowMessage("Please connect your computer to the Internet and click OK to activate the system in Microsoft",
          MessageBoxButton.OKCancel) == MessageBoxResult.OK)
        ActivateWindowsOnline();
    }

    private void btnRecovery_Click(object sender, RoutedEventArgs e) {
      if (ShowMessage("System will be restarted in RECOVERY mode" + Environment.NewLine + StaticTexts.text_ContinueAsk,
          MessageBoxButton.YesNo) == MessageBoxResult.Yes) {
        // Uses return code 1, the same as RestartDevice.
        App.ReturnCode = 1;
        allowClose = true;
        Close();
      }
    }

    /// <summary>
    /// Resets the password of the DefaultUsername account to DefaultPassword and shows the
    /// resulting credentials, or a failure message.
    /// </summary>
    private void btnResetPassword_Click(object sender, RoutedEventArgs e) {
      if (ShowMessage("The password of the " + DefaultUsername.ToUpper() + " will be reset to default" + Environment.NewLine + StaticTexts.text_ContinueAsk,
          MessageBoxButton.YesNo) == MessageBoxResult.Yes) {
        if (ChangePassWindow.SetPassword(DefaultUsername, DefaultPassword))
          WindowMessage.ShowMessage("The password has been reset" + Environment.NewLine
                                + "User: " + DefaultUsername + Environment.NewLine
                                + "Password: " + DefaultPassword, MessageBoxButton.OK, this);
        else
          WindowMessage.ShowMessage("Password reset failed", MessageBoxButton.OK, this);
      };
    }

    /// <summary>
    /// Opens the reset code dialog; a true result turns on service mode and opens the service menu,
    /// and the blur is removed in finally.
    /// </summary>
    public void ShowResetCode() {
      try {
        BlurEffectOn();
        ResetCodeWindow window = new ResetCodeWindow();
        window.Owner = this;
        if (window.ShowDialog().Value) {
          Log.Info("Service menu unlocked");
          RunServiceUI(true);
        }
      } finally {
        BlurEffectOff();
      }
    }
    #region ******** SECRET CODE *************
    /// <summary>
    /// Letters typed with Alt held, collected by window_PreviewKeyDown.
    /// </summary>
    private string secrectCode = "";
    private void window_PreviewKeyDown(object sender, KeyEventArgs e) {

      // While Alt alone is held, WPF reports the letter in SystemKey rather than Key. Each letter
      // appends its name, so holding Alt and typing T, E, S, T, M, O, D, E builds "TESTMODE"; the
      // keys are marked handled so they do not reach other controls.
      if (e.KeyboardDevice.Modifiers == ModifierKeys.Alt && e.SystemKey >= Key.A && e.SystemKey <= Key.Z) {
        e.Handled = true;
        secrectCode += e.SystemKey.ToString();
        // The buffer is cleared once it passes 20 letters, and any key that is not an Alt letter
        // clears it too; a match does not clear it.
        if (secrectCode.Length > 20) secrectCode = "";
        if (CheckSecrectCode(secrectCode)) {
        }
      } else
        secrectCode = "";



    }

    /// <summary>
    /// Compares ignoring case: "testmode" toggles test mode and updates the buttons, and
    /// "servicemode" asks for the reset code.
    /// </summary>
    bool CheckSecrectCode(string code) {
      if (code.ToLower() == "testmode") {
        Version.TestMode = !Version.TestMode;
        OnTestModeChange();
        return true;
      } else if (code.ToLower() == "servicemode") {
        ShowResetCode();
        return true;
      } else {
        if (Version.TestMode) {
          object nullObject = null;
          if (code.ToLower() == "kill") {
            System.Diagnostics.Trace.WriteLine(nullObject.ToString());
          }
        }
        return false;
      }
    }
    #endregion

    #region ************ REMOVE UNINSTALL QUASAREN ************    
    /// <summary>
    /// Deletes one entry from the uninstall list in the native registry view; passing false means a
    /// missing entry is not an error, and other errors are ignored.
    /// </summary>
    public void RemoveUninstallQUASAREN() {
      try {
        RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
        var keySoft = key.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall", true);
        if (keySoft != null) {
          keySoft.DeleteSubKey("{1F5C3200-AE1C-11DC-6784-00A0BC6018BE}", false);
          keySoft.Close();
        }
        key.Close();
      } catch (Exception) {
      }
    }
    #endregion

    #region ********* APP PROTECTION *********
    /// <summary>
    /// An entry matches when it appears anywhere in the lowercased path, folder names included.
    /// </summary>
    bool IsProtectedApp(string appName) {
      foreach (var p in listOfProtectedApps)
        if (appName.ToLower().Contains(p.ToLower()))
          return true;
      return false;
    }

    /// <summary>
    /// Collects the processes behind every visible, titled top-level window on the desktop and
    /// kills those that are not protected, pausing 100 ms after each kill. Processes whose main
    /// module cannot be read are skipped by the catch.
    /// </summary>
    public void CloseUnusedApps() {
      try {
        List<Process> procesList = new List<Process>();
        Win32.EnumDelegate win32Callback = (hWnd, lParam) => {
          StringBuilder strbTitle = new StringBuilder(255);
          int nLength = Win32.GetWindowText(hWnd, strbTitle, strbTitle.Capacity + 1);
          string strTitle = strbTitle.ToString();

          if (Win32.IsWindowVisible(hWnd) && !string.IsNullOrEmpty(strTitle)) {
            int processId;
            Win32.GetWindowThreadProcessId(hWnd, out processId);
            try {
            Process p = Process.GetProcessById(processId);
            if (p != null) {
              if (p.MainModule != null) {
                if (!IsProtectedApp(p.MainModule.FileName)) {
                  // A process with several visible windows is added once per window; killing it
                  // again after it has exited fails, and the failure is logged.
                  procesList.Add(p);
                  System.Diagnostics.Trace.WriteLine("To kill: " + p);
                } else
                  System.Diagnostics.Trace.WriteLine("Safe: " + p);
              }
            }
            } catch (Exception) { }
          }
          return true;
        };

        // The kills happen only after the enumeration has finished, and only when
        // EnumDesktopWindows reports success.
        if (Win32.EnumDesktopWindows(IntPtr.Zero, win32Callback, IntPtr.Zero)) {
          foreach (var p in procesList) {
            try {
              p.Kill();
              Thread.Sleep(100);
            } catch (Exception ex) { Log.Error(p?.ToString() + " kill fail " + ex); }
            Console.WriteLine("Process to kill: " + p);
          }
        }
      } catch (Exception e) { Log.Error("CloseUnusedApps: " + e.ToString()); }
    }
    #endregion

    #region ************ CONFIGURATION ****************
    /// <summary>
    /// Accepting the config window reloads ShellConfig, which also appends its protected apps
    /// again.
    /// </summary>
    private void btnConfig_Click(object sender, RoutedEventArgs e) {
      var window = new ConfigWindow();
      if (window.ShowDialog().Value)
        LoadConfig();
    }
    #endregion

    #region ************ TASK SHEDULER **************** 
    //https://social.technet.microsoft.com/wiki/contents/articles/37681.windows-10-blocking-tasks-and-services-in-the-privacy-age.aspx
    public static void UpdateTaskInScheduler(string taskPath, TaskAction action) {
      // Queries the task with schtasks /query and acts only when the output contains the last path
      // segment, such as "AitAgent" for the Application Experience AitAgent task.
      try {
        ProcessStartInfo startInfo = new ProcessStartInfo();
        startInfo.FileName = "schtasks.exe";
        startInfo.Arguments = @"/query /TN " + '"' + taskPath + '"';
        startInfo.RedirectStandardOutput = true;
        startInfo.UseShellExecute = false;
        startInfo.CreateNoWindow = true;
        startInfo.WindowStyle = ProcessWindowStyle.Hidden;
        startInfo.Verb = "runas";
        var taskName = taskPath.Split('\\').Last();
        using (Process process = Process.Start(startInfo)) {
          using (StreamReader reader = process.StandardOutput) {
            string result = reader.ReadToEnd();
            if (result.Contains(taskName)) {
              var split = result.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
              // The last non-empty output line is the task's row, and its status decides the
              // change; a row that already contains "Enabled" or "Disabled" ends the call without
              // any change.
              var line = split.Last();
              // The same start info is reused for the change, now run through the shell without
              // redirected output, and the call waits for schtasks to exit.
              startInfo.RedirectStandardOutput = false;
              startInfo.UseShellExecute = true;
              switch (action) {
                case TaskAction.Enable:
                  if (line.Contains("Enabled"))
                    return;
                  startInfo.Arguments = @"/Change /TN " + '"' + taskPath + '"' + @" /Enable";
                  break;
                case TaskAction.Disable:
                  if (line.Contains("Disabled"))
                    return;
                  startInfo.Arguments = @"/Change /TN " + '"' + taskPath + '"' + @" /Disable";
                  break;
                case TaskAction.Run:
                  startInfo.Arguments = @"/RUN /TN " + '"' + taskPath + '"';
                  break;
              }

              Process.Start(startInfo).WaitForExit();
              Log.Info("TaskScheduler: " + action.ToString() + " " + taskPath);
            }
          }
        }
        startInfo = null;
      } catch (Exception e) {
        Log.Error("UpdateTaskInScheduler: " + e.ToString());
      }
    }
    #endregion

    #region **** WINDOWS SETTINGS **************
    private void btnWindowsSettings_Click(object sender, RoutedEventArgs e) {
      try {
        // The ms-settings: URI opens the Settings app through the shell; failures are ignored.
        ProcessStartInfo startInfo = new ProcessStartInfo("ms-settings:") { UseShellExecute = true };
        Process.Start(startInfo);
      } catch (Exception) { }
    }
    #endregion

  }
}
