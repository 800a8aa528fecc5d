using Licensing.External.Interfaces;

namespace Quasaren.ServerUI.PointsProvider
{
    /// <summary>Counts the licence points of the root object's devices for the licensing client.</summary>
    public class DevicePointsProvider : IDevicesPointsProvider
    {
    }
}
