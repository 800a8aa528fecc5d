/*
 * Lists an operator's video views, optionally including the default view.
 */
using WebServer.Application.DTO;

namespace WebServer.Application.Abstractions;

public interface IVideoViewsService
{
    Task<List<VideoViewDto>> GetVideoViews(long operatorId, bool includeDefaultView);
}
