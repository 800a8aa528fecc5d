// Stand-in for SharpMp4's fragmented MP4 writer and its output: the init segment (ftyp, moov with one trak
// per track and mvex) and then moof/mdat fragments, as ISO/IEC 14496-12 lays them out for streaming (MSE).
using System.IO;
using static SharpMp4.IsoReaderWriter;

namespace SharpMp4
{
    public interface IMp4Output
    {
        /// <summary>
        /// The stream the init segment and the fragments are written to.
        /// </summary>
        Stream GetStream();
    }

    /// <summary>
    /// Writes everything to one stream: init segment, then fragments in order.
    /// </summary>
    public class SingleStreamOutput : IMp4Output
    {
        private readonly Stream _stream;
        public SingleStreamOutput(Stream stream)
        {
            _stream = stream;
        }
        public Stream GetStream() => _stream;
    }

    public class FragmentedMp4Builder
    {
        private class TrackState
        {
            public TrackBase Track;
            public ulong BaseMediaDecodeTime;
            public ITemporaryStorage Data;
            public readonly List<(uint Duration, uint Size, bool IsSync)> Samples = new();
            public ulong BufferedTicks;
        }

        private readonly IMp4Output _output;
        private readonly double _fragmentDuration;
        private readonly double _maxFragmentDuration;
        private readonly List<TrackState> _tracks = new List<TrackState>();
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        private bool _initWritten;
        private uint _sequenceNumber = 1;

        /// <summary>
        /// A fragment is closed at the first sync sample of the first track once it holds fragmentDuration
        /// seconds of that track, and at any sample once it holds maxFragmentDuration seconds.
        /// </summary>
        public FragmentedMp4Builder(IMp4Output output, double fragmentDuration, double maxFragmentDuration)
        {
            _output = output;
            _fragmentDuration = fragmentDuration;
            _maxFragmentDuration = Math.Max(fragmentDuration, maxFragmentDuration);
        }

        /// <summary>
        /// Tracks are numbered in the order they are added; all must be added before the first sample.
        /// </summary>
        public void AddTrack(TrackBase track)
        {
            track.TrackID = (uint)_tracks.Count + 1;
            track.Builder = this;
            _tracks.Add(new TrackState { Track = track });
        }

        /// <summary>
        /// Takes one sample of a track. Before the init segment is out, samples are dropped until the first
        /// track has a sync sample and every track knows its codec configuration.
        /// </summary>
        internal async Task ProcessSampleAsync(TrackBase track, byte[] sample, bool isSync)
        {
            await _lock.WaitAsync();
            try
            {
                var state = _tracks.First(x => x.Track == track);
                bool isFirstTrack = state == _tracks[0];
                if (!_initWritten)
                {
                    if (!isFirstTrack || !isSync) return;
                    var entries = _tracks.Select(x => x.Track.CreateSampleEntryBox(null)).ToList();
                    if (entries.Any(x => x == null)) return;
                    await WriteAsync(await BuildInitSegmentAsync(entries));
                    _initWritten = true;
                    Log.Info($"Init segment written for {_tracks.Count} track(s)");
                }
                if (isFirstTrack && state.Samples.Count > 0)
                {
                    double seconds = (double)state.BufferedTicks / track.Timescale;
                    if ((isSync && seconds >= _fragmentDuration) || seconds >= _maxFragmentDuration)
                        await WriteAsync(await BuildFragmentAsync());
                }
                state.Data ??= TemporaryStorage.Factory.Create(); // per fragment, released when it is written
                state.Data.Stream.Write(sample);
                state.Samples.Add((track.SampleDuration, (uint)sample.Length, isSync));
                state.BufferedTicks += track.SampleDuration;
            }
            finally
            {
                _lock.Release();
            }
        }

        private async Task WriteAsync(byte[] data)
        {
            var stream = _output.GetStream();
            await stream.WriteAsync(data);
            await stream.FlushAsync();
        }

        private static void Box(Stream stream, string type, Action body)
        {
            long start = stream.Position;
            WriteUInt32(stream, 0);
            WriteFourCC(stream, type);
            body();
            long end = stream.Position;
            stream.Position = start;
            WriteUInt32(stream, (uint)(end - start));
            stream.Position = end;
        }

