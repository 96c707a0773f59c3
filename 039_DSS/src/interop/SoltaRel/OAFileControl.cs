using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// The file control class (download, delete). No COM exists under Mono: new OAFileControl()
	/// creates the stand-in of stubs/RecorderSdk.
	/// </summary>
	[ComImport]
	[Guid("BE99DF30-6856-46FF-A2F1-D0CD8BCCC8FB")]
	[CoClass(typeof(OAFileControlClass))]
	public interface OAFileControl : IOAFileControl, IOAManufacturerFileControl
	{
	}
}
