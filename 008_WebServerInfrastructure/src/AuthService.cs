/*
 * Authenticates users against the global user manager and issues signed JWTs. Login calls
 * VerifyCredentials, which wraps the synchronous GetAuthorizationResult lookup in a completed
 * task. Only an authorized result reaches GenerateToken, and the token string is then serialized
 * to JSON under a lock on the instance's sync object. An unauthorized result or a null token ends
 * in CredentialsException. The signing key is read from the configuration provider's secret on
 * each call, so a changed secret applies to the next token issued.
 */
using Microsoft.IdentityModel.Tokens;
using Quasaren.Common;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Interfaces;
using Quasaren.Common.WebServer.Abstractions;
using Quasaren.Common.WebServer.Abstractions.Sessions;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using WebServer.Application.Abstractions;
using WebServer.Application.DTO;
using WebServer.Application.Exceptions;
using WebServer.Common;

namespace WebServer.Infrastructure
{
    internal class AuthService : IAuthService
    {
        /// <summary>
        /// Guards the JSON serialization in Login; the service is registered as a singleton, so all
        /// concurrent logins share this one lock.
        /// </summary>
        private object _syncObject;
        private readonly IWebAppSessionManager _sessionManager;
        private readonly IWebConfigurationProvider _webConfigurationProvider;

        public AuthService(IWebAppSessionManager sessionManager, IWebConfigurationProvider webConfigurationProvider)
        {
            _sessionManager = sessionManager;
            _webConfigurationProvider = webConfigurationProvider;
            _syncObject = new object();
        }


        /// <summary>
        /// Returns the token as a JSON string literal, so a token abc comes back as "abc" with the
        /// quotes included.
        /// </summary>
        public async Task<string> Login(AuthCredentialsDto credentials, bool isWebClient = false)
        {
            var result = await VerifyCredentials(credentials);

            //generate token
            if (result.IsAuthorized)
            {
                string token = await GenerateToken(result, isWebClient);

                if (token != null)
                {
                    string tokenJson;
                    lock (_syncObject)
                    {
                        tokenJson = Swan.Formatters.Json.Serialize(token, false);
                    }
                    return tokenJson;
                }
            }

            throw new CredentialsException();
        }


        public async Task<AuthorizationResult> VerifyCredentials(AuthCredentialsDto credentials)
        {
            return await Task.FromResult(GetAuthorizationResult(userName: credentials.UserName, password: credentials.Password));
        }

        private Task<string> GenerateToken(AuthorizationResult authorization, bool isWebClient)
        {
            var tokenHandler = new JwtSecurityTokenHandler();

            // The secret becomes the HMAC-SHA256 key through ASCII encoding; every token carries a
            // clientType of webApp or api, the admin role whatever the user, and an expiry seven
            // days after issue.
            var key = Encoding.ASCII.GetBytes(_webConfigurationProvider.Secret);
            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity([
                        isWebClient?new Claim("clientType","webApp"):new Claim("clientType","api"),
                        new Claim(ClaimTypes.Name, authorization.Name),
                        new Claim(ClaimTypes.Role, "admin"),
                        new Claim(ClaimTypes.NameIdentifier, authorization.Identifier.ToString()),
                        new Claim("StructureId",authorization.StructureId.ToString())

                    ]),
                Expires = DateTime.UtcNow.AddDays(7),
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256)
            };

            var token = tokenHandler.CreateToken(tokenDescriptor);
            if (token != null)
                return Task.FromResult(tokenHandler.WriteToken(token));

            return Task.FromResult("fail!!");
        }

        /// <summary>
        /// Authorizes only when the user manager exists, the login name exists, the password
        /// matches after N_MD5.EncodePassword, and a user with exactly that name is found; every
        /// other outcome returns the shared Unauthorized result. StructureId is the user's owner
        /// group ID converted to long.
        /// </summary>
        private AuthorizationResult GetAuthorizationResult(string userName, string password)
        {
            var userManager = Quasaren.Common.Root.BaseQuasarenRoot?.UserManager;

            if (userManager != null)
            {
                if (userManager.CheckLoginExists(userName))
                {
                    if (userManager.CheckUserLogin(userName, Quasaren.Common.Crypt.N_MD5.EncodePassword(password)))
                    {
                        var user = userManager.GetAllUsers().Where(u => u.Name == userName).FirstOrDefault();
                        if (user != null)
                        {
                            return new AuthorizationResult
                            {
                                IsAuthorized = true,
                                Identifier = user.ID,
                                Name = user.Name,
                                StructureId = (long)user.OwnerGroup.ID
                                
                            };
                        }
                    }
                }
            }

            return AuthorizationResult.Unauthorized;
        }
    }
}
