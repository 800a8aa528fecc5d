using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Seldelor.Utilities.Logger;

namespace WebServer.Host
{
    /// <summary>
    /// The host's log: each line goes to the console and to the program's log file; the modules'
    /// start and close progress (ICmd) is written the same way.
    /// </summary>
    internal class ConsoleLog(ILogger file) : ILogger, ICmd
    {
        public LoggerConfiguration Configuration => file.Configuration;

        public int Progress { get; set; }

        public void Debug(string text) => Write("DEBUG", text, Configuration.DebugLogOn, file.Debug);

        public void Information(string text) => Write("INFO", text, Configuration.InformationLogOn, file.Information);

        public void Warning(string text) => Write("WARNING", text, Configuration.WarningLogOn, file.Warning);

        public void Error(string text) => Write("ERROR", text, Configuration.ErrorLogOn, file.Error);

        public void AddText(string Text, WarningsCode code, object Parent)
        {
            if (code == WarningsCode.Error)
                Error(Text);
            else if (code == WarningsCode.Warning || code == WarningsCode.WARNING)
                Warning(Text);
            else
                Information(Text);
        }

        private static void Write(string level, string text, bool on, Action<string> toFile)
        {
            if (!on)
                return;
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} {level}: {text}");
            toFile(text);
        }
    }
}
