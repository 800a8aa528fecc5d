using System.Security.Claims;

namespace WebServer.API.Extensions
{
    public static class ClaimsPrincipalExtensions
    {
        /// <summary>
        /// The user id carried by the JWT (its NameIdentifier claim); 0 for a caller without one.
        /// </summary>
        public static long Id(this ClaimsPrincipal principal)
        {
            var value = principal?.FindFirst(ClaimTypes.NameIdentifier)?.Value;
            return long.TryParse(value, out var id) ? id : 0;
        }
    }
}
