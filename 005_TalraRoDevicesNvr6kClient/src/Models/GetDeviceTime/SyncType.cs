/*
 * Synchronization type element: a type attribute and the element's text as its value.
 */
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

public class SyncType
{
    [XmlAttribute("type")]
    public string Type { get; set; }

    /// <summary>
    /// syncType
    /// </summary>
    [XmlText]
    public string Value { get; set; }
}
