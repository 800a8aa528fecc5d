using System;
using Microsoft.Extensions.DependencyInjection;
namespace Quasaren.QuasarenPlayer
{
    using System.IO;
    using System.Windows.Forms;
    using Common;
    using Common.QuasarenLogger;
    using Common.Static;
    using IntegrityChecker;
    using Quasaren.Common.Base;
    using Quasaren.Common.Enums;
    using Quasaren.Common.Interfaces.IntegrityManager;
    using Quasaren.Common.ServiceLocator;

    #region namespace Quasaren.QuasarenPlayer

    static class Program
    {
        public static class WinApi
        {
            /// <summary>
            /// Special window handle. Sends a message to all top-level windows.
            /// </summary>
            public const int HWND_BROADCAST = 0xffff;

            /// <summary>
            /// Activates and displays the window, restoring it to its original size and position if it is minimized or maximized.
            /// </summary>
            public const int SW_SHOWNORMAL = 1;

            /// <summary>
            /// Activates the window and displays it in its current size and position.
            /// </summary>
            public const int SW_SHOW = 5;

            /// <summary>
            /// Activates the window and displays it as a maximized window.
            /// </summary>
            public const int SW_MAXIMIZE = 3;

            /// <summary>
            /// Registers a new Windows message to be used for inter-process communication.
            /// </summary>
            /// <param name="message">The message to register.</param>
            /// <returns>The registered message identifier.</returns>
            [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "RegisterWindowMessage")]
            public static extern int RegisterWindowMessage(string message);

            /// <summary>
            /// Places (posts) a message in the message queue associated with the thread that created the specified window.
            /// </summary>
            /// <param name="hwnd">A handle to the window whose window procedure is to receive the message.</param>
            /// <param name="msg">The message to be posted.</param>
            /// <param name="wparam">Additional message-specific information.</param>
            /// <param name="lparam">Additional message-specific information.</param>
            [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "PostMessage")]
            public static extern bool PostMessage(nint hwnd, int msg, nint wparam, nint lparam);

            /// <summary>
            /// Sets the specified window's show state.
            /// </summary>
            /// <param name="hWnd">A handle to the window.</param>
            /// <param name="nCmdShow">Controls how the window is to be shown.</param>
            /// <returns>
            /// If the window was previously visible, the return value is true.
            /// If the window was previously hidden, the return value is false.
            /// </returns>
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            public static extern bool ShowWindow(nint hWnd, int nCmdShow);

            /// <summary>
            /// Brings the thread that created the specified window into the foreground and activates the window.
            /// <para>
            /// Keyboard input is directed to the window, and various visual cues are changed for the user.
            /// The system assigns a slightly higher priority to the thread that created the foreground window than it does to other threads.
            /// </para>
            /// </summary>
            /// <param name="hWnd">A handle to the window that should be activated and brought to the foreground.</param>
            /// <returns>
            /// If the window was brought to the foreground, the return value is true.
            /// If the window was not brought to the foreground, the return value is false.
            /// </returns>
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            public static extern bool SetForegroundWindow(nint hWnd);

            /// <summary>
            /// Registers a new Windows message with a unique name to be used for inter-process communication.
            /// </summary>
            /// <param name="format">The message to register.</param>
            /// <param name="args">Arguments specified in the message.</param>
            /// <returns>The registered message identifier.</returns>
            public static int RegisterWindowMessage(string format, params object[] args)
            {
                // The same format and arguments give the same message ID in every process, e.g.
                // "WM_SHOWFIRSTINSTANCE|{0}" with "TalraRoPlayer" registers
                // "WM_SHOWFIRSTINSTANCE|TalraRoPlayer".
                string message = string.Format(format, args);
                return RegisterWindowMessage(message);
            }

