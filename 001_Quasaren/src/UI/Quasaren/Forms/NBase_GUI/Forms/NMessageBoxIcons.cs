/*
 * Names the icon an NMessageBox can show, or None.
 */
namespace Quasaren.Forms.NBase_GUI.Forms
{
    /// <summary>Icon of an NMessageBox.</summary>
    public enum NMessageBoxIcons
    {
        None,
        Information,
        Warning,
        Error,
        Question
    }
}
