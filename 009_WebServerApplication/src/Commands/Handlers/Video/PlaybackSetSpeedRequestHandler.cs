/*
 * Changes the playback speed of a stream by passing the request's Speed to the playback service
 * unchanged, with no range check here, and returns its bool.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;

namespace WebServer.Application.Commands.Handlers.Video;

public class PlaybackSetSpeedRequestHandler : IRequestHandler<PlaybackSetSpeedRequest, bool>
{
    /// <summary>
    /// Playback service injected and assigned once in the constructor.
    /// </summary>
    private readonly IVideoPlaybackService _videoPlaybackService;

    public PlaybackSetSpeedRequestHandler(IVideoPlaybackService videoPlaybackService)
    {
        this._videoPlaybackService = videoPlaybackService;
    }

    public async Task<bool> Handle(PlaybackSetSpeedRequest request, CancellationToken cancellationToken)
    {
        return await _videoPlaybackService.SetSpeed(request.StreamId, request.Speed, request.OperatorId);
    }
}
