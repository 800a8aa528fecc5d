/*
 * Validates the JWTs clients present with a symmetric key made from the secret, and keeps a
 * registry of connected clients for each channel. HandleClient adds a client to its channel and
 * reads from the socket until a close, a cancellation or a socket error, then removes the client.
 * OnItemOccured walks that channel's clients. For each one it applies the filter, converts the
 * item in the client's language, and starts a send without awaiting it. Sends to the same client
 * are queued one at a time by that client's semaphore.
 */
using System.Collections.Concurrent;
using System.IdentityModel.Tokens.Jwt;
using System.Net.WebSockets;
using System.Text;
using Microsoft.IdentityModel.Tokens;
using WebServer.WebSockets.Common;
using ILogger = Seldelor.Utilities.Logger.ILogger;

namespace WebServer.WebSockets.Handler
{
    /// <summary>
    /// WebSocket channels: clients connect with the JWT the login gave them (checked against the
    /// web server's secret) and receive, as text, the channel's items their filter lets through.
    /// </summary>
    public class WebSocketHandler : IWebSocketHandler
    {
        private readonly ILogger _logger;
        private readonly TokenValidationParameters _validation;
        /// <summary>
        /// Keyed by channel name, and concurrent so that registration, disconnects and broadcasts
        /// can touch it without a lock.
        /// </summary>
        private readonly ConcurrentDictionary<string, Channel> _channels = new();

        public WebSocketHandler(ILogger logger, string secret)
        {
            _logger = logger;
            // The signature and the lifetime are checked, but issuer and audience are not. The
            // secret becomes the key through its ASCII bytes.
            _validation = new TokenValidationParameters
            {
                ValidateIssuerSigningKey = true,
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.ASCII.GetBytes(secret)),
                ValidateIssuer = false,
                ValidateAudience = false,
                ValidateLifetime = true,
            };
        }

        public void AddChannel(string channel, IItemToWebSocketPayloadConverter converter, IMessageSendFilter filter)
        {
            // The indexer assignment means that adding the same name again replaces the channel
            // object, its converter, its filter and its client set.
            _channels[channel] = new Channel(converter, filter);
        }

        public bool ValidateToken(string token)
        {
            if (string.IsNullOrEmpty(token))
                return false;
            try
            {
                // Throws on any failed check. The exception message is logged at debug level and
                // false is returned.
                new JwtSecurityTokenHandler().ValidateToken(token, _validation, out _);
                return true;
            }
            catch (Exception ex)
            {
                _logger?.Debug("WebSocket token refused: " + ex.Message);
                return false;
            }
        }

        public async Task<bool> HandleClient(string channel, WebSocket socket, string token, string language, CancellationToken cancellationToken)
        {
            // The token is checked again here, so callers other than the endpoint are held to the
            // same rule.
            if (!_channels.TryGetValue(channel, out var ch) || !ValidateToken(token))
                return false;

            var client = new Client(socket, token, language);
            // The dictionary serves as a set of clients, and the byte value is ignored.
            ch.Clients[client] = 0;
            try
            {
                // Incoming data is read only to notice a close, and its contents are discarded.
                // The buffer size therefore does not limit what a client may send.
                var buffer = new byte[1024];
                while (socket.State == WebSocketState.Open && !cancellationToken.IsCancellationRequested)
                {
                    var result = await socket.ReceiveAsync(buffer, cancellationToken);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        // Completes the close handshake the client started. CancellationToken.None
                        // lets it finish even if the request was aborted.
                        await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                        break;
                    }
                }
            }
            catch (Exception ex) when (ex is WebSocketException || ex is OperationCanceledException)
            {
            }
            finally
            {
                // Removal sits in finally, so broadcasts stop reaching this client whichever way
                // the loop ended.
                ch.Clients.TryRemove(client, out _);
            }
            // Also returns true when the connection ended through a socket error or a
            // cancellation.
            return true;
        }

        public void OnItemOccured(object item, string channel)
        {
            if (!_channels.TryGetValue(channel, out var ch))
                return;
            // Enumerating Keys on a ConcurrentDictionary does not throw when clients join or leave
            // during the loop.
            foreach (var client in ch.Clients.Keys)
            {
                try
                {
                    // A throwing filter or converter is logged for that client, and the loop goes
                    // on to the next client.
                    if (ch.Filter != null && !ch.Filter.ShouldSendMessage(client.Token, item))
                        continue;
                    // The item is converted per client, since each client may use a different
                    // language. A null payload skips that client.
                    var payload = ch.Converter.Convert(item, client.Language);
                    // The send is not awaited, so a slow client does not hold up the broadcast.
                    // Send swallows WebSocketException itself.
                    if (payload != null)
                        _ = client.Send(payload);
                }
                catch (Exception ex)
                {
                    _logger?.Error("WebSocket channel " + channel + ": " + ex.Message);
                }
            }
        }

        private class Channel(IItemToWebSocketPayloadConverter converter, IMessageSendFilter filter)
        {
            public IItemToWebSocketPayloadConverter Converter { get; } = converter;
            public IMessageSendFilter Filter { get; } = filter;
            public ConcurrentDictionary<Client, byte> Clients { get; } = new();
        }

        private class Client(WebSocket socket, string token, string language)
        {
            /// <summary>
            /// A single permit means at most one SendAsync is pending on this socket.
            /// </summary>
            private readonly SemaphoreSlim _sending = new(1, 1);

            public string Token { get; } = token;
            public string Language { get; } = language;

            /// <summary>One message at a time: a WebSocket allows a single pending send.</summary>
            public async Task Send(string payload)
            {
                await _sending.WaitAsync();
                try
                {
                    // The state is checked after the wait, because the socket may close while a
                    // send is queued.
                    if (socket.State == WebSocketState.Open)
                        await socket.SendAsync(Encoding.UTF8.GetBytes(payload), WebSocketMessageType.Text, true, CancellationToken.None);
                }
                catch (WebSocketException)
                {
                }
                finally
                {
                    // Released in finally, so one failed send does not block the later ones.
                    _sending.Release();
                }
            }
        }
    }
}
