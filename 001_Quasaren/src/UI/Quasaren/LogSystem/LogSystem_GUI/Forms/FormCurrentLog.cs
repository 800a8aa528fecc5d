/*
 * Subscribes in the constructor to the CurrentLogs singleton's new-log event and inserts each
 * entry as row 0 of a grid. Only entries announced while the window exists appear. The handler
 * marshals onto the UI thread with BeginInvoke when needed. The subscription is removed both on
 * close and on dispose, so the singleton stops calling into this window.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls;
using Quasaren.LogSystem.LogSystem_Engine;
using TalraRo.Logs;

namespace Quasaren.LogSystem.LogSystem_GUI.Forms
{
    /// <summary>
    /// Current log window: each log entry as it is written (announced by CurrentLogs), newest on
    /// top, from the moment the window opens until it closes.
    /// </summary>
    public class FormCurrentLog : DockContent
    {
        private NDataGridView gridLogs;

        public FormCurrentLog()
        {
            InitializeComponent();
            Text = StaticTexts.text_currentEventLog;
            CurrentLogs.Instance.OnNewLog += CurrentLogs_OnNewLog;
        }

        private void CurrentLogs_OnNewLog(object sender, CurrentLog log)
        {
            // Entries are written on any thread; the row is added on the window's thread.
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                // BeginInvoke throws before the window handle exists, so an entry arriving then is
                // dropped.
                if (IsHandleCreated)
                    BeginInvoke(new Action(() => AddLog(log)));
                return;
            }
            AddLog(log);
        }

        private void AddLog(CurrentLog log)
        {
            // Checked again because the window can be disposed between queuing the call and
            // running it.
            if (IsDisposed)
                return;
            gridLogs.Rows.Insert(0, log.Date, log.Priority, log.Type, log.Name, log.DeviceName, log.ChannelName, log.UserName);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            CurrentLogs.Instance.OnNewLog -= CurrentLogs_OnNewLog;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Removing a handler that is no longer subscribed has no effect, so doing it again
            // after OnFormClosed is harmless.
            CurrentLogs.Instance.OnNewLog -= CurrentLogs_OnNewLog;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            gridLogs = new NDataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            gridLogs.Columns.Add("Date", "Date");
            gridLogs.Columns.Add("Priority", "Priority");
            gridLogs.Columns.Add("Type", "Type");
            gridLogs.Columns.Add("Note", "Note");
            gridLogs.Columns.Add("Device", "Device");
            gridLogs.Columns.Add("Channel", "Channel");
            gridLogs.Columns.Add("User", "User");
            ClientSize = new System.Drawing.Size(800, 300);
            BackColor = BasePalette.Graphite;
            Controls.Add(gridLogs);
            Name = "FormCurrentLog";
        }
    }
}
