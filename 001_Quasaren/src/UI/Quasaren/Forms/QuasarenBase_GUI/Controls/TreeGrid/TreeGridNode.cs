using System.Drawing;
using System.Windows.Forms;

namespace Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid
{
    /// <summary>
    /// Row of a TreeGridView that is also a tree node: its child nodes are rows placed right below
    /// it, shown while it is expanded and hidden while it is collapsed.
    /// </summary>
    public class TreeGridNode : DataGridViewRow
    {
        private readonly TreeGridNodeCollection nodes;
        private bool isExpanded;

        public TreeGridNode()
        {
            nodes = new TreeGridNodeCollection(this);
        }

        /// <summary>The child nodes.</summary>
        public TreeGridNodeCollection Nodes
        {
            get { return nodes; }
        }

        /// <summary>The parent node; null for a node at the top of the tree.</summary>
        public TreeGridNode Parent { get; internal set; }

        /// <summary>The grid the node belongs to (also while it is not a row of it yet).</summary>
        public TreeGridView Grid { get; internal set; }

        /// <summary>Depth in the tree: 0 at the top.</summary>
        public int Level
        {
            get { return Parent == null ? 0 : Parent.Level + 1; }
        }

        /// <summary>Image drawn before the node's text in the tree column.</summary>
        public Image Image { get; set; }

        /// <summary>
        /// Writes the node's values into its cells; the grid calls it once the node's row is added.
        /// A plain node keeps the values it was given.
        /// </summary>
        public virtual void UpdateCells()
        {
        }

        /// <summary>Sets the value of the node's cell in the named column, when the grid has that column.</summary>
        protected void SetCell(string columnName, object value)
        {
            if (Grid == null || Index < 0 || !Grid.Columns.Contains(columnName))
                return;
            DataGridViewCell cell = Cells[Grid.Columns[columnName].Index];
            if (!Equals(cell.Value, value))
                cell.Value = value;
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
        }

        /// <summary>True while every ancestor is expanded, so the row is shown.</summary>
        internal bool IsShown
        {
            get
            {
                for (TreeGridNode p = Parent; p != null; p = p.Parent)
                    if (!p.isExpanded)
                        return false;
                return true;
            }
        }

        public void Expand()
        {
            if (isExpanded)
                return;
            isExpanded = true;
            UpdateChildrenVisibility();
        }

        public void Collapse()
        {
            if (!isExpanded)
                return;
            isExpanded = false;
            UpdateChildrenVisibility();
        }

        private void UpdateChildrenVisibility()
        {
            foreach (TreeGridNode child in nodes)
                child.UpdateVisibility();
            if (Grid != null && Index >= 0)
                Grid.InvalidateRow(Index);
        }

        internal void UpdateVisibility()
        {
            if (Grid != null && Index >= 0)
            {
                bool shown = IsShown;
                if (Visible != shown)
                    Visible = shown;
            }
            foreach (TreeGridNode child in nodes)
                child.UpdateVisibility();
        }

        /// <summary>Text shown in a hint over the node; the tree cell's text by default.</summary>
        public virtual string GetHint()
        {
            if (Grid == null || Index < 0)
                return null;
            foreach (DataGridViewCell cell in Cells)
                if (cell is TreeGridCell)
                    return cell.Value == null ? null : cell.Value.ToString();
            return null;
        }

        /// <summary>The node and all its descendants, in row order.</summary>
        internal System.Collections.Generic.IEnumerable<TreeGridNode> SelfAndDescendants()
        {
            yield return this;
            foreach (TreeGridNode child in nodes)
                foreach (TreeGridNode n in child.SelfAndDescendants())
                    yield return n;
        }
    }
}
