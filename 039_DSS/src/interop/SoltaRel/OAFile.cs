using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A dictation file as the SDK hands it out.
	/// </summary>
	[ComImport]
	[Guid("1624D8F1-0D69-410E-8B49-DF89575B7CFC")]
	public interface OAFile : IOAFile
	{
	}
}
