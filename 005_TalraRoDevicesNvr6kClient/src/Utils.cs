using System.Runtime.InteropServices;
using System.Text;

namespace TalraRo.Devices.Nvr6kClient;

public static class Utils
{
    /// <summary>
    /// One character per byte and back (ISO-8859-1), so binary data keeps its bytes in a string.
    /// </summary>
    public static Encoding QuasarenEncoding { get; } = Encoding.GetEncoding(28591);

    public static byte[] StructureToByteArray<T>(T value) where T : struct
    {
        byte[] bytes = new byte[Marshal.SizeOf(typeof(T))];
        GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
        try
        {
            Marshal.StructureToPtr(value, handle.AddrOfPinnedObject(), false);
        }
        finally
        {
            handle.Free();
        }
        return bytes;
    }

    /// <summary>
    /// Reads a T at offset; default when the bytes end before it does.
    /// </summary>
    public static T ByteArrayToStructure<T>(byte[] bytes, int offset) where T : struct
    {
        if (bytes == null || bytes.Length - offset < Marshal.SizeOf(typeof(T)))
            return default;
        GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
        try
        {
            return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject() + offset, typeof(T));
        }
        finally
        {
            handle.Free();
        }
    }

    public static string PtrToStringUtf8(IntPtr ptr, int length)
    {
        if (ptr == IntPtr.Zero || length <= 0)
            return string.Empty;
        byte[] bytes = new byte[length];
        Marshal.Copy(ptr, bytes, 0, length);
        return Encoding.UTF8.GetString(bytes);
    }
}
