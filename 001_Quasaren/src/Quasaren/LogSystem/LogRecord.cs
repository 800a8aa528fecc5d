/*
 * Turns a log entry into one tab-separated line of 14 fields, and back. Escaping keeps tabs and
 * line breaks inside text fields from splitting the line. Numbers and times are written as
 * invariant-culture integers, with times as DateTime ticks.
 */
using System.Globalization;
using System.Text;
using Quasaren.Common.Enums.LogSystem;
using TalraRo.Enums;

namespace Quasaren.LogSystem
{
    /// <summary>
    /// One stored log entry; ToLine / Parse give its line in the log file (tab-separated fields,
    /// with backslash escapes for tabs, line breaks and backslashes).
    /// </summary>
    public class LogRecord
    {
        public int Id { get; set; }
        public LogType Type { get; set; }
        public Priority Priority { get; set; }
        public DateTime Added { get; set; }
        public string Note { get; set; }
        public string Login { get; set; }
        public int UserId { get; set; }
        public int DevId { get; set; }
        public string DevName { get; set; }
        public int ChannelId { get; set; }
        public string ChannelName { get; set; }
        public string ConfirmedBy { get; set; }
        public DateTime? ConfirmDate { get; set; }
        public string ConfirmNote { get; set; }

        public string ToLine()
        {
            return string.Join("\t", new[]
            {
                Id.ToString(CultureInfo.InvariantCulture), ((int)Type).ToString(CultureInfo.InvariantCulture),
                ((int)Priority).ToString(CultureInfo.InvariantCulture), Added.Ticks.ToString(CultureInfo.InvariantCulture),
                Escape(Note), Escape(Login), UserId.ToString(CultureInfo.InvariantCulture), DevId.ToString(CultureInfo.InvariantCulture),
                Escape(DevName), ChannelId.ToString(CultureInfo.InvariantCulture), Escape(ChannelName), Escape(ConfirmedBy),
                ConfirmDate.HasValue ? ConfirmDate.Value.Ticks.ToString(CultureInfo.InvariantCulture) : "", Escape(ConfirmNote)
            });
        }

        /// <summary>
        /// Returns null when the line has fewer than 14 fields or a number field cannot be parsed.
        /// Fields past the fourteenth are ignored.
        /// </summary>
        public static LogRecord Parse(string line)
        {
            string[] f = (line ?? "").Split('\t');
            if (f.Length < 14)
                return null;
            try
            {
                return new LogRecord
                {
                    Id = int.Parse(f[0], CultureInfo.InvariantCulture),
                    Type = (LogType)int.Parse(f[1], CultureInfo.InvariantCulture),
                    Priority = (Priority)int.Parse(f[2], CultureInfo.InvariantCulture),
                    Added = new DateTime(long.Parse(f[3], CultureInfo.InvariantCulture)),
                    Note = Unescape(f[4]),
                    Login = Unescape(f[5]),
                    UserId = int.Parse(f[6], CultureInfo.InvariantCulture),
                    DevId = int.Parse(f[7], CultureInfo.InvariantCulture),
                    DevName = Unescape(f[8]),
                    ChannelId = int.Parse(f[9], CultureInfo.InvariantCulture),
                    ChannelName = Unescape(f[10]),
                    ConfirmedBy = Unescape(f[11]),
                    ConfirmDate = f[12].Length > 0 ? new DateTime(long.Parse(f[12], CultureInfo.InvariantCulture)) : (DateTime?)null,
                    ConfirmNote = Unescape(f[13])
                };
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private static string Escape(string s)
        {
            // Null is written as the marker "\0". A real text "\0" is escaped to "\\0", so it
            // still reads back as text and not as null.
            if (s == null)
                return "\\0";
            // Backslashes are doubled first, so the backslashes added for tab, CR and LF are not
            // doubled again. For example, "a\tb" is written as "a\\tb".
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string s)
        {
            // Only the exact null marker gives null; an empty field gives an empty string.
            if (s == "\\0")
                return null;
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    // Any escaped character other than t, r or n is kept as it is, so "\\\\" reads
                    // back as a single backslash. A lone backslash at the end of the field is kept
                    // as it is.
                    sb.Append(c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c);
                }
                else
                    sb.Append(s[i]);
            }
            return sb.ToString();
        }
    }
}
