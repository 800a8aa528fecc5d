/*
 * MediatR query that takes an operator id and an includeDefaultView flag and returns a list of
 * VideoViewDto.
 */
using System.Collections.Generic;
using WebServer.Application.DTO;
using MediatR;

namespace WebServer.Application.Queries.Requests.VideoViews;


public record GetVideoViewsRequest(long OperatorId, bool includeDefaultView) : IRequest<List<VideoViewDto>>;
