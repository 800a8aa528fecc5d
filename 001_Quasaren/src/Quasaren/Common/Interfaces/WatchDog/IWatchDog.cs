using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Common.Interfaces.WatchDog
{
    /// <summary>The watchdog module: it watches the devices of the root object until Stop.</summary>
    public interface IWatchDog : IInit
    {
        IDevicesContainer DevicesIp { get; set; }

        /// <summary>Stops watching (before the modules close).</summary>
        void Stop();
    }
}
