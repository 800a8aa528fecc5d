// Stand-in for DockPanelSuite's WeifenLuo.WinFormsUI.Docking: the tab strip of a pane.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking.Enums;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// Tabs of a pane, painted in the dock panel's skin colours, with a close box for the shown
    /// content. A click picks a tab; the right button offers the places the content can move to
    /// while the panel allows the user to dock.
    /// </summary>
    internal class DockPaneStrip : Control
    {
        private readonly DockPane pane;
        private readonly List<KeyValuePair<Rectangle, DockContentHandler>> tabs = new List<KeyValuePair<Rectangle, DockContentHandler>>();

        public DockPaneStrip(DockPane pane)
        {
            this.pane = pane;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        private Rectangle CloseBox => new Rectangle(Width - Height + 3, 3, Height - 6, Height - 6);

        private void MeasureTabs(Graphics g)
        {
            tabs.Clear();
            int x = 2;
            foreach (DockContentHandler content in pane.Contents)
            {
                int width = TextRenderer.MeasureText(g, content.TabText, Font).Width + 12;
                tabs.Add(new KeyValuePair<Rectangle, DockContentHandler>(new Rectangle(x, 2, width, Height - 2), content));
                x += width + 1;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DockPaneStripSkin skin = pane.DockPanel.Skin.DockPaneStripSkin;
            MeasureTabs(g);
            bool paneActive = pane.DockPanel.ActivePane == pane;
            DockPaneStripGradient colours = skin.DocumentGradient;
            if (pane.Kind == TabStripKind.ToolWindow)
            {
                // A tool window's caption and tabs share this one strip at the top, whereas
                // DockPanelSuite draws the caption above the content and puts the tabs of several
                // contents along its bottom.
                DockPaneStripToolWindowGradient toolWindow = skin.ToolWindowGradient;
                colours = toolWindow;
                TabGradient caption = paneActive ? toolWindow.ActiveCaptionGradient : toolWindow.InactiveCaptionGradient;
                caption.Fill(g, ClientRectangle);
                if (tabs.Count == 1)
                {
                    DrawText(g, tabs[0].Value.TabText, new Rectangle(2, 0, Width - Height, Height), caption.TextColor);
                    DrawCloseBox(g, caption.TextColor);
                    return;
                }
            }
            else
            {
                colours.DockStripGradient.Fill(g, ClientRectangle);
            }

            foreach (KeyValuePair<Rectangle, DockContentHandler> tab in tabs)
            {
                TabGradient gradient = tab.Value == pane.ActiveContent ? colours.ActiveTabGradient : colours.InactiveTabGradient;
                gradient.Fill(g, tab.Key);
                using (var pen = new Pen(SystemColors.ControlDark))
                    g.DrawRectangle(pen, tab.Key.X, tab.Key.Y, tab.Key.Width - 1, tab.Key.Height);
                DrawText(g, tab.Value.TabText, tab.Key, gradient.TextColor);
            }
            DrawCloseBox(g, SystemColors.ControlText);
        }

        private void DrawText(Graphics g, string text, Rectangle rect, Color colour)
        {
            TextRenderer.DrawText(g, text, Font, rect, colour, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
        }

        private void DrawCloseBox(Graphics g, Color colour)
        {
            Rectangle box = CloseBox;
            using (var pen = new Pen(colour, 1.5f))
            {
                g.DrawLine(pen, box.Left + 2, box.Top + 2, box.Right - 2, box.Bottom - 2);
                g.DrawLine(pen, box.Left + 2, box.Bottom - 2, box.Right - 2, box.Top + 2);
            }
        }

        /// <summary>
        /// Only clicks are handled: unlike DockPanelSuite, where a tab or caption is dragged to
        /// another place with dock indicators, this stub moves contents only through the
        /// right-button menu.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            DockPanel panel = pane.DockPanel;
            if (e.Button == MouseButtons.Left && CloseBox.Contains(e.Location))
            {
                pane.ActiveContent?.Close(false);
                return;
            }
            foreach (KeyValuePair<Rectangle, DockContentHandler> tab in tabs)
            {
                if (!tab.Key.Contains(e.Location) && tabs.Count > 1)
                    continue;
                panel.Activate(tab.Value);
                if (e.Button == MouseButtons.Right && panel.AllowEndUserDocking)
                    PlacesMenu(tab.Value).Show(this, e.Location);
                return;
            }
        }

        /// <summary>The places the content can move to; splitting its pane needs nested docking.</summary>
        private ContextMenuStrip PlacesMenu(DockContentHandler content)
        {
            var menu = new ContextMenuStrip();
            DockPanel panel = pane.DockPanel;
            foreach (DockState state in new[] { DockState.Float, DockState.DockLeft, DockState.DockRight, DockState.DockTop, DockState.DockBottom, DockState.Document })
            {
                if (state == content.DockState)
                    continue;
                DockState target = state;
                menu.Items.Add(state.ToString(), null, (s, e) => panel.ShowContent(content, target, null, -1));
            }
            if (panel.AllowEndUserNestedDocking && pane.Contents.Count > 1)
            {
                foreach (DockStyle side in new[] { DockStyle.Right, DockStyle.Bottom })
                {
                    DockStyle target = side;
                    menu.Items.Add("Split " + side, null, (s, e) => panel.ShowContent(content, pane.DockState, pane.Area.InsertPane(pane, target), -1));
                }
            }
            menu.Closed += (s, e) => BeginInvoke(new Action(menu.Dispose));
            return menu;
        }
    }
}
