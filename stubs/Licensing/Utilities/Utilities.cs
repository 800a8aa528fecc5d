// Stand-in for the licensing client's utilities (maker's licensing server): file picker, translator
// and PDF service of its licence dialogs.

namespace Licensing.Utilities.Interfaces
{
    public interface IFilePickerService
    {
    }

    public interface ITranslator
    {
    }

    public interface IPdfFileService
    {
    }
}

namespace Licensing.Utilities
{
    public class PdfFileService : Licensing.Utilities.Interfaces.IPdfFileService
    {
    }
}
