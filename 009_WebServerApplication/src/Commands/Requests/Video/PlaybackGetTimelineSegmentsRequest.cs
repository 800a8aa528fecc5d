using WebServer.Application.DTO;

namespace WebServer.Application.Commands.Requests.Video;

using MediatR;

/// <summary>
/// 视频时间轴信息
/// </summary>
/// <param name="StreamId">视频源Id</param>
/// <param name="StartDate">起始时间</param>
/// <param name="EndDate">截止时间</param>
/// <param name="OperatorId">操作员Id</param>
public record PlaybackGetTimelineSegmentsRequest(Guid StreamId, DateTime StartDate, DateTime EndDate, long OperatorId) : IRequest<List<TimelineSegmentDto>>;
