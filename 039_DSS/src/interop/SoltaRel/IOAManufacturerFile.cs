using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// The manufacturer's own part of a dictation file; IOAManufacturerFile2 adds to it.
	/// </summary>
	public interface IOAManufacturerFile
	{
	}
}
