/*
 * Tests LogSystemMain as it stores application, exception and device logs in the test data folder.
 * It checks that each new log is announced through CurrentLogs. It reads the logs back through
 * LogFilter counts and paged queries, filtered by type, priority, date, device and user. A second
 * LogSystemMain opened on the same folder sees the same rows.
 */
using Xunit;
using System.Data;
using Quasaren.AccountManager;
using Quasaren.Common.Base.LogSystem;
using Quasaren.Common.Enums;
using Quasaren.Common.Enums.LogSystem;
using Quasaren.Devices.Nve;
using Quasaren.LogSystem.LogSystem_Engine;
using TalraRo.Enums;
using TalraRo.Logs;
using QRoot = Quasaren.Common.Root;

namespace WebServer.Tests.Library
{
    [Collection("Library data")]
    public class LogSystemTests
    {
        [Fact]
        public void FiltersSelectTypeDevicePriorityDateAndPages()
        {
            using var data = new LibraryData();
            var logs = new LogSystemMain();
            logs.OpenInit(null);
            // The root user comes from the user manager of the fresh root that LibraryData
            // installs.
            var login = new CurrentLogin(QRoot.BaseQuasarenRoot.UserManager.GetUserByName("root"));
            var dev = NveCreator.CreateDevice(new Quasaren.Common.Base.AddressIP("10.0.0.1"), DeviceType.DeviceIpNVE);
            var other = NveCreator.CreateDevice(new Quasaren.Common.Base.AddressIP("10.0.0.2"), DeviceType.DeviceIpNVE);
            var announced = new List<CurrentLog>();
            EventHandler<CurrentLog> h = (s, l) => announced.Add(l);
            // CurrentLogs.Instance is shared, so the handler is detached in finally to stop later
            // tests from feeding this list.
            CurrentLogs.Instance.OnNewLog += h;
            try
            {
                logs.AddLogApplication("start", Priority.High, LogType.LogApplication, null, null);
                logs.AddLogApplication("in", Priority.Medium, LogType.UserLogIn, login, null);
                logs.AddLogException("boom");
                for (int i = 0; i < 5; i++)
                    logs.AddLogDevice("d" + i, Priority.Low, LogType.DeviceLog, dev, dev.Cameras[0], null);
                logs.AddLogDevice("other", Priority.High, LogType.DeviceLog, other, other.Cameras[0], null);
            }
            finally
            {
                CurrentLogs.Instance.OnNewLog -= h;
            }
            // Nine in all: start, in, boom, five device logs and other. Every add is announced,
            // exceptions included.
            Assert.Equal(9, announced.Count);
            // A log written with a login carries that user's name.
            Assert.Equal("root", announced[1].UserName);

            var all = new LogFilter(true);
            // The application count of 3 includes the login and exception rows. Disabling the
            // UserLogIn type drops it to 2.
            Assert.Equal(3, logs.CountLogApplication(all));
            var byType = new LogFilter(true);
            byType.DLogsData[LogType.UserLogIn].Enabled = false;
            Assert.Equal(2, logs.CountLogApplication(byType));
            var byPriority = new LogFilter(true) { Priorities = new List<Priority> { Priority.High } };
            // The arguments are offset 0 and 10 rows ordered by ADDED. true gives oldest first
            // (start, boom); the reread query below passes false and gets boom, start.
            Assert.Equal(new[] { "start", "boom" }, logs.GetApplicationLogs(null, 0, 10, byPriority, true, false, "ADDED", 1).AsEnumerable().Select(r => r.Field<string>("NOTE")));
            var future = new LogFilter(true) { DateTimeStart = DateTime.Now.AddHours(1), DateTimeEnd = DateTime.Now.AddHours(2) };
            Assert.Equal(0, logs.CountLogApplication(future));

            var byDevice = new LogFilter(true) { DevID = new List<LogFilterCamera> { new LogFilterCamera(dev.QuasarenId, dev.Cameras[0].QuasarenId) } };
            Assert.Equal(5, logs.CountLogDevice(byDevice, ""));
            // The device logs run newest first: d4, d3, d2, d1, d0. Offset 1 with 2 rows skips d4
            // and gives d3, d2, so the index is a row offset, not a page number.
            DataTable page = logs.GetDeviceLogs(null, 1, 2, byDevice, false, false, "ADDED", 1);
            Assert.Equal(new[] { "d3", "d2" }, page.AsEnumerable().Select(r => r.Field<string>("NOTE")));
            Assert.Equal(dev.Name, page.Rows[0].Field<string>("DEVNAME"));
            Assert.Equal((int)Priority.Low, page.Rows[0].Field<int>("PRIORITY_ID"));
            // An empty DevID list matches nothing, whereas an unset filter matches all six device
            // rows.
            Assert.Equal(0, logs.CountLogDevice(new LogFilter(true) { DevID = new List<LogFilterCamera>() }, ""));

            var reread = new LogSystemMain();
            reread.OpenInit(null);
            Assert.Equal(6, reread.CountLogDevice(all, ""));
            // A user id matching nobody still returns start and boom, which have no user, but
            // drops the root user's login row.
            var otherUser = new LogFilter(true) { UserID = new List<int> { login.User.ID + 1000 } };
            Assert.Equal(new[] { "boom", "start" }, reread.GetApplicationLogs(null, 0, 10, otherUser, false, false, "ADDED", 1).AsEnumerable().Select(r => r.Field<string>("NOTE")));
        }
    }
}
