/*
 * Error for an expired session that keeps the base default status 400, not 401.
 */
namespace WebServer.Application.Exceptions;

public sealed class SessionExpiredException : CustomException
{
    public SessionExpiredException() : base("Session expired")
    {
    }
}
