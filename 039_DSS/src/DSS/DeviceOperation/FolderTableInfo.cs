/*
 * Holds the folder name template table: the list of template strings plus its version, capacity,
 * per-template byte size and entry count. Clone copies the list array so that the copy's templates
 * can be replaced independently.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// フォルダのテンプレートの設定を行います。
	/// </summary>
	public class FolderTableInfo : ICloneable
	{
		/// <summary>データバージョンです。</summary>
		public uint version				= 0x00000000;

		/// <summary>フォルダのテンプレート登録可能最大数です。</summary>
		public ushort					maxFolderNameTemplate;

		/// <summary>フォルダのテンプレート文字列が入るバイト数です。</summary>
		public ushort					folderNameSize;

		/// <summary>設定されているフォルダテンプレート数です。</summary>
		public ushort					folderTemplateEntry;

		/// <summary>設定されているフォルダテンプレートのリストです。</summary>
		public string[]					folderTemplateList;

		#region ICloneable メンバ

		/// <summary>戻り値は FolderTableInfo 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			FolderTableInfo info = (FolderTableInfo)this.MemberwiseClone();
			// The numeric fields were already copied by MemberwiseClone, so only the array is
			// duplicated here. A null list is left null.
			if (folderTemplateList != null) info.folderTemplateList	= (string[])folderTemplateList.Clone();
			return info;
		}

		#endregion	ICloneable メンバ
	}
}
