/*
 * Applies the skin colours to the property grid's view, lines, category names and help area, and
 * hides its toolbar.
 */
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms.NBase_GUI.Controls
{
    /// <summary>Property grid in the skin colours.</summary>
    public class NPropertyGrid : PropertyGrid
    {
        public NPropertyGrid()
        {
            BackColor = BasePalette.Graphite;
            ViewBackColor = BasePalette.GraphiteLight;
            ViewForeColor = BasePalette.TextLight;
            LineColor = BasePalette.Graphite;
            HelpBackColor = BasePalette.Graphite;
            HelpForeColor = BasePalette.TextLight;
            CategoryForeColor = BasePalette.Silver;
            ToolbarVisible = false;
        }
    }
}
