using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A dictation file: its name, length and DSS dictation status, and what its DSS header holds
	/// (licence, quality, encryption, author, work type, job number, priority, recording times and
	/// option items).
	/// </summary>
	[ComImport]
	[Guid("1624D8F1-0D69-410E-8B49-DF89575B7CFC")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAFile
	{
		string FileName { get; }
		/// <summary>Length of the recording in seconds.</summary>
		uint AudioDuration { get; }
		oaDssDictationStatus DssDictationStatus { get; set; }
		oaDssLicenseID DssLicenseID { get; }
		oaAudioQuality AudioQuality { get; }
		bool FileEncrypted { get; }
		string DssAuthorID { get; }
		string DssWorkTypeID { get; }
		uint DssJobNumber { get; }
		oaDssPriorityStatus DssPriority { get; }
		byte DssPriorityLevel { get; }
		DateTime DssRecStartDateTime { get; }
		DateTime DssRecEndDateTime { get; }
		uint DssOptionItemMaxCount { get; }
		OA_FILEPROPERTY FileProperty { get; }
		string DssNotes { get; }
		[IndexerName("DssOptionItem")]
		OA_OPTIONITEM this[uint index] { get; }
	}
}
