/*
 * Starts playing an open live stream, identified by Uuid, through the live video service.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;

namespace WebServer.Application.Commands.Handlers.Video;

public class LivePlayStreamRequestHandler : IRequestHandler<LivePlayStreamRequest, bool>
{
    private IVideoLiveService _videoLiveService;

    public LivePlayStreamRequestHandler(IVideoLiveService videoLiveService)
    {
        this._videoLiveService = videoLiveService;
    }

    public async Task<bool> Handle(LivePlayStreamRequest request, CancellationToken cancellationToken)
    {
        // Param is sent whenever it is set; the SDP offer goes to the service only when Param is
        // null.
        return await this._videoLiveService.PlayStream(request.Uuid, request.Param ?? request.SdpOffer);
    }
}
