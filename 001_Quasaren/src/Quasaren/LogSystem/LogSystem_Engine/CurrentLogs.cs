using TalraRo.Logs;

namespace Quasaren.LogSystem.LogSystem_Engine
{
    /// <summary>
    /// Announces each log entry the moment it is written (the current-log window and the web
    /// server's "logs" channel listen here).
    /// </summary>
    public class CurrentLogs
    {
        public static CurrentLogs Instance { get; } = new CurrentLogs();

        public event EventHandler<CurrentLog> OnNewLog;

        public void Publish(CurrentLog log)
        {
            OnNewLog?.Invoke(this, log);
        }
    }
}
