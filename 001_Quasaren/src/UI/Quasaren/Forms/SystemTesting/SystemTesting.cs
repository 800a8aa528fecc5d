/*
 * Fills a read-only grid with one row per disk. The first row is the disk holding the application
 * data folder, then each distinct disk holding a camera's recording root folder. A disk is found
 * by matching the full path against the roots of the ready drives. Its available free space, in
 * GiB, is then rated against the warning and error limits of the setup's required free space. The
 * rows are built once, from the constructor, with no refresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quasaren.Common.Configuration;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI;
using Quasaren.Forms.NBase_GUI.Controls;

namespace Quasaren.Forms
{
    /// <summary>
    /// Check system: the free space of the disk holding the program's data and of each disk
    /// holding a camera's recordings, rated against the setup's required free space (GB): below
    /// the error limit Error, below the warning limit Warning, else OK.
    /// </summary>
    public class SystemTesting : FormBase
    {
        private NDataGridView gridDisks;

        public SystemTesting()
        {
            InitializeComponent();
            Text = "Check system";
            Check();
        }

        private void Check()
        {
            gridDisks.Rows.Clear();
            QuasarenSetup.FreeSpace required = Quasaren.Common.Root.Setup.RequiredFreeSpace;
            AddDisk("System", Paths.AppDataDirectory, required.SystemDiskWarning, required.SystemDiskError);
            var devices = Quasaren.Common.Root.BaseQuasarenRoot?.Devices;
            if (devices == null)
                return;
            // Names of recording drives already listed, so several cameras on one disk give a
            // single row. The system row is not in this set, so a recordings disk that is also the
            // system disk still gets its own Recordings row.
            HashSet<string> disks = new HashSet<string>();
            foreach (ICamera camera in devices.GetCameraList())
            {
                string folder = camera.Record?.RootFolder;
                DriveInfo drive = string.IsNullOrEmpty(folder) ? null : DriveOf(folder);
                if (drive != null && disks.Add(drive.Name))
                    AddDisk("Recordings", folder, required.RecordingsDisksWarning, required.RecordingsDisksError);
            }
        }

        /// <summary>The mounted disk whose root is the longest start of the path.</summary>
        private static DriveInfo DriveOf(string path)
        {
            string full = Path.GetFullPath(path);
            // Drives that are not ready are skipped. Ordering by root length makes a volume
            // mounted in a folder, such as C:\Data\, win over C:\ for C:\Data\rec. The result is
            // null when no ready drive matches.
            return DriveInfo.GetDrives()
                .Where(d => d.IsReady && full.StartsWith(d.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(d => d.RootDirectory.FullName.Length)
                .FirstOrDefault();
        }

        private void AddDisk(string use, string path, double warningGB, double errorGB)
        {
            DriveInfo drive = DriveOf(path);
            if (drive == null)
            {
                // With no matching drive, the row shows the given path instead of a drive name, a
                // blank free-space cell and the error text.
                gridDisks.Rows.Add(use, path, "", StaticTexts.text_error);
                return;
            }
            // Example: 53,687,091,200 available bytes / 1,073,741,824 = 50.0 GB. With a warning
            // limit of 100 and an error limit of 20, this is rated Warning.
            double freeGB = drive.AvailableFreeSpace / (1024.0 * 1024.0 * 1024.0);
            // Error is tested first and both tests are strict, so free space exactly equal to the
            // error limit is Warning, not Error.
            string state = freeGB < errorGB ? "Error" : freeGB < warningGB ? "Warning" : "OK";
            gridDisks.Rows.Add(use, drive.Name, Math.Round(freeGB, 2), state);
        }

        private void InitializeComponent()
        {
            gridDisks = new NDataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            gridDisks.Columns.Add("Use", "Use");
            gridDisks.Columns.Add("Disk", "Disk");
            gridDisks.Columns.Add("Free", "Free GB");
            gridDisks.Columns.Add("State", "State");
            Button buttonClose = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(500, 260);
            Controls.Add(gridDisks);
            Controls.Add(buttonClose);
            Name = "SystemTesting";
        }
    }
}
