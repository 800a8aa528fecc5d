/*
 * Tests the account store against a temporary data folder. It checks the default root account,
 * group rights that must survive a save and reload, and the rights rules for administrator and
 * ordinary groups.
 */
using System.Linq;
using Quasaren.AccountManager;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Crypt;
using Quasaren.Common.Enums;
using Xunit;

namespace Quasaren.Tests.Library
{
    [Collection("Library data folder")]
    public class AccountsTests
    {
        [Fact]
        public void DefaultRootIsCreatedOnceAndLogsInWithMd5()
        {
            using (new DataFolder())
            {
                // Two managers are opened one after the other. Finding a single user in the second
                // shows that the first manager's root was read back rather than created again.
                UserManager first = new UserManager();
                first.OpenInit(null);
                UserManager second = new UserManager();
                second.OpenInit(null);

                Assert.Single(second.GetAllUsers());
                User root = second.GetUserByName("root");
                // The stored password is compared with the N_MD5 encoding of the password.
                Assert.Equal(N_MD5.EncodePassword("pass"), root.Password.Passwd);
                Assert.True(root.IsAdmin);
                // Login compares encoded passwords: a change in letter case or an empty user name
                // must be refused.
                Assert.True(second.CheckUserLogin("root", N_MD5.EncodePassword("pass")));
                Assert.False(second.CheckUserLogin("root", N_MD5.EncodePassword("Pass")));
                Assert.False(second.CheckUserLogin("", N_MD5.EncodePassword("pass")));
                Assert.Null(second.GetUser(new Login("root", "wrong", true)));
            }
        }

        [Fact]
        public void NewUserAndGroupRightsSurviveReload()
        {
            using (new DataFolder())
            {
                UserManager um = new UserManager();
                um.Load();
                Group operators = new Group { Name = "Operators" };
                operators.Video1 = true;
                operators.AuthorizedObjects.Add(42);
                um.AddGroup(operators);
                // The user is only constructed with the group. Save is expected to store it there,
                // because it is found by name after the reload.
                new User(operators, "op").Password.SetPassword("secret", true);
                Assert.True(um.Save());

                UserManager again = new UserManager();
                again.Load();
                User op = again.GetUserByName("op");
                Assert.Equal("Operators", op.OwnerGroup.Name);
                Assert.False(op.IsAdmin);
                Assert.True(op.OwnerGroup.Video1);
                Assert.False(op.OwnerGroup.Video2);
                // Two groups after the reload: Operators plus one group already present after
                // Load.
                Assert.Equal(2, again.AllGroups.Count);
            }
        }

        [Fact]
        public void AdministratorsHaveEveryRightOthersOnlyListedObjects()
        {
            // Group rights are checked in memory here; no data folder is used.
            Group admins = new Group("admin", 1, false) { GroupType = GroupType.Administrator };
            Group users = new Group("users", 2, false);
            var camera = new Quasaren.Common.Base.QuasarenObject();
            users.AuthorizedObjects.Add(camera.QuasarenId);
            var other = new Quasaren.Common.Base.QuasarenObject();

            // The administrator group gets export, any object and full PTZ access, even on an
            // object it never listed.
            Assert.True(admins.ExportActive && admins.IsAuthorizedObject(other) && admins.PTZ_FullAccessPermision(other.QuasarenId));
            Assert.False(users.ExportActive);
            Assert.True(users.IsAuthorizedObject(camera));
            Assert.False(users.IsAuthorizedObject(other));
            // A null object is refused rather than throwing.
            Assert.False(users.IsAuthorizedObject(null));
            // A camera entry at View level grants PTZ access but not full access.
            users.PTZ.Cameras.Add(new CameraRights.CameraLevel { CameraId = camera.QuasarenId, Level = PtzAccessLevel.View });
            Assert.True(users.PTZ.Access(camera.QuasarenId));
            Assert.False(users.PTZ_FullAccessPermision(camera.QuasarenId));
        }
    }
}
