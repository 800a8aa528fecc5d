using System.Windows.Forms;

namespace Quasaren.FileSystem.NRecorder_GUI.Forms
{
    /// <summary>The recorder window, kept by the server console's Root.</summary>
    public class RecorderForm : Form
    {
        public RecorderForm()
        {
            Text = "Recorder";
        }
    }
}
