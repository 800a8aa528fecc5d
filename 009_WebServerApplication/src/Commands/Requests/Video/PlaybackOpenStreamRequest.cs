using MediatR;
using WebServer.Application.DTO;
using WebServer.Video;

namespace WebServer.Application.Commands.Requests.Video;

/// <summary>
/// 回放指定视频流的请求
/// </summary>
/// <param name="StreamDto">视频流的DTO对象</param>
/// <param name="OperatorId">操作者的用户ID</param>
/// <param name="StreamType">视频流的类型</param>
/// <param name="Param">用于打开视频流的额外数据，根据不同的视频服务，有着不同的意义</param>
public record PlaybackOpenStreamRequest(VideoStreamDto StreamDto, long OperatorId, WebVideoType StreamType, object? Param = null) : IRequest<VideoLiveDescDto>;
