/*
 * Fills a combo box with the root's cameras that are ICameraPTZ with EnabledPtz, and sends PTZ
 * commands to the selected one from a 3x5 grid of buttons. Direction and zoom buttons start a move
 * on mouse down and stop it on mouse up. Home, Go and Set call a PTZ function with the preset
 * number. Every command carries the current user's name, or an empty string when no one is logged
 * in.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Enums.PTZ;
using Quasaren.Common.Interfaces.Devices;
using Quasaren.Common.Interfaces.PTZ;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;

namespace Quasaren.Forms
{
    /// <summary>
    /// PTZ control panel: the PTZ cameras of the root's devices; holding a direction or zoom button
    /// moves the chosen camera until it is released; Home and the presets call its functions. Each
    /// command carries the logged-in user's name.
    /// </summary>
    public class FormPTZ : DockContent
    {
        private ComboBox comboBoxCameras;
        private NumericUpDown numericPreset;

        public FormPTZ()
        {
            InitializeComponent();
            Text = "PTZ";
            LoadCameras();
        }

        private void LoadCameras()
        {
            comboBoxCameras.Items.Clear();
            var devices = Quasaren.Common.Root.BaseQuasarenRoot?.Devices;
            if (devices == null)
                return;
            // The list is filled only in the constructor, and the first camera found is selected.
            foreach (ICamera camera in devices.GetCameraList().Where(c => c is ICameraPTZ ptz && ptz.EnabledPtz))
                comboBoxCameras.Items.Add(camera);
            if (comboBoxCameras.Items.Count > 0)
                comboBoxCameras.SelectedIndex = 0;
        }

        /// <summary>
        /// Null when nothing is selected, so the handlers' ?. calls then send nothing.
        /// </summary>
        private ICameraPTZ Camera => comboBoxCameras.SelectedItem as ICameraPTZ;

        private static string UserName => Quasaren.Common.Root.BaseQuasarenRoot?.CurrentLogin?.User?.Name ?? "";

        private void AddMoveButton(TableLayoutPanel panel, string text, int column, int row, int x, int y, int z)
        {
            Button button = new Button { Text = text, Dock = DockStyle.Fill, ForeColor = BasePalette.Silver };
            // From the calls in InitializeComponent: x is -1 for left and 1 for right, y is 1 for
            // up and -1 for down, and z is 1 for zoom in and -1 for zoom out.
            button.MouseDown += (s, e) => Camera?.PtzMove(x, y, z, UserName);
            button.MouseUp += (s, e) => Camera?.PtzStop(UserName);
            panel.Controls.Add(button, column, row);
        }

        private void AddFunctionButton(TableLayoutPanel panel, string text, int column, int row, PTZcameraFunction function)
        {
            Button button = new Button { Text = text, Dock = DockStyle.Fill, ForeColor = BasePalette.Silver };
            // The preset number (1 to 255) is read at click time; Home receives it as well.
            button.Click += (s, e) => Camera?.PtzFunction(function, (int)numericPreset.Value, UserName);
            panel.Controls.Add(button, column, row);
        }

        private void InitializeComponent()
        {
            comboBoxCameras = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            TableLayoutPanel panelButtons = new TableLayoutPanel { Dock = DockStyle.Top, Height = 180, ColumnCount = 3, RowCount = 5 };
            for (int i = 0; i < 3; i++)
                panelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            for (int i = 0; i < 5; i++)
                panelButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 34));
            AddMoveButton(panelButtons, "↑", 1, 0, 0, 1, 0);
            AddMoveButton(panelButtons, "←", 0, 1, -1, 0, 0);
            AddFunctionButton(panelButtons, "Home", 1, 1, PTZcameraFunction.Home);
            AddMoveButton(panelButtons, "→", 2, 1, 1, 0, 0);
            AddMoveButton(panelButtons, "↓", 1, 2, 0, -1, 0);
            AddMoveButton(panelButtons, "Zoom +", 0, 3, 0, 0, 1);
            AddMoveButton(panelButtons, "Zoom -", 2, 3, 0, 0, -1);
            numericPreset = new NumericUpDown { Dock = DockStyle.Fill, Minimum = 1, Maximum = 255 };
            panelButtons.Controls.Add(numericPreset, 0, 4);
            AddFunctionButton(panelButtons, "Go", 1, 4, PTZcameraFunction.GoToPreset);
            AddFunctionButton(panelButtons, "Set", 2, 4, PTZcameraFunction.SetPreset);
            ClientSize = new System.Drawing.Size(220, 400);
            BackColor = BasePalette.Graphite;
            Controls.Add(panelButtons);
            Controls.Add(comboBoxCameras);
            Name = "FormPTZ";
        }
    }
}
