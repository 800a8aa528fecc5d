/*
 * Runs FormPlayer over one PlayerDevice, calls its private load and clean handlers by reflection,
 * then reads the channels the device holds and the navigator's start. RunningPlayer sets the
 * static root object and an administrator login before the form is built, and Dispose clears the
 * root again. PlayerData writes the recordings into a DataFolder, and unpacked PAK files land
 * under TMP in Paths.AppDataDirectory, which Clean must remove.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Quasaren.Common.Base.Accounts;
using Quasaren.Common.Enums;
using Quasaren.Common.Static;
using Quasaren.Devices.PlayerDev;
using Quasaren.FileSystem.NPlayer_GUI;
using Quasaren.QuasarenPlayer;
using Quasaren.QuasarenPlayer.Exceptions;
using Quasaren.Tests.Library;
using Xunit;

namespace Quasaren.Tests.Player
{
    /// <summary>
    /// The player's jobs through FormPlayer, started as Program.Main starts it: built-in admin
    /// login and the playback device as device 0.
    /// </summary>
    [Collection("Library data folder")]
    public class PlayerJobsTests
    {
        /// <summary>
        /// These two times are one hour apart; tests pass them out of order to check that the
        /// earliest start wins.
        /// </summary>
        private static readonly DateTime Early = new DateTime(2026, 3, 4, 8, 0, 0);
        private static readonly DateTime Late = new DateTime(2026, 3, 4, 9, 0, 0);

        internal sealed class RunningPlayer : IDisposable
        {
            public readonly FormPlayer Form;
            public readonly PlayerDevice Device = new PlayerDevice();

            public RunningPlayer()
            {
                Common.Root.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot("NMSplayer");
                Quasaren.QuasarenPlayer.Root.RootObj.CurrentLogin = new Quasaren.AccountManager.CurrentLogin(new User(new Group("admin", 1, false), "admin"));
                Quasaren.QuasarenPlayer.Root.RootObj.CurrentLogin.User.OwnerGroup.GroupType = GroupType.Administrator;
                Common.Root.BaseQuasarenRoot.Devices.Add(Device, -1, true);
                Form = new FormPlayer();
                Form.Show();
                Application.DoEvents();
            }

            /// <summary>
            /// Reflection wraps any exception the handler throws in TargetInvocationException;
            /// rethrowing the inner one lets Assert.Throws see the real type, such as
            /// PAKFileHeaderException.
            /// </summary>
            public void Call(string method, params object[] args)
            {
                try
                {
                    typeof(FormPlayer).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
            }

            /// <summary>
            /// Reads the start stamp of the player window registered in Common.Root.Windows.
            /// </summary>
            public DateTime NavigatorStart => ((NPlayer_GUI)Common.Root.Windows.PlayerForm).StartStamp;

            public void Dispose()
            {
                // The form is closed and disposed before the static root is cleared.
                Form.Close();
                Form.Dispose();
                Common.Root.BaseQuasarenRoot = null;
            }
        }

        [Fact]
        public void AFolderWithAnIndexBecomesOneChannelStartingAtItsFirstRecording()
        {
            using var data = new DataFolder();
            // Chunks are written Late first, yet the channel must start at Early.
            string folder = PlayerData.RecordingFolder(Path.Combine(data.Path, "cam"), Late, Early);
            using var player = new RunningPlayer();

            player.Call("LoadFolder", folder);

            var channel = Assert.IsType<PlayerChannel>(player.Device.Cameras.Single());
            // A folder gets the name Camera 1, not the folder's own name.
            Assert.Equal(("Camera 1", folder), (channel.Name, channel.Record.RootFolder));
            Assert.Equal(Early, player.NavigatorStart);
        }

        [Fact]
        public void APakGivesOneChannelPerCameraOfItsList()
        {
            using var data = new DataFolder();
            Directory.CreateDirectory(data.Path);
            string pak = Path.Combine(data.Path, "export.PAK");
            var files = PlayerData.PakCamera("cam1", Late).Concat(PlayerData.PakCamera("cam2", Early)).ToList();
            // The camera list names the two folders Gate and Hall, so the channels take those
            // names instead of cam1 and cam2.
            files.Add(new KeyValuePair<string, byte[]>("cameraList.nconfig", Encoding.UTF8.GetBytes(@"{""Channels"":[{""Name"":""Gate"",""Folder"":""C:\\rec\\cam1""},{""Name"":""Hall"",""Folder"":""C:\\rec\\cam2""}]}")));
            PlayerData.Pak(pak, files);
            using var player = new RunningPlayer();

            player.Call("LoadPak", pak);

            Assert.Equal(new[] { "Gate", "Hall" }, player.Device.Cameras.Select(c => c.Name));
            Assert.All(player.Device.Cameras, c => Assert.IsType<PlayerChannelPAK>(c));
            // cam2 starts at Early and cam1 at Late, so the navigator starts at the earlier of the
            // two channels.
            Assert.Equal(Early, player.NavigatorStart);
            // The archive paths are unpacked under TMP, in a folder named after C:\rec\cam2, here
            // C_#rec#cam2.
            Assert.True(File.Exists(Path.Combine(Paths.AppDataDirectory, "TMP", "C_#rec#cam2", "index", "rec.nbase")));
            Assert.True(File.Exists(Path.Combine(Paths.AppDataDirectory, "TMP", "C_#rec#cam2", "rec3.fdb")));
        }

        [Fact]
        public void APakWithABadHeaderIsRefusedWithoutChannels()
        {
            using var data = new DataFolder();
            Directory.CreateDirectory(data.Path);
            string pak = Path.Combine(data.Path, "bad.PAK");
            // The files are the same, but the mark is ZPAK instead of QPAK.
            PlayerData.Pak(pak, PlayerData.PakCamera("cam1", Early), "ZPAK");
            using var player = new RunningPlayer();

            Assert.Throws<PAKFileHeaderException>(() => player.Call("LoadPak", pak));
            // The refused archive leaves the device without channels.
            Assert.Empty(player.Device.Cameras);
        }

        [Fact]
        public void CleanUnloadsEveryChannelAndTheUnpackedFiles()
        {
            using var data = new DataFolder();
            Directory.CreateDirectory(data.Path);
            string pak = Path.Combine(data.Path, "export.PAK");
            PlayerData.Pak(pak, PlayerData.PakCamera("cam1", Early));
            using var player = new RunningPlayer();
            player.Call("LoadPak", pak);
            // One PAK channel and one folder channel are loaded together, so Clean has to drop
            // both kinds.
            player.Call("LoadFolder", PlayerData.RecordingFolder(Path.Combine(data.Path, "cam"), Early));
            Assert.Equal(2, player.Device.Cameras.Count);

            player.Call("Clean");

            Assert.Empty(player.Device.Cameras);
            Assert.False(Directory.Exists(Path.Combine(Paths.AppDataDirectory, "TMP")));
        }

        [Fact]
        public void CleanRunsToTheEndAfterThePlaybackDeviceIsRemoved()
        {
            using var data = new DataFolder();
            using var player = new RunningPlayer();
            Directory.CreateDirectory(Path.Combine(Paths.AppDataDirectory, "TMP"));
            // Removing the device first checks that Clean still reaches the TMP removal without
            // it.
            Common.Root.BaseQuasarenRoot.Devices.Remove(player.Device);

            player.Call("Clean");

            Assert.False(Directory.Exists(Path.Combine(Paths.AppDataDirectory, "TMP")));
        }
    }
}
