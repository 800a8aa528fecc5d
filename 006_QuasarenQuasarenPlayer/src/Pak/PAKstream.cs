using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Quasaren.QuasarenPlayer.Exceptions;

namespace Quasaren.QuasarenPlayer
{
    /// <summary>
    /// An exported recordings archive (.PAK). Layout, all numbers little-endian:
    /// header "QPAK", version (int32, 1), file count (int32); then per file its path (int32 byte
    /// length + UTF-8, Windows path with '\'), data offset (int64, from the start of the file)
    /// and size (int64); then the files' data. Each camera folder holds its index files under
    /// "index\*.nbase" and its chunk files; "cameraList.nconfig" (the camera list, JSON) is the
    /// last file when present.
    /// </summary>
    public class PAKstream : FileStream
    {
        public const string Mark = "QPAK";
        public const int FormatVersion = 1;

        /// <summary>Files of the archive, read by GetPAKDetails.</summary>
        public List<PAKFileEntry> fileList;

        public PAKstream(string path, FileMode mode, FileAccess access) : base(path, mode, access)
        {
        }

        /// <summary>Reads the header and the file list; a file that is no PAK throws PAKFileHeaderException.</summary>
        public void GetPAKDetails()
        {
            Seek(0, SeekOrigin.Begin);
            BinaryReader reader = new BinaryReader(this, Encoding.UTF8);
            try
            {
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != Mark)
                    throw new PAKFileHeaderException("No PAK mark.");
                int version = reader.ReadInt32();
                if (version != FormatVersion)
                    throw new PAKFileHeaderException("Unknown PAK version " + version + ".");
                int count = reader.ReadInt32();
                if (count < 0)
                    throw new PAKFileHeaderException("Bad file count.");
                List<PAKFileEntry> list = new List<PAKFileEntry>();
                for (int i = 0; i < count; i++)
                {
                    int length = reader.ReadInt32();
                    if (length <= 0 || length > Length)
                        throw new PAKFileHeaderException("Bad file name length.");
                    PAKFileEntry entry = new PAKFileEntry { path = Encoding.UTF8.GetString(reader.ReadBytes(length)), offset = reader.ReadInt64(), size = reader.ReadInt64() };
                    if (entry.offset < 0 || entry.size < 0 || entry.offset + entry.size > Length)
                        throw new PAKFileHeaderException("File " + entry.path + " lies outside the archive.");
                    list.Add(entry);
                }
                fileList = list;
            }
            catch (EndOfStreamException)
            {
                throw new PAKFileHeaderException("The header is cut short.");
            }
        }

        /// <summary>Reads a file of the archive into memory (positioned at its start).</summary>
        public void GetFile(PAKFileEntry entry, out MemoryStream memoryStream)
        {
            memoryStream = new MemoryStream();
            CopyFile(entry, memoryStream);
            memoryStream.Position = 0;
        }

        /// <summary>Writes a file of the archive to the target path.</summary>
        public void GetFile(PAKFileEntry entry, string target)
        {
            using (FileStream output = File.Create(target))
                CopyFile(entry, output);
        }

        private void CopyFile(PAKFileEntry entry, Stream output)
        {
            Seek(entry.offset, SeekOrigin.Begin);
            byte[] buffer = new byte[81920];
            long left = entry.size;
            while (left > 0)
            {
                int read = Read(buffer, 0, (int)Math.Min(buffer.Length, left));
                if (read <= 0)
                    throw new EndOfStreamException("File " + entry.path + " is cut short.");
                output.Write(buffer, 0, read);
                left -= read;
            }
        }

        public void ClosePAK()
        {
            Close();
        }

        /// <summary>
        /// The camera list for an archive without "cameraList.nconfig": one camera per folder
        /// that holds index files ("folder\index\*.nbase"), named after the folder.
        /// </summary>
        public CameraPAKList RestoreCameraListFromFiles()
        {
            CameraPAKList list = new CameraPAKList();
            string suffix = @"\index";
            foreach (PAKFileEntry entry in fileList ?? new List<PAKFileEntry>())
            {
                if (!entry.path.EndsWith(".nbase", StringComparison.OrdinalIgnoreCase))
                    continue;
                int slash = entry.path.LastIndexOf('\\');
                string dir = slash < 0 ? "" : entry.path.Substring(0, slash);
                if (!dir.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                    continue;
                string folder = dir.Substring(0, dir.Length - suffix.Length);
                if (list.Channels.Any(c => c.Folder == folder))
                    continue;
                list.Channels.Add(new CameraPAK { Name = folder.Substring(folder.LastIndexOf('\\') + 1), Folder = folder });
            }
            return list;
        }
    }

    /// <summary>
    /// A file of a PAK archive.
    /// </summary>
    public class PAKFileEntry
    {
        public string path;
        public long offset;
        public long size;
    }
}
