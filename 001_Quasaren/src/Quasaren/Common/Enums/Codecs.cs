namespace Quasaren.Common.Enums
{
    /// <summary>Codec of a video stream; none while not known yet.</summary>
    public enum VideoCodecType
    {
        none = 0,
        None = none,
        H264 = 1,
        H265 = 2,
        MJPEG = 3
    }

    /// <summary>Codec of an audio stream; None and none name the missing audio.</summary>
    public enum AudioCodecType
    {
        None = 0,
        none = None,
        G711_ALAW = 1,
        G711a = G711_ALAW,
        G711_ULAW = 2,
        G711u = G711_ULAW,
        AAC = 3
    }

    /// <summary>Size of an image taken from a stream.</summary>
    public enum ImageSize
    {
        FullScale = 0,
        HalfScale = 1,
        QuarterScale = 2
    }
}
