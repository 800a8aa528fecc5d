/*
 * One logged-in web session with the user's id and login, client IP and port, OS, user agent and
 * last activity time.
 */
namespace WebServer.Application.DTO;

public class WebUserDto
{
    public long Id { get; set; }

    public string? Login { get; set; }

    public string? Ip { get; set; }

    public int Port { get; set; }

    public string? OS { get; set; }

    public string? UserAgent { get; set; }

    public DateTime LastActivity { get; set; }
}
