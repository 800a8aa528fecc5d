namespace Quasaren.Common.Interfaces
{
    /// <summary>
    /// A module opened by the start splash (in Root.InitList order) and closed by the closing
    /// splash (in reverse order). The command object receives the progress lines.
    /// </summary>
    public interface IInit
    {
        void OpenInit(ICmd cmd);

        void CloseInit(ICmd cmd);
    }
}
