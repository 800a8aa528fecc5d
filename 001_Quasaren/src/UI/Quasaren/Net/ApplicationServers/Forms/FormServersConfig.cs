/*
 * Puts the configuration object of the application settings manager into a property grid, which
 * edits that object directly. Save asks the manager to persist it and reports success or failure
 * in a message box. Without a settings manager, the grid stays empty and Save does nothing.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Common.Static;
using Quasaren.Forms.NBase_GUI.CalsavexPalette;
using Quasaren.Forms.NBase_GUI.Controls;

namespace Quasaren.Net.ApplicationServers.Forms
{
    /// <summary>
    /// Servers configuration window: the application servers' settings
    /// (Root.ApplicationSettingsManager.Configuration: web API port, HTTPS, certificate, session
    /// timeout, ...) in a property grid; Save writes them.
    /// </summary>
    public class FormServersConfig : DockContent
    {
        private NPropertyGrid propertyGridServers;
        private Button buttonSave;

        public FormServersConfig()
        {
            InitializeComponent();
            Text = "Servers configuration";
            propertyGridServers.SelectedObject = Quasaren.Common.Root.ApplicationSettingsManager?.Configuration;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (Quasaren.Common.Root.ApplicationSettingsManager == null)
                return;
            // On success the message box shows the window title as its text; on failure it shows
            // the configuration error text, or an empty string if that is null.
            if (Quasaren.Common.Root.ApplicationSettingsManager.Save())
                Messager.MsgShow(this, Text, MessageType.Ok);
            else
                Messager.MsgShow(this, StaticTexts.text_errorConf ?? "", MessageType.Critical_Error);
        }

        private void InitializeComponent()
        {
            propertyGridServers = new NPropertyGrid { Dock = DockStyle.Fill };
            buttonSave = new Button { Text = "Save", Dock = DockStyle.Bottom, Height = 28, ForeColor = BasePalette.Silver };
            buttonSave.Click += buttonSave_Click;
            ClientSize = new System.Drawing.Size(500, 400);
            BackColor = BasePalette.Graphite;
            Controls.Add(propertyGridServers);
            Controls.Add(buttonSave);
            Name = "FormServersConfig";
        }
    }
}
