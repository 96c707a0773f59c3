using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A device as the device manager hands it out, with its button and settings events.
	/// </summary>
	[ComImport]
	[Guid("81E1E1E3-CA98-4069-BA9E-A439D4C96148")]
	public interface OADevice : IOADevice, IOAButtonEvent_Event
	{
	}
}
