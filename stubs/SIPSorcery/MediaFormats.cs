// Stand-in for SIPSorceryMedia.Abstractions: the audio and video formats a track sends (codec, RTP payload
// type, clock rate).
namespace SIPSorceryMedia.Abstractions
{
    /// <summary>
    /// The codec enums list only H.264, H.265, PCMU and PCMA besides Unknown, fewer than
    /// SIPSorceryMedia.Abstractions, which also has codecs such as VP8 and Opus.
    /// </summary>
    public enum VideoCodecsEnum
    {
        Unknown,
        H264,
        H265,
    }

    public enum AudioCodecsEnum
    {
        Unknown,
        PCMU,
        PCMA,
    }

    public struct VideoFormat
    {
        public static readonly VideoFormat Empty = new VideoFormat(VideoCodecsEnum.Unknown, -1);

        public VideoCodecsEnum Codec { get; }
        public int FormatID { get; }
        public int ClockRate { get; }
        /// <summary>
        /// The format's fmtp parameters, e.g. "packetization-mode=1".
        /// </summary>
        public string Parameters { get; set; }
        public string FormatName => Codec.ToString();

        public VideoFormat(VideoCodecsEnum codec, int formatID, int clockRate = 90000, string parameters = null)
        {
            Codec = codec;
            FormatID = formatID;
            ClockRate = clockRate;
            Parameters = parameters;
        }

        public bool IsEmpty() => Codec == VideoCodecsEnum.Unknown;
    }

    public struct AudioFormat
    {
        public static readonly AudioFormat Empty = new AudioFormat(AudioCodecsEnum.Unknown, -1, 0, 0);

        public AudioCodecsEnum Codec { get; }
        public int FormatID { get; }
        public int ClockRate { get; }
        public int ChannelCount { get; }
        public string FormatName => Codec.ToString();

        public AudioFormat(AudioCodecsEnum codec, int formatID, int clockRate, int channelCount)
        {
            Codec = codec;
            FormatID = formatID;
            ClockRate = clockRate;
            ChannelCount = channelCount;
        }

        public bool IsEmpty() => Codec == AudioCodecsEnum.Unknown;
    }
}
