using System.Windows.Forms;
using Quasaren.Common.Enums;
using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Video
{
    /// <summary>
    /// The tiles of a video window laid out by its division; each tile shows the camera set for
    /// it, live or in global playback. Clicking a tile makes it the active one.
    /// </summary>
    public class VideoPtzControl1 : UserControl
    {
        private readonly List<VideoPanel> panels = new List<VideoPanel>();
        private WindowParams windowParams;

        public VideoPtzControl1()
        {
            BackColor = System.Drawing.Color.Black;
            DivisionSet(new WindowParams(Division.One));
        }

        /// <summary>Name of the window the tiles belong to.</summary>
        public string VideoWindowName { get; set; }

        /// <summary>The selected tile.</summary>
        public VideoPanel WindowActive { get; private set; }

        /// <summary>The tile whose sound is played (the selected one).</summary>
        public VideoPanel DsPanel => WindowActive;

        /// <summary>Most tiles (streams) the control shows at once.</summary>
        public int MaxStreams { get; set; } = 36;

        /// <summary>The cameras may be steered from the tiles.</summary>
        public bool PtzEnabled { get; set; }

        public WindowParams WindowParams => windowParams;

        public IReadOnlyList<VideoPanel> Panels => panels;

        /// <summary>Sets the layout (division x division tiles, at most MaxStreams); tiles that stay keep their cameras.</summary>
        public void DivisionSet(WindowParams newParams)
        {
            windowParams = newParams;
            int count = Math.Min(newParams.Division * newParams.Division, MaxStreams);
            SuspendLayout();
            while (panels.Count > count)
            {
                VideoPanel last = panels[panels.Count - 1];
                panels.Remove(last);
                Controls.Remove(last);
                last.Dispose();
            }
            while (panels.Count < count)
            {
                VideoPanel panel = new VideoPanel { Font = Font };
                panel.MouseDown += Panel_MouseDown;
                panels.Add(panel);
                Controls.Add(panel);
            }
            if (WindowActive == null || !panels.Contains(WindowActive))
                Activate(panels[0]);
            ResumeLayout();
            LayoutPanels();
        }

        /// <summary>Shows the camera in the tile (nothing when the tile is not in the layout).</summary>
        public void SetICamera(int index, ICamera camera)
        {
            if (index >= 0 && index < panels.Count)
                panels[index].SetCamera(camera);
        }

        public void RemoveAllCameras()
        {
            foreach (VideoPanel panel in panels)
                panel.SetCamera(null);
        }

        public void SetAllCamerasAsLive()
        {
            foreach (VideoPanel panel in panels)
                panel.SetPlayback(false);
        }

        /// <summary>Every tile follows the playback navigator.</summary>
        public void SetAllCamerasAsGlobalPlayback()
        {
            foreach (VideoPanel panel in panels)
                panel.SetPlayback(true);
        }

        /// <summary>Stops showing frames; with removeCameras the tiles also forget their cameras.</summary>
        public void Stop(bool removeCameras)
        {
            foreach (VideoPanel panel in panels)
            {
                if (removeCameras)
                    panel.SetCamera(null);
                else
                    panel.Detach();
            }
        }

        private void Activate(VideoPanel panel)
        {
            if (WindowActive != null)
            {
                WindowActive.IsActive = false;
                WindowActive.Invalidate();
            }
            WindowActive = panel;
            panel.IsActive = true;
            panel.Invalidate();
        }

        private void Panel_MouseDown(object sender, MouseEventArgs e)
        {
            Activate((VideoPanel)sender);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutPanels();
        }

        private void LayoutPanels()
        {
            if (windowParams == null || panels.Count == 0)
                return;
            int columns = windowParams.Division;
            int rows = (panels.Count + columns - 1) / columns;
            int width = ClientSize.Width / columns;
            int height = ClientSize.Height / rows;
            for (int i = 0; i < panels.Count; i++)
                panels[i].SetBounds(i % columns * width, i / columns * height, width, height);
        }
    }
}
