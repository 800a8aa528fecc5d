/*
 * Registers a channel with the handler and maps the endpoint that admits clients to it. A request
 * reaches the handler only after passing two checks: it must be a WebSocket request, and its token
 * must be valid.
 */
using WebServer.WebSockets.Common;
using WebServer.WebSockets.Handler;

namespace WebServer.WebSockets.Extensions
{
    public static class WebSocketExtensions
    {
        /// <summary>
        /// Serves the channel at /ws/{channel}: a WebSocket request with a valid token (query
        /// "token" or "access_token", language in "lang") joins it; other requests get 400 or 401.
        /// </summary>
        public static WebApplication AddWebSocketChannel(this WebApplication app, string channel, IWebSocketHandler handler,
            IItemToWebSocketPayloadConverter converter, IMessageSendFilter filter = null)
        {
            // The channel is added before the route is mapped, because HandleClient returns false
            // for a channel name it does not know.
            handler.AddChannel(channel, converter, filter);
            RequestDelegate join = async context =>
            {
                if (!context.WebSockets.IsWebSocketRequest)
                {
                    context.Response.StatusCode = StatusCodes.Status400BadRequest;
                    return;
                }
                var token = context.Request.Query["token"].ToString();
                // "token" wins, and "access_token" is read only when "token" is missing or empty.
                if (string.IsNullOrEmpty(token))
                    token = context.Request.Query["access_token"].ToString();
                // The token is checked before the socket is accepted, so a refused client gets a
                // plain 401 response and no socket is opened.
                if (!handler.ValidateToken(token))
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }
                var language = context.Request.Query["lang"].ToString();
                using var socket = await context.WebSockets.AcceptWebSocketAsync();
                // An empty "lang" falls back to "en". The await keeps the request open until the
                // client leaves, and the using then disposes the socket.
                await handler.HandleClient(channel, socket, token, string.IsNullOrEmpty(language) ? "en" : language, context.RequestAborted);
            };
            app.Map("/ws/" + channel, join);
            return app;
        }
    }
}
