/*
 * Keeps every group, and through the groups every user, in memory behind one lock, and moves them
 * to and from the configuration storage under the name in StorageName. Load replaces AllGroups
 * with the stored groups, reserves their ids, turns each group's saved confirmation ids back into
 * group references, and adds a default administrator when no user results; Save turns the
 * references back into ids before writing. Every user lookup goes through GetAllUsers, which
 * flattens the groups into a fresh list under the lock, so callers search a snapshot. OpenInit and
 * CloseInit tie Load and Save to the IInit open and close calls.
 */
using Quasaren.Common.Base;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Users;

namespace Quasaren.AccountManager
{
    /// <summary>
    /// The users and groups of the program, kept as Users.nconfig in the configuration storage.
    /// OpenInit reads them; when there are none, a group "Administrators" with the user root and
    /// the password "pass" (stored as MD5) is created and saved.
    /// </summary>
    public class UserManager : IInit, IUserManager
    {
        public const string StorageName = "Users";
        public const string DefaultUserName = "root";
        public const string DefaultPassword = "pass";

        /// <summary>
        /// Guards AllGroups and the groups' lists while they are replaced, filled or read; the
        /// storage Load and Save calls themselves run outside it.
        /// </summary>
        private readonly object sync = new object();

        public GroupList AllGroups { get; private set; } = new GroupList();

        public CurrentLogin CurrentLogin { get; set; }

        /// <summary>Group of the logged-in user, or null.</summary>
        public Group CurrentGroup => CurrentLogin?.User?.OwnerGroup;

        public void OpenInit(ICmd cmd)
        {
            Load();
        }

        public void CloseInit(ICmd cmd)
        {
            // The bool returned by Save is not passed on from here.
            Save();
        }

        /// <summary>Reads the users and groups anew; creates the default administrator when none exist.</summary>
        public void Load()
        {
            AccountsFile file = TalraRo.Configuration.Storage.Load<AccountsFile>(StorageName);
            lock (sync)
            {
                // A new list replaces the old one, so groups added before this call are dropped; a
                // missing file, or one without groups, leaves it empty.
                AllGroups = new GroupList();
                if (file?.Groups != null)
                {
                    foreach (Group g in file.Groups)
                    {
                        // The ids of all loaded groups and of their users are handed to
                        // QuasarenObject.ReserveId before any group is added or any default
                        // account is created.
                        QuasarenObject.ReserveId(g.QuasarenId);
                        foreach (User u in g.Users)
                            QuasarenObject.ReserveId(u.QuasarenId);
                        AllGroups.Add(g);
                    }
                    // Runs as a second pass because a group may name a confirmation group that
                    // comes later in the file; ids that match no loaded group are dropped by the
                    // Where.
                    foreach (Group g in file.Groups)
                        g.ConfirmationGroups = g.ConfirmationGroupIds.Select(id => file.Groups.FirstOrDefault(x => x.QuasarenId == id)).Where(x => x != null).ToList();
                }
            }
            // Runs after the lock is released, and GetAllUsers takes it again; the default account
            // is saved at once, so the next Load finds a user.
            if (GetAllUsers().Count == 0)
            {
                CreateDefaultAdministrator();
                Save();
            }
        }

        private void CreateDefaultAdministrator()
        {
            lock (sync)
            {
                // Any group whose type is not User qualifies, so when groups exist but hold no
                // users, root joins the first such group instead of a new Administrators group.
                Group admins = AllGroups.Cast<Group>().FirstOrDefault(g => g.GroupType != GroupType.User);
                if (admins == null)
                {
                    admins = new Group { Name = "Administrators", GroupType = GroupType.Administrators };
                    AllGroups.Add(admins);
                }
                // The User constructor adds root to admins through Group.AddUser, which also sets
                // its OwnerGroup.
                User root = new User(admins, DefaultUserName);
                root.Password.SetPassword(DefaultPassword, true);
            }
        }

        public bool Save()
        {
            AccountsFile file = new AccountsFile();
            lock (sync)
            {
                foreach (Group g in AllGroups)
                {
                    // ConfirmationGroups is the live value; the ids are rebuilt from it on every
                    // save, with null treated as no groups.
                    g.ConfirmationGroupIds = (g.ConfirmationGroups ?? new List<Group>()).Select(x => x.QuasarenId).ToList();
                    file.Groups.Add(g);
                }
            }
            return TalraRo.Configuration.Storage.Save(StorageName, file);
        }

        public List<User> GetAllUsers()
        {
            // A new list on each call, so callers can enumerate it while groups change.
            lock (sync)
                return AllGroups.Cast<Group>().SelectMany(g => g.Users.Cast<User>()).ToList();
        }

        public User GetUser(int id)
        {
            return GetAllUsers().FirstOrDefault(u => u.ID == id);
        }

        /// <summary>The user whose name and crypted password match the login, or null.</summary>
        public User GetUser(Login login)
        {
            if (login == null)
                return null;
            User user = GetUserByName(login.UserName);
            // The password is compared in crypted form; a Login built with encode true has already
            // crypted its password.
            return user != null && user.Password.CheckCryptedPassword(login.Password) ? user : null;
        }

        public User GetUserByName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            // Exact, case-sensitive match; when two groups hold the same name, the user in the
            // earlier group wins.
            return GetAllUsers().FirstOrDefault(u => u.Name == name);
        }

        public bool CheckLoginExists(string userName)
        {
            return GetUserByName(userName) != null;
        }

        /// <summary>True when the user exists and the crypted password is its password.</summary>
        public bool CheckUserLogin(string userName, string cryptedPassword)
        {
            // encode is false, so cryptedPassword must already be crypted.
            return GetUser(new Login(userName, cryptedPassword, false)) != null;
        }

        public Group GetGroup(int id)
        {
            lock (sync)
                return AllGroups.Cast<Group>().FirstOrDefault(g => g.QuasarenId == id);
        }

        public void AddGroup(Group group)
        {
            lock (sync)
                AllGroups.Add(group);
        }

        public class AccountsFile
        {
            public List<Group> Groups { get; set; } = new List<Group>();
        }
    }
}
