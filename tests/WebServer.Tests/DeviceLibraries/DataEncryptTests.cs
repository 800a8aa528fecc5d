/*
 * Checks that DataEncrypt's video decryption strips the stream header, the frame header and a
 * 44-byte extension block, then returns the frame bytes. It does this for a live-stream message
 * and for a plain response. Data shorter than those headers gives an empty array.
 */
using System.Runtime.InteropServices;
using TalraRo.Devices.Nvr6kClient.Messages;
using TalraRo.Devices.Nvr6kClient.Native;
using Xunit;

namespace WebServer.Tests.DeviceLibraries;

public class DataEncryptTests
{
    /// <summary>
    /// The frame starts at this offset: both marshalled header sizes plus 44 extension bytes.
    /// </summary>
    private static readonly int Headers = Marshal.SizeOf(typeof(STREAM_HEADER_INFO)) + Marshal.SizeOf(typeof(FRAME_HEADER_INFO)) + 44;

    /// <summary>Stream header, video frame header, extension info, then the frame.</summary>
    private static byte[] Message(byte[] frame)
    {
        var data = new byte[Headers + frame.Length];
        // Only the byte just after the stream header is set, marking the frame as video; every
        // other header byte stays zero.
        data[Marshal.SizeOf(typeof(STREAM_HEADER_INFO))] = (byte)FRAME_TYPE.VIDEO;
        frame.CopyTo(data, Headers);
        return data;
    }

    private static byte[] Decrypt(MessageResponse msg)
    {
        var encrypt = new DataEncrypt();
        // The context comes from Encrypt_Init with a zero handle.
        return encrypt.DataDecryptVideoData(msg, encrypt.Encrypt_Init(IntPtr.Zero));
    }

    [Fact]
    public void Frame_comes_back_without_its_headers()
    {
        // Every byte value, zero and high bytes included, must survive the trip through a string.
        var frame = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray();

        Assert.Equal(frame, Decrypt(new MessageLiveStream(new MessageResponse { Data = Message(frame) })));
        Assert.Equal(frame, Decrypt(new MessageResponse { Data = Message(frame) }));
    }

    [Fact]
    public void Data_shorter_than_the_headers_gives_no_frame()
    {
        Assert.Empty(Decrypt(new MessageResponse { Data = new byte[Headers - 1] }));
    }
}
