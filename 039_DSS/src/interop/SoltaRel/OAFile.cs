using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A dictation file as the SDK hands it out. No COM exists under Mono: new OAFile() creates
	/// the stand-in of stubs/RecorderSdk (a file object opened on no file).
	/// </summary>
	[ComImport]
	[Guid("1624D8F1-0D69-410E-8B49-DF89575B7CFC")]
	[CoClass(typeof(OAFileClass))]
	public interface OAFile : IOAFile
	{
	}
}
