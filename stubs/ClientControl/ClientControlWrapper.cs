// Stand-in for the client control library of remote sessions, which holds a named mutex on the
// client machine of a Citrix or terminal service session (018's ExecuteAuthorize asks it, so one
// instance runs per client). No client machine is reachable here: it does not initialize, so
// ExecuteAuthorize keeps to its local mutex. Only remote sessions call it.
using System;

namespace DSS.WorkflowLib
{
    public static class ClientControlWrapper
    {
        public static bool Initialize()
        {
            return false;
        }

        public static bool GetMutex(string name, out IntPtr mutex)
        {
            mutex = IntPtr.Zero;
            return false;
        }

        public static bool ReleaseMutex(IntPtr mutex)
        {
            return false;
        }

        public static void Terminate()
        {
        }
    }
}
