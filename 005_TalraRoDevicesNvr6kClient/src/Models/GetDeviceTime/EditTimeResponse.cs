/*
 * Reply to a time edit, read from a response root with command attributes and a status element.
 */
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

[XmlRoot("response")]
public class EditTimeResponse
{
    [XmlAttribute("cmdUrl")]
    public string CmdUrl { get; set; }
    [XmlAttribute("cmdId")]
    public string CmdId { get; set; }
    [XmlElement("status")]
    public string Status { get; set; }
}
