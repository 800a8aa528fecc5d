using Quasaren.Common.Enums;

namespace Quasaren.Common.Interfaces.Devices
{
    /// <summary>
    /// A device: a camera, recorder, card, file reader or player with its channels.
    /// </summary>
    public interface IDevice : IQuasarenObject
    {
        DeviceType Type { get; }

        bool Visible { get; set; }

        /// <summary>The channels (streams) of the device, in order.</summary>
        List<ICameraStream> Channels { get; }

        /// <summary>When the device's configuration was last changed.</summary>
        DateTime ConfigStamp { get; set; }

        bool IsConnected { get; }

        ReturnCode Connect();

        ReturnCode Disconnect();
    }

    /// <summary>
    /// A device with video cameras.
    /// </summary>
    public interface IDeviceVideo : IDevice
    {
        List<ICamera> Cameras { get; }

        /// <summary>Starts the streams of every enabled camera.</summary>
        void RunAllCameras();

        void StopAllCameras();
    }

    /// <summary>
    /// A virtual device that stands for another QUASAREN server; it takes its client form in a
    /// client-mode console and its server form otherwise.
    /// </summary>
    public interface IQuasarenDevice : IDevice
    {
        IDevice ConvertToClient();

        IDevice ConvertToServer();
    }
}
