/*
 * A user name and password pair, and either one may be null.
 */
namespace WebServer.Application.DTO;

public class AuthCredentials
{
	public string? UserName { get; set; }

	public string? Password { get; set; }
}
