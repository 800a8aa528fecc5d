/*
 * Connection states, and the log categories that ILoggerRs entries carry.
 */
namespace NvrRsSdk.Enums
{
    public enum RsConnectionState
    {
        disconnected,
        connected
    }

    public enum RsLogCategory
    {
        Records,
        Exceptions
    }
}
