using Seldelor.Utilities.Logger;

namespace Quasaren.Common.Devices.CameraApi
{
    /// <summary>The log the camera connections write to (the video channel of the program's log).</summary>
    public class CameraApiLogger
    {
        public static CameraApiLogger Instance { get; } = new CameraApiLogger();

        public ILogger Logger { get; private set; }

        public void SetLoger(ILogger logger)
        {
            Logger = logger;
        }
    }
}
