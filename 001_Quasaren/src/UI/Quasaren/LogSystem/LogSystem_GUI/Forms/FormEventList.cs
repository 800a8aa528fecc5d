/*
 * Asks the log system for application or device log entries between two picker dates and binds the
 * returned result to the grid as its data source. The query runs once on opening, covering the
 * last seven days up to today. It runs again on each Refresh click; changing the pickers or the
 * kind box alone does not reload.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Base.LogSystem;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls;
using Quasaren.LogSystem.LogSystem_Engine;

namespace Quasaren.LogSystem.LogSystem_GUI.Forms
{
    /// <summary>
    /// Logs window: the application or device log entries of the log system written between the
    /// chosen days, newest first.
    /// </summary>
    public class FormEventList : DockContent
    {
        private ComboBox comboBoxKind;
        private DateTimePicker dateTimePickerFrom;
        private DateTimePicker dateTimePickerTo;
        private Button buttonRefresh;
        private NDataGridView gridLogs;

        public FormEventList()
        {
            InitializeComponent();
            Text = StaticTexts.text_SystemEvents;
            LoadLogs();
        }

        /// <summary>Reads the entries of the chosen log written on the days from the first date to the second.</summary>
        private void LoadLogs()
        {
            LogSystemMain logSystem = Quasaren.Common.Root.LogSystemObject;
            if (logSystem == null)
                return;
            // The end is one tick before the day after To. Picking the same day in both pickers
            // therefore covers that whole day, from midnight to its last tick.
            LogFilter filter = new LogFilter(true)
            {
                DateTimeStart = dateTimePickerFrom.Value.Date,
                DateTimeEnd = dateTimePickerTo.Value.Date.AddDays(1).AddTicks(-1)
            };
            // Index 1 is the Devices item; any other index reads the application logs.
            gridLogs.DataSource = comboBoxKind.SelectedIndex == 1
                ? logSystem.GetDeviceLogs("", 0, 0, filter, false, true, "ADDED", 0)
                : logSystem.GetApplicationLogs("", 0, 0, filter, false, true, "ADDED", 0);
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            LoadLogs();
        }

        private void InitializeComponent()
        {
            FlowLayoutPanel panelFilter = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30, BackColor = BasePalette.Graphite };
            comboBoxKind = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            comboBoxKind.Items.AddRange(new object[] { "Application", "Devices" });
            comboBoxKind.SelectedIndex = 0;
            dateTimePickerFrom = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110, Value = DateTime.Today.AddDays(-7) };
            dateTimePickerTo = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110, Value = DateTime.Today };
            buttonRefresh = new Button { Text = "Refresh", AutoSize = true, ForeColor = BasePalette.Silver };
            buttonRefresh.Click += buttonRefresh_Click;
            panelFilter.Controls.AddRange(new Control[] { comboBoxKind, dateTimePickerFrom, dateTimePickerTo, buttonRefresh });
            gridLogs = new NDataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            ClientSize = new System.Drawing.Size(800, 400);
            BackColor = BasePalette.Graphite;
            Controls.Add(gridLogs);
            Controls.Add(panelFilter);
            Name = "FormEventList";
        }
    }
}
