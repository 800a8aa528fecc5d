/*
 * Query that carries credentials to be checked by VerifyCredentailsRequestHandler.
 */
using MediatR;
using WebServer.Application.DTO;

namespace WebServer.Application.Queries.Requests.Auth;

public record VerifyCredentailsRequest(AuthCredentialsDto credentials) : IRequest<AuthorizationResult>;
