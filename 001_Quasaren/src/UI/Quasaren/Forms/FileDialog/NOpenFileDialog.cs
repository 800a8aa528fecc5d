using System.Windows.Forms;

namespace Quasaren.Forms.FileDialog
{
    /// <summary>Open-file dialog whose ShowDialog answers true when a file was chosen.</summary>
    public class NOpenFileDialog : NFileDialog
    {
        public NOpenFileDialog() : base(new OpenFileDialog())
        {
        }
    }
}
