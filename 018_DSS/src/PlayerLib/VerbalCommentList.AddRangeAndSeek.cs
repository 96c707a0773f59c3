using System;
using System.Collections;
using DSS.DssFormat;

namespace DSS.PlayerLib
{
    /// <summary>
    /// 口述情報リスト: adding, removing and moving comments, and finding the next and previous ones.
    /// The list is kept in the order of the start times; comments don't overlap.
    /// </summary>
    internal partial class VerbalCommentList
    {
        /// <summary>
        /// 口述情報を加える (a comment overlapping one in the list, or beyond the capacity, is refused)
        /// </summary>
        /// <param name="comment">口述情報</param>
        /// <returns>処理結果</returns>
        internal ResultCode Add(DssVerbalComment comment)
        {
            if (this.listData.Count >= this.capacity)
            {
                return ResultCode.OVER_MAX_BOOKMARK;
            }
            int index = 0;
            foreach (DssVerbalComment current in this.listData)
            {
                if (comment.StartTime < current.EndTime && current.StartTime < comment.EndTime)
                {
                    return ResultCode.ALREADY_BUILDED;
                }
                if (current.StartTime < comment.StartTime)
                {
                    index++;
                }
            }
            this.listData.Insert(index, comment);
            return ResultCode.Success;
        }

        /// <summary>
        /// 口述情報リストを加える (all or none of them)
        /// </summary>
        /// <param name="list">口述情報リスト</param>
        /// <returns>処理結果</returns>
        internal ResultCode Add(VerbalCommentList list)
        {
            if (this.listData.Count + list.Count > this.capacity)
            {
                return ResultCode.OVER_MAX_BOOKMARK;
            }
            ArrayList before = (ArrayList)this.listData.Clone();
            foreach (DssVerbalComment comment in list.ItemArray)
            {
                ResultCode result = this.Add(comment);
                if (result != ResultCode.Success)
                {
                    this.listData = before;
                    return result;
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// 指定範囲の口述情報を削除する. What lies in the range is cut out of the comments; with
        /// spacepack the range closes up, so what follows moves back by its length.
        /// </summary>
        /// <param name="start">開始位置</param>
        /// <param name="end">終了位置</param>
        /// <param name="spacepack">詰めるかどうか</param>
        /// <returns>処理結果</returns>
        internal ResultCode RemoveRange(int start, int end, bool spacepack)
        {
            int length = spacepack ? end - start : 0;
            ArrayList kept = new ArrayList();
            foreach (DssVerbalComment current in this.listData)
            {
                int from = current.StartTime < start ? current.StartTime : current.StartTime > end ? current.StartTime - length : spacepack ? start : end;
                int to = current.EndTime < start ? current.EndTime : current.EndTime > end ? current.EndTime - length : start;
                if (!spacepack && current.StartTime < start && current.EndTime > end)
                {
                    // Without closing up, a comment around the range keeps its part before it.
                    to = start;
                }
                if (from < to)
                {
                    kept.Add(new DssVerbalComment(from, to));
                }
            }
            this.listData = kept;
            return ResultCode.Success;
        }

        /// <summary>
        /// 指定範囲に始まる口述情報を移動させる
        /// </summary>
        /// <param name="start">開始位置</param>
        /// <param name="end">終了位置</param>
        /// <param name="movement">移動量</param>
        /// <returns>処理結果</returns>
        internal ResultCode OffsetRange(int start, int end, int movement)
        {
            for (int i = 0; i < this.listData.Count; i++)
            {
                DssVerbalComment current = (DssVerbalComment)this.listData[i];
                if (current.StartTime >= start && current.StartTime <= end)
                {
                    current.StartTime += movement;
                    current.EndTime += movement;
                    this.listData[i] = current;
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// 指定位置より後の口述情報位置: the next start of a comment, or with startOnly false also the next end
        /// </summary>
        /// <param name="position">口述情報位置</param>
        /// <param name="startOnly">開始位置だけ</param>
        /// <returns>処理結果</returns>
        internal ResultCode Next(ref int position, bool startOnly)
        {
            int found = int.MaxValue;
            foreach (DssVerbalComment current in this.listData)
            {
                if (current.StartTime > position)
                {
                    found = Math.Min(found, current.StartTime);
                }
                else if (!startOnly && current.EndTime > position)
                {
                    found = Math.Min(found, current.EndTime);
                }
            }
            if (found == int.MaxValue)
            {
                return ResultCode.ENTRY_NOT_EXIST;
            }
            position = found;
            return ResultCode.Success;
        }

        /// <summary>
        /// 指定位置より前の口述情報位置: the previous start of a comment, or with startOnly false also the previous end
        /// </summary>
        /// <param name="position">口述情報位置</param>
        /// <param name="startOnly">開始位置だけ</param>
        /// <returns>処理結果</returns>
        internal ResultCode Previous(ref int position, bool startOnly)
        {
            int found = int.MinValue;
            foreach (DssVerbalComment current in this.listData)
            {
                if (!startOnly && current.EndTime < position)
                {
                    found = Math.Max(found, current.EndTime);
                }
                else if (current.StartTime < position)
                {
                    found = Math.Max(found, current.StartTime);
                }
            }
            if (found == int.MinValue)
            {
                return ResultCode.ENTRY_NOT_EXIST;
            }
            position = found;
            return ResultCode.Success;
        }
    }
}
