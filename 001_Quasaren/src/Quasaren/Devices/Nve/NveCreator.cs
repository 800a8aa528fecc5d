/*
 * Makes NveDevice objects in two ways. The instance CreateDevice looks up the address in
 * DeviceNetwork and returns null unless a device of a kind in NveTypes answers there. It then
 * copies that device's kind, channel count and firmware, plus its name when it has one. The static
 * overload uses the given kind whatever answers and only takes the channel count from a found
 * device, falling back to one. NveSearch uses IsNveType to choose which devices it reports.
 */
using Quasaren.Common.Base;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices.IP;
using Quasaren.Devices.CommonBase;
using Quasaren.Devices.StandIn;

namespace Quasaren.Devices.Nve
{
    /// <summary>
    /// Factory of NVE-family devices. CreateDevice(address) asks the device at the address for its
    /// kind and channels (null when nothing answers); CreateDevice(address, type) makes a device of
    /// the given kind without asking.
    /// </summary>
    public class NveCreator : IDisposable
    {
        private static readonly DeviceType[] NveTypes =
        {
            DeviceType.DeviceIpNVE, DeviceType.DeviceIPDirext, DeviceType.DeviceIPOnvif, DeviceType.DeviceIPAutodetect,
            DeviceType.NveAmix5200, DeviceType.NveAmix6200, DeviceType.FirA3, DeviceType.FirA3_Plus
        };

        public static bool IsNveType(DeviceType type)
        {
            // A linear search over the eight kinds above.
            return NveTypes.Contains(type);
        }

        public IDeviceIP CreateDevice(AddressIP address)
        {
            StandInDevice found = DeviceNetwork.Find(address);
            // A device of another family at the address also gives null, not a device of the wrong
            // kind.
            if (found == null || !IsNveType(found.Type))
                return null;
            NveDevice device = new NveDevice(found.Type, found.Channels)
            {
                Address = address.Clone(),
                Name = string.IsNullOrEmpty(found.Name) ? address.ToString() : found.Name,
                Firmware = found.Firmware
            };
            return device;
        }

        public static IDeviceIP CreateDevice(AddressIP address, DeviceType type)
        {
            if (address == null)
                return null;
            int channels = DeviceNetwork.Find(address)?.Channels ?? 1;
            return new NveDevice(type, channels) { Address = address.Clone(), Name = address.ToString() };
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// An NVE-family camera or recorder.
    /// </summary>
    public class NveDevice : DeviceIP
    {
        public NveDevice()
        {
        }

        public NveDevice(DeviceType type, int channels) : base(null, channels)
        {
            DeviceKind = type;
        }

        /// <summary>
        /// The default for devices loaded through the parameterless constructor.
        /// </summary>
        public DeviceType DeviceKind { get; set; } = DeviceType.DeviceIpNVE;

        public override DeviceType Type => DeviceKind;

        public string Firmware { get; set; }
    }
}
