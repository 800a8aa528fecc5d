/*
 * Shows one camera tile. SetCamera and SetPlayback unhook the current source, then Attach
 * subscribes to the camera's live stream or, in global playback, to its virtual camera from the
 * playback container. Each video frame is decoded and swapped into the picture under a lock on the
 * panel, and a repaint is queued. OnPaint draws the picture, the camera name, the frame time and a
 * border that is orange while the tile is active.
 */
using System.Drawing;
using System.Windows.Forms;
using Quasaren.Codecs;
using Quasaren.Common.Base.DataStream;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Devices.Camera.ImageCache;

namespace Quasaren.Video
{
    /// <summary>
    /// One tile of a video window: the picture of its camera's last frame, the camera's name and
    /// the frame's time. It shows the live stream, or in global playback the camera's virtual
    /// camera driven by the playback navigator.
    /// </summary>
    public class VideoPanel : Panel
    {
        private ICamera camera;
        /// <summary>
        /// The object Attach subscribed to, or null while detached, so Detach unhooks exactly that
        /// object.
        /// </summary>
        private ICameraStream source;
        private AvDecoder decoder;
        private Bitmap picture;
        private DateTime frameTime;

        public VideoPanel()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
            ForeColor = Color.White;
        }

        public ICamera Camera => camera;

        /// <summary>The tile follows the playback navigator (else it shows live video).</summary>
        public bool IsGlobalPlayback { get; private set; }

        public bool IsActive { get; set; }

        public bool AudioEnabled { get; set; }

        public int AudioVolume { get; set; }

        public void SetCamera(ICamera newCamera)
        {
            Detach();
            camera = newCamera;
            // Clearing the old frame stops the previous camera's picture and time from showing
            // under the new name.
            ClearPicture();
            Attach();
        }

        public void SetPlayback(bool globalPlayback)
        {
            // Detaching first keeps the tile subscribed to a single source when the mode flips.
            Detach();
            IsGlobalPlayback = globalPlayback;
            Attach();
        }

        /// <summary>Stops showing the camera's frames.</summary>
        public void Detach()
        {
            if (source is Common.Devices.IPlaybackStream playback)
                playback.FrameReceived -= Source_FrameReceived;
            else if (source is ILiveStream live)
                live.FrameReceived -= Source_FrameReceived;
            source = null;
        }

        private void Attach()
        {
            if (camera == null)
            {
                Invalidate();
                return;
            }
            // Outside playback, a camera that is not an ILiveStream gets no source, so the tile
            // stays blank apart from its name.
            if (IsGlobalPlayback)
            {
                var playback = Common.Root.PlaybackContainer.GetVirtualCamera(camera);
                playback.FrameReceived += Source_FrameReceived;
                source = playback;
            }
            else if (camera is ILiveStream live)
            {
                live.FrameReceived += Source_FrameReceived;
                source = camera;
            }
            Invalidate();
        }

        private void Source_FrameReceived(object sender, DataFrame frame)
        {
            if (!frame.IsVideoFrame)
                return;
            // The decoder is made on the first video frame and kept when the camera changes.
            if (decoder == null)
                decoder = GroupOfDecodedFrames.CreateDecoder();
            Bitmap decoded = decoder.Decode(frame);
            // The same lock guards OnPaint and ClearPicture, so the bitmap is not disposed while
            // it is drawn.
            lock (this)
            {
                picture?.Dispose();
                picture = decoded;
                frameTime = frame.Timestamp;
            }
            // BeginInvoke queues Invalidate on the control's thread, which needs a created handle;
            // without one the repaint is skipped.
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new MethodInvoker(Invalidate));
        }

        private void ClearPicture()
        {
            lock (this)
            {
                picture?.Dispose();
                picture = null;
                // MinValue means there is no frame time, and OnPaint then draws no timestamp.
                frameTime = DateTime.MinValue;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            lock (this)
            {
                if (picture != null)
                    e.Graphics.DrawImage(picture, ClientRectangle);
                if (camera != null)
                    e.Graphics.DrawString(camera.Name, Font, Brushes.White, 4, 4);
                if (frameTime != DateTime.MinValue)
                    e.Graphics.DrawString(frameTime.ToString("yyyy-MM-dd HH:mm:ss"), Font, Brushes.White, 4, Height - Font.Height - 4);
            }
            using (Pen pen = new Pen(IsActive ? Color.Orange : Color.DimGray))
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching on disposal stops the source from calling back into the disposed panel.
            if (disposing)
            {
                Detach();
                ClearPicture();
            }
            base.Dispose(disposing);
        }
    }
}
