/*
 * MediatR handler that answers VerifyCredentailsRequest by handing its credentials to
 * IAuthService.VerifyCredentials. The service's task is returned directly, without being awaited
 * or wrapped, so its AuthorizationResult or any fault reaches the caller unchanged.
 */
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using MediatR;
using WebServer.Application.Queries.Requests.Auth;

namespace WebServer.Application.Queries.Handlers.Auth;

public class VerifyCredentailsRequestHandler : IRequestHandler<VerifyCredentailsRequest, AuthorizationResult>
{
    private readonly IAuthService _authService;

    public VerifyCredentailsRequestHandler(IAuthService authService)
    {
        _authService = authService;
    }

    public Task<AuthorizationResult> Handle(VerifyCredentailsRequest request, CancellationToken cancellationToken)
    {
        return _authService.VerifyCredentials(request.credentials);
    }
}
