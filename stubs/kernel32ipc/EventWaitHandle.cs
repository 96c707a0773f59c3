// Stand-in for Windows' named events as System.Threading.EventWaitHandle makes them (kernel32
// CreateEvent and the calls on its handle). Mono keeps a named event within one process, while the
// update manager and its clients signal each other across processes. Declared in 049's namespace,
// this class takes the place of System.Threading.EventWaitHandle for UpdateManagerCommon, with the
// members it calls, and makes the event through the kernel32ipc stand-in (kernel32ipc.c).
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace DSS.UpdateManagerLibrary
{
    internal class EventWaitHandle : IDisposable
    {
        private const uint WAIT_OBJECT_0 = 0;

        [DllImport("kernel32", EntryPoint = "CreateEventW", CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateEvent(IntPtr eventAttributes, bool manualReset, bool initialState, string name);

        [DllImport("kernel32")]
        private static extern bool SetEvent(IntPtr handle);

        [DllImport("kernel32")]
        private static extern bool ResetEvent(IntPtr handle);

        [DllImport("kernel32")]
        private static extern uint WaitForSingleObject(IntPtr handle, uint milliseconds);

        [DllImport("kernel32")]
        private static extern bool CloseHandle(IntPtr handle);

        private IntPtr handle;

        public EventWaitHandle(bool initialState, EventResetMode mode, string name)
        {
            this.handle = CreateEvent(IntPtr.Zero, mode == EventResetMode.ManualReset, initialState, name);
            if (this.handle == IntPtr.Zero)
            {
                throw new IOException("The event " + name + " can't be made");
            }
        }

        public bool Set()
        {
            return SetEvent(this.handle);
        }

        public bool Reset()
        {
            return ResetEvent(this.handle);
        }

        public bool WaitOne(int millisecondsTimeout, bool exitContext)
        {
            return WaitForSingleObject(this.handle, unchecked((uint)millisecondsTimeout)) == WAIT_OBJECT_0;
        }

        public void Close()
        {
            this.Dispose();
        }

        public void Dispose()
        {
            if (this.handle != IntPtr.Zero)
            {
                CloseHandle(this.handle);
                this.handle = IntPtr.Zero;
            }
        }
    }
}
