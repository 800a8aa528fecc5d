/*
 * Error for an invalid time range that keeps the base default status 400.
 */
namespace WebServer.Application.Exceptions;

public sealed class IncorrectTimeRangeException : CustomException
{
    public IncorrectTimeRangeException() : base("Incorrect time range")
    {
    }
}
