using System;

namespace olydvmgr
{
	/// <summary>
	/// The folder name templates of a recorder. Part of the older device manager (olydvmgr), which
	/// nothing in the product creates.
	/// </summary>
	public interface IOLDMFolderTableInfo2
	{
		uint Version { get; }
		ushort NumOfMaxFolderNameTemplate { get; }
		ushort FolderNameSize { get; }
		ushort NumOfFolderTemplateEntry { get; set; }
		string get_FolderTemplate(ushort index);
		void Set();
		void Flush();
		void set_FolderTemplate(ushort index, string value);
		void Reset();
	}
}
