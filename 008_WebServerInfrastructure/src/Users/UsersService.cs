/*
 * Serves user lookups for the web layer: profile data and a PNG copy of a user's photo are fetched
 * by id from the global user manager, and the list of active web sessions comes from the injected
 * session manager.
 */
using Quasaren.Common;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.WebServer.Abstractions.Sessions;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using WebServer.Application.Exceptions;
using WebServer.Infrastructure.Users.Converters;

namespace WebServer.Infrastructure.Users
{
    internal class UsersService : IUsersService
    {
        private readonly IWebAppSessionManager _sessionManager;

        public UsersService(IWebAppSessionManager sessionManager)
        {
            _sessionManager = sessionManager;
        }

        public Task<UserDto> GetUser(long userId)
        {
            var user = Root.BaseQuasarenRoot?.UserManager?.GetUser((int)userId);
            // An id with no user, or a missing root or user manager, throws
            // ElementDoesntExistException directly, before any task is created, rather than
            // returning a faulted task.
            return user != null ? Task.FromResult(UserToUserDtoConverter.Convert(user)) : throw new ElementDoesntExistException(userId);
        }

        public Task<byte[]> GetUserPhoto(long userId)
        {
            var user = Root.BaseQuasarenRoot?.UserManager?.GetUser((int)userId);
            return user != null ? Task.FromResult(ConvertImageToByteArray(user.Detail.Photo)) : throw new ElementDoesntExistException(userId);
        }

        private byte[] ConvertImageToByteArray(System.Drawing.Image image)
        {
            // A user without a photo gets an empty array; only an unknown user is treated as an
            // error.
            if (image == null)
                return Array.Empty<byte>();

            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png); // Сохраняем в формате PNG
                return ms.ToArray();
            }
        }

        public async Task<List<WebUserDto>> GetLoggedWebUsers(long userId)
        {
            var user = Root.BaseQuasarenRoot?.UserManager?.GetUser((int)userId);
            
            // Every session is mapped, whoever owns it; filtering by user happens afterwards.
            var list = _sessionManager.GetSessions().Select(session => new WebUserDto()
            {
                Id = session.Id,
                Login = session.UserName,
                Ip = session.Ip,
                LastActivity = session.LastActivity,
                Port = session.Port,
                OS = session.OS,
                UserAgent = session.UserAgent
            }).ToList();

            // Non-admins see only the sessions whose login equals their own user name; admins see
            // all of them.
            if (!user.IsAdmin)
            {
                return list.Where(u => u.Login == user.Name).ToList();
            }

            return list;
        }
    }
}
