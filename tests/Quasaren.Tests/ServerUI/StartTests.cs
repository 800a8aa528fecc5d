/*
 * Runs the start splash and the closing splash as Program does, each in its own Application.Run
 * loop, and checks the state they leave in Root. The start run must complete with no errors, fill
 * InitList in a fixed order and leave the shutdown unmarked until the closing splash has run.
 * Callback is checked for how a warning and an error set InitComplet. Recording IInit modules show
 * the order in which the closing splash closes the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quasaren.Common;
using Quasaren.Common.Enums;
using Quasaren.Common.QuasarenLogger;
using Quasaren.Common.Static;
using Quasaren.Common.Interfaces;
using Quasaren.ServerUI;
using Quasaren.ServerUI.Forms;
using Quasaren.Tests.Library;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace Quasaren.Tests.ServerUI
{
    [Collection("Library data folder")]
    public class StartTests
    {
        /// <summary>Records the order its modules are closed in.</summary>
        private class Module : IInit
        {
            /// <summary>
            /// One list is shared by every Module of a test, so its order is the order in which
            /// CloseInit was called across them.
            /// </summary>
            private readonly List<string> closed;

            public Module(string name, List<string> closed)
            {
                Name = name;
                this.closed = closed;
            }

            public string Name { get; }

            public void OpenInit(ICmd cmd)
            {
            }

            public void CloseInit(ICmd cmd)
            {
                closed.Add(Name);
            }
        }

        [Fact]
        public void SplashRunsTheLauncherAndItsResultLetsTheProgramGoOn()
        {
            using (new DataFolder())
            {
                // What Program.Main sets up before the splash.
                QuasarenLogger.Initialize(Paths.GetLogPath("logs.txt"));
                TalraRo.Configuration.Storage = new ConfigurationStorage(Paths.ConfigurationDirectory, QuasarenLogger.Instance.System, true);
                QRoot.ModeRun = ApplicationMode.ModeStandalone;
                using (StartSplashForm splash = new StartSplashForm())
                {
                    Application.Run(splash);

                    Assert.True(splash.InitComplet);
                    Assert.Empty(splash.ErrorList);
                }
                // Filled by the splash run; the expected order starts with the log system and ends
                // with the watchdog.
                string[] modules = QRoot.InitList.Select(m => m.GetType().Name).ToArray();
                Assert.Equal(new[] { "LogSystemMain", "DefaultScheduleStates", "SQuasarenRoot", "Firewall", "QuasarenServer",
                    "QuasarenRtspServer", "WebServerModule", "PlaybackServer", "InputOutputEngine", "WatchDog_Engine" }, modules);
                Assert.NotNull(QRoot.LicenseManager);
                // Still false after the start; only the closing splash run below sets it.
                Assert.False(QRoot.Setup.WasShutDownGracefully);

                Application.Run(new FormSplashClosing());
                Assert.True(QRoot.Setup.WasShutDownGracefully);
            }
        }

        [Fact]
        public void AnErrorKeepsTheProgramFromGoingOnAndAWarningDoesNot()
        {
            using (StartSplashForm splash = new StartSplashForm())
            {
                // CreateControl and reading Handle make the window handle exist without showing
                // the splash, as it does while the splash runs.
                splash.CreateControl();
                System.IntPtr handle = splash.Handle;
                splash.Callback(WarningsCode.Warning);
                Assert.True(splash.InitComplet);
                // Called after the warning, so a false here shows that an error overrides the
                // result left by an earlier warning.
                splash.Callback(WarningsCode.Error);
                Assert.False(splash.InitComplet);
            }
        }

        [Fact]
        public void ClosingSplashClosesTheModulesFromLastToFirstAndLeavesTheLogForLast()
        {
            using (new DataFolder())
            {
                QuasarenLogger.Initialize(Paths.GetLogPath("logs.txt"));
                List<string> closed = new List<string>();
                // Nulled so that only the four modules in this InitList take part; the first entry
                // is in the place the real list gives the log.
                QRoot.LogSystemObject = null;
                QRoot.WatchDog = null;
                QRoot.InitList = new List<IInit> { new Module("log", closed), new Module("schedules", closed), new Module("root", closed), new Module("servers", closed) };

                Application.Run(new FormSplashClosing());

                // Closed from last to first, and the first entry, "log", is not closed through
                // CloseInit in this run.
                Assert.Equal(new[] { "servers", "root", "schedules" }, closed);
                Assert.True(QRoot.Setup.WasShutDownGracefully);
            }
        }
    }
}
