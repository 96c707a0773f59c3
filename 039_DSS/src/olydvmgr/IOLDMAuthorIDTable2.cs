using System;

namespace olydvmgr
{
	/// <summary>
	/// The author ID list of a recorder. Part of the older device manager (olydvmgr), which nothing
	/// in the product creates.
	/// </summary>
	public interface IOLDMAuthorIDTable2
	{
		uint Version { get; }
		ushort NumOfMaxAuthorID { get; }
		ushort AuthorIDSize { get; }
		ushort NumOfAuthorEntry { get; set; }
		string get_AuthorID(ushort index);
		void Set();
		void Flush();
		void set_AuthorID(ushort index, string value);
		void Reset();
	}
}
