using Quasaren.AccountManager;
using Quasaren.Common.Base.Accounts;

namespace Quasaren.Common.Interfaces.Users
{
    /// <summary>
    /// The users and groups of the program and who is logged in.
    /// </summary>
    public interface IUserManager
    {
        GroupList AllGroups { get; }

        CurrentLogin CurrentLogin { get; set; }

        Group CurrentGroup { get; }

        User GetUser(int id);

        User GetUserByName(string name);

        bool CheckUserLogin(string userName, string cryptedPassword);

        bool Save();
    }
}
