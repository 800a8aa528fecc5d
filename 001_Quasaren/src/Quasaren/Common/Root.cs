using Quasaren.Common.Configuration;
using Quasaren.Common.Enums;
using Quasaren.Common.Enums.Root;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.ServiceLocator;

namespace Quasaren.Common
{
    /// <summary>
    /// The program's shared state: the root object with its users and devices, the settings, the
    /// mode, the modules opened at start (InitList) and the service locator. It is a class with
    /// static members, split into parts by topic, so the programs' own Root classes
    /// (Quasaren.ServerUI.Root, Quasaren.QuasarenPlayer.Root) derive from it and reach these
    /// members by their bare names.
    /// </summary>
    public partial class Root
    {
        private static QuasarenSetup setup;

        /// <summary>The root object of the running program (users, devices, current login).</summary>
        public static global::Quasaren.Root.QuasarenRoot BaseQuasarenRoot { get; set; }

        /// <summary>General settings, read from the configuration storage on first use.</summary>
        public static QuasarenSetup Setup
        {
            get
            {
                if (setup == null)
                    setup = QuasarenSetup.LoadFromFile();
                return setup;
            }
            set { setup = value; }
        }

        public static ApplicationMode ModeRun { get; set; } = ApplicationMode.None;

        public static bool IsClientMode => ModeRun == ApplicationMode.ModeClient;

        public static bool IsServerMode => ModeRun == ApplicationMode.ModeStandalone;

        /// <summary>Modules opened in this order at start and closed in reverse order.</summary>
        public static List<IInit> InitList { get; set; } = new List<IInit>();

        public static IQuasarenServiceLocator ServiceLocator { get; set; }

        /// <summary>Settings of the application servers (web server), from the service locator.</summary>
        public static global::Quasaren.Net.ApplicationServers.Common.AppSettingsManager ApplicationSettingsManager { get; set; }

        public static Interfaces.Licenses.ILicensingManager LicenseManager { get; set; }

        /// <summary>The web server's start module (server mode only).</summary>
        public static WebServer.WebServerModule WebServer { get; set; }

        /// <summary>The server's stream sources for remote clients (server mode only).</summary>
        public static global::Quasaren.Net.QuasarenServer.QuasarenServer_Engine.QuasarenServer QuasarenServer { get; set; }

        public static string AppName { get; set; } = "QUASAREN";

        public static string AppTitle => IsClientMode ? AppName + " Client" : AppName;

        public static string AppNameWithVersion => AppName + " " + Static.Version.GetVersion();

        /// <summary>Set when the program is to end after its main window closes.</summary>
        public static bool closeQuasaren;

        /// <summary>Set when the program is to be started again after it ends.</summary>
        public static bool restartQuasaren;

        private const string WindowsVersionKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        /// <summary>The program runs on an embedded unit (its operator logs on to Windows itself): this Windows is an
        /// Embedded edition (ProductName or EditionID); false where there is no such key (Linux).</summary>
        public static bool IsEmbedded => Environment.OSVersion.Platform == PlatformID.Win32NT
            && ($"{Microsoft.Win32.Registry.GetValue(WindowsVersionKey, "ProductName", null)}" + Microsoft.Win32.Registry.GetValue(WindowsVersionKey, "EditionID", null)).Contains("Embedded");

        public static bool IsLoginCorrect { get; set; }

        public static bool IsLoginOk { get; set; }

        public static bool IsEmailError { get; set; }

        public static UserLoginStatus ULoginStatus { get; set; }

        public static bool IsAdminCurrenUser => BaseQuasarenRoot?.CurrentLogin?.User?.IsAdmin ?? false;

        public static IntPtr MainWindowHandle { get; set; }

#if NETFRAMEWORK
        public static System.Windows.Forms.Form WindowMain { get; set; }

        public static System.Windows.Forms.Form LoginWindow { get; set; }
#endif

        /// <summary>Ends the program once its main window has closed.</summary>
        public static void QuasarenExit()
        {
            closeQuasaren = true;
        }
    }
}
