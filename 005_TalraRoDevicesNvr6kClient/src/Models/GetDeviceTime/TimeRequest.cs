/*
 * Time reply reshaped as a request: a request root plus default version, system type and client
 * type attributes.
 */
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

[XmlRoot("request")]
public class TimeRequest : TimeResponse
{
    [XmlAttribute("version")]
    public string Version { get; set; } = "1.0";
    [XmlAttribute("systemType")]
    public string SystemType { get; set; } = "NVMS-9000";
    [XmlAttribute("clientType")]
    public string ClientType { get; set; } = "WEB";

    public TimeRequest()
    { }

    /// <summary>
    /// Shares the reply's Types and Content objects rather than copying them.
    /// </summary>
    public TimeRequest(TimeResponse response)
    {
        Types = response.Types;
        Content = response.Content;
    }

    [XmlIgnore]
    public string Status { get; set; }
}
