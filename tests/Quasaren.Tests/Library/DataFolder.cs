using System;
using System.IO;
using Quasaren.Common.Static;
using Xunit;

namespace Quasaren.Tests.Library
{
    /// <summary>
    /// Points Paths at a fresh temporary data folder for one test and removes it afterwards.
    /// Tests using it share one collection, so they never run side by side.
    /// </summary>
    public sealed class DataFolder : IDisposable
    {
        private readonly string previous;

        public DataFolder()
        {
            previous = Environment.GetEnvironmentVariable(Paths.DataDirectoryVariable);
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "quasaren-test-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable(Paths.DataDirectoryVariable, Path);
            Quasaren.Common.Root.Setup = null;
        }

        public string Path { get; }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(Paths.DataDirectoryVariable, previous);
            Quasaren.Common.Root.Setup = null;
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("Library data folder", DisableParallelization = true)]
    public class DataFolderCollection
    {
    }
}
