using System.Runtime.InteropServices;
using TalraRo.Devices.Nvr6kClient.Native;

namespace TalraRo.Devices.Nvr6kClient.Messages;

/// <summary>
/// A frame of a live stream; its data holds the stream header, the frame header, the frame
/// extension info and then the frame. Data too short for the headers leaves them empty.
/// </summary>
public class MessageLiveStream : MessageResponse
{
    public FRAME_HEADER_INFO FrameHeaderInfo { get; }
    public FRAME_EXTENSION_INFO FrameExtensionInfo { get; }
    public byte[] FrameData { get; } = new byte[0];

    /// <summary>
    /// All the data of the message, headers included.
    /// </summary>
    public byte[] AllData => Data;

    public MessageLiveStream(MessageResponse msg) : base(msg)
    {
        int offset = Marshal.SizeOf(typeof(STREAM_HEADER_INFO));
        FrameHeaderInfo = Utils.ByteArrayToStructure<FRAME_HEADER_INFO>(Data, offset);
        offset += Marshal.SizeOf(typeof(FRAME_HEADER_INFO));
        FrameExtensionInfo = Utils.ByteArrayToStructure<FRAME_EXTENSION_INFO>(Data, offset);
        offset += Marshal.SizeOf(typeof(FRAME_EXTENSION_INFO));
        if (Data.Length > offset)
            FrameData = Data.Skip(offset).ToArray();
    }
}
