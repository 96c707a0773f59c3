using System;
using System.IO;
using System.Runtime.InteropServices;
using DNSTools;

namespace OptionManagement
{
	/// <summary>
	/// Shell file operation declarations. The structure uses Unicode strings to match the Unicode
	/// entry point.
	/// </summary>
	class Win32Api
	{ 
		internal enum FO : uint
		{
			MOVE = 1,
			COPY = 2,
			DELETE = 3,
			RENAME = 4
		}

		/// <summary>
		/// These flags can be combined with bitwise OR, for example SILENT | NOCONFIRMATION gives
		/// 0x14.
		/// </summary>
		[Flags]
			internal enum FOF : ushort
		{
			MULTIDESTFILES = 0x1,
			CONFIRMMOUSE = 0x2,
			SILENT = 0x4, // don't create progress/report
			RENAMEONCOLLISION = 0x8,
			NOCONFIRMATION = 0x10, // Don't prompt the user.
			WANTMAPPINGHANDLE = 0x20, // Fill in SHFILEOPSTRUCT.hNameMappings
										// Must be freed using SHFreeNameMappings
			ALLOWUNDO = 0x40,
			FILESONLY = 0x80, // on *.*, do only files
			SIMPLEPROGRESS = 0x100, // means don't show names of files
			NOCONFIRMMKDIR = 0x200, // don't confirm making any needed dirs
			NOERRORUI = 0x400, // don't put up error UI
			NOCOPYSECURITYATTRIBS = 0x800, // dont copy NT file Security Attributes
			NORECURSION = 0x1000, // don't recurse into directories.
			NO_CONNECTED_ELEMENTS = 0x2000, // don't operate on connected elements.
			WANTNUKEWARNING = 0x4000, // during delete operation, warn if nuking instead of recycling (partially overrides FOF_NOCONFIRMATION)
			NORECURSEREPARSE = 0x8000, // treat reparse points as objects, not containers
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal struct SHFILEOPSTRUCT
		{
			public IntPtr hwnd;
			[MarshalAs(UnmanagedType.U4)]
			public FO wFunc;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pFrom;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pTo;
			public FOF fFlags;
			[MarshalAs(UnmanagedType.Bool)]
			public bool fAnyOperationsAborted;
			public IntPtr hNameMappings;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string lpszProgressTitle;
		}

		[DllImport("Shell32.dll", CharSet = CharSet.Unicode)]
		internal static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);
	}

		public class VRDragonUtil
	{
        #region Methods
        /// <summary>
        /// Returns the recognizer's speaker folder. If the indexer reports no entries for the
        /// default folder, the first subfolder that reports entries is used instead. Returns an
        /// empty string when the control is null or anything throws.
        /// </summary>
        public static string DefaultSpeakerDirectoryEx(ZalmeroEngineControl zalmeroEngineControl)
        {
            try
            {
                if (zalmeroEngineControl != null)
                {
                    string strDir = zalmeroEngineControl.DefaultSpeakerDirectory;

                    if (zalmeroEngineControl[strDir].Count == 0)
                    {
                        foreach (string child in Directory.EnumerateDirectories(strDir))
                        {
                            // EnumerateDirectories returns full paths here. Path.Combine returns
                            // its second argument unchanged when that argument is rooted.
                            string subDir = Path.Combine(strDir, child);

                            if (zalmeroEngineControl[subDir].Count > 0)
                            {
                                strDir = subDir;
                                break; // stop at first match
                            }
                        }
                    }

                    return strDir;
                }

                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
