/*
 * Tracks how a recording in progress changes a sound's index marks and verbal comments while
 * keeping the lists captured before it began as a baseline. CurrentIndexMarks and
 * CurrentVerbalComments rebuild the current view on every read. They shift baseline entries for
 * insert recording, or remove them for overwrite recording, between StartPosition and
 * CurrentPosition, then append what AddIndexMark and AddVerbalComment recorded. Each such read
 * also stores a clone as the last-accessed snapshot. The IsChanged methods compare against that
 * snapshot, so they report changes since the previous read, not since the baseline.
 */
using DSS.DssFormat;

namespace DSS.PlayerLib
{
    /// <summary>
    /// 録音に伴って変化する情報
    /// </summary>
    internal class RecordingInfo
    {
        #region メンバ変数

        /// <summary>
        /// 挿入、上書き録音の判定
        /// <para>true  :挿入録音</para> 
        /// <para>false :上書き録音</para>
        /// </summary>
        private bool insertRecording;

        /// <summary>
        /// 録音開始位置
        /// </summary>
        private int startPosition;

        /// <summary>
        /// 現在位置
        /// </summary>
        private int currentPosition;

        /// <summary>
        /// 録音前の音声のPosition(Duration)
        /// </summary>
        private int beforeDuration;

        /// <summary>
        /// 現在の音声のPosition(Duration)
        /// </summary>
        private int currentDuration;

        /// <summary>
        /// 録音前の索引リスト
        /// </summary>
        private IndexMarkList beforeIndexMarks;

        /// <summary>
        /// 前回以降更新された索引リスト
        /// 更新された場合のみ更新される
        /// </summary>
        private IndexMarkList addIndexMarks;

        /// <summary>
        /// 再生処理が最後にアクセスした時点の索引リスト
        /// </summary>
        private IndexMarkList lastAccessIndexMarks;

        /// <summary>
        /// 録音開始前の口述情報リスト
        /// </summary>
        private VerbalCommentList beforeVerbalComments;

        /// <summary>
        /// 口述情報の更新分
        /// </summary>
        private VerbalCommentList addVerbalComments;

        /// <summary>
        /// 再生処理が最後にアクセスした時点の口述情報リスト
        /// </summary>
        private VerbalCommentList lastAccessVerbalComments;
        #endregion

        #region Ctor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal RecordingInfo()
        {
            // データクリア
            Clear();
        }

        #endregion

        #region Methodes

        /// <summary>
        /// 初期化処理を行う
        /// </summary>
        internal void Clear()
        {
            this.insertRecording = false;
            this.startPosition = 0;
            this.currentPosition = 0;
            this.beforeDuration = 0;
            this.currentDuration = 0;

            // Every list is replaced with a new instance, and the two add lists are created with
            // 32 passed as capacity.
            this.beforeIndexMarks = new IndexMarkList();
            this.addIndexMarks = new IndexMarkList(32);
            this.lastAccessIndexMarks = new IndexMarkList();

            this.beforeVerbalComments = new VerbalCommentList();
            this.addVerbalComments = new VerbalCommentList(32);
            this.lastAccessVerbalComments = new VerbalCommentList();
        }

        /// <summary>
        /// 索引を追加する
        /// </summary>
        /// <param name="position">索引の位置</param>
        /// <returns>処理結果</returns>
        internal ResultCode AddIndexMark(int position)
        {
            // The accepted range is 0 to currentDuration inclusive, so a mark exactly at the
            // current end is allowed; a rejected position touches no list.
            if ((position < 0) || (position > this.currentDuration))
            {
                // 継続時間を超えていたらエラー
                return ResultCode.InvalidArgument;
            }

            // Reading CurrentIndexMarks rebuilds the list and snapshots it before Add runs, so the
            // snapshot lacks the new mark and the next IsChangedIndexMark sees a difference. The
            // rebuilt list is then discarded. The mark survives only in addIndexMarks, and only if
            // Add succeeded.
            ResultCode result = this.CurrentIndexMarks.Add(position);
            if (ResultCode.Success == result)
            {
                // 索引を追加する
                this.addIndexMarks.Add(position);
            }

            return result;
        }

