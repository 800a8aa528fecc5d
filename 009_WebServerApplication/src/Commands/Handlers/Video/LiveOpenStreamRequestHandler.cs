/*
 * Handles LiveOpenStreamRequest by forwarding the stream DTO, stream type, operator id and extra
 * parameter object to the live video service, and returns its VideoLiveDescDto as the MediatR
 * response.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Video;
using WebServer.Application.DTO;

namespace WebServer.Application.Commands.Handlers.Video;

public class LiveOpenStreamRequestHandler : IRequestHandler<LiveOpenStreamRequest, VideoLiveDescDto>
{
    private IVideoLiveService _videoLiveService;

    public LiveOpenStreamRequestHandler(IVideoLiveService videoLiveService)
    {
        this._videoLiveService = videoLiveService;
    }

    public Task<VideoLiveDescDto> Handle(LiveOpenStreamRequest request, CancellationToken cancellationToken)
    {
        return _videoLiveService.OpenStream(request.StreamDto, request.StreamType, request.OperatorId, request.Param);
    }
}
