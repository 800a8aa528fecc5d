using System.ComponentModel;
using System.Windows.Forms;

namespace Quasaren.Forms.FileDialog
{
    /// <summary>
    /// Common part of the product's file dialogs: the system dialog with the settings the callers
    /// use, shown modally by ShowDialog, which answers true when the user accepted a file.
    /// </summary>
    public abstract class NFileDialog : Component
    {
        private readonly System.Windows.Forms.FileDialog dialog;

        protected NFileDialog(System.Windows.Forms.FileDialog dialog)
        {
            this.dialog = dialog;
        }

        public string DefaultExt
        {
            get { return dialog.DefaultExt; }
            set { dialog.DefaultExt = value; }
        }

        public string Filter
        {
            get { return dialog.Filter; }
            set { dialog.Filter = value; }
        }

        public int FilterIndex
        {
            get { return dialog.FilterIndex; }
            set { dialog.FilterIndex = value; }
        }

        public string InitialDirectory
        {
            get { return dialog.InitialDirectory; }
            set { dialog.InitialDirectory = value; }
        }

        /// <summary>The chosen file (or the name proposed before ShowDialog).</summary>
        public string FileName
        {
            get { return dialog.FileName; }
            set { dialog.FileName = value; }
        }

        /// <summary>Window that owns the dialog when it is a Windows Forms window (IWin32Window).</summary>
        public object Owner { get; set; }

        /// <summary>Shows the dialog; true when the user accepted a file.</summary>
        public bool ShowDialog()
        {
            return (Owner is IWin32Window owner ? dialog.ShowDialog(owner) : dialog.ShowDialog()) == DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                dialog.Dispose();
            base.Dispose(disposing);
        }
    }
}
