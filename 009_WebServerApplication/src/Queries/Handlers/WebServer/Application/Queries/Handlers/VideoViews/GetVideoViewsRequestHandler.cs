/*
 * MediatR handler for GetVideoViewsRequest that passes the operator id and the includeDefaultView
 * choice to IVideoViewsService.GetVideoViews. Whether the default view appears in the result is
 * decided entirely by the service, and the task is returned unchanged.
 */
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using MediatR;
using WebServer.Application.Queries.Requests.VideoViews;

namespace WebServer.Application.Queries.Handlers.WebServer.Application.Queries.Handlers.VideoViews;

public class GetVideoViewsRequestHandler : IRequestHandler<GetVideoViewsRequest, List<VideoViewDto>>
{
    private readonly IVideoViewsService _videoViewsService;

    public GetVideoViewsRequestHandler(IVideoViewsService videoViewsService)
    {
        _videoViewsService = videoViewsService;
    }

    public Task<List<VideoViewDto>> Handle(GetVideoViewsRequest request, CancellationToken cancellationToken)
    {
        return _videoViewsService.GetVideoViews(request.OperatorId, request.includeDefaultView);
    }
}
