namespace Quasaren.Common.Enums.LogSystem
{
    /// <summary>
    /// Kind of a log entry; the number is what the log store and the web clients see.
    /// </summary>
    public enum LogType
    {
        LogApplication = 1000,
        ApplicationError = 1001,
        ApplicationOff = 1002,
        UserLogIn = 2000,
        UserLogInError = 2001,
        UserLogedOff = 2002,
        DeviceLog = 3000
    }
}
