/*
 * Resolves PlaybackGetStreamInfoRequest by awaiting the playback service's stream parameters for
 * the channel, preview flag and operator given in the request.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;
using WebServer.Application.DTO;

namespace WebServer.Application.Commands.Handlers.Video;

public class PlaybackGetStreamInfoRequestHandler : IRequestHandler<PlaybackGetStreamInfoRequest, StreamParametersDto>
{
    /// <summary>
    /// Playback service injected once through the constructor.
    /// </summary>
    private IVideoPlaybackService _videoPlaybackService;

    public PlaybackGetStreamInfoRequestHandler(IVideoPlaybackService videoPlaybackService)
    {
        this._videoPlaybackService = videoPlaybackService;
    }

    public async Task<StreamParametersDto> Handle(PlaybackGetStreamInfoRequest request, CancellationToken cancellationToken)
    {
        return await this._videoPlaybackService.GetStreamParameters(request.channelId, request.isPreview, request.OperatorId);
    }
}
