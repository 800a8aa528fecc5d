/*
 * Keeps two logs, application and device, as in-memory lists of LogRecord mirrored to files. Load
 * reads both files once. The Add methods give each new entry the next id shared by both logs,
 * stamp it, append it to its list and file, then publish it through CurrentLogs. Queries go
 * through Select, which filters a copy under the lock; they then build a DataTable
 * (ApplicationTable or DeviceTable, both with the common columns) that Page sorts and cuts. One
 * lock, sync, guards the lists, lastId, loaded and the shown enumeration names.
 */
using System.Data;
using Quasaren.AccountManager;
using Quasaren.Common.Base.LogSystem;
using Quasaren.Common.Enums;
using Quasaren.Common.Enums.LogSystem;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Static;
using TalraRo.Enums;
using TalraRo.Logs;

namespace Quasaren.LogSystem.LogSystem_Engine
{
    /// <summary>
    /// The log system: application and device logs, each kept in memory and appended to its file
    /// in the log folder (ApplicationLogs.log, DeviceLogs.log, one LogRecord line per entry).
    /// Queries filter, sort and page them into DataTables with the columns the log views read.
    /// </summary>
    public class LogSystemMain : IInit
    {
        public const string ApplicationLogFile = "ApplicationLogs.log";
        public const string DeviceLogFile = "DeviceLogs.log";

        /// <summary>
        /// Guards the lists, lastId, loaded and enumNames. Monitor locks are reentrant, so Add and
        /// Select can call Load while already holding it.
        /// </summary>
        private readonly object sync = new object();
        private readonly List<LogRecord> applicationLogs = new List<LogRecord>();
        private readonly List<LogRecord> deviceLogs = new List<LogRecord>();
        /// <summary>
        /// Shown names keyed as table + "/" + key, for example "PRIORITY/300"; empty until
        /// UpdateEnumsLang fills it.
        /// </summary>
        private readonly Dictionary<string, string> enumNames = new Dictionary<string, string>();
        /// <summary>
        /// Highest id handed out so far across both logs, so ids are unique over application and
        /// device entries together.
        /// </summary>
        private int lastId;
        /// <summary>
        /// Set by Load before reading; cleared by Synchrinize to force a re-read.
        /// </summary>
        private bool loaded;

        public void OpenInit(ICmd cmd)
        {
            Load();
        }

        public void CloseInit(ICmd cmd)
        {
        }

        /// <summary>Reads the log files (once).</summary>
        public void Load()
        {
            lock (sync)
            {
                // Every later call returns here, so the Add and query paths can call Load each
                // time at little cost.
                if (loaded)
                    return;
                // Set before the reads, so a read that throws still leaves the logs marked as
                // loaded.
                loaded = true;
                Read(Paths.GetLogPath(ApplicationLogFile), applicationLogs);
                Read(Paths.GetLogPath(DeviceLogFile), deviceLogs);
                // The next id continues after the largest in either file. Application ids up to 7
                // and device ids up to 12 give lastId 12, so the next entry gets 13; with no
                // entries lastId is 0 and the first entry gets 1.
                lastId = applicationLogs.Concat(deviceLogs).Select(l => l.Id).DefaultIfEmpty(0).Max();
            }
        }

        private static void Read(string path, List<LogRecord> list)
        {
            // Cleared first so a re-read by Synchrinize replaces the list instead of adding
            // duplicates; a missing file leaves it empty.
            list.Clear();
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                LogRecord r = LogRecord.Parse(line);
                // Lines that LogRecord.Parse cannot read come back null and are skipped.
                if (r != null)
                    list.Add(r);
            }
        }

        public int AddLogApplication(string note, Priority priority, LogType type, CurrentLogin login, object source)
        {
            // Id and Added are left to Add, which sets them under the lock.
            LogRecord r = new LogRecord { Type = type, Priority = priority, Note = note };
            SetUser(r, login);
            Add(r, applicationLogs, ApplicationLogFile);
            return r.Id;
        }

        /// <summary>Writes an error to the application log and to the program's file log.</summary>
        public int AddLogException(string text)
        {
            // The program's file log is written only once that logger is set up; the
            // application-log entry is written either way, with no user.
            if (Quasaren.Common.QuasarenLogger.QuasarenLogger.IsInitialized)
                Quasaren.Common.QuasarenLogger.QuasarenLogger.Instance.System.Error(text);
            return AddLogApplication(text, Priority.High, LogType.ApplicationError, null, null);
        }

