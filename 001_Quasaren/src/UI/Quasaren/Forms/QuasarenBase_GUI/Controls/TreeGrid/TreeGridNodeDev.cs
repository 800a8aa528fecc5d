using System.Linq;
using Quasaren.Common.Base.Devices;
using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid
{
    /// <summary>
    /// Node of a device: shows its name, kind and connection state, with a child node for each of
    /// its cameras. UpdateCells brings the values and the camera nodes up to date.
    /// </summary>
    public class TreeGridNodeDev : TreeGridNode
    {
        public TreeGridNodeDev(IDevice device)
        {
            Device = device;
            foreach (ICamera camera in Cameras())
                Nodes.Add(new TreeGridNodeCamera(camera));
        }

        public IDevice Device { get; }

        private System.Collections.Generic.IEnumerable<ICamera> Cameras()
        {
            var video = Device as IDeviceVideo;
            return video != null ? video.Cameras.ToList() : Device.Channels.OfType<ICamera>().ToList();
        }

        public override void UpdateCells()
        {
            SetCell("ColName", Device.Name);
            SetCell("ColType", DeviceTypeSupported.Dictionary[Device.Type]);
            SetCell("ColState", Device.IsConnected ? "Connected" : "Disconnected");
            SetCell("ColCameras", Cameras().Count());

            // Cameras the device gained get a node; nodes of cameras it lost go.
            var cameras = Cameras().ToList();
            foreach (TreeGridNodeCamera node in Nodes.OfType<TreeGridNodeCamera>().Where(n => !cameras.Contains(n.Camera)).ToList())
                Nodes.Remove(node);
            foreach (ICamera camera in cameras.Where(c => !Nodes.OfType<TreeGridNodeCamera>().Any(n => n.Camera == c)))
                Nodes.Add(new TreeGridNodeCamera(camera));
            foreach (TreeGridNode node in Nodes)
                node.UpdateCells();
        }

        public override string GetHint()
        {
            return Device.Name + " (" + DeviceTypeSupported.Dictionary[Device.Type] + ")";
        }
    }
}
