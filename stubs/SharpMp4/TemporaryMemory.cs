// Stand-in for SharpMp4's temporary storage contracts and in-memory storage (the buffers a fragment's
// sample data is collected in before it is written out).
using System.IO;

namespace SharpMp4
{
    public interface ITemporaryStorage : IDisposable
    {
        Stream Stream { get; }
    }

    public interface ITemporaryStorageFactory
    {
        ITemporaryStorage Create();
    }

    public class TemporaryMemory : ITemporaryStorage
    {
        private readonly MemoryStream _stream = new MemoryStream();
        public TemporaryMemory()
        {
            if (Log.InfoEnabled) Log.Info($"TemporaryStorage: Using TemporaryMemory");
        }
        public Stream Stream => _stream;
        public void Dispose() => _stream.Dispose();
    }
}
