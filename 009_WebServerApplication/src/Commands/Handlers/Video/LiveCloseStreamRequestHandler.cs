/*
 * Handles LiveCloseStreamRequest by asking the live video service to close the stream identified
 * by the request's Uuid, then returns the service's bool result.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;

namespace WebServer.Application.Commands.Handlers.Video;

public class LiveCloseStreamRequestHandler : IRequestHandler<LiveCloseStreamRequest, bool>
{
    private IVideoLiveService _videoLiveService;

    public LiveCloseStreamRequestHandler(IVideoLiveService videoLiveService)
    {
        this._videoLiveService = videoLiveService;
    }

    public Task<bool> Handle(LiveCloseStreamRequest request, CancellationToken cancellationToken)
    {
        return this._videoLiveService.CloseStream(request.Uuid);
    }
}
