/*
 * Shows the Camera property's name, frame count and average frames per second in a label that
 * fills the control. A one-second timer, started in the constructor and disposed with the control,
 * rewrites the label.
 */
using System.Windows.Forms;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Timer = System.Windows.Forms.Timer;

namespace Quasaren.Forms.Controls
{
    /// <summary>
    /// Frame statistics of a camera (frames received, average frames per second), read every second.
    /// </summary>
    public class CtrlCameraStats : UserControl
    {
        private readonly Label labelStats;
        private readonly Timer timerRefresh;

        public CtrlCameraStats()
        {
            Size = new System.Drawing.Size(260, 80);
            BackColor = BasePalette.Graphite;
            ForeColor = BasePalette.Silver;
            labelStats = new Label { Dock = DockStyle.Fill };
            Controls.Add(labelStats);
            timerRefresh = new Timer { Interval = 1000 };
            // The Windows Forms timer ticks on the UI thread, so ShowStats may set the label's
            // text directly.
            timerRefresh.Tick += (s, e) => ShowStats();
            timerRefresh.Start();
        }

        public ICamera Camera { get; set; }

        private void ShowStats()
        {
            // With no camera the label keeps its last text. Missing stats show as 0 and 0.0, and
            // FPS is rounded to one decimal, so 12.46 becomes "12.5".
            if (Camera == null)
                return;
            labelStats.Text = Camera.Name + "\nFrames: " + (Camera.Stats?.FramesCount ?? 0) + "\nFPS: " + (Camera.Stats?.VideoFPSAverage ?? 0).ToString("0.0");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timerRefresh.Dispose();
            base.Dispose(disposing);
        }
    }
}
