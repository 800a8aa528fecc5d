/*
 * Error for a blocked operator, reported with status 401 like a wrong login or password.
 */
namespace WebServer.Application.Exceptions;

public sealed class OperatorIsBlockedException : CustomException
{
    public OperatorIsBlockedException() : base("Operator is blocked")
    {
        StatusCode = 401;
    }
}
