/*
 * Error raised when a user lacks rights to a resource, reported with status 403 instead of the 400
 * default.
 */
namespace WebServer.Application.Exceptions;

public sealed class NoAuthorizationException : CustomException
{
    public NoAuthorizationException() : base(
        "User doesn't have the necessary authorization to access a particular resource")
    {
        StatusCode = 403;
    }
}
