/*
 * Connects a recorded playback source to MSE_Stream and forwards pause, seek and stop requests to
 * its player. To get the initial frame, it starts the player one minute before now, pauses it,
 * briefly waits for an audio codec, and returns the last video key frame. The audio codec is read
 * live from the stream info.
 */
using System;

using SharpMp4;

using TalraRo.Server;
using Quasaren.Common.Devices;
using Quasaren.Common.Enums;
using Quasaren.Common.Base.DataStream;

using Seldelor.Utilities.Date;

using Microsoft.VisualBasic;

namespace WebServer.Video
{
    public class MSE_PlaybackStream : MSE_Stream, IWebPlaybackSource
    {
        public MSE_PlaybackStream(IPlaybackSource playback) : base(playback) 
        {
            SharpMp4.Log.DebugEnabled = false;
            SharpMp4.Log.InfoEnabled = false;
        }
        public IPlaybackStream PlaybackStream => Camera as IPlaybackStream;
        public double Speed { get; set; }
        internal Quasaren.Common.Interfaces.IPlayer Player => PlaybackStream?.Player;
        DataFrame LoadInitFrame()
        {
            Player?.Initialize(DateTime.Now.AddMinutes(-1));
            Player?.Pause();
            var time = DateTime.Now;
            // Polls every 10 ms and stops once a codec appears or time.IsTimeout(2000) is true, so
            // GetAudioCodec may still return None. PlaybackStream is dereferenced without a null
            // check here, so Camera must be an IPlaybackStream.
            while (PlaybackStream.StreamInfo.AudioCodec == AudioCodecType.None) //just waiting for the audio codec!
            {
                if (time.IsTimeout(2000)) break;
                System.Threading.Thread.Sleep(10);
            }
            return PlaybackStream.GetLastVideoKeyFrame();
        }
        protected override DataFrame GetInitVideoFrame() 
        {
            return LoadInitFrame();
        }
        protected override AudioCodecType GetAudioCodec()
        {
            return PlaybackStream.StreamInfo.AudioCodec;
        }
        public bool Pause()
        {
            return Player?.Pause() ?? false;
        }

        /// <summary>
        /// Captures the play state before seeking and then resumes in the same direction. If the
        /// player is null or the seek fails, it returns false and nothing is resumed.
        /// </summary>
        public bool Initialize(DateTime time)
        {
            var state = Player?.State;
            var result = Player?.Initialize(time) ?? false;
            if (result)
            {
                if (state == Quasaren.Common.Interfaces.PlayState.Playing) Player.PlayForward();
                else if (state == Quasaren.Common.Interfaces.PlayState.PlayingReverse) Player.PlayReverse();
            }
            return result;
        }
        public override void Close()
        {
            base.Close();
            // Releases the playback stream only after the base close has finished.
            PlaybackStream.Release();
        }

        public override bool Play()
        {
            return base.Play();
        }

        public override bool Stop()
        {
            // Pauses the player before the base stop runs. A null player is skipped.
            Player?.Pause();
            return base.Stop();
        }
    }
}
