using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Static;
using Quasaren.FileSystem.Recorder;
using Quasaren.Forms.FileDialog;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace RecordBackup_GUI
{
    /// <summary>
    /// Records export: the recording chunks of the chosen camera that overlap the chosen time span
    /// are copied into a chosen folder with their own index, so the folder opens as a recording.
    /// </summary>
    public class RecordBackupForm : DockContent
    {
        private ComboBox comboBoxCameras;
        private DateTimePicker dateTimePickerFrom;
        private DateTimePicker dateTimePickerTo;

        public RecordBackupForm()
        {
            InitializeComponent();
            Text = StaticTexts.text_RecordExportQuasaren;
            var devices = Quasaren.Common.Root.BaseQuasarenRoot?.Devices;
            if (devices != null)
                comboBoxCameras.Items.AddRange(devices.GetCameraList().Where(c => c.HasRecords).Cast<object>().ToArray());
            if (comboBoxCameras.Items.Count > 0)
                comboBoxCameras.SelectedIndex = 0;
        }

        /// <summary>
        /// The chunks of the chosen camera that overlap the span go to the target the window asks
        /// for; no camera or no chunk in the span gives the alert with a count of 0.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            Recorder recorder = (comboBoxCameras.SelectedItem as ICamera)?.Record as Recorder;
            List<RecordSegment> segments = recorder?.Segments.Where(s => s.Start < dateTimePickerTo.Value && s.End > dateTimePickerFrom.Value).ToList();
            if (segments == null || segments.Count == 0)
            {
                Messager.MsgShow(this, Text + ": 0", MessageType.Alert);
                return;
            }
            string target = ChooseTarget();
            if (target == null)
                return;
            try
            {
                int count = Export(recorder, segments, target);
                Messager.MsgShow(this, Text + ": " + count, count > 0 ? MessageType.Ok : MessageType.Alert);
            }
            catch (Exception ex)
            {
                Quasaren.Common.Root.LogException(ex);
                Messager.MsgShow(this, ex.Message, MessageType.Error);
            }
        }

        /// <summary>The folder the user chooses for the export; null when he cancels.</summary>
        protected virtual string ChooseTarget()
        {
            NFolderBrowserDialog dialog = new NFolderBrowserDialog { SelectedPath = Paths.DefaultExportPath };
            return dialog.ShowDialog() ? dialog.SelectedPath : null;
        }

        /// <summary>Writes the segments into the target; the count written (here the chunks copied, indexed as the recorder indexes them).</summary>
        protected virtual int Export(Recorder recorder, List<RecordSegment> segments, string folder)
        {
            Directory.CreateDirectory(folder);
            foreach (RecordSegment segment in segments)
                File.Copy(Path.Combine(recorder.RootFolder, segment.FileName), Path.Combine(folder, segment.FileName), true);
            Recorder.WriteIndex(folder, segments);
            return segments.Count;
        }

        private void InitializeComponent()
        {
            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Top, Height = 120, ColumnCount = 2, RowCount = 4 };
            comboBoxCameras = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            dateTimePickerFrom = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = DateTime.Now.AddHours(-1) };
            dateTimePickerTo = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = DateTime.Now };
            Button buttonExport = new Button { Text = "Export...", Dock = DockStyle.Fill, ForeColor = BasePalette.Silver };
            buttonExport.Click += buttonExport_Click;
            panel.Controls.Add(new Label { Text = "Camera", ForeColor = BasePalette.Silver }, 0, 0);
            panel.Controls.Add(comboBoxCameras, 1, 0);
            panel.Controls.Add(new Label { Text = StaticTexts.text_from, ForeColor = BasePalette.Silver }, 0, 1);
            panel.Controls.Add(dateTimePickerFrom, 1, 1);
            panel.Controls.Add(new Label { Text = "To", ForeColor = BasePalette.Silver }, 0, 2);
            panel.Controls.Add(dateTimePickerTo, 1, 2);
            panel.Controls.Add(buttonExport, 1, 3);
            ClientSize = new System.Drawing.Size(420, 140);
            BackColor = BasePalette.Graphite;
            Controls.Add(panel);
            Name = "RecordBackupForm";
        }
    }
}
