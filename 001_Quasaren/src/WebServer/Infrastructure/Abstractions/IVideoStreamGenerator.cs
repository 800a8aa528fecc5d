/*
 * Defines the web video stream lifecycle: CreateStream returns a Guid that the configuration,
 * setup, play, stop, destroy and lookup methods then take, and GetLiveStream resolves an
 * authorized camera stream.
 */
using Quasaren.Common.Interfaces.Devices;
using WebServer.Video;

namespace WebServer.Infrastructure.Abstractions
{
    public interface IVideoStreamGenerator
    {
        Guid CreateStream(long channelId, bool usePreviewStream, WebVideoType wvt, long operatorId);

        byte[] GetStreamConfiguration(Guid streamId);

        bool Setup(Guid streamId, string sdpOffer);
        bool Play(Guid streamId);

        bool Stop(Guid streamId);

        void Destroy(Guid streamId);

        IWebStreamSource GetStreamSource(Guid streamId);

        ILiveStream GetLiveStream(long channelId, bool usePreviewStream, long operatorId);
    }
}
