/*
 * One date format value from XML: a type attribute plus the element text.
 */
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

public class DateFormat
{
    [XmlAttribute("type")]
    public string Type { get; set; }

    /// <summary>
    /// date format
    /// </summary>
    [XmlText]
    public string Value { get; set; }
}
