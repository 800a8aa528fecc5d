/*
 * Applies the skin colours to the grid background, grid lines, cells and column headers.
 */
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms.NBase_GUI.Controls
{
    /// <summary>Data grid in the skin colours.</summary>
    public class NDataGridView : DataGridView
    {
        public NDataGridView()
        {
            BackgroundColor = BasePalette.Graphite;
            GridColor = BasePalette.DimGray;
            DefaultCellStyle.BackColor = BasePalette.BlackLight;
            DefaultCellStyle.ForeColor = BasePalette.TextLight;
            // Without this, the system visual style paints the headers and ignores the header
            // colours set below.
            EnableHeadersVisualStyles = false;
            ColumnHeadersDefaultCellStyle.BackColor = BasePalette.GraphiteLight;
            ColumnHeadersDefaultCellStyle.ForeColor = BasePalette.TextLight;
        }
    }
}
