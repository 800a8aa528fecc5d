/*
 * Stream lifecycle: OpenStream returns a descriptor, PlayStream and CloseStream act on the
 * stream's Guid, and GetStreamParameters reads a channel's settings for preview or full view.
 */
using WebServer.Application.DTO;
using WebServer.Video;

namespace WebServer.Application.Abstractions;

public interface IVideoService
{
    Task<VideoLiveDescDto> OpenStream(VideoStreamDto streamDto, WebVideoType streamType, long operatorId, object param);
    Task<bool> CloseStream(Guid videoId);
    Task<bool> PlayStream(Guid videoId, object param);
    Task<StreamParametersDto> GetStreamParameters(long channelId, bool isPreview, long operatorId);
}
