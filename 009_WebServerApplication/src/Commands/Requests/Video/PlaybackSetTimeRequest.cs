using MediatR;

namespace WebServer.Application.Commands.Requests.Video;

/// <summary>
/// 设置视频流回放偏移的请求
/// </summary>
/// <param name="StreamId">视频流UUID数值</param>
/// <param name="Time">回放的时间点</param>
/// <param name="OperatorId">操作者的用户ID</param>
public record PlaybackSetTimeRequest(Guid StreamId, DateTime Time, long OperatorId) : IRequest<bool>;
