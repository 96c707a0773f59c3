/*
 * Queries and moves the playback position of a media graph. Duration and positions are 64-bit
 * values in the seeking object's current time format, and GetCapabilities returns bit flags that
 * say which seek operations are supported.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DShowNet
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("36B73880-C2C8-11CF-8B46-00805F6CEF60")]
    [TypeIdentifier]
    public interface IMediaSeeking
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCapabilities(out uint pCapabilities);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDuration(out long pDuration);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCurrentPosition(out long pCurrent);

        /// <summary>
        /// Both positions are passed in and out; each flags argument tells how its value is applied
        /// to the current or stop position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPositions([In, Out] ref long pCurrent, [In] uint dwCurrentFlags, [In, Out] ref long pStop, [In] uint dwStopFlags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPositions(out long pCurrent, out long pStop);
    }
}
