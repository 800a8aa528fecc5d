/*
 * Authentication contract: Login maps credentials to a string, with isWebClient defaulting to
 * false, and VerifyCredentials returns an AuthorizationResult.
 */
using WebServer.Application.DTO;

namespace WebServer.Application.Abstractions;

public interface IAuthService
{
    Task<string> Login(AuthCredentialsDto credentials, bool isWebClient = false);
    Task<AuthorizationResult> VerifyCredentials(AuthCredentialsDto credentials);
}
