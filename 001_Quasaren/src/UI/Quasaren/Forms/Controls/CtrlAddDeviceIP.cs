/*
 * Form content for adding a device: an address editor, a device-type list headed by a detect
 * entry, login, password and a start-cameras check box. Add, or Enter in the address fields,
 * copies everything into a DeviceInfoForFactory, raises ApplyChanges with it and closes the
 * hosting form. Cancel or Escape closes the form without raising anything. The detect entry is a
 * plain string and every other entry is a DeviceTypeSupported, and that type difference tells
 * detection from a manual choice.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quasaren.Common.Base.Devices;
using Quasaren.Common.CtrlsProperty;
using Quasaren.Common.Enums;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls;

namespace Quasaren.Forms.Controls
{
    /// <summary>
    /// The add-device dialog's content: address, device kind (detected, or one chosen by hand),
    /// login and password, and whether to start the cameras. Add (or Enter) raises ApplyChanges
    /// with what the factory needs and closes the dialog; Cancel (or Escape) just closes it.
    /// </summary>
    public class CtrlAddDeviceIP : UserControl
    {
        /// <summary>
        /// Added as a plain string at index 0 so it is never mistaken for a DeviceTypeSupported
        /// item.
        /// </summary>
        private const string AutodetectText = "Detect";

        private readonly AddressIPBaseControl address;
        private readonly NComboBox comboType;
        private readonly NTextBox textLogin;
        private readonly NTextBox textPassword;
        private readonly CheckBox checkRunChannels;

        public event DeviceInfoForFactoryEventHandler ApplyChanges;

        public CtrlAddDeviceIP()
        {
            Text = "Add device";
            BackColor = BasePalette.Graphite;
            ForeColor = BasePalette.Silver;
            Size = new Size(270, 215);

            address = new AddressIPBaseControl { Location = new Point(3, 3) };
            address.EnterKeyPressed += (s, e) => Apply();
            address.EscapeKeyPressed += (s, e) => CloseDialog();

            var labelType = new Label { Text = "Device type", AutoSize = true, Location = new Point(6, 56) };
            comboType = new NComboBox { Location = new Point(6, 72), Width = 250, DropDownStyle = ComboBoxStyle.DropDownList };
            comboType.Items.Add(AutodetectText);
            // Network kinds the program can run; the capture cards and files are added elsewhere.
            foreach (DeviceType type in Enum.GetValues(typeof(DeviceType)).Cast<DeviceType>().Distinct())
                if (type != DeviceType.Unknown && type < DeviceType.PCICard && DeviceTypeSupported.Supported[type])
                    comboType.Items.Add(new DeviceTypeSupported(type));
            // Index 0 is the detect entry, so detection is the default.
            comboType.SelectedIndex = 0;

            var labelLogin = new Label { Text = "Login", AutoSize = true, Location = new Point(6, 100) };
            textLogin = new NTextBox { Location = new Point(6, 116), Width = 120 };
            var labelPassword = new Label { Text = "Password", AutoSize = true, Location = new Point(136, 100) };
            textPassword = new NTextBox { Location = new Point(136, 116), Width = 120, UseSystemPasswordChar = true };
            checkRunChannels = new CheckBox { Text = "Start cameras", Checked = true, AutoSize = true, Location = new Point(6, 146) };

            var buttonAdd = new CtrlNPicture { Text = "Add", Size = new Size(78, 22), Location = new Point(96, 180), Status = CtrlNPicture.ctrlState.Focused };
            buttonAdd.Click += (s, e) => Apply();
            var buttonCancel = new CtrlNPicture { Text = "Cancel", Size = new Size(78, 22), Location = new Point(180, 180) };
            buttonCancel.Click += (s, e) => CloseDialog();

            Controls.AddRange(new Control[] { address, labelType, comboType, labelLogin, textLogin, labelPassword, textPassword, checkRunChannels, buttonAdd, buttonCancel });
        }

        /// <summary>The kind chosen by hand; DeviceIPAutodetect while the kind is to be detected.</summary>
        public DeviceType TypeOfDevice
        {
            get
            {
                var chosen = comboType.SelectedItem as DeviceTypeSupported;
                // The detect string is not a DeviceTypeSupported, so the cast gives null and
                // DeviceIPAutodetect is reported.
                return chosen == null ? DeviceType.DeviceIPAutodetect : chosen.deviceType;
            }
        }

        private void Apply()
        {
            // Writes the typed host and port into the address control's AddrIP before it is cloned
            // below.
            address.ApplyChanges();
            // The receiver gets a clone of the address, not the object the address control keeps
            // editing.
            var info = new DeviceInfoForFactory
            {
                Address = address.AddrIP.Clone(),
                IsManual = comboType.SelectedItem is DeviceTypeSupported,
                TypeOfDevice = TypeOfDevice,
                IsRunChannels = checkRunChannels.Checked,
                Login = textLogin.Text,
                Password = textPassword.Text
            };
            // Raised before CloseDialog, so handlers run while the form is still open. With no
            // handler the dialog still closes.
            ApplyChanges?.Invoke(this, new DeviceInfoForFactoryEventArgs(info));
            CloseDialog();
        }

        private void CloseDialog()
        {
            // FindForm gives null when the control sits on no form, and then nothing is closed.
            Form form = FindForm();
            if (form != null)
                form.Close();
        }
    }
}
