/*
 * Shows the devices of a container in a read-only grid, one row per device with its name, type,
 * connection flag and channel count. The grid is rebuilt each time the Devices property is set. It
 * is not refreshed when the devices themselves change.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls;

namespace Quasaren.InputOutputModule.InputOutput_GUI.Forms
{
    /// <summary>
    /// Digital inputs/outputs window: the devices it is given, one row each with its state and
    /// channels.
    /// </summary>
    public class FormDIO : DockContent
    {
        private IDevicesContainer devices;
        private NDataGridView gridDevices;

        public FormDIO()
        {
            InitializeComponent();
            Text = "Digital IO";
        }

        /// <summary>Devices shown; setting them fills the list.</summary>
        public IDevicesContainer Devices
        {
            get { return devices; }
            set
            {
                devices = value;
                // Rows are cleared before the null check, so assigning null empties the grid.
                gridDevices.Rows.Clear();
                if (devices == null)
                    return;
                foreach (IDevice device in devices.Devices)
                    gridDevices.Rows.Add(device.Name, device.Type, device.IsConnected, device.Channels.Count);
            }
        }

        private void InitializeComponent()
        {
            gridDevices = new NDataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            gridDevices.Columns.Add("Device", "Device");
            gridDevices.Columns.Add("Type", "Type");
            gridDevices.Columns.Add("Connected", "Connected");
            gridDevices.Columns.Add("Channels", "Channels");
            ClientSize = new System.Drawing.Size(600, 300);
            BackColor = BasePalette.Graphite;
            Controls.Add(gridDevices);
            Name = "FormDIO";
        }
    }
}
