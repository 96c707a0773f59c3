/*
 * Holds the work type ID table: the list of ID strings plus its version, capacity, per-ID byte
 * size and entry count. Clone copies the list array so that the copy's entries can be replaced
 * independently.
 */
using System;

namespace DSS.DeviceOperation
{
	/// <summary>
	/// 作業タイプIDの設定を行います。
	/// </summary>
	public class WorkTypeIDTable : ICloneable
	{
		/// <summary>データバージョンです。</summary>
		public uint						version = 0x00000000;

		/// <summary>録音の際に登録可能な最大数です。</summary>
		public ushort					maxWorkTypeID;

		/// <summary>作業タイプIDが入るバイト数です。</summary>
		public ushort					workTypeIDSize;

		/// <summary>設定されている作業タイプID数です。</summary>
		public ushort					workTypeIDEntry;

		/// <summary>作業タイプIDのリストです。</summary>
		public string[]					workTypeIDList;

		#region ICloneable メンバ

		/// <summary>戻り値は WorkTypeIDTable 型のオブジェクトでキャストしてください。</summary>
		public object Clone()
		{
			WorkTypeIDTable info = (WorkTypeIDTable)this.MemberwiseClone();
			// The numeric fields came across in MemberwiseClone, so only the array is duplicated
			// here. A null list stays null.
			if (workTypeIDList != null) info.workTypeIDList	= (string[])workTypeIDList.Clone();
			return info;
		}

		#endregion	ICloneable メンバ
	}
}
