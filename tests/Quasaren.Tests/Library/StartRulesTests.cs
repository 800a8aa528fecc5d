using System;
using System.IO;
using Quasaren.Common;
using QRoot = Quasaren.Common.Root;
using Quasaren.Common.Base;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Static;
using Quasaren.Common.TimeChangeMonitor;
using Xunit;

namespace Quasaren.Tests.Library
{
    [Collection("Library data folder")]
    public class StartRulesTests
    {
        [Fact]
        public void PathsFollowTheDataFolderVariable()
        {
            using (DataFolder data = new DataFolder())
            {
                Assert.Equal(Path.Combine(data.Path, "Configuration"), Paths.ConfigurationDirectory);
                Assert.Equal(Path.Combine(data.Path, "Logs", "logs.txt"), Paths.GetLogPath("logs.txt"));
                Assert.True(Directory.Exists(Paths.LogDirectory));
                Assert.True(Paths.IsDefaultAppDataPath(Paths.DefaultExportPath));
                Assert.False(Paths.IsDefaultAppDataPath(Path.GetTempPath()));
            }
        }

        [Fact]
        public void AppConfigSetupAndIdsSurviveSaveAndReload()
        {
            using (new DataFolder())
            {
                Assert.Null(AppConfig.LoadFromFile());
                Assert.False(AppConfig.ConfigFileExist());
                new AppConfig { Mode = ApplicationMode.ModeClient }.SaveToFile();
                Assert.Equal(ApplicationMode.ModeClient, AppConfig.LoadFromFile().Mode);

                QRoot.Setup.WasShutDownGracefully = false;
                QRoot.Setup.RequiredFreeSpace.SystemDiskError = 3;
                Assert.True(QRoot.Setup.SaveToFile());
                QRoot.Setup = null;
                Assert.False(QRoot.Setup.WasShutDownGracefully);
                Assert.Equal(3, QRoot.Setup.requiredFreeSpace.SystemDiskError);

                int id = new QuasarenObject().QuasarenId;
                Assert.True(QuasarenObject.SaveQuasarenObject());
                QuasarenObject.LoadQuasarenObject();
                Assert.True(new QuasarenObject().QuasarenId > id);
            }
        }

        [Fact]
        public void WarningsCodeAliasesNameOneOutcome()
        {
            Assert.Equal(WarningsCode.Ready, WarningsCode.Success);
            Assert.Equal(WarningsCode.Error, WarningsCode.ERROR);
            Assert.Equal(WarningsCode.Warning, WarningsCode.WARNING_WITH_BUTTONS);
            Assert.Equal(WarningsCode.OK, WarningsCode.Normal);
            Assert.NotEqual(WarningsCode.WARNING, WarningsCode.WARNING_WITH_BUTTONS);
            Assert.NotEqual(WarningsCode.Configuring, WarningsCode.Ready);
            Assert.Equal(ApplicationMode.ModeStandalone, ApplicationMode.Standart);
            Assert.Equal(GroupType.Admin, GroupType.Administrators);
        }

        [Fact]
        public void TimeChangeMonitorFromTheLocatorLogsAJumpOfTheClock()
        {
            using (new DataFolder())
            {
                FakeClock clock = new FakeClock { Now = new DateTime(2026, 1, 1, 12, 0, 0) };
                var logs = new Quasaren.LogSystem.LogSystem_Engine.LogSystemMain();
                var collection = new Microsoft.Extensions.DependencyInjection.ServiceCollection();
                Microsoft.Extensions.DependencyInjection.ServiceCollectionServiceExtensions.AddSingleton<IClock>(collection, clock);
                Microsoft.Extensions.DependencyInjection.ServiceCollectionServiceExtensions.AddSingleton(collection, logs);
                Microsoft.Extensions.DependencyInjection.ServiceCollectionServiceExtensions.AddSingleton<TimeChangeMonitor>(collection);
                TimeChangeMonitor monitor = new Quasaren.Common.ServiceLocator.QuasarenServiceLocator(collection).GetService<TimeChangeMonitor>();
                monitor.Interval = TimeSpan.FromHours(1);
                TimeChangedEventArgs seen = null;
                monitor.TimeChanged += (s, e) => seen = e;
                monitor.Start();
                monitor.Check();
                Assert.Null(seen);
                clock.Now = clock.Now.AddHours(-3);
                monitor.Check();
                monitor.Stop();
                Assert.NotNull(seen);
                Assert.Equal(clock.Now, seen.Current);
                Assert.Equal(1, logs.CountLogApplication(new Quasaren.Common.Base.LogSystem.LogFilter(true)));
            }
        }

        private class FakeClock : IClock
        {
            public DateTime Now { get; set; }
        }
    }
}
