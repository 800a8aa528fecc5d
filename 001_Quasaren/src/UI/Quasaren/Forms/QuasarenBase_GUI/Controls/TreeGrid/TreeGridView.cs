using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Forms;

namespace Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid
{
    /// <summary>
    /// Grid whose rows form a tree (Nodes). The TreeGridColumn draws each node indented by its level
    /// with a +/- box; clicking the box, double-clicking the row or Right/Left expands and collapses
    /// it. With ShowFormHint a hint window shows the node's hint under the mouse. The column layout
    /// (order, width, visibility) is saved to and loaded from a file.
    /// </summary>
    public class TreeGridView : DataGridView
    {
        private readonly TreeGridNodeCollection nodes;

        public TreeGridView()
        {
            nodes = new TreeGridNodeCollection(this);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ReadOnly = true;
            BackgroundColor = BasePalette.Graphite;
            GridColor = BasePalette.GraphiteLight;
            BorderStyle = BorderStyle.None;
            CellBorderStyle = DataGridViewCellBorderStyle.None;
            EnableHeadersVisualStyles = false;
            DefaultCellStyle.BackColor = BasePalette.Graphite;
            DefaultCellStyle.ForeColor = BasePalette.Gainsboro;
            DefaultCellStyle.SelectionBackColor = BasePalette.DimGray;
            DefaultCellStyle.SelectionForeColor = Color.White;
            ColumnHeadersDefaultCellStyle.BackColor = BasePalette.GraphiteLight;
            ColumnHeadersDefaultCellStyle.ForeColor = BasePalette.Silver;
        }

        /// <summary>The nodes at the top of the tree.</summary>
        public TreeGridNodeCollection Nodes
        {
            get { return nodes; }
        }

        /// <summary>Shows the hint of the node under the mouse in a FormHint.</summary>
        public bool ShowFormHint { get; set; }

        internal void InsertNodeRows(TreeGridNode node, int index)
        {
            foreach (TreeGridNode n in node.SelfAndDescendants().ToList())
            {
                n.Grid = this;
                if (n.Cells.Count == 0)
                    n.CreateCells(this);
                Rows.Insert(index++, n);
                n.Visible = n.IsShown;
                n.UpdateCells();
            }
        }

        internal void RemoveNodeRows(TreeGridNode node)
        {
            // Mono's grid keeps the current cell on a removed row and throws when it later leaves
            // that cell, so a current cell on the rows going away is cleared first.
            if (CurrentRow is TreeGridNode && node.SelfAndDescendants().Contains((TreeGridNode)CurrentRow))
                CurrentCell = null;
            foreach (TreeGridNode n in node.SelfAndDescendants().Reverse().ToList())
                if (n.Index >= 0 && n.DataGridView == this)
                    Rows.Remove(n);
        }

        /// <summary>Expands or collapses the node, keeping the current row on a shown row.</summary>
        public void Toggle(TreeGridNode node)
        {
            if (node.IsExpanded)
            {
                if (CurrentRow is TreeGridNode && ((TreeGridNode)CurrentRow) != node
                    && node.SelfAndDescendants().Contains((TreeGridNode)CurrentRow) && FirstVisibleColumn() != null)
                    CurrentCell = node.Cells[FirstVisibleColumn().Index];
                node.Collapse();
            }
            else
                node.Expand();
        }

        private DataGridViewColumn FirstVisibleColumn()
        {
            return Columns.GetFirstColumn(DataGridViewElementStates.Visible);
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Button == MouseButtons.Left)
            {
                var cell = Rows[e.RowIndex].Cells[e.ColumnIndex] as TreeGridCell;
                var node = Rows[e.RowIndex] as TreeGridNode;
                if (cell != null && node != null && node.Nodes.Count > 0 && cell.IsOnGlyph(e.X))
                {
                    Toggle(node);
                    return;
                }
            }
            base.OnCellMouseDown(e);
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (e.RowIndex >= 0)
            {
                var node = Rows[e.RowIndex] as TreeGridNode;
                if (node != null && node.Nodes.Count > 0)
                    Toggle(node);
            }
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            var node = CurrentRow as TreeGridNode;
            if (node != null && node.Nodes.Count > 0)
            {
                if (e.KeyCode == Keys.Right && !node.IsExpanded || e.KeyCode == Keys.Left && node.IsExpanded)
                {
                    Toggle(node);
                    return true;
                }
            }
            return base.ProcessDataGridViewKey(e);
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);
            if (ShowFormHint && e.RowIndex >= 0)
            {
                var node = Rows[e.RowIndex] as TreeGridNode;
                FormHint.ShowHint(node == null ? null : node.GetHint(), Cursor.Position);
            }
        }

        protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseLeave(e);
            if (ShowFormHint)
                FormHint.HideHint();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (ShowFormHint)
                FormHint.HideHint();
        }

        /// <summary>Writes each column's order, width and visibility to the file.</summary>
        public void SaveColumnsConfigure(string path)
        {
            var root = new XElement("Columns",
                Columns.Cast<DataGridViewColumn>().Select(c => new XElement("Column",
                    new XAttribute("Name", c.Name),
                    new XAttribute("DisplayIndex", c.DisplayIndex),
                    new XAttribute("Width", c.Width),
                    new XAttribute("Visible", c.Visible))));
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            root.Save(path);
        }

        /// <summary>Applies the column layout saved in the file; nothing happens when there is none.</summary>
        public void LoadColumnsConfigure(string path)
        {
            if (!File.Exists(path))
                return;
            // Read through File, so a path joined with '\' opens under MONO_IOMAP as File.Exists found it.
            XElement root;
            using (Stream stream = File.OpenRead(path))
                root = XElement.Load(stream);
            var order = new System.Collections.Generic.List<System.Tuple<DataGridViewColumn, int>>();
            foreach (XElement e in root.Elements("Column"))
            {
                DataGridViewColumn column = Columns[(string)e.Attribute("Name")];
                if (column == null)
                    continue;
                column.Width = (int)e.Attribute("Width");
                column.Visible = (bool)e.Attribute("Visible");
                order.Add(System.Tuple.Create(column, (int)e.Attribute("DisplayIndex")));
            }
            // Placing a column moves the others, so the columns are placed from the first position on.
            foreach (var placed in order.OrderBy(o => o.Item2))
                if (placed.Item2 >= 0 && placed.Item2 < Columns.Count)
                    placed.Item1.DisplayIndex = placed.Item2;
        }
    }
}