        /// <summary>
        /// 索引が変更されたかを判定する
        /// </summary>
        /// <returns>結果(変更した場合のみtrue)</returns>
        internal bool IsChangedIndexMark()
        {
            // last must be captured before CurrentIndexMarks is read, because that getter
            // overwrites lastAccessIndexMarks with its result. In the other order the list would
            // be compared with its own copy.
            IndexMarkList last = this.lastAccessIndexMarks;
            IndexMarkList current = this.CurrentIndexMarks;

            bool ret = false;
            if (ResultCode.Success != current.Compare(last))
            {
                // 変更があった場合はtrue
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 口述情報を追加する
        /// </summary>
        /// <param name="comment">口述情報</param>
        /// <returns>処理結果</returns>
        internal ResultCode AddVerbalComment(DssVerbalComment comment)
        {
            // Only the start time is checked, and only against the upper limit; EndTime is not
            // checked.
            if (comment.StartTime > currentDuration)
            {
                // 継続時間を超えていたらエラー
                return ResultCode.InvalidArgument;
            }

            // Follows the same pattern as AddIndexMark: the snapshot is taken first, and the
            // comment is kept in addVerbalComments only if Add on the temporary list succeeds.
            ResultCode result = this.CurrentVerbalComments.Add(comment);
            if (ResultCode.Success == result)
            {
                // 口述情報を追加する
                this.addVerbalComments.Add(comment);
            }

            return result;
        }

        /// <summary>
        /// 口述情報が変更されたかを判定する
        /// </summary>
        /// <returns>結果(変更した場合のみtrue)</returns>
        internal bool IsChangedVerbalComment()
        {
            // Read order matters here as it does for index marks. Compare checks count and each
            // entry's start and end times in order, and it treats a null snapshot as equal.
            VerbalCommentList last = this.lastAccessVerbalComments;
            VerbalCommentList current = this.CurrentVerbalComments;

            bool ret = false;
            if (ResultCode.Success != current.Compare(last))
            {
                // 変更があった場合はtrue
                ret = true;
            }

            return ret;
        }
        #endregion

        #region Properties
        /// <summary>
        /// 挿入、上書き録音の判定
        /// </summary>
        internal bool InsertRecording
        {
            get { return this.insertRecording; }
            set { this.insertRecording = value; }
        }

        /// <summary>
        /// 録音開始位置
        /// </summary>
        internal int StartPosition
        {
            get { return this.startPosition; }
            // Setting the start also moves the current position to it, so the shift
            // currentPosition - startPosition begins at 0; set StartPosition first, then advance
            // CurrentPosition.
            set { this.startPosition = this.currentPosition = value; }
        }

        /// <summary>
        /// 現在位置
        /// </summary>
        internal int CurrentPosition
        {
            get { return this.currentPosition; }
            set { this.currentPosition = value; }
        }

        /// <summary>
        /// 録音前の音声のPosition(Duration)
        /// </summary>
        internal int BeforeDuration
        {
            get { return this.beforeDuration; }
            // Also sets currentDuration, which is the limit both Add methods check against.
            set { this.beforeDuration = this.currentDuration = value; }
        }

        /// <summary>
        /// 現在の音声のPosition(Duration)
        /// </summary>
        internal int CurrentDuration
        {
            get { return this.currentDuration; }
            set { this.currentDuration = value; }
        }

        /// <summary>
        /// 録音前の索引リスト
        /// </summary>
        internal IndexMarkList BeforeIndexMarks
        {
            get { return this.beforeIndexMarks; }

            set
            {
                // A new baseline drops additions from the previous recording and makes the
                // snapshot match the baseline. value must not be null, since Clone is called on
                // it.
                this.beforeIndexMarks = value.Clone();

                this.addIndexMarks.Clear();

                this.lastAccessIndexMarks = value.Clone();
            }

        }

        /// <summary>
        /// 録音状態に伴った現在の索引リスト
        /// </summary>
        internal IndexMarkList CurrentIndexMarks
        {
            get
            {
                IndexMarkList result = new IndexMarkList(this.beforeIndexMarks.Capacity);

                // 索引ポインタを作業用にコピー
                IndexMarkList work = this.beforeIndexMarks.Clone();

                // Insert recording shifts by the recorded length: start 5000 and current 8000 give
                // offset 3000 over the range 5001 to beforeDuration, so a mark at exactly 5000
                // lies outside it. Overwrite recording removes the range from start + 1 to
                // currentPosition instead.
                if (this.insertRecording)
                {
                    // 挿入録音
                    int offset = this.currentPosition - this.startPosition;

                    // 録音開始位置は含まない
                    work.OffsetRange(this.startPosition + 1, this.beforeDuration, offset);

                    result = work;

                }
                else
                {
                    // 上書き録音
                    work.RemoveRange(this.startPosition + 1, this.currentPosition, false);

                    result = work;
                }

                // 索引ポインタの追加分を結合する
                for (int i = 0; i < this.addIndexMarks.Count; i++)
                {
                    // Added marks are appended after the shift or removal, so they keep the
                    // positions they were added at.
                    result.Add(this.addIndexMarks[i]);
                }

                // 最後に参照された索引を記録する
                this.lastAccessIndexMarks = result.Clone();

                return result;
            }
        }

        /// <summary>
        /// 最後に参照された索引リスト
        /// </summary>
        private IndexMarkList LastAccessIndexMarks
        {
            get { return this.lastAccessIndexMarks; }
        }

        /// <summary>
        /// 録音開始前の口述情報リスト
        /// </summary>
        internal VerbalCommentList BeforeVerbalComments
        {
            get { return this.beforeVerbalComments; }

            set
            {
                // Resets the baseline the same way as BeforeIndexMarks.
                this.beforeVerbalComments = value.Clone();

                this.addVerbalComments.Clear();

                this.lastAccessVerbalComments = value.Clone();
            }

        }

        /// <summary>
        /// 録音状態に伴った現在の口述情報リスト
        /// </summary>
        internal VerbalCommentList CurrentVerbalComments
        {
            get
            {
                VerbalCommentList result = new VerbalCommentList(this.beforeVerbalComments.Capacity);

                // 口述情報を作業用にコピー
                VerbalCommentList work = this.beforeVerbalComments.Clone();

                // Unlike index marks, this range begins at startPosition itself, so a comment
                // starting exactly there is shifted or removed as well.
                if (this.insertRecording)
                {
                    // 挿入録音
                    int offset = this.currentPosition - this.startPosition;

                    // 録音開始位置から含める
                    work.OffsetRange(this.startPosition, this.beforeDuration, offset);

                    result = work;
                }
                else
                {
                    // 上書き録音
                    work.RemoveRange(this.startPosition, this.currentPosition, false);

                    result = work;
                }

                // 口述情報の追加分を結合する
                for (int i = 0; i < this.addVerbalComments.Count; i++)
                {
                    result.Add(this.addVerbalComments[i]);
                }

                // 最後に参照された口述情報を記録する
                this.lastAccessVerbalComments = result.Clone();

                return result;
            }
        }

        /// <summary>
        /// 最後に参照された口述情報
        /// </summary>
        private VerbalCommentList LastAccessVerbalComments
        {
            get { return this.lastAccessVerbalComments; }
        }


        #endregion

    }
}
