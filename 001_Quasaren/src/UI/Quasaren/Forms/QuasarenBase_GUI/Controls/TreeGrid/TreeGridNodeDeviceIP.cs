using Quasaren.Common.Interfaces.Devices.IP;

namespace Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid
{
    /// <summary>Node of a network device: a device node that also shows the device's address.</summary>
    public class TreeGridNodeDeviceIP : TreeGridNodeDev
    {
        public TreeGridNodeDeviceIP(IDeviceIP device) : base(device)
        {
        }

        public override void UpdateCells()
        {
            base.UpdateCells();
            var address = ((IDeviceIP)Device).Address;
            SetCell("ColAddress", address == null ? null : address.ToString());
        }

        public override string GetHint()
        {
            return base.GetHint() + " " + ((IDeviceIP)Device).Address;
        }
    }
}
