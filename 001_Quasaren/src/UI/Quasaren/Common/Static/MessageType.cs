namespace Quasaren.Common.Static
{
    /// <summary>Kind of a message shown by Messager: sets its caption and icon.</summary>
    public enum MessageType
    {
        Ok,
        Alert,
        Error,
        Critical_Error
    }
}
