using System;
using System.Windows.Forms;

namespace Quasaren.Forms.NBase_GUI.Controls.Menu
{
    /// <summary>
    /// Menu item that shows and hides one grid column: its check mark follows the column's
    /// visibility and a click toggles it.
    /// </summary>
    public class NToolStripMenuItemGridColumn : NToolStripMenuItem
    {
        private readonly DataGridViewColumn column;

        public NToolStripMenuItemGridColumn(DataGridViewColumn column)
        {
            this.column = column;
            Text = column.HeaderText;
            UpdateChecked();
        }

        /// <summary>Sets the check mark from the column's present visibility.</summary>
        public void UpdateChecked()
        {
            Checked = column.Visible;
        }

        protected override void OnClick(EventArgs e)
        {
            column.Visible = !column.Visible;
            UpdateChecked();
            base.OnClick(e);
        }
    }
}
