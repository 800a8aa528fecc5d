using System.Collections.Generic;
using System.IO;
using System.Linq;
using Quasaren.Common.Devices;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices.PlayerDev;
using Quasaren.FileSystem.Player;
using Quasaren.FileSystem.Recorder;

namespace Quasaren.QuasarenPlayer
{
    /// <summary>
    /// A camera of a PAK archive. Its index is unpacked into TMP (Record.Dbm); its chunk files stay
    /// in the archive under its recording folder and are unpacked beside the index when it is
    /// first played.
    /// </summary>
    public class PlayerChannelPAK : PlayerChannel, IPlaybackStream
    {
        private RecordPlayer player;
        private Recorder unpacked;

        public PlayerChannelPAK(IDeviceVideo device, int id, string pakFile, string folder) : base(device, id)
        {
            PakFile = pakFile;
            Folder = folder;
        }

        /// <summary>The archive the recordings are in.</summary>
        public string PakFile { get; }

        /// <summary>The camera's recording folder inside the archive.</summary>
        public string Folder { get; }

        IPlayer IPlaybackStream.Player => player ?? (player = new RecordPlayer(Unpacked, PushFrame));

        void IPlaybackStream.Release()
        {
            player?.Stop();
        }

        /// <summary>The recordings with their chunks taken out of the archive (once).</summary>
        private Recorder Unpacked()
        {
            if (unpacked != null)
                return unpacked;
            string target = ((Recorder)Record).Dbm.RootFolder;
            using (PAKstream pak = new PAKstream(PakFile, FileMode.Open, FileAccess.Read))
            {
                pak.GetPAKDetails();
                foreach (RecordSegment segment in Recorder.ReadIndex(target) ?? new List<RecordSegment>())
                {
                    PAKFileEntry entry = pak.fileList.FirstOrDefault(e => e.path == Folder + "\\" + segment.FileName);
                    string file = Path.Combine(target, Path.GetFileName(segment.FileName));
                    if (entry != null && !File.Exists(file))
                        pak.GetFile(entry, file);
                }
            }
            unpacked = new Recorder();
            unpacked.Open(target);
            return unpacked;
        }
    }
}
