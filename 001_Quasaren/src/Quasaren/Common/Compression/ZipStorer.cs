using System;
using System.IO;
using System.IO.Compression;

namespace Quasaren.Common.Compression
{
/// <summary>
/// ZIP package writer of the configuration export, handing on to System.IO.Compression.
/// Comments are not stored.
/// </summary>
public class ZipStorer : IDisposable
{
    private readonly ZipArchive archive;

    private ZipStorer(string filename)
    {
        archive = ZipFile.Open(filename, ZipArchiveMode.Create);
    }

    /// <summary>Creates a new archive file (an existing one is replaced).</summary>
    public static ZipStorer Create(string filename, string comment)
    {
        if (File.Exists(filename))
            File.Delete(filename);
        return new ZipStorer(filename);
    }

    public void AddFile(string pathname, string filenameInZip, string comment)
    {
        archive.CreateEntryFromFile(pathname, filenameInZip);
    }

    public void AddStream(string filenameInZip, Stream source, DateTime modTime, string comment)
    {
        ZipArchiveEntry entry = archive.CreateEntry(filenameInZip);
        entry.LastWriteTime = modTime;
        using (Stream target = entry.Open())
            source.CopyTo(target);
    }

    public void Close()
    {
        archive.Dispose();
    }

    public void Dispose()
    {
        Close();
    }
}
}
