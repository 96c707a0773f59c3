namespace Citrix.Cps.Wfapi
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Container for global unsafe static native methods.
    /// </summary>
    internal static class UnsafeNativeMethods
    {
        /// <summary>
        /// Opens a handle to the specified virtual channel for the
        /// specified terminal server.
        /// </summary>
        /// <param name="serverHandle">The handle to the terminal server.</param>
        /// <param name="sessionId">The id of the sessions that are being queried.</param>
        /// <param name="virtualChannelName">The name of the virtual channel.</param>
        /// <returns>The return code is a handle to the requested virtual
        /// channel. If the function is unsuccessful, it returns NULL.
        /// To get extended error information, the caller can use
        /// Marshal.GetLastWin32Error.</returns>
        [DllImport("wfapi.dll", SetLastError = true)]
        internal static extern IntPtr WFVirtualChannelOpen(IntPtr serverHandle, int sessionId, IntPtr virtualChannelName);

        /// <summary>
        /// Blocks until a system event is received.
        /// </summary>
        /// <param name="bFlush">If TRUE, discard all pending events.
        /// Applications should generally choose FALSE for this argument.</param>
        /// <returns>The return value indicates the event type and, if an
        /// event has been received, the return value is the type of event
        /// that is generated. If an event has not been received, the return
        /// value is zero.  In cases where the client wants filtered events,
        /// this function allows the client to pass a filter event value.</returns>
        /// <remarks>Applications are advised not to use this function to wait
        /// for events - this function will be deprecated in the future.
        /// Applications should use a timeout value in the call to
        /// WFVirtualChannelRead.</remarks>
        [DllImport("wfapi.dll", SetLastError = true)]
        internal static extern IntPtr WFWaitSystemEvent(bool bFlush);

        /// <summary>
        /// Closes the specified virtual channel.
        /// </summary>
        /// <param name="channelHandle">The handle to the virtual channel.</param>
        /// <returns>TRUE if successful.</returns>
        [DllImport("wfapi.dll", SetLastError = true)]
        internal static extern int WFVirtualChannelClose(IntPtr channelHandle);

        /// <summary>
        /// Reads data from the virtual channel.
        /// </summary>
        /// <param name="channelHandle">The handle to the virtual channel.</param>
        /// <param name="timeout">Time-out value, in milliseconds.If this parameter
        /// is nonzero, WFVirtualChannelRead blocks until the wait times out or the
        /// read completes. If Timeout is zero, WFVirtualChannelRead tests for data
        /// and returns immediately if none is available.</param>
        /// <param name="buffer">A pointer to the pointer to the address of a buffer
        /// that receives the data read from the virtual channel.</param>
        /// <param name="bufferSize">Size of the buffer, in bytes.</param>
        /// <param name="bytesRead">A pointer to a variable that receives
        /// the number of bytes read.</param>
        /// <returns>TRUE if successful.</returns>
        [DllImport("wfapi.dll", SetLastError = true)]
        internal static extern int WFVirtualChannelRead(
            IntPtr channelHandle,
            int timeout,
            IntPtr buffer,
            int bufferSize,
            IntPtr bytesRead);


        /// <summary>
        /// Writes data to the virtual channel.
        /// </summary>
        /// <param name="channelHandle">The handle to the virtual channel.</param>
        /// <param name="buffer">Pointer to the data to send over the virtual channel.
        /// This pointer must be 4-byte aligned.</param>
        /// <param name="bufferSize">Size of the buffer in bytes.</param>
        /// <param name="bytesWritten">A pointer that receives the number of bytes written.</param>
        /// <returns>TRUE if successful.</returns>
        [DllImport("wfapi.dll", SetLastError = true)]
        internal static extern int WFVirtualChannelWrite(
            IntPtr channelHandle,
            IntPtr buffer,
            int bufferSize,
            IntPtr bytesWritten);

        /// <summary>
        /// Clears the input buffers for the virtual channel.
        /// </summary>
        /// <param name="channelHandle">The handle to the virtual channel.</param>
        /// <returns>TRUE if successful.</returns>
        [DllImport("wfapi.dll", SetLastError = true)]
        internal static extern int WFVirtualChannelPurgeInput(IntPtr channelHandle);

        /// <summary>
        /// Clears the output buffers for the virtual channel.
        /// </summary>
        /// <param name="channelHandle">The handle to the virtual channel.</param>
        /// <returns>TRUE if successful.</returns>
        [DllImport("wfapi.dll", SetLastError = true)]
        internal static extern int WFVirtualChannelPurgeOutput(IntPtr channelHandle);

        /// <summary>
        /// Copy data from virtual channel to ICA user, the client,
        /// or the stack driver.
        /// </summary>
        /// <param name="channelHandle">The handle to the virtual channel.</param>
        /// <param name="queryType">The type of information to query.</param>
        /// <param name="buffer">Pointer to the data that is returned.
        /// The format and size is determined by the query type.</param>
        /// <param name="bytesRead">Pointer to a variable that specifies
        /// the count of bytes that are returned.</param>
        /// <returns>TRUE if successful.</returns>
        [DllImport("wfapi.dll", SetLastError = true)]
        internal static extern int WFVirtualChannelQuery(
            IntPtr channelHandle,
            int queryType,
            IntPtr buffer,
            IntPtr bytesRead);
    }
}
