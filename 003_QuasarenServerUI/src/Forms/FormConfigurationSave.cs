/*
 * Shows a ConfigurationSave control in a window, and clicking the picture control closes the form.
 */
using System;
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.ServerUI.Forms
{
    public partial class FormConfigurationSave : Form
    {
        public FormConfigurationSave()
        {
            InitializeComponent();
            
            // Applies the palette color again after designer setup.
            ctrlNPicture1.BackColor = BasePalette.DimGray;
        }

        private void ctrlNPicture1_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
