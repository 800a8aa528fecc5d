using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Enums;

namespace Quasaren.Common.Interfaces.Devices
{
    /// <summary>
    /// One stream of a device.
    /// </summary>
    public interface ICameraStream : IQuasarenObject
    {
        IDeviceVideo Device { get; }

        bool Visible { get; set; }

        StreamDescribe StreamInfo { get; }

        /// <summary>Frame statistics of the stream (a StreamStats).</summary>
        IStreamStats Stats { get; }

        /// <summary>The last key frame as an image file (the encoded access unit when no decoder is at hand).</summary>
        byte[] GetImageBytes(ImageSize size);
    }

    public interface IStreamStats
    {
        int FramesCount { get; }

        double VideoFPSAverage { get; }
    }

    /// <summary>
    /// A camera: a main stream, an optional smaller (division) stream and its recording.
    /// </summary>
    public interface ICamera : ICameraStream
    {
        ICameraStream StreamMain { get; }

        /// <summary>The smaller preview stream, or null when the camera has none.</summary>
        ICameraStream StreamDivision { get; }

        /// <summary>This stream is the division (preview) stream of a camera.</summary>
        bool IsDivisionStream { get; }

        IRecorder Record { get; set; }

        bool HasRecords { get; }

        /// <summary>Areas of the picture hidden from the operator, or null.</summary>
        List<System.Drawing.Rectangle> MaskRectangles { get; set; }
    }

    /// <summary>
    /// A stream that gives live frames.
    /// </summary>
    public interface ILiveStream
    {
        string Name { get; }

        /// <summary>Raised for each new frame.</summary>
        event EventHandler<DataFrame> FrameReceived;

        /// <summary>Waits up to the timeout for a key frame newer than the call and returns it (or the last one).</summary>
        DataFrame LoadFreshVideoKeyFrame(int timeoutMs = 5000);
    }

    /// <summary>
    /// Recordings of a camera in a folder.
    /// </summary>
    public interface IRecorder
    {
        string RootFolder { get; set; }

        DateTime RecordFrom { get; }

        DateTime RecordTo { get; }

        bool HasRecords { get; }

        bool Open(string folder);

        void Stop();

        void Disconnect();
    }
}
