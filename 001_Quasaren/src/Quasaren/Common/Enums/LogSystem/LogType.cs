namespace Quasaren.Common.Enums.LogSystem
{
    /// <summary>
    /// Kind of a log entry; the number is what the log store and the web clients see.
    /// </summary>
    public enum LogType
    {
        LogApplication = 1000,
        ApplicationOff = 1002,
        UserLogIn = 2000,
        UserLogInError = 2001,
        UserLogedOff = 2002
    }
}
