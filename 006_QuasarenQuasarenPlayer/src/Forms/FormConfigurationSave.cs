/*
 * Dialog that hosts a ConfigurationSave control and closes when its picture button is clicked. The
 * button's palette colour is reapplied after layout.
 */
using System;
using System.Windows.Forms;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.QuasarenPlayer.Forms
{
    public partial class FormConfigurationSave : Form
    {
        public FormConfigurationSave()
        {
            InitializeComponent();
            ctrlNPicture1.BackColor = BasePalette.DimGray;
        }

        private void ctrlNPicture1_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
