using System.Security.Cryptography;
using System.Text;

namespace Quasaren.Common.Crypt
{
    /// <summary>
    /// MD5 of passwords, as the user store keeps them: lower-case hex of the UTF-8 bytes.
    /// </summary>
    public static class N_MD5
    {
        public static string EncodePassword(string password)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
