using System;

namespace olydvmgr
{
	/// <summary>
	/// Dealer option: the greeting messages of a recorder. Part of the older device manager
	/// (olydvmgr), which nothing in the product creates.
	/// </summary>
	public interface COLDMGreetingMessageTable
	{
		uint Version { get; }
		ushort MaxCount { get; }
		ushort GreetingMessageSize { get; }
		ushort RegisteredCount { get; }
		string get_GreetingMessage(ushort index);
	}
}
