/*
 * Holds verbal comments with start and end times in an ArrayList, bounded by a separate capacity:
 * the ItemArray setter keeps at most capacity items, and the Capacity setter drops any beyond it.
 * Copies go through ItemArray, whose getter returns a new array, so Clone and the copy
 * constructors each build a separate list object. Compare, Find and Offset work only on start and
 * end times. Next and Previous forward to two-argument overloads with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using DSS.DssFormat;

namespace DSS.PlayerLib
{
    /// <summary>
    /// 口述情報リスト
    /// </summary>
    internal partial class VerbalCommentList
    {
        /// <summary>
        /// 容量
        /// </summary>
        private int capacity;

        /// <summary>
        /// リスト
        /// </summary>
        private ArrayList listData;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal VerbalCommentList()
        {
            // 32 is also the value Clone starts from before it copies the source's capacity.
            this.capacity = 32;

            // クリアする
            Clear();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="capacity">容量</param>
        internal VerbalCommentList(int capacity)
        {
            this.capacity = capacity;

            // クリアする
            Clear();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="comments">口述情報リスト</param>
        internal VerbalCommentList(DssVerbalComment[] comments)
        {
            if (comments != null)
            {
                // Taking the capacity from the array length lets the ItemArray setter keep every
                // element. A null array gives capacity 0 and an empty list.
                this.capacity = comments.Length;

                // クリアする
                Clear();

                this.ItemArray = comments;
            }
            else
            {
                this.capacity = 0;

                // クリアする
                Clear();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="list">口述情報リスト</param>
        internal VerbalCommentList(VerbalCommentList list)
        {
            if (list != null)
            {
                this.capacity = list.capacity;

                // クリアする
                Clear();

                this.ItemArray = list.ItemArray;
            }
            else
            {
                this.capacity = 0;

                // クリアする
                Clear();
            }
        }
        
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~VerbalCommentList()
        {

            // 容量を解放する
            this.listData = null;
        }

        /// <summary>
        /// クリアする
        /// </summary>
        internal void Clear()
        {
            this.listData = new ArrayList();
        }
        
        /// <summary>
        /// 口述情報者リストをクローンする
        /// </summary>
        /// <returns>口述情報リストインスタンス</returns>
        internal VerbalCommentList Clone()
        {
            VerbalCommentList clone = new VerbalCommentList();

            // Capacity must be copied before ItemArray, because the setter truncates to the
            // capacity in force: a source with capacity 64 and 40 items would otherwise be cut to
            // 32.
            clone.Capacity = this.Capacity;
            clone.ItemArray = this.ItemArray;

            return clone;
        }

        /// <summary>
        /// 口述情報者リストを比較する
        /// </summary>
        /// <param name="target">口述情報リスト</param>
        /// <returns>処理結果</returns>
        internal ResultCode Compare(VerbalCommentList target)
        {
            ResultCode ret = ResultCode.Success;

            // A null target leaves ret at Success, so it counts as equal.
            if (target != null)
            {
                // 口述情報の件数で比較
                if (target.Count == this.Count)
                {
                    ret = ResultCode.Success;

                    // 口述情報の件数が一致した場合は、中味を比較する
                    DssVerbalComment[] currentArray = this.ItemArray;
                    DssVerbalComment[] paramArray = target.ItemArray;

                    // 中味(位置情報)を比較する
                    for (int i = 0; i < currentArray.Length; i++)
                    {
                        // Pairs are compared by index, so the same comments in a different order
                        // give NotEqual.
                        if ((currentArray[i].StartTime != paramArray[i].StartTime) ||
                            (currentArray[i].EndTime != paramArray[i].EndTime))
                        {
                            ret = ResultCode.NotEqual;
                            break;
                        }
                    }
                }
                else
                {
                    // 口述情報の件数が異なる
                    ret = ResultCode.NotEqual;
                }
            }

            return ret;
        }

        /// <summary>
        /// 移動量分、口述情報を移動させる
        /// </summary>
        /// <param name="movement">移動量</param>
        /// <returns>処理結果</returns>
        internal ResultCode Offset(int movement)
        {
            // Zero returns at once. Otherwise each entry's start and end move by the same amount,
            // so +500 turns 1000–3000 into 1500–3500, and the shifted entries are gathered into a
            // new list that replaces listData.
            if (0 == movement)
            {
                return ResultCode.Success;
            }

            ResultCode result = ResultCode.Success;

            if (listData.Count > 0)
            {
                // 新口述情報リストを初期化する
                ArrayList offsetList = new ArrayList();

                for (int i = 0; i < listData.Count; i++)
                {
                    DssVerbalComment current = (DssVerbalComment)listData[i];

                    current.StartTime += movement;
                    current.EndTime += movement;

                    offsetList.Add(current);
                }

                listData = offsetList;
            }

            return result;
        }

        /// <summary>
        /// 指定位置以降にエントリーされている口述情報位置
        /// </summary>
        /// <param name="position">口述情報位置</param>
        /// <returns>処理結果</returns>
        internal ResultCode Next(ref int position)
        {
            return this.Next(ref position, false);
        }

        /// <summary>
        /// 指定位置以前にエントリーされている口述情報位置
        /// </summary>
        /// <param name="position">口述情報位置</param>
        /// <returns>処理結果</returns>
        internal ResultCode Previous(ref int position)
        {
            return this.Previous(ref position, false);
        }

        /// <summary>
        /// 指定位置の口述情報が登録されているか調べる
        /// </summary>
        /// <param name="position">口述情報位置</param>
        /// <returns>処理結果</returns>
        internal int Find(int position)
        {
            int ret = -1;
            
            for(int i = 0; i < listData.Count; i++ )
            {
                DssVerbalComment current = (DssVerbalComment)listData[i];

                // The interval is half-open: a comment from 1000 to 3000 matches 1000 and 2999 but
                // not 3000. The first match in list order wins, and the result is -1 when nothing
                // matches.
                if ((position >= current.StartTime) && (position < current.EndTime))
                {
                    ret = i;
                    break;
                }
            }

            return ret;
        }

        #region プロパティ

        /// <summary>
        /// 容量プロパティ
        /// </summary>
        internal int Capacity
        {
            get { return this.capacity; }

            set
            {
                this.capacity = value;

                // Shrinking drops the tail: with 15 items, a new capacity of 10 removes items 10
                // to 14. Growing leaves the list unchanged.
                if (this.listData.Count > this.capacity)
                {
                    this.listData.RemoveRange(this.capacity, this.listData.Count - this.capacity);
                }
            }
        }

        /// <summary>
        /// 口述情報数取得プロパティ
        /// </summary>
        internal int Count
        {
            get { return this.listData.Count; }
        }

        /// <summary>
        /// 口述情報配列
        /// </summary>
        /// <param name="index">口述情報配列のインデックス</param>
        /// <returns>口述情報</returns>
        internal DssVerbalComment this[int index]
        {
            get
            {
                // An out-of-range index yields a new comment built with (-1, -1) instead of
                // throwing, and the setter silently ignores such indices.
                DssVerbalComment result = new DssVerbalComment(-1,-1);
                
                if ((index >= 0) && (index < this.listData.Count))
                {
                    result = (DssVerbalComment)listData[index];
                }
                
                return result;
            }

            set { 
                if ((index >= 0) && (index < this.listData.Count))
                {
                    this.listData[index] = value;
                }
            }
        }

        /// <summary>
        /// 口述情報リストからのDssVerbalComment配列取得プロパティ
        /// </summary>
        internal DssVerbalComment[] ItemArray
        {
            get
            {
                // A fresh array is returned, so replacing its slots does not change the list.
                DssVerbalComment[] ret = new DssVerbalComment[this.listData.Count];
                this.listData.CopyTo(ret);

                return ret;
            }

            set
            {
                // The count is computed before Clear, so a null value throws with the list still
                // intact. Items past capacity are dropped: 40 items with capacity 32 keep the
                // first 32.
                int count = Math.Min(value.Length, this.capacity);

                this.listData.Clear();
                for (int i = 0; i < count; i++)
                {
                    this.listData.Add(value[i]);
                }
            }
        }
        #endregion

    }
}
