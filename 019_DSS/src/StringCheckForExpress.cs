/*
 * Cleans text for job fields: author and worktype IDs, comments, option labels and option values.
 * The ID and option checks uppercase the text, trim trailing whitespace where shown, and strip
 * disallowed characters while keeping a caret position in step with each removal. Most then pass
 * the result to CheckMaxByteCountForString, which trims it to a byte limit counted in
 * Encoding.Default, and return a CheckStringResult with the text and adjusted caret.
 * CheckNotesString only applies that limit, and CheckOptionItem returns a plain string cut by
 * character count.
 */
using System;
using System.Text;

namespace DSS
{
    /// <summary>
    /// 指定ラン用モード文字チェッククラス
    /// 
    /// いわゆる、入力文字チェック
    /// 
    /// </summary>
    public class StringCheckForExpress
    {
        /// <summary>
        /// Byte limits applied through CheckMaxByteCountForString: 16 for author and worktype IDs,
        /// 100 for comments.
        /// </summary>
        private const int authorIDByteNum = 16;
        private const int worktypeIDByteNum = 16;
        private const int notesByteNum = 100;
        private const string INVAL_EMAIL_PATTERN = "[^a-zA-Z0-9!@#%&'/=_`{}~\\-\\^\\?\\|\\*\\+\\$\\.]";

        /// <summary>
        /// 文字チェックリザルトクラス
        /// 
        /// 文字入力チェックの返却クラス
        /// </summary>
        public class CheckStringResult
        {
            private string checkStr;
            private int startSelect;
            private int lenSelect;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="str">合致させた文字列</param>
            /// <param name="selectStart">合致させた文字列に対してフォーカスを当てているPosition</param>
            /// <param name="selectLen">選択した文字列があるかどうか</param>
            public CheckStringResult(string str, int selectStart, int selectLen)
            {
                // Stores the values as given; every method shown here passes 0 as the selection
                // length.
                this.checkStr = str;
                this.startSelect = selectStart;
                this.lenSelect = selectLen;
            }

            /// <summary>
            /// チェックした結果文字列を返却
            /// </summary>
            public string resultCheckStr
            {
                get { return this.checkStr; }
            }

            /// <summary>
            /// チェックした結果に対するフォーカスの位置
            /// </summary>
            public int resultSelectStart
            {
                get { return this.startSelect; }
            }

            /// <summary>
            /// 範囲選択された文字列の長さ
            /// </summary>
            public int resultSelectLen
            {
                get { return this.lenSelect; }
            }
        };

        /// <summary>
        /// AuthorID文字チェック
        /// </summary>
        /// <param name="inputString">入力をされた文字列</param>
        /// <param name="selectStart">入力文字列に対してフォーカスが当てられているPosition</param>
        /// <returns>文字列チェック結果</returns>
        public static CheckStringResult CheckAuthorIDString(string inputString, int selectStart)
        {
            return CheckVer3AuthorIDString(inputString, selectStart);
        }

        /// <summary>
        /// Uppercases first so lowercase letters survive the filter, drops every character outside
        /// A-Z, 0-9 and '_', then applies the 16-byte cap; "ab-c_1!" becomes "AB-C_1!" and then
        /// "ABC_1". inputString must not be null, since it is uppercased without a check.
        /// </summary>
        public static CheckStringResult CheckVer3AuthorIDString(string inputString, int selectStart)
        {
            // 大文字で構成される。
            string checkedString = inputString.ToUpper();

            // 禁則文字の除去 : 英数字とアンダーバー以外除去する。
            for (int i = 0; i < checkedString.Length; i++)
            {
                if (!('A' <= checkedString[i] && checkedString[i] <= 'Z'
                    || '0' <= checkedString[i] && checkedString[i] <= '9'
                    || checkedString[i] == '_'))
                {
                    // After a removal the next character slides into index i, so i-- makes the
                    // loop test that index again; the caret moves left only when the removed
                    // character lay before it.
                    checkedString = checkedString.Remove(i, 1);
                    if (i < selectStart) { selectStart--; }
                    i--;
                }
            }

            return CheckMaxByteCountForString(checkedString, selectStart, authorIDByteNum);
        }

        /// <summary>
        /// Notes文字チェック
        /// </summary>
        /// <param name="inputString">入力をされた文字列</param>
        /// <param name="selectStart">入力文字列に対してフォーカスが当てられているPosition</param>
        /// <returns>文字列チェック結果</returns>
        public static CheckStringResult CheckNotesString(string inputString, int selectStart)
        {
            // Notes keep their case and every character; only the 100-byte limit applies.
            return CheckMaxByteCountForString(inputString, selectStart, notesByteNum);
        }

