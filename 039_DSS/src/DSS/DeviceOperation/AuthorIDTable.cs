/*
 * Holds the author ID table: the list of ID strings plus its version, capacity, per-ID byte size
 * and entry count. Clone copies the list array so that entries on the copy can be replaced
 * independently.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// 作者IDテーブルの設定を行います。
	/// </summary>
	public class AuthorIDTable : ICloneable
	{
		/// <summary>データバージョンです。</summary>
		public uint						version;

		/// <summary>録音の際に登録可能な最大数です。</summary>
		public ushort					maxAuthorID;

		/// <summary>作者IDが入るバイト数です。</summary>
		public ushort					authorIDSize;

		/// <summary>設定されている作者ID数です。</summary>
		public ushort					authorIDEntry;

		/// <summary>作者IDのリストです。</summary>
		public string[]					authorIDList;

		#region ICloneable メンバ

		/// <summary>戻り値は AuthorIDTable 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			AuthorIDTable info = (AuthorIDTable)this.MemberwiseClone();
			// Only the list needs a new array, because MemberwiseClone already copied the numeric
			// fields. A null list stays null.
			if (authorIDList != null) info.authorIDList	= (string[])authorIDList.Clone();
			return info;
		}

		#endregion	ICloneable メンバ
	}
}
