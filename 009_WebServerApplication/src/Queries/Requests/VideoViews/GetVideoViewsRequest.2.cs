using WebServer.Application.DTO;
using MediatR;

namespace WebServer.Application.Queries.Requests.VideoViews;

/// <summary>
/// includeDefaultView controls whether the default view is in the list.
/// </summary>
public record GetVideoViewsRequest(long OperatorId, bool includeDefaultView) : IRequest<List<VideoViewDto>>;
