using Quasaren.Common.Base.Accounts;

namespace Quasaren.AccountManager
{
    /// <summary>
    /// The user logged in to the program and when.
    /// </summary>
    public class CurrentLogin
    {
        public CurrentLogin(User user)
        {
            User = user;
            LoginTime = DateTime.Now;
        }

        public User User { get; }

        public DateTime LoginTime { get; }

        public override string ToString()
        {
            return User?.Name;
        }
    }
}
