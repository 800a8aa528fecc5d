using MediatR;
using WebServer.Application.DTO;

namespace WebServer.Application.Queries.Requests.VideoChannels;

/// <summary>
/// Operator-scoped channel list query.
/// </summary>
public record GetVideoChannelsRequest(long OperatorId) : IRequest<List<VideoChannelDto>>;
