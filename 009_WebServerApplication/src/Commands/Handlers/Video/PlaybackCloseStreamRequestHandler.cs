/*
 * Closes a playback stream by Uuid through the playback service and returns its bool result.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;

namespace WebServer.Application.Commands.Handlers.Video;

public class PlaybackCloseStreamRequestHandler : IRequestHandler<PlaybackCloseStreamRequest, bool>
{
    /// <summary>
    /// Holds the IVideoPlaybackService given to the constructor; every call from Handle goes to it.
    /// </summary>
    private IVideoPlaybackService _videoLiveService;

    public PlaybackCloseStreamRequestHandler(IVideoPlaybackService videoLiveService)
    {
        this._videoLiveService = videoLiveService;
    }

    public Task<bool> Handle(PlaybackCloseStreamRequest request, CancellationToken cancellationToken)
    {
        return this._videoLiveService.CloseStream(request.Uuid);
    }
}
