/*
 * Result of a credential check: an authorization flag plus identifier, name and structure id, each
 * set only at creation.
 */
namespace WebServer.Application.DTO;

public class AuthorizationResult
{
    public bool IsAuthorized { get; init; }

    public long Identifier { get; init; }

    public string? Name { get; init; }

    public long StructureId { get; init; }

    /// <summary>
    /// Each read builds a new instance with every member at its default, so IsAuthorized is false,
    /// both ids are 0 and Name is null.
    /// </summary>
    public static AuthorizationResult Unauthorized => new()
    {
    };
}
