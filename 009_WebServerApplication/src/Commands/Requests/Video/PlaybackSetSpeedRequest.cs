using MediatR;

namespace WebServer.Application.Commands.Requests.Video;

/// <summary>
/// 设置视频流回放速度的请求
/// </summary>
/// <param name="StreamId">视频流UUID数值</param>
/// <param name="Speed">回放速度，正常为1.0</param>
/// <param name="OperatorId">操作者的用户ID</param>
public record PlaybackSetSpeedRequest(Guid StreamId, double Speed, long OperatorId) : IRequest<bool>;
