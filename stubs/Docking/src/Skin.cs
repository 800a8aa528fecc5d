// Stand-in for DockPanelSuite's WeifenLuo.WinFormsUI.Docking: the colours a DockPanel paints its strips with.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>Colours of the dock panel's strips.</summary>
    public class DockPanelSkin
    {
        /// <summary>Kept with the skin; this dock panel has no auto-hide strips to paint.</summary>
        public AutoHideStripSkin AutoHideStripSkin { get; set; } = new AutoHideStripSkin();

        public DockPaneStripSkin DockPaneStripSkin { get; set; } = new DockPaneStripSkin();
    }

    public class AutoHideStripSkin
    {
        public DockPanelGradient DockStripGradient { get; set; } = new DockPanelGradient();

        public TabGradient TabGradient { get; set; } = new TabGradient();
    }

    /// <summary>Strip colours of document panes and of tool window panes.</summary>
    public class DockPaneStripSkin
    {
        public DockPaneStripGradient DocumentGradient { get; set; } = new DockPaneStripGradient();

        public DockPaneStripToolWindowGradient ToolWindowGradient { get; set; } = new DockPaneStripToolWindowGradient();
    }

    /// <summary>Strip background and the tab colours of the shown and the other contents.</summary>
    public class DockPaneStripGradient
    {
        public DockPanelGradient DockStripGradient { get; set; } = new DockPanelGradient();

        public TabGradient ActiveTabGradient { get; set; } = new TabGradient { StartColor = SystemColors.ControlLightLight, EndColor = SystemColors.ControlLightLight };

        public TabGradient InactiveTabGradient { get; set; } = new TabGradient();
    }

    /// <summary>Tool window strips add a caption, coloured by whether their pane is active.</summary>
    public class DockPaneStripToolWindowGradient : DockPaneStripGradient
    {
        public TabGradient ActiveCaptionGradient { get; set; } = new TabGradient { StartColor = SystemColors.GradientActiveCaption, EndColor = SystemColors.ActiveCaption, TextColor = SystemColors.ActiveCaptionText };

        public TabGradient InactiveCaptionGradient { get; set; } = new TabGradient { StartColor = SystemColors.GradientInactiveCaption, EndColor = SystemColors.InactiveCaption, TextColor = SystemColors.InactiveCaptionText };
    }

    public class DockPanelGradient
    {
        public Color StartColor { get; set; } = SystemColors.Control;

        public Color EndColor { get; set; } = SystemColors.Control;

        internal virtual LinearGradientMode Mode => LinearGradientMode.Horizontal;

        /// <summary>Fills the rectangle from StartColor to EndColor.</summary>
        internal void Fill(Graphics g, Rectangle rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            using (var brush = new LinearGradientBrush(rect, StartColor, EndColor, Mode))
                g.FillRectangle(brush, rect);
        }
    }

    public class TabGradient : DockPanelGradient
    {
        public Color TextColor { get; set; } = SystemColors.ControlText;

        public LinearGradientMode LinearGradientMode { get; set; } = LinearGradientMode.Horizontal;

        internal override LinearGradientMode Mode => LinearGradientMode;
    }
}
