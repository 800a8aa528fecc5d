using Quasaren.Common.Crypt;

namespace Quasaren.Common.Base.Accounts
{
    /// <summary>
    /// A user name with its crypted password, as a login attempt gives them. encode true means the
    /// password is typed text and is crypted here.
    /// </summary>
    public class Login
    {
        public string UserName { get; }

        public string Password { get; }

        public Login(string userName, string password, bool encode)
        {
            UserName = userName;
            Password = encode ? N_MD5.EncodePassword(password) : password;
        }
    }
}
