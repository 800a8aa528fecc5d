using Quasaren.Common.Enums.PTZ;

namespace Quasaren.Common.Interfaces.PTZ
{
    /// <summary>
    /// A camera that can pan, tilt and zoom.
    /// </summary>
    public interface ICameraPTZ
    {
        bool EnabledPtz { get; set; }

        bool IsFisheye { get; set; }

        bool PtzMove(int x, int y, int z, string userName);

        bool PtzStop(string userName);

        bool PtzFunction(PTZcameraFunction function, int value, string userName);
    }
}
