using System.Globalization;
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Base.Recorder;
using Quasaren.Common.Base.Time;
using Quasaren.Common.Devices;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices;

namespace Quasaren.FileSystem.Recorder
{
    /// <summary>
    /// Recordings of a camera in a folder: chunk files of raw Annex-B video and an "index"
    /// subfolder with one file per day (yyyyMMdd.nbase) holding a line per chunk: start and end
    /// (ticks), frame count, codec and file name. Start records the camera's live frames (a chunk
    /// begins at a key frame); Open reads a folder.
    /// </summary>
    public class Recorder : IRecorder, IRecordReader
    {
        public const string IndexFolderName = "index";

        private readonly object sync = new object();
        private readonly List<RecordSegment> segments = new List<RecordSegment>();
        private readonly CameraChannel camera;
        private FileStream chunk;
        private RecordSegment current;

        public Recorder()
        {
        }

        public Recorder(CameraChannel camera)
        {
            this.camera = camera;
        }

        public string RootFolder { get; set; }

        /// <summary>The recordings index of an extracted archive (its own folder).</summary>
        public RecordDatabase Dbm { get; } = new RecordDatabase();

        /// <summary>Length of one chunk file.</summary>
        public TimeSpan ChunkLength { get; set; } = TimeSpan.FromMinutes(1);

        public bool IsRecording => camera != null && recording;

        private bool recording;

        public List<RecordSegment> Segments
        {
            get { lock (sync) return segments.ToList(); }
        }

        public DateTime RecordFrom
        {
            get { lock (sync) return segments.Count > 0 ? segments.Min(s => s.Start) : DateTime.MaxValue; }
        }

        public DateTime RecordTo
        {
            get { lock (sync) return segments.Count > 0 ? segments.Max(s => s.End) : DateTime.MinValue; }
        }

        public bool HasRecords
        {
            get { lock (sync) return segments.Count > 0; }
        }

        /// <summary>
        /// Reads the index of the folder, or of Dbm's folder when set (an archive's index unpacked
        /// apart from its chunks, which are then not looked for); false when it has none.
        /// </summary>
        public bool Open(string folder)
        {
            RootFolder = folder;
            lock (sync)
            {
                segments.Clear();
                List<RecordSegment> read = ReadIndex(Dbm.RootFolder ?? folder);
                if (read == null)
                    return false;
                segments.AddRange(read.Where(s => Dbm.RootFolder != null || File.Exists(Path.Combine(folder, s.FileName))));
            }
            return true;
        }

        /// <summary>
        /// The chunks listed in the folder's index (the index folder's .nbase files), oldest first;
        /// null when it has no index.
        /// </summary>
        public static List<RecordSegment> ReadIndex(string folder)
        {
            string index = Path.Combine(folder ?? "", IndexFolderName);
            if (!Directory.Exists(index))
                return null;
            return Directory.GetFiles(index, "*.nbase").SelectMany(File.ReadAllLines).Select(RecordSegment.Parse)
                .Where(s => s != null).OrderBy(s => s.Start).ToList();
        }

        /// <summary>Writes the index of a folder holding the chunks (e.g. an export), as the player reads it.</summary>
        public static void WriteIndex(string folder, IEnumerable<RecordSegment> segments)
        {
            string index = Path.Combine(folder, IndexFolderName);
            Directory.CreateDirectory(index);
            foreach (var day in segments.GroupBy(s => s.Start.Date))
                File.WriteAllLines(Path.Combine(index, day.Key.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".nbase"), day.Select(s => s.ToLine()));
        }

        /// <summary>Starts recording the camera's live frames into RootFolder.</summary>
        public void Start()
        {
            if (camera == null || recording)
                return;
            Directory.CreateDirectory(RootFolder);
            recording = true;
            camera.FrameReceived += Camera_FrameReceived;
        }

        public void Stop()
        {
            if (camera != null)
                camera.FrameReceived -= Camera_FrameReceived;
            recording = false;
            lock (sync)
                CloseChunk();
        }

        public void Disconnect()
        {
            Stop();
        }

        private void Camera_FrameReceived(object sender, DataFrame frame)
        {
            if (!frame.IsVideoFrame)
                return;
            lock (sync)
            {
                if (chunk == null || frame.IsFullFrame && frame.Timestamp - current.Start >= ChunkLength)
                {
                    if (!frame.IsFullFrame)
                        return;
                    CloseChunk();
                    current = new RecordSegment
                    {
                        Start = frame.Timestamp,
                        End = frame.Timestamp,
                        Codec = frame.VideoHeader.Codec,
                        FileName = frame.Timestamp.ToString("yyyyMMdd_HHmmss_fff", CultureInfo.InvariantCulture) + (frame.VideoHeader.Codec == VideoCodecType.H265 ? ".h265" : ".h264")
                    };
                    chunk = File.Create(Path.Combine(RootFolder, current.FileName));
                }
                chunk.Write(frame.data, 0, frame.data.Length);
                current.End = frame.Timestamp;
                current.Frames++;
            }
        }

