/*
 * Opens a playback stream by forwarding the stream DTO, stream type, operator id and extra
 * parameter to the playback service, and returns its VideoLiveDescDto descriptor unchanged.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;
using WebServer.Application.DTO;

namespace WebServer.Application.Commands.Handlers.Video;

public class PlaybackOpenStreamRequestHandler : IRequestHandler<PlaybackOpenStreamRequest, VideoLiveDescDto>
{
    /// <summary>
    /// Playback service injected once through the constructor.
    /// </summary>
    private IVideoPlaybackService _videoLiveService;

    public PlaybackOpenStreamRequestHandler(IVideoPlaybackService videoLiveService)
    {
        this._videoLiveService = videoLiveService;
    }

    public Task<VideoLiveDescDto> Handle(PlaybackOpenStreamRequest request, CancellationToken cancellationToken)
    {
        return _videoLiveService.OpenStream(request.StreamDto, request.StreamType, request.OperatorId, request.Param);
    }
}
