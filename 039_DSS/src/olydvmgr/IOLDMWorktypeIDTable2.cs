using System;

namespace olydvmgr
{
	/// <summary>
	/// The work type ID list of a recorder. Part of the older device manager (olydvmgr), which
	/// nothing in the product creates.
	/// </summary>
	public interface IOLDMWorktypeIDTable2
	{
		uint Version { get; }
		ushort NumOfMaxWorktypeID { get; }
		ushort WorkTypeIDSize { get; }
		ushort NumOfWorktypeIDEntry { get; set; }
		string get_WorkTypeID(ushort index);
		void Set();
		void Flush();
		void set_WorkTypeID(ushort index, string value);
		void Reset();
	}
}
