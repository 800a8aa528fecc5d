using System.Windows.Forms;
using Quasaren.Common.Base;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Common.CtrlsProperty
{
    /// <summary>
    /// Editor of an address: its IP (or host) and port, written back into the address as they
    /// change; read-only unless editable.
    /// </summary>
    public class AddressIPCtrl : UserControl
    {
        private readonly AddressIP address;

        public AddressIPCtrl(AddressIP address, bool editable)
        {
            this.address = address;
            Size = new System.Drawing.Size(260, 30);
            BackColor = BasePalette.Graphite;
            TextBox textBoxIP = new TextBox { Text = address.IP, Width = 150, Left = 3, Top = 4, ReadOnly = !editable };
            NumericUpDown numericPort = new NumericUpDown { Minimum = 0, Maximum = 65535, Value = address.Port, Width = 80, Left = 158, Top = 4, Enabled = editable };
            textBoxIP.TextChanged += (s, e) => this.address.IP = textBoxIP.Text;
            numericPort.ValueChanged += (s, e) => this.address.Port = (int)numericPort.Value;
            Controls.Add(textBoxIP);
            Controls.Add(numericPort);
        }
    }
}
