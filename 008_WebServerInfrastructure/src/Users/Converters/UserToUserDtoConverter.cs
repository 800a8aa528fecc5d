/*
 * Copies a User account into a UserDto: Name becomes Login, the owning group's QuasarenId becomes
 * GroupId, and the contact, address, description and registration fields come from the user's
 * Detail.
 */
using Quasaren.Common.Base.Accounts;
using WebServer.Application.DTO;

namespace WebServer.Infrastructure.Users.Converters
{
    internal class UserToUserDtoConverter
    {
        public static UserDto Convert(User user)
        {
            // Detail and OwnerGroup are read directly, so both must be set on the user passed in.
            return new UserDto
            {
                Id = user.ID,
                Login = user.Name,
                FirstName = user.Detail.FirstName,
                LastName = user.Detail.LastName,
                GroupId = user.OwnerGroup.QuasarenId,
                Department = user.Detail.Department,
                Email = user.Detail.Email,
                Street = user.Detail.Street,
                HomeNumber = user.Detail.HomeNum,
                City = user.Detail.City,
                PostalCode = user.Detail.PostalCode,
                Country = user.Detail.Country,
                Description = user.Detail.Description,
                RegistrationDate = user.Detail.RegistrationDate
            };
        }
    }
}
