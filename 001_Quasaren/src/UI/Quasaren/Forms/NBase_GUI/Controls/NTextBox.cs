/*
 * Gives a text box the skin's input colours and a flat single-line border.
 */
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms.NBase_GUI.Controls
{
    /// <summary>Text box in the skin colours.</summary>
    public class NTextBox : TextBox
    {
        public NTextBox()
        {
            BackColor = BasePalette.Gray1;
            ForeColor = BasePalette.TextLight;
            BorderStyle = BorderStyle.FixedSingle;
        }
    }
}
