using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace DSS.UtilityLib
{
    /// <summary>
    /// The Windows API functions (kernel32, user32, shell32, mpr, netapi32) that the utility,
    /// workflow and feedback code call, done in managed code, since Mono has none of those
    /// libraries here. The version and system information come from the runtime; there are no
    /// network drives or shares, so those lookups answer "not connected" and "no such share".
    /// A named file mapping is shared by the processes of the session: the file &lt;name&gt;.map in
    /// $HOME/.kernel32ipc (where the kernel32ipc stand-in keeps the session's named objects) mapped
    /// into memory, &lt;name&gt;.pids listing the processes that have it open; one that no live
    /// process has open starts afresh, as Windows drops a mapping with its last handle. SendMessage
    /// calls the window procedure of a window of this process, and posts the message to a window of
    /// another process (the user32 stand-in's PostMessage, which the window's own loop then runs).
    /// </summary>
    public static class Win32
    {
        private const int E_FAIL = unchecked((int)0x80004005);
        private const uint ERROR_NOT_CONNECTED = 2250;
        private const int NERR_NetNameNotFound = 2310;

        /// <summary>
        /// A named file mapping: its memory, its size and how many handles are open on it
        /// </summary>
        private class Mapping
        {
            internal string Name;
            internal IntPtr Memory;
            internal uint Size;
            internal int Handles;
            internal MemoryMappedFile File;
            internal MemoryMappedViewAccessor View;
        }

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern int PostMessageToWindow(IntPtr hWnd, uint msg, uint wParam, uint lParam);

        private static readonly object mappingLock = new object();
        private static readonly Dictionary<string, Mapping> namedMappings = new Dictionary<string, Mapping>();
        private static readonly Dictionary<IntPtr, Mapping> mappingHandles = new Dictionary<IntPtr, Mapping>();
        private static readonly HashSet<IntPtr> views = new HashSet<IntPtr>();
        private static long lastHandle = 0;

        /// <summary>
        /// The operating system's version, from the runtime. The platform id is the runtime's, so
        /// a system other than Windows has none of the Windows platform ids.
        /// </summary>
        public static int GetVersionEx(ref OSVERSIONINFOEX versionInfo)
        {
            OperatingSystem os = Environment.OSVersion;
            versionInfo.dwMajorVersion = (uint)Math.Max(os.Version.Major, 0);
            versionInfo.dwMinorVersion = (uint)Math.Max(os.Version.Minor, 0);
            versionInfo.dwBuildNumber = (uint)Math.Max(os.Version.Build, 0);
            versionInfo.dwPlatformId = (uint)os.Platform;
            versionInfo.szCSDVersion = os.ServicePack ?? string.Empty;
            versionInfo.wServicePackMajor = 0;
            versionInfo.wServicePackMinor = 0;
            versionInfo.wSuiteMask = 0;
            versionInfo.wProductType = 0;
            return 1;
        }

        /// <summary>
        /// The machine's processor architecture, processor count and page size, from the runtime.
        /// </summary>
        public static void GetNativeSystemInfo(ref SYSTEM_INFO systemInfo)
        {
            switch (RuntimeInformation.OSArchitecture)
            {
                case Architecture.X64: systemInfo.wProcessorArchitecture = 9; break;
                case Architecture.Arm: systemInfo.wProcessorArchitecture = 5; break;
                case Architecture.Arm64: systemInfo.wProcessorArchitecture = 12; break;
                default: systemInfo.wProcessorArchitecture = 0; break;
            }
            systemInfo.dwPageSize = (uint)Environment.SystemPageSize;
            systemInfo.dwNumberOfProcessors = (uint)Environment.ProcessorCount;
            systemInfo.dwAllocationGranularity = (uint)Environment.SystemPageSize;
        }

        /// <summary>
        /// No system metric is known here, so each is 0, as Windows answers for one it lacks.
        /// </summary>
        public static int GetSystemMetrics(int index)
        {
            return 0;
        }

        /// <summary>
        /// The path of a shell folder (a CSIDL number), as the runtime knows it; E_FAIL for one
        /// this system has none of.
        /// </summary>
        public static int SHGetFolderPath(IntPtr hwndOwner, int folder, IntPtr token, uint flags, StringBuilder path)
        {
            string folderPath;
            try
            {
                folderPath = Environment.GetFolderPath((Environment.SpecialFolder)(folder & 0xFF));
            }
            catch (ArgumentException)
            {
                return E_FAIL;
            }
            if (string.IsNullOrEmpty(folderPath))
            {
                return E_FAIL;
            }
            path.Length = 0;
            path.Append(folderPath);
            return 0;
        }

        /// <summary>
        /// The network path behind a drive letter; no drive letter is a network connection here.
        /// </summary>
        public static uint WNetGetConnection(string localName, StringBuilder remoteName, ref uint length)
        {
            return ERROR_NOT_CONNECTED;
        }

        /// <summary>
        /// A share of this machine; this machine shares no folder.
        /// </summary>
        public static int NetShareGetInfo(string serverName, string netName, int level, ref IntPtr buffer)
        {
            buffer = IntPtr.Zero;
            return NERR_NetNameNotFound;
        }

        public static int NetApiBufferFree(IntPtr buffer)
        {
            return 0;
        }

        /// <summary>
        /// A file's display name and type name. There is no shell registry of file types here, so
        /// the type name is the one Windows gives an extension it has no entry for ("TXT File").
        /// </summary>
        public static IntPtr SHGetFileInfo(string path, uint fileAttributes, ref SHFILEINFO fileInfo, uint size, SHGFI flags)
        {
            fileInfo.hIcon = IntPtr.Zero;
            fileInfo.iIcon = 0;
            fileInfo.szDisplayName = Path.GetFileName(path);
            string extension = Path.GetExtension(path).TrimStart('.').ToUpper();
            fileInfo.szTypeName = extension.Length > 0 ? extension + " File" : "File";
            return new IntPtr(1);
        }

        /// <summary>
        /// Creates the named file mapping, or opens it when it is there. Only mappings of memory
        /// (no file, the handle -1) are made.
        /// </summary>
        public static IntPtr CreateFileMapping(IntPtr file, object securityAttributes, FILEMAPPING_PROTECT protect, uint maximumSizeHigh, uint maximumSizeLow, string name)
        {
            if (file != new IntPtr(-1) || maximumSizeHigh != 0 || maximumSizeLow == 0)
            {
                return IntPtr.Zero;
            }
            lock (mappingLock)
            {
                Mapping mapping = null;
                if (name != null && !namedMappings.TryGetValue(name, out mapping))
                {
                    mapping = OpenShared(name, maximumSizeLow);
                }
                else if (name == null)
                {
                    mapping = new Mapping();
                    mapping.Name = name;
                    mapping.Size = maximumSizeLow;
                    mapping.Memory = Marshal.AllocHGlobal((int)maximumSizeLow);
                    Marshal.Copy(new byte[maximumSizeLow], 0, mapping.Memory, (int)maximumSizeLow);
                    if (name != null)
                    {
                        namedMappings[name] = mapping;
                    }
                }
                return NewMappingHandle(mapping);
            }
        }

        /// <summary>
        /// Opens the named file mapping; Zero when there is none.
        /// </summary>
        public static IntPtr OpenFileMapping(FILEMAPPING_ACCESS access, bool inheritHandle, string name)
        {
            lock (mappingLock)
            {
                Mapping mapping;
                if (name == null || (!namedMappings.TryGetValue(name, out mapping) && (mapping = OpenShared(name, 0)) == null))
                {
                    return IntPtr.Zero;
                }
                return NewMappingHandle(mapping);
            }
        }

        public static IntPtr MapViewOfFile(IntPtr fileMapping, FILEMAPPING_ACCESS access, uint fileOffsetHigh, uint fileOffsetLow, uint numberOfBytesToMap)
        {
            lock (mappingLock)
            {
                Mapping mapping;
                if (!mappingHandles.TryGetValue(fileMapping, out mapping) || fileOffsetHigh != 0 ||
                    (ulong)fileOffsetLow + numberOfBytesToMap > mapping.Size)
                {
                    return IntPtr.Zero;
                }
                IntPtr view = mapping.Memory + (int)fileOffsetLow;
                views.Add(view);
                return view;
            }
        }

        public static bool UnmapViewOfFile(IntPtr baseAddress)
        {
            lock (mappingLock)
            {
                return views.Remove(baseAddress);
            }
        }

        /// <summary>
        /// Closes a file mapping's handle; the mapping goes with its last handle.
        /// </summary>
        public static bool CloseHandle(IntPtr handle)
        {
            lock (mappingLock)
            {
                Mapping mapping;
                if (!mappingHandles.TryGetValue(handle, out mapping))
                {
                    return false;
                }
                mappingHandles.Remove(handle);
                if (--mapping.Handles == 0)
                {
                    if (mapping.Name != null)
                    {
                        namedMappings.Remove(mapping.Name);
                        mapping.View.SafeMemoryMappedViewHandle.ReleasePointer();
                        mapping.View.Dispose();
                        mapping.File.Dispose();
                        string pids = SharedPath(mapping.Name, ".pids");
                        System.IO.File.WriteAllLines(pids, System.IO.File.ReadAllLines(pids).Where(pid => pid != CurrentProcessId()));
                    }
                    else
                    {
                        Marshal.FreeHGlobal(mapping.Memory);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Whether the handle is a window of this process.
        /// </summary>
        public static bool IsWindow(IntPtr hWnd)
        {
            // a window of another process is taken to be there (its process keeps it while it runs)
            return hWnd != IntPtr.Zero;
        }

        /// <summary>
        /// Hands the message to the window's procedure and returns its result once it is handled.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam)
        {
            NativeWindow window = (hWnd != IntPtr.Zero) ? NativeWindow.FromHandle(hWnd) : null;
            if (window == null)
            {
                if (hWnd != IntPtr.Zero)
                {
                    PostMessageToWindow(hWnd, msg, wParam, lParam);
                }
                return IntPtr.Zero;
            }
            MethodInfo wndProc = typeof(NativeWindow).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            object[] args = { Message.Create(hWnd, (int)msg, new IntPtr(wParam), new IntPtr(lParam)) };
            wndProc.Invoke(window, args);
            return ((Message)args[0]).Result;
        }

        /// <summary>
        /// The free space of the disk a folder lies on, and its size.
        /// </summary>
        public static bool GetDiskFreeSpaceEx(string directoryName, out ulong freeBytesAvailable, out ulong totalNumberOfBytes, out ulong totalNumberOfFreeBytes)
        {
            freeBytesAvailable = totalNumberOfBytes = totalNumberOfFreeBytes = 0;
            try
            {
                string fullPath = Path.GetFullPath(directoryName);
                DriveInfo disk = null;
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    string root = drive.RootDirectory.FullName;
                    if (drive.IsReady && fullPath.StartsWith(root, StringComparison.Ordinal) &&
                        (disk == null || root.Length > disk.RootDirectory.FullName.Length))
                    {
                        disk = drive;
                    }
                }
                if (disk == null)
                {
                    return false;
                }
                freeBytesAvailable = (ulong)disk.AvailableFreeSpace;
                totalNumberOfBytes = (ulong)disk.TotalSize;
                totalNumberOfFreeBytes = (ulong)disk.TotalFreeSpace;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The session's mapping of that name, mapped into this process (null when no live process
        /// has it open and it is not to be made); one made afresh is of the size asked, zeroed.
        /// </summary>
        private static unsafe Mapping OpenShared(string name, uint size)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SharedPath(name, ".map")));
            string pids = SharedPath(name, ".pids");
            List<string> open = System.IO.File.Exists(pids)
                ? System.IO.File.ReadAllLines(pids).Where(pid => Directory.Exists("/proc/" + pid)).ToList() : new List<string>();
            if (open.Count == 0)
            {
                if (size == 0)
                {
                    return null;
                }
                System.IO.File.WriteAllBytes(SharedPath(name, ".map"), new byte[size]);
            }
            open.Add(CurrentProcessId());
            System.IO.File.WriteAllLines(pids, open.Distinct());
            Mapping mapping = new Mapping();
            mapping.Name = name;
            mapping.Size = (uint)new FileInfo(SharedPath(name, ".map")).Length;
            mapping.File = MemoryMappedFile.CreateFromFile(SharedPath(name, ".map"), FileMode.Open, null, mapping.Size);
            mapping.View = mapping.File.CreateViewAccessor(0, mapping.Size);
            byte* memory = null;
            mapping.View.SafeMemoryMappedViewHandle.AcquirePointer(ref memory);
            mapping.Memory = (IntPtr)(memory + mapping.View.PointerOffset);
            namedMappings[name] = mapping;
            return mapping;
        }

        private static string SharedPath(string name, string extension)
        {
            return Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? Path.GetTempPath(), ".kernel32ipc", name + extension);
        }

        private static string CurrentProcessId()
        {
            return System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
        }

        private static IntPtr NewMappingHandle(Mapping mapping)
        {
            IntPtr handle = new IntPtr(++lastHandle);
            mapping.Handles++;
            mappingHandles[handle] = mapping;
            return handle;
        }
    }
}