        private static void FullBox(Stream stream, string type, byte version, uint flags, Action body)
        {
            Box(stream, type, () =>
            {
                WriteUInt32(stream, ((uint)version << 24) | flags);
                body();
            });
        }

        private static readonly uint[] UnityMatrix = { 0x10000, 0, 0, 0, 0x10000, 0, 0, 0, 0x40000000 };

        private async Task<byte[]> BuildInitSegmentAsync(List<Mp4Box> entries)
        {
            using var ms = new MemoryStream();
            // Sample entries are written apart first (BuildBoxAsync is async; the box bodies here are not).
            var entryBytes = new List<byte[]>();
            foreach (var entry in entries)
            {
                using var es = new MemoryStream();
                await Mp4Box.BuildBoxAsync(entry, es);
                entryBytes.Add(es.ToArray());
            }
            Box(ms, "ftyp", () =>
            {
                WriteFourCC(ms, "isom");
                WriteUInt32(ms, 0x200);
                foreach (var brand in new[] { "isom", "iso6", "mp41" }) WriteFourCC(ms, brand);
            });
            Box(ms, "moov", () =>
            {
                FullBox(ms, "mvhd", 0, 0, () =>
                {
                    WriteUInt32(ms, 0); // creation_time
                    WriteUInt32(ms, 0); // modification_time
                    WriteUInt32(ms, 1000); // timescale
                    WriteUInt32(ms, 0); // duration: given by the fragments
                    WriteUInt32(ms, 0x00010000); // rate 1.0
                    WriteUInt16(ms, 0x0100); // volume 1.0
                    WriteBytes(ms, new byte[10]);
                    foreach (var v in UnityMatrix) WriteUInt32(ms, v);
                    WriteBytes(ms, new byte[24]); // pre_defined
                    WriteUInt32(ms, (uint)_tracks.Count + 1); // next_track_ID
                });
                for (int i = 0; i < _tracks.Count; i++)
                    WriteTrak(ms, _tracks[i].Track, entryBytes[i]);
                Box(ms, "mvex", () =>
                {
                    foreach (var t in _tracks)
                        FullBox(ms, "trex", 0, 0, () =>
                        {
                            WriteUInt32(ms, t.Track.TrackID);
                            WriteUInt32(ms, 1); // default_sample_description_index
                            WriteUInt32(ms, 0); // default_sample_duration
                            WriteUInt32(ms, 0); // default_sample_size
                            WriteUInt32(ms, 0); // default_sample_flags
                        });
                });
            });
            return ms.ToArray();
        }

