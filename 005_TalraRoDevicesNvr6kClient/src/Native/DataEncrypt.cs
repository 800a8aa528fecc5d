/*
 * Wraps a native encryption library that encrypts outgoing XML, decrypts incoming replies and
 * decrypts the first 128 bytes of stream frames. Encrypt_Init stores the native handle in
 * m_handle, which the login, send, parse and URL wrappers pass on, and Encrypt_UnInit hands it to
 * the native uninit call. Each buffer method allocates unmanaged memory, lets the native call fill
 * it, reads the result and frees the memory in a finally block. DataDecryptVideoData instead takes
 * its handle as a parameter, strips the stream and frame headers from a live or recorded frame and
 * returns the remaining payload.
 */
using TalraRo.Devices.Nvr6kClient.Messages;
using System.Runtime.InteropServices;

namespace TalraRo.Devices.Nvr6kClient.Native;

public class DataEncrypt
{
    /// <summary>
    /// Native handle returned by Data_Encrypt_Init; it is zero until Encrypt_Init runs.
    /// </summary>
    public int m_handle { get; set; }

    #region 函数声明

    [DllImport("DataEncryptInterface.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int Data_Encrypt_Init(IntPtr pDeviceType);

    [DllImport("DataEncryptInterface.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void Data_Encrypt_UnInit(int handle);

    [DllImport("DataEncryptInterface.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void Data_Encrypt_BeforeLogin(int handle, ref IntPtr pLogin);

    [DllImport("DataEncryptInterface.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void Data_Encrypt_LoginSuccess(int handle, ref ECMS_LOGIN_SUCCESS_INFO pLoginInfo);

    /// <summary>
    /// pXML is marshalled as an ANSI string, and the one-byte native bool is returned as a .NET
    /// bool.
    /// </summary>
    [DllImport("DataEncryptInterface.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool Data_Encrypt_SendData(int handle, string pXML, uint realLen, ref IntPtr pDataOut, ref uint dwOutLen);

    [DllImport("DataEncryptInterface.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void Data_Encrypt_SendURL(int handle, ref API_CONFIG_INFO pConfigInfo);

    [DllImport("DataEncryptInterface.dll", CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public static extern bool Data_Encrypt_ParseRecvData(int handle, string pInBuf, uint inLen, ref IntPtr pDataOut, ref uint dwOutLen);

    [DllImport("DataEncryptInterface.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int Data_Decrypt_VideoData(int handle, [In][MarshalAs(UnmanagedType.LPStr)] string @in, int inLen, uint crc32, IntPtr @out);
    #endregion

    /// <summary>
    /// Passes the stored handle to the native uninit call; m_handle itself is left unchanged.
    /// </summary>
    public void Encrypt_UnInit()
    {
        Data_Encrypt_UnInit(m_handle);
    }



    /// <summary>
    /// Returns the frame payload, which follows the stream header, the frame header and 44 further
    /// bytes. When decryption runs and succeeds, the first 128 payload bytes are replaced by the
    /// native output. The m_handle parameter hides the property, so the caller's handle is used.
    /// Example: a 1000-byte payload yields 128 decrypted bytes followed by payload bytes 128 to
    /// 999, which is 1000 bytes in all.
    /// </summary>
    public byte[] DataDecryptVideoData(MessageResponse msg, int m_handle)
    {
        uint dwEncryptDataCRC = 0;
        byte[] frameData = new byte[0];
        byte[] allData = new byte[0];

        VIDEO_FRAME_EXT_INFO_OLD video_ext_Info = default;
        AUDIO_FRAME_EXT_INFO audio_frame_ext_info = default;
        byte[] frameExtInfo = new byte[0x80];
        byte[] frameExtInfoBytes = new byte[0xc];

        // This is an exact type test, so a subclass of MessageLiveStream takes the recorded-stream
        // branch.
        if (msg.GetType() == typeof(MessageLiveStream))
        {
            var msgx = new MessageLiveStream(msg);
            // The CRC is read from the video extension info whatever the frame type.
            dwEncryptDataCRC = msgx.FrameExtensionInfo.video_frame_ext_Info.dwEncryptDataCRC;

            //获取数据
            Array.Resize(ref frameData, frameData.Length + msgx.FrameData.Length);
            frameData = msgx.FrameData;
            Array.Resize(ref allData, allData.Length + msgx.AllData.Length);
            allData = msgx.AllData;

            if (msgx.FrameHeaderInfo.byFrameType == FRAME_TYPE.VIDEO)
            {
                video_ext_Info.byVersion = msgx.FrameExtensionInfo.video_frame_ext_Info.byVersion;
                video_ext_Info.byVideoFormat = msgx.FrameExtensionInfo.video_frame_ext_Info.byVideoFormat;
                video_ext_Info.dwVideoEncodeType = msgx.FrameExtensionInfo.video_frame_ext_Info.dwVideoEncodeType;
                video_ext_Info.swVideoHeight = msgx.FrameExtensionInfo.video_frame_ext_Info.swVideoHeight;
                video_ext_Info.swVideoWidth = msgx.FrameExtensionInfo.video_frame_ext_Info.swVideoWidth;
                frameExtInfoBytes = Utils.StructureToByteArray(video_ext_Info);
            }

            if (msgx.FrameHeaderInfo.byFrameType == FRAME_TYPE.AUDIO)
            {
                audio_frame_ext_info.byVersion = msgx.FrameExtensionInfo.audio_frame_ext_info.byVersion;
                audio_frame_ext_info.byChannels = msgx.FrameExtensionInfo.audio_frame_ext_info.byChannels;
                audio_frame_ext_info.wAudioEncodeType = msgx.FrameExtensionInfo.audio_frame_ext_info.wAudioEncodeType;
                audio_frame_ext_info.wBitsPerSample = msgx.FrameExtensionInfo.audio_frame_ext_info.wBitsPerSample;
                audio_frame_ext_info.wAvgBytesPerSec = msgx.FrameExtensionInfo.audio_frame_ext_info.wAvgBytesPerSec;
                audio_frame_ext_info.dwSamplesPerSec = msgx.FrameExtensionInfo.audio_frame_ext_info.dwSamplesPerSec;
                frameExtInfoBytes = Utils.StructureToByteArray(audio_frame_ext_info);
            }

        }
        else
        {

            var msgx = new MessageRecOpenStream(msg);
            // Same CRC source as the live branch, taken from the recorded-stream wrapper.
            dwEncryptDataCRC = msgx.FrameExtensionInfo.video_frame_ext_Info.dwEncryptDataCRC;

            //获取数据
            Array.Resize(ref frameData, frameData.Length + msgx.FrameData.Length);
            frameData = msgx.FrameData;
            Array.Resize(ref allData, allData.Length + msgx.AllData.Length);
            allData = msgx.AllData;

            if (msgx.FrameHeaderInfo.byFrameType == FRAME_TYPE.VIDEO)
            {
                video_ext_Info.byVersion = msgx.FrameExtensionInfo.video_frame_ext_Info.byVersion;
                video_ext_Info.byVideoFormat = msgx.FrameExtensionInfo.video_frame_ext_Info.byVideoFormat;
                video_ext_Info.dwVideoEncodeType = msgx.FrameExtensionInfo.video_frame_ext_Info.dwVideoEncodeType;
                video_ext_Info.swVideoHeight = msgx.FrameExtensionInfo.video_frame_ext_Info.swVideoHeight;
                video_ext_Info.swVideoWidth = msgx.FrameExtensionInfo.video_frame_ext_Info.swVideoWidth;
                frameExtInfoBytes = Utils.StructureToByteArray(video_ext_Info);
            }

            if (msgx.FrameHeaderInfo.byFrameType == FRAME_TYPE.AUDIO)
            {
                audio_frame_ext_info.byVersion = msgx.FrameExtensionInfo.audio_frame_ext_info.byVersion;
                audio_frame_ext_info.byChannels = msgx.FrameExtensionInfo.audio_frame_ext_info.byChannels;
                audio_frame_ext_info.wAudioEncodeType = msgx.FrameExtensionInfo.audio_frame_ext_info.wAudioEncodeType;
                audio_frame_ext_info.wBitsPerSample = msgx.FrameExtensionInfo.audio_frame_ext_info.wBitsPerSample;
                audio_frame_ext_info.wAvgBytesPerSec = msgx.FrameExtensionInfo.audio_frame_ext_info.wAvgBytesPerSec;
                audio_frame_ext_info.dwSamplesPerSec = msgx.FrameExtensionInfo.audio_frame_ext_info.dwSamplesPerSec;
                frameExtInfoBytes = Utils.StructureToByteArray(audio_frame_ext_info);
            }
        }

        int handle = m_handle;
        int ret = -1;

        // Start of the payload in allData: the sizes of both header structures plus 44 bytes.
        int payloadOffset = Marshal.SizeOf(typeof(STREAM_HEADER_INFO)) + Marshal.SizeOf(typeof(FRAME_HEADER_INFO)) + 44;
        // Missing or too-short data returns an empty array before any offset arithmetic or
        // copying.
        if (allData == null || frameData == null || allData.Length < payloadOffset)
        {
            return new byte[0];
        }
        int payloadLength = allData.Length - payloadOffset;

        // 128 UTF-16 characters give a 258-byte unmanaged buffer, which holds the 128 bytes copied
        // out later.
        String outbuff = new string('0', 128);
        IntPtr pBuff = Marshal.StringToHGlobalUni(outbuff);
        byte[] data_decrypt = new byte[0];
        try
        {
            // The frame bytes are turned into a string with Utils.QuasarenEncoding because the
            // native function takes an ANSI string.
            var temp1 = Utils.QuasarenEncoding.GetString(frameData);

            // Decryption runs only when the frame, its string form and the payload each hold at
            // least 128 units. Otherwise ret stays -1 and the payload is returned unchanged.
            if (frameData.Length >= 128 && temp1.Length >= 128 && payloadLength >= 128)
            {
                ret = Data_Decrypt_VideoData(handle, temp1, 128, dwEncryptDataCRC, pBuff);
            }
            // A negative native result ends up in the copy-through branch, just as the skipped
            // case does.
            if (ret >= 0)
            {

                byte[] res = new byte[128];
                // The first 128 bytes of native output become the start of the result.
                Marshal.Copy(pBuff, res, 0, 128);

                #region 解密操作

                int NormalSize = allData.Length - Marshal.SizeOf(typeof(STREAM_HEADER_INFO)) - Marshal.SizeOf(typeof(FRAME_HEADER_INFO)) - 44;
                int src1 = Marshal.SizeOf(typeof(STREAM_HEADER_INFO)) + Marshal.SizeOf(typeof(FRAME_HEADER_INFO)) + 44;
                byte[] plain_video_data = new byte[NormalSize];
                Array.Copy(allData, src1, plain_video_data, 0, NormalSize);

                int payloadSize = allData.Length - Marshal.SizeOf(typeof(STREAM_HEADER_INFO)) - Marshal.SizeOf(typeof(FRAME_HEADER_INFO));
                int src = Marshal.SizeOf(typeof(STREAM_HEADER_INFO)) + Marshal.SizeOf(typeof(FRAME_HEADER_INFO));

                Array.Resize(ref data_decrypt, data_decrypt.Length + 128);
                Array.Copy(res, 0, data_decrypt, 0, res.Length);

                // Grows the result to NormalSize and appends payload bytes from offset 128, so the
                // result is exactly as long as the payload.
                Array.Resize(ref data_decrypt, data_decrypt.Length + NormalSize - 128);
                Array.Copy(plain_video_data, 128, data_decrypt, res.Length, plain_video_data.Length - 128);
                #endregion

            }
            else
            {
                // Same payload extraction as above; here the whole payload is returned without
                // decryption.
                int NormalSize = allData.Length - Marshal.SizeOf(typeof(STREAM_HEADER_INFO)) - Marshal.SizeOf(typeof(FRAME_HEADER_INFO)) - 44;
                int src1 = Marshal.SizeOf(typeof(STREAM_HEADER_INFO)) + Marshal.SizeOf(typeof(FRAME_HEADER_INFO)) + 44;
                byte[] plain_video_data = new byte[NormalSize];
                Array.Copy(allData, src1, plain_video_data, 0, NormalSize);

                Array.Resize(ref data_decrypt, data_decrypt.Length + NormalSize);
                Array.Copy(plain_video_data, 0, data_decrypt, 0, plain_video_data.Length);

            }
        }
        finally
        {
            // Frees the output buffer even if the native call or a copy throws.
            Marshal.FreeHGlobal(pBuff);
        }
        return data_decrypt;

    }
    /// <summary>
    /// Stores the returned handle for the other wrappers to use and also returns it.
    /// </summary>
    public int Encrypt_Init(IntPtr pDeviceType)
    {
        m_handle = Data_Encrypt_Init(pDeviceType);
        return m_handle;
    }
    public void DataEncryptBeforeLogin(IntPtr pLogin)
    {

        // Hands the login data pointer to the native library together with the stored handle.
        Data_Encrypt_BeforeLogin(m_handle, ref pLogin);

    }

    /// <summary>
    /// LoginInfo is passed by reference, so the native call can update the caller's structure.
    /// </summary>
    public void DataEncryptLoginSuccess(ref ECMS_LOGIN_SUCCESS_INFO LoginInfo)
    {
        Data_Encrypt_LoginSuccess(m_handle, ref LoginInfo);
    }

    /// <summary>
    /// Encrypts XML text and returns the cipher as an ANSI string whose length is the one the
    /// native call reports.
    /// </summary>
    public string DataEncryptSendData(string plainText)
    {
        // The appended null terminator counts toward both the length passed and the padded length.
        plainText += "\0";


        // Rounds up to a multiple of 16; for example, 4 characters give 16 and 17 characters give
        // 32.
        uint enctyptLen = (uint)(plainText.Length + 15) / 16 * 16;

        string outbuff = new string('0', (int)enctyptLen);
        string Messagedata = "";

        // Unmanaged buffer of enctyptLen UTF-16 characters, which is twice the padded length in
        // bytes plus a terminator.
        IntPtr pBuff = Marshal.StringToHGlobalUni(outbuff);
        //when encrypt is finished，unicoded the encrypted message
        try
        {

            Data_Encrypt_SendData(m_handle, plainText, (uint)plainText.Length, ref pBuff, ref enctyptLen);
            // Reads enctyptLen bytes as ANSI from pBuff as the native call left them, since it can
            // update both by reference.
            Messagedata = Marshal.PtrToStringAnsi(pBuff, (int)enctyptLen);
            outbuff = null;
        }
        finally
        {
            Marshal.FreeHGlobal(pBuff);
        }
        return Messagedata;
    }

    /// <summary>
    /// Decrypts a received packet and returns its text decoded as UTF-8, using the length the
    /// native call writes back into datalen.
    /// </summary>
    public string DataEncryptParseRecvData(byte[] message_data, int MessageSize)
    {
        // The bytes are turned into a string with Utils.QuasarenEncoding so they can be passed to
        // the native parser.
        var data = Utils.QuasarenEncoding.GetString(message_data);
        uint datalen = (uint)message_data.Length;
        var decryptMessageData = "";
        String outbuff = new('0', (int)datalen);
        // Output buffer of datalen UTF-16 characters, which is about twice the input size in
        // bytes.
        IntPtr pBuff = Marshal.StringToHGlobalUni(outbuff);

        try
        {
            var temp = data.Substring(Marshal.SizeOf(typeof(ECMS_PACKCMD)), data.Length - Marshal.SizeOf(typeof(ECMS_PACKCMD)));
            // The whole packet, header included, goes to the native parser, and pBuff and datalen
            // may both be updated by reference.
            Data_Encrypt_ParseRecvData(m_handle, data, (uint)data.Length, ref pBuff, ref datalen);
            decryptMessageData = Utils.PtrToStringUtf8(pBuff, (int)datalen);
        }
        finally
        {
            Marshal.FreeHGlobal(pBuff);
        }

        return decryptMessageData;
    }

    /// <summary>
    /// Lets the native library fill or adjust conf in place, then returns the value it left there.
    /// </summary>
    public API_CONFIG_INFO DataEncryptSendURL(ref API_CONFIG_INFO conf)
    {
        Data_Encrypt_SendURL(m_handle, ref conf);

        return conf;
    }

}
