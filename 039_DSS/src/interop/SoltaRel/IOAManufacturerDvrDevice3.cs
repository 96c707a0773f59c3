using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// Which media of the recorder are available, and whether a medium is read-only.
	/// </summary>
	[ComImport]
	[Guid("9AADD001-1C9F-42FE-9EF8-C102371979F4")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAManufacturerDvrDevice3 : IOAManufacturerDvrDevice2
	{
		bool IsMediaAvailable(oaMediaType mediaType);
		[IndexerName("ReadOnlyAttribute")]
		new bool this[oaMediaType mediaType] { get; set; }
	}
}
