// Stands in for: the IP cameras and recorders on the network (NVE, Hunt and RTSP devices) that
// the device factories, the device search and DeviceIP.Connect talk to. The devices "on the
// network" are listed in StandInDevices.xml in the configuration folder; nothing else answers.
using System.Net;
using System.Xml.Serialization;
using Quasaren.Common.Base;
using Quasaren.Common.Enums;
using Quasaren.Common.Static;

namespace Quasaren.Devices.StandIn
{
    /// <summary>
    /// The stand-in network: the devices listed in StandInDevices.xml answer at their addresses.
    /// </summary>
    public static class DeviceNetwork
    {
        public static string ListFile => Path.Combine(Paths.ConfigurationDirectory, "StandInDevices.xml");

        public static List<StandInDevice> Devices()
        {
            try
            {
                if (!File.Exists(ListFile))
                    return new List<StandInDevice>();
                using (FileStream fs = File.OpenRead(ListFile))
                    return ((StandInDeviceList)new XmlSerializer(typeof(StandInDeviceList)).Deserialize(fs)).Devices;
            }
            catch (Exception)
            {
                return new List<StandInDevice>();
            }
        }

        public static void Save(List<StandInDevice> devices)
        {
            Directory.CreateDirectory(Paths.ConfigurationDirectory);
            using (FileStream fs = File.Create(ListFile))
                new XmlSerializer(typeof(StandInDeviceList)).Serialize(fs, new StandInDeviceList { Devices = devices });
        }

        /// <summary>The device answering at the address, or null.</summary>
        public static StandInDevice Find(AddressIP address)
        {
            if (address == null)
                return null;
            return Devices().FirstOrDefault(d => d.Address == address.IP);
        }
    }

    public class StandInDeviceList
    {
        public List<StandInDevice> Devices { get; set; } = new List<StandInDevice>();
    }

    /// <summary>One device of the stand-in network.</summary>
    public class StandInDevice
    {
        [XmlAttribute]
        public string Address { get; set; }

        [XmlAttribute]
        public DeviceType Type { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public int Channels { get; set; } = 1;

        [XmlAttribute]
        public string Firmware { get; set; } = "1.0";

        [XmlAttribute]
        public string Hardware { get; set; } = "1.0";

        public IPAddress GetIPAddress()
        {
            return IPAddress.Parse(Address);
        }
    }
}
