/*
 * MediatR handler for GetVideoChannelsRequest. The request's OperatorId is its only input to
 * IVideoChannelService.GetVideoChannels, and the resulting list of VideoChannelDto is returned as
 * the service's task, without awaiting or filtering.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using WebServer.Application.Queries.Requests.VideoChannels;

namespace WebServer.Application.Queries.Handlers.VideoChannels;

public class GetVideoChannelsRequestHandler : IRequestHandler<GetVideoChannelsRequest, List<VideoChannelDto>>
{
    private readonly IVideoChannelService _videoChannelsService;

    public GetVideoChannelsRequestHandler(IVideoChannelService videoChannelsService)
    {
        _videoChannelsService = videoChannelsService;
    }

    public Task<List<VideoChannelDto>> Handle(GetVideoChannelsRequest request, CancellationToken cancellationToken)
    {
        return _videoChannelsService.GetVideoChannels(request.OperatorId);
    }
}
