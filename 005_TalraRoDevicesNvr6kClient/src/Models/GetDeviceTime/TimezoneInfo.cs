/*
 * Time zone name and daylight saving switch, read from XML elements.
 */
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

public class TimezoneInfo
{

    [XmlElement("timeZone")]
    public string TimeZone { get; set; }

    [XmlElement("daylightSwitch")]
    public bool DaylightSwitch { get; set; }
}
