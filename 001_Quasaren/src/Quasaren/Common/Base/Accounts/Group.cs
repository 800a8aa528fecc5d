/*
 * Holds a group's users, its named rights and its per-camera PTZ and playback levels, in a form
 * XmlSerializer can write and read back. Rights live in a dictionary keyed by name, and each right
 * property reads through Right, where a group of an administrator type gets true for every right.
 * AddUser keeps each user's OwnerGroup pointing at the group whose list holds it, and on load
 * UsersForSave feeds the saved users through AddUser to restore that link. Live members the
 * serializer ignores are saved through a companion: ConfirmationGroups through
 * ConfirmationGroupIds, Layout through LayoutFile, and the rights through Rights.
 */
using System.Collections;
using System.Xml.Serialization;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;

namespace Quasaren.Common.Base.Accounts
{
    /// <summary>
    /// A user group: its users and its rights. A group of an administrator type has every right
    /// and sees every object; other groups have the rights set on them and see the objects listed
    /// in AuthorizedObjects.
    /// </summary>
    public class Group : QuasarenObject
    {
        /// <summary>
        /// Only rights that were set are keys; a missing key reads as false for a non-administrator
        /// group.
        /// </summary>
        private readonly Dictionary<string, bool> rights = new Dictionary<string, bool>();
        private readonly UserList users = new UserList();

