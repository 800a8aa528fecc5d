/*
 * Date and time format elements whose text SynchronizeInfo uses to build its parse pattern.
 */
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

public class FormatInfo
{
    [XmlElement("date")]
    public DateFormat Date { get; set; }

    [XmlElement("time")]
    public TimeFormat Time { get; set; }
}
