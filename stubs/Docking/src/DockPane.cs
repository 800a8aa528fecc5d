// Stand-in for DockPanelSuite's WeifenLuo.WinFormsUI.Docking: a group of contents shown as tabs.
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking.Enums;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// Contents of one place shown one at a time under a strip of tabs. The content forms are
    /// child windows (TopLevel off) of the pane's body.
    /// </summary>
    public class DockPane : Control
    {
        private readonly List<DockContentHandler> contents = new List<DockContentHandler>();
        private readonly Panel body;
        private readonly DockPaneStrip strip;

        internal DockPane(DockArea area)
        {
            Area = area;
            body = new Panel { Dock = DockStyle.Fill };
            strip = new DockPaneStrip(this) { Dock = DockStyle.Top };
            Controls.Add(body);
            Controls.Add(strip);
            Visible = false;
        }

        internal DockArea Area { get; }

        internal DockPanel DockPanel => Area.DockPanel;

        internal DockState DockState => Area.DockState;

        internal TabStripKind Kind => DockState == DockState.Document ? TabStripKind.Document : TabStripKind.ToolWindow;

        internal IList<DockContentHandler> Contents => contents;

        /// <summary>Content whose form is shown; the others wait behind their tabs.</summary>
        internal DockContentHandler ActiveContent { get; private set; }

        internal void Add(DockContentHandler handler, int index)
        {
            Form form = handler.Form;
            if (form.MdiParent != null)
                form.MdiParent = null;
            form.Visible = false;
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            body.Controls.Add(form);
            if (index < 0 || index > contents.Count)
                index = contents.Count;
            contents.Insert(index, handler);
            handler.Pane = this;
            Area.UpdateLayout();
            Activate(handler);
        }

        internal void Remove(DockContentHandler handler)
        {
            int index = contents.IndexOf(handler);
            if (index < 0)
                return;
            contents.RemoveAt(index);
            handler.Pane = null;
            if (!handler.Form.IsDisposed)
            {
                handler.Form.Visible = false;
                body.Controls.Remove(handler.Form);
            }
            if (ActiveContent == handler)
            {
                ActiveContent = null;
                if (contents.Count > 0)
                    Activate(contents[System.Math.Min(index, contents.Count - 1)]);
            }
            RefreshStrip();
            Area.UpdateLayout();
        }

        /// <summary>Shows the content's form in front of the pane's other contents.</summary>
        internal void Activate(DockContentHandler handler)
        {
            ActiveContent = handler;
            if (handler.Form.IsDisposed)
                return;
            handler.Form.Visible = true;
            handler.Form.BringToFront();
            foreach (DockContentHandler other in contents)
                if (other != handler)
                    other.Form.Visible = false;
            RefreshStrip();
        }

        /// <summary>Repaints the tabs; an SDI document area shows no tabs.</summary>
        internal void RefreshStrip()
        {
            strip.Visible = !(Kind == TabStripKind.Document && DockPanel.DocumentStyle == DocumentStyle.DockingSdi);
            strip.Height = Font.Height + 8;
            strip.Invalidate();
            if (Area.FloatWindow != null && ActiveContent != null)
                Area.FloatWindow.Text = ActiveContent.TabText;
        }

        protected override void OnEnter(System.EventArgs e)
        {
            base.OnEnter(e);
            if (ActiveContent != null)
                DockPanel.Activate(ActiveContent);
        }
    }
}
