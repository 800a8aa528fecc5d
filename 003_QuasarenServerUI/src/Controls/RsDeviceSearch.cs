using System;
using System.Net;
using System.Threading;
using NvrRsSdk;
using static NvrRsSdk.JsonModels.JsonModels;
using Quasaren.Common.Base.Devices;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.ServerUI.Controls
{
    /// <summary>
    /// Device search over the NVR SDK (NvrRsSdk.Searcher): each device answering is reported with
    /// DeviceFound, then with its type and channels by DeviceUpdateInfo. The SDK gives no end of a
    /// search, so SearchCompleted follows after ReplyTime.
    /// </summary>
    public class RsDeviceSearch : IDeviceSearch, IDisposable
    {
        /// <summary>How long the answers of one search are awaited.</summary>
        public static TimeSpan ReplyTime = TimeSpan.FromSeconds(3);

        private Timer completion;

        public event DeviceSearchEventHandler DeviceFound;

        public event DeviceSearchEventHandler DeviceUpdateInfo;

        public event EventHandler SearchStarted;

        public event EventHandler SearchCompleted;

        public void Start()
        {
            Stop();
            SearchStarted?.Invoke(this, EventArgs.Empty);
            completion = new Timer(s => { Stop(); SearchCompleted?.Invoke(this, EventArgs.Empty); }, null, ReplyTime, Timeout.InfiniteTimeSpan);
            Searcher.Search(Answer);
        }

        /// <summary>Answers arriving after Stop are no longer reported.</summary>
        public void Stop()
        {
            Timer t = Interlocked.Exchange(ref completion, null);
            t?.Dispose();
        }

        private void Answer(search_device_cb_json d)
        {
            IPAddress address;
            if (completion == null || !IPAddress.TryParse(d.ip, out address))
                return;
            DeviceFound found = new DeviceFound { Address = address, Name = d.device_type, DevType = DeviceType.DeviceIpNVE, State = DetectigState.Found };
            DeviceFound?.Invoke(this, new DeviceSearchEventArgs(found));
            found.Channels = d.channel_num;
            found.State = DetectigState.Found;
            DeviceUpdateInfo?.Invoke(this, new DeviceSearchEventArgs(found));
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
