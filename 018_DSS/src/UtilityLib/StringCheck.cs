/*
 * Cleans text typed into input boxes and keeps the caret in step with it. Most checks remove
 * characters a field can't hold, moving selectStart one left for each removal before it. They then
 * pass the text to CheckMaxByteCountForString, which cuts it to a byte limit counted with
 * Encoding.Default while keeping the text after the caret. Every result built here is a
 * CheckStringResult carrying the new text, the new caret and a selection length of zero. Separate
 * helpers cap folder names, cut text by UTF-8 byte count and filter e-mail addresses.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DSS.UtilityLib
{
    /// <summary>
    /// 入力された文字列をチェックする時に使用します
    /// </summary>
    public class StringCheck
    {
        /// <summary>
        /// 文字列チェック結果を格納するクラス
        /// </summary>
        public class CheckStringResult
        {
            /// <summary>
            /// Set only in the constructor and exposed through read-only properties, so a result
            /// never changes after it is built.
            /// </summary>
            private string checkStr;
            private int startSelect;
            private int lenSelect;

            /// <summary>
            /// CheckStringResultのコンストラクタ
            /// </summary>
            public CheckStringResult(string str, int selectStart, int selectLen)
            {
                checkStr = str;
                startSelect = selectStart;
                lenSelect = selectLen;
            }

            /// <summary>
            /// 文字列チェック結果
            /// </summary>
            public string resultCheckStr
            {
                get { return checkStr; }
            }

            /// <summary>
            /// 選択開始位置
            /// </summary>
            public int resultSelectStart
            {
                get { return startSelect; }
            }

            /// <summary>
            /// 選択文字列数
            /// </summary>
            public int resultSelectLen
            {
                get { return lenSelect; }
            }
        }
        /// <summary>
        /// Limits passed to CheckMaxByteCountForString count Encoding.Default bytes. The two
        /// folder-name limits go to AdjustMaxLengthOfString and count characters instead.
        /// </summary>
        const int authorIDByteNum = 16;				// author ID文字数
        const int downloadAddressByteNum = 256;		// download address文字数
        const int downloadPortByteNum = 5;			// download port文字数
        const int worktypeIDByteNum = 16;			// worktype ID文字数
        const int OptionIDByteNum = 20;			// OptionID文字数
        const int OptionValueByteNum = 20;			// OptionValue文字数
        const int notesByteNum = 100;				// notes文字数
        const int folderNameByteNum = 12;			// device folder name文字数
        const int folderNameV3ByteNum = 16;         // device folder name文字数
        /// <summary>
        /// author ID文字列チェック
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckAuthorIDString( string inputString, int selectStart )
        {
            return CheckVer3AuthorIDString( inputString, selectStart );
        }

        /// <summary>
        /// Ver3.0以降のAuthorID文字列チェック
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckVer3AuthorIDString( string inputString, int selectStart )
        {
            // After upper-casing, only A–Z, 0–9 and underscore are kept. For example, "ab-1" with
            // caret 3 becomes "AB1" with caret 2. After a removal the index steps back, because
            // the next character has moved into the current slot; every filter loop here relies on
            // that step.
            if ( String.IsNullOrEmpty( inputString ) )
            {
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString.ToUpper();

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                if ( (tmpStr[i] < 'A') || (tmpStr[i] > 'Z') ) //半角大文字以外の場合チェック
                {
                    if ( (tmpStr[i] < '0') || (tmpStr[i] > '9') ) //半角数字以外の場合チェック
                    {
                        if ( tmpStr[i] != '_' ) //アンダーバー以外の場合チェック
                        {
                            tmpStr = tmpStr.Remove( i, 1 );
                            if ( i < selectStart )		// 削除した文字が選択開始位置より前の場合
                            {
                                selectStart--;		// 選択開始位置をずらす
                            }

                            i--;						// 削除後のサーチ位置.
                        }
                    }
                }
            }
            return CheckMaxByteCountForString( tmpStr, selectStart, authorIDByteNum );
        }

        /// <summary>
        /// 半角英数字文字列チェック
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <param name="maxlength">最大文字数</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckHalfWidthAlphanumericSymbolString( string inputString, int selectStart, int maxlength )
        {
            // Keeps only '!' through '~', so spaces, tabs and every non-ASCII character are
            // removed before the maxlength byte cap.
            if ( String.IsNullOrEmpty( inputString ) )
            {
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString;

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                if ( !IsHankaku( tmpStr[i].ToString() ) )
                {
                    tmpStr = tmpStr.Remove( i, 1 );
                    if ( i < selectStart )		// 削除した文字が選択開始位置より前の場合
                    {
                        selectStart--;		// 選択開始位置をずらす
                    }

                    i--;						// 削除後のサーチ位置.
                }
            }
            return CheckMaxByteCountForString( tmpStr, selectStart, maxlength );
        }

        /// <summary>
        /// 半角英数字記号(半角文字)かどうかチェックする.
        /// </summary>
        /// <param name="strText">入力文字列</param>
        /// <returns>true:半角のみ,false:半角以外を含む</returns>
        private static bool IsHankaku( string strText )
        {
            if ( string.IsNullOrEmpty( strText ) )
            {
                return false;
            }

            // Called with one character at a time. The class [!-~] spans code points 0x21 to 0x7E.
            return System.Text.RegularExpressions.Regex.IsMatch( strText, @"^[!-~]+$" );
        }

        /// <summary>
        /// Port文字列チェック
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckPortString( string inputString, int selectStart )
        {
            // An empty box returns "0" with the caret unchanged. Text that becomes empty only
            // after filtering returns empty text, not "0".
            if ( String.IsNullOrEmpty( inputString ) )
            {
                inputString = "0";
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString;

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                if ( (tmpStr[i] < '0') || (tmpStr[i] > '9') ) //半角数字以外の場合チェック
                {
                    tmpStr = tmpStr.Remove( i, 1 );
                    if ( i < selectStart )		// 削除した文字が選択開始位置より前の場合
                    {
                        selectStart--;		// 選択開始位置をずらす
                    }

                    i--;						// 削除後のサーチ位置.
                }
            }

            // 二次チェック
            if ( !String.IsNullOrEmpty( tmpStr ) )
            {
                // The digit count is capped at five first, so anything over 65535 is assumed to
                // come from one extra typed digit. Dropping the last digit undoes it, for example
                // 65536 becomes 6553. The cap keeps the value within int range for Int32.Parse.
                CheckStringResult capped = CheckMaxByteCountForString( tmpStr, selectStart, downloadPortByteNum );
                tmpStr = capped.resultCheckStr;
                selectStart = capped.resultSelectStart;
                if ( Int32.Parse( tmpStr ) > 65535 )
                {
                    tmpStr = tmpStr.Remove( tmpStr.Length - 1, 1 );
                    return new CheckStringResult( tmpStr, selectStart, 0 );
                }
            }
            return CheckMaxByteCountForString( tmpStr, selectStart, downloadPortByteNum );
        }

        public static CheckStringResult CheckPortSmtpString( string inputString, int selectStart )
        {
            // Filtering and range handling are the same as in CheckPortString; only the text
            // returned for an empty box differs, here 25.
            if ( String.IsNullOrEmpty( inputString ) )
            {
                inputString = "25";
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString;

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                if ( (tmpStr[i] < '0') || (tmpStr[i] > '9') ) //半角数字以外の場合チェック
                {
                    tmpStr = tmpStr.Remove( i, 1 );
                    if ( i < selectStart )		// 削除した文字が選択開始位置より前の場合
                    {
                        selectStart--;		// 選択開始位置をずらす
                    }

                    i--;						// 削除後のサーチ位置.
                }
            }

            // 二次チェック
            if ( !String.IsNullOrEmpty( tmpStr ) )
            {
                // For example, "123456" with the caret at the end is first cut to "12345" by the
                // five-digit cap. That is within range, so it passes through the final cap
                // unchanged.
                CheckStringResult capped = CheckMaxByteCountForString( tmpStr, selectStart, downloadPortByteNum );
                tmpStr = capped.resultCheckStr;
                selectStart = capped.resultSelectStart;
                if ( Int32.Parse( tmpStr ) > 65535 )
                {
                    tmpStr = tmpStr.Remove( tmpStr.Length - 1, 1 );
                    return new CheckStringResult( tmpStr, selectStart, 0 );
                }
            }
            return CheckMaxByteCountForString( tmpStr, selectStart, downloadPortByteNum );
        }

        public static CheckStringResult CheckPortServerString( string inputString, int selectStart )
        {
            // Filtering and range handling are the same as in CheckPortString; only the text
            // returned for an empty box differs, here 110.
            if ( String.IsNullOrEmpty( inputString ) )
            {
                inputString = "110";
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString;

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                if ( (tmpStr[i] < '0') || (tmpStr[i] > '9') ) //半角数字以外の場合チェック
                {
                    tmpStr = tmpStr.Remove( i, 1 );
                    if ( i < selectStart )		// 削除した文字が選択開始位置より前の場合
                    {
                        selectStart--;		// 選択開始位置をずらす
                    }

                    i--;						// 削除後のサーチ位置.
                }
            }

            // 二次チェック
            if ( !String.IsNullOrEmpty( tmpStr ) )
            {
                CheckStringResult capped = CheckMaxByteCountForString( tmpStr, selectStart, downloadPortByteNum );
                tmpStr = capped.resultCheckStr;
                selectStart = capped.resultSelectStart;
                if ( Int32.Parse( tmpStr ) > 65535 )
                {
                    tmpStr = tmpStr.Remove( tmpStr.Length - 1, 1 );
                    return new CheckStringResult( tmpStr, selectStart, 0 );
                }
            }
            return CheckMaxByteCountForString( tmpStr, selectStart, downloadPortByteNum );
        }

        /// <summary>
        /// Address文字列チェック
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckAddressString( string inputString, int selectStart )
        {
            // Only ASCII letters, digits, hyphen and dot are kept, before the 256-byte cap. For
            // example, "my host_1.local" becomes "myhost1.local".
            if ( String.IsNullOrEmpty( inputString ) )
            {
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString;

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                if ( (tmpStr[i] < 'A') || (tmpStr[i] > 'Z') ) //半角大文字以外の場合チェック
                {
                    if ( (tmpStr[i] < 'a') || (tmpStr[i] > 'z') ) //半角小文字以外の場合チェック
                    {
                        if ( (tmpStr[i] < '0') || (tmpStr[i] > '9') ) //半角数字以外の場合チェック
                        {
                            if ( (tmpStr[i] != '-') && (tmpStr[i] != '.') ) //半角記号(‐、.)以外の場合チェック
                            {
                                tmpStr = tmpStr.Remove( i, 1 );
                                if ( i < selectStart )		// 削除した文字が選択開始位置より前の場合
                                {
                                    selectStart--;		// 選択開始位置をずらす
                                }

                                i--;						// 削除後のサーチ位置.
                            }
                        }
                    }
                }
            }
            return CheckMaxByteCountForString( tmpStr, selectStart, downloadAddressByteNum );
        }

        /// <summary>
        /// The reverse filter: every ASCII digit is removed, all other characters are kept, and no
        /// length cap is applied. For example, "go2 file" becomes "go file".
        /// </summary>
        public static CheckStringResult CheckDragonUserCommandString( string inputString, int selectStart )
        {
            if ( String.IsNullOrEmpty( inputString ) )
            {
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString;

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                if ( (tmpStr[i] >= '0') && (tmpStr[i] <= '9') ) //半角数字の場合削除
                {
                    tmpStr = tmpStr.Remove( i, 1 );
                    if ( i < selectStart )		// 削除した文字が選択開始位置より前の場合
                    {
                        selectStart--;		// 選択開始位置をずらす
                    }

                    i--;						// 削除後のサーチ位置.
                }
            }

            return new CheckStringResult( tmpStr, selectStart, 0 );
        }

        /// <summary>
        /// WorkType ID文字列チェック
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckWorktypeIDString( string inputString, int selectStart )
        {
            if ( String.IsNullOrEmpty( inputString ) )
            {
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            // Upper-cases and drops trailing whitespace, clamping the caret to the shorter text.
            // It then removes every character Encoding.Default encodes in more than one byte, plus
            // the nine characters Windows forbids in file names and the dot, before the 16-byte
            // cap. For example, "ab.c " becomes "ABC".
            string tmpStr = inputString.ToUpper();

            // Set the default value to the argument at the end right spaces
            tmpStr = tmpStr.TrimEnd();
            if ( selectStart > tmpStr.Length ) { selectStart = tmpStr.Length; }

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                bool isDelete = false;
                string checkChar = tmpStr.Substring( i, 1 );
                if ( Encoding.Default.GetBytes( checkChar ).Length > 1 )	// 全角文字
                {
                    // 全角文字削除
                    isDelete = true;
                }
                else if ( (checkChar[0] == '/') || (checkChar[0] == '\\')
                        || (checkChar[0] == '?') || (checkChar[0] == '*') || (checkChar[0] == ':') || (checkChar[0] == '|')
                        || (checkChar[0] == '"') || (checkChar[0] == '<') || (checkChar[0] == '>') || (checkChar[0] == '.') )
                {
                    isDelete = true;
                }
                if ( isDelete )
                {
                    tmpStr = tmpStr.Remove( i, 1 );
                    if ( i < selectStart )		// 削除した文字が選択開始位置より前の場合
                    {
                        selectStart--;		// 選択開始位置をずらす
                    }

                    i--;						// 削除後のサーチ位置.
                }
            }
            return CheckMaxByteCountForString( tmpStr, selectStart, worktypeIDByteNum );
        }

        public static CheckStringResult CheckOptionIDString( string inputString, int selectStart )
        {
            // Applies the default 20-byte limit.
            return CheckOptionIDString( inputString, selectStart, OptionIDByteNum );
        }

        /// <summary>
        /// OptionID文字列チェック
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <param name="numOfByte">最大バイト数</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckOptionIDString( string inputString, int selectStart, int numOfByte )
        {
            // Same rules as CheckWorktypeIDString, with the byte limit given by the caller.
            if ( String.IsNullOrEmpty( inputString ) )
            {
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString.ToUpper();

            // Set the default value to the argument at the end right spaces
            tmpStr = tmpStr.TrimEnd();
            if ( selectStart > tmpStr.Length ) { selectStart = tmpStr.Length; }

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                bool isDelete = false;
                string checkChar = tmpStr.Substring( i, 1 );
                if ( Encoding.Default.GetBytes( checkChar ).Length > 1 )	// 全角文字
                {
                    // 全角文字削除
                    isDelete = true;
                }
                else if ( (checkChar[0] == '/') || (checkChar[0] == '\\')
                        || (checkChar[0] == '?') || (checkChar[0] == '*') || (checkChar[0] == ':') || (checkChar[0] == '|')
                        || (checkChar[0] == '"') || (checkChar[0] == '<') || (checkChar[0] == '>') || (checkChar[0] == '.') )
                {
                    isDelete = true;
                }
                if ( isDelete )
                {
                    tmpStr = tmpStr.Remove( i, 1 );
                    if ( i < selectStart )		// 削除した文字が選択開始位置より前の場合
                    {
                        selectStart--;		// 選択開始位置をずらす
                    }

                    i--;						// 削除後のサーチ位置.
                }
            }
            return CheckMaxByteCountForString( tmpStr, selectStart, numOfByte );
        }

        public static CheckStringResult CheckOptionValueString( string inputString, int selectStart )
        {
            // Applies the default 20-byte limit.
            return CheckOptionValueString( inputString, selectStart, OptionValueByteNum );
        }

        /// <summary>
        /// OptionValue文字列チェック
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <param name="numOfByte">最大バイト数</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckOptionValueString( string inputString, int selectStart, int numOfByte )
        {
            // Like the option ID check, except the slash is kept; for example, "a/b.c" becomes
            // "A/BC".
            if ( String.IsNullOrEmpty( inputString ) )
            {
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString.ToUpper();

            // Set the default value to the argument at the end right spaces
            tmpStr = tmpStr.TrimEnd();
            if ( selectStart > tmpStr.Length ) { selectStart = tmpStr.Length; }

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                bool isDelete = false;
                string checkChar = tmpStr.Substring( i, 1 );
                if ( Encoding.Default.GetBytes( checkChar ).Length > 1 )	// 全角文字
                {
                    // 全角文字削除
                    isDelete = true;
                }
                else if ( (checkChar[0] == '\\') || (checkChar[0] == '?') || (checkChar[0] == '*') || (checkChar[0] == ':') || (checkChar[0] == '|')
                        || (checkChar[0] == '"') || (checkChar[0] == '<') || (checkChar[0] == '>') || (checkChar[0] == '.') )
                {
                    isDelete = true;
                }
                if ( isDelete )
                {
                    tmpStr = tmpStr.Remove( i, 1 );
                    if ( i < selectStart )		// 削除した文字が選択開始位置より前の場合
                    {
                        selectStart--;		// 選択開始位置をずらす
                    }

                    i--;						// 削除後のサーチ位置.
                }
            }
            return CheckMaxByteCountForString( tmpStr, selectStart, numOfByte );
        }

        /// <summary>
        /// Path文字列チェック
        /// </summary>
        /// <param name="newPathString">選択したフォルダのPath</param>
        /// <param name="oldPathString">元のPath（Previous Path）</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <param name="numOfByte">最大バイト数</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckPathString( string newPathString, string oldPathString, int selectStart, int numOfByte )
        {
            // Nothing is removed here. The first multi-byte or forbidden character replaces the
            // whole trimmed input with oldPathString, which is then capped without being checked
            // itself. Slash and backslash are forbidden too, so the text is checked as one name
            // without separators.
            if ( String.IsNullOrEmpty( newPathString ) )
            {
                return new CheckStringResult( newPathString, selectStart, 0 );
            }
            string tmpStr = newPathString;
            // Set the default value to the argument at the end right spaces
            tmpStr = tmpStr.TrimEnd();

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                string checkChar = tmpStr.Substring( i, 1 );
                if ( Encoding.Default.GetBytes( checkChar ).Length > 1 )	// 全角文字
                {
                    //全角文字を含む場合は元のPathに戻す
                    tmpStr = oldPathString;
                    break;
                }
                //check illegal character
                if ( checkChar[0] == '\\' || checkChar[0] == '/' || checkChar[0] == ':' || checkChar[0] == '?'
                     || checkChar[0] == '"' || checkChar[0] == '<' || checkChar[0] == '>' || checkChar[0] == '|'
                     || checkChar[0] == '*' )
                {
                    tmpStr = oldPathString;
                    break;
                }
            }
            return CheckMaxByteCountForString( tmpStr, selectStart, numOfByte ); ;
        }

        /// <summary>
        /// Device Folder Name文字列チェック
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckDeviceFolderNameString( string inputString, int selectStart )
        {
            // Caps by character count, not bytes, at 12 characters, keeping the text after the
            // caret.
            return AdjustMaxLengthOfString( inputString, selectStart, folderNameByteNum );
        }

        /// <summary>
        /// Device Folder Name文字列チェック
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckVer3DeviceFolderNameString( string inputString, int selectStart )
        {
            // Same as the device folder name check, with a 16-character limit.
            return AdjustMaxLengthOfString( inputString, selectStart, folderNameV3ByteNum );
        }

        /// <summary>
        /// Notes文字列チェック
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置<</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckNotesString( string inputString, int selectStart )
        {
            // Notes are only capped at 100 bytes; no character is removed.
            return CheckMaxByteCountForString( inputString, selectStart, notesByteNum );
        }

        /// <summary>
        /// 入力された文字列をチェックする。
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <param name="maxByteNum">最大文字数</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckMaxByteCountForString( string inputString, int selectStart, int maxByteNum )
        {
            // Text within the limit comes back unchanged. Over the limit, the text after the caret
            // is kept whole, and characters from the start of the text before it are kept while
            // they fit, so the characters dropped are those nearest the caret. With one-byte
            // characters and limit 5, "abcXYdef" with caret 5 has back "def" (3 bytes) and keeps
            // "ab" from the front, giving "abdef" with caret 2.
            if ( String.IsNullOrEmpty( inputString ) )
            {
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString;

            if ( Encoding.Default.GetBytes( inputString ).Length > maxByteNum )
            {
                // A caret of 0 is read as "caret at the end", so the whole text is front and the
                // tail is cut.
                if ( selectStart == 0 )		// 初期設定値を引数に
                {
                    selectStart = inputString.Length;
                }
                // 文字列を後ろから切る
                string backString = inputString.Substring( selectStart );
                int backByteCount = Encoding.Default.GetByteCount( backString );
                // 文字列を前から切る
                string frontString = inputString.Substring( 0, selectStart );

                //前の方の文字列から
                int splitByteCount = backByteCount;
                int index = 0;
                // If the back alone is over the limit, the first front character already
                // overflows, so the front is dropped entirely and the back is returned whole.
                for ( ; index < frontString.Length; index++ )
                {
                    int checkByteCount = Encoding.Default.GetByteCount( frontString.Substring( index, 1 ) );
                    splitByteCount += checkByteCount;
                    if ( splitByteCount > maxByteNum )
                    {
                        splitByteCount -= checkByteCount;
                        break;
                    }
                }
                tmpStr = frontString.Substring( 0, index );
                tmpStr += backString;
                selectStart = tmpStr.Length - backString.Length;
            }
            return new CheckStringResult( tmpStr, selectStart, 0 );
        }

        /// <summary>
        /// 文字列の長さ調整
        /// </summary>
        /// <param name="inputString">文字列</param>
        /// <param name="startPosition">切りたい位置</param>
        /// <param name="maxLength">文字列</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult AdjustMaxLengthOfString( string inputString, int startPosition, int maxLength )
        {
            // Makes the same cut as CheckMaxByteCountForString, counted in characters. leftString
            // holds the text after the caret and rightString the text before it, and the front
            // keeps its first maxLength minus back-length characters. With limit 5, "abcXYdef"
            // with caret 5 gives "abdef" with caret 2. Text within the limit is returned
            // unchanged.
            if ( string.IsNullOrEmpty( inputString ) || inputString.Length <= maxLength )
            {
                return new CheckStringResult( inputString, startPosition, 0 );
            }

            int start = startPosition;
            if ( startPosition == 0 )
            {
                start = inputString.Length;
            }
            string leftString = inputString.Substring( start );			// カーソルの右側方向文字列取り出し
            string rightString = inputString.Substring( 0, start );		// カーソルの左側方向文字列取り出し
            int rightMaxLength = maxLength - leftString.Length;
            string checkString = rightString.Substring( 0, rightMaxLength ) + leftString;	// 結合

            // 文字列の長さをはみ出さないように位置を調整する
            int checkStartPos = checkString.Length - leftString.Length;
            return new CheckStringResult( checkString, checkStartPos, 0 );
        }

        /// <summary>
        /// フォルダ名チェック.
        /// 入力されたフォルダ名がパスに合わせて制限を超える場合制限範囲でフォルダ名を切る.
        /// </summary>
        /// <param name="folderName">入力されたフォルダー名</param>
        /// <param name="folderPath">親フォルダパス</param>
        /// <param name="folderType">フォルダ種類</param>
        /// <returns>制限を超えた場合切ったフォルダー名</returns>
        public static string CheckMaxFolderName( string folderName, string folderPath, DSS.FileOperationLib.FolderType folderType )
        {
            // Counts characters by folder type. Download-tray and custom folder names of 260 or
            // more are cut to 259. A subfolder name is cut to 247 minus the parent path length
            // once the two lengths sum to 248 or more; for example, parent 200 with name 60 keeps
            // 47 characters. Every other case is returned as given.
            string limitedFolderName = string.Empty;
            // ダウンロードトレイ・カスタムフォルダでは、フォルダ名を260文字未満で制限する
            if ( (DSS.FileOperationLib.FileOperationUtilities.IsDownloadTraysFolder( folderType ) ||
                  folderType == DSS.FileOperationLib.FolderType.CustomFolder) &&
                 folderName.Length >= 260 )
            {
                limitedFolderName = folderName.Substring( 0, 259 );
            }
            // サブフォルダを作成する場合、
            // 親フォルダとフォルダを含めて248文字未満で制限する
            else if ( folderType == DSS.FileOperationLib.FolderType.SubFolder &&
                      (folderName.Length + folderPath.Length) >= 248 )
            {
                limitedFolderName = folderName.Substring( 0, 247 - folderPath.Length );
            }
            else
            {
                limitedFolderName = folderName;
            }
            return limitedFolderName;
        }

        /// <summary>
        /// マルチバイト文字削除
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult RemoveMultiByteString( string inputString, int selectStart )
        {
            // Removes every character Encoding.Default encodes in more than one byte, then caps at
            // the 256-byte address limit. The overload below takes the limit from the caller.
            if ( String.IsNullOrEmpty( inputString ) )
            {
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString;

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                string checkChar = tmpStr.Substring( i, 1 );
                if ( Encoding.Default.GetBytes( checkChar ).Length > 1 )	// 全角文字
                {
                    tmpStr = tmpStr.Remove( i, 1 );
                    if ( i < selectStart )		// 削除した文字が選択開始位置より前の場合
                    {
                        selectStart--;		// 選択開始位置をずらす
                    }

                    i--;						// 削除後のサーチ位置.
                }
            }
            return CheckMaxByteCountForString( tmpStr, selectStart, downloadAddressByteNum );
        }

        /// <summary>
        /// マルチバイト文字削除
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <param name="maxlength">最大文字数</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult RemoveMultiByteString( string inputString, int selectStart, int maxlength )
        {
            if ( String.IsNullOrEmpty( inputString ) )
            {
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString;

            for ( int i = 0; i < tmpStr.Length; i++ )
            {
                string checkChar = tmpStr.Substring( i, 1 );
                if ( Encoding.Default.GetBytes( checkChar ).Length > 1 )	// 全角文字
                {
                    tmpStr = tmpStr.Remove( i, 1 );
                    if ( i < selectStart )		// 削除した文字が選択開始位置より前の場合
                    {
                        selectStart--;		// 選択開始位置をずらす
                    }

                    i--;						// 削除後のサーチ位置.
                }
            }
            return CheckMaxByteCountForString( tmpStr, selectStart, maxlength );
        }

        /// <summary>
        /// UTF-8時フォルダパス制限補正
        /// </summary>
        /// <param name="inputString">入力された文字列</param>
        /// <param name="selectStart">選択開始位置</param>
        /// <param name="maxUTF8Bytes">最大UTF-8バイト数</param>
        /// <returns>チェック結果</returns>
        public static CheckStringResult CheckUTF8String( string inputString, int selectStart, int maxUTF8Bytes )
        {
            // Walks the text one UTF-16 unit at a time and drops units that encode to no bytes. It
            // cuts the text at the first unit that would push the running UTF-8 total over
            // maxUTF8Bytes. With limit 5, "abあc" keeps a and b (2 bytes) and あ (3, total 5), then
            // c would make 6, so the result is "abあ". The caret moves only for dropped units and
            // is not adjusted for the cut.
            if ( String.IsNullOrEmpty( inputString ) )
            {
                return new CheckStringResult( inputString, selectStart, 0 );
            }
            string tmpStr = inputString;
            int tmpSelectStart = selectStart;

            int index = 0;
            int numBytes = 0;
            // The empty replacement fallback makes an unencodable unit produce zero bytes instead
            // of a replacement character. A lone half of a surrogate pair encodes that way, so a
            // character outside the BMP is removed half by half.
            Encoding enc = Encoding.GetEncoding( "UTF-8",
                                                 new EncoderReplacementFallback( string.Empty ), System.Text.DecoderFallback.ReplacementFallback );
            for ( index = 0; index < tmpStr.Length; index++ )
            {
                string checkChar = tmpStr.Substring( index, 1 );
                byte[] utf8Data = enc.GetBytes( checkChar );
                if ( utf8Data == null || utf8Data.Length == 0 )
                {
                    // 入力文字のUTF8型エンコード手法が無い場合、削除
                    tmpStr = tmpStr.Remove( index, 1 );
                    if ( index < tmpSelectStart )		// 削除した文字が選択開始位置より前の場合
                    {
                        tmpSelectStart--;		// 選択開始位置をずらす
                    }

                    index--;						// 削除後のサーチ位置.
                }
                else
                {
                    if ( numBytes + utf8Data.Length > maxUTF8Bytes )
                    {
                        tmpStr = tmpStr.Remove( index );
                        break;
                    }
                    // 制限以下なら追加
                    numBytes += utf8Data.Length;
                }
            }
            return new CheckStringResult( tmpStr, tmpSelectStart, 0 );
        }

        /// <summary>
        /// An e-mail address holds printable ASCII but the space and the specials ( ) &lt; &gt; , ; : " [ ] \
        /// (RFC 5322's atext, the dot and the at sign).
        /// </summary>
        private static bool IsEmailAddressChar(char c)
        {
            // This range test rejects space, control characters and all non-ASCII. The second test
            // rejects the eleven listed specials, so 'a', '.', '@' and '+' pass and ',' fails.
            if (c < '!' || c > '~')
            {
                return false;
            }
            return "()<>,;:\"[]\\".IndexOf(c) < 0;
        }

        /// <summary>
        /// Whether the typed e-mail address holds a character an address can't hold.
        /// </summary>
        public static bool CheckEmailString(string inputString)
        {
            // Returns true at the first character that fails the test, so true means the text
            // needs cleaning. Null or empty text returns false.
            if (string.IsNullOrEmpty(inputString))
            {
                return false;
            }
            foreach (char c in inputString)
            {
                if (!IsEmailAddressChar(c))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The typed e-mail address without the characters an address can't hold.
        /// </summary>
        public static string ReplaceEmailString(string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return inputString ?? string.Empty;
            }
            StringBuilder result = new StringBuilder(inputString.Length);
            foreach (char c in inputString)
            {
                if (IsEmailAddressChar(c))
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// The address the box shows after an edit: the typed text without the characters an
        /// address can't hold; with no text, the address accepted before.
        /// </summary>
        public static string SetEmailAddress(string inputString, string beforeString)
        {
            // Only a null input falls back to beforeString, or to empty when that is null too. An
            // empty string goes through ReplaceEmailString and stays empty.
            if (inputString == null)
            {
                return beforeString ?? string.Empty;
            }
            return ReplaceEmailString(inputString);
        }
    }
}
