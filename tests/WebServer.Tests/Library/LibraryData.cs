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

        /// <summary>A raw H.264 stream of the given frames, a key frame (SPS, PPS, IDR) every gop frames.</summary>
        public static byte[] H264(int frames, int gop)
        {
            var ms = new MemoryStream();
            byte[] start = { 0, 0, 0, 1 };
            for (int i = 0; i < frames; i++)
            {
                if (i % gop == 0)
                {
                    ms.Write(start); ms.Write(new byte[] { 0x67, 0x42, 0xc0, 0x1f, 0xda });
                    ms.Write(start); ms.Write(new byte[] { 0x68, 0xce, 0x3c, 0x80 });
                    ms.Write(start); ms.Write(new byte[] { 0x65, 0x88, 0x84, (byte)i, 0x21 });
                }
                else
                {
                    ms.Write(start); ms.Write(new byte[] { 0x41, 0x9a, 0x02, (byte)i, 0x11 });
                }
            }
            return ms.ToArray();
        }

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
