using System;

namespace olydvmgr
{
	/// <summary>
	/// The option item ID list of a recorder. Part of the older device manager (olydvmgr), which
	/// nothing in the product creates.
	/// </summary>
	public interface IOLDMOptionItemIDTable2
	{
		uint Version { get; }
		ushort NumOfMaxOptionItemID { get; }
		ushort OptionItemIDSize { get; }
		ushort NumOfOptionItemEntry { get; set; }
		string get_OptionItemID(ushort index);
		void Set();
		void Flush();
		void set_OptionItemID(ushort index, string value);
		void Reset();
	}
}
