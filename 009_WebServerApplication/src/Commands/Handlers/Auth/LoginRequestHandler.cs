/*
 * Handles the MediatR LoginRequest by passing its credentials and web-client flag straight to the
 * auth service, then returns that service's string result unchanged.
 */
using MediatR;
using WebServer.Application.Abstractions;
using WebServer.Application.Commands.Requests.Auth;

namespace WebServer.Application.Commands.Handlers.Auth;

public record LoginRequestHandler : IRequestHandler<LoginRequest, string>
{
    private readonly IAuthService _service;

    public LoginRequestHandler(IAuthService service)
    {
        _service = service;
    }

    public Task<string> Handle(LoginRequest request, CancellationToken cancellationToken)
    {
        return _service.Login(request.Credentials, request.IsWebClient);
    }
}
