namespace Quasaren.Common.Enums
{
    /// <summary>
    /// Result of a device or program operation. The names the files use for one outcome are
    /// aliases of one value (Ok/OK/Success, Error/GeneralError/Invalid,
    /// DeviceNotResponding/ImpossibleToDetectDevice, ETimeOut/PingTimeout).
    /// </summary>
    public enum ReturnCode
    {
        Ok = 0,
        OK = Ok,
        Success = Ok,

        Error = 1,
        GeneralError = Error,
        Invalid = Error,

        DeviceNotResponding = 2,
        ImpossibleToDetectDevice = DeviceNotResponding,

        ETimeOut = 3,
        PingTimeout = ETimeOut,

        NotSupported = 4
    }
}
