/*
 * Keeps a sorted list of integer mark positions with a maximum count, and refuses a new mark that
 * falls within 1050 of an existing one. Add, Remove, RemoveRange and the offset methods change the
 * positions in place, while Next and Previous scan the ascending list to find neighbours. All
 * state lives in listData and capacity. Clear replaces listData, so every constructor calls it
 * before ItemArray is filled, and the Capacity setter trims entries past a lowered limit.
 */
using System;
using System.Collections;
using System.Security.Permissions;


using DSS;


namespace DSS.PlayerLib
{
	/// <summary>
	/// インデックスマーク情報を保持するクラス
	/// </summary>
	internal class IndexMarkList 
	{
		/// <summary>
		/// ブックマークの数
		/// </summary>
		private int capacity;

		/// <summary>
		/// 値保持Array
		/// </summary>
		private ArrayList listData;
			
		/// <summary>
		/// コンストラクタ
		/// </summary>
		internal IndexMarkList() 
		{
			// Default limit of 16 marks when no capacity is given.
			capacity = 16;
			Clear();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="capacity">ブックマークの数</param>
		internal IndexMarkList(int capacity) 
		{
			this.capacity = capacity;
			Clear();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="marks">インデックスマーク位置情報 配列</param>
		internal IndexMarkList(int[] marks) 
		{
			// A null array gives capacity 0, so every later Add(int) on this list returns
			// OVER_MAX_BOOKMARK.
			if(marks != null)
			{
				this.capacity = marks.Length;
				Clear();
				ItemArray = marks;
			}
			else
			{
				this.capacity = 0;
				Clear();
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="list">ブックマーク情報</param>
		internal IndexMarkList(IndexMarkList list) 
		{
			if(list != null)
			{
				this.capacity = list.capacity;
				Clear();
				ItemArray = list.ItemArray;
			}
			else
			{
				this.capacity = 0;
				Clear();
			}
		}

		~IndexMarkList()
		{
			listData = null;
		}

		#region Methods
		/// <summary>
		/// 値をクリア
		/// </summary>
		internal void Clear() 
		{
			listData = new ArrayList();
		}

		/// <summary>
		/// インスタンスを複製します。
		/// </summary>
		/// <returns>複製したインスタンス</returns>
		internal IndexMarkList Clone()
		{
			// Capacity is assigned before ItemArray in the initializer, so the copy is limited by
			// this list's limit and not the default 16; ItemArray builds a fresh int array for the
			// copy.
			return new IndexMarkList() { Capacity = Capacity, ItemArray = ItemArray };
		}

		/// <summary>
		/// Returns SUCCESS when both lists hold the same positions in the same order and NOT_EQUAL
		/// otherwise; a null target leaves result at SUCCESS.
		/// </summary>
		internal ResultCode Compare(IndexMarkList target)
		{
			ResultCode result = ResultCode.SUCCESS;
			if(target != null)
			{
				if(target.Count == this.Count)
				{
					result = ResultCode.SUCCESS;
					int markCount = this.Count;
					for(int i=0; i<markCount; i ++)
					{
						if(target[i] != (int) this.listData[i])
						{
							result = ResultCode.NOT_EQUAL;
							break;
						}
					}
				}
				else
				{
					result = ResultCode.NOT_EQUAL;
				}
			}
			return result;
		}

		/// <summary>
		/// 引数で指定された値を加える
		/// </summary>
		/// <param name="position">加える値の指定</param>
		internal ResultCode Add(int position) 
		{
			ResultCode result = ResultCode.SUCCESS;
			if(this.listData.Count < capacity)
			{
				// ポジションの存在確認
				for(int i=0; i<this.listData.Count; i++)
				{
					// A position within 1050 either side of an existing mark counts as already
					// present; with a mark at 5000, anything from 3950 to 6050 returns
					// ALREADY_BUILDED and nothing is added.
					if(position >= (int) this.listData[i] - 1050
						&& position <= (int) this.listData[i] + 1050)
					{
						result = ResultCode.ALREADY_BUILDED;
						break;
					}
				}

				if(result == ResultCode.SUCCESS)
				{
					listData.Add(position);
					// Sorting after each insert keeps the list ascending, which Next and Previous
					// rely on.
					listData.Sort();
				}
			}
			else
			{
				result = ResultCode.OVER_MAX_BOOKMARK;
			}

			return result;
		}

		internal ResultCode Add(IndexMarkList list) 
		{
			ResultCode result = ResultCode.SUCCESS;
			// The whole batch must fit: with 14 marks, capacity 16 and 3 incoming,
			// OVER_MAX_BOOKMARK is returned and nothing is added.
			if(listData.Count + list.Count <= capacity)
			{
				// Work on a copy so that a rejected batch leaves listData untouched; incoming
				// positions are compared only with the marks already in listData.
				ArrayList arrayClone = (ArrayList) listData.Clone();

				// ポジションの存在確認
				for(int i=0; i<list.Count; i++)
				{
					for(int j=0; j<listData.Count; j++)
					{
						if(list[i] >= (int) this.listData[j] - 1050
							&& list[i] <= (int) this.listData[j] + 1050)
						{
							result = ResultCode.ALREADY_BUILDED;
							break;
						}
					}
					if(result != ResultCode.SUCCESS)
					{
						break;
					}
					arrayClone.Add(list[i]);
				}

				if(result == ResultCode.SUCCESS)
				{
					arrayClone.Sort();
					listData = arrayClone;
				}
			}
			else
			{
				result = ResultCode.OVER_MAX_BOOKMARK;
			}
			return result;
		}
		/// <summary>
		/// 指定の値を削除
		/// </summary>
		/// <param name="position">ポジション</param>
		internal ResultCode Remove(int position) 
		{
			// Removes the first mark within 200 either side of position, a narrower window than
			// Add's 1050; an empty list returns INVALID_HISTORY and no match returns
			// ENTRY_NOT_EXIST.
			ResultCode result = ResultCode.ENTRY_NOT_EXIST;
			if(listData.Count > 0)
			{
				// ポジションの存在確認
				for(int i=0; i<listData.Count; i++)
				{
					if(position >= (int) this.listData[i] - 200
						&& position <= (int) this.listData[i] + 200)
					{
						listData.RemoveAt(i);
						result = ResultCode.SUCCESS;
						break;
					}
				}
			}
			else
			{
				result = ResultCode.INVALID_HISTORY;
			}
			return result;
		}

		/// <summary>
		/// 指定の位置のエントリを削除
		/// </summary>
		/// <param name="index">エントリ位置</param>
		internal ResultCode RemoveAt(int index) 
		{
			ResultCode result = ResultCode.INVALID_PARAM;
			if(index >= 0 && index < listData.Count)
			{
				listData.RemoveAt(index);
				result = ResultCode.SUCCESS;
			}
			else
			{
				result = ResultCode.INVALID_PARAM;
			}
			return result;
		}

		/// <summary>
		/// 指定の値範囲を削除
		/// </summary>
		/// <param name="start">開始位置</param>
		/// <param name="end">終了位置</param>
		internal ResultCode RemoveRange(int start, int end, bool spacepack) 
		{
			ResultCode result = ResultCode.SUCCESS;
			if(listData.Count > 0)
			{
				ArrayList arrayBuf = new ArrayList();
				// ポジションの存在確認
				for(int i=0; i<listData.Count; i++)
				{
					// Marks inside the inclusive range start..end are dropped; with spacepack,
					// marks after end shift down by end - start, so start 1000 and end 4000 move a
					// mark at 9000 to 6000.
					if((int)listData[i] < start)
					{
						arrayBuf.Add(listData[i]);
					}
					else if((int)listData[i] > end)
					{
						if(spacepack)
						{
							arrayBuf.Add((int)listData[i] - (end - start));
						}
						else
						{
							arrayBuf.Add((int)listData[i]);
						}
					}
				}
				arrayBuf.Sort();
				// After the shift, a mark within 1050 of its predecessor is removed and the
				// earlier one kept; i-- makes the loop compare the same index with the next
				// survivor.
				for(int i=0; i<arrayBuf.Count-1; i++)
				{
					if((int)arrayBuf[i+1] - (int)arrayBuf[i] <= 1050)
					{
						arrayBuf.RemoveAt(i+1);
						i --;
					}
				}

				listData = arrayBuf;

			}
			return result;

		}

		/// <summary>
		/// 全体にオフセットを加える
		/// </summary>
		/// <param name="movement">変化量</param>
		internal ResultCode Offset(int movement)
		{
			// Adds movement to every mark with no range or proximity check; JoinControler uses it
			// to shift a source's marks by the preceding recording time.
			ResultCode result = ResultCode.SUCCESS;
			for(int i=0; i<listData.Count; i++)
			{
				listData[i] = (int)listData[i] + movement;
			}
			return result;
		}

		/// <summary>
		/// 指定した範囲にオフセットを加える
		/// </summary>
		/// <param name="start">変化開始位置</param>
		/// <param name="end">変化終了位置</param>
		/// <param name="movement">変化量</param>
		internal ResultCode OffsetRange(int start, int end, int movement)
		{
			ResultCode result = ResultCode.SUCCESS;
			for(int i=0; i<listData.Count; i++)
			{
				int buffer = (int)listData[i];
				// Both bounds are inclusive, so marks equal to start or end also move.
				if(buffer >= start && buffer <= end)
				{
					listData[i] = (int)listData[i] + movement;
				}
			}
			return result;
		}

		/// <summary>
		/// 直近の後の値を取得
		/// </summary>
		/// <param name="position">取得を開始する値</param>
		internal ResultCode Next(ref int position) 
		{
			ResultCode result = ResultCode.ENTRY_NOT_EXIST;
			for(int i=0; i<listData.Count; i++) 
			{
				// Takes the first mark strictly after position while scanning upward; on
				// ENTRY_NOT_EXIST position is left unchanged.
				if(position < (int) listData[i]) 
				{
					position = (int) listData[i];
					result = ResultCode.SUCCESS;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// 直近の前の値を取得
		/// </summary>
		/// <param name="position">取得を開始する値</param>
		internal ResultCode Previous(ref int position) 
		{
			ResultCode result = ResultCode.ENTRY_NOT_EXIST;
			for(int i=listData.Count - 1; i>=0; i--) 
			{
				// Takes the last mark strictly before position while scanning downward; on
				// ENTRY_NOT_EXIST position is left unchanged.
				if(position > (int) listData[i]) 
				{
					position = (int) listData[i];
					result = ResultCode.SUCCESS;
					break;
				}
			}
			return result;
		}

		internal void Sort()
		{
			this.listData.Sort();
		}
		#endregion

		#region Properties
		/// <summary>
		/// 配列の容量
		/// </summary>
		internal int Capacity 
		{
			get 
			{
				return capacity;
			}
			set 
			{
				// Lowering the limit below Count drops the highest positions because the list is
				// sorted; five marks with capacity set to 3 keeps the lowest three.
				capacity = value;
				if(listData.Count > capacity)
				{
					listData.RemoveRange(capacity, listData.Count - capacity);
				}
			}
		}

		/// <summary>
		/// 配列の要素数
		/// </summary>
		internal int Count 
		{
			get 
			{
				return listData.Count;
			}
		}

		/// <summary>
		/// 添え字アクセス
		/// </summary>
		/// <param name="index">位置</param>
		/// <returns>配列の要素を取得</returns>
		internal int this[int index] 
		{
			get 
			{
				// An out-of-range read returns -1 and an out-of-range write is ignored; writes do
				// not re-sort the list.
				int position = -1;
				if(index >= 0 && index < listData.Count)
				{
					position = (int) listData[index];
				}
				return position;
			}
			set 
			{
				if(index >= 0 && index < listData.Count)
				{
					listData[index] = value;
				}
			}
		}

		/// <summary>
		/// 配列を取得
		/// </summary>
		internal int[] ItemArray 
		{
			get 
			{
				int[] result = new int[listData.Count];
				listData.CopyTo(result);
				return result;
			}
			set 
			{
				// Copies at most capacity values in the order given, with no sorting or proximity
				// check; 20 values into capacity 16 keeps the first 16, and a null array throws.
				int copyCount = System.Math.Min(value.Length, capacity);
				listData.Clear();
				for(int i=0; i<copyCount; i++)
				{
					listData.Add(value[i]);
				}
			}
		}
		#endregion
	}
}
