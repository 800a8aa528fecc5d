/*
 * Streams camera video, and G.711 audio re-encoded as AAC, to a browser as fragmented MP4 written
 * straight into an HTTP response body. The caller first hands over the HttpContext through
 * Initialize, then calls Play, which blocks until the streaming loop ends. The loop pulls frames
 * from the stream source, splits video into NAL units and turns audio into AAC frames, and feeds
 * both tracks of one FragmentedMp4Builder. GetStreamConfig reports the MIME and codecs string a
 * MediaSource needs to open a buffer. The two RTC classes add live and playback ways of loading
 * the first key frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Quasaren.Codecs.Audio;
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Devices;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices.Camera;
using TalraRo.Server;
using SharpMp4;
using Seldelor.Utilities.Date;

namespace WebServer.Video
{
    /// <summary>
    /// Subclasses supply the key frame that seeds the video track. The same instance keeps its
    /// tracks and builder for its whole life and is marked closed once streaming ends.
    /// </summary>
    public abstract class MSE_Stream : IWebStreamSource
    {
        private IStreamSource _ss; 
        private bool _isClosed;
        private bool _isPlaying;
        private FragmentedMp4Builder _fMp4;
        private IMp4Output _mp4Output;
        private HttpContext _http;
        private TrackBase _videoTrack;
        private AACTrack _audioTrack;
        /// <summary>
        /// Only created for G.711 sources; turns decoded PCM into AAC frames for _audioTrack and is
        /// disposed in Close.
        /// </summary>
        private AacPipeline _aacPipeline;

        public MSE_Stream(IStreamSource ss)
        {
            // Turns off debug and info logging globally each time an instance is built, not just
            // for this stream.
            Log.DebugEnabled = false;
            Log.InfoEnabled = false;
            _ss = ss;
        }

        protected abstract DataFrame GetInitVideoFrame();

        /// <summary>
        /// Initialization hinges on the video track alone; a stream with audio but no recognised
        /// video codec never counts as initialized.
        /// </summary>
        public bool IsInitialized => _videoTrack != null;

        public virtual void Close()
        {
            _isPlaying = false;
            // Close only stops the loop and frees the encoder. _isClosed is set by RunStreaming's
            // finally block when the loop actually exits.
            _aacPipeline?.Dispose();
            _aacPipeline = null;
        }

        public virtual bool Play()
        {
            // Blocks the calling thread until the streaming loop ends, so Play returns only after
            // Stop, Close, a client abort or an exception.
            return RunStreaming().Result;
        }
        
        public virtual bool Stop()
        {
            _isPlaying = false;
            return true;
        }

        private DateTime _timeLastFrame = DateTime.Now;
        /// <summary>
        /// True while the loop has not finished and a frame has arrived within the 10_000 timeout
        /// passed to IsTimeout; _timeLastFrame is refreshed on every video and every handled audio
        /// frame.
        /// </summary>
        public bool IsAlive => !_isClosed && !_timeLastFrame.IsTimeout(10_000);
        public ICameraStream Camera => _ss.Stream;

        protected virtual AudioCodecType GetAudioCodec()
        {
            return _ss.StreamInfo.AudioCodec;
        }

        private async Task<bool> InitMP4Stream()
        {
            // Runs once, because GetStreamConfig and RunStreaming both call this method; a second
            // call keeps the existing tracks.
            if (IsInitialized)
                return true;

            //
            // init frame must be loaded at the moment, when play or seek is invoked
            //
            DataFrame iframe;

            iframe = GetInitVideoFrame();
            if (iframe != null)
            {
                // Only H.264 and H.265 get a track; any other codec leaves _videoTrack null and
                // the method returns false.
                if (iframe.VideoHeader.Codec == VideoCodecType.H264)
                {
                    _videoTrack = new H264Track();
                }
                else if (iframe.VideoHeader.Codec == VideoCodecType.H265)
                {
                    _videoTrack = new H265Track();
                }

                // Feeding the key frame's NAL units lets the track pick up its parameter sets (for
                // H.264 the SPS that GetStreamConfig reads back).
                var nals = SplitToNals(iframe.data);
                foreach (var nal in nals)
                    await _videoTrack.ProcessSampleAsync(nal);
            }

            var codec = GetAudioCodec();
            // Audio is only carried for G.711 A-law or mu-law sources; any other codec yields a
            // video-only stream.
            if (codec == AudioCodecType.G711_ALAW || codec == AudioCodecType.G711_ULAW)
            {
                try
                {
                    _aacPipeline =
                        new AacPipeline(16_000, 8_000, 1, 16, 96_000);
                    _audioTrack = new AACTrack(1, _aacPipeline.EncodedSampleRate, (ushort)_aacPipeline.EcodedBitsPerSample);
                    _audioTrack.Timescale = (uint)_aacPipeline.EncodedSampleRate;
                    // One AAC frame holds 1024 PCM samples, so a timescale equal to the sample
                    // rate gives each sample a duration of 1024.
                    _audioTrack.SampleDuration = 1024;
                }
                catch (Exception ex)
                {
                    // A failed encoder setup only drops the audio; video streaming still goes
                    // ahead.
                    System.Diagnostics.Debug.WriteLine($"Init MSE audio track failed: {ex}");
                }
            }

            if (_videoTrack != null)
            {
                using var ms = new MemoryStream();

                // Builds the decoder configuration box from the parameter sets gathered above, so
                // a failure shows up here rather than mid-stream; the bytes written to ms are not
                // kept.
                var visualEntry = _videoTrack.CreateSampleEntryBox(null) as VisualSampleEntryBox;
                Mp4Box hevcC = visualEntry?.Children.FirstOrDefault();

                if (hevcC is HevcConfigurationBox hevc)
                {
                    await HevcConfigurationBox.BuildAsync(hevcC, ms);
                }
                else if (hevcC is AvcConfigurationBox avc)
                {
                    await AvcConfigurationBox.BuildAsync(hevcC, ms);
                }

                return true;
            }

            return false;
        }

        public async Task<byte[]> GetNextMP4Fragment()
        {
            await Task.Delay(100);

            return new byte[1024];
        }

        private async Task<bool> RunStreaming()
        {
            try
            {
                // Set before initialization so that a Stop arriving during setup ends the loop at
                // its first check.
                _isPlaying = true;

                await InitMP4Stream();

                if (IsInitialized)
                {
                    // Needs the HttpContext from Initialize; without it the dereference throws,
                    // the catch logs it and Play returns false.
                    var _mp4Strem = new SingleStreamOutput(new MseResponseStreamWrapper(_http.Response.Body));
                    // Fragments go straight into the response body, so the client receives media
                    // as the builder emits them.
                    _fMp4 = new(_mp4Strem, 0.5, 2);
                    _fMp4.AddTrack(_videoTrack);
                    _videoTrack.Timescale = 24_000;
                    _videoTrack.SampleDuration = 500;

                    if (_audioTrack != null)
                    {
                        _fMp4.AddTrack(_audioTrack);
                        _audioTrack.Timescale = (uint)_audioTrack.SamplingRate;
                        _audioTrack.SampleDuration = 1024;
                    }
                }

                // The loop polls the source; it ends when Stop or Close clears _isPlaying or when
                // the client disconnects.
                while (_isPlaying && _http?.RequestAborted.IsCancellationRequested != true)
                {
                    var frame = _ss.NextFrame();
                    if (frame != null)
                    {
                        #region "Video frame"

                        if (frame.IsVideoFrame)
                        {
                            if (frame.IsFullFrame)
                            {
                                // Frame duration is retuned on each full frame from the measured
                                // FPS, only for rates between 0 and 31. Example: 25 fps gives
                                // 24_000 / 25 = 960, minus 100 = 860 ticks.
                                var fps = ((StreamStats)_ss.Stream.Stats).VideoFPSAverage;
                                if (fps > 0 && fps < 31)
                                    _videoTrack.SampleDuration = (uint)(_videoTrack.Timescale / fps) - 100;
                            }

                            _timeLastFrame = DateTime.Now;
                            var nals = SplitToNals(frame.data);
                            foreach (var nal in nals)
                                await _videoTrack.ProcessSampleAsync(nal);
                        }

                        #endregion

                        #region "Audio frame"

                        else if (!frame.IsAudioFrame || _audioTrack == null)
                        {
                            // Frames that are neither video nor usable audio are skipped with a
                            // short pause, the same as an empty poll.
                            await Task.Delay(5);
                        }
                        else
                        {
                            _timeLastFrame = DateTime.Now;

                            byte[] pcm = null;

                            // Codec is read again from StreamInfo on each frame; any other codec
                            // leaves pcm null and the frame is dropped.
                            if (_ss.StreamInfo.AudioCodec == AudioCodecType.G711_ALAW)
                                Quasaren.Audio.G711.ALawDecoder.ALawDecode(frame.data, out pcm);
                            else if (_ss.StreamInfo.AudioCodec == AudioCodecType.G711_ULAW)
                                Quasaren.Audio.G711.MuLawDecoder.MuLawDecode(frame.data, out pcm);

                            if (pcm != null)
                            {
                                // The pipeline buffers PCM, so one G.711 frame may yield zero or
                                // several AAC frames, and each is passed on as its own sample.
                                _aacPipeline.FeedPCM(pcm);

                                var aac = _aacPipeline.TryGetAacFrames();
                                foreach (var samples in aac)
                                {
                                    await _audioTrack.ProcessSampleAsync(samples);
                                }

                                pcm = null;
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        await Task.Delay(5);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"RunStreaming: {ex}");
                return false;
            }
            finally
            {
                // Runs on every exit path, so IsAlive turns false even after an exception.
                _isClosed = true;
                _isPlaying = false;
            }
        }

        /// <summary>
        /// Splits an Annex B byte stream on 00 00 01 and 00 00 00 01 start codes and drops the
        /// codes. Bytes before the first start code are discarded because nalBuffer stays null
        /// until then.
        /// </summary>
        private List<byte[]> SplitToNals(byte[] data)
        {
            List<byte[]> result = new();

            using (MemoryStream ms = new MemoryStream(data))
            {
                int state = -1;
                int zeros = 0;
                MemoryStream nalBuffer = null;
                int readValue;
                while (true)
                {
                    readValue = ms.ReadByte();
                    if (readValue == -1) //End of stream
                    {
                        //Get what we have and exit
                        if (nalBuffer is { Length: > 0 })
                        {
                            var r = nalBuffer.ToArray();
                            result.Add(r.Take(r.Length).ToArray());
                        }

                        break;
                    }

                    if (nalBuffer != null)
                        nalBuffer.WriteByte((byte)readValue);

                    if (readValue == 0)
                        zeros += 1;

                    // A 01 splits only after exactly two or three zeros. The buffered start code
                    // is cut from the previous NAL: for 67 AA 00 00 01 with zeros = 2, 5 - 3 = 2
                    // bytes (67 AA) are kept.
                    if (readValue == 1 && (zeros == 2 || zeros == 3))
                    {
                        state += 1;
                        var tmp = nalBuffer;
                        nalBuffer = new MemoryStream();
                        if (tmp != null)
                        {
                            var r = tmp.ToArray();
                            result.Add(r.Take(r.Length - (zeros + 1)).ToArray());
                        }
                    }

                    // Zeros are counted across NAL contents too, and any non-zero byte resets the
                    // run.
                    if (readValue != 0)
                        zeros = 0;
                }

                return result;
            }
        }

        /// <summary>
        /// Must be called before Play, since the response body of this context is where the
        /// fragments are written.
        /// </summary>
        public bool Initialize(object param)
        {
            if (param is HttpContext context)
            {
                _http = context;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns UTF-8 text such as video/mp4; codecs="avc1.64001F, mp4a.40.2", built after
        /// forcing track setup synchronously.
        /// </summary>
        public byte[] GetStreamConfig()
        {
            if (_ss.StreamInfo.VideoCodec == VideoCodecType.none)
                GetInitVideoFrame();

            InitMP4Stream().Wait();

            string mp4VideoCodec = null;
            if (_ss.StreamInfo.VideoCodec == VideoCodecType.H265)
            {
                mp4VideoCodec = "hvc1.1.6.L93.90"; // простая заглушка
            }
            else if (_ss.StreamInfo.VideoCodec == VideoCodecType.H264)
            {
                // The H.264 string comes from the first SPS seen by the track, so it matches the
                // key frame fed in InitMP4Stream.
                var sps = (_videoTrack as H264Track)?.Sps?.Values.FirstOrDefault();
                if (sps != null)
                    mp4VideoCodec = GetAvcCodecString(sps);
                else
                    mp4VideoCodec = "avc1.42e01f"; // заглушка (Baseline 3.1)
            }

            string mp4AudioCodec = null;
            if (_audioTrack != null)
                mp4AudioCodec = "mp4a.40.2";

            string mimeCodec;
            if (mp4VideoCodec != null && mp4AudioCodec != null)
                mimeCodec = $"video/mp4; codecs=\"{mp4VideoCodec}, {mp4AudioCodec}\"";
            else if (mp4VideoCodec != null)
                mimeCodec = "video/mp4; codecs=\"" + mp4VideoCodec + "\"";
            else if (mp4AudioCodec != null)
                mimeCodec = "audio/mp4; codecs=\"" + mp4AudioCodec + "\"";
            else
                mimeCodec = "video/mp4";

            return Encoding.UTF8.GetBytes(mimeCodec);
        }

        public string GetAvcCodecString(H264SpsNalUnit sps)
        {
            // Packs the six constraint flags into the top bits and the two reserved bits into the
            // bottom, forming the middle byte of the avc1 string.
            int constraint = (sps.ConstraintSet0Flag ? 0x80 : 0) |
                             (sps.ConstraintSet1Flag ? 0x40 : 0) |
                             (sps.ConstraintSet2Flag ? 0x20 : 0) |
                             (sps.ConstraintSet3Flag ? 0x10 : 0) |
                             (sps.ConstraintSet4Flag ? 0x08 : 0) |
                             (sps.ConstraintSet5Flag ? 0x04 : 0) |
                             (sps.ReservedZero2Bits & 0x03);
            // Gives avc1.PPCCLL in uppercase hex; profile 100, no flags and level 31 yield
            // avc1.64001F.
            return $"avc1.{sps.ProfileIdc:X2}{constraint:X2}{sps.LevelIdc:X2}";
        }
    }

    public class RTC_LiveStream : RTC_Stream, IWebLiveSource
    {
        public ILiveStream LiveStream => Camera as ILiveStream;

        public RTC_LiveStream(ILiveSource live) : base(live, false)
        {
        }

        /// <summary>
        /// Asks the live stream for a fresh key frame with a 5_000 argument; a null live stream
        /// gives a null frame.
        /// </summary>
        protected override DataFrame GetInitDataFrame()
        {
            return LiveStream?.LoadFreshVideoKeyFrame(5_000);
        }
    }

    public class RTC_PlaybackStream : RTC_Stream, IWebPlaybackSource
    {
        public RTC_PlaybackStream(IPlaybackSource playback) : base(playback, true)
        {
        }

        public IPlaybackStream PlaybackStream => Camera as IPlaybackStream;

        public double Speed { get; set; }

        internal IPlayer Player => PlaybackStream?.Player;

        private DataFrame LoadInitFrame()
        {
            // Opens playback one minute before now and pauses it, so a key frame is on hand while
            // nothing plays.
            Player?.Initialize(DateTime.Now.AddMinutes(-1));
            Player?.Pause();

            var timeStart = DateTime.Now;
            // Polls every 10 ms until the audio codec is known or the 2000 timeout passes, then
            // continues even if it is still unknown.
            while (PlaybackStream.StreamInfo.AudioCodec == AudioCodecType.none)
            {
                if (timeStart.IsTimeout(2000))
                {
                    break;
                }
                Thread.Sleep(10);
            }

            return PlaybackStream?.GetLastVideoKeyFrame();
        }

        protected override DataFrame GetInitDataFrame()
        {
            return LoadInitFrame();
        }

        public bool Pause()
        {
            return Player?.Pause() == true;
        }

        public bool Initialize(DateTime time)
        {
            // Saves the play direction before reinitializing, because reinitializing the player at
            // a new time may change its state; the direction is then resumed.
            var state = Player?.State;
            if (Player?.Initialize(time) == true)
            {
                if (state == PlayState.PlayForward)
                    Player.PlayForward();
                else if (state == PlayState.PlayReverse)
                    Player.PlayReverse();

                return true;
            }

            return false;
        }

        public override void Close()
        {
            base.Close();
            // Runs after base.Close so that streaming is stopped before the playback stream is
            // released.
            PlaybackStream.Release();
        }

        public override bool Play()
        {
            return base.Play();
        }

        public override bool Stop()
        {
            // Pauses the player first so playback does not run on after streaming stops.
            Player?.Pause();
            return base.Stop();
        }
    }
}
