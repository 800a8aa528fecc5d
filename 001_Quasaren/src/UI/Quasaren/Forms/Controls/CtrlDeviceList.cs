/*
 * A tree grid of devices and their cameras for a container: one set through Devices, or the
 * root's. RecreateNodes clears and rebuilds the tree. UpdateNodes, run every second while timer1
 * is enabled, removes nodes of devices that left the container, adds nodes for new ones and
 * refreshes the top-level cells. Selection changes become CameraSelected or DeviceSelected, plus
 * ObjectSelectedChanged when the selected object differs. The table dt pairs device names with an
 * expanded flag; it is read lazily from a per-user XML file as nodes are built and rewritten by
 * SaveUserFormsSettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.Devices.IP;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls.Menu;
using Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid;

namespace Quasaren.Forms.Controls
{
    /// <summary>
    /// The devices of a container (the root's devices when none is given) as a tree: a node per
    /// device with its cameras under it. A timer keeps the tree in step with the container (devices
    /// added or removed elsewhere) and refreshes the shown states. Selecting a node raises
    /// DeviceSelected or CameraSelected; a right click on the column headers shows or hides columns.
    /// Which device nodes are expanded is kept per user (dt) by SaveUserFormsSettings.
    /// </summary>
    public class CtrlDeviceList : UserControl
    {
        /// <summary>
        /// Appended to the cleaned user name to form the settings file name, e.g. user "operator"
        /// gives operator.DeviceList.xml.
        /// </summary>
        private const string UserSettingsFileSuffix = ".DeviceList.xml";

        /// <summary>
        /// Owns both context menus and the timer, so disposing it in Dispose releases them
        /// together.
        /// </summary>
        private readonly IContainer listComponents = new Container();
        private IDevicesContainer devices;
        /// <summary>
        /// The device or camera last reported through ObjectSelectedChanged. It is compared by
        /// reference so the event fires only when the object changes.
        /// </summary>
        private object selectedObject;

        protected TreeGridView treeGridView1;
        /// <summary>The expanded state of each device node (columns Device, Expanded), kept per user.</summary>
        protected DataTable dt;
        protected System.Windows.Forms.Timer timer1;
        protected NContextMenu cMenu;
        protected NContextMenu contextMenuColumns;
        protected TreeGridColumn ColName;
        protected DataGridViewTextBoxColumn ColType;
        protected DataGridViewTextBoxColumn ColAddress;
        protected DataGridViewTextBoxColumn ColState;
        protected DataGridViewTextBoxColumn ColCameras;
        protected DataGridViewTextBoxColumn ColWatcherCount;
        protected DataGridViewTextBoxColumn ColOwner;

        public event EventHandler<TreeGridNodeCameraEventArgs> CameraSelected;
        public event EventHandler<TreeGridNodeDeviceEventArgs> DeviceSelected;
        public event EventHandler<ObjectSelectedEventArgs> ObjectSelectedChanged;

        public CtrlDeviceList()
        {
            dt = new DataTable("DeviceList");
            dt.Columns.Add("Device", typeof(string));
            dt.Columns.Add("Expanded", typeof(bool));

            treeGridView1 = new TreeGridView { Dock = DockStyle.Fill, Name = "treeGridView1" };
            ColName = new TreeGridColumn { Name = "ColName", HeaderText = "Name", Width = 180 };
            ColType = NewColumn("ColType", "Type", 110);
            ColAddress = NewColumn("ColAddress", "Address", 120);
            ColState = NewColumn("ColState", "State", 90);
            ColCameras = NewColumn("ColCameras", "Cameras", 60);
            ColWatcherCount = NewColumn("ColWatcherCount", "Watchers", 60);
            ColOwner = NewColumn("ColOwner", "Owner", 90);
            treeGridView1.Columns.AddRange(new DataGridViewColumn[] { ColName, ColType, ColAddress, ColState, ColCameras, ColWatcherCount, ColOwner });

            cMenu = new NContextMenu(listComponents);
            cMenu.Items.Add(new NToolStripMenuItem("Expand all", null, (s, e) => SetAllExpanded(true)));
            cMenu.Items.Add(new NToolStripMenuItem("Collapse all", null, (s, e) => SetAllExpanded(false)));
            treeGridView1.ContextMenuStrip = cMenu;

            contextMenuColumns = new NContextMenu(listComponents);
            // Every column except the name column gets a show/hide item, so the tree column cannot
            // be hidden from this menu.
            foreach (DataGridViewColumn column in treeGridView1.Columns)
                if (column != ColName)
                    contextMenuColumns.Items.Add(new NToolStripMenuItemGridColumn(column));

            treeGridView1.CellMouseClick += TreeGridView1_CellMouseClick;
            treeGridView1.SelectionChanged += TreeGridView1_SelectionChanged;

            // Ticks once a second while enabled. A Forms timer raises Tick on the UI thread, so
            // UpdateNodes can touch the grid directly.
            timer1 = new System.Windows.Forms.Timer(listComponents) { Interval = 1000 };
            timer1.Tick += (s, e) => UpdateNodes();

            BackColor = BasePalette.Graphite;
            Controls.Add(treeGridView1);
            // Devices falls back to the root's container here, so the tree starts filled if the
            // root already exists.
            RecreateNodes();
        }

        private static DataGridViewTextBoxColumn NewColumn(string name, string header, int width)
        {
            return new DataGridViewTextBoxColumn { Name = name, HeaderText = header, Width = width, SortMode = DataGridViewColumnSortMode.NotSortable };
        }

        /// <summary>The devices shown; unset (null), the root's devices.</summary>
        [Browsable(false)]
        public IDevicesContainer Devices
        {
            get
            {
                if (devices != null)
                    return devices;
                // The fallback is evaluated on every read, so a root that appears later is picked
                // up by the next rebuild or update.
                return global::Quasaren.Common.Root.BaseQuasarenRoot == null ? null : global::Quasaren.Common.Root.BaseQuasarenRoot.Devices;
            }
            set
            {
                devices = value;
                // Any assignment, null included, rebuilds the whole tree.
                RecreateNodes();
            }
        }

        /// <summary>The device or camera of the selected node; setting it selects that object's node.</summary>
        [Browsable(false)]
        public object SelectedObject
        {
            get { return selectedObject; }
            set
            {
                // FindNode returns null both for null and for an object with no node. An unknown
                // non-null object leaves the selection untouched.
                TreeGridNode node = FindNode(value);
                if (node != null)
                {
                    // A camera node's device is expanded first so the selected row is visible.
                    if (node.Parent != null)
                        node.Parent.Expand();
                    treeGridView1.ClearSelection();
                    // Selecting the row raises SelectionChanged, whose handler updates
                    // selectedObject and fires the events; the field is not set here.
                    node.Selected = true;
                }
                else if (value == null)
                    treeGridView1.ClearSelection();
            }
        }

        /// <summary>Empties the tree and builds it again from Devices.</summary>
        public virtual void RecreateNodes()
        {
            // After clearing, every device counts as new to BuildDeviceNodes, so each node's
            // expanded state is restored from dt.
            treeGridView1.Nodes.Clear();
            IDevicesContainer container = Devices;
            if (container != null)
                BuildDeviceNodes(container.Devices.ToList(), null);
        }

        /// <summary>
        /// Adds a node for each device not shown yet, under parent (or at the top when null), and
        /// expands it as the user last left it.
        /// </summary>
        protected void BuildDeviceNodes(IEnumerable<IDevice> list, TreeGridNode parent)
        {
            if (list == null)
                return;
            TreeGridNodeCollection target = parent == null ? treeGridView1.Nodes : parent.Nodes;
            foreach (IDevice device in list.ToList())
            {
                // Checked by reference against device nodes anywhere in the tree, not just under
                // target. Repeated calls from UpdateNodes therefore add only devices not yet
                // shown.
                if (DeviceNodes().Any(n => n.Device == device))
                    continue;
                // Devices implementing IDeviceIP get the IP node type; all others get the plain
                // device node.
                TreeGridNodeDev node = device is IDeviceIP ? new TreeGridNodeDeviceIP((IDeviceIP)device) : new TreeGridNodeDev(device);
                target.Add(node);
                if (WasExpanded(device))
                    node.Expand();
            }
        }

        private IEnumerable<TreeGridNodeDev> DeviceNodes()
        {
            return AllNodes(treeGridView1.Nodes).OfType<TreeGridNodeDev>();
        }

        /// <summary>
        /// Depth-first, each parent before its children, and lazy. Callers that change the tree
        /// take a ToList copy first.
        /// </summary>
        private static IEnumerable<TreeGridNode> AllNodes(IEnumerable<TreeGridNode> nodes)
        {
            foreach (TreeGridNode node in nodes)
            {
                yield return node;
                foreach (TreeGridNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        private TreeGridNode FindNode(object obj)
        {
            if (obj == null)
                return null;
            // Compares the object by reference against each device and camera node; the first
            // match in depth-first order wins.
            return AllNodes(treeGridView1.Nodes).FirstOrDefault(n =>
                n is TreeGridNodeDev && ((TreeGridNodeDev)n).Device == obj || n is TreeGridNodeCamera && ((TreeGridNodeCamera)n).Camera == obj);
        }

        /// <summary>
        /// Brings the tree in step with Devices: nodes for new devices, none for removed ones, and
        /// the shown values refreshed.
        /// </summary>
        public void UpdateNodes()
        {
            IDevicesContainer container = Devices;
            // A missing container counts as empty, so every device node is removed.
            List<IDevice> list = container == null ? new List<IDevice>() : container.Devices.ToList();
            // ToList fixes the set before removal, so the lazy walk does not run over a tree that
            // is changing.
            foreach (TreeGridNodeDev node in DeviceNodes().Where(n => !list.Contains(n.Device)).ToList())
            {
                if (node.Parent != null)
                    node.Parent.Nodes.Remove(node);
                else
                    treeGridView1.Nodes.Remove(node);
                node.Dispose();
            }
            // Adds nodes for devices that joined; devices already shown are skipped by
            // BuildDeviceNodes.
            BuildDeviceNodes(list, null);
            // Only top-level nodes are asked to update their cells here; the copy keeps the loop
            // independent of the collection.
            foreach (TreeGridNode node in treeGridView1.Nodes.ToList())
                node.UpdateCells();
        }

        /// <summary>Expands the node of the object's device and collapses every other device node.</summary>
        public void OnlyOneExpand(object obj)
        {
            TreeGridNode target = FindNode(obj);
            // For a camera, its device node becomes the target. For an object with no node, target
            // is null and every device node collapses.
            if (target is TreeGridNodeCamera)
                target = target.Parent;
            foreach (TreeGridNodeDev node in DeviceNodes())
            {
                if (node == target)
                    node.Expand();
                else
                    node.Collapse();
            }
        }

        private void SetAllExpanded(bool expanded)
        {
            foreach (TreeGridNodeDev node in DeviceNodes())
                if (node.IsExpanded != expanded)
                    treeGridView1.Toggle(node);
        }

        private static string UserSettingsFile()
        {
            var root = global::Quasaren.Common.Root.BaseQuasarenRoot;
            // With no root, login or user, every session shares the file named "default".
            string user = root != null && root.CurrentLogin != null && root.CurrentLogin.User != null ? root.CurrentLogin.User.Name : "default";
            // Characters not allowed in file names become underscores, e.g. user a/b saves to
            // a_b.DeviceList.xml.
            foreach (char c in Path.GetInvalidFileNameChars())
                user = user.Replace(c, '_');
            return Path.Combine(Paths.UsersConfigurationDirectory, user + UserSettingsFileSuffix);
        }

        private bool WasExpanded(IDevice device)
        {
            // The file is read only while dt has no rows. Once rows are loaded, later calls use
            // them as they stand, whichever user is logged in by then.
            if (dt.Rows.Count == 0 && File.Exists(UserSettingsFile()))
                dt.ReadXml(UserSettingsFile());
            // Matches by device name only; a device with no matching row counts as collapsed.
            return dt.Rows.Cast<DataRow>().Any(r => (string)r["Device"] == device.Name && (bool)r["Expanded"]);
        }

        /// <summary>Saves, for the logged-in user, which device nodes are expanded.</summary>
        public void SaveUserFormsSettings()
        {
            // Rebuilt from the current nodes, so devices no longer shown drop out of the file.
            dt.Rows.Clear();
            foreach (TreeGridNodeDev node in DeviceNodes())
                dt.Rows.Add(node.Device.Name, node.IsExpanded);
            // CreateDirectory does nothing when the folder already exists and otherwise creates
            // it, so WriteXml has a folder to write to.
            Directory.CreateDirectory(Paths.UsersConfigurationDirectory);
            // WriteSchema stores the column definitions with the rows, so the file describes its
            // own Device and Expanded columns when read back.
            dt.WriteXml(UserSettingsFile(), XmlWriteMode.WriteSchema);
        }

        private void TreeGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the header row; only a right click there opens the column menu.
            if (e.RowIndex == -1 && e.Button == MouseButtons.Right)
            {
                foreach (NToolStripMenuItemGridColumn item in contextMenuColumns.Items)
                    item.UpdateChecked();
                contextMenuColumns.Show(Cursor.Position);
            }
        }

        private void TreeGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // With no selected row it falls back to CurrentRow, so clearing the selection can
            // still report the row that has focus.
            DataGridViewRow row = treeGridView1.SelectedRows.Count > 0 ? treeGridView1.SelectedRows[0] : treeGridView1.CurrentRow;
            object selected = null;
            if (row is TreeGridNodeCamera)
            {
                selected = ((TreeGridNodeCamera)row).Camera;
                CameraSelected?.Invoke(this, new TreeGridNodeCameraEventArgs((TreeGridNodeCamera)row));
            }
            else if (row is TreeGridNodeDev)
            {
                selected = ((TreeGridNodeDev)row).Device;
                DeviceSelected?.Invoke(this, new TreeGridNodeDeviceEventArgs((TreeGridNodeDev)row));
            }
            // Reselecting the same object fires DeviceSelected or CameraSelected again but not
            // ObjectSelectedChanged. A row of neither node type reports null.
            if (selected != selectedObject)
            {
                selectedObject = selected;
                ObjectSelectedChanged?.Invoke(this, new ObjectSelectedEventArgs(selected));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on an explicit Dispose, not from the finalizer path.
            if (disposing)
                listComponents.Dispose();
            base.Dispose(disposing);
        }
    }
}
