/*
 * A dockable window that puts the live Root.Setup object into a property grid. On Save it asks
 * that object to write itself and reports the boolean outcome in a message box. The grid edits the
 * selected object in place, so changes exist in memory before Save is pressed.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls;

namespace Quasaren.Config.Config_GUI.Forms
{
    /// <summary>
    /// Application settings window: the general settings (Root.Setup) in a property grid; Save
    /// writes them to the configuration storage.
    /// </summary>
    public class FormConfig2 : DockContent
    {
        private NPropertyGrid propertyGridSettings;
        private Button buttonSave;

        public FormConfig2()
        {
            InitializeComponent();
            Text = StaticTexts.text_applicationSettings;
            // The free-space limits open in the grid as their own fields.
            System.ComponentModel.TypeDescriptor.AddAttributes(typeof(Quasaren.Common.Configuration.QuasarenSetup.FreeSpace),
                new System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter)));
            propertyGridSettings.SelectedObject = Quasaren.Common.Root.Setup;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // SaveToFile's result picks the message. A null error text becomes an empty string so
            // the box still opens.
            if (Quasaren.Common.Root.Setup.SaveToFile())
                Messager.MsgShow(this, StaticTexts.text_applicationSettings, MessageType.Ok);
            else
                Messager.MsgShow(this, StaticTexts.text_errorConf ?? "", MessageType.Critical_Error);
        }

        /// <summary>
        /// The fill-docked grid is added before the bottom-docked button, so the button takes its
        /// strip first and the grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            propertyGridSettings = new NPropertyGrid { Dock = DockStyle.Fill };
            buttonSave = new Button { Text = "Save", Dock = DockStyle.Bottom, Height = 28, ForeColor = BasePalette.Silver };
            buttonSave.Click += buttonSave_Click;
            ClientSize = new System.Drawing.Size(500, 500);
            BackColor = BasePalette.Graphite;
            Controls.Add(propertyGridSettings);
            Controls.Add(buttonSave);
            Name = "FormConfig2";
        }
    }
}
