using Quasaren.Common.Enums.LogSystem;
using TalraRo.Enums;

namespace TalraRo.Logs
{
    /// <summary>
    /// A log entry as it is announced the moment it is written (CurrentLogs.OnNewLog).
    /// </summary>
    public class CurrentLog
    {
        public int Id { get; set; }

        public LogType Type { get; set; }

        public int EventSubtype { get; set; }

        public int EventState { get; set; }

        /// <summary>The text of the entry.</summary>
        public string Name { get; set; }

        public Priority Priority { get; set; }

        public DateTime Date { get; set; }

        public DateTime TimestampDateTime { get; set; }

        /// <summary>
        /// These three timestamps are nullable, so an entry may lack any of them. Date and
        /// TimestampDateTime are always present.
        /// </summary>
        public DateTime? TimestampDevice { get; set; }

        public DateTime? MicroservicePublishTimestamp { get; set; }

        public DateTime? WebServerReceiveTimestamp { get; set; }

        public string UserName { get; set; }

        public string UserAlias { get; set; }

        public int DevId { get; set; }

        public string DeviceName { get; set; }

        public int ChannelId { get; set; }

        public string ChannelName { get; set; }

        public string ConfirmedBy { get; set; }

        public string ConfirmedNote { get; set; }
    }
}
