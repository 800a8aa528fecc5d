using Xunit;

namespace Quasaren.Tests.UI
{
    /// <summary>
    /// Tests that show a modal window and answer it through Application.OpenForms run alone, so no
    /// other test's window is open at the same time.
    /// </summary>
    [CollectionDefinition("Modal windows", DisableParallelization = true)]
    public class ModalWindowsCollection
    {
    }
}
