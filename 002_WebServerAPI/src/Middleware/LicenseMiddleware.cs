using Quasaren.Common.Interfaces.Licenses;
using WebServer.Application.Exceptions;

namespace WebServer.API.Middleware
{
    /// <summary>
    /// Refuses every request with MissingLicenseException while the licence allows no web
    /// application clients.
    /// </summary>
    public class LicenseMiddleware
    {
        private readonly RequestDelegate _next;

        public LicenseMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task InvokeAsync(HttpContext context, ILicensingManager licensingManager)
        {
            if (licensingManager.GetWebAppClients() <= 0)
                throw new MissingLicenseException();

            await _next(context);
        }
    }
}
