using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A dictation file: its name, length and DSS dictation status.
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
	}
}
