namespace WebServer.Application.Commands.Requests.Video;

using MediatR;

/// <summary>
/// 关闭回放  回放结束
/// </summary>
public record PlaybackCloseStreamRequest(Guid Uuid, long OperatorId) : IRequest<bool>;
