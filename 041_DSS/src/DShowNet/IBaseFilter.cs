using System.Runtime.InteropServices;

namespace DShowNet
{
    /// <summary>
    /// A DirectShow filter, handed to and from the graph; none of its members are called.
    /// </summary>
    [ComImport]
    [Guid("56A86895-0AD4-11CE-B03A-0020AF0BA770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IBaseFilter
    {
    }
}
