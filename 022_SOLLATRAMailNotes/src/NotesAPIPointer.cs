using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
namespace SOLLATRA.Mail.Notes
{
    /// <summary>
    /// NotesAPIPointer part of NorteNix,
    /// this class support direct access to Domino
    /// C-API.
    /// </summary>
    internal unsafe partial class NotesAPIPointer: IDisposable
    {
        static NotesAPIPointer m_instance;
        /// <summary>
        /// GetInstance() is a Singleton implementation
        /// that return the single instance of the class.
        /// </summary>
        /// <returns>NotesAPIPointer</returns>
        public static NotesAPIPointer GetInstance()
        {
            // The first call creates the instance and loads the library; every later call returns
            // that same instance.
            if (m_instance == null)
                m_instance = new NotesAPIPointer();
            return m_instance;
        }  
        public void UnloadDll()
        {
        }
        /// <summary>
        /// Protected member that hold the Domino
        /// DLL HMODULE.
        /// </summary>
        protected HINSTANCE__ *m_hNotesDll;

        /// <summary>
        /// Private constructor - Singleton. LoadDll & RegReadDllPath
        /// are loading the notes.dll.
        /// </summary>
        NotesAPIPointer()
        {
            m_hNotesDll = null;
            LoadDll(RegReadDllPath());
        }
        /// <summary>
        /// Read value from registry ('Path').
        /// </summary>
        /// <returns>Path to Domino dll.</returns>
        /// <unmanaged-code>None</unmanaged-code>
        string RegReadDllPath()
        {
            RegistryKey subKey = null;
            string path = null;

            string strKeyName = "SOFTWARE\\Lotus\\Notes";
            try
            {
                subKey = Registry.LocalMachine.OpenSubKey(strKeyName);
                path = subKey != null ? (string)(subKey.GetValue("Path")) : null;
                // The Path value is joined as is, with no separator added, so it must end with
                // one, e.g. a folder ending in a backslash plus nnotes.dll. A missing value leaves
                // only the bare file name.
                path += "nnotes.dll";
            }
            finally
            {
                // Runs even when opening or reading the key throws, so the key is always released.
                if (subKey != null)
                    subKey.Close();
            }

            return path;
        }

        /// <summary>
        /// Main Destructor for NotesAPIPointer
        /// </summary>
        void Destruct()
        {
        }

        /// <summary>
        /// Main Destructor with bool for a way we destroy the original class.
        /// </summary>
        /// <param name="disposing">Are we actual disposed the class.</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destruct();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Cleanup already ran, so the finalizer call is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