        private void CloseChunk()
        {
            if (chunk == null)
                return;
            chunk.Dispose();
            chunk = null;
            if (current.Frames > 1)
                current.End += TimeSpan.FromTicks((current.End - current.Start).Ticks / (current.Frames - 1));
            string index = Path.Combine(RootFolder, IndexFolderName);
            Directory.CreateDirectory(index);
            File.AppendAllText(Path.Combine(index, current.Start.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".nbase"), current.ToLine() + Environment.NewLine);
            segments.Add(current);
            current = null;
        }

        /// <summary>Days (midnight) with recordings.</summary>
        public List<DateTime> GetAvailableDays()
        {
            lock (sync)
            {
                var days = new SortedSet<DateTime>();
                foreach (RecordSegment s in segments)
                    for (DateTime d = s.Start.Date; d <= s.End.Date; d = d.AddDays(1))
                        days.Add(d);
                return days.ToList();
            }
        }

        /// <summary>Recorded seconds between the times, hour by hour.</summary>
        public RecRange GetRecordDetails(DateTime from, DateTime to)
        {
            RecRange range = new RecRange();
            DateTime hourStart = new DateTime(from.Year, from.Month, from.Day, from.Hour, 0, 0, from.Kind);
            List<RecordSegment> list = Segments;
            for (DateTime h = hourStart; h < to; h = h.AddHours(1))
            {
                RecHour hour = new RecHour(h);
                bool any = false;
                foreach (RecordSegment s in list.Where(x => x.Start < h.AddHours(1) && x.End > h))
                {
                    DateTime a = s.Start > h ? s.Start : h;
                    DateTime b = s.End < h.AddHours(1) ? s.End : h.AddHours(1);
                    for (DateTime t = new DateTime(a.Ticks - a.Ticks % TimeSpan.TicksPerSecond, a.Kind); t < b; t = t.AddSeconds(1))
                    {
                        if (t < from || t >= to)
                            continue;
                        hour.Minute[t.Minute].Seconds[t.Second].State |= RecordState.Recorded;
                        any = true;
                    }
                }
                if (any)
                    range.Hours.Add(hour);
            }
            return range;
        }
    }

    /// <summary>
    /// The index of a recordings folder read on its own (e.g. the folder an archive was extracted to).
    /// </summary>
    public class RecordDatabase
    {
        private List<RecordSegment> segments = new List<RecordSegment>();

        public string RootFolder { get; set; }

        /// <summary>Reads the index of RootFolder; false when it has none.</summary>
        public bool Open()
        {
            segments = Recorder.ReadIndex(RootFolder);
            bool found = segments != null;
            segments = segments ?? new List<RecordSegment>();
            return found;
        }

        /// <summary>Start of the first recording of the folder within the times, or from when there is none.</summary>
        public DateTime GetDateOfRecordingBegin(string folder, DateTime from, DateTime to)
        {
            if (folder != RootFolder)
            {
                RootFolder = folder;
                Open();
            }
            var inRange = segments.Where(s => s.End >= from && s.Start <= to).Select(s => s.Start < from ? from : s.Start).ToList();
            return inRange.Count > 0 ? inRange.Min() : from;
        }
    }

    /// <summary>
    /// One chunk file of a recording.
    /// </summary>
    public class RecordSegment
    {
        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public int Frames { get; set; }

        public VideoCodecType Codec { get; set; }

        public string FileName { get; set; }

        /// <summary>Time of one frame (the chunk's length over its frames).</summary>
        public TimeSpan FrameTime => Frames > 0 ? TimeSpan.FromTicks((End - Start).Ticks / Frames) : TimeSpan.FromMilliseconds(40);

        public string ToLine()
        {
            return string.Join(" ", Start.Ticks, End.Ticks, Frames, Codec, FileName);
        }

        public static RecordSegment Parse(string line)
        {
            string[] p = (line ?? "").Split(new[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length < 5 || !long.TryParse(p[0], out long start) || !long.TryParse(p[1], out long end) || !int.TryParse(p[2], out int frames))
                return null;
            if (!Enum.TryParse(p[3], out VideoCodecType codec))
                return null;
            return new RecordSegment { Start = new DateTime(start), End = new DateTime(end), Frames = frames, Codec = codec, FileName = p[4] };
        }
    }
}
