/*
 * Starts the server UI as a single instance and runs its whole lifecycle on one STA thread. It
 * sets up logging and configuration, then reads the application config to pick the instance name,
 * and exits early when the config is unreadable or another instance already holds the mutex. It
 * runs a first-run wizard when no mode is known and records an installation start in the registry.
 * A splash form runs initialization, and the main loop then alternates a login form and the main
 * server form until closing is requested or an expiry is reported. FormInterprocessCom sends a
 * notification at each stage, and shutdown runs a closing splash, saves QuasarenObject and
 * releases the mutex.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Threading;
using System.Windows.Forms;
using Quasaren.Common.Static;
using Quasaren.Globalizator;
using Quasaren.Save;
using NvrRsSdk;
using DevK = Quasaren.Common.Enums.DeviceInfo.TypeDevice;
using Quasaren.Root;
using Quasaren.Common;
using QuasarenUtilities;
using Quasaren.Common.QuasarenLogger;
using Quasaren.Common.Base;
using Quasaren.Common.Registry;
using Quasaren.ServerUI.Login;
using System.Security.Principal;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Enums;
using Quasaren.ServerUI.Forms;
using Quasaren.Services;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quasaren.ServerUI
{
    static class Program
    {
        /// <summary>
        /// NAME must be set before Start, because the mutex is named "Global\\" + NAME and the
        /// message id is derived from NAME. Start must run before ShowFirstInstance or Stop, since
        /// it fills WM_SHOWFIRSTINSTANCE and mutex.
        /// </summary>
        public static class SingleInstance
        {
            /// <summary>
            /// Zero until Start runs. RegisterWindowMessage returns the same id for the same string
            /// in every process, so all instances agree on it.
            /// </summary>
            public static int WM_SHOWFIRSTINSTANCE;
            public static string NAME = "TalraRo";

            /// <summary>
            /// Kept in a static field so the mutex stays referenced for the life of the process.
            /// </summary>
            static Mutex mutex;
            /// <summary>
            /// Returns true only when this call created the named mutex; with initiallyOwned true,
            /// the calling thread then owns it.
            /// </summary>
            public static bool Start()
            {
                bool createdNew = false;
                var mtName = string.Format("Global\\{0}", NAME);

                WM_SHOWFIRSTINSTANCE = WinApi.RegisterWindowMessage("WM_SHOWFIRSTINSTANCE|{0}", NAME);
                mutex = new Mutex(true, mtName, out createdNew);
                return createdNew;
            }

            /// <summary>
            /// Posts the registered message to every top-level window, so a window of the running
            /// instance that watches for WM_SHOWFIRSTINSTANCE can respond.
            /// </summary>
            public static void ShowFirstInstance()
            {
                WinApi.PostMessage((IntPtr)WinApi.HWND_BROADCAST, WM_SHOWFIRSTINSTANCE, IntPtr.Zero, IntPtr.Zero);
            }

            /// <summary>
            /// ReleaseMutex throws unless the calling thread owns the mutex, so this belongs on the
            /// thread whose Start returned true.
            /// </summary>
            public static void Stop()
            {
                mutex.ReleaseMutex();
            }
        }

        public static class WinApi
        {
            public const int HWND_BROADCAST = 0xffff;
            public const int SW_SHOWNORMAL = 1;
            public const int SW_SHOW = 5;
            public const int SW_MAXIMIZE = 3;
            public const int SW_RESTORE = 9;


            [DllImport("user32", EntryPoint = "RegisterWindowMessage")]
            public static extern int RegisterWindowMessage(string message);

            [DllImport("user32", EntryPoint = "PostMessage")]
            public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

            [DllImport("user32.dll")]
            public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

            [DllImport("user32.dll")]
            public static extern bool SetForegroundWindow(IntPtr hWnd);

            /// <summary>
            /// Formats the name before registering it; "WM_SHOWFIRSTINSTANCE|{0}" with "TalraRo"
            /// registers "WM_SHOWFIRSTINSTANCE|TalraRo".
            /// </summary>
            public static int RegisterWindowMessage(string format, params object[] args)
            {
                string message = String.Format(format, args);
                return RegisterWindowMessage(message);
            }


            /// <summary>
            /// Maps the form state to a ShowWindow command: Maximized gives SW_MAXIMIZE (3),
            /// Minimized gives SW_RESTORE (9) so the window leaves the taskbar, and any other state
            /// gives SW_SHOWNORMAL (1). The window is made visible first and then brought to the
            /// foreground.
            /// </summary>
            public static void ShowToFront(IntPtr window, FormWindowState state)
            {

                int show = SW_SHOWNORMAL;
                if (state == FormWindowState.Maximized)
                    show = SW_MAXIMIZE;

                if (state == FormWindowState.Minimized)
                    show = SW_RESTORE;

                ShowWindow(window, show); // Make sure we're visible and not minimized


                SetForegroundWindow(window);
            }
        }


        [HandleProcessCorruptedStateExceptions]
        [STAThread]
        static void Main()
        {
            // The handler only logs, plus a reset request on out-of-memory; it does not stop the
            // process from terminating.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            AppContext.SetSwitch("Switch.System.Runtime.Serialization.SerializationGuard.AllowFileWrites", true);
            Application.EnableVisualStyles();
            // Startup and splash run DPI-unaware; the mode is switched to SystemAware just before
            // the login form is shown.
            Application.SetHighDpiMode(HighDpiMode.DpiUnaware);

            QuasarenLogger.Initialize(Quasaren.Common.Static.Paths.GetLogPath("logs.txt"));
            QuasarenLogger.Instance.Video.Configuration.InformationLogOn = true;
            QuasarenLogger.Instance.System.Configuration.InformationLogOn = true;
            QuasarenLogger.Instance.System.Configuration.WarningLogOn = true;
            // The storage takes the system logger, so it has to be created after
            // QuasarenLogger.Initialize.
            TalraRo.Configuration.Storage = new ConfigurationStorage(Quasaren.Common.Static.Paths.ConfigurationDirectory, QuasarenLogger.Instance.System, true);

            QuasarenLogger.Instance.Video.Configuration.DebugLogOn = Quasaren.Common.Root.Setup.DebugLogger;
            QuasarenLogger.Instance.System.Configuration.DebugLogOn = Quasaren.Common.Root.Setup.DebugLogger;

            AppConfig app = AppConfig.LoadFromFile();
            bool langConfig = false;

            // The config is read before the mutex is taken, because client mode changes the
            // instance name. Client mode uses its own mutex, so a client and a server instance can
            // run side by side.
            if (app != null)
            {
                if (app.Mode == ApplicationMode.ModeClient)
                {
                    SingleInstance.NAME = "TalraRoClient";
                }
            } else if (AppConfig.ConfigFileExist())
            {
                Quasaren.Common.Static.Messager.MsgShow(null, "Unable to access file:\r\n" + AppConfig.ConfigurationFile + "\r\nPlease try running the application as administrator.", MessageType.Error);
                return;
            }

            // Another instance already runs under this name: it is asked to show itself and this
            // process exits.
            if (!SingleInstance.Start())
            {
                SingleInstance.ShowFirstInstance();
                return;
            }

            // Set from the login or main form when an evaluation or demo expiry is reported; after
            // shutdown it triggers one more CheckNWatch.
            bool fatalRestart = false;
            try
            {
                #region Db from Halt delete
                NvrRsWrapper.InitializeExternalLibraries();

                System.Net.ServicePointManager.DefaultConnectionLimit = 100;
                // The result is kept so the splash can report a failed translation load.
                langConfig = Save.Configuration.InitTranslation();
                Quasaren.Common.Static.Version.Lang = Quasaren.Globalizator.Save.LangPrefix;

                QuasarenObject.LoadQuasarenObject();
                Quasaren.Common.Root.TranslateFileDialogs();
                DllDir.ConfigureSearchPaths();
                DirectShowHelper.RegisterDirectShowFilters();

                List<string> errorList = null;
                // First run, meaning no config or mode None. The wizard's cancel leaves None,
                // which is stored as standalone, so the saved file stops the wizard from appearing
                // on the next start.
                if (app == null || app.Mode == ApplicationMode.None) // prvni spusteni
                {
                    Quasaren.Common.Root.BaseQuasarenRoot = new SQuasarenRoot("TALRARO");                    
                    
                    Quasaren.Config.Config_GUI.Wizard.FormStart.Instance.ShowDialog();
                    app = new AppConfig();
                    app.Mode = Quasaren.Config.Config_GUI.Wizard.FormStart.Instance.AppMode;
                    if (app.Mode == ApplicationMode.None) //cancel
                        app.Mode = ApplicationMode.ModeStandalone;
                    app.SaveToFile();
                    if (app.Mode == ApplicationMode.ModeClient)
                    {
                        SingleInstance.NAME = "TalraRoClient";                           
                    }
                    // Registers again under the name the wizard's mode implies; the return value
                    // is not checked.
                    SingleInstance.Start();                    
                    
                }

                // The mode is published before the connection manager setup is loaded.
                Quasaren.Common.Root.ModeRun = app.Mode;
                Quasaren.Common.Root.LoadConnectionManagerSetup();

                // Show followed by Hide creates the window handle, so the form can take part in
                // interprocess messaging while staying invisible.
                FormInterprocessCom com = FormInterprocessCom.Instance;
                com.Show();
                com.Hide();
                
                Quasaren.Common.Registry.Registry o = new Quasaren.Common.Registry.Registry();


                // The installation start is stored as DateTime ticks in string form, and the end
                // is one calendar month later. For example, a start of 31 January gives an end of
                // 28 or 29 February, because AddMonths clamps the day. A stored value that is not
                // numeric makes Convert.ToInt64 throw, which reaches the outer catch as a fatal
                // error.
                string skey = "SOFTWARE\\{7EB025CB-DA14-4E86-99BB-FB06BFDD0359}\\{B1640A74-7AA1-4B57-BBEF-3E3A64975697}";
                o.SubKey = skey;
                string s = o.Read("20a82645c09546ed08825760534b");

                if (s != null)
                {
                    Time.InstallationStart = new DateTime(Convert.ToInt64(s));
                    Time.InstallationEnd = Time.InstallationStart.AddMonths(1);
                }
                else
                {
                    // No stored value exists, so the start becomes now. A value of the same name
                    // under the second subkey is deleted if present; its content is not used, and
                    // the new ticks are always written under skey.
                    Time.InstallationStart = System.DateTime.Now;
                    Time.InstallationEnd = Time.InstallationStart.AddMonths(1);
                    o.SubKey = "SOFTWARE\\Calsavex\\TALRARO";
                    s = o.Read("20a82645c09546ed08825760534b");

                    if (s != null)
                    {
                        o.DeleteKey("20a82645c09546ed08825760534b");
                    }

                    s = Time.InstallationStart.Ticks.ToString();

                    o.SubKey = skey;
                    o.Write("20a82645c09546ed08825760534b", s);

                }



                // Initialization runs inside the splash's message loop. If InitComplet is false,
                // the app closes and Main returns at once, so the code after the try block does
                // not run.
                using (StartSplashForm fs = new StartSplashForm())
                {
                    // The language warning is added on Load, once the splash exists; it runs on
                    // the UI thread, so the no-invoke variant is used.
                    fs.Load += (o, e) =>
                    {
                        if (!langConfig)
                            fs.AddTextNoInvoke("Failed to load " + Quasaren.Globalizator.Globalizator.CurrentLang + " language", WarningsCode.Warning, o);
                    };
                    fs.TopMost = true;
                    Application.Run(fs);
                    if (!fs.InitComplet)
                    {
                        CloseQuasaren();
                        return;
                    }
                    else
                        errorList = fs.ErrorList;
                }

                com.SendStartedNotification();

                Root.RootObj.Stats.TimeStampObjectCreated = DateTime.Now;

                // Failures while copying the startup time to the server info are ignored, so they
                // cannot stop startup.
                try
                {
                    if (Quasaren.Common.Root.QuasarenServer != null)
                        Quasaren.Common.Root.QuasarenServer.Info.StartupTime = Root.RootObj.Stats.TimeStampObjectCreated;
                }
                catch (Exception ex)
                {
                }

                //spustit io threadu
                Quasaren.InputOutputModule.InputOutputEngine.InputOutputEngine x = Quasaren.Common.Root.InputOutputEngine as Quasaren.InputOutputModule.InputOutputEngine.InputOutputEngine;
                // Only the concrete InputOutputEngine is started, and its input engine is
                // initialized before its thread starts.
                if (x != null)
                {
                    x.Ior.InputEngine.Init();
                    x.StartThread();
                }
                
                bool show = true;
                // The error dialog appears only when initialization reported errors and the
                // process is not running as a service. RefTimer is called after each blocking
                // modal loop.
                if (errorList.Count > 0 && !QuasarenService.IsService())
                {
                    Quasaren.Forms.QuasarenErrorInfo nmserrorInfo = new Quasaren.Forms.QuasarenErrorInfo();
                    nmserrorInfo.ErrorList = errorList;
                    nmserrorInfo.ShowDialog();
                    com.RefTimer();
                    nmserrorInfo.ErrorList = null;
                    nmserrorInfo.Dispose();
                }

                bool logged = false;
                var cfgLogin = Quasaren.Config.ConfigFormLogin.Load();
                // Auto-login needs a saved user and a non-empty password, and is skipped when
                // running as a service. AutoLogin is true only for the duration of TryLogin.
                if (cfgLogin.LastUser != null && cfgLogin.Password != "" && !QuasarenService.IsService())
                {
                    Quasaren.ServerUI.Login.FormLogin.AutoLogin = true;
                    logged = Quasaren.ServerUI.Login.FormLogin.TryLogin(cfgLogin.LastUser, cfgLogin.Password, false);
                    Quasaren.ServerUI.Login.FormLogin.AutoLogin = false;
                }



                // Each pass checks the interprocess state, shows the login form unless already
                // logged in, then runs the main form until logout. logged is reset after every
                // pass, so only the first pass can skip the login form.
                do
                {
                    com.CheckNWatch();
                    if (logged == false)
                    {                        
                        using (var fl = new FormLogin())
                        {
                            fl.TopLevel = true;
                            fl.TopMost = true;
                            Quasaren.Common.Root.LoginWindow = fl;

                            Application.SetHighDpiMode(HighDpiMode.SystemAware);

                            Application.Run(fl);
                            com.RefTimer();
                            // Exit at login sends the stopping notification and leaves the loop
                            // without opening the main form.
                            if (fl.State == FormLogin.LoginResult.Exit)
                            {
                                com.SendStoppingNotification();
                                fatalRestart = fl.EvaluationOrDemoExpired;
                                break;
                            }
                            Quasaren.Common.Root.LoginWindow = null;
                        }
                    }

                    if (Quasaren.Common.Root.BaseQuasarenRoot.CurrentLogin.User != null)
                        string.Format("{0}: {1}", Quasaren.Common.Root.BaseQuasarenRoot.CurrentLogin.User.OwnerGroup.GroupType == GroupType.Administrators ? StaticTexts.text_Admin : StaticTexts.text_user, Quasaren.Common.Root.BaseQuasarenRoot.CurrentLogin.User.Name);


                    // Reading fs.Handle creates the window handle before Application.Run. Login
                    // and logout notifications bracket the main form's message loop.
                    using (FormServer fs = new FormServer()) // parent 
                    {
                        fs.Text = Quasaren.Common.Root.AppTitle;
                        fs.EvaluationInfoVisible = true;
                        fs.EvaluationInfo = "";
                        Quasaren.Common.Root.WindowMain = fs;

                        Quasaren.Common.Root.MainWindowHandle = fs.Handle;
                        com.SendLoginNotification();
                        Application.Run(fs);                        
                        com.SendLogOutNotification();

                        Quasaren.Common.Root.WindowMain = null;
                        fatalRestart = fs.evaluationOrDemoExpired;
                    }
                    logged = false;
                    // An expiry reported by the main form ends the loop even if closing was not
                    // requested.
                    if (fatalRestart)
                    {
                        com.SendStoppingNotification();
                        break;
                    }


                } while (!Quasaren.Common.Root.closeQuasaren && show != false);
                // The time change monitor is stopped before the closing splash runs.
                Quasaren.Common.Root.ServiceLocator.GetService<Quasaren.Common.TimeChangeMonitor.TimeChangeMonitor>().Stop();

                // Shutdown work runs inside the closing splash's message loop, and QuasarenObject is
                // saved after it.
                Application.Run(new FormSplashClosing { TopMost = true, StartPosition = FormStartPosition.CenterScreen });
             
                if (Quasaren.Common.Static.Version.TestMode)
                    Quasaren.Globalizator.Globalizator.Stop();
                #endregion

                QuasarenObject.SaveQuasarenObject();

                // The restart request is sent before the stopped notification.
                if (Quasaren.Common.Root.restartQuasaren == true)
                {
                    FormInterprocessCom.Instance.SendRestartRequested();
                }

                com.SendStoppedNotification();
            }            
            catch (Exception ex)
            {
                // Any failure in the sequence is logged with its TargetSite, shown to the user and
                // followed by the close sequence. Execution then continues to the mutex release
                // below.
                string s = StaticTexts.text_fatalErrorAplicationClosing + Environment.NewLine + ex.ToString();
                Quasaren.Common.Root.LogException("Program: function " + ex.TargetSite + "\n" + s);
                Quasaren.Common.Static.Messager.MsgShow(null, s, MessageType.Error);
                CloseQuasaren();
            }
            
            // Keeps the interprocess form reachable until this point, since it is still used
            // below.
            GC.KeepAlive(FormInterprocessCom.Instance);
            
            if (fatalRestart)
            {
                FormInterprocessCom.Instance.CheckNWatch();
            }
            
            SingleInstance.Stop();
            Application.ExitThread();
        }

        /// <summary>
        /// Runs the same closing splash, Globalizator stop and save as the normal path, but sends
        /// no notifications and ignores every exception.
        /// </summary>
        private static void CloseQuasaren()
        {
            try
            {
                Application.Run(new FormSplashClosing { TopMost = true, StartPosition = FormStartPosition.CenterScreen });

                if (Quasaren.Common.Static.Version.TestMode)
                    Quasaren.Globalizator.Globalizator.Stop();

                QuasarenObject.SaveQuasarenObject();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Logs any unhandled exception; for OutOfMemoryException it also sends a reset request
        /// with the argument 3.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Quasaren.Common.Root.LogSystemObject.AddLogException("Program: \n" + e.ExceptionObject.ToString());
            if (e.ExceptionObject is OutOfMemoryException)
                FormInterprocessCom.Instance.SendResetRequest(3);
        }
    }

}
