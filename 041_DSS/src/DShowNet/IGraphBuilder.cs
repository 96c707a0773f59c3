/*
 * Declares the graph-building calls that assemble a media graph. Filters are added under a name,
 * AddSourceFilter creates a source filter for a file and returns it through ppFilter, Connect
 * joins an output pin to an input pin, and Render builds the rest of the chain from an output pin.
 * The interface extends IFilterGraph.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DShowNet
{
    [ComImport]
    [Guid("56A868A9-0AD4-11CE-B03A-0020AF0BA770")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IGraphBuilder : IFilterGraph
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddFilter([In, MarshalAs(UnmanagedType.Interface)] IBaseFilter pFilter, [In, MarshalAs(UnmanagedType.LPWStr)] string pName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Connect([MarshalAs(UnmanagedType.Interface), In] IPin ppinOut, [MarshalAs(UnmanagedType.Interface), In] IPin ppinIn);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Render([MarshalAs(UnmanagedType.Interface), In] IPin ppinOut);

        /// <summary>
        /// lpcwstrFilterName is the name the new filter gets in the graph; both strings are passed
        /// as UTF-16 wide strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSourceFilter([MarshalAs(UnmanagedType.LPWStr), In] string lpcwstrFileName, [MarshalAs(UnmanagedType.LPWStr), In] string lpcwstrFilterName, [MarshalAs(UnmanagedType.Interface)] out IBaseFilter ppFilter);
    }
}
