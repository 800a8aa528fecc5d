using Xunit;
using Quasaren.Common.Static;

namespace WebServer.Tests.Library
{
    /// <summary>
    /// Points Paths at a fresh temporary data folder and a fresh root object for one test.
    /// Tests using it share a collection that never runs beside another.
    /// </summary>
    public sealed class LibraryData : IDisposable
    {
        private readonly string previous;

        public LibraryData()
        {
            previous = Environment.GetEnvironmentVariable(Paths.DataDirectoryVariable);
            Folder = Path.Combine(Path.GetTempPath(), "quasaren-test-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable(Paths.DataDirectoryVariable, Folder);
            Quasaren.Common.Root.Setup = null;
            Quasaren.Common.Root.BaseQuasarenRoot = new Quasaren.Root.SQuasarenRoot("TEST");
        }

        public string Folder { get; }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(Paths.DataDirectoryVariable, previous);
            Quasaren.Common.Root.Setup = null;
            Quasaren.Common.Root.BaseQuasarenRoot = null;
            Quasaren.Common.Root.LogSystemObject = null;
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("Library data", DisableParallelization = true)]
    public class LibraryDataCollection
    {
    }
}
