using MediatR;

namespace WebServer.Application.Commands.Requests.Video;

/// <summary>
/// 暂停视频流回放的请求
/// </summary>
/// <param name="StreamId">视频流UUID数值</param>
/// <param name="OperatorId">操作者的用户ID</param>
public record PlaybackPauseStreamRequest(Guid StreamId, long OperatorId) : IRequest<bool>;
