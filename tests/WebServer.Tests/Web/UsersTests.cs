/*
 * Covers the auth and users controllers over a WebStack. Login must return a JSON-encoded JWT that
 * is signed with the configured secret and whose claims carry the stack user's ID and name. A
 * wrong password must raise CredentialsException. The user endpoints must return the current user
 * and an empty photo, and list only the caller's own session. Listing every logged web user must
 * require valid administrator Basic credentials in the Authorization header.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;
using Microsoft.IdentityModel.Tokens;
using Quasaren.Common.WebServer.Abstractions.Sessions;
using WebServer.API.Controllers;
using WebServer.API.Extensions;
using WebServer.Application.DTO;
using WebServer.Application.Exceptions;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace WebServer.Tests.Web
{
    [Collection("Library data")]
    public class UsersTests
    {
        [Fact]
        public async Task LoginGivesAJwtWhoseNameIdentifierIsTheUsersId()
        {
            using var stack = new WebStack();
            var auth = stack.Controller<AuthController>();

            var result = (ContentResult)await auth.Login(new AuthCredentialsDto { UserName = "anna", Password = WebStack.Password });
            // The content is a JSON string, so it is deserialized to strip the quotes.
            var jwt = JsonSerializer.Deserialize<string>(result.Content);
            var secret = QRoot.ApplicationSettingsManager.Configuration.Secret;
            // Validation checks the signature against the ASCII bytes of the secret, skips issuer
            // and audience, and throws on a bad token.
            var principal = new JwtSecurityTokenHandler().ValidateToken(jwt, new TokenValidationParameters
            {
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.ASCII.GetBytes(secret)),
                ValidateIssuer = false,
                ValidateAudience = false
            }, out _);

            // Thirty-two ASCII characters give a 256-bit symmetric key.
            Assert.True(secret.Length >= 32);
            Assert.Equal(stack.User.ID, principal.Id());
            Assert.Equal("anna", principal.Identity.Name);
            await Assert.ThrowsAsync<CredentialsException>(() => auth.Login(new AuthCredentialsDto { UserName = "anna", Password = "wrong" }));
        }

        [Fact]
        public async Task MeGivesTheUserAndSessionListsShowOwnSessionsOrAllForAnAdministrator()
        {
            using var stack = new WebStack();
            var sessions = stack.Service<IWebAppSessionManager>();
            // Two sessions, one per login, whose user agents differ; the first names the X11
            // platform.
            sessions.CreateSession("t1", "anna", "10.0.0.9", 50000, "Mozilla/5.0 (X11; Linux x86_64)");
            sessions.CreateSession("t2", "root", "10.0.0.8", 50001, "curl/8");
            var users = stack.Controller<UsersController>();

            var me = await users.GetCurrentUser();
            Assert.Equal(("anna", stack.Group.QuasarenId), (me.Login, me.GroupId));
            Assert.Empty(await users.GetCurrentUserPhoto());
            // The controller acts as the stack's user, so only that user's session is listed.
            var own = Assert.Single(await users.GetActiveSessions());
            // The OS field is derived from the session's user agent string.
            Assert.Equal(("10.0.0.9", 50000, "X11"), (own.Ip, own.Port, own.OS));

            // Basic credentials for the root account unlock the list of all logged users, compared
            // sorted.
            users.HttpContext.Request.Headers.Authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("root:pass"));
            Assert.Equal(new[] { "anna", "root" }, (await users.GetLoggedWebUsers()).Select(u => u.Login).OrderBy(l => l));
            users.HttpContext.Request.Headers.Authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("root:nope"));
            // Those credentials carry a wrong password, so the call must throw.
            await Assert.ThrowsAsync<CredentialsException>(() => users.GetLoggedWebUsers());
        }
    }
}
