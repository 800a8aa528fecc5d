/*
 * Gives a combo box the skin's input colours, drawn flat instead of in the system's themed look.
 */
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms.NBase_GUI.Controls
{
    /// <summary>Combo box in the skin colours.</summary>
    public class NComboBox : ComboBox
    {
        public NComboBox()
        {
            BackColor = BasePalette.Gray1;
            ForeColor = BasePalette.TextLight;
            FlatStyle = FlatStyle.Flat;
        }
    }
}
