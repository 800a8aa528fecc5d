/*
 * Event data that carries a selected camera node or device node. Each class takes the node in its
 * constructor and exposes it through a read-only property.
 */
using System;

namespace Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid
{
    /// <summary>A camera node was selected.</summary>
    public class TreeGridNodeCameraEventArgs : EventArgs
    {
        public TreeGridNodeCameraEventArgs(TreeGridNodeCamera node)
        {
            Node = node;
        }

        public TreeGridNodeCamera Node { get; }
    }

    /// <summary>A device node was selected.</summary>
    public class TreeGridNodeDeviceEventArgs : EventArgs
    {
        public TreeGridNodeDeviceEventArgs(TreeGridNodeDev node)
        {
            Node = node;
        }

        public TreeGridNodeDev Node { get; }
    }
}
