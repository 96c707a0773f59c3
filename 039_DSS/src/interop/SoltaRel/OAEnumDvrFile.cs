using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// The files of one folder of a recorder, as GetFileList hands them out.
	/// </summary>
	[ComImport]
	[Guid("6DE29D93-6790-4DBC-9E14-B923A6FA7671")]
	public interface OAEnumDvrFile : IOAEnumDvrFile
	{
	}
}
