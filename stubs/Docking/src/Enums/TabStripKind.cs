// Stand-in for DockPanelSuite's WeifenLuo.WinFormsUI.Docking.Enums: kinds of tab strip.
namespace WeifenLuo.WinFormsUI.Docking.Enums
{
    /// <summary>Look of a pane's strip: document tabs, or a tool window caption with tabs.</summary>
    public enum TabStripKind
    {
        Document,
        ToolWindow,
    }
}
