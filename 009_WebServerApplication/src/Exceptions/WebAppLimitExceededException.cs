/*
 * Error for an exceeded web app limit, with the base default status 400.
 */
namespace WebServer.Application.Exceptions;

public sealed class WebAppLimitExceededException : CustomException
{
    public WebAppLimitExceededException() : base("web app limit exceeded")
    {
    }
}
