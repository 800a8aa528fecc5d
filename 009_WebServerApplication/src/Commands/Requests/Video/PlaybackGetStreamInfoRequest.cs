using WebServer.Application.DTO;

namespace WebServer.Application.Commands.Requests.Video;

using MediatR;

/// <summary>
/// 获取回放流上下文
/// </summary>
/// <param name="isPreview">预览/回看</param>
/// <param name="Param">自定义参数</param>
public record PlaybackGetStreamInfoRequest(long channelId, bool isPreview, long OperatorId, object Param = null)
    : IRequest<StreamParametersDto>;
