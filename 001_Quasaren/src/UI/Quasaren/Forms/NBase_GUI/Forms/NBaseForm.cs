namespace Quasaren.Forms.NBase_GUI.Forms
{
    /// <summary>Skin form of the splash and dialog windows.</summary>
    public class NBaseForm : FormBase
    {
    }
}
