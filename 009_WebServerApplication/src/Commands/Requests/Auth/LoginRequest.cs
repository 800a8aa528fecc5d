/*
 * Carries credentials and a web-client flag to LoginRequestHandler, which yields a string.
 */
using MediatR;
using WebServer.Application.DTO;

namespace WebServer.Application.Commands.Requests.Auth;

public record LoginRequest(AuthCredentialsDto Credentials, bool IsWebClient) : IRequest<string>;
