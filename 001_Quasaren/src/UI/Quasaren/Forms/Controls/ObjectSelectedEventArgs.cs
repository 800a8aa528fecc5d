using System;

namespace Quasaren.Forms.Controls
{
    /// <summary>The object (device or camera) selected in a list; null when none is.</summary>
    public class ObjectSelectedEventArgs : EventArgs
    {
        public ObjectSelectedEventArgs(object selectedObject)
        {
            SelectedObject = selectedObject;
        }

        public object SelectedObject { get; }
    }
}
