/*
 * Time query reply read from a response root: status text, allowed value lists and current
 * content.
 */
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

[XmlRoot("response")]
public class TimeResponse
{
    [XmlElement("status")]
    public string Status { get; set; }
    [XmlElement("types")]
    public Types Types { get; set; }
    [XmlElement("content")]
    public Content Content { get; set; }
}
