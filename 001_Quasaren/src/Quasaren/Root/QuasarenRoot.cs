using Quasaren.AccountManager;
using Quasaren.Common.Base;
using Quasaren.Common.Interfaces;

namespace Quasaren.Root
{
    /// <summary>
    /// The root object of a program: its users (one UserManager for the whole program), the
    /// current login and, in its other parts, its devices.
    /// </summary>
    public partial class QuasarenRoot : QuasarenObject, IInit
    {
        private static UserManager userManager;

        /// <summary>A new root reads the users anew (from the data folder in use) on first use.</summary>
        public QuasarenRoot()
        {
            userManager = null;
        }

        public QuasarenRoot(string name) : this()
        {
            Name = name;
        }

        /// <summary>The program's users and groups, read from the configuration on first use.</summary>
        internal static UserManager SharedUserManager
        {
            get
            {
                if (userManager == null)
                {
                    UserManager um = new UserManager();
                    um.OpenInit(null);
                    userManager = um;
                }
                return userManager;
            }
            set { userManager = value; }
        }

        public UserManager UserManager => SharedUserManager;

        public CurrentLogin CurrentLogin
        {
            get { return UserManager.CurrentLogin; }
            set { UserManager.CurrentLogin = value; }
        }

        /// <summary>Reads the users anew and opens the devices.</summary>
        public virtual void OpenInit(ICmd cmd)
        {
            UserManager.Load();
            OpenDevices(cmd);
        }

        /// <summary>Closes the devices and saves the users.</summary>
        public virtual void CloseInit(ICmd cmd)
        {
            CloseDevices(cmd);
            UserManager.Save();
        }

        partial void OpenDevices(ICmd cmd);

        partial void CloseDevices(ICmd cmd);

        /// <summary>When the configuration was last changed.</summary>
        public DateTime ConfigStamp { get; set; } = DateTime.Now;

        public RootStats Stats { get; } = new RootStats();

        public class RootStats
        {
            public DateTime TimeStampObjectCreated { get; set; } = DateTime.Now;
        }
    }
}
