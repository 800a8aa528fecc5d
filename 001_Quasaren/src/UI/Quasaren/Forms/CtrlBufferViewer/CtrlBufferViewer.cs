using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms.Controls
{
    /// <summary>
    /// Buffer viewer of the test-mode keys (the first commit gives it no content).
    /// </summary>
    public class CtrlBufferViewer : UserControl
    {
        public CtrlBufferViewer()
        {
            Size = new System.Drawing.Size(400, 300);
            BackColor = BasePalette.Graphite;
        }
    }
}
