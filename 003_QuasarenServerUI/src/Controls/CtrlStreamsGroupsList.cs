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
    /// The streams of the devices grouped by device, kept in step with the devices the container
    /// adds and removes; in DragMode.streams a stream can be dragged (onto a video window).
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
                if (devices != null)
                {
                    devices.DeviceAdded -= Devices_Changed;
                    devices.DeviceRemoved -= Devices_Changed;
                }
                devices = value;
                tree.Nodes.Clear();
                if (devices == null)
                    return;
                devices.DeviceAdded += Devices_Changed;
                devices.DeviceRemoved += Devices_Changed;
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

        /// <summary>Lists the devices again when the container adds or removes one, on the control's thread.</summary>
        private void Devices_Changed(object sender, EventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke(new EventHandler(Devices_Changed), sender, e);
            else
                Devices = devices;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Devices = null;
            base.Dispose(disposing);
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
