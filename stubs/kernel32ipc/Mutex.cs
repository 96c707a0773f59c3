// Stand-in for Windows' named mutexes as System.Threading.Mutex makes them (kernel32 CreateMutex
// and the calls on its handle). Mono keeps a named mutex within one process, while only one update
// manager of a session may serve the pipe. Declared in 049's namespace, this class takes the place
// of System.Threading.Mutex there, with the members its code calls: a named one is made through the
// kernel32ipc stand-in (kernel32ipc.c); an unnamed one, which stays in its process, is Mono's.
// 018's ExecuteAuthorize takes its single-instance mutexes (the notifier's, the modules') from it too.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace DSS.UpdateManagerLibrary
{
    internal class Mutex : IDisposable
    {
        private const uint WAIT_OBJECT_0 = 0;
        private const uint ERROR_ALREADY_EXISTS = 183;

        [DllImport("kernel32", EntryPoint = "CreateMutexW", CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateMutex(IntPtr mutexAttributes, bool initialOwner, string name);

        [DllImport("kernel32", EntryPoint = "ReleaseMutex")]
        private static extern bool ReleaseNamedMutex(IntPtr handle);

        [DllImport("kernel32")]
        private static extern uint WaitForSingleObject(IntPtr handle, uint milliseconds);

        [DllImport("kernel32")]
        private static extern bool CloseHandle(IntPtr handle);

        [DllImport("kernel32")]
        private static extern uint GetLastError();

        private readonly System.Threading.Mutex unnamed;
        private IntPtr handle;

        public Mutex(bool initiallyOwned)
        {
            this.unnamed = new System.Threading.Mutex(initiallyOwned);
        }

        public Mutex(bool initiallyOwned, string name)
        {
            this.handle = CreateMutex(IntPtr.Zero, initiallyOwned, name);
            if (this.handle == IntPtr.Zero)
            {
                throw new IOException("The mutex " + name + " can't be made");
            }
        }

        /// <summary>createdNew: false when another handle owned the mutex already, which then is not owned.</summary>
        public Mutex(bool initiallyOwned, string name, out bool createdNew)
            : this(initiallyOwned, name)
        {
            createdNew = GetLastError() != ERROR_ALREADY_EXISTS;
        }

        public bool WaitOne(int millisecondsTimeout, bool exitContext)
        {
            if (this.unnamed != null)
            {
                return this.unnamed.WaitOne(millisecondsTimeout, exitContext);
            }
            return WaitForSingleObject(this.handle, unchecked((uint)millisecondsTimeout)) == WAIT_OBJECT_0;
        }

        public void ReleaseMutex()
        {
            if (this.unnamed != null)
            {
                this.unnamed.ReleaseMutex();
            }
            else if (!ReleaseNamedMutex(this.handle))
            {
                throw new ApplicationException("The mutex is not owned");
            }
        }

        public void Close()
        {
            this.Dispose();
        }

        public void Dispose()
        {
            if (this.unnamed != null)
            {
                this.unnamed.Close();
            }
            else if (this.handle != IntPtr.Zero)
            {
                CloseHandle(this.handle);
                this.handle = IntPtr.Zero;
            }
        }
    }
}
