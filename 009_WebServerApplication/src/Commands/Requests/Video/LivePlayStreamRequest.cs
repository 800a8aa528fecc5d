namespace WebServer.Application.Commands.Requests.Video;

using MediatR;

/// <summary>
/// 直播拉流请求
/// </summary>
/// <param name="Uuid">拉流Uuid</param>
/// <param name="SdpOffer">sdp协商</param>
/// <param name="Param">自定义参数</param>
public record LivePlayStreamRequest(Guid Uuid, string SdpOffer, long OperatorId, object Param = null) : IRequest<bool>;
