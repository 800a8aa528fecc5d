namespace Quasaren.Common.Interfaces.Devices.Containers
{
    /// <summary>
    /// An object that holds a devices container (the root objects).
    /// </summary>
    public interface IDevicesOwner
    {
        IDevicesContainer Devices { get; }
    }
}
