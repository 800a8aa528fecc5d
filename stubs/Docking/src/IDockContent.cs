// Stand-in for DockPanelSuite's WeifenLuo.WinFormsUI.Docking: what a dock panel holds.
namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>A window a <see cref="DockPanel"/> can hold; its handler does the docking work.</summary>
    public interface IDockContent
    {
        DockContentHandler DockHandler { get; }
    }
}
