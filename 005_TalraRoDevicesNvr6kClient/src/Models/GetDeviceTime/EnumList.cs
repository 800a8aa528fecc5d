/*
 * List of the repeated enum child elements under one XML element.
 */
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

public class EnumList
{
    // <enums>
    [XmlElement("enum")]
    public List<string> Enums { get; set; }
}
