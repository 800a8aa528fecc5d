using Quasaren.AccountManager;

namespace Quasaren.Root
{
    /// <summary>
    /// The root object of the server console and the player.
    /// </summary>
    public partial class SQuasarenRoot : QuasarenRoot
    {
        public SQuasarenRoot()
        {
        }

        public SQuasarenRoot(string name) : base(name)
        {
        }

        /// <summary>The program's user manager (the same as UserManager of every root).</summary>
        public static UserManager USER_MANAGER => SharedUserManager;

        /// <summary>Set when the loaded configuration was merged and must be saved again.</summary>
        public bool MergeConfig { get; set; }
    }
}