        /// <summary>
        /// string文字チェック (MaxByte数のみをチェック)
        /// </summary>
        /// <param name="inputString">入力をされた文字列</param>
        /// <param name="selectStart">入力文字列に対してフォーカスが当てられているPosition</param>
        /// <param name="maxByteNum">Max byte calc</param>
        /// <returns>文字列チェック結果</returns>
        public static CheckStringResult CheckMaxByteCountForString(string inputString, int selectStart, int maxByteNum)
        {
            // 初期化
            string returnString = inputString;

            // 最大バイト取得
            if (System.Text.Encoding.Default.GetBytes(inputString).Length > maxByteNum)
            {
                // 一応補正
                if (selectStart == 0) { selectStart = inputString.Length; }

                // selectStart以後の文字分
                string stringNewReverse = inputString.Substring(selectStart);
                // Text after the caret is kept whole and only text before it is trimmed. A caret
                // of 0 was first moved to the end, so with the parser's 0 this tail is empty and
                // the result is the longest prefix that fits. selectStart must lie between 0 and
                // the string length, or Substring throws.
                int byteCntNewReverse = System.Text.Encoding.Default.GetByteCount(stringNewReverse);

                // selectStart以下の文字分バイト変換
                string stringNewForward = inputString.Substring(0, selectStart);

                // The running total starts with the tail's bytes, so the characters before the
                // caret get only what is left of maxByteNum.
                int byteSumCnt = byteCntNewReverse;
                int byteIndex = 0;

                for (int i = 0; i < stringNewForward.Length; i++)
                {
                    // 1文字ずつ取得
                    int byteCnt = System.Text.Encoding.Default.GetByteCount(stringNewForward.Substring(i, 1));

                    // 足してみる
                    byteSumCnt += byteCnt;

                    // Worked example: "ABCDEFGHIJKLMNOPQRST" (20 single-byte characters),
                    // maxByteNum 16, caret 0: the caret moves to 20, the tail is empty, characters
                    // 0 to 15 sum to 16 bytes, and at i = 16 the sum 17 exceeds the limit.
                    if (byteSumCnt > maxByteNum)
                    {
                        // これ足すとオーバーしたからキャンセル
                        byteSumCnt -= byteCnt;
                        // byteIndex becomes the count of leading characters that fit, 16 in the
                        // example; the first character that would cross the limit ends the scan
                        // even if later ones are smaller.
                        byteIndex = i;
                        break;
                    }

                    // 次へ
                }

                // Rebuilds the string from the fitting prefix and the untouched tail; the example
                // yields "ABCDEFGHIJKLMNOP".
                returnString = stringNewForward.Substring(0, byteIndex);
                returnString += stringNewReverse;

                // Puts the caret just after the kept prefix, 16 in the example.
                selectStart = returnString.Length - stringNewReverse.Length;
            }
            // Text within the limit comes back unchanged with the caret as passed in.
            return new CheckStringResult(returnString, selectStart, 0);
        }


        /// <summary>
        /// WorktypeID文字チェック
        /// </summary>
        /// <param name="inputString">入力をされた文字列</param>
        /// <param name="selectStart">入力文字列に対してフォーカスが当てられているPosition</param>
        /// <returns>文字列チェック結果</returns>
        /// <remarks>16バイトを超える分は切る, WINDOWSのファイル文字グループ判定</remarks>
        public static CheckStringResult CheckWorktypeIDString(string inputString, int selectStart)
        {
            // 大文字変換
            if (String.IsNullOrEmpty(inputString)) return new CheckStringResult(inputString, selectStart, 0);
            // Only trailing whitespace is trimmed; leading spaces stay and pass the filter below.
            string returnString = inputString.ToUpper();

            // 編集時の空白防止
            returnString = returnString.TrimEnd();
            // Clamped because trimming can shorten the string below the caret, which would make
            // Substring throw later.
            if (selectStart > returnString.Length) { selectStart = returnString.Length; }

            for (int i = 0; i < returnString.Length; i++)
            {
                bool removeFlag = false;

                // Removes any character that encodes to more than one byte in Encoding.Default and
                // the symbols / \ ? * : | " < > . so "ab.c/d " becomes "AB.C/D" and then "ABCD".
                string checkString = returnString.Substring(i, 1);

                // WINDOWSの文字グループ
                if (System.Text.Encoding.Default.GetBytes(checkString).Length > 1)
                {
                    // 日本語でーす
                    removeFlag = true;
                }
                else if (checkString[0] == '/' || checkString[0] == '\\' || checkString[0] == '?' || checkString[0] == '*' || checkString[0] == ':' ||
                    checkString[0] == '|' || checkString[0] == '"' || checkString[0] == '<' || checkString[0] == '>' || checkString[0] == '.')
                {
                    removeFlag = true;
                }

                // 検出時の除去
                if (removeFlag)
                {
                    returnString = returnString.Remove(i, 1);
                    if (i < selectStart) { selectStart--; }
                    i--;
                }
            }

            // Every remaining character takes at most one byte, so with caret 0 the 16-byte cap
            // keeps at most the first 16 characters.
            return CheckMaxByteCountForString(returnString, selectStart, worktypeIDByteNum);
        }

