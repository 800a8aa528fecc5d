/*
 * Holds the device's time synchronization settings and converts the current time text to and from
 * DateTime. Both methods build the same pattern from a FormatInfo, so writing with the format that
 * was read keeps the text parseable.
 */
using System.Globalization;
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

public class SynchronizeInfo
{
    [XmlElement("type")]
    public SyncType Type { get; set; }

    /// <summary>
    /// XCData makes the time serialize as CDATA; the empty-string initializer converts implicitly.
    /// </summary>
    [XmlElement("currentTime")]
    public XCData CurrentTimeRaw { get; set; } = "";

    [XmlElement("ntpServer")]
    public string NtpServer { get; set; }

    public DateTime GetCurrentTime(FormatInfo formatInfo)
    {
        // Unknown date format text falls back to day-month-year; the quoted slashes stay literal
        // under any culture.
        string dateFormat =
            formatInfo.Date.Value switch
            {
                "year-month-day" => "yyyy'/'MM'/'dd",
                "month-day-year" => "MM'/'dd'/'yyyy",
                "day-month-year" => "dd'/'MM'/'yyyy",
                _ => "dd'/'MM'/'yyyy",
            };

        // For example, year-month-day with "24" gives "yyyy'/'MM'/'dd HH:mm:ss".
        string timeFormat = formatInfo.Time.Value == "12" ? "hh:mm:ss tt" : "HH:mm:ss";

        string inputFormat = dateFormat + " " + timeFormat;

        // Throws if the trimmed text is missing or does not match the pattern exactly.
        return DateTime.ParseExact(CurrentTimeRaw?.ToString().Trim(), inputFormat, CultureInfo.InvariantCulture);
    }

    public void SetCurrentTime(FormatInfo formatInfo, DateTime dateTime)
    {
        string dateFormat =
            formatInfo.Date.Value switch
            {
                "year-month-day" => "yyyy'/'MM'/'dd",
                "month-day-year" => "MM'/'dd'/'yyyy",
                "day-month-year" => "dd'/'MM'/'yyyy",
                _ => "dd'/'MM'/'yyyy",
            };

        string timeFormat = formatInfo.Time.Value == "12" ? "hh:mm:ss tt" : "HH:mm:ss";

        string inputFormat = dateFormat + " " + timeFormat;
        CurrentTimeRaw = dateTime.ToString(inputFormat, CultureInfo.InvariantCulture);
    }
}
