/*
 * Reports NVE-family devices from DeviceNetwork in a fixed order of events. SearchStarted fires
 * once; each matching device then gets DeviceFound and then DeviceUpdateInfo, both with the same
 * NveDeviceFound object; SearchCompleted comes last. Start runs Run on a background thread. Stop
 * sets a flag that Run checks before each device, then waits for the thread. Every handler is
 * called on whichever thread runs Run.
 */
using Quasaren.Common.Base.Devices;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices.StandIn;

namespace Quasaren.Devices.Nve.NveSearch
{
    /// <summary>
    /// Search for NVE-family devices: each device answering is reported with DeviceFound, then
    /// with its hardware details by DeviceUpdateInfo. Runs on its own thread.
    /// </summary>
    public class NveSearch : IDeviceSearch, IDisposable
    {
        private Thread thread;
        /// <summary>
        /// Volatile so that the search thread sees Stop's flag without a lock.
        /// </summary>
        private volatile bool stop;

        public event DeviceSearchEventHandler DeviceFound;

        public event DeviceSearchEventHandler DeviceUpdateInfo;

        public event EventHandler SearchStarted;

        public event EventHandler SearchCompleted;

        public bool IsRunning => thread != null && thread.IsAlive;

        public void Start()
        {
            // A second Start while a search thread is alive does nothing.
            if (IsRunning)
                return;
            // Cleared so that a search started after Stop runs through.
            stop = false;
            thread = new Thread(Run) { IsBackground = true, Name = "NveSearch" };
            thread.Start();
        }

        public void Stop()
        {
            stop = true;
            // The wait is capped at two seconds, so a slow handler can still be running after Stop
            // returns.
            thread?.Join(2000);
        }

        /// <summary>Runs one search on the calling thread.</summary>
        public void Run()
        {
            SearchStarted?.Invoke(this, EventArgs.Empty);
            foreach (StandInDevice d in DeviceNetwork.Devices().Where(x => NveCreator.IsNveType(x.Type)))
            {
                // Checked only between devices, so both events of the current device are always
                // raised.
                if (stop)
                    break;
                NveDeviceFound found = new NveDeviceFound
                {
                    Address = d.GetIPAddress(),
                    Name = d.Name,
                    DevType = d.Type,
                    State = DetectigState.Found
                };
                DeviceFound?.Invoke(this, new DeviceSearchEventArgs(found));
                // The object sent with DeviceFound is filled in here, so handlers that kept it see
                // the details too.
                found.hwInfo = new NveHwInfo { FirmwareVersion = d.Firmware, HardwareVersion = d.Hardware, maxChannels = d.Channels };
                found.Channels = d.Channels;
                found.FirmwareVersion = d.Firmware;
                found.State = DetectigState.Found;
                DeviceUpdateInfo?.Invoke(this, new DeviceSearchEventArgs(found));
            }
            SearchCompleted?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Stop();
        }
    }

    /// <summary>An NVE device found by a search, with its hardware details once read.</summary>
    public class NveDeviceFound : DeviceFound
    {
        public NveHwInfo hwInfo;
    }

    public class NveHwInfo
    {
        public string FirmwareVersion;
        public string HardwareVersion;
        public int maxChannels;
    }
}
