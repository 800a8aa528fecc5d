using System.Drawing;
using System.Windows.Forms;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Forms.Controls.Enums;

namespace Quasaren.Forms.Controls.Enums
{
    /// <summary>What a list lets the user drag out of it.</summary>
    public enum DragMode
    {
        none,
        streams
    }
}

namespace Quasaren.Forms.NBase_GUI.Controls
{
    /// <summary>The skin a control is drawn with.</summary>
    public enum CalsavexPaleteMode
    {
        Office,
        Dark
    }
}

namespace Quasaren.Forms.Controls
{
    /// <summary>
    /// The streams of the devices grouped by device; in DragMode.streams a stream can be dragged
    /// (onto a video window).
    /// </summary>
    public class CtrlStreamsGroupsList : UserControl
    {
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
        private IDevicesContainer devices;

        public DragMode dragMode { get; set; }

        public NBase_GUI.Controls.CalsavexPaleteMode PaleteMode { get; set; }

        public CtrlStreamsGroupsList()
        {
            Controls.Add(tree);
            tree.ItemDrag += (s, e) =>
            {
                if (dragMode == DragMode.streams && ((TreeNode)e.Item).Tag is ICameraStream stream)
                    DoDragDrop(stream, DragDropEffects.Copy | DragDropEffects.Move);
            };
        }

        public IDevicesContainer Devices
        {
            get { return devices; }
            set
            {
                devices = value;
                tree.Nodes.Clear();
                if (devices == null)
                    return;
                foreach (IDevice device in devices.Devices)
                {
                    TreeNode group = tree.Nodes.Add(device.Name);
                    group.Tag = device;
                    foreach (ICameraStream stream in device.Channels)
                        group.Nodes.Add(new TreeNode(stream.Name) { Tag = stream });
                }
                tree.ExpandAll();
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            tree.BackColor = BackColor;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            tree.ForeColor = ForeColor;
        }
    }
}
