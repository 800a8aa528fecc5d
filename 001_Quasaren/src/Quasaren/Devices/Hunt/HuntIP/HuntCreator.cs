/*
 * Builds HuntDevice objects for an address without asking the device for its kind. Only the
 * channel count is looked up in DeviceNetwork, and it is one when nothing is found at the address.
 */
using Quasaren.Common.Base;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices.IP;
using Quasaren.Devices.CommonBase;
using Quasaren.Devices.StandIn;

namespace Quasaren.Devices.Hunt.HuntIP
{
    /// <summary>
    /// Factory of Hunt-family devices (made as given, without asking the device).
    /// </summary>
    public static class HuntCreator
    {
        public static IDeviceIP CreateDevice(AddressIP address, DeviceType type)
        {
            if (address == null)
                return null;
            // For example, with no device found at the address, this gives a one-channel device of
            // the requested type.
            int channels = DeviceNetwork.Find(address)?.Channels ?? 1;
            return new HuntDevice(type, channels) { Address = address.Clone(), Name = address.ToString() };
        }
    }

    /// <summary>
    /// A Hunt-family camera.
    /// </summary>
    public class HuntDevice : DeviceIP
    {
        public HuntDevice()
        {
        }

        public HuntDevice(DeviceType type, int channels) : base(null, channels)
        {
            DeviceKind = type;
        }

        /// <summary>
        /// Kept when the device is loaded through the parameterless constructor; Type reports it.
        /// </summary>
        public DeviceType DeviceKind { get; set; } = DeviceType.HuntA3;

        public override DeviceType Type => DeviceKind;
    }
}
