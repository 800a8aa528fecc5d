/*
 * XML content of a device time reply, grouping the time zone, synchronization and date/time format
 * elements by their element names.
 */
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

public class Content
{
    [XmlElement("timezoneInfo")]
    public TimezoneInfo TimezoneInfo { get; set; }
    [XmlElement("synchronizeInfo")]
    public SynchronizeInfo SynchronizeInfo { get; set; }
    [XmlElement("formatInfo")]
    public FormatInfo FormatInfo { get; set; }
}
