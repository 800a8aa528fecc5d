using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms.NBase_GUI.Controls.Menu
{
    /// <summary>Main menu in the skin colours; its NToolStripMenuItems paint themselves.</summary>
    public class NMenuStrip : MenuStrip
    {
        public NMenuStrip()
        {
            Renderer = new NToolStripRenderer();
            BackColor = BasePalette.Graphite;
        }
    }
}
