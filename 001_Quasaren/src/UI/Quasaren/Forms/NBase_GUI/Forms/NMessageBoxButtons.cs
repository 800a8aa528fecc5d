namespace Quasaren.Forms.NBase_GUI.Forms
{
    /// <summary>Buttons of an NMessageBox.</summary>
    public enum NMessageBoxButtons
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel
    }
}
