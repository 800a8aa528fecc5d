namespace Quasaren.Common.Enums
{
    /// <summary>
    /// Kind of a user group. Admin, Administrator and Administrators are one kind under the names
    /// the files use.
    /// </summary>
    public enum GroupType
    {
        User = 0,
        Admin = 1,
        Administrator = Admin,
        Administrators = Admin,
        SrAdmin = 2
    }
}
