/*
 * MediatR query that takes one user id and returns a byte array.
 */
using MediatR;

namespace WebServer.Application.Queries.Requests.Users;

public record GetUserPhotoRequest(long UserId) : IRequest<byte[]>;
