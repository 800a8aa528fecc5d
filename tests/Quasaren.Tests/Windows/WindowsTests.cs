/*
 * Opens windows of the server console inside a DataFolder scope and checks what they show. These
 * are the logs window filtered by log and by days, the current log window as entries arrive, a map
 * placed in the editor and read back by a viewer, and the system check's state under set
 * free-space limits. Find walks the control tree for each control to read or click, and root
 * objects set for a test are reset in finally.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Quasaren.Common.Enums.LogSystem;
using Quasaren.Devices.DevFilePlayer;
using Quasaren.Forms;
using Quasaren.LogSystem.LogSystem_Engine;
using Quasaren.LogSystem.LogSystem_GUI.Forms;
using Quasaren.Map.Maps.Forms;
using Quasaren.Tests.Library;
using TalraRo.Enums;
using Xunit;
using QRoot = Quasaren.Common.Root;

namespace Quasaren.Tests.Windows
{
    /// <summary>Rules of the windows the server console's main window opens.</summary>
    [Collection("Library data folder")]
    public class WindowsTests
    {
        /// <summary>
        /// Depth first in Controls order, testing each control before its children, so the first
        /// match in that order is returned; null if none matches.
        /// </summary>
        private static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t && (match == null || match(t)))
                    return t;
                T inner = Find(c, match);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        private static Button Button(Control parent, string text) => Find<Button>(parent, b => b.Text == text);

        [Fact]
        public void LogsWindowShowsTheChosenLogOfTheChosenDays()
        {
            using (new DataFolder())
            {
                LogSystemMain logs = QRoot.LogSystemObject = new LogSystemMain();
                try
                {
                    logs.AddLogApplication("started", Priority.Low, LogType.ApplicationError, null, null);
                    logs.AddLogApplication("stopped", Priority.High, LogType.ApplicationError, null, null);
                    logs.AddLogDevice("camera lost", Priority.High, LogType.ApplicationError, null, null, null);
                    using (FormEventList form = new FormEventList())
                    {
                        form.Show();
                        DataGridView grid = Find<DataGridView>(form);
                        // At first only the application entries show, newest first: "stopped" was
                        // added after "started".
                        Assert.Equal(new[] { "stopped", "started" }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => (string)r["NOTE"]));

                        // Index 1 of the first ComboBox picks the device log, which holds only
                        // "camera lost".
                        Find<ComboBox>(form).SelectedIndex = 1;
                        Button(form, "Refresh").PerformClick();
                        Assert.Equal("camera lost", ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single()["NOTE"]);

                        // The second picker is the first DateTimePicker that isn't the first one
                        // found; Find passes this match down, so the first is skipped at every
                        // level.
                        DateTimePicker[] days = { Find<DateTimePicker>(form), Find<DateTimePicker>(form, p => p != Find<DateTimePicker>(form)) };
                        // With both days set to yesterday, the entries written today fall outside
                        // the range, and the grid is empty.
                        days[0].Value = days[1].Value = DateTime.Today.AddDays(-1);
                        Button(form, "Refresh").PerformClick();
                        Assert.Empty(((DataTable)grid.DataSource).Rows);
                    }
                }
                finally
                {
                    QRoot.LogSystemObject = null;
                }
            }
        }

        [Fact]
        public void CurrentLogWindowListsNewEntriesOnTopWhileItIsOpen()
        {
            using (new DataFolder())
            {
                LogSystemMain logs = new LogSystemMain();
                FormCurrentLog form = new FormCurrentLog();
                DataGridView grid = Find<DataGridView>(form);
                form.Show();
                // Entries logged after the form opens reach its grid while it is open, newest on
                // top.
                logs.AddLogApplication("first", Priority.Low, LogType.ApplicationError, null, null);
                logs.AddLogApplication("second", Priority.Low, LogType.ApplicationError, null, null);
                Assert.Equal(new[] { "second", "first" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Note"].Value));

                form.Close();
                // Logs again after Close with no assertion; the test passes as long as this call
                // doesn't throw.
                logs.AddLogApplication("after close", Priority.Low, LogType.ApplicationError, null, null);
            }
        }

        private class ShownMap : ViewMap
        {
            /// <summary>
            /// Gives the test the map that a ViewMap holds once constructed.
            /// </summary>
            public MapDefinition Shown => Map;
        }

        [Fact]
        public void MapPlacedAndSavedInTheEditorIsTheOneTheViewerShows()
        {
            using (new DataFolder())
            {
                QRoot.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot("MAP");
                try
                {
                    SFilePlayerDevice files = new SFilePlayerDevice { Name = "Files" };
                    files.AddFileChannel(files.CreateFileChannel("/tmp/a.h264"));
                    files.AddFileChannel(files.CreateFileChannel("/tmp/b.h264"));
                    QRoot.RootObj.Devices.Add(files);
                    // A viewer made before the editor saves shows no points.
                    using (ShownMap empty = new ShownMap())
                        Assert.Empty(empty.Shown.Points);

                    using (EditMap editor = new EditMap())
                    {
                        editor.Show();
                        Button(editor, "Add cameras").PerformClick();
                        // Clicked twice, yet the viewer lists each of the two cameras exactly
                        // once, so the second click adds no duplicates.
                        Button(editor, "Add cameras").PerformClick();
                        Button(editor, "Save").PerformClick();
                    }
                    using (ShownMap viewer = new ShownMap())
                    {
                        Assert.Equal(files.Cameras.Select(c => c.QuasarenId), viewer.Shown.Points.Select(p => p.CameraId));
                        Assert.Equal(2, viewer.Shown.Points.Select(p => (p.X, p.Y)).Distinct().Count());
                    }
                }
                finally
                {
                    QRoot.BaseQuasarenRoot = null;
                }
            }
        }

        [Fact]
        public void CheckSystemRatesTheFreeSpaceAgainstTheSetupLimits()
        {
            using (new DataFolder())
            {
                var limits = QRoot.Setup.RequiredFreeSpace;
                // Each tuple sets the warning and error limits and the state the first row must
                // show. (1e9, 1e9) gives Error, so Error wins when both limits are missed; (1e9,
                // 0) gives Warning and (0, 0) gives OK.
                foreach (var (warning, error, state) in new[] { (1e9, 1e9, "Error"), (1e9, 0.0, "Warning"), (0.0, 0.0, "OK") })
                {
                    limits.SystemDiskWarning = warning;
                    limits.SystemDiskError = error;
                    // A new window on each pass, so each one reads the limits as just changed on
                    // the shared RequiredFreeSpace object.
                    using (SystemTesting form = new SystemTesting())
                        Assert.Equal(state, Find<DataGridView>(form).Rows[0].Cells["State"].Value);
                }
            }
        }
    }
}
