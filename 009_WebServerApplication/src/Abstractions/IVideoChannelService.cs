/*
 * Lists the video channels available to a given operator.
 */
using WebServer.Application.DTO;

namespace WebServer.Application.Abstractions;

public interface IVideoChannelService
{
    Task<List<VideoChannelDto>> GetVideoChannels(long operatorId);
}
