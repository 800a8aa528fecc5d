using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Common.Interfaces.WatchDog
{
    /// <summary>The watchdog module, given the devices of the root object.</summary>
    public interface IWatchDog : IInit
    {
        IDevicesContainer DevicesIp { get; set; }

        /// <summary>Marks it stopped.</summary>
        void Stop();
    }
}
