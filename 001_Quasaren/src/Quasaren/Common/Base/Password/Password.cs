using Quasaren.Common.Crypt;

namespace Quasaren.Common.Base.Password
{
    /// <summary>
    /// A user's password, kept only as its crypted (MD5) form in Passwd.
    /// </summary>
    public class Password
    {
        public string Passwd { get; set; }

        public Password()
        {
        }

        public Password(string password, bool encode)
        {
            SetPassword(password, encode);
        }

        public static string CryptPassword(string password)
        {
            return N_MD5.EncodePassword(password);
        }

        /// <summary>Stores the password; encode false means it is crypted already.</summary>
        public void SetPassword(string password, bool encode)
        {
            Passwd = encode ? CryptPassword(password) : password;
        }

        /// <summary>True when the typed (plain) password matches.</summary>
        public bool CheckPassword(string password)
        {
            return Passwd == CryptPassword(password);
        }

        /// <summary>True when the crypted password matches.</summary>
        public bool CheckCryptedPassword(string crypted)
        {
            return Passwd != null && string.Equals(Passwd, crypted, StringComparison.OrdinalIgnoreCase);
        }
    }
}
