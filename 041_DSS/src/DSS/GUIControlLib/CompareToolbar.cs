/// <summary>
/// 分類：オペレーティングシステム
/// プログラム：CompareToolbar.cs
/// 機能　　　：GUIControl
/// </summary>

using System.Collections.Generic;
using System.Collections;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ツールバー情報を読み込む為のクラス
	/// </summary>
	public class CompareToobar : IComparer<ToolData>
	{
		/// <summary>
		/// ツールバー情報比較
		/// </summary>
		/// <param name="x">比較対象</param>
		/// <param name="y">比較対象</param>
		/// <returns>
		/// x&gt;yなら1  x==yなら0  x&lt;yなら-1
		/// </returns>
		public int Compare(ToolData x, ToolData y)
		{
			// Orders entries ascending by ItemOrder; equal orders compare as 0, so entries sharing
			// an ItemOrder keep no guaranteed relative position after List.Sort.
			if(x.ItemOrder > y.ItemOrder)
			{
				return 1;
			}
			if(x.ItemOrder == y.ItemOrder)
			{
				return 0;
			}
			return -1;
		}
	}

	/// <summary>
	/// ツールバー情報クラス
	/// </summary>
	public class ToolData
	{
		/// <summary>隠しツールバー表示名 </summary>
		public string ToolName;
		/// <summary> イメージファイル名 </summary>
		public string FileImageName;
		/// <summary>ツールバーに並ぶ順番</summary>
		public uint ItemOrder;

	}
}
