/*
 * Starts the WPF application by setting up the logger, configuration storage and log-system object
 * before normal startup continues. On exit it reports the value held in the static ReturnCode as
 * the process exit code.
 */
using Quasaren.Common;
using Quasaren.Common.QuasarenLogger;
using Quasaren.Common.Static;
using TalraRo;
using System.Windows;

namespace QuasarenShell
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Any code can set this before shutdown, and OnExit copies it into the exit code; if
        /// nothing sets it, the process exits with 0.
        /// </summary>
        public static int ReturnCode;

        protected override void OnExit(ExitEventArgs e)
        {
            e.ApplicationExitCode = ReturnCode;
            base.OnExit(e);
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Must run first, because the configuration storage on the next line takes
            // QuasarenLogger.Instance.System as its logger.
            QuasarenLogger.Initialize(Paths.GetLogPath("logs.txt"));
            TalraRo.Configuration.Storage = new Quasaren.Common.ConfigurationStorage(Paths.ConfigurationDirectory, QuasarenLogger.Instance.System, true);
            Root.LogSystemObject = new Quasaren.LogSystem.LogSystem_Engine.LogSystemMain();
            base.OnStartup(e);
        }
    }

}
