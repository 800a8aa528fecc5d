using Quasaren.Common.Enums.LogSystem;
using Quasaren.LogSystem;
using TalraRo.Enums;

namespace Quasaren.Common.Base.LogSystem
{
    /// <summary>
    /// Which log entries to select: time range, entry kinds (DLogsData), priorities, users and
    /// device channels. An empty Priorities list and a null UserID or DevID list select all;
    /// entries written without a user pass the user filter.
    /// </summary>
    public class LogFilter
    {
        public LogFilter(bool allTypesEnabled)
        {
            foreach (LogType type in Enum.GetValues(typeof(LogType)).Cast<LogType>().Distinct())
                DLogsData[type] = new LogTypeData(type, allTypesEnabled);
        }

        public DateTime DateTimeStart { get; set; } = DateTime.MinValue;

        public DateTime DateTimeEnd { get; set; } = DateTime.MaxValue;

        public Dictionary<LogType, LogTypeData> DLogsData { get; } = new Dictionary<LogType, LogTypeData>();

        public List<Priority> Priorities { get; set; } = new List<Priority>();

        public List<int> UserID { get; set; }

        public List<LogFilterCamera> DevID { get; set; }

        public bool TypeInFilter(LogType type, int eventSubtype, int eventState)
        {
            return DLogsData.TryGetValue(type, out LogTypeData data) && data.Enabled;
        }

        /// <summary>True when the channel (or, for channelId &lt;= 0, any channel of the device) is selected.</summary>
        public bool DeviceInFilter(int devId, int channelId)
        {
            if (DevID == null)
                return true;
            return DevID.Any(c => c.DevId == devId && (channelId <= 0 || c.CameraId == channelId));
        }

        public bool Matches(LogRecord log, bool deviceLog)
        {
            if (log.Added < DateTimeStart || log.Added > DateTimeEnd)
                return false;
            if (!TypeInFilter(log.Type, 0, 0))
                return false;
            if (Priorities != null && Priorities.Count > 0 && !Priorities.Contains(log.Priority))
                return false;
            if (UserID != null && log.UserId > 0 && !UserID.Contains(log.UserId))
                return false;
            return !deviceLog || DeviceInFilter(log.DevId, log.ChannelId);
        }
    }

    /// <summary>A kind of log entry in a filter.</summary>
    public class LogTypeData
    {
        public LogTypeData(LogType type, bool enabled)
        {
            Type = type;
            Enabled = enabled;
        }

        public LogType Type { get; }

        public bool Enabled { get; set; }
    }

    /// <summary>A channel of a device in a filter.</summary>
    public class LogFilterCamera
    {
        public LogFilterCamera(int devId, int cameraId)
        {
            DevId = devId;
            CameraId = cameraId;
        }

        public int DevId { get; }

        public int CameraId { get; }
    }
}
