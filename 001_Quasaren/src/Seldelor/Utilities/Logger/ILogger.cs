namespace Seldelor.Utilities.Logger
{
    /// <summary>
    /// A log that writes text lines by level; each level can be switched off in Configuration.
    /// </summary>
    public interface ILogger
    {
        LoggerConfiguration Configuration { get; }

        void Debug(string text);

        void Information(string text);

        void Warning(string text);

        void Error(string text);
    }

    /// <summary>
    /// Which levels a log writes. Errors and warnings are on, debug and information off by default.
    /// </summary>
    public class LoggerConfiguration
    {
        public bool DebugLogOn { get; set; }

        public bool InformationLogOn { get; set; }

        public bool WarningLogOn { get; set; } = true;

        public bool ErrorLogOn { get; set; } = true;
    }
}
