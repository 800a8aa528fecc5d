using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.WatchDog;

namespace Quasaren.WatchDog.WatchDog_Engine
{
    /// <summary>The watchdog module: opened and closed with the program, which hands it the root object's devices; nothing else of it is called.</summary>
    public class WatchDog_Engine : IWatchDog
    {
        public IDevicesContainer DevicesIp { get; set; }

        public bool IsRunning { get; private set; }

        public void OpenInit(ICmd cmd)
        {
            IsRunning = true;
        }

        public void CloseInit(ICmd cmd)
        {
            Stop();
        }

        public void Stop()
        {
            IsRunning = false;
        }
    }
}
