/*
 * Credential pair carried by VerifyCredentailsRequest to the credential check.
 */
namespace WebServer.Application.DTO;

public class AuthCredentialsDto
{
    public string? UserName { get; set; }

    public string? Password { get; set; }
}
