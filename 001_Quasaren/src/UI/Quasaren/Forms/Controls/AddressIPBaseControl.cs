/*
 * A host text box and port spinner for one AddressIP object. Setting AddrIP copies its values into
 * the fields, and ApplyChanges copies the fields back into that same object, so edits reach it
 * only when ApplyChanges is called. Enter and Escape in either field are swallowed and passed on
 * as events for a parent dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasaren.Common.Base;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls;

namespace Quasaren.Forms.Controls
{
    /// <summary>
    /// Edits a network address (host and port). ApplyChanges writes what was typed into AddrIP;
    /// Enter and Escape in the fields raise EnterKeyPressed and EscapeKeyPressed.
    /// </summary>
    public class AddressIPBaseControl : UserControl
    {
        private readonly NTextBox textBoxHost;
        private readonly NumericUpDown numericPort;
        /// <summary>
        /// Never null: the initializer and the setter both supply a new AddressIP in place of null.
        /// </summary>
        private AddressIP addrIP = new AddressIP();

        public event KeyEventHandler EnterKeyPressed;
        public event KeyEventHandler EscapeKeyPressed;

        public AddressIPBaseControl()
        {
            BackColor = BasePalette.Graphite;
            ForeColor = BasePalette.Silver;
            Size = new Size(260, 50);
            var labelHost = new Label { Text = "Address", AutoSize = true, Location = new Point(3, 6) };
            textBoxHost = new NTextBox { Location = new Point(3, 22), Width = 170 };
            var labelPort = new Label { Text = "Port", AutoSize = true, Location = new Point(180, 6) };
            // The 1..65535 range covers the non-zero TCP and UDP port numbers.
            numericPort = new NumericUpDown { Location = new Point(180, 22), Width = 70, Minimum = 1, Maximum = 65535, BackColor = BasePalette.Gray1, ForeColor = BasePalette.TextLight };
            textBoxHost.KeyDown += Field_KeyDown;
            numericPort.KeyDown += Field_KeyDown;
            Controls.AddRange(new Control[] { labelHost, textBoxHost, labelPort, numericPort });
            ShowAddress();
        }

        /// <summary>The address edited; setting it shows it in the fields.</summary>
        public AddressIP AddrIP
        {
            get { return addrIP; }
            set
            {
                // Stores the given object itself, so ApplyChanges later writes into the caller's
                // instance.
                addrIP = value ?? new AddressIP();
                ShowAddress();
            }
        }

        private void ShowAddress()
        {
            textBoxHost.Text = addrIP.IP ?? string.Empty;
            // Clamped because NumericUpDown.Value throws outside Minimum..Maximum. A port of 0
            // shows as 1, and 70000 shows as 65535.
            numericPort.Value = Math.Max(numericPort.Minimum, Math.Min(numericPort.Maximum, addrIP.Port));
        }

        /// <summary>Writes the typed host and port into AddrIP.</summary>
        public void ApplyChanges()
        {
            // Leading and trailing spaces are dropped from the host. The port is whole because the
            // spinner has no decimal places.
            addrIP.IP = textBoxHost.Text.Trim();
            addrIP.Port = (int)numericPort.Value;
        }

        private void Field_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SuppressKeyPress keeps the key from reaching the field, so no character or beep
                // follows.
                e.SuppressKeyPress = true;
                EnterKeyPressed?.Invoke(this, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                EscapeKeyPressed?.Invoke(this, e);
            }
        }
    }
}
