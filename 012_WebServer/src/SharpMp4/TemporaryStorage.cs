/*
 * Provides scratch streams through a swappable factory. Callers ask TemporaryStorage.Factory for
 * an ITemporaryStorage and dispose it when done. The default factory gives in-memory storage. The
 * file variant backs its stream with a file that is removed once the stream is closed.
 */
using System;
using System.IO;

namespace SharpMp4
{
    public static class TemporaryStorage
    {
        /// <summary>
        /// This is static, so setting it affects every later Create call in the process.
        /// </summary>
        public static ITemporaryStorageFactory Factory { get; set; } = new TemporaryMemoryStorageFactory();
    }
    public class TemporaryFileStorageFactory : ITemporaryStorageFactory
    {
        public ITemporaryStorage Create()
        {
            return new TemporaryFile();
        }
    }
    public class TemporaryMemoryStorageFactory : ITemporaryStorageFactory
    {
        public ITemporaryStorage Create()
        {
            return new TemporaryMemory();
        }
    }
    public class TemporaryFile : ITemporaryStorage
    {
        private FileStream _stream;
        public TemporaryFile()
        {
            if (Log.InfoEnabled) Log.Info($"TemporaryStorage: Using TemporaryFile");
            // Path.GetRandomFileName gives a bare name, so the file is created in the current
            // working directory. DeleteOnClose removes it when the stream closes.
            _stream = File.Create(Path.GetRandomFileName(), bufferSize: 1024, FileOptions.DeleteOnClose);
        }
        public Stream Stream => _stream;
        private bool _disposedValue;
        /// <summary>
        /// The flag makes a second Dispose call do nothing, so the stream is closed only once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _stream.Close();
                }
                _disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
