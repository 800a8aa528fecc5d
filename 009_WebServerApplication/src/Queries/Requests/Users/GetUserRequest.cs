/*
 * MediatR query that takes one user id and returns a single UserDto.
 */
using WebServer.Application.DTO;
using MediatR;

namespace WebServer.Application.Queries.Requests.Users;

public record GetUserRequest(long UserId) : IRequest<UserDto>;
