using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid
{
    /// <summary>
    /// Child nodes of a node (or the top nodes of a grid). Adding a node inserts its rows into the
    /// grid below the owner's last descendant; removing takes its rows out.
    /// </summary>
    public class TreeGridNodeCollection : IEnumerable<TreeGridNode>
    {
        private readonly List<TreeGridNode> list = new List<TreeGridNode>();
        private readonly TreeGridNode owner;
        private readonly TreeGridView grid;

        internal TreeGridNodeCollection(TreeGridNode owner)
        {
            this.owner = owner;
        }

        internal TreeGridNodeCollection(TreeGridView grid)
        {
            this.grid = grid;
        }

        private TreeGridView Grid
        {
            get { return grid ?? owner.Grid; }
        }

        public int Count
        {
            get { return list.Count; }
        }

        public TreeGridNode this[int index]
        {
            get { return list[index]; }
        }

        public void Add(TreeGridNode node)
        {
            node.Parent = owner;
            list.Add(node);
            TreeGridView g = Grid;
            if (g != null && (owner == null || owner.Index >= 0))
                g.InsertNodeRows(node, RowIndexAfterOwner());
        }

        /// <summary>Grid row index where a new last child's rows go.</summary>
        private int RowIndexAfterOwner()
        {
            TreeGridView g = Grid;
            if (owner == null)
                return g.Rows.Count;
            // The added node has no row yet, so the owner's last descendant with a row ends the block.
            TreeGridNode last = owner.SelfAndDescendants().LastOrDefault(n => n.Index >= 0);
            return last == null ? g.Rows.Count : last.Index + 1;
        }

        public bool Remove(TreeGridNode node)
        {
            if (!list.Remove(node))
                return false;
            TreeGridView g = Grid;
            if (g != null)
                g.RemoveNodeRows(node);
            node.Parent = null;
            return true;
        }

        public void Clear()
        {
            foreach (TreeGridNode node in list.ToArray())
                Remove(node);
        }

        public IEnumerator<TreeGridNode> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
