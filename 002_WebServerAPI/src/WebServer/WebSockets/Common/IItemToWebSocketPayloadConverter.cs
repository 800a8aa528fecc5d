namespace WebServer.WebSockets.Common
{
    /// <summary>
    /// Turns an item raised on a WebSocket channel into the text sent to a client; null when the
    /// item is not of the channel's kind.
    /// </summary>
    public interface IItemToWebSocketPayloadConverter
    {
        string? Convert<T>(T @event, string language);
    }
}
