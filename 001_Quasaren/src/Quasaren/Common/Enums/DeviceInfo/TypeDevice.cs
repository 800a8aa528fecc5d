namespace Quasaren.Common.Enums.DeviceInfo
{
    /// <summary>
    /// Broad class of a device.
    /// </summary>
    public enum TypeDevice
    {
        Unknown = 0,
        IP = 1,
        PCI = 2,
        File = 3,
        Virtual = 4
    }
}
