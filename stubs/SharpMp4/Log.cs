// Stand-in for SharpMp4's Log (the library's switchable diagnostic output).
using System.Diagnostics;

namespace SharpMp4
{
    /// <summary>
    /// Process-wide switches for the library's diagnostic messages; messages go to Trace.
    /// </summary>
    public static class Log
    {
        public static bool DebugEnabled { get; set; } = true;
        public static bool InfoEnabled { get; set; } = true;

        public static void Debug(string message)
        {
            if (DebugEnabled) Trace.WriteLine("SharpMp4 DEBUG: " + message);
        }

        public static void Info(string message)
        {
            if (InfoEnabled) Trace.WriteLine("SharpMp4 INFO: " + message);
        }
    }
}
