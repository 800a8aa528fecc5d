using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms.NBase_GUI.Controls.Menu
{
    /// <summary>Tool strip in the skin colours: flat BackColor, no system gradient.</summary>
    public class NToolStrip : ToolStrip
    {
        public NToolStrip()
        {
            Renderer = new NToolStripRenderer();
            BackColor = BasePalette.Graphite;
        }
    }
}
