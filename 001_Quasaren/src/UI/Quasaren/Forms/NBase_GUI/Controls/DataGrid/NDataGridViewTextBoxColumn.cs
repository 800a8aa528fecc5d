using System.Windows.Forms;

namespace Quasaren.Forms.NBase_GUI.Controls.DataGrid
{
    /// <summary>Text column of NDataGridView; its cells are NDataGridViewTextBoxCells.</summary>
    public class NDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        public NDataGridViewTextBoxColumn()
        {
            CellTemplate = new NDataGridViewTextBoxCell();
        }
    }
}
