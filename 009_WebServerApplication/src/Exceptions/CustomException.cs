/*
 * Base for the application's errors, carrying an HTTP status code that defaults to 400.
 */
namespace WebServer.Application.Exceptions;

public class CustomException : Exception
{
    public virtual int StatusCode { get; set; } = 400;

    protected CustomException(string message) : base(message) { }
}
