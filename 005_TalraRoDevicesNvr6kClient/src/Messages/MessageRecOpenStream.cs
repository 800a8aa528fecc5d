namespace TalraRo.Devices.Nvr6kClient.Messages;

/// <summary>
/// A frame of a recorded stream, laid out as a live one.
/// </summary>
public class MessageRecOpenStream : MessageLiveStream
{
    public MessageRecOpenStream(MessageResponse msg) : base(msg)
    { }
}
