using System.Net;
using Quasaren.Common.Enums;

namespace Quasaren.Common.Base.Devices
{
    /// <summary>
    /// State of a device found by a search.
    /// </summary>
    public enum DetectigState
    {
        Found = 0,
        Detecting = 1,
        Adding = 2,
        Added = 3,
        Exists = 4,
        Failed = 5
    }

    /// <summary>
    /// Texts of the search states.
    /// </summary>
    public static class DeviceSearch
    {
        public static readonly IDictionary<DetectigState, string> DetectigStateTranslations = new Dictionary<DetectigState, string>
        {
            { DetectigState.Found, "Found" },
            { DetectigState.Detecting, "Detecting" },
            { DetectigState.Adding, "Adding" },
            { DetectigState.Added, "Added" },
            { DetectigState.Exists, "Already added" },
            { DetectigState.Failed, "Failed" }
        };
    }

    /// <summary>
    /// A device answering a search.
    /// </summary>
    public class DeviceFound
    {
        public IPAddress Address { get; set; }

        public string Name { get; set; }

        public DeviceType DevType { get; set; }

        public DetectigState State { get; set; }

        public int Channels { get; set; }

        public string FirmwareVersion { get; set; }
    }

    public delegate void DeviceSearchEventHandler(object sender, DeviceSearchEventArgs e);

    public class DeviceSearchEventArgs : EventArgs
    {
        public DeviceSearchEventArgs(DeviceFound deviceInfo)
        {
            DeviceInfo = deviceInfo;
        }

        public DeviceFound DeviceInfo { get; }
    }

    /// <summary>
    /// A device kind with its name; Supported says which kinds this program can run.
    /// </summary>
    public class DeviceTypeSupported
    {
        public DeviceType deviceType;

        public DeviceTypeSupported(DeviceType deviceType)
        {
            this.deviceType = deviceType;
        }

        /// <summary>Every kind, true for those this program can run (the others are dropped at start).</summary>
        public static readonly IDictionary<DeviceType, bool> Supported = Enum.GetValues(typeof(DeviceType)).Cast<DeviceType>().Distinct()
            .ToDictionary(t => t, t => t != DeviceType.Unknown && t != DeviceType.PCICard && t != DeviceType.PCIe202DA);

        /// <summary>Shown name of every kind.</summary>
        public static readonly IDictionary<DeviceType, string> Dictionary = Enum.GetValues(typeof(DeviceType)).Cast<DeviceType>().Distinct()
            .ToDictionary(t => t, t => t == DeviceType.FileReader ? "File reader" : t.ToString());

        /// <summary>The capture-card kinds this program can run.</summary>
        public static List<DeviceType> GetSupportedPCIDevices()
        {
            return new[] { DeviceType.PCICard, DeviceType.PCIe202DA }.Where(t => Supported[t]).ToList();
        }

        public override string ToString()
        {
            return Dictionary[deviceType];
        }
    }
}