        public int AddLogDevice(string note, Priority priority, LogType type, IDevice device, ICameraStream channel, CurrentLogin login)
        {
            LogRecord r = new LogRecord
            {
                Type = type,
                Priority = priority,
                Note = note,
                DevId = device?.QuasarenId ?? 0,
                DevName = device?.Name,
                ChannelId = channel?.QuasarenId ?? 0,
                ChannelName = channel?.Name
            };
            SetUser(r, login);
            Add(r, deviceLogs, DeviceLogFile);
            return r.Id;
        }

        private static void SetUser(LogRecord r, CurrentLogin login)
        {
            // Without a login or a logged-in user, Login and UserId stay unset and the entry shows
            // no user.
            if (login?.User != null)
            {
                r.Login = login.User.Name;
                r.UserId = login.User.ID;
            }
        }

        private void Add(LogRecord r, List<LogRecord> list, string file)
        {
            lock (sync)
            {
                // Reads the files first if not yet done, so lastId reflects the entries on disk
                // before the new id is taken.
                Load();
                r.Id = ++lastId;
                // Local time; this is the value the ADDED column and the default date sort use.
                r.Added = DateTime.Now;
                list.Add(r);
                // One LogRecord.ToLine line per entry, appended under the lock so that, within
                // this process, lines never interleave and file order follows id order.
                File.AppendAllText(Paths.GetLogPath(file), r.ToLine() + Environment.NewLine);
            }
            // Published after the lock is released, so listeners run without holding sync. Login
            // fills both the user name and the alias.
            CurrentLogs.Instance.Publish(new CurrentLog
            {
                Id = r.Id,
                Type = r.Type,
                Name = r.Note,
                Priority = r.Priority,
                Date = r.Added,
                TimestampDateTime = r.Added,
                UserName = r.Login,
                UserAlias = r.Login,
                DevId = r.DevId,
                DeviceName = r.DevName,
                ChannelId = r.ChannelId,
                ChannelName = r.ChannelName
            });
        }

        public int CountLogApplication(LogFilter filter)
        {
            // Uses the same filter as the queries, so the count equals the number of rows before
            // paging.
            return Select(applicationLogs, filter, false).Count;
        }

        public int CountLogDevice(LogFilter filter, string condition)
        {
            return Select(deviceLogs, filter, true).Count;
        }

        public DataTable GetApplicationLogs(string sortExpression, int index, int limit, LogFilter filter, bool sortAscending, bool sortByDate, string dateField, int sortGroup)
        {
            // The whole filtered list becomes a table before paging, so each query builds rows for
            // every matching entry.
            return Page(ApplicationTable(Select(applicationLogs, filter, false)), sortExpression, index, limit, sortAscending, dateField);
        }

        public DataTable GetDeviceLogs(string sortExpression, int index, int limit, LogFilter filter, bool sortAscending, bool sortByDate, string dateField, int sortGroup)
        {
            return Page(DeviceTable(Select(deviceLogs, filter, true)), sortExpression, index, limit, sortAscending, dateField);
        }

        private List<LogRecord> Select(List<LogRecord> list, LogFilter filter, bool device)
        {
            lock (sync)
            {
                Load();
                // A null filter keeps every entry; the device flag tells LogFilter.Matches which
                // kind of entry it checks. ToList copies the result, so callers use it outside the
                // lock.
                return list.Where(l => filter == null || filter.Matches(l, device)).ToList();
            }
        }

        /// <summary>
        /// Sorts by the expression (a DataView sort, e.g. "NOTE DESC") or else by the date column,
        /// then keeps the rows from index (a row offset) up to limit rows (0: all).
        /// </summary>
        private static DataTable Page(DataTable table, string sortExpression, int index, int limit, bool sortAscending, string dateField)
        {
            string idColumn = table.Columns.Contains("ID") ? "ID" : "Id";
            DataView view = new DataView(table);
            // Falls back to ADDED when no date column is named or the table has no column of that
            // name.
            string date = string.IsNullOrEmpty(dateField) || !table.Columns.Contains(dateField) ? "ADDED" : dateField;
            string dir = sortAscending ? " ASC" : " DESC";
            // The default sort is date then id in the same direction, e.g. "ADDED DESC, ID DESC",
            // so entries with equal times keep id order. A given sortExpression replaces it and
            // ignores sortAscending.
            view.Sort = string.IsNullOrEmpty(sortExpression) ? date + dir + ", " + idColumn + dir : sortExpression;
            // Clone copies the columns but no rows, so the page has the same schema as the full
            // table.
            DataTable result = table.Clone();
            // With index 20 and limit 10, end is 30 and rows 20 to 29 are kept; with only 25 rows
            // it stops at 24. A limit of 0 or less takes every row from index on, and a negative
            // index starts at 0.
            int end = limit > 0 ? index + limit : view.Count;
            for (int i = Math.Max(0, index); i < Math.Min(end, view.Count); i++)
                result.ImportRow(view[i].Row);
            return result;
        }

