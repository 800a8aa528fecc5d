namespace Quasaren.Common.Enums.Root
{
    /// <summary>
    /// State of the console's login.
    /// </summary>
    public enum UserLoginStatus
    {
        NoLogStatus = 0,
        UserIsLogregIn = 1,
        UserLogedOff = 2
    }
}
