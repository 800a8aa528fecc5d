// Stand-in for the docking library (Aat.WinFormsUI.Docking): what a dock panel holds.
namespace Aat.WinFormsUI.Docking
{
    /// <summary>A window a <see cref="DockPanel"/> can hold; its handler does the docking work.</summary>
    public interface IDockContent
    {
        DockContentHandler DockHandler { get; }
    }
}
