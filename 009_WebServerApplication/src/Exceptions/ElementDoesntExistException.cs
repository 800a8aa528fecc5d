/*
 * Error for a missing item with status 404, where the id overload names the id, for example
 * "Element with ID 7 doesn't exist".
 */
namespace WebServer.Application.Exceptions;

public sealed class ElementDoesntExistException : CustomException
{
    public ElementDoesntExistException() : base("Element doesn't exist")
    {
        StatusCode = 404;
    }

    public ElementDoesntExistException(long id) : base($"Element with ID {id} doesn't exist")
    {
        StatusCode = 404;
    }
}
