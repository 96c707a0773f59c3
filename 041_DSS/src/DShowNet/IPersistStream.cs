using System.Runtime.InteropServices;

namespace DShowNet
{
    /// <summary>
    /// The stream persistence that IMoniker extends; none of its members are called.
    /// </summary>
    [ComImport]
    [Guid("00000109-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IPersistStream
    {
    }
}
