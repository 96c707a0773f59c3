/*
 * Declares managed bindings to a native FTP client library: constants for ports, connection
 * options, file types, permission bits and status codes; sequential ANSI structs that mirror the
 * native records for directory entries and transfer progress; and static extern entry points.
 * Connect returns a uint client handle that the per-connection calls then take as hClient. Errors
 * come back through return values and the library's own GetLastError and GetErrorString pair. A
 * second namespace holds the all-ones sentinels that handles are compared against.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace DSS.FTP
{
	/// <summary>
	/// Summary description for FtpClient.
	/// </summary>
	public class FtpClient
	{
		/// <summary>
		/// Signed error sentinel, the same type as the int results of most entry points below;
		/// Connect returns uint, so its result pairs with the unsigned sentinels in Constants
		/// instead.
		/// </summary>
		public const int	ftpError = -1;

		// standard port addresses
		public const int ftpPortDefault			= 21;
		/// <summary>
		/// 990 is the standard port for implicit FTPS, where TLS starts as soon as the connection
		/// opens, not after a command.
		/// </summary>
		public const int ftpPortSecure			= 990;

		// default timeout for `connection made' event in seconds
		public const int ftpTimeout				= 60;

		// file permission flags
		public const uint fileSymbolicLink	= 0x00001000;
		/// <summary>
		/// Each nibble holds read, write and execute bits worth 4, 2 and 1, so combine with OR and
		/// test with AND. For example, owner read and write, group read and world read give
		/// 0x400|0x200|0x40|0x4 = 0x644.
		/// </summary>
		public const uint fileOwnerRead		= 0x00000400;
		public const uint fileOwnerWrite		= 0x00000200;
		public const uint fileOwnerExecute	= 0x00000100;
		public const uint fileGroupRead		= 0x00000040;
		public const uint fileGroupWrite		= 0x00000020;
		public const uint fileGroupExecute	= 0x00000010;
		public const uint fileWorldRead		= 0x00000004;
		public const uint fileWorldWrite		= 0x00000002;
		public const uint fileWorldExecute	= 0x00000001;

		// connection and file transfer options
		public const uint ftpOptionNone			= 0x00000000;
		/// <summary>
		/// Options are single bits combined with OR into the dwOptions argument of Connect. For
		/// example, passive plus secure is 0x1 | 0x1000 = 0x1001.
		/// </summary>
		public const uint ftpOptionPassive		= 0x00000001;
		public const uint ftpOptionNATRouter	= 0x00000002;
		public const uint ftpOptionNoAuth		= 0x00000004;

		public const uint ftpOptionSecure		= 0x00001000;
		public const uint ftpOptionSecureAuth	= 0x00002000;
		public const uint ftpOptionSecureShell	= 0x00004000;
		public const uint ftpOptionSecureTLSReuse = 0x00020000;

		/// <summary>
		/// The default turns on passive mode only.
		/// </summary>
		public const uint ftpOptionDefault		= ftpOptionPassive;

		// file transfer options
		public const uint fileTypeAscii		= 0x00000000;
		/// <summary>
		/// File types are plain enumerated values, not bits, so pass exactly one of them to
		/// SetFileType.
		/// </summary>
		public const uint fileTypeEbcdic		= 0x00000001;
		public const uint fileTypeImage		= 0x00000002;

		// text and binary aliases for the ftp file types
		public const uint fileTypeText		= fileTypeAscii;
		/// <summary>
		/// Binary transfers map to image type, value 2.
		/// </summary>
		public const uint fileTypeBinary		= fileTypeImage;

		/// <summary>
		/// Values for the dwOptions argument of PutFile; 0 is the default behaviour and 1 appends.
		/// </summary>
		public const uint ftpTransferDefault	= 0x00000000;
		public const uint ftpTransferAppend		= 0x00000001;
		
		// client status codes
		public const int ftpStatusUnused		= 0;
		/// <summary>
		/// Sequential status values from 0 to 10, kept as int, the same type GetStatus returns.
		/// </summary>
		public const int ftpStatusIdle		= 1;
		public const int ftpStatusConnect		= 2;
		public const int ftpStatusRead		= 3;
		public const int ftpStatusWrite		= 4;
		public const int ftpStatusDisconnect	= 5;
		public const int ftpStatusOpenfile	= 6;
		public const int ftpStatusClosefile	= 7;
		public const int ftpStatusGetfile		= 8;
		public const int ftpStatusPutfile		= 9;
		public const int ftpStatusFilelist	= 10;

		// structure used to describe a file
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
		public struct FileStatus
		{
			/// <summary>
			/// ByValTStr inlines a fixed 512-byte ANSI buffer in the struct. The terminator counts
			/// toward SizeConst, so at most 511 characters come back. Changing any size or field
			/// order shifts every later offset relative to the native record.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=512)] 
			public string szFileName;	

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)] 
			public string szFileOwner;	
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)] 
			public string szFileGroup;	

			/// <summary>
			/// A Win32-style BOOL held as an int; treat any nonzero value as true.
			/// </summary>
			public int bIsDirectory;	// tells if the directory entry refers to a directory

			/// <summary>
			/// A 32-bit unsigned count, so it can hold sizes up to 4,294,967,295 bytes.
			/// </summary>
			public uint dwFileSize;		// size of the file in bytes
			public uint dwFileLinks;		// number of hard links to the file

			public uint dwFileVersion;	// version number for the file
			/// <summary>
			/// Test it with the permission masks above, for example (dwFilePerms &amp;
			/// fileOwnerWrite) != 0.
			/// </summary>
			public uint dwFilePerms;		// permissions for the file
			/// <summary>
			/// Embedded by value, so its 16 bytes sit inline at the end of the record.
			/// </summary>
			public SystemTime stFileDate;	// last modified date/time
		};
		/// <summary>
		/// With no StructLayout attribute, the C# default of sequential layout still applies. That
		/// yields eight 16-bit fields in declared order, matching the Win32 SYSTEMTIME shape, with
		/// wDayOfWeek before wDay.
		/// </summary>
		public struct SystemTime 
		{
			public ushort wYear;
			public ushort wMonth;
			public ushort wDayOfWeek;
			public ushort wDay;
			public ushort wHour;
			public ushort wMinute;
			public ushort wSecond;
			public ushort wMilliseconds;
		}
		// structure used to describe the status of a file transfer
		[StructLayout(LayoutKind.Sequential,CharSet=CharSet.Ansi)]
		public struct TransferStatus
		{
			/// <summary>
			/// Filled in place by GetTransferStatus through its ref parameter.
			/// </summary>
			public uint dwBytesTotal;	// total number of bytes for the file
			public uint dwBytesCopied;	// number of bytes copied for the file
			public uint dwBytesPerSecond;	// number of bytes per second
			public uint dwTimeElapsed;	// seconds elapsed since start of transfer
			public uint dwTimeEstimated;	// estimated seconds until transfer done
		};

		//
		// Global functions
		//

		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpGetLastError")]
		public static extern uint GetLastError();

		/// <summary>
		/// These read and set the library's own error value. They are separate from
		/// Marshal.GetLastWin32Error, because none of these DllImport declarations set
		/// SetLastError.
		/// </summary>
		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpSetLastError")]
		public static extern uint SetLastError(uint dwError);
		
		/// <summary>
		/// The caller allocates the buffer; pass a StringBuilder whose capacity is at least
		/// cbError, for example new StringBuilder(256) with 256.
		/// </summary>
		[DllImport("csftpv10.dll", CharSet=CharSet.Ansi, EntryPoint="FtpGetErrorStringA")]
		public static extern int GetErrorString(uint dwError,
			[MarshalAs(UnmanagedType.LPStr)] StringBuilder lpszError,
			int cbError);

		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpInitializeA")]
		public static extern int Initialize(
			[MarshalAs(UnmanagedType.LPStr)] string lpszRuntimeKey, 
			uint dwReserved);

		/// <summary>
		/// The credential value is returned through the ref uint and can be passed as lpCredentials
		/// to Connect. dwProtocol takes the securityProtocol values from Constants.
		/// </summary>
		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpCreateSecurityCredentialsA")]
		public static extern 
			int CreateSecurityCredentials(uint dwProtocol, uint dwOptions,
			[MarshalAs(UnmanagedType.LPStr)] string lpszUserName,
			[MarshalAs(UnmanagedType.LPStr)] string lpszPassword,
			[MarshalAs(UnmanagedType.LPStr)] string lpszCertStore,
			[MarshalAs(UnmanagedType.LPStr)] string lpszCertName,
			uint lpvReserved, ref uint lppCredentials);

		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpLoginA")]
		public static extern 
			int Login(uint hClient,
			[MarshalAs(UnmanagedType.LPStr)] string lpszUserName, 
			[MarshalAs(UnmanagedType.LPStr)] string lpszPassword,
			[MarshalAs(UnmanagedType.LPStr)] string lpszAccount);


		/// <summary>
		/// The returned handle should be compared with Constants.invalidClient. The handle and
		/// credentials travel as 32-bit uint values. nTimeout is in seconds, as with ftpTimeout,
		/// and dwOptions takes ftpOption bits.
		/// </summary>
		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpConnectA")]
		public static extern uint Connect(
			[MarshalAs(UnmanagedType.LPStr)] string lpszHostName,
			uint nRemotePort, 
			[MarshalAs(UnmanagedType.LPStr)] string lpszUserName,
			[MarshalAs(UnmanagedType.LPStr)] string lpszPassword, 
			uint nTimeout, uint dwOptions,
			uint lpCredentials);

		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpCommandA")]
		public static extern int
			Command(uint hClient,
			[MarshalAs(UnmanagedType.LPStr)] string lpszCommand,
			[MarshalAs(UnmanagedType.LPStr)] string lpszParam); 

		/// <summary>
		/// Takes one of the fileType values.
		/// </summary>
		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpSetFileType")]
		public static extern int SetFileType(uint hClient, uint fuType);

		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpIsConnected")]
		public static extern int IsConnected(uint hClient);

		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpLogout")]
		public static extern int Logout(uint hClient);

		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpDisconnect")]
		public static extern int Disconnect(uint hClient);

		/// <summary>
		/// dwOptions takes ftpTransferDefault or ftpTransferAppend.
		/// </summary>
		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpPutFileA")]
		public static extern int PutFile(uint hClient,
			[MarshalAs(UnmanagedType.LPStr)] string lpszLocalFile,
			[MarshalAs(UnmanagedType.LPStr)] string lpszRemoteFile,
			uint dwOptions, uint dwReserved);
		
		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpGetTransferStatusA")]
		public static extern int GetTransferStatus(uint hClient, ref TransferStatus lpStatus);
		
		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpGetStatus")]
		public static extern int GetStatus(uint hClient);

		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpGetFileA")]
		public static extern int GetFile(uint hClient,
			[MarshalAs(UnmanagedType.LPStr)] string lpszLocalFile,
			[MarshalAs(UnmanagedType.LPStr)] string lpszRemoteFile,
			uint dwOptions,
			uint dwOffset);

		[DllImport("csftpv10.dll", CharSet=CharSet.Ansi, EntryPoint="FtpDeleteFileA")]
		public static extern int DeleteFile(uint hClient,
			[MarshalAs(UnmanagedType.LPStr)] string lpszFileName);

		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpChangeDirectoryA")]
		public static extern int
			ChangeDirectory(uint hClient,
			[MarshalAs(UnmanagedType.LPStr)] string lpszPathName); 

		[DllImport("csftpv10.dll", CharSet=CharSet.Ansi, EntryPoint="FtpOpenDirectoryA")]
		public static extern int OpenDirectory(uint hClient,
			[MarshalAs(UnmanagedType.LPStr)] string lpszDirectory);

		[DllImport("csftpv10.dll", CharSet=CharSet.Ansi, EntryPoint="FtpCloseDirectory")]
		public static extern int CloseDirectory(uint hClient);

		/// <summary>
		/// Both directory-entry calls copy into the caller's FileStatus through ref, which relies
		/// on the fixed-size layout declared above.
		/// </summary>
		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpGetNextFileA")]
		public static extern int GetNextFile(uint hClient, ref FileStatus lpFileStatus);

		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpGetFirstFileA")]
		public static extern int GetFirstFile(uint hClient, ref FileStatus lpFileStatus);

		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpRenameFileA")]
		public static extern int RenameFile(uint hClient,
			[MarshalAs(UnmanagedType.LPStr)] string lpszOldFileName,
			[MarshalAs(UnmanagedType.LPStr)] string lpszNewFileName);

		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpGetFilePermissions")]
		public static extern int GetFilePermissions(uint hClient,
			[MarshalAs(UnmanagedType.LPStr)] string lpszOldFileName,
			ref uint lppCredentials);
		/// <summary>
		/// With no MarshalAs here, CharSet.Ansi still marshals the StringBuilder as an ANSI buffer;
		/// its capacity should be at least nMaxCount.
		/// </summary>
		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpGetServerInformationA")]
		public static extern int GetServerInformation(uint hClient,
			StringBuilder s,int nMaxCount);
		[DllImport("csftpv10.dll",CharSet=CharSet.Ansi, EntryPoint="FtpGetResultStringA")]
		public static extern int GetResultString(uint hClient,
			StringBuilder s,int nMaxCount);
	}
}

namespace DSS.FTP.SocketTools
{
	public class Constants
	{
		/// <summary>
		/// All three sentinels are 0xFFFFFFFF, the unsigned form of -1.
		/// </summary>
		public const uint invalidHandle = 0xFFFFFFFF;
		public const uint invalidClient = 0xFFFFFFFF;
		public const uint invalidSocket = 0xFFFFFFFF;

		public const uint securityProtocolNone	= 0;
		public const uint securityProtocolSSL2	= 1;
		public const uint securityProtocolSSL3	= 2;
		/// <summary>
		/// SSL2, SSL3 and TLS1 are single bits (1, 2 and 8).
		/// </summary>
		public const uint securityProtocolTLS1	= 8;	// Security Protocol Version 1.0
		/// <summary>
		/// 0x1C sets bits 0x04, 0x08 and 0x10. Of these, 0x08 is securityProtocolTLS1, and the
		/// other two have no name here.
		/// </summary>
		public const uint serurityProtocolTLS	= 0x1C;
	}
}
