/*
 * Pulls media-graph notifications such as completion events and can post them to a window.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuartzTypeLib
{
    [ComImport]
    [Guid("56A868C0-0AD4-11CE-B03A-0020AF0BA770")]
    [TypeIdentifier]
    public interface IMediaEventEx : IMediaEvent
    {
        /// <summary>
        /// Each event that GetEvent returns must be passed back, with the same three values, to
        /// FreeEventParams so its parameters are freed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetEvent(out int lEventCode, out int lParam1, out int lParam2, [In] int msTimeout);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void FreeEventParams([In] int lEvCode, [In] int lParam1, [In] int lParam2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetNotifyWindow([In] int hwnd, [In] int lMsg, [In] int lInstanceData);
    }
}
