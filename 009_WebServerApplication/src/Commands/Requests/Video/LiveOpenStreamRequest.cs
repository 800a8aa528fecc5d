using MediatR;
using WebServer.Application.DTO;
using WebServer.Video;

namespace WebServer.Application.Commands.Requests.Video;

/// <summary>
/// 开启直播流请求
/// </summary>
/// <param name="StreamType">主辅码流</param>
/// <param name="Param">自定义参数</param>
public record LiveOpenStreamRequest(
    VideoStreamDto StreamDto,
    long OperatorId,
    WebVideoType StreamType,
    object Param = null
) : IRequest<VideoLiveDescDto>;
