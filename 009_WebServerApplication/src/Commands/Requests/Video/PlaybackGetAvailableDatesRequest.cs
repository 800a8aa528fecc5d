namespace WebServer.Application.Commands.Requests.Video;

using MediatR;

/// <summary>
/// 获取可访问的日期列表
/// </summary>
/// <param name="StreamId">视频流Id</param>
/// <param name="OperatorId">操作员Id</param>
public record PlaybackGetAvailableDatesRequest(Guid StreamId, long OperatorId) : IRequest<List<string>>;
