using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Interfaces.Devices;

namespace TalraRo.Server
{
    /// <summary>
    /// Frames of one camera stream for one client, taken one by one.
    /// </summary>
    public interface IStreamSource
    {
        ICameraStream Stream { get; }

        StreamDescribe StreamInfo { get; }

        /// <summary>The oldest frame not yet taken, or null when none is waiting.</summary>
        DataFrame NextFrame();
    }

    /// <summary>Frames of a live stream.</summary>
    public interface ILiveSource : IStreamSource
    {
    }

    /// <summary>Frames played from a camera's recordings.</summary>
    public interface IPlaybackSource : IStreamSource
    {
    }
}
