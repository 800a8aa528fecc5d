/*
 * Time format element; its text "12" selects 12-hour time in SynchronizeInfo, and anything else
 * selects 24-hour.
 */
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

public class TimeFormat
{
    [XmlAttribute("type")]
    public string Type { get; set; }

    /// <summary>
    /// 12
    /// </summary>
    [XmlText]
    public string Value { get; set; }
}
