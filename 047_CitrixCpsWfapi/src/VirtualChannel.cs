namespace Citrix.Cps.Wfapi
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Channel for VDI.
    /// </summary>
    public sealed class VirtualChannel : IDisposable
    {
        int m_sessionId;

        string m_virtualChannelName;

        /// <summary>
        /// Zero when the channel is closed or was never opened. Dispose resets it so the native
        /// close runs at most once.
        /// </summary>
        IntPtr m_channelHandle;

        bool m_disposed;
        /// <summary>
        /// Define constructor
        /// </summary>
        /// <param name="sessionId">The session id</param>
        /// <param name="virtualChannelName">Virtual Channel Name</param>
        public VirtualChannel(int sessionId, string virtualChannelName)
        {
            int win32err = 0;
            m_sessionId = sessionId;

            if (virtualChannelName == null)
            {
                throw new ArgumentNullException("virtualChannelName");
            }

            // The name is trimmed before use, so Name returns the trimmed form and surrounding
            // whitespace never reaches the native open.
            m_virtualChannelName = virtualChannelName.Trim();

            // The native open takes an ANSI string, so the name is copied into unmanaged memory
            // and freed right after the call, whether the open succeeded or failed.
            IntPtr vcNamePtr = Marshal.StringToHGlobalAnsi(m_virtualChannelName);

            m_channelHandle = UnsafeNativeMethods.WFVirtualChannelOpen(IntPtr.Zero, sessionId, vcNamePtr);
            if (m_channelHandle == IntPtr.Zero)
            {
                // Captured immediately after the open so the code belongs to that call. It is only
                // read when no handle came back.
                win32err = Marshal.GetLastWin32Error();
            }
            Marshal.FreeHGlobal(vcNamePtr);

            // A failed open leaves no handle, so there is nothing to close before leaving.
            if (win32err != 0)
            {
                throw new ArgumentNullException(
                    string.Format(CultureInfo.CurrentCulture, "Failed to open virtual channel, error code {0}", win32err));
            }
        }
        /// <summary>
        /// Finalizes an instance of the VDI.
        /// </summary>
        ~VirtualChannel()
        {
            this.Dispose();
        }
        /// <summary>
        /// Disposes the underlying unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Guarded so that repeated calls, including the one from the finalizer, close the
            // handle only once.
            if (!m_disposed)
            {
                if (m_channelHandle != IntPtr.Zero)
                {
                    UnsafeNativeMethods.WFVirtualChannelClose(m_channelHandle);
                    m_channelHandle = IntPtr.Zero;
                }
            }
            m_disposed = true;
            // Once the handle is closed the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Virtual Session ID
        /// </summary>
        public int SessionId
        {
            get
            {
                return m_sessionId;
            }
        }

        /// <summary>
        /// Virtual Channel Name
        /// </summary>
        public string Name
        {
            get
            {
                return m_virtualChannelName;
            }
        }

        /// <summary>
        /// Query Virtual Channel State
        /// </summary>
        /// <returns>The state of Virtual Channel</returns>
        public byte[] QueryClientData()
        {
            IntPtr bufferPtr = Marshal.AllocHGlobal(IntPtr.Size);
            IntPtr sizePtr = Marshal.AllocHGlobal(4);

            // On success the native call writes the address of its data block into the slot at
            // bufferPtr and the byte count into sizePtr.
            int ret = UnsafeNativeMethods.WFVirtualChannelQuery(m_channelHandle, 0, bufferPtr, sizePtr);

            // Read before any memory is freed so the error code belongs to the query call.
            int win32err = Marshal.GetLastWin32Error();

            byte[] packet = null;

            if (ret != 0)
            {
                int dataSize = Marshal.ReadInt32(sizePtr);
                IntPtr addrBuffer = Marshal.ReadIntPtr(bufferPtr);
                // A reported size of zero yields an empty array rather than null.
                packet = new byte[dataSize];
                Marshal.Copy(addrBuffer, packet, 0, dataSize);
                Marshal.FreeHGlobal(addrBuffer);
            }
            Marshal.FreeHGlobal(sizePtr);
            Marshal.FreeHGlobal(bufferPtr);

            if (ret != 0)
            {
                return packet;
            }

            throw new IOException(
                    string.Format(CultureInfo.CurrentCulture, "Failed to query virtual channel data, error code {0}", win32err));
        }

        /// <summary>
        /// Read data from the virtual channel.
        /// Time out if no data can reading from it in duration of the prescribed time.
        /// </summary>
        /// <param name="timeoutInMilliseconds">Time to wait for read returning.</param>
        /// <param name="buffer">Buffer to read data to be stored.</param>
        /// <returns>The count of bytes read if successful, 0 if wait times out.</returns>
        /// <exception cref="IOException">If the virtual channel was closed or native call encountered failure.</exception>
        public int ReadData(int timeoutInMilliseconds, ref byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            IntPtr readBytePtr = Marshal.AllocHGlobal(4);
            // buffer.Length caps how many bytes one call can return. Only the first read bytes of
            // buffer are overwritten, and the rest keep their old contents.
            IntPtr bufferPtr = Marshal.AllocHGlobal(buffer.Length);

            int ret = UnsafeNativeMethods.WFVirtualChannelRead(
                 m_channelHandle, timeoutInMilliseconds, bufferPtr, buffer.Length, readBytePtr);

            // Read before freeing so the error code belongs to the read call.
            int win32err = Marshal.GetLastWin32Error();

            int read = 0;

            if (ret != 0)
            {
                read = Marshal.ReadInt32(readBytePtr);
                Marshal.Copy(bufferPtr, buffer, 0, read);
            }

            Marshal.FreeHGlobal(readBytePtr);
            Marshal.FreeHGlobal(bufferPtr);

            // A successful call may still report zero bytes, and that count is returned as is.
            if (ret != 0)
            {
                return read;
            }

            // The native read fails when the wait times out, with WAIT_TIMEOUT or ERROR_IO_INCOMPLETE.
            if (win32err == 258 || win32err == 996)
                throw new TimeoutException();

            throw new IOException(
                    string.Format(CultureInfo.CurrentCulture, "Failed to read virtual channel, error code {0}", win32err));
        }

        /// <summary>
        /// Write specified number of bytes of data to this virtual channel.
        /// </summary>
        /// <param name="buffer">Buffer to read data from.</param>
        /// <returns>Count of bytes written.</returns>
        /// <exception cref="IOException">If the virtual channel is closed or native call encountered failure.</exception>
        public int WriteData(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            int bufferSize = buffer.Length;

            IntPtr bytesToWrittenPtr = Marshal.AllocHGlobal(4);
            // The native write takes a pointer, so the managed bytes are copied into unmanaged
            // memory. AllocHGlobal memory meets the 4-byte alignment the write requires.
            IntPtr bufferPtr = Marshal.AllocHGlobal(bufferSize);
            
            Marshal.Copy(buffer, 0, bufferPtr, bufferSize);

            int win32err;
            int ret = UnsafeNativeMethods.WFVirtualChannelWrite(m_channelHandle, bufferPtr, bufferSize, bytesToWrittenPtr);
            win32err = Marshal.GetLastWin32Error();

            int written = 0;

            if (ret != 0)
            {
                // The count is returned exactly as reported, so the caller can compare it with
                // buffer.Length.
                written = Marshal.ReadInt32(bytesToWrittenPtr);
            }

            Marshal.FreeHGlobal(bytesToWrittenPtr);
            Marshal.FreeHGlobal(bufferPtr);

            if (ret != 0)
            {
                return written;
            }

            throw new IOException(
                    string.Format(CultureInfo.CurrentCulture, "Failed to write to virtual channel, error code {0}", win32err));
        }
        /// <summary>
        /// Clear I/O buffers of the virtual channel.
        /// </summary>
        /// <param name="input"> True for input buffers, false for output buffers.</param>
        public void PurgeBuffer(bool input)
        {
            // True clears data waiting to be read, and false clears data queued to be sent.
            if (input)
            {
                UnsafeNativeMethods.WFVirtualChannelPurgeInput(m_channelHandle);
            }
            else
            {
                UnsafeNativeMethods.WFVirtualChannelPurgeOutput(m_channelHandle);
            }
        }
    }
}
