/*
 * MediatR query that takes one user id and returns a list of WebUserDto.
 */
using System.Collections.Generic;
using WebServer.Application.DTO;
using MediatR;

namespace WebServer.Application.Queries.Requests.Users;


public record GetLoggedWebUsersRequest(long UserId) : IRequest<List<WebUserDto>>;
