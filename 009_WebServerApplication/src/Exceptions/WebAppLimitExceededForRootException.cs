/*
 * A separate error type for exceeding the limit as root, whose status stays at 400.
 */
namespace WebServer.Application.Exceptions;

public sealed class WebAppLimitExceededForRootException : CustomException
{
    public WebAppLimitExceededForRootException() : base("web app limit exceeded for root")
    {
    }
}
