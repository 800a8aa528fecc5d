using System.Windows.Forms;

namespace Quasaren.Forms.FileDialog
{
    /// <summary>Save-file dialog whose ShowDialog answers true when a file name was accepted.</summary>
    public class NSaveFileDialog : NFileDialog
    {
        private readonly SaveFileDialog dialog;

        public NSaveFileDialog() : this(new SaveFileDialog())
        {
        }

        private NSaveFileDialog(SaveFileDialog dialog) : base(dialog)
        {
            this.dialog = dialog;
        }

        /// <summary>Asks before an existing file is overwritten.</summary>
        public bool OverwritePrompt
        {
            get { return dialog.OverwritePrompt; }
            set { dialog.OverwritePrompt = value; }
        }
    }
}
