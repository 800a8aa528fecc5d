namespace Quasaren.Net.NvRTP.Rtp
{
    /// <summary>
    /// A stream the RTP/RTSP and web servers may publish.
    /// </summary>
    public interface IRtpMediaSource
    {
        /// <summary>The stream is published.</summary>
        bool Enable { get; set; }

        /// <summary>Its audio is published too.</summary>
        bool RTSPAudioStreamEnable { get; set; }
    }
}
