using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Base.Recorder;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Common.Devices
{
    /// <summary>
    /// What a camera has recorded.
    /// </summary>
    public interface IRecordReader
    {
        /// <summary>Days (midnight) with recordings.</summary>
        List<DateTime> GetAvailableDays();

        /// <summary>Recorded seconds between the times, hour by hour.</summary>
        RecRange GetRecordDetails(DateTime from, DateTime to);
    }

    /// <summary>
    /// A stream that plays a camera's recordings through its Player.
    /// </summary>
    public interface IPlaybackStream : ICameraStream
    {
        IPlayer Player { get; }

        /// <summary>Raised for each frame played.</summary>
        event EventHandler<DataFrame> FrameReceived;

        DataFrame GetLastVideoKeyFrame();

        /// <summary>What is recorded (days, seconds).</summary>
        IRecordReader Reader { get; }

        /// <summary>Stops playing and frees the stream.</summary>
        void Release();
    }
}
