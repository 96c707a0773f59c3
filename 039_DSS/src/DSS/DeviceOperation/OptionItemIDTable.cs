/*
 * Holds the option item table: the list of option strings plus its version, capacity, per-item
 * byte size and entry count. Clone copies the list array so that the copy's items can be replaced
 * independently.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// OPTION設定の管理用クラスです。
	/// </summary>
	public class OptionItemIDTable : ICloneable
	{
		/// <summary>データバージョンです。</summary>
		public uint						version				= 0x00000000;

		/// <summary>設定可能最大数です。</summary>
		public ushort					maxOptionItem;

		/// <summary>オプションが入るバイト数です。</summary>
		public ushort					optionItemSize;

		/// <summary>設定されているオプション数です。</summary>
		public ushort					optionItemEntry;

		/// <summary>オプションのリストです。</summary>
		public string[]					optionItemIDList;

		#region ICloneable メンバ

		/// <summary>戻り値は OptionItemIDTable 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			OptionItemIDTable info		= (OptionItemIDTable)this.MemberwiseClone();
			// MemberwiseClone has already copied the numeric fields, so only the array is
			// duplicated here. A null list is left null.
			if (optionItemIDList != null) info.optionItemIDList	= (string[])optionItemIDList.Clone();
			return info;
		}

		#endregion	ICloneable メンバ
	}
}
