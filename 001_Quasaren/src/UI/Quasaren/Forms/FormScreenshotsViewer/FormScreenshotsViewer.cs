/*
 * Lists the names of the images folder's .jpg, .jpeg, .png and .bmp files once when the window
 * opens, newest write time first. The selected file is read anew and shown zoomed beside the list.
 * If loading fails, the error is logged and the picture box stays empty.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms
{
    /// <summary>
    /// Screenshots viewer: the image files of the images folder (Paths.QuasarenImagesDirectory),
    /// newest first; the chosen one is shown beside the list.
    /// </summary>
    public class FormScreenshotsViewer : DockContent
    {
        /// <summary>
        /// Matched against the lower-cased extension, so "SHOT.PNG" is listed too.
        /// </summary>
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".bmp" };

        private ListBox listBoxFiles;
        private PictureBox pictureBoxImage;

        public FormScreenshotsViewer()
        {
            InitializeComponent();
            Text = StaticTexts.text_ScreenshotsViewer;
            LoadFiles();
        }

        private void LoadFiles()
        {
            listBoxFiles.Items.Clear();
            if (!Directory.Exists(Paths.QuasarenImagesDirectory))
                return;
            foreach (FileInfo file in new DirectoryInfo(Paths.QuasarenImagesDirectory).GetFiles()
                .Where(f => ImageExtensions.Contains(f.Extension.ToLowerInvariant()))
                .OrderByDescending(f => f.LastWriteTime))
                listBoxFiles.Items.Add(file.Name);
        }

        private void listBoxFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous image is detached from the picture box before it is disposed, so the
            // box never paints a disposed bitmap.
            Image old = pictureBoxImage.Image;
            pictureBoxImage.Image = null;
            old?.Dispose();
            if (listBoxFiles.SelectedItem == null)
                return;
            // Image.FromStream needs its stream for the image's whole lifetime, so the image is
            // copied into a new Bitmap before the using block closes the stream.
            try
            {
                // Read into memory so the file stays free while it is shown.
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(Path.Combine(Paths.QuasarenImagesDirectory, (string)listBoxFiles.SelectedItem))))
                    pictureBoxImage.Image = new Bitmap(Image.FromStream(ms));
            }
            catch (Exception ex)
            {
                // Reached when, for example, a listed file was deleted or cannot be read as an
                // image.
                Quasaren.Common.Root.LogException(ex);
            }
        }

        private void InitializeComponent()
        {
            listBoxFiles = new ListBox { Dock = DockStyle.Left, Width = 220, BackColor = BasePalette.BlackLight, ForeColor = BasePalette.Silver };
            listBoxFiles.SelectedIndexChanged += listBoxFiles_SelectedIndexChanged;
            pictureBoxImage = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            ClientSize = new Size(800, 500);
            BackColor = BasePalette.Graphite;
            Controls.Add(pictureBoxImage);
            Controls.Add(listBoxFiles);
            Name = "FormScreenshotsViewer";
        }
    }
}
