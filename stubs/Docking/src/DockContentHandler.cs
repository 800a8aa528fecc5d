// Stand-in for DockPanelSuite's WeifenLuo.WinFormsUI.Docking: the docking state of one content.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// Docking state of one content form: its panel, place, pane and tab text. A closed or disposed
    /// form leaves its panel.
    /// </summary>
    public class DockContentHandler
    {
        private string tabText;
        private DockPanel dockPanel;

        internal DockContentHandler(Form form)
        {
            Form = form;
            Form.FormClosed += (s, e) => dockPanel?.RemoveContent(this, true);
            Form.Disposed += (s, e) => dockPanel?.RemoveContent(this, true);
            Form.TextChanged += (s, e) => Pane?.RefreshStrip();
        }

        internal Form Form { get; }

        internal IDockContent Content => (IDockContent)Form;

        /// <summary>Text of the content's tab; the form's Text until set.</summary>
        public string TabText
        {
            get { return tabText ?? Form.Text; }
            set { tabText = value; Pane?.RefreshStrip(); }
        }

        /// <summary>True while this content is the active content of its dock panel.</summary>
        public bool IsActivated => dockPanel != null && dockPanel.ActiveContent == Content;

        /// <summary>Closes the content form; closing takes it out of its panel.</summary>
        public void Close()
        {
            Close(false);
        }

        /// <summary>
        /// With keepHidden the content only leaves its panel and stays alive for a later Show;
        /// otherwise the form is closed.
        /// </summary>
        public void Close(bool keepHidden)
        {
            if (keepHidden)
                dockPanel?.RemoveContent(this, false);
            else
                Form.Close();
        }

        /// <summary>Panel the content belongs to; setting another panel takes it out of the old one.</summary>
        internal DockPanel DockPanel
        {
            get { return dockPanel; }
            set
            {
                if (dockPanel == value)
                    return;
                dockPanel?.RemoveContent(this, false);
                dockPanel = value;
            }
        }

        /// <summary>Where the content is shown; Unknown while it is not in a pane.</summary>
        internal DockState DockState { get; set; }

        /// <summary>Last place the content was shown in, used by Show(DockPanel).</summary>
        internal DockState LastDockState { get; set; }

        internal DockPane Pane { get; set; }

        /// <summary>Type name of the form, written to layout files.</summary>
        internal string PersistString => Form.GetType().ToString();

        /// <summary>Size the content asks for when its area or floating window is first sized.</summary>
        internal Size DefaultSize { get; set; }

        /// <summary>DefaultSize, or the form's size while none is set.</summary>
        internal Size WantedSize => DefaultSize.IsEmpty ? Form.Size : DefaultSize;
    }
}
