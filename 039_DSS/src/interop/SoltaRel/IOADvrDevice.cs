using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A digital voice recorder: its media and drives, folders A to G with their dictation files,
	/// clock, job number, author ID and audio controls. Its settings and capabilities objects are
	/// reached through QueryDvrFunctionInterface.
	/// </summary>
	[ComImport]
	[Guid("7ADC5F31-8AC6-415E-8F0C-4D62C6DAA608")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOADvrDevice : IOADevice
	{
		/// <summary>ppObject is a counted interface pointer of the requested interface.</summary>
		void QueryDvrFunctionInterface(ref Guid riid, out IntPtr ppObject);

		OAEnumDvrFile GetFileList(oaMediaType mediaType, oaDeviceFolder deviceFolder);
		uint DriveCount { get; }
		[IndexerName("DriveLetter")]
		string this[oaMediaType mediaType] { get; }
		oaMediaType ActiveMedia { get; }
		oaDestination Destination { get; }
		string get_FolderName(oaDeviceFolder deviceFolder);
		void set_FolderName(oaDeviceFolder deviceFolder, string name);
		string UserID { get; set; }
		DateTime DateAndTime { set; }
		uint JobNumber { get; set; }
		/// <summary>Tells the recorder that the download has finished.</summary>
		void DisplayDownloadCompleted();
		oaMicrophoneSensitivity MicrophoneSensitivity { get; set; }
		oaLEDControlMode LEDControlMode { get; set; }
		oaLEDColor LEDColor { set; }
	}
}
