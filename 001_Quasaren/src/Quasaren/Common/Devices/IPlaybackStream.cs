using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Base.Recorder;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Common.Devices
{
    /// <summary>
    /// A stream that plays a camera's recordings through its Player.
    /// </summary>
    public interface IPlaybackStream : ICameraStream
    {
        IPlayer Player { get; }

        /// <summary>Raised for each frame played.</summary>
        event EventHandler<DataFrame> FrameReceived;

        DataFrame GetLastVideoKeyFrame();

        /// <summary>Days (midnight) with recordings.</summary>
        List<DateTime> GetAvailableDates();

        /// <summary>Recorded seconds between the times, hour by hour.</summary>
        RecRange GetRecRange(DateTime from, DateTime to);

        /// <summary>Stops playing and frees the stream.</summary>
        void Release();
    }
}
