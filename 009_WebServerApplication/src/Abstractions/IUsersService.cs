/*
 * User lookups keyed by user id: profile, photo bytes and the list of logged-in web users.
 */
using WebServer.Application.DTO;

namespace WebServer.Application.Abstractions;

public interface IUsersService
{
    Task<UserDto> GetUser(long userId);
    Task<byte[]> GetUserPhoto(long userId);
    Task<List<WebUserDto>> GetLoggedWebUsers(long userId);
}
