/*
 * Lists every camera of the root's devices in a read-only grid showing device, camera, connection
 * state, frame count and average FPS. A timer started in the constructor rebuilds the rows every
 * second.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls;
using Timer = System.Windows.Forms.Timer;

namespace Quasaren.Forms
{
    /// <summary>
    /// Diagnostic window: each camera of the root's devices with its device's connection and the
    /// frame statistics of its stream, read again every second.
    /// </summary>
    public class FormDiag : DockContent
    {
        private NDataGridView gridCameras;
        private Timer timerRefresh;

        public FormDiag()
        {
            InitializeComponent();
            Text = "Diagnostic";
            LoadStats();
            timerRefresh.Start();
        }

        private void LoadStats()
        {
            // The rows are cleared first, so with no root or no devices the grid stays empty
            // rather than stale.
            gridCameras.Rows.Clear();
            var devices = Quasaren.Common.Root.BaseQuasarenRoot?.Devices;
            if (devices == null)
                return;
            // A missing device or missing stats show as blank, false and 0. FPS is rounded to one
            // decimal, so 24.96 becomes 25.
            foreach (ICamera camera in devices.GetCameraList())
                gridCameras.Rows.Add(camera.Device?.Name, camera.Name, camera.Device?.IsConnected ?? false,
                    camera.Stats?.FramesCount ?? 0, Math.Round(camera.Stats?.VideoFPSAverage ?? 0, 1));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timerRefresh.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            gridCameras = new NDataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            gridCameras.Columns.Add("Device", "Device");
            gridCameras.Columns.Add("Camera", "Camera");
            gridCameras.Columns.Add("Connected", "Connected");
            gridCameras.Columns.Add("Frames", "Frames");
            gridCameras.Columns.Add("Fps", "FPS");
            timerRefresh = new Timer { Interval = 1000 };
            timerRefresh.Tick += (s, e) => LoadStats();
            ClientSize = new System.Drawing.Size(600, 300);
            BackColor = BasePalette.Graphite;
            Controls.Add(gridCameras);
            Name = "FormDiag";
        }
    }
}
