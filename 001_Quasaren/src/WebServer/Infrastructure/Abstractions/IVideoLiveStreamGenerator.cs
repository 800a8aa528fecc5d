/*
 * Adds a typed lookup of live sources to the stream generator contract.
 */
using WebServer.Video;

namespace WebServer.Infrastructure.Abstractions
{
    public interface IVideoLiveStreamGenerator: IVideoStreamGenerator
    {
        IWebLiveSource GetLiveSource(Guid streamId);
    }
}
