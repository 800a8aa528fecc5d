/*
 * Resolves LiveGetStreamInfoRequest into stream parameters by passing the channel id, preview flag
 * and operator id to the live video service and awaiting its StreamParametersDto.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;
using WebServer.Application.DTO;

namespace WebServer.Application.Commands.Handlers.Video;

public class LiveGetStreamInfoRequestHandler : IRequestHandler<LiveGetStreamInfoRequest, StreamParametersDto>
{
    private IVideoLiveService _videoLiveService;

    public LiveGetStreamInfoRequestHandler(IVideoLiveService videoLiveService)
    {
        this._videoLiveService = videoLiveService;
    }

    public async Task<StreamParametersDto> Handle(LiveGetStreamInfoRequest request, CancellationToken cancellationToken)
    {
        return await this._videoLiveService.GetStreamParameters(request.channelId, request.isPreview, request.OperatorId);
    }
}
