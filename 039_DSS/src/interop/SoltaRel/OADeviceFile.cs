using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A dictation file on a recorder as the SDK hands it out; it is an IOAFile too.
	/// </summary>
	[ComImport]
	[Guid("C52D904A-7F73-4520-B9D8-5DA8595A6F9D")]
	public interface OADeviceFile : IOADeviceFile
	{
	}
}
