/*
 * Event data holding one GeneralDataGridView.ListChange; the property reads and writes the field
 * with no check, so a null value passes through unchanged.
 */
using System;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 一覧の変更（列の表示・並び順・幅・フィルタなど）を他の一覧へ伝えるイベントの引数です。
	/// </summary>
	public class ListChangeEventArgs : EventArgs
	{
		private GeneralDataGridView.ListChange listChangeInfo;

		/// <summary>
		/// 変更内容
		/// </summary>
		public GeneralDataGridView.ListChange ListChangeInfo
		{
			get { return listChangeInfo; }
			set { listChangeInfo = value; }
		}
	}
}
