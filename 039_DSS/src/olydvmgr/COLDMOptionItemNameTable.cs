using System;

namespace olydvmgr
{
	/// <summary>
	/// Dealer option: the option item names of a recorder. Part of the older device manager
	/// (olydvmgr), which nothing in the product creates.
	/// </summary>
	public interface COLDMOptionItemNameTable
	{
		uint Version { get; }
		ushort MaxCount { get; }
		ushort OptionItemNameSize { get; }
		ushort RegisteredCount { get; }
		byte OptionID_Input { get; }
		uint OptionItemID_Registration { get; }
		string get_OptionItemName(ushort index);
	}
}
