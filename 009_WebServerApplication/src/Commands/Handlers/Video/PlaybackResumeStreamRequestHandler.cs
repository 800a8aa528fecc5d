/*
 * Resumes a paused playback stream by StreamId and operator id through the playback service, and
 * returns its bool result.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;

namespace WebServer.Application.Commands.Handlers.Video;

public class PlaybackResumeStreamRequestHandler : IRequestHandler<PlaybackResumeStreamRequest, bool>
{
    /// <summary>
    /// Set once in the constructor; every request goes through this service.
    /// </summary>
    private readonly IVideoPlaybackService _videoPlaybackService;

    public PlaybackResumeStreamRequestHandler(IVideoPlaybackService videoPlaybackService)
    {
        _videoPlaybackService = videoPlaybackService;
    }

    public async Task<bool> Handle(PlaybackResumeStreamRequest request, CancellationToken cancellationToken)
    {
        return await _videoPlaybackService.ResumeStream(request.StreamId, request.OperatorId);
    }
}