            /// <summary>
            /// Brings an existing window forward, keeping it maximized if it was maximized and
            /// otherwise restoring it to normal size, including from minimized.
            /// </summary>
            public static void ShowToFront(nint window, FormWindowState state)
            {
                int nCmdShow = SW_SHOWNORMAL;
                if (state == FormWindowState.Maximized)
                    nCmdShow = SW_MAXIMIZE;

                ShowWindow(window, nCmdShow);
                SetForegroundWindow(window);
            }
        }
        /// <summary>
        /// Lets only one copy run, using a named mutex, and lets a later copy ask the running one
        /// to show itself.
        /// </summary>
        public static class SingleInstance
        {
            //Static name for process (must not change).
            public static string NAME = "NMSplayer";
            //Unique for process, used to tell the first instance to show itself.
            public static int WM_SHOWFIRSTINSTANCE;
            //prevents starting multiple instances.
            static System.Threading.Mutex mutex;

            /// <summary>
            /// Starts using the SingleInstance class.
            /// </summary>
            /// <returns>true if this is the first instance of the application.</returns>
            public static bool Start()
            {
                bool firstInstance;
                // The "Global\\" prefix makes the mutex name visible across all sessions, so a
                // copy in another session also counts as running.
                string mutexName = string.Format("Global\\{0}", NAME);
                WM_SHOWFIRSTINSTANCE = WinApi.RegisterWindowMessage("WM_SHOWFIRSTINSTANCE|{0}", NAME);
                // The mutex is requested already owned; firstInstance is false when another
                // process created it first.
                mutex = new System.Threading.Mutex(true, mutexName, out firstInstance);
                return firstInstance;
            }

            /// <summary>
            /// Sends a message to the first instance of the application informing it
            /// to show itself.
            /// </summary>
            public static void ShowFirstInstance()
            {
                // Broadcasts to every top-level window, so the running copy only reacts if its
                // window handles WM_SHOWFIRSTINSTANCE.
                WinApi.PostMessage((nint)WinApi.HWND_BROADCAST, WM_SHOWFIRSTINSTANCE, IntPtr.Zero, IntPtr.Zero);
            }

            /// <summary>
            /// Frees the mutex to stop the singlurity of this instance.
            /// </summary>
            public static void Stop()
            {
                // ReleaseMutex must run on the thread that created the mutex, which is the Main
                // thread here.
                mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
		[STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
            Application.SetCompatibleTextRenderingDefault(false);

            // The logger comes first because the configuration storage on the next line takes
            // QuasarenLogger.Instance.Video.
            QuasarenLogger.Initialize(Paths.GetLogPath("logs.txt"));
            TalraRo.Configuration.Storage = new ConfigurationStorage(Paths.ConfigurationDirectory, QuasarenLogger.Instance.Video, true);

            QuasarenUtilities.DllDir.ConfigureSearchPaths();
            Common.Root.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot("NMSplayer");
            Common.Root.AppName = "TALRARO Player";

            string tempPath = System.IO.Path.Combine(Paths.AppDataDirectory, "TMP");
            // Removes the TMP folder and everything in it, but only when it exists.
            if (System.IO.Directory.Exists(tempPath)) System.IO.Directory.Delete(tempPath, true);

            // Signs in a built-in "admin" user with no password prompt, then gives its group
            // administrator rights.
            Root.RootObj.CurrentLogin = new Quasaren.AccountManager.CurrentLogin(new Quasaren.Common.Base.Accounts.User(new Quasaren.Common.Base.Accounts.Group("admin", 1, false), "admin"));
            Root.RootObj.CurrentLogin.User.OwnerGroup.GroupType = GroupType.Administrator;
            Root.RootObj.CurrentLogin.User.Detail.LastLoggedDate = System.DateTime.Now;
            // NAME must be set before SingleInstance.Start, which builds the mutex name and
            // message from it.
            SingleInstance.NAME = "TalraRoPlayer";
            Quasaren.Save.Configuration.InitTranslation();
            Version.Lang = Quasaren.Globalizator.Save.LangPrefix;
            Common.Root.TranslateFileDialogs();
            // A second copy only asks the running copy to show itself and then leaves Main.
            if (!SingleInstance.Start())
            {
                SingleInstance.ShowFirstInstance();
            }
            else
            {
                try
                {
                    Application.EnableVisualStyles();
                    Application.SetHighDpiMode(HighDpiMode.SystemAware);

                    Quasaren.Devices.PlayerDev.PlayerDevice player = new Quasaren.Devices.PlayerDev.PlayerDevice();
                    player.Name = StaticTexts.text_playback;
                    player.Visible = true;

                    // The playback device must be in the device list before the main form is
                    // created.
                    Common.Root.BaseQuasarenRoot.Devices.Add(player, -1, true);
                    Common.Root.BaseQuasarenRoot.ConfigStamp = System.DateTime.Now;

                    // The integrity job manager is registered before the main form is created.
                    InitializeServiceLocator();

                    var mainForm = new FormPlayer();
                    try
                    {
                        mainForm.Text = "TALRARO Player " + Version.GetVersion();

                        Common.Root.WindowMain = mainForm;
                        // Reading Handle creates the window handle now, so it exists before
                        // Application.Run. WindowMain stays published while the form runs.
                        Common.Root.MainWindowHandle = mainForm.Handle;

                        // Blocks until the main form closes.
                        Application.Run(mainForm);
                        Common.Root.WindowMain = null;
                    }
                    finally
                    {
                        mainForm?.Dispose();
                    }

                    if (Version.TestMode)
                        Quasaren.Globalizator.Globalizator.Stop();

                    // Runs only after a normal close; an exception skips it and goes to the error
                    // handler.
                    QuasarenObject.SaveQuasarenObject();
                }
                catch (Exception ex)
                {
                    // The user sees the translated fatal-error text followed by the full exception
                    // text.
                    string errString = StaticTexts.text_fatalErrorAplicationClosing + Environment.NewLine + ex.ToString();
                    Messager.MsgShow(null, errString, MessageType.Error);
                    GC.KeepAlive(FormInterprocessCom.Instance);
                    // The mutex is released only on this error path.
                    SingleInstance.Stop();
                    Application.ExitThread();
                }
            }
        }

        private static void InitializeServiceLocator()
        {
            var serviceCollection = new Microsoft.Extensions.DependencyInjection.ServiceCollection();
            serviceCollection.AddSingleton<IIntegrityJobManager, IntegrityJobManager>();
            Common.Root.ServiceLocator = new QuasarenServiceLocator(serviceCollection);
        }
    }

    #endregion

}
