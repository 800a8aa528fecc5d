/*
 * Seeks a playback stream to the request's Time for the operator through the playback service; the
 * DateTime is passed unchanged and the service's bool is returned.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;

namespace WebServer.Application.Commands.Handlers.Video;

public class PlaybackSetTimeRequestHandler : IRequestHandler<PlaybackSetTimeRequest, bool>
{
    /// <summary>
    /// Injected once through the constructor.
    /// </summary>
    private readonly IVideoPlaybackService _videoPlaybackService;

    public PlaybackSetTimeRequestHandler(IVideoPlaybackService videoPlaybackService)
    {
        this._videoPlaybackService = videoPlaybackService;
    }

    public async Task<bool> Handle(PlaybackSetTimeRequest request, CancellationToken cancellationToken)
    {
        return await _videoPlaybackService.SetTime(request.StreamId, request.Time, request.OperatorId);
    }
}