        private DataTable ApplicationTable(List<LogRecord> logs)
        {
            DataTable t = new DataTable("ApplicationLogs");
            t.Columns.Add("ID", typeof(int));
            t.Columns.Add("LOGTYPE_ID", typeof(int));
            AddCommonColumns(t);
            foreach (LogRecord l in logs)
            {
                DataRow row = t.NewRow();
                row["ID"] = l.Id;
                row["LOGTYPE_ID"] = (int)l.Type;
                FillCommon(row, l);
                t.Rows.Add(row);
            }
            return t;
        }

        private DataTable DeviceTable(List<LogRecord> logs)
        {
            DataTable t = new DataTable("DeviceLogs");
            t.Columns.Add("Id", typeof(int));
            // Device rows use Id and LOGTYPEID, where application rows use ID and LOGTYPE_ID.
            t.Columns.Add("LOGTYPEID", typeof(int));
            AddCommonColumns(t);
            t.Columns.Add("DEVID", typeof(int));
            t.Columns.Add("DEVNAME", typeof(string));
            t.Columns.Add("CHANNELID", typeof(int));
            t.Columns.Add("CHANNELNAME", typeof(string));
            foreach (LogRecord l in logs)
            {
                DataRow row = t.NewRow();
                row["Id"] = l.Id;
                row["LOGTYPEID"] = (int)l.Type;
                FillCommon(row, l);
                row["DEVID"] = l.DevId;
                // Null strings are stored as DBNull.Value, the DataTable form of no value.
                row["DEVNAME"] = (object)l.DevName ?? DBNull.Value;
                row["CHANNELID"] = l.ChannelId;
                row["CHANNELNAME"] = (object)l.ChannelName ?? DBNull.Value;
                t.Rows.Add(row);
            }
            return t;
        }

        private static void AddCommonColumns(DataTable t)
        {
            t.Columns.Add("NOTE", typeof(string));
            t.Columns.Add("LOGIN", typeof(string));
            t.Columns.Add("ADDED", typeof(DateTime));
            t.Columns.Add("PRIORITY_ID", typeof(int));
            t.Columns.Add("PRIORITYNAME", typeof(string));
            t.Columns.Add("CONFIRMEDBY", typeof(string));
            t.Columns.Add("CONFIRMDATE", typeof(DateTime));
            t.Columns.Add("CONFIRMNOTE", typeof(string));
            t.Columns.Add("CONFIRMNAME", typeof(string));
        }

        private void FillCommon(DataRow row, LogRecord l)
        {
            row["NOTE"] = (object)l.Note ?? DBNull.Value;
            row["LOGIN"] = (object)l.Login ?? DBNull.Value;
            row["ADDED"] = l.Added;
            row["PRIORITY_ID"] = (int)l.Priority;
            // Falls back to the enum's own name when no shown name was set for PRIORITY.
            row["PRIORITYNAME"] = EnumName("PRIORITY", (int)l.Priority) ?? l.Priority.ToString();
            row["CONFIRMEDBY"] = (object)l.ConfirmedBy ?? DBNull.Value;
            row["CONFIRMDATE"] = l.ConfirmDate.HasValue ? (object)l.ConfirmDate.Value : DBNull.Value;
            row["CONFIRMNOTE"] = (object)l.ConfirmNote ?? DBNull.Value;
            // Key 200 when nobody confirmed, 100 otherwise; an unset name shows as an empty
            // string.
            row["CONFIRMNAME"] = EnumName("CONFIRM", string.IsNullOrEmpty(l.ConfirmedBy) ? 200 : 100) ?? "";
        }

        private string EnumName(string table, int key)
        {
            lock (sync)
                return enumNames.TryGetValue(table + "/" + key, out string name) ? name : null;
        }

        /// <summary>Sets the shown name of an enumeration value (CONFIRM: 100 yes, 200 no; PRIORITY: 200/300/400).</summary>
        public void UpdateEnumsLang(string table, string column, string text, int key)
        {
            lock (sync)
                enumNames[table + "/" + key] = text;
        }

        /// <summary>Reads the log files anew and reports how many entries they hold.</summary>
        public void Synchrinize(ICmd cmd)
        {
            int apps, devs;
            lock (sync)
            {
                // Clearing loaded makes Load read both files again, replacing the lists and
                // recomputing lastId from them.
                loaded = false;
                Load();
                apps = applicationLogs.Count;
                devs = deviceLogs.Count;
            }
            // The counts are taken inside the lock, so they match the files just read even if
            // entries are added afterwards.
            cmd?.AddText(string.Format("Logs: {0} application, {1} device", apps, devs), WarningsCode.OK, null);
        }
    }
}
