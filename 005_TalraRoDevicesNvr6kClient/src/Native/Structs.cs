using System.Runtime.InteropServices;

namespace TalraRo.Devices.Nvr6kClient.Native;

// Protocol structs as they travel on the wire; a Size marks the length of a header of which only
// the fields read here are named.

/// <summary>
/// Header of every message.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 16)]
public struct ECMS_PACKCMD
{
    public uint dwCmdID;
}

/// <summary>
/// Reply of a successful login, handed to the encryption library as it is.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ECMS_LOGIN_SUCCESS_INFO
{
}

/// <summary>
/// Address settings handed to the encryption library, which may change them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct API_CONFIG_INFO
{
}

/// <summary>
/// Leads the data of a stream message.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 16)]
public struct STREAM_HEADER_INFO
{
}

public enum FRAME_TYPE : byte
{
    VIDEO = 1,
    AUDIO = 2
}

/// <summary>
/// Follows the stream header.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, Size = 16)]
public struct FRAME_HEADER_INFO
{
    public FRAME_TYPE byFrameType;
}

[StructLayout(LayoutKind.Sequential)]
public struct VIDEO_FRAME_EXT_INFO_OLD
{
    public byte byVersion;
    public byte byVideoFormat;
    public ushort swVideoWidth;
    public ushort swVideoHeight;
    public uint dwVideoEncodeType;
}

/// <summary>
/// The old video extension info followed by the CRC of the encrypted data.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct VIDEO_FRAME_EXT_INFO
{
    public byte byVersion;
    public byte byVideoFormat;
    public ushort swVideoWidth;
    public ushort swVideoHeight;
    public uint dwVideoEncodeType;
    public uint dwEncryptDataCRC;
}

[StructLayout(LayoutKind.Sequential)]
public struct AUDIO_FRAME_EXT_INFO
{
    public byte byVersion;
    public byte byChannels;
    public ushort wAudioEncodeType;
    public ushort wBitsPerSample;
    public ushort wAvgBytesPerSec;
    public uint dwSamplesPerSec;
}

/// <summary>
/// The 44 bytes after the frame header: video or audio extension info, by the frame type.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 44)]
public struct FRAME_EXTENSION_INFO
{
    [FieldOffset(0)]
    public VIDEO_FRAME_EXT_INFO video_frame_ext_Info;
    [FieldOffset(0)]
    public AUDIO_FRAME_EXT_INFO audio_frame_ext_info;
}
