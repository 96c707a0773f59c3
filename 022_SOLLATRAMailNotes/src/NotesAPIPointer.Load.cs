using System;
using System.Runtime.InteropServices;

namespace SOLLATRA.Mail.Notes
{
    /// <summary>
    /// NotesAPIPointer: loading the Domino DLL.
    /// </summary>
    internal unsafe partial class NotesAPIPointer
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibraryW(string lpLibFileName);

        /// <summary>
        /// Loads the Domino DLL; throws DllNotFoundException when it can't be loaded.
        /// </summary>
        /// <param name="path">Path to Domino dll.</param>
        void LoadDll(string path)
        {
            m_hNotesDll = (HINSTANCE__*)LoadLibraryW(path);
            if (m_hNotesDll == null)
            {
                throw new DllNotFoundException(path);
            }
        }
    }
}
