using System.Net.WebSockets;
using WebServer.WebSockets.Common;

namespace WebServer.WebSockets.Handler
{
    public interface IWebSocketHandler
    {
        /// <summary>Declares a channel with its converter and optional filter.</summary>
        void AddChannel(string channel, IItemToWebSocketPayloadConverter converter, IMessageSendFilter filter);

        /// <summary>Keeps a client's socket on a channel until the client closes it; false for an invalid token.</summary>
        Task<bool> HandleClient(string channel, WebSocket socket, string token, string language, CancellationToken cancellationToken);

        bool ValidateToken(string token);

        /// <summary>Sends the item to every client of the channel that its filter lets through.</summary>
        void OnItemOccured(object item, string channel);
    }
}
