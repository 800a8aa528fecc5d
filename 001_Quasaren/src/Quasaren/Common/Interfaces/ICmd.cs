
namespace Quasaren.Common.Interfaces
{
    /// <summary>
    /// Receiver of start and close progress: text lines with their outcome and a percentage.
    /// </summary>
    public interface ICmd
    {
        void AddText(string Text, WarningsCode code, object Parent);

        int Progress { get; set; }
    }
}
