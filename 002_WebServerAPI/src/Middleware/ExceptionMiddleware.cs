/*
 * Wraps the rest of the pipeline in a try. A CustomException becomes a JSON body with its own
 * status code and message; any other exception is logged and answered with 500.
 */
using System.Text.Json;
using Microsoft.Extensions.Logging;
using WebServer.Application.Exceptions;

namespace WebServer.API.Middleware
{
    /// <summary>
    /// Turns exceptions of the later steps into responses: a CustomException gives its own status
    /// code and message, any other exception 500.
    /// </summary>
    public class ExceptionMiddleware : IMiddleware
    {
        private readonly ILogger<ExceptionMiddleware> _logger;

        public ExceptionMiddleware(ILogger<ExceptionMiddleware> logger)
        {
            _logger = logger;
        }

        public async Task InvokeAsync(HttpContext context, RequestDelegate next)
        {
            try
            {
                await next(context);
            }
            catch (CustomException ex)
            {
                await WriteError(context, ex.StatusCode, ex.Message);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Request {Path} failed", context.Request.Path);
                await WriteError(context, StatusCodes.Status500InternalServerError, ex.Message);
            }
        }

        private static async Task WriteError(HttpContext context, int statusCode, string message)
        {
            // Once the response has started its status can no longer change, so the error is
            // dropped instead of being written into it.
            if (context.Response.HasStarted)
                return;
            context.Response.StatusCode = statusCode;
            context.Response.ContentType = "application/json";
            // The anonymous type serializes with its names as written, for example
            // {"statusCode":401,"message":"..."} for a 401 error.
            await context.Response.WriteAsync(JsonSerializer.Serialize(new { statusCode, message }));
        }
    }
}
