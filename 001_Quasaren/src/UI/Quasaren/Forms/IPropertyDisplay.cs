using Quasaren.Forms.NBase_GUI.Controls;

namespace Quasaren.Forms
{
    /// <summary>A window with a property grid for the object it shows.</summary>
    public interface IPropertyDisplay
    {
        NPropertyGrid PropertyDisplay { get; set; }

        /// <summary>Brings the shown data up to date.</summary>
        void UpdateData();
    }
}
