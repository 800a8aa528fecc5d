using Quasaren.Common.Enums.LogSystem;
using Quasaren.LogSystem.LogSystem_Engine;
using TalraRo.Enums;

namespace Quasaren.Common.TimeChangeMonitor
{
    public partial class TimeChangeMonitor
    {
        /// <summary>A monitor that also writes each jump of the clock to the application log.</summary>
        public TimeChangeMonitor(IClock clock, LogSystemMain logSystem) : this(clock)
        {
            if (logSystem != null)
                TimeChanged += (s, e) => logSystem.AddLogApplication(
                    string.Format("System time changed from {0:yyyy-MM-dd HH:mm:ss} to {1:yyyy-MM-dd HH:mm:ss}", e.Expected, e.Current),
                    Priority.High, LogType.LogApplication, null, null);
        }
    }
}
