using MediatR;

namespace WebServer.Application.Commands.Requests.Video;

/// <summary>
/// 开始回放视频流的请求
/// </summary>
/// <param name="Uuid">视频流UUID数值</param>
/// <param name="SdpOffer">SDP描述数据</param>
/// <param name="OperatorId">操作者的用户ID</param>
/// <param name="Param">额外的参数，例如ZLM中起始播放的时间</param>
public record PlaybackPlayStreamRequest(Guid Uuid, string SdpOffer, long OperatorId, object? Param = null) : IRequest<bool>;
