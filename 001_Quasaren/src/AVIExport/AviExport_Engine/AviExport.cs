namespace AVIExport.AviExport_Engine
{
    /// <summary>The AVI export engine of the program (Root.AviExport).</summary>
    public class AviExport
    {
    }
}
