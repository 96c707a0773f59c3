using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// The progress sink that a file control operation reports to; the caller implements it.
	/// </summary>
	[ComImport]
	[Guid("1A7DA863-B360-49BE-9A06-3F2FBFD0A431")]
	public interface OAProgressEvent : IOAProgressEvent
	{
	}
}