        public Group()
        {
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one passes the given id to ReserveId.
        /// </summary>
        public Group(string name, int id, bool needsConfirmation)
        {
            Name = name;
            QuasarenId = id;
            ReserveId(id);
            NeedsConfirmation = needsConfirmation;
        }

        /// <summary>
        /// Another name for QuasarenId, ignored by the serializer.
        /// </summary>
        [XmlIgnore]
        public int ID
        {
            get { return QuasarenId; }
            set { QuasarenId = value; }
        }

        public GroupType GroupType { get; set; } = GroupType.User;

        /// <summary>
        /// Every GroupType except User counts as administrator, not only Administrators.
        /// </summary>
        [XmlIgnore]
        public bool IsAdmin => GroupType != GroupType.User;

        /// <summary>A login of this group must be confirmed by a user of ConfirmationGroups.</summary>
        public bool NeedsConfirmation { get; set; }

        /// <summary>
        /// Not saved itself; UserManager fills it from ConfirmationGroupIds on load and rebuilds
        /// the ids from it on save.
        /// </summary>
        [XmlIgnore]
        public List<Group> ConfirmationGroups { get; set; } = new List<Group>();

        /// <summary>Ids of ConfirmationGroups, as saved.</summary>
        public List<int> ConfirmationGroupIds { get; set; } = new List<int>();

        /// <summary>Ids of the devices and cameras a non-administrator group may see.</summary>
        public List<int> AuthorizedObjects { get; set; } = new List<int>();

        /// <summary>PTZ rights per camera.</summary>
        public CameraRights PTZ { get; set; } = new CameraRights();

        /// <summary>Playback rights per camera.</summary>
        public CameraRights Playback { get; set; } = new CameraRights();

        /// <summary>File of the group's dock layout, or null.</summary>
        [XmlIgnore]
        public FileInfo Layout { get; set; }

        public string LayoutFile
        {
            get { return Layout?.FullName; }
            // Null or empty text clears Layout; any other text becomes a FileInfo, whether or not
            // that file exists.
            set { Layout = string.IsNullOrEmpty(value) ? null : new FileInfo(value); }
        }

        [XmlIgnore]
        public UserList Users => users;

        [XmlArray("Users")]
        public User[] UsersForSave
        {
            // An array copied at the time of the call.
            get { return users.Cast<User>().ToArray(); }
            set
            {
                // Each saved user goes through AddUser, so its OwnerGroup, which the serializer
                // skips, points back at this group; a null array leaves the group empty.
                users.Clear();
                if (value != null)
                    foreach (User u in value)
                        AddUser(u);
            }
        }

        /// <summary>Saved rights, one entry per right set on the group.</summary>
        public RightEntry[] Rights
        {
            // One entry per dictionary key, holding the stored value rather than the administrator
            // override; an administrator group with no stored rights saves none.
            get { return rights.Select(r => new RightEntry { Name = r.Key, Value = r.Value }).ToArray(); }
            set
            {
                // Replaces all rights; when two entries share a name, the later one wins.
                rights.Clear();
                if (value != null)
                    foreach (RightEntry r in value)
                        rights[r.Name] = r.Value;
            }
        }

        private bool Right(string name)
        {
            // Example: a User group holding only {"Backup": true} gets true for Backup and false
            // for Panic, while an Administrators group gets true for both.
            return IsAdmin || (rights.TryGetValue(name, out bool v) && v);
        }

        /// <summary>
        /// Every right property below follows this pattern: the getter goes through Right and the
        /// setter stores the value under the same name. Setting false on an administrator group is
        /// therefore kept in the file, but the getter still returns true.
        /// </summary>
        public bool ExportActive { get { return Right("ExportActive"); } set { rights["ExportActive"] = value; } }

        public bool ExportRemoteActive { get { return Right("ExportRemoteActive"); } set { rights["ExportRemoteActive"] = value; } }

        public bool DevicesActive { get { return Right("DevicesActive"); } set { rights["DevicesActive"] = value; } }

        public bool Video1 { get { return Right("Video1"); } set { rights["Video1"] = value; } }

        public bool Video2 { get { return Right("Video2"); } set { rights["Video2"] = value; } }

        public bool Video3 { get { return Right("Video3"); } set { rights["Video3"] = value; } }

        public bool Video4 { get { return Right("Video4"); } set { rights["Video4"] = value; } }

        public bool Video5 { get { return Right("Video5"); } set { rights["Video5"] = value; } }

        public bool Video6 { get { return Right("Video6"); } set { rights["Video6"] = value; } }

        public bool PtzActive { get { return Right("PtzActive"); } set { rights["PtzActive"] = value; } }

        public bool PtzConfiguration { get { return Right("PtzConfiguration"); } set { rights["PtzConfiguration"] = value; } }

        public bool PlaybackActive { get { return Right("PlaybackActive"); } set { rights["PlaybackActive"] = value; } }

        public bool PlaybackRemoteActive { get { return Right("PlaybackRemoteActive"); } set { rights["PlaybackRemoteActive"] = value; } }

        public bool MapsActive { get { return Right("MapsActive"); } set { rights["MapsActive"] = value; } }

        public bool LogsActive { get { return Right("LogsActive"); } set { rights["LogsActive"] = value; } }

        public bool RemoteLogActive { get { return Right("RemoteLogActive"); } set { rights["RemoteLogActive"] = value; } }

        public bool RemoteCurrentLogActive { get { return Right("RemoteCurrentLogActive"); } set { rights["RemoteCurrentLogActive"] = value; } }

        public bool VideoOnOff { get { return Right("VideoOnOff"); } set { rights["VideoOnOff"] = value; } }

        public bool TurnOffActive { get { return Right("TurnOffActive"); } set { rights["TurnOffActive"] = value; } }

        public bool ScreenshotsViewer { get { return Right("ScreenshotsViewer"); } set { rights["ScreenshotsViewer"] = value; } }

        public bool Screenshot { get { return Right("Screenshot"); } set { rights["Screenshot"] = value; } }

        public bool RecInfo { get { return Right("RecInfo"); } set { rights["RecInfo"] = value; } }

        public bool LayoutActive { get { return Right("LayoutActive"); } set { rights["LayoutActive"] = value; } }

        public bool CanChangePassword { get { return Right("CanChangePassword"); } set { rights["CanChangePassword"] = value; } }

        public bool StreamGroupConfiguration { get { return Right("StreamGroupConfiguration"); } set { rights["StreamGroupConfiguration"] = value; } }

        public bool Pos { get { return Right("Pos"); } set { rights["Pos"] = value; } }

        public bool VideoViewsDontSave { get { return Right("VideoViewsDontSave"); } set { rights["VideoViewsDontSave"] = value; } }

        public bool AudioActive { get { return Right("AudioActive"); } set { rights["AudioActive"] = value; } }

        public bool MicActive { get { return Right("MicActive"); } set { rights["MicActive"] = value; } }

        public bool Panic { get { return Right("Panic"); } set { rights["Panic"] = value; } }

        public bool VideoLayoutEdit { get { return Right("VideoLayoutEdit"); } set { rights["VideoLayoutEdit"] = value; } }

        public bool DeviceConnectingAndDisconnecting { get { return Right("DeviceConnectingAndDisconnecting"); } set { rights["DeviceConnectingAndDisconnecting"] = value; } }

        public bool RemoteConfiguration { get { return Right("RemoteConfiguration"); } set { rights["RemoteConfiguration"] = value; } }

        public bool RemoteConnectionsManagement { get { return Right("RemoteConnectionsManagement"); } set { rights["RemoteConnectionsManagement"] = value; } }

        public bool AuthorizationRequired { get { return Right("AuthorizationRequired"); } set { rights["AuthorizationRequired"] = value; } }

        public bool Backup { get { return Right("Backup"); } set { rights["Backup"] = value; } }

        public bool AlarmZoneCanBypass { get { return Right("AlarmZoneCanBypass"); } set { rights["AlarmZoneCanBypass"] = value; } }

        public bool AlarmPartitionCanArm { get { return Right("AlarmPartitionCanArm"); } set { rights["AlarmPartitionCanArm"] = value; } }

        public bool AlarmOutputsCanChange { get { return Right("AlarmOutputsCanChange"); } set { rights["AlarmOutputsCanChange"] = value; } }

        public bool AlarmCanReset { get { return Right("AlarmCanReset"); } set { rights["AlarmCanReset"] = value; } }

        public void AddUser(User user)
        {
            // Taking the user out of its former group first keeps it in only one group's list;
            // adding it again to the same group moves it to the end.
            user.OwnerGroup?.users.Remove(user);
            user.OwnerGroup = this;
            users.Add(user);
        }

        public void RemoveUser(User user)
        {
            users.Remove(user);
            // OwnerGroup is cleared only when it points here, so removing a user that has already
            // moved elsewhere leaves its new link alone.
            if (user.OwnerGroup == this)
                user.OwnerGroup = null;
        }

        public User GetUserByName(string name)
        {
            // Case-sensitive; the first match in list order wins.
            return users.Cast<User>().FirstOrDefault(u => u.Name == name);
        }

        /// <summary>True when the group may see the object (a device, camera or other product object).</summary>
        public bool IsAuthorizedObject(object obj)
        {
            // Anything that is not an IQuasarenObject is refused, for administrator groups too.
            if (!(obj is IQuasarenObject qo))
                return false;
            return IsAdmin || AuthorizedObjects.Contains(qo.QuasarenId);
        }

        /// <summary>True when the group may steer and configure the PTZ of the camera.</summary>
        public bool PTZ_FullAccessPermision(int cameraId)
        {
            // With the defaults (DefaultLevel Full and no camera entries), every camera gives full
            // access.
            return IsAdmin || PTZ.Level(cameraId) == PtzAccessLevel.Full;
        }

        public override string ToString()
        {
            return Name;
        }

        public class RightEntry
        {
            [XmlAttribute]
            public string Name { get; set; }

            [XmlAttribute]
            public bool Value { get; set; }
        }
    }

