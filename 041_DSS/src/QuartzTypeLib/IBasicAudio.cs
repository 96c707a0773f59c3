/*
 * Gets and sets a media graph's audio volume as an integer through a COM property.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuartzTypeLib
{
    [ComImport]
    [Guid("56A868B3-0AD4-11CE-B03A-0020AF0BA770")]
    [TypeIdentifier]
    public interface IBasicAudio
    {
        [DispId(1610743808)]
        int Volume { [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1610743808), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
