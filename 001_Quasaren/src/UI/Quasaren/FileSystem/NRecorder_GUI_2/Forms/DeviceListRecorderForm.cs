/*
 * A dockable grid listing the cameras of Root.BaseQuasarenRoot.Devices with name, recordings
 * folder and recording flag, loaded once in the constructor. The list cameras is filled in step
 * with the grid rows, so a row index picks its camera when the folder is edited or recording is
 * started or stopped. Start and Stop act only on selected rows whose Record is a Recorder, then
 * refresh each row's flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls;

namespace Quasaren.FileSystem.NRecorder_GUI_2.Forms
{
    /// <summary>
    /// Recorder configuration: each camera of the root's devices with its recordings folder (edited
    /// in place) and whether it records; Start / Stop record the selected cameras.
    /// </summary>
    public class DeviceListRecorderForm : DockContent
    {
        /// <summary>
        /// Filled in the same order as the grid rows by LoadCameras, so index i here belongs to row
        /// i.
        /// </summary>
        private readonly List<ICamera> cameras = new List<ICamera>();
        private NDataGridView gridRecorders;

        public DeviceListRecorderForm()
        {
            InitializeComponent();
            Text = "Recorder";
            LoadCameras();
        }

        private void LoadCameras()
        {
            cameras.Clear();
            gridRecorders.Rows.Clear();
            var devices = Quasaren.Common.Root.BaseQuasarenRoot?.Devices;
            if (devices == null)
                return;
            foreach (ICamera camera in devices.GetCameraList())
            {
                cameras.Add(camera);
                Quasaren.FileSystem.Recorder.Recorder recorder = camera.Record as Quasaren.FileSystem.Recorder.Recorder;
                // A camera whose Record is not a Recorder shows as not recording. A null Record
                // shows an empty folder.
                gridRecorders.Rows.Add(camera.Name, camera.Record?.RootFolder, recorder != null && recorder.IsRecording);
            }
        }

        private void gridRecorders_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only the folder column is written back, and only for a camera that has a Record. A
            // cell value that is not a string sets the folder to null.
            if (e.ColumnIndex == 1 && e.RowIndex >= 0 && e.RowIndex < cameras.Count && cameras[e.RowIndex].Record != null)
                cameras[e.RowIndex].Record.RootFolder = gridRecorders.Rows[e.RowIndex].Cells[1].Value as string;
        }

        private void SetRecording(bool start)
        {
            foreach (DataGridViewRow row in gridRecorders.SelectedRows)
            {
                Quasaren.FileSystem.Recorder.Recorder recorder = cameras[row.Index].Record as Quasaren.FileSystem.Recorder.Recorder;
                if (recorder == null)
                    continue;
                if (start)
                    recorder.Start();
                else
                    recorder.Stop();
                // The flag is read back from IsRecording after the call, so the cell shows what
                // the recorder reports rather than what was asked.
                row.Cells[2].Value = recorder.IsRecording;
            }
        }

        private void InitializeComponent()
        {
            gridRecorders = new NDataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            gridRecorders.Columns.Add("Camera", "Camera");
            gridRecorders.Columns.Add("Folder", "Folder");
            gridRecorders.Columns.Add("Recording", "Recording");
            gridRecorders.Columns[0].ReadOnly = true;
            gridRecorders.Columns[2].ReadOnly = true;
            gridRecorders.CellEndEdit += gridRecorders_CellEndEdit;
            FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            Button buttonStart = new Button { Text = "Start", ForeColor = BasePalette.Silver };
            buttonStart.Click += (s, e) => SetRecording(true);
            Button buttonStop = new Button { Text = "Stop", ForeColor = BasePalette.Silver };
            buttonStop.Click += (s, e) => SetRecording(false);
            panelButtons.Controls.AddRange(new Control[] { buttonStart, buttonStop });
            ClientSize = new System.Drawing.Size(600, 400);
            BackColor = BasePalette.Graphite;
            Controls.Add(gridRecorders);
            Controls.Add(panelButtons);
            Name = "DeviceListRecorderForm";
        }
    }
}
