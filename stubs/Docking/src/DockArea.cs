// Stand-in for DockPanelSuite's WeifenLuo.WinFormsUI.Docking: one place of a DockPanel.
using System.Collections.Generic;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// A side area, the document area or a floating window's client: its panes share the room
    /// side by side or one above the other. The area shows only while one of its panes holds a
    /// content (the document area always shows).
    /// </summary>
    internal class DockArea : Panel
    {
        private readonly List<DockPane> panes = new List<DockPane>();

        public DockArea(DockPanel dockPanel, DockState dockState, FloatWindow floatWindow)
        {
            DockPanel = dockPanel;
            DockState = dockState;
            FloatWindow = floatWindow;
            Vertical = dockState != DockState.DockTop && dockState != DockState.DockBottom;
        }

        public DockPanel DockPanel { get; }

        public DockState DockState { get; }

        public FloatWindow FloatWindow { get; }

        /// <summary>Panes stacked top to bottom when true, left to right otherwise.</summary>
        public bool Vertical { get; set; }

        /// <summary>True once the area has its size (first content or a loaded layout).</summary>
        public bool Sized { get; set; }

        public IList<DockPane> Panes => panes;

        /// <summary>The pane at index, adding empty panes up to it.</summary>
        public DockPane GetPane(int index)
        {
            while (panes.Count <= index)
                AddPane(panes.Count);
            return panes[index];
        }

        /// <summary>A new pane on the given side of target; the side sets how the area stacks.</summary>
        public DockPane InsertPane(DockPane target, DockStyle side)
        {
            Vertical = side == DockStyle.Top || side == DockStyle.Bottom;
            int index = panes.IndexOf(target);
            if (side == DockStyle.Bottom || side == DockStyle.Right)
                index++;
            return AddPane(index);
        }

        private DockPane AddPane(int index)
        {
            var pane = new DockPane(this);
            panes.Insert(index, pane);
            Controls.Add(pane);
            return pane;
        }

        /// <summary>Shows the panes that hold contents and the area while any does.</summary>
        public void UpdateLayout()
        {
            bool any = false;
            foreach (DockPane pane in panes)
            {
                bool used = pane.Contents.Count > 0;
                pane.Visible = used;
                any |= used;
            }
            if (FloatWindow != null)
            {
                if (!any && !FloatWindow.ClosingContents)
                    FloatWindow.Close();
            }
            else if (DockState != DockState.Document)
            {
                DockPanel.ShowArea(this, any);
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var shown = panes.FindAll(p => p.Contents.Count > 0);
            int length = Vertical ? ClientSize.Height : ClientSize.Width;
            for (int i = 0; i < shown.Count; i++)
            {
                int start = length * i / shown.Count;
                int end = length * (i + 1) / shown.Count;
                if (Vertical)
                    shown[i].SetBounds(0, start, ClientSize.Width, end - start);
                else
                    shown[i].SetBounds(start, 0, end - start, ClientSize.Height);
            }
        }
    }
}
