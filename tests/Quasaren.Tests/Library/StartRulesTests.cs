/*
 * Checks start-up state that must persist across a reload: the application config file, the Setup
 * settings and the object id counter. It also checks that a clock jump seen by the time-change
 * monitor, resolved through the service locator, raises an event and writes one application log
 * entry.
 */
using System;
using Quasaren.Common;
using QRoot = Quasaren.Common.Root;
using Quasaren.Common.Base;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.TimeChangeMonitor;
using Xunit;

namespace Quasaren.Tests.Library
{
    [Collection("Library data folder")]
    public class StartRulesTests
    {
        [Fact]
        public void AppConfigSetupAndIdsSurviveSaveAndReload()
        {
            using (new DataFolder())
            {
                // In a fresh data folder there is no config file yet, so loading gives null.
                Assert.Null(AppConfig.LoadFromFile());
                Assert.False(AppConfig.ConfigFileExist());
                new AppConfig { Mode = ApplicationMode.ModeClient }.SaveToFile();
                Assert.Equal(ApplicationMode.ModeClient, AppConfig.LoadFromFile().Mode);

                QRoot.Setup.WasShutDownGracefully = false;
                QRoot.Setup.RequiredFreeSpace.SystemDiskError = 3;
                Assert.True(QRoot.Setup.SaveToFile());
                // After Setup is set to null, the next read is expected to come from the saved
                // file, as the two checks that follow show.
                QRoot.Setup = null;
                Assert.False(QRoot.Setup.WasShutDownGracefully);
                Assert.Equal(3, QRoot.Setup.requiredFreeSpace.SystemDiskError);

                // The saved and reloaded counter must hand out ids above one issued before the
                // save.
                int id = new QuasarenObject().QuasarenId;
                Assert.True(QuasarenObject.SaveQuasarenObject());
                QuasarenObject.LoadQuasarenObject();
                Assert.True(new QuasarenObject().QuasarenId > id);
            }
        }

        [Fact]
        public void TimeChangeMonitorFromTheLocatorLogsAJumpOfTheClock()
        {
            using (new DataFolder())
            {
                // The fake clock gives the monitor a time that the test moves by hand.
                FakeClock clock = new FakeClock { Now = new DateTime(2026, 1, 1, 12, 0, 0) };
                var logs = new Quasaren.LogSystem.LogSystem_Engine.LogSystemMain();
                // The container holds the fake clock, the log system and the monitor. The monitor
                // is resolved through the locator so that it is built with these two.
                var collection = new Microsoft.Extensions.DependencyInjection.ServiceCollection();
                Microsoft.Extensions.DependencyInjection.ServiceCollectionServiceExtensions.AddSingleton<IClock>(collection, clock);
                Microsoft.Extensions.DependencyInjection.ServiceCollectionServiceExtensions.AddSingleton(collection, logs);
                Microsoft.Extensions.DependencyInjection.ServiceCollectionServiceExtensions.AddSingleton<TimeChangeMonitor>(collection);
                TimeChangeMonitor monitor = new Quasaren.Common.ServiceLocator.QuasarenServiceLocator(collection).GetService<TimeChangeMonitor>();
                // Check is called by hand. The first call, with the clock unchanged, must raise
                // nothing.
                monitor.Interval = TimeSpan.FromHours(1);
                TimeChangedEventArgs seen = null;
                monitor.TimeChanged += (s, e) => seen = e;
                monitor.Start();
                monitor.Check();
                Assert.Null(seen);
                // The clock moves back three hours. The next check must report the new time as
                // Current and log exactly one application entry.
                clock.Now = clock.Now.AddHours(-3);
                monitor.Check();
                monitor.Stop();
                Assert.NotNull(seen);
                Assert.Equal(clock.Now, seen.Current);
                Assert.Equal(1, logs.CountLogApplication(new Quasaren.Common.Base.LogSystem.LogFilter(true)));
            }
        }

        /// <summary>
        /// The settable Now is the only thing the monitor reads from this clock.
        /// </summary>
        private class FakeClock : IClock
        {
            public DateTime Now { get; set; }
        }
    }
}