        private static void WriteTrak(Stream ms, TrackBase track, byte[] sampleEntry)
        {
            bool video = track.HandlerType == "vide";
            Box(ms, "trak", () =>
            {
                FullBox(ms, "tkhd", 0, 3, () => // enabled, in movie
                {
                    WriteUInt32(ms, 0);
                    WriteUInt32(ms, 0);
                    WriteUInt32(ms, track.TrackID);
                    WriteUInt32(ms, 0); // reserved
                    WriteUInt32(ms, 0); // duration
                    WriteBytes(ms, new byte[8]);
                    WriteUInt16(ms, 0); // layer
                    WriteUInt16(ms, 0); // alternate_group
                    WriteUInt16(ms, (ushort)(video ? 0 : 0x0100)); // volume
                    WriteUInt16(ms, 0);
                    foreach (var v in UnityMatrix) WriteUInt32(ms, v);
                    WriteUInt32(ms, (uint)track.Width << 16); // 16.16 fixed point
                    WriteUInt32(ms, (uint)track.Height << 16);
                });
                Box(ms, "mdia", () =>
                {
                    FullBox(ms, "mdhd", 0, 0, () =>
                    {
                        WriteUInt32(ms, 0);
                        WriteUInt32(ms, 0);
                        WriteUInt32(ms, track.Timescale);
                        WriteUInt32(ms, 0);
                        WriteUInt16(ms, 0x55C4); // language "und"
                        WriteUInt16(ms, 0);
                    });
                    FullBox(ms, "hdlr", 0, 0, () =>
                    {
                        WriteUInt32(ms, 0);
                        WriteFourCC(ms, track.HandlerType);
                        WriteBytes(ms, new byte[12]);
                        WriteBytes(ms, System.Text.Encoding.ASCII.GetBytes(video ? "VideoHandler\0" : "SoundHandler\0"));
                    });
                    Box(ms, "minf", () =>
                    {
                        if (video)
                            FullBox(ms, "vmhd", 0, 1, () => WriteBytes(ms, new byte[8]));
                        else
                            FullBox(ms, "smhd", 0, 0, () => WriteUInt32(ms, 0));
                        Box(ms, "dinf", () => FullBox(ms, "dref", 0, 0, () =>
                        {
                            WriteUInt32(ms, 1);
                            FullBox(ms, "url ", 0, 1, () => { }); // media in the same file
                        }));
                        Box(ms, "stbl", () =>
                        {
                            FullBox(ms, "stsd", 0, 0, () =>
                            {
                                WriteUInt32(ms, 1);
                                WriteBytes(ms, sampleEntry);
                            });
                            // samples are all in the fragments: empty tables
                            FullBox(ms, "stts", 0, 0, () => WriteUInt32(ms, 0));
                            FullBox(ms, "stsc", 0, 0, () => WriteUInt32(ms, 0));
                            FullBox(ms, "stsz", 0, 0, () => { WriteUInt32(ms, 0); WriteUInt32(ms, 0); });
                            FullBox(ms, "stco", 0, 0, () => WriteUInt32(ms, 0));
                        });
                    });
                });
            });
        }

        /// <summary>
        /// moof (mfhd, one traf per track with samples) and mdat with the tracks' data in the same order.
        /// </summary>
        private async Task<byte[]> BuildFragmentAsync()
        {
            var tracks = _tracks.Where(x => x.Samples.Count > 0).ToList();
            byte[] moof = BuildMoof(tracks, 0);
            moof = BuildMoof(tracks, (uint)moof.Length + 8); // now with the real data offsets
            using var ms = new MemoryStream();
            WriteBytes(ms, moof);
            WriteUInt32(ms, 8 + (uint)tracks.Sum(x => x.Data.Stream.Length));
            WriteFourCC(ms, "mdat");
            foreach (var t in tracks)
            {
                t.Data.Stream.Position = 0;
                await t.Data.Stream.CopyToAsync(ms);
                t.Data.Dispose();
                t.Data = null;
                t.BaseMediaDecodeTime += t.BufferedTicks;
                t.BufferedTicks = 0;
                t.Samples.Clear();
            }
            _sequenceNumber++;
            return ms.ToArray();
        }

        private byte[] BuildMoof(List<TrackState> tracks, uint firstDataOffset)
        {
            using var ms = new MemoryStream();
            Box(ms, "moof", () =>
            {
                FullBox(ms, "mfhd", 0, 0, () => WriteUInt32(ms, _sequenceNumber));
                uint dataOffset = firstDataOffset;
                foreach (var t in tracks)
                {
                    Box(ms, "traf", () =>
                    {
                        FullBox(ms, "tfhd", 0, 0x020000, () => WriteUInt32(ms, t.Track.TrackID)); // default-base-is-moof
                        FullBox(ms, "tfdt", 1, 0, () => WriteUInt64(ms, t.BaseMediaDecodeTime));
                        // data-offset, sample duration, size and flags present
                        FullBox(ms, "trun", 0, 0x000701, () =>
                        {
                            WriteUInt32(ms, (uint)t.Samples.Count);
                            WriteUInt32(ms, dataOffset);
                            foreach (var s in t.Samples)
                            {
                                WriteUInt32(ms, s.Duration);
                                WriteUInt32(ms, s.Size);
                                // sync: depends on no other sample; else depends on others and is non-sync
                                WriteUInt32(ms, s.IsSync ? 0x02000000u : 0x01010000u);
                            }
                        });
                    });
                    dataOffset += (uint)t.Data.Stream.Length;
                }
            });
            return ms.ToArray();
        }
    }
}
