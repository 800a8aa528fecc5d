/*
 * Query for one group's permissions, carrying the asking user's id.
 */
using MediatR;
using WebServer.Application.DTO;

namespace WebServer.Application.Queries.Requests.Groups;

public record GetGroupRequest(long GroupId, long UserId) : IRequest<GroupDto>;
