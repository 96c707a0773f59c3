/*
 * Wraps one Win32 named-pipe handle under \\.\pipe\ for sending UTF-16 text between the update
 * manager and its clients. The server side calls CreatePipe and then ConnectOpen, which polls
 * until a client attaches, and the client side calls ConnectTo with the same name. Both sides then
 * use Write and Read on the single stored handle. Close releases the handle and sets the field to
 * zero, which is also how another thread ends a ConnectOpen wait.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DSS.UpdateManagerLibrary
{
	public class NamedPipeMethod
	{
		#region DLLImports
		//***************************
		// APIs
		//***************************

		//
		// CreateNamedPipe
		//
		[DllImport("kernel32")]
		static extern IntPtr CreateNamedPipe(
			string strName, 
			uint uiOpenMode,
			uint uiPipeMode,
			uint uiMaxInstances,
			uint uiOutBufferSize,
			uint uiInBufferSize,
			uint uiDefaultTimeOut,
			IntPtr ptrSecurityAttributes);

		//
		// ConnectNamedPipe
		//
		[DllImport("kernel32")]
		static extern bool ConnectNamedPipe(
			IntPtr ptrNamedPipe,
			IntPtr ptrOverlapped);
		
		//
		// CreateFile
		//
		[DllImport("kernel32")]
		static extern IntPtr CreateFile(
			string strFileName,
			uint uiAccessMode,
			uint uiShareMode,
			IntPtr ptrSecurityAttributes,
			uint uiCreationDisposition,
			uint uiFlagsAndAttributes,
			IntPtr ptrTemplateFile);

		//
		// WriteFile
		//
		[DllImport("kernel32")]
		static extern bool WriteFile(
			IntPtr ptrFile,
			byte[] baBuffer,
			uint uiNumberOfBytesToWrite,
			ref int ruiNumberOfBytesWrite,
			IntPtr ptrOverlapped);

		//
		// ReadFile
		//
		[DllImport("kernel32")]
		static extern bool ReadFile(
			IntPtr ptrFile,
			byte[] baBuffer,
			uint uiNumberOfBytesToRead,
			ref int ruiNumberOfBytesRead,
			IntPtr ptrOverlapped);
		
		//
		// CloseHandle
		//
		[DllImport("kernel32")]
		static extern bool CloseHandle(
			IntPtr ptrHandle);
	
		//
		// GetLastError
		//
		[DllImport("kernel32")]
		static extern uint GetLastError();
	
		//
		// Sleep
		// 
		[DllImport("kernel32")]
		static extern void Sleep(
			uint uiTime);

		#endregion

		#region Consts

		//
		// Access Mode
		//
		const uint PIPE_ACCESS_INBOUND = 0x00000001;
		const uint PIPE_ACCESS_OUTBOUND = 0x00000002;
		const uint PIPE_ACCESS_DUPLEX = 0x00000003;

		//
		// Pipe Mode
		//
		const uint PIPE_WAIT = 0x00000000;
		const uint PIPE_NOWAIT = 0x00000001;
		const uint PIPE_READMODE_BYTE = 0x00000000;
		const uint PIPE_READMODE_MESSAGE = 0x00000002;
		const uint PIPE_TYPE_BYTE = 0x00000000;
		const uint PIPE_TYPE_MESSAGE = 0x00000004;
		const uint PIPE_UNLIMITED_INSTANCES = 255;

		//
		// Generic Access Rights
		//
		const uint GENERIC_READ = (0x80000000);
		const uint GENERIC_WRITE = (0x40000000);
		
		//
		// CreateFile CreationDisposition Flags
		//
		const uint CREATE_NEW = 1;
		const uint CREATE_ALWAYS = 2;
		const uint OPEN_EXISTING = 3;
		const uint OPEN_ALWAYS = 4;
		const uint TRUNCATE_EXISTING = 5;

		//
		// Error
		//
		const int INVALID_HANDLE_VALUE = -1;

		const uint ERROR_PIPE_CONNECTED = 535;
		
		/// <summary>
		/// Local pipe names get this prefix, so the name "X" becomes \\.\pipe\X on both the create
		/// path and the open path.
		/// </summary>
		const string _cNamedPipeRoot = @"\\.\pipe\";
		
		/// <summary>
		/// Milliseconds between ConnectNamedPipe polls in ConnectOpen. Polling is needed because
		/// the non-blocking pipe makes ConnectNamedPipe return at once.
		/// </summary>
		const int _cConnectionWaitCycle = 100;

		// タイムアウト値(ミリ秒)
		const int _cDefaultTimeOut = 1000;

		// 受信バッファサイズ
		const int _cReadBufferSize = 1024;

		// 送信バッファサイズ
		const int _cWriteBufferSize = 1024;

		/// <summary>
		/// Total milliseconds that Read keeps retrying. At 10 ms per retry, counting down from
		/// 10000 to 0, that is 1001 attempts.
		/// </summary>
		const int _cReadTimeout = 10000;
		
		#endregion

		// ハンドル
		private volatile IntPtr _ptrPipeHandle = IntPtr.Zero;

		public bool CreatePipe( string strName )
		{
			bool ret = false;
			string strPipeName;

			strPipeName = _cNamedPipeRoot + strName;
	
			const uint accessMode = PIPE_ACCESS_DUPLEX;
			// PIPE_NOWAIT makes ConnectNamedPipe return immediately instead of blocking.
			// ConnectOpen relies on this to poll and to notice Close.
			const uint pipeMode = PIPE_READMODE_BYTE | PIPE_TYPE_BYTE | PIPE_NOWAIT;
			const uint maxInstances = PIPE_UNLIMITED_INSTANCES;
			const uint outBufferSize = _cWriteBufferSize;
			const uint inBufferSize = _cReadBufferSize;
			const uint defaultTimeOut = _cDefaultTimeOut;

			
			IntPtr ptrSecurityAttributes = (System.IntPtr)0;		
			
			// A null or empty name creates nothing and returns false.
			if ( !string.IsNullOrEmpty(strName) )
			{
				IntPtr                 ptrHandle;
				ptrHandle = CreateNamedPipe(
					strPipeName, 
					accessMode,
					pipeMode,
					maxInstances,
					outBufferSize,
					inBufferSize,
					defaultTimeOut,
					ptrSecurityAttributes);
				
				// If creation fails, any earlier handle stays stored.
				if ( ptrHandle.ToInt32() != INVALID_HANDLE_VALUE )
				{
					_ptrPipeHandle = ptrHandle;
					ret = true;
				}
			}
			return ret;
		}

		public bool ConnectOpen()
		{
			bool ret = false;

			if( _ptrPipeHandle == IntPtr.Zero ) 
				return ret;

			// In non-blocking mode ConnectNamedPipe keeps failing while no client is attached.
			// ERROR_PIPE_CONNECTED means a client has connected, so only that error ends the loop
			// with true.
			while( !ConnectNamedPipe( _ptrPipeHandle, IntPtr.Zero ) )
			{
				if( GetLastError() == ERROR_PIPE_CONNECTED )
				{
					ret = true;
					break;
				}

				// Reads the volatile field once per pass. If Close has set it to zero in the
				// meantime, the loop gives up and returns false.
				IntPtr tmpPipeHandle = _ptrPipeHandle;
				if( tmpPipeHandle == IntPtr.Zero )
				{
					break;
				}
				Sleep( _cConnectionWaitCycle );
			}
			
			return ret;
		}

		public bool ConnectTo( string strName )
		{
			bool ret = false;
		
			// Opens the existing server pipe for reading and writing, without sharing. If the pipe
			// does not exist or has no free instance, CreateFile fails and the method returns
			// false.
			const uint accessMode  = GENERIC_READ | GENERIC_WRITE;
			const uint shareMode   = 0;
			const uint dispostion  = OPEN_EXISTING;
			const uint attributes  = 0;	
	
			IntPtr                 ptrTemplateFile  = (System.IntPtr)0;
			IntPtr                 ptrSecurityAttributes = (System.IntPtr)0;		
	
			IntPtr ptrHandle;

			ptrHandle = CreateFile( _cNamedPipeRoot + strName,
				accessMode, shareMode, ptrSecurityAttributes, 
				dispostion, attributes, ptrTemplateFile);

			if ( ptrHandle.ToInt32() != INVALID_HANDLE_VALUE )
			{
				_ptrPipeHandle = ptrHandle;
				ret = true;
			}

			return ret;
		}

		public string Read()
		{
			string retStr = null;

			const uint readBufferSize = _cReadBufferSize;
			byte []readBuffer = new byte[readBufferSize];
       
			int numberOfBytesRead = 0;

			int timeout = _cReadTimeout;
			const int intervalTime = 10;

			if( _ptrPipeHandle == IntPtr.Zero )
				return retStr;

			// Retries a failed ReadFile every 10 ms until the time budget runs out, then returns
			// null. One call returns at most 1024 bytes, which is 512 UTF-16 characters.
			while( timeout >= 0 )
			{
				if ( ReadFile( 
					_ptrPipeHandle, 
					readBuffer, 
					readBufferSize,
					ref numberOfBytesRead,
					IntPtr.Zero) )
				{
					retStr = System.Text.Encoding.Unicode.GetString( readBuffer, 0, numberOfBytesRead );
					break;
				}
				
				Sleep( intervalTime );
				timeout -= intervalTime;
			}
			
			return retStr;
		}

		public bool Write( string strWriteData )
		{
			bool ret = false;
			// The text is encoded as UTF-16, so "True" takes 8 bytes; Read decodes with the same
			// encoding.
			uint writeBufferSize = (uint)Encoding.Unicode.GetByteCount(strWriteData);
			byte [] writeBuffer = new byte[writeBufferSize];

			writeBuffer = System.Text.Encoding.Unicode.GetBytes(strWriteData);

			int numberOfBytesWrite = 0;

			if( _ptrPipeHandle == IntPtr.Zero )
				return ret;

			ret = WriteFile(
				_ptrPipeHandle, 
				writeBuffer, 
				writeBufferSize,
				ref numberOfBytesWrite,
				IntPtr.Zero);

			return ret;
		}

		public bool Close()
		{
			bool ret = false;

			if( _ptrPipeHandle == IntPtr.Zero )
				return ret;

			// Setting the field to zero after closing makes a second Close return false without
			// doing anything, and it stops ConnectOpen's loop.
			ret = CloseHandle( _ptrPipeHandle );
			_ptrPipeHandle = IntPtr.Zero;

			return ret;
		}
	}
}
