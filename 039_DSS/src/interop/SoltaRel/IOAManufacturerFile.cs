using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// The manufacturer's own part of a dictation file: the job number written into its header;
	/// IOAManufacturerFile2 adds to it.
	/// </summary>
	public interface IOAManufacturerFile
	{
		uint DssJobNumber { set; }
	}
}
