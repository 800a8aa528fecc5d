using System.Net;
using System.Xml.Serialization;
using Quasaren.Common.Base;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices.IP;
using Quasaren.Devices.StandIn;

namespace Quasaren.Devices.CommonBase
{
    /// <summary>
    /// A device reached over the network. Connect asks the device at Address (here the
    /// stand-in network of stubs/Devices) and refuses when nothing answers there.
    /// </summary>
    public abstract class DeviceIP : DeviceBase, IDeviceIP
    {
        protected DeviceIP()
        {
        }

        protected DeviceIP(QuasarenObject owner, int channels) : base(owner, channels)
        {
        }

        public AddressIP Address { get; set; } = new AddressIP();

        public string Login { get; set; } = "admin";

        public string Password { get; set; } = "";

        public int WWWPort { get; set; } = 80;

        [XmlIgnore]
        public NetworkCredential Credential => new NetworkCredential(Login, Password);

        protected override ReturnCode ConnectDevice()
        {
            return DeviceNetwork.Find(Address) != null ? ReturnCode.Ok : ReturnCode.DeviceNotResponding;
        }
    }

    /// <summary>
    /// An RTSP source (one camera).
    /// </summary>
    public class SRtspDev : DeviceIP
    {
        public SRtspDev() : base(null, 1)
        {
            Name = "RTSP";
            WWWPort = 554;
        }

        public override DeviceType Type => DeviceType.RtspDevice;

        /// <summary>Path of the stream on the device, e.g. "/stream1".</summary>
        public string RtspPath { get; set; } = "/";
    }
}
