/*
 * Keeps one log file for the process, written through two named channels. Initialize creates the
 * folder and the single instance, and Instance throws until then, so callers that may run earlier
 * check IsInitialized first. Each channel checks its own level switches and passes accepted lines
 * to the owner's Write, which stamps each line and appends it under one lock shared by both
 * channels.
 */
using Seldelor.Utilities.Logger;

namespace Quasaren.Common.QuasarenLogger
{
    /// <summary>
    /// The program's file log with two channels, System and Video, writing to one file. Initialize
    /// must be called before Instance is read.
    /// </summary>
    public class QuasarenLogger
    {
        private static QuasarenLogger instance;

        /// <summary>
        /// Shared by both channels, so lines from System and Video are appended one at a time
        /// within this process.
        /// </summary>
        private readonly object fileLock = new object();

        public string FilePath { get; }

        public ILogger System { get; }

        public ILogger Video { get; }

        private QuasarenLogger(string path)
        {
            FilePath = path;
            System = new Channel(this, "System");
            Video = new Channel(this, "Video");
        }

        /// <summary>Starts the log in the given file (its folder is created when missing).</summary>
        public static void Initialize(string path)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            // A second call replaces the instance, and the old channels with their level settings
            // are dropped.
            instance = new QuasarenLogger(path);
        }

        public static QuasarenLogger Instance
        {
            get
            {
                if (instance == null)
                    throw new InvalidOperationException("QuasarenLogger.Initialize was not called.");
                return instance;
            }
        }

        /// <summary>True once Initialize has run.</summary>
        public static bool IsInitialized => instance != null;

        private void Write(string channel, string level, string text)
        {
            // Gives a line such as "<local time to the millisecond> [System] ERROR: text".
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}: {3}", DateTime.Now, channel, level, text);
            lock (fileLock)
            {
                try
                {
                    // Opens, appends and closes the file for each line. An IOException drops that
                    // line so it does not reach the caller; any other exception still does.
                    File.AppendAllText(FilePath, line + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            }
        }

        private class Channel : ILogger
        {
            private readonly QuasarenLogger owner;
            private readonly string name;

            public Channel(QuasarenLogger owner, string name)
            {
                this.owner = owner;
                this.name = name;
            }

            /// <summary>
            /// Each channel has its own switches, so System and Video can be filtered apart; they
            /// start at LoggerConfiguration's defaults.
            /// </summary>
            public LoggerConfiguration Configuration { get; } = new LoggerConfiguration();

            public void Debug(string text)
            {
                if (Configuration.DebugLogOn)
                    owner.Write(name, "DEBUG", text);
            }

            public void Information(string text)
            {
                if (Configuration.InformationLogOn)
                    owner.Write(name, "INFO", text);
            }

            public void Warning(string text)
            {
                if (Configuration.WarningLogOn)
                    owner.Write(name, "WARNING", text);
            }

            public void Error(string text)
            {
                if (Configuration.ErrorLogOn)
                    owner.Write(name, "ERROR", text);
            }
        }
    }
}
