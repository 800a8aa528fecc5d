/*
 * Declares two structs laid out in field order for native interop: a volume-change payload
 * (context GUID, mute flag, master level, channel count, channel level) and a length-plus-pointer
 * blob.
 */
using System;
using System.Runtime.InteropServices;

namespace CoreAudioApi.Interfaces
{
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    internal struct AUDIO_VOLUME_NOTIFICATION_DATA
    {
        public Guid guidEventContext;
        /// <summary>
        /// Marshals the flag as a 4-byte Win32 BOOL rather than a 1-byte value, which keeps the
        /// following fields at the native offsets.
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]
        public bool bMuted;
        public float fMasterVolume;
        public uint nChannels;
        public float ChannelVolume;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct Blob
    {
        public int Length;
        public IntPtr Data;
    }
}
