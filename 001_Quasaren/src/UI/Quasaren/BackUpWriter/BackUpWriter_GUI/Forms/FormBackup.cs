/*
 * Backs up the configuration folder into a zip file the user picks, and restores it from one. The
 * constructor builds two buttons; each click handler asks for a file, does its zip work inside a
 * try, and reports success through Messager. Any exception is logged and its message is shown
 * instead. Restore writes the archive's files over the folder's files and then asks for a restart.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Quasaren.Common.Static;
using Quasaren.Forms.FileDialog;
using Quasaren.Forms.NBase_GUI;

namespace Quasaren.BackUpWriter.BackUpWriter_GUI.Forms
{
    /// <summary>
    /// Configuration backup: writes the configuration folder into a chosen zip file, or restores
    /// it from one (the files of the archive replace those of the folder; the program uses them
    /// after a restart).
    /// </summary>
    public class FormBackup : FormBase
    {
        public FormBackup()
        {
            Name = "FormBackup";
            Text = StaticTexts.text_configurationBackup;
            StartPosition = FormStartPosition.CenterParent;
            // The height of 90 holds the two 40-pixel buttons stacked.
            ClientSize = new System.Drawing.Size(360, 90);
            Button buttonBackup = new Button { Text = StaticTexts.text_configurationBackup + "...", Dock = DockStyle.Top, Height = 40 };
            buttonBackup.Click += buttonBackup_Click;
            Button buttonRestore = new Button { Text = StaticTexts.text_restoreConfiguration + "...", Dock = DockStyle.Top, Height = 40 };
            buttonRestore.Click += buttonRestore_Click;
            // Top-docked controls are laid out starting from the last one added. Adding Restore
            // first therefore puts Backup at the top and Restore below it.
            Controls.Add(buttonRestore);
            Controls.Add(buttonBackup);
        }

        private void buttonBackup_Click(object sender, EventArgs e)
        {
            NSaveFileDialog dialog = new NSaveFileDialog { DefaultExt = "zip", Filter = "ZIP|*.zip", FileName = "Configuration_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") };
            // The program's dialog returns a bool here; false means the user cancelled, so nothing
            // is written.
            if (!dialog.ShowDialog())
                return;
            try
            {
                // CreateFromDirectory throws if the target file already exists, so a file the user
                // chose to overwrite is deleted first.
                if (File.Exists(dialog.FileName))
                    File.Delete(dialog.FileName);
                // This does nothing if the folder exists. On a first run it gives
                // CreateFromDirectory a source folder, which yields an empty archive.
                Directory.CreateDirectory(Paths.ConfigurationDirectory);
                ZipFile.CreateFromDirectory(Paths.ConfigurationDirectory, dialog.FileName);
                Messager.MsgShow(this, StaticTexts.text_configurationBackup, MessageType.Ok);
            }
            catch (Exception ex)
            {
                Quasaren.Common.Root.LogException(ex);
                Messager.MsgShow(this, ex.Message, MessageType.Error);
            }
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            NOpenFileDialog dialog = new NOpenFileDialog { DefaultExt = "zip", Filter = "ZIP|*.zip" };
            if (!dialog.ShowDialog())
                return;
            try
            {
                // Entry names are combined with this absolute root, so each target is a full path.
                string root = Path.GetFullPath(Paths.ConfigurationDirectory);
                using (ZipArchive archive = ZipFile.OpenRead(dialog.FileName))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // FullName keeps the archive's folder structure; for example, sub/a.xml is
                        // written to root\sub\a.xml.
                        string target = Path.GetFullPath(Path.Combine(root, entry.FullName));
                        // Folder entries have an empty Name and are skipped. Their folders are
                        // created when the files inside them are extracted.
                        if (entry.Name.Length == 0)
                            continue;
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        // Overwrite is on, so existing files are replaced. Files in the folder
                        // that are not in the archive stay.
                        entry.ExtractToFile(target, true);
                    }
                }
                Messager.MsgShow(this, StaticTexts.text_PleaseRestartTheNMStoApplyTheChanges, MessageType.Ok);
            }
            catch (Exception ex)
            {
                Quasaren.Common.Root.LogException(ex);
                Messager.MsgShow(this, ex.Message, MessageType.Error);
            }
        }
    }
}
