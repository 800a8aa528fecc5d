/*
 * Tests the API middleware on hand-built HttpContexts. ExceptionMiddleware turns exceptions into a
 * status code and a JSON message. LicenseMiddleware under a default LicensingManager stops the
 * request. SessionsMiddleware keeps one session per bearer token, up to the licensed client count,
 * and reacts to endpoint attributes. Request attaches the token, the user name claim and the named
 * attribute instances as endpoint metadata; Message reads the message field from the response
 * body.
 */
using System.Security.Claims;
using Licensing.Core;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging.Abstractions;
using Quasaren.Common.Interfaces.Licenses;
using Quasaren.Common.WebServer.Abstractions.Sessions;
using Quasaren.Common.WebServer.Sessions;
using Quasaren.Net.ApplicationServers.Common;
using WebServer.API.Middleware;
using WebServer.Application.Exceptions;
using Xunit;

namespace WebServer.Tests.Web
{
    public class MiddlewareTests
    {
        [Theory]
        [InlineData(typeof(CredentialsException), 401, "Login or password are incorrect")]
        [InlineData(typeof(NoAuthorizationException), 403, "User doesn't have the necessary authorization to access a particular resource")]
        [InlineData(typeof(ElementDoesntExistException), 404, "Element doesn't exist")]
        [InlineData(typeof(IncorrectTimeRangeException), 400, "Incorrect time range")]
        [InlineData(typeof(InvalidOperationException), 500, "Operation is not valid due to the current state of the object.")]
        public async Task ExceptionMiddlewareAnswersWithTheExceptionsStatusCodeAndMessage(Type exception, int status, string message)
        {
            var context = NewContext();
            await new ExceptionMiddleware(NullLogger<ExceptionMiddleware>.Instance)
                .InvokeAsync(context, _ => throw (Exception)Activator.CreateInstance(exception));

            Assert.Equal(status, context.Response.StatusCode);
            Assert.Equal(message, Message(context));
        }

        [Fact]
        public async Task RefusingLicenceStopsEveryRequestWithMissingLicense()
        {
            var context = NewContext();
            bool reached = false;
            var license = new LicenseMiddleware(_ => { reached = true; return Task.CompletedTask; });

            await new ExceptionMiddleware(NullLogger<ExceptionMiddleware>.Instance)
                .InvokeAsync(context, c => license.InvokeAsync(c, new LicensingManager()));

            Assert.False(reached);
            Assert.Equal(400, context.Response.StatusCode);
            Assert.Equal(new MissingLicenseException().Message, Message(context));
        }

        [Fact]
        public async Task SessionsAreCountedAgainstTheLicensedClientsAndEndAtLogoutOrExpiry()
        {
            var settings = new ApplicationConfiguration();
            // The manager reads its session timeout from these settings, which lets the test
            // expire every session later by setting it to 0.
            var sessions = new WebAppSessionManager(settings);
            var licence = new TwoClients();
            var middleware = new SessionsMiddleware(_ => Task.CompletedTask);
            var removed = new List<IWebClientSession>();
            sessions.SessionsRemoved += (s, e) => removed.AddRange(e);

            await middleware.InvokeAsync(Request("tokenA", "anna"), sessions, licence);
            // A repeated token reuses its session, so anna is listed once.
            await middleware.InvokeAsync(Request("tokenA", "anna"), sessions, licence);
            await middleware.InvokeAsync(Request("tokenB", "bob"), sessions, licence);
            Assert.Equal(new[] { "anna", "bob" }, sessions.GetSessions().Select(s => s.UserName).OrderBy(n => n));

            // With two sessions open, a third token exceeds the licensed two. A login endpoint
            // without a token is refused too.
            await Assert.ThrowsAsync<WebAppLimitExceededException>(() => middleware.InvokeAsync(Request("tokenC", "carl"), sessions, licence));
            await Assert.ThrowsAsync<WebAppLimitExceededException>(() => middleware.InvokeAsync(Request(null, null, "IsLogin"), sessions, licence));
            // IgnoreSessionsCountLimit lets carl in past the limit, giving 3 sessions.
            await middleware.InvokeAsync(Request("tokenC", "carl", "IgnoreSessionsCountLimit"), sessions, licence);
            Assert.Equal(3, sessions.Count);

            await middleware.InvokeAsync(Request("tokenA", "anna", "IsLogout"), sessions, licence);
            Assert.Null(sessions.GetSession("tokenA"));
            // After logout the same token raises SessionExpiredException instead of opening a new
            // session.
            await Assert.ThrowsAsync<SessionExpiredException>(() => middleware.InvokeAsync(Request("tokenA", "anna"), sessions, licence));

            settings.SessionTimeout = 0;
            Thread.Sleep(20);
            // A timeout of 0 and a 20 ms wait expire bob and carl. SessionsRemoved has also
            // reported anna at logout, so all three are listed.
            sessions.RemoveExpiredSessions();
            Assert.Equal(0, sessions.Count);
            Assert.Equal(new[] { "anna", "bob", "carl" }, removed.Select(s => s.UserName).OrderBy(n => n));
            // With every session gone, a login passes the count limit again.
            await middleware.InvokeAsync(Request(null, null, "IsLogin"), sessions, licence);
        }

        private class TwoClients : ILicensingManager
        {
            public int GetWebAppClients() => 2;
            public string GetDescriptionStatus() => "two web clients";
        }

        /// <summary>An authenticated request with the bearer token, at an endpoint with the named attributes of 002.</summary>
        private static HttpContext Request(string token, string user, params string[] attributes)
        {
            var context = NewContext();
            if (token != null)
            {
                context.Request.Headers.Authorization = "Bearer " + token;
                // Giving ClaimsIdentity an authentication type makes the principal authenticated;
                // the name claim supplies the session's user name.
                context.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, user) }, "Bearer"));
            }
            // Each attribute type is looked up by name in WebServer.API.Attributes of the
            // middleware's assembly, throwing if absent, and created even if its constructor is
            // not public.
            var metadata = attributes.Select(a => Activator.CreateInstance(typeof(ExceptionMiddleware).Assembly.GetType("WebServer.API.Attributes." + a, true), true));
            context.SetEndpoint(new Endpoint(null, new EndpointMetadataCollection(metadata), "test"));
            return context;
        }

        private static DefaultHttpContext NewContext()
        {
            var context = new DefaultHttpContext();
            // A MemoryStream replaces DefaultHttpContext's default response body so Message can
            // read what the middleware wrote.
            context.Response.Body = new MemoryStream();
            return context;
        }

        private static string Message(HttpContext context)
        {
            var body = ((MemoryStream)context.Response.Body).ToArray();
            // The body must be a JSON object with a string message property.
            return System.Text.Json.JsonDocument.Parse(body).RootElement.GetProperty("message").GetString();
        }
    }
}
