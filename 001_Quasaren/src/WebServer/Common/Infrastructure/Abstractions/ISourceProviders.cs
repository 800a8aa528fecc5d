using Quasaren.Common.Interfaces.Devices;
using TalraRo.Server;

namespace WebServer.Common.Infrastructure.Abstractions
{
    /// <summary>Gives a live frame source over a camera's live stream.</summary>
    public interface ILiveSourceProvider
    {
        ILiveSource CreateLiveSource(ILiveStream live, bool startWithKeyFrame);
    }

    /// <summary>Gives a frame source that plays a camera's recordings.</summary>
    public interface IPlaybackSourceProvider
    {
        IPlaybackSource CreatePlaybackSource(ILiveStream live, string name);
    }
}
