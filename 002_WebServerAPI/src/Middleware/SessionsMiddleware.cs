using Quasaren.Common.Interfaces.Licenses;
using Quasaren.Common.WebServer.Abstractions.Sessions;
using WebServer.API.Attributes;
using WebServer.API.Extensions;
using WebServer.Application.Exceptions;

namespace WebServer.API.Middleware
{
    /// <summary>
    /// Web sessions by bearer token. A login ([IsLogin]) is refused once the licensed number of web
    /// clients is in session; an authenticated request updates its session or creates it (also
    /// refused at the limit unless the action has [IgnoreSessionsCountLimit]); a token whose
    /// session was removed gives SessionExpiredException; [IsLogout] removes the session.
    /// </summary>
    public class SessionsMiddleware
    {
        private readonly RequestDelegate _next;

        public SessionsMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task InvokeAsync(HttpContext context, IWebAppSessionManager sessionManager, ILicensingManager licensingManager)
        {
            var metadata = context.GetEndpoint()?.Metadata;
            var ignoreLimit = metadata?.GetMetadata<IgnoreSessionsCountLimit>() != null;

            if (metadata?.GetMetadata<IsLogin>() != null)
            {
                CheckSessionsLimit(sessionManager, licensingManager, ignoreLimit);
                await _next(context);
                return;
            }

            var token = context.GetBearerToken();
            if (token == null || context.User?.Identity?.IsAuthenticated != true)
            {
                await _next(context);
                return;
            }

            if (sessionManager.IsExpired(token))
                throw new SessionExpiredException();

            if (!sessionManager.UpdateSession(token))
            {
                CheckSessionsLimit(sessionManager, licensingManager, ignoreLimit);
                sessionManager.CreateSession(token, context.User.Identity.Name,
                    context.Connection.RemoteIpAddress?.ToString(), context.Connection.RemotePort,
                    context.Request.Headers.UserAgent.ToString());
            }

            await _next(context);

            if (metadata?.GetMetadata<IsLogout>() != null)
                sessionManager.RemoveSession(token);
        }

        private static void CheckSessionsLimit(IWebAppSessionManager sessionManager, ILicensingManager licensingManager, bool ignoreLimit)
        {
            if (!ignoreLimit && sessionManager.Count >= licensingManager.GetWebAppClients())
                throw new WebAppLimitExceededException();
        }
    }
}
