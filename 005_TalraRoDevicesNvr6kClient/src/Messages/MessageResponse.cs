using TalraRo.Devices.Nvr6kClient.Native;

namespace TalraRo.Devices.Nvr6kClient.Messages;

/// <summary>
/// A message received from the device: its header and the data after it.
/// </summary>
public class MessageResponse : Message
{
    public byte[] Data { get; set; } = new byte[0];

    public MessageResponse()
    { }

    public MessageResponse(MessageResponse msg)
    {
        header = msg.header;
        Data = msg.Data;
    }
}
