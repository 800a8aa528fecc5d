using MediatR;
using WebServer.Application.DTO;

namespace WebServer.Application.Commands.Requests.Video;

/// <summary>
/// 获取直播流信息请求
/// </summary>
/// <param name="isPreview">预览/预览</param>
/// <param name="Param">自定义参数</param>
public record LiveGetStreamInfoRequest(long channelId, bool isPreview, long OperatorId, object Param = null) : IRequest<StreamParametersDto>;
