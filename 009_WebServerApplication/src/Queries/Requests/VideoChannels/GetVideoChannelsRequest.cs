/*
 * MediatR query that takes one operator id and returns a list of VideoChannelDto.
 */
using System.Collections.Generic;
using WebServer.Application.DTO;
using MediatR;

namespace WebServer.Application.Queries.Requests.VideoChannels;


public record GetVideoChannelsRequest(long OperatorId) : IRequest<List<VideoChannelDto>>;
