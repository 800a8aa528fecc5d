/*
 * A tree grid node for one camera. UpdateCells writes the camera's name and shows its visibility
 * as Visible or Hidden. Each cell is written only when the grid has that column.
 */
using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.Forms.QuasarenBase_GUI.Controls.TreeGrid
{
    /// <summary>Node of a camera, under its device's node.</summary>
    public class TreeGridNodeCamera : TreeGridNode
    {
        public TreeGridNodeCamera(ICamera camera)
        {
            Camera = camera;
        }

        public ICamera Camera { get; }

        public override void UpdateCells()
        {
            SetCell("ColName", Camera.Name);
            SetCell("ColState", Camera.Visible ? "Visible" : "Hidden");
        }
    }
}
