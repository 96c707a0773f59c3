/*
 * Drives a media graph through its dual COM interface, where each DispId identifies a member for
 * late-bound calls. Run, Pause and Stop change the playback state, and GetState waits up to
 * msTimeout milliseconds before reporting the state in pfs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace QuartzTypeLib
{
    [ComImport]
    [Guid("56A868B1-0AD4-11CE-B03A-0020AF0BA770")]
    [TypeIdentifier]
    public interface IMediaControl
    {
        [DispId(1610743808)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Run();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        void Pause();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        void Stop();

        [DispId(1610743811)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetState([In] int msTimeout, out int pfs);

        /// <summary>
        /// The file name is passed as a BSTR, and the playback graph for that file is built in one
        /// step.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        void RenderFile([In,MarshalAs(UnmanagedType.BStr)] string strFilename);
    }
}
