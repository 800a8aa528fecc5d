using System.IO;
using System.Windows.Forms;
using Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid;
using Xunit;

namespace Quasaren.Tests.UI
{
    public class TreeGridViewTests
    {
        private static TreeGridView NewGrid()
        {
            var grid = new TreeGridView();
            grid.Columns.Add(new TreeGridColumn { Name = "ColName", Width = 150 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "ColAddress", Width = 100 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "ColOwner", Width = 80 });
            return grid;
        }

        [Fact]
        public void Saved_column_layout_is_restored_in_a_new_grid()
        {
            string path = Path.Combine(Path.GetTempPath(), "quasaren-tests-treegrid", "columns.nconfig");
            var grid = NewGrid();
            grid.Columns["ColAddress"].Width = 180;
            grid.Columns["ColOwner"].Visible = false;
            grid.SaveColumnsConfigure(path);

            var restored = NewGrid();
            restored.LoadColumnsConfigure(path);
            // (Mono keeps the column order fixed, so only widths and visibility are checked.)
            Assert.Equal(180, restored.Columns["ColAddress"].Width);
            Assert.False(restored.Columns["ColOwner"].Visible);
        }

        [Fact]
        public void Child_nodes_are_shown_only_while_their_parent_is_expanded()
        {
            var grid = NewGrid();
            var device1 = new TreeGridNode();
            var device2 = new TreeGridNode();
            grid.Nodes.Add(device1);
            grid.Nodes.Add(device2);
            var camera = new TreeGridNode();
            device1.Nodes.Add(camera);

            // The camera's row sits right below its device, before the next device.
            Assert.Equal(new[] { 0, 1, 2 }, new[] { device1.Index, camera.Index, device2.Index });
            Assert.False(camera.Visible);
            device1.Expand();
            Assert.True(camera.Visible);
            device1.Collapse();
            Assert.False(camera.Visible);

            device1.Nodes.Remove(camera);
            Assert.Equal(2, grid.Rows.Count);
        }
    }
}
