/*
 * Error for a bad parameter that names the parameter and keeps the default status 400.
 */
namespace WebServer.Application.Exceptions;

public sealed class IncorrectParameterException : CustomException
{
    public IncorrectParameterException(string paramName) : base($"Incorrect parameter {paramName}")
    {
    }
}
