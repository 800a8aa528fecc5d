using System.ComponentModel;
using System.Windows.Forms;

namespace Quasaren.Forms.FileDialog
{
    /// <summary>Folder dialog whose ShowDialog answers true when a folder was chosen.</summary>
    public class NFolderBrowserDialog : Component
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        /// <summary>The chosen folder (or the folder selected when the dialog opens).</summary>
        public string SelectedPath
        {
            get { return dialog.SelectedPath; }
            set { dialog.SelectedPath = value; }
        }

        /// <summary>Shows the dialog; true when the user chose a folder.</summary>
        public bool ShowDialog()
        {
            return dialog.ShowDialog() == DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                dialog.Dispose();
            base.Dispose(disposing);
        }
    }
}
