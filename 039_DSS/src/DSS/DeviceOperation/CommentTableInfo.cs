/*
 * Holds the comment table: the list of comment strings plus its version, capacity, comment size
 * and entry count. Clone copies the list array so that the copy's entries can be replaced
 * independently.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// コメントの設定を行います。
	/// </summary>
	public class CommentTableInfo : ICloneable
	{
		/// <summary>データバージョンです。</summary>
		public uint version				= 0x00000000;

		/// <summary>録音の際に登録可能な最大数です。</summary>
		public ushort					maxComment;

		/// <summary>コメントサイズです。</summary>
		public ushort					size;

		/// <summary>設定されているコメント数です。</summary>
		public ushort					commentEntry;

		/// <summary>設定されているコメントのリストです。</summary>
		public string[]					commentList;

		#region ICloneable メンバ

		/// <summary>戻り値は CommentTableInfo 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			CommentTableInfo info = (CommentTableInfo)this.MemberwiseClone();
			// MemberwiseClone already copied the numeric fields, so only the array is duplicated
			// here. A null list is left null.
			if (commentList != null) info.commentList	= (string[])commentList.Clone();
			return info;
		}

		#endregion	ICloneable メンバ
	}
}
