/*
 * Lists of the values the device allows for synchronization type, date format, time format and NTP
 * server type, each an EnumList.
 */
using System.Xml.Serialization;

namespace TalraRo.Devices.Nvr6kClient.Models.GetDeviceTime;

public class Types
{
    [XmlElement("synchronizeType")]
    public EnumList SynchronizeType { get; set; }
    [XmlElement("dateFormat")]
    public EnumList DateFormat { get; set; }
    [XmlElement("timeFormat")]
    public EnumList TimeFormat { get; set; }
    //  <ntpServerType/>
    [XmlElement("ntpServerType")]
    public EnumList NtpServerType { get; set; }
}