        /// <summary>
        /// OptionID文字チェック
        /// </summary>
        /// <param name="inputString">入力をされた文字列</param>
        /// <param name="selectStart">入力文字列に対してフォーカスが当てられているPosition</param>
        /// <returns>文字列チェック結果</returns>
        /// <remarks>WINDOWSのファイル文字グループ判定</remarks>
        public static CheckStringResult CheckOptionIDString(string inputString, int selectStart, int numOfByte)
        {
            // 大文字変換
            if (String.IsNullOrEmpty(inputString)) return new CheckStringResult(inputString, selectStart, 0);
            // Same filtering as CheckWorktypeIDString, but the byte cap comes from numOfByte; the
            // parser passes 16.
            string returnString = inputString.ToUpper();

            // 編集時の空白防止
            returnString = returnString.TrimEnd();
            if (selectStart > returnString.Length) { selectStart = returnString.Length; }

            for (int i = 0; i < returnString.Length; i++)
            {
                bool removeFlag = false;

                string checkString = returnString.Substring(i, 1);

                // WINDOWSの文字グループ
                if (System.Text.Encoding.Default.GetBytes(checkString).Length > 1)
                {
                    // 日本語でーす
                    removeFlag = true;
                }
                else if (checkString[0] == '/' || checkString[0] == '\\' || checkString[0] == '?' || checkString[0] == '*' || checkString[0] == ':' ||
                    checkString[0] == '|' || checkString[0] == '"' || checkString[0] == '<' || checkString[0] == '>' || checkString[0] == '.')
                {
                    removeFlag = true;
                }

                // 検出時の除去
                if (removeFlag)
                {
                    returnString = returnString.Remove(i, 1);
                    if (i < selectStart) { selectStart--; }
                    i--;
                }
            }

            return CheckMaxByteCountForString(returnString, selectStart, numOfByte);
        }

        /// <summary>
        /// optiton_item文字チェック
        /// </summary>
        /// <param name="inputString">入力をされた文字列</param>
        /// <param name="stratDisit">入力文字列に対してフォーカスが当てられているPosition</param>
        /// <param name="maxDisit">最大文字数</param>
        /// <returns>文字列チェック結果</returns>
        /// <remarks>WINDOWSのファイル文字グループ判定</remarks>
        public static string CheckOptionItem(string inputString, int stratDisit, int maxDisit)
        {
            // 大文字変換
            if (String.IsNullOrEmpty(inputString)) return inputString;
            // Filters like CheckOptionIDString except that '/' is allowed, and returns a plain
            // string; null or empty input comes back as is.
            string returnString = inputString.ToUpper();

            // 編集時の空白防止
            returnString = returnString.TrimEnd();

            for (int i = 0; i < returnString.Length; i++)
            {
                bool removeFlag = false;

                string checkString = returnString.Substring(i, 1);

                // WINDOWSの文字グループ
                if (System.Text.Encoding.Default.GetBytes(checkString).Length > 1)
                {
                    // 日本語でーす
                    removeFlag = true;
                }
                else if (checkString[0] == '\\' || checkString[0] == '?' || checkString[0] == '*' || checkString[0] == ':' ||
                    checkString[0] == '|' || checkString[0] == '"' || checkString[0] == '<' || checkString[0] == '>' || checkString[0] == '.')
                {
                    // '/' is absent from this list, so "a/b" becomes "A/B" here while the same
                    // text as an option label becomes "AB".
                    removeFlag = true;
                }

                // 検出時の除去
                if (removeFlag)
                {
                    returnString = returnString.Remove(i, 1);
                    if (i < stratDisit) { stratDisit--; }
                    i--;
                }
            }

            // The cut keeps the first maxDisit characters, so characters at the end are dropped.
            // With the parser's 0, "ABCDEFGHIJKLMNOPQRSTUVWXY" (25 characters) becomes
            // its first 20 characters.
            if (returnString.Length >= maxDisit)
            {
                returnString = returnString.Substring(0, maxDisit);
            }
            else
            {
                // Text shorter than maxDisit is returned whole.
                returnString = returnString.Substring(0);
            }
            return returnString;
        }
    }
}
