/*
 * Reads credentials from a request's Authorization header. Basic credentials are split into a user
 * name and a password, and a missing bearer header falls back to the access_token query value.
 */
using System.Net.Http.Headers;
using WebServer.Application.DTO;
using WebServer.Application.Exceptions;

namespace WebServer.API.Extensions
{
    public static class HttpContextExtensions
    {
        /// <summary>
        /// The login and password of the request's Basic Authorization header; a missing or
        /// malformed header throws CredentialsException.
        /// </summary>
        public static AuthCredentialsDto ExtractBasicAuthCredentials(this HttpContext context)
        {
            if (AuthenticationHeaderValue.TryParse(context.Request.Headers.Authorization, out var header)
                && string.Equals(header.Scheme, "Basic", StringComparison.OrdinalIgnoreCase))
            {
                // Base64ToString gives null for text that is not Base64, which leaves separator at
                // -1 and leads to the exception.
                var text = header.Parameter.Base64ToString();
                var separator = text?.IndexOf(':') ?? -1;
                // Only the first colon separates the parts, so a password may contain colons:
                // "bob:a:b" gives user "bob" and password "a:b".
                if (separator >= 0)
                {
                    return new AuthCredentialsDto
                    {
                        UserName = text.Substring(0, separator),
                        Password = text.Substring(separator + 1)
                    };
                }
            }
            throw new CredentialsException();
        }

        /// <summary>The bearer token of the request (Authorization header, or access_token in the query).</summary>
        public static string GetBearerToken(this HttpContext context)
        {
            if (AuthenticationHeaderValue.TryParse(context.Request.Headers.Authorization, out var header)
                && string.Equals(header.Scheme, "Bearer", StringComparison.OrdinalIgnoreCase))
                return header.Parameter;
            // An empty or missing query value gives null, the same as no token.
            var query = context.Request.Query["access_token"].ToString();
            return string.IsNullOrEmpty(query) ? null : query;
        }
    }
}
