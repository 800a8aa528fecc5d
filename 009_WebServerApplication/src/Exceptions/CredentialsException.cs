/*
 * Error for a wrong login or password, reported with status 401.
 */
namespace WebServer.Application.Exceptions;

public sealed class CredentialsException : CustomException
{
    public CredentialsException() : base("Login or password are incorrect")
    {
        StatusCode = 401;
    }
}
