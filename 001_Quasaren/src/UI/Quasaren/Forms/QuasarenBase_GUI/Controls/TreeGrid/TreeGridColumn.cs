using System.Windows.Forms;

namespace Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid
{
    /// <summary>The column that draws the tree: its cells are TreeGridCells.</summary>
    public class TreeGridColumn : DataGridViewTextBoxColumn
    {
        public TreeGridColumn()
        {
            CellTemplate = new TreeGridCell();
        }
    }
}
