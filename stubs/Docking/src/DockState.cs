// Stand-in for DockPanelSuite's WeifenLuo.WinFormsUI.Docking: where a content is shown.
namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// Place of a content in a <see cref="DockPanel"/>: one of the four side areas, the document
    /// area in the middle, or a floating window.
    /// </summary>
    public enum DockState
    {
        /// <summary>Not placed yet; Show(DockPanel) then uses the last place or Document.</summary>
        Unknown,
        Float,
        Document,
        DockTop,
        DockLeft,
        DockBottom,
        DockRight,
    }

    /// <summary>How the document area shows its documents.</summary>
    public enum DocumentStyle
    {
        /// <summary>Tabbed documents inside the dock panel.</summary>
        DockingMdi,
        /// <summary>Tabbed documents inside the dock panel.</summary>
        DockingWindow,
        /// <summary>One document at a time inside the dock panel, without tabs.</summary>
        DockingSdi,
        /// <summary>Documents are MDI children of the form that holds the dock panel.</summary>
        SystemMdi,
    }

    /// <summary>Maps a persist string read from a layout file back to its content (null skips it).</summary>
    public delegate IDockContent DeserializeDockContent(string persistString);
}
