namespace WebServer.WebSockets.Common
{
    /// <summary>
    /// Decides per client (by its token) whether an item of a channel is sent to it.
    /// </summary>
    public interface IMessageSendFilter
    {
        bool ShouldSendMessage(string token, object message);
    }
}
