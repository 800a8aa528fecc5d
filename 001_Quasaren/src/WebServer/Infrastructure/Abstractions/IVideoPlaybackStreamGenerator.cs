/*
 * Adds a typed lookup of playback sources to the stream generator contract.
 */
using WebServer.Video;

namespace WebServer.Infrastructure.Abstractions
{
    public interface IVideoPlaybackStreamGenerator: IVideoStreamGenerator
    {
        IWebPlaybackSource GetPlaybackSource(Guid streamId);
    }
}
