/*
 * Appends Error and Info records to shell.xml in the log directory, each a tag named after the
 * level and holding the local time and the message, followed by a blank line. One lock serializes
 * writers within the process, the directory is created when missing, and every failure is
 * swallowed, so logging never throws to the caller.
 */
using System;
using System.IO;
using Quasaren.Common.Static;

namespace QuasarenShell
{
    public static class Log
    {
        static object sync = new object();

        public static void Error(string msg)
        {
            Add(msg, "Error");
        }

        public static void Info(string msg)
        {
            Add(msg, "Info");
        }

        private static void Add(string msg, string tag)
        {
            try
            {
                lock (sync)
                {
                    if (!Directory.Exists(Paths.LogDirectory))
                        Directory.CreateDirectory(Paths.LogDirectory);

                    // The true argument appends to an existing file instead of overwriting it.
                    using (StreamWriter file = new StreamWriter(Paths.GetLogPath("shell.xml"), true))
                    {
                        file.WriteLine("<" + tag + ">" + Environment.NewLine +
                            "<date>" + DateTime.Now.ToString() + "</date>" + Environment.NewLine +
                            "<description>" + msg + "</description>" + Environment.NewLine +
                            "</" + tag + ">" + Environment.NewLine);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
