namespace Quasaren.FileSystem.Recorder
{
    /// <summary>
    /// The index of a recording folder: its "index" subfolder holds "*.nbase" files with one line
    /// per chunk (RecordSegment). It may lie apart from the chunks (an archive's index unpacked
    /// into TMP while its chunks stay in the archive).
    /// </summary>
    public class RecordDbm
    {
        public const string IndexFolderName = "index";
        public const string IndexFile = "rec.nbase";

        public string RootFolder { get; set; }

        public bool IsOpen { get; private set; }

        /// <summary>Chunks of the index, oldest first.</summary>
        public List<RecordSegment> Segments { get; private set; } = new List<RecordSegment>();

        /// <summary>Reads the index of RootFolder; false when the folder has no index subfolder.</summary>
        public bool Open()
        {
            Segments = Read(RootFolder);
            IsOpen = Directory.Exists(Path.Combine(RootFolder, IndexFolderName));
            return IsOpen;
        }

        /// <summary>Start of the first chunk of the folder's index that lies between the times; DateTime.MaxValue when none.</summary>
        public DateTime GetDateOfRecordingBegin(string folder, DateTime from, DateTime to)
        {
            List<RecordSegment> list = Read(folder).Where(s => s.End > from && s.Start < to).ToList();
            return list.Count > 0 ? list[0].Start : DateTime.MaxValue;
        }

        /// <summary>Adds a chunk to the index of the folder.</summary>
        public static void Append(string folder, RecordSegment segment)
        {
            string index = Path.Combine(folder, IndexFolderName);
            Directory.CreateDirectory(index);
            File.AppendAllText(Path.Combine(index, IndexFile), segment.ToLine() + Environment.NewLine);
        }

        private static List<RecordSegment> Read(string folder)
        {
            List<RecordSegment> list = new List<RecordSegment>();
            string index = Path.Combine(folder ?? "", IndexFolderName);
            if (Directory.Exists(index))
                foreach (string file in Directory.GetFiles(index, "*.nbase"))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        RecordSegment s = RecordSegment.Parse(line);
                        if (s != null)
                            list.Add(s);
                    }
            list.Sort((a, b) => a.Start.CompareTo(b.Start));
            return list;
        }
    }
}
