/*
 * Lists each camera of the root's devices in a read-only grid with a records flag, the first and
 * last recorded times and the root folder. The rows are rebuilt from scratch on opening and on
 * every activation, so the list follows cameras or recordings changed since.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls;

namespace Quasaren.RecInfo.Forms
{
    /// <summary>
    /// Recordings info window: for each camera of the root's devices, whether it has recordings,
    /// the time span they cover and their folder.
    /// </summary>
    public class FormRecordingsInfo : DockContent
    {
        private NDataGridView gridRecordings;

        public FormRecordingsInfo()
        {
            InitializeComponent();
            Text = StaticTexts.text_RecordingsInfo;
            LoadRecordings();
        }

        private void LoadRecordings()
        {
            gridRecordings.Rows.Clear();
            var devices = Quasaren.Common.Root.BaseQuasarenRoot?.Devices;
            if (devices == null)
                return;
            foreach (ICamera camera in devices.GetCameraList())
            {
                // When HasRecords is false, the camera shows no times or folder even if it has a
                // recorder.
                IRecorder record = camera.HasRecords ? camera.Record : null;
                // The casts to object give both branches one type; an empty string fills the time
                // cells when there are no records.
                gridRecordings.Rows.Add(camera.Name, record != null,
                    record != null ? (object)record.RecordFrom : "", record != null ? (object)record.RecordTo : "", record?.RootFolder);
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            LoadRecordings();
        }

        private void InitializeComponent()
        {
            gridRecordings = new NDataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            gridRecordings.Columns.Add("Camera", "Camera");
            gridRecordings.Columns.Add("Records", "Records");
            gridRecordings.Columns.Add("From", "From");
            gridRecordings.Columns.Add("To", "To");
            gridRecordings.Columns.Add("Folder", "Folder");
            ClientSize = new System.Drawing.Size(400, 400);
            BackColor = BasePalette.Graphite;
            Controls.Add(gridRecordings);
            Name = "FormRecordingsInfo";
        }
    }
}
