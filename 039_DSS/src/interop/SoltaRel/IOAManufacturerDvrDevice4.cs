using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// Copies the recorder's dictation management database of a medium to a file on the PC.
	/// </summary>
	[ComImport]
	[Guid("98339239-8574-4078-B461-0126181E16A0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAManufacturerDvrDevice4 : IOAManufacturerDvrDevice3
	{
		void GetDictationManageDB(oaMediaType mediaType, string outputPath);
	}
}
