using System.Runtime.InteropServices;

namespace DShowNet
{
    /// <summary>
    /// The filter graph that IGraphBuilder extends; none of its own members are called.
    /// </summary>
    [ComImport]
    [Guid("56A8689F-0AD4-11CE-B03A-0020AF0BA770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IFilterGraph
    {
    }
}