    /// <summary>Users of a group; an ArrayList whose items are typed.</summary>
    public class UserList : ArrayList
    {
        /// <summary>
        /// The cast throws InvalidCastException if something other than a User was stored through
        /// the untyped ArrayList members.
        /// </summary>
        public new User this[int index]
        {
            get { return (User)base[index]; }
            set { base[index] = value; }
        }
    }

    /// <summary>Groups of the user manager; an ArrayList whose items are typed.</summary>
    public class GroupList : ArrayList
    {
        public new Group this[int index]
        {
            get { return (Group)base[index]; }
            set { base[index] = value; }
        }
    }

    public enum PtzAccessLevel
    {
        None = 0,
        View = 1,
        Full = 2
    }

    /// <summary>
    /// Rights of a group per camera (PTZ, playback); a camera not listed has DefaultLevel.
    /// </summary>
    public class CameraRights
    {
        /// <summary>
        /// Cameras with no entry get Full unless this is changed.
        /// </summary>
        public PtzAccessLevel DefaultLevel { get; set; } = PtzAccessLevel.Full;

        public List<CameraLevel> Cameras { get; set; } = new List<CameraLevel>();

        public PtzAccessLevel Level(int cameraId)
        {
            // When a camera is listed twice, its first entry wins.
            CameraLevel c = Cameras.FirstOrDefault(x => x.CameraId == cameraId);
            return c != null ? c.Level : DefaultLevel;
        }

        /// <summary>True when the group may use the camera at all.</summary>
        public bool Access(int cameraId)
        {
            // View and Full both grant access; only None refuses it.
            return Level(cameraId) != PtzAccessLevel.None;
        }

        public class CameraLevel
        {
            [XmlAttribute]
            public int CameraId { get; set; }

            [XmlAttribute]
            public PtzAccessLevel Level { get; set; }
        }
    }
}
