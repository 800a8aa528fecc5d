/*
 * A saved user account whose rights come from the group that owns it. The owner link is set by
 * Group.AddUser and is not saved; it is restored when the group's saved users are read back.
 */
using System.Xml.Serialization;
using Quasaren.Common.Enums;

namespace Quasaren.Common.Base.Accounts
{
    /// <summary>
    /// A user account: name, crypted password and details; its rights are those of OwnerGroup.
    /// </summary>
    public class User : QuasarenObject
    {
        public User()
        {
        }

        public User(Group ownerGroup, string name)
        {
            Name = name;
            // AddUser sets OwnerGroup; with a null group the user stays without one.
            ownerGroup?.AddUser(this);
        }

        [XmlIgnore]
        public int ID
        {
            get { return QuasarenId; }
            set { QuasarenId = value; }
        }

        public Quasaren.Common.Base.Password.Password Password { get; set; } = new Quasaren.Common.Base.Password.Password();

        public UserDetail Detail { get; set; } = new UserDetail();

        /// <summary>The user's dock layout cannot be changed.</summary>
        public bool LockedLayout { get; set; }

        [XmlIgnore]
        public Group OwnerGroup { get; set; }

        /// <summary>
        /// Built fresh on each read from the stored crypted password, with encode false so it is
        /// not crypted a second time.
        /// </summary>
        [XmlIgnore]
        public Login Login => new Login(Name, Password.Passwd, false);

        [XmlIgnore]
        public bool IsAdmin => OwnerGroup != null && OwnerGroup.GroupType != GroupType.User;

        public override string ToString()
        {
            return Name;
        }
    }
}
