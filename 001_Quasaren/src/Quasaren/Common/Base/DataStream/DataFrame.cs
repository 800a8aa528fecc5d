using Quasaren.Common.Enums;

namespace Quasaren.Common.Base.DataStream
{
    /// <summary>
    /// One frame of a stream: a video access unit (H.264/H.265 Annex-B, key frame when
    /// IsFullFrame) or an audio block, with its time.
    /// </summary>
    public class DataFrame
    {
        public byte[] data;

        public DateTime Timestamp { get; set; }

        public bool IsVideoFrame => VideoHeader != null;

        public bool IsAudioFrame => AudioHeader != null;

        /// <summary>A video key frame (decodable on its own).</summary>
        public bool IsFullFrame { get; set; }

        public VideoHeader VideoHeader { get; set; }

        public AudioHeader AudioHeader { get; set; }

        public static DataFrame Video(byte[] data, VideoCodecType codec, bool keyFrame, DateTime time)
        {
            return new DataFrame { data = data, IsFullFrame = keyFrame, Timestamp = time, VideoHeader = new VideoHeader { Codec = codec } };
        }
    }

    public class VideoHeader
    {
        public VideoCodecType Codec { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }
    }

    public class AudioHeader
    {
        public AudioCodecType Codec { get; set; }

        public int SamplingFrequency { get; set; }

        public int Bits { get; set; } = 16;
    }

    /// <summary>
    /// What a stream carries: its codecs and formats.
    /// </summary>
    public class StreamDescribe
    {
        public VideoCodecType VideoCodec { get; set; }

        public AudioCodecType AudioCodec { get; set; }

        public int VideoWidth { get; set; }

        public int VideoHeight { get; set; }

        public int AudioSampling { get; set; }

        public int AudioBits { get; set; }
    }

    /// <summary>
    /// The "no codec" value, comparable with VideoCodecType and AudioCodecType alike.
    /// </summary>
    public static class MediaCodecCapabilties
    {
        public const int None = 0;
    }
}
