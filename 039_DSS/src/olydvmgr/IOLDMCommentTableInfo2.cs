using System;

namespace olydvmgr
{
	/// <summary>
	/// The comment list of a recorder. Part of the older device manager (olydvmgr), which nothing
	/// in the product creates.
	/// </summary>
	public interface IOLDMCommentTableInfo2
	{
		uint Version { get; }
		ushort NumOfMaxCommentList { get; }
		ushort CommentSize { get; }
		ushort NumOfCommentEntry { get; set; }
		string get_CommentList(ushort index);
		void Set();
		void Flush();
		void set_CommentList(ushort index, string value);
		void Reset();
	}
}
