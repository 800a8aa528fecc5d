/*
 * Shows a dockable panel filled by a stream groups list control, titled from static texts and
 * given the root's device container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Quasaren.Common.Static;
using WeifenLuo.WinFormsUI.Docking;
using Quasaren.Forms.Controls;
using Quasaren.Forms.NBase_GUI.Controls;
using Quasaren.Common.Interfaces.Devices;

namespace Quasaren.ServerUI.Forms
{
    /// <summary>
    /// Form which contain groups of streams
    /// </summary>
    public class StreamGroupsForm : DockContent
    {
        private IContainer components;
        private CtrlStreamsGroupsList ctrlStreamsGroupsList1;

        /// <inheritdoc />
        public StreamGroupsForm()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which sets the title to the form's name; this
            // call then replaces that title.
            LoadText();
            // Replaces the null devices set by InitializeComponent; the null-conditional leaves
            // them null when no root exists.
            ctrlStreamsGroupsList1.Devices = Quasaren.Common.Root.BaseQuasarenRoot?.Devices;
        }

        private void LoadText()
        {
            Text = StaticTexts.text_Groups;
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.ctrlStreamsGroupsList1 = new Quasaren.Forms.Controls.CtrlStreamsGroupsList();
            this.SuspendLayout();
            // 
            // ctrlStreamsGroupsList1
            // 
            this.ctrlStreamsGroupsList1.AllowDrop = true;
            this.ctrlStreamsGroupsList1.AutoScroll = true;
            this.ctrlStreamsGroupsList1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.ctrlStreamsGroupsList1.Devices = ((IDevicesContainer)(null));
            this.ctrlStreamsGroupsList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlStreamsGroupsList1.dragMode = Quasaren.Forms.Controls.Enums.DragMode.streams;
            this.ctrlStreamsGroupsList1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.ctrlStreamsGroupsList1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.ctrlStreamsGroupsList1.Location = new System.Drawing.Point(0, 0);
            this.ctrlStreamsGroupsList1.Name = "ctrlStreamsGroupsList1";
            this.ctrlStreamsGroupsList1.PaleteMode = CalsavexPaleteMode.Office;
            this.ctrlStreamsGroupsList1.Size = new System.Drawing.Size(800, 450);
            this.ctrlStreamsGroupsList1.TabIndex = 0;
            // 
            // StreamGroupsForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.ctrlStreamsGroupsList1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "StreamGroupsForm";
            this.Text = "StreamGroupsForm";
            this.ResumeLayout(false);
        }
    }
}
