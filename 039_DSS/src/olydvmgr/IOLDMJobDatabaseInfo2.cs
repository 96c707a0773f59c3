using System;

namespace olydvmgr
{
	/// <summary>
	/// Job data settings of a recorder (priority, author and work type). Part of the older device
	/// manager (olydvmgr), which nothing in the product creates.
	/// </summary>
	public interface IOLDMJobDatabaseInfo2
	{
		uint Version { get; }
		byte PriorityLevel { get; set; }
		byte AuthorIDNumber { get; set; }
		byte WorkTypeIDNumber { get; set; }
		ushort WorkTypeIDSize { get; }
		string WorkTypeID { get; set; }
		void Set();
		void Flush();
		void Reset();
	}
}
