/*
 * Pauses a playback stream, identified by StreamId, for the requesting operator through the
 * playback service, and returns the service's bool.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;

namespace WebServer.Application.Commands.Handlers.Video;

public class PlaybackPauseStreamRequestHandler : IRequestHandler<PlaybackPauseStreamRequest, bool>
{
    /// <summary>
    /// Set once in the constructor and shared by every Handle call on this instance.
    /// </summary>
    private readonly IVideoPlaybackService _videoPlaybackService;

    public PlaybackPauseStreamRequestHandler(IVideoPlaybackService videoPlaybackService)
    {
        _videoPlaybackService = videoPlaybackService;
    }

    public async Task<bool> Handle(PlaybackPauseStreamRequest request, CancellationToken cancellationToken)
    {
        return await _videoPlaybackService.PauseStream(request.StreamId, request.OperatorId);
    }
}
