/*
 * Starts a playback stream by Uuid through the playback service and returns its bool.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;

namespace WebServer.Application.Commands.Handlers.Video;

public class PlaybackPlayStreamRequestHandler : IRequestHandler<PlaybackPlayStreamRequest, bool>
{
    private IVideoPlaybackService _videoLiveService;

    public PlaybackPlayStreamRequestHandler(IVideoPlaybackService videoLiveService)
    {
        this._videoLiveService = videoLiveService;
    }

    public async Task<bool> Handle(PlaybackPlayStreamRequest request, CancellationToken cancellationToken)
    {
        // Param is sent when it is not null; otherwise the SDP offer is passed as the play
        // parameter.
        return await this._videoLiveService.PlayStream(request.Uuid, request.Param ?? request.SdpOffer);
    }
}
