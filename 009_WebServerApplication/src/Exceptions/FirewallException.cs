/*
 * Error raised when a user is on the deny list, reported with status 403.
 */
namespace WebServer.Application.Exceptions;

public sealed class FirewallException : CustomException
{
    public FirewallException() : base("User is on vss deny list in firewall")
    {
        StatusCode = 403;
    }
}
