/*
 * Builds a new dictation file name from the fields of a DictationInfo and a rename setting. Entry
 * i of the element array enables RenameFormat value i when it is non-zero and gives that element's
 * position. Entries are sorted by that value, and each enabled field becomes text joined with the
 * chosen separator. Characters not allowed in file names are then turned into "#", the result is
 * cut to 200 characters and the original extension is appended. Empty or unset fields render as
 * "#". Dates follow the current culture's short date and long time order, with separators removed.
 */
namespace Minoza.Audio.Command.DownloadDictation
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Holds no instance state, so one instance can build any number of names.
    /// </summary>
    public class RenameDictationFile
    {
        /// <summary>
        /// 最大文字数
        /// </summary>
        private const int MaxFileNameLength = 200;

        /// <summary>
        /// 表示項目に出力する文字列(優先度状態)
        /// </summary>
        private const string PriorityStatusHigh = "High";
        /// <summary>
        /// Text for PriorityStatus.Normal. Statuses other than High and Normal render as
        /// DummyString.
        /// </summary>
        private const string PriorityStatusNormal = "Normal";

        /// <summary>
        /// 表示項目に出力する文字列(無効な場合)
        /// </summary>
        private const string DummyString = "#";

        /// <summary>
        /// リネーム時ファイル名要素
        /// </summary>
        private enum RenameFormat
        {
            /// <summary>
            /// Declaration order matters: each member's value is the index of the element array
            /// entry that controls it. For example, element[3] controls JobNumber.
            /// </summary>
            FileName,
            AuthorID,
            WorktypeID,
            JobNumber,
            Priority,
            PriorityLevel,
            CreatedDate,
            CompletedDate,
            DownloadedDate,
            OptionItem1,
            OptionItem2,
            OptionItem3,
            OptionItem4,
            OptionItem5,
            OptionItem6,
            OptionItem7,
            OptionItem8,
            OptionItem9,
            OptionItem10,
            /// <summary>
            /// Count of real elements (19). Entries of the element array past this index are
            /// ignored.
            /// </summary>
            RenameFormatNum
        };

        /// <summary>
        /// リネーム時ファイル名要素
        /// </summary>
        private struct RenameFormatInfo
        {
            /// <summary>
            /// ファイル名要素
            /// </summary>
            public RenameFormat Format;

            /// <summary>
            /// 優先度
            /// 
            /// </summary>
            public int Priority;

            /// <summary>
            /// この要素が有効かどうか
            /// </summary>
            public bool Enables;
        }

        /// <summary>
        /// リネーム時セパレータ
        /// </summary>
        private enum RenameSeparator
        {
            /// <summary>
            /// Values 0 to 4 are the separator values IsValid accepts, and GetSeparatorString maps
            /// each one to its character.
            /// </summary>
            None,
            Space,
            Hyphen,
            Period,
            Underscore
        };

        /// <summary>
        /// リネームしたファイル名の取得
        /// </summary>
        /// <param name="dictation">ディクテーション情報</param>
        /// <param name="elementArray">記録した情報「リネーム情報」
        /// (各要素有効無効と優先順位情報)</param>
        /// <param name="separator">区切り文字情報</param>
        /// <returns></returns>
        public string GetRenamedDictationFile(
            DictationInfo dictation, int[] elementArray, int separator)
        {
            // 情報を優先順位がついたリストに詰替え
            List<RenameFormatInfo> formatList = this.GetFormatList(elementArray);
            // An out-of-range separator yields an empty string, the same as None.
            string separatorString = this.GetSeparatorString(separator);

            // 優先順位に基づいて、有効な項目について文字列を作り出す
            formatList.Sort((RenameFormatInfo x, RenameFormatInfo y) =>
            {
                // Sorts ascending, so priority 1 comes before 2. Disabled entries (priority 0) are
                // sorted too but skipped below. Negative values count as enabled and come before
                // all positive ones. List.Sort does not keep the original order of equal
                // priorities.
                return x.Priority.CompareTo(y.Priority);
            });
            // Example: element {2, 1, 0, 3} with separator 2, authorID "AB", originalFileName
            // "rec.dss" and jobNumber "0012" sorts to AuthorID, FileName, JobNumber. That builds
            // "AB-rec-0012", returned as "AB-rec-0012.dss".
            string fileName = string.Empty;
            foreach (RenameFormatInfo info in formatList)
            {
                if (info.Enables)
                {
                    // The separator goes only between enabled elements, never before the first
                    // one.
                    if (fileName.Length > 0)
                    {
                        fileName += separatorString;
                    }
                    fileName += this.GetElementString(dictation, info.Format);
                }
            }
            // With no enabled element, the caller gets an empty string instead of a bare
            // extension.
            if (fileName.Length == 0)
            {
                return string.Empty;
            }

            // ファイル名成型
            char[] invalidChars = Path.GetInvalidFileNameChars();
            // Any character not allowed in a file name, such as a slash inside an ID or option
            // item, becomes "#".
            foreach (char invalidChar in invalidChars)
            {
                fileName = fileName.Replace(invalidChar.ToString(), DummyString);
            }
            if (fileName.Length > MaxFileNameLength)
            {
                // The cut happens before the extension is added, so the final name can exceed 200
                // characters by the extension's length.
                fileName = fileName.Substring(0, MaxFileNameLength);
            }
            // GetExtension keeps the leading dot. A source name without an extension adds nothing.
            fileName += Path.GetExtension(dictation.originalFileName);
            return fileName;
        }

        /// <summary>
        /// リネーム情報を、フォーマット情報を含んだリストに詰め替える
        /// </summary>
        /// <param name="elementArray">リネーム情報</param>
        /// <returns>フォーマット情報を含んだリスト</returns>
        private List<RenameFormatInfo> GetFormatList(int[] elementArray)
        {
            List<RenameFormatInfo> formatList = new List<RenameFormatInfo>();
            int formatIndex = 0;
            // The position in the array, not the value, selects the element. The n-th entry
            // controls RenameFormat n, and its value is both the priority and the on/off switch.
            foreach (int n in elementArray)
            {
                // An array shorter than RenameFormatNum leaves the remaining elements out of the
                // list, which disables them.
                if (formatIndex < (int)RenameFormat.RenameFormatNum)
                {
                    RenameFormatInfo info = new RenameFormatInfo();
                    info.Format = (RenameFormat)(formatIndex++);
                    info.Priority = n;
                    // Zero disables an element; any other value, negative included, enables it.
                    info.Enables = (n == 0) ? false : true;
                    formatList.Add(info);
                }
            }
            return formatList;
        }

        /// <summary>
        /// リネーム用文字列を返す
        /// </summary>
        /// <param name="dictation">ディクテーション情報</param>
        /// <param name="format">文字列種別</param>
        /// <returns>文字列</returns>
        private string GetElementString(DictationInfo dictation, RenameFormat format)
        {
            string outputText = string.Empty;

            switch (format)
            {
                case RenameFormat.FileName:
                    // An empty original name becomes "#" first and stays "#". A name that is only
                    // an extension, such as ".dss", yields an empty element.
                    outputText = this.CheckString(dictation.originalFileName);
                    outputText = System.IO.Path.GetFileNameWithoutExtension(outputText);
                    break;
                case RenameFormat.AuthorID:
                    outputText = this.CheckString(dictation.authorID);
                    break;
                case RenameFormat.WorktypeID:
                    outputText = this.CheckString(dictation.worktypeID);
                    break;
                case RenameFormat.JobNumber:
                    outputText = this.CheckString(dictation.jobNumber);
                    break;
                case RenameFormat.Priority:
                    // Only High and Normal get words; any other status gives "#".
                    if (dictation.priorityStatus == PriorityStatus.High)
                    {
                        outputText = PriorityStatusHigh;
                    }
                    else if (dictation.priorityStatus == PriorityStatus.Normal)
                    {
                        outputText = PriorityStatusNormal;
                    }
                    else
                    {
                        outputText = DummyString;
                    }
                    break;
                case RenameFormat.PriorityLevel:
                    // 0 means unset and renders as "#". Any other value prints as its decimal
                    // digits, so 5 becomes "5".
                    if (dictation.priorityLevel > 0)
                    {
                        outputText = dictation.priorityLevel.ToString();
                    }
                    else
                    {
                        outputText = DummyString;
                    }
                    break;
                case RenameFormat.CreatedDate:
                    // A DateTime left at its default renders as "#". createdDate and completedDate
                    // have no initializer in DictationInfo, so unfilled ones show "#".
                    outputText = this.GetDictationDateTime(dictation.createdDate);
                    break;
                case RenameFormat.CompletedDate:
                    outputText = this.GetDictationDateTime(dictation.completedDate);
                    break;
                case RenameFormat.DownloadedDate:
                    outputText = this.GetDictationDateTime(dictation.downloadedDate);
                    break;
                case RenameFormat.OptionItem1:
                case RenameFormat.OptionItem2:
                case RenameFormat.OptionItem3:
                case RenameFormat.OptionItem4:
                case RenameFormat.OptionItem5:
                case RenameFormat.OptionItem6:
                case RenameFormat.OptionItem7:
                case RenameFormat.OptionItem8:
                case RenameFormat.OptionItem9:
                case RenameFormat.OptionItem10:
                    // Maps OptionItem1 to OptionItem10 onto array indexes 0 to 9, so OptionItem3
                    // gives 2. optionItems must hold at least ten entries, as DictationInfo's
                    // initializer provides.
                    int itemIndex = (int)format - (int)RenameFormat.OptionItem1;
                    outputText = this.GetElementOptionItemString(dictation.optionItems[itemIndex]);
                    break;
            }
            return outputText;
        }

        /// <summary>
        /// リネームなどのセパレータを返す
        /// </summary>
        /// <param name="separator">セパレータを表す列挙型</param>
        /// <returns>セパレータ文字列</returns>
        private string GetSeparatorString(int separator)
        {
            string outputText = string.Empty;
            // An int outside 0 to 4 matches no case and returns the empty string.
            switch ((RenameSeparator)separator)
            {
                case RenameSeparator.None:
                    outputText = string.Empty;
                    break;
                case RenameSeparator.Space:
                    outputText = " ";
                    break;
                case RenameSeparator.Hyphen:
                    outputText = "-";
                    break;
                case RenameSeparator.Period:
                    outputText = ".";
                    break;
                case RenameSeparator.Underscore:
                    outputText = "_";
                    break;
            }
            return outputText;
        }

        /// <summary>
        /// リネームなどに用いる日付文字列を、
        /// 日付部分が無効な文字列に変化しないようなフォーマットで返す
        /// </summary>
        /// <param name="inputDatatime">日時文字列</param>
        /// <returns>日付部分が無効な文字列に変化しないようなフォーマットの文字列</returns>
        private string ReplaceDatetimeInvalidChars(string inputDatatime)
        {
            // Removes slashes, spaces and colons, so "12:30:45" becomes "123045".
            var invalidCharList = new[] { '/', ' ', ':' };

            return invalidCharList.Aggregate(inputDatatime, (s, c) => s.Replace(c.ToString(), ""));
        }

        /// <summary>
        /// リネーム情報用アイテム情報文字列取得
        /// </summary>
        /// <param name="item">アイテム情報</param>
        /// <returns>リネーム情報用アイテム情報文字列</returns>
        private string GetElementOptionItemString(OptionItem item)
        {
            string itemString = string.Empty;
            // Name and Id are joined with no separator, so Name "Dept" and Id "42" give "Dept42".
            // When only one of them is non-empty, only that one is used.
            if ((item.Name != null) && (item.Name.Length > 0))
            {
                itemString += item.Name;
            }
            if ((item.Id != null) && (item.Id.Length > 0))
            {
                itemString += item.Id;
            }
            // When both are null or empty, the result is "#", so an enabled option element always
            // contributes text.
            if (itemString.Length == 0)
            {
                return DummyString;
            }
            else
            {
                return itemString;
            }
        }

        /// <summary>
        /// 情報列のチェック。問題のある文字列の場合「#」に書き換える
        /// </summary>
        /// <param name="checkString">チェック対象文字列</param>
        /// <returns>書き換え後文字列</returns>
        private string CheckString(string checkString)
        {
            // Null and empty both become "#", so an enabled ID element always contributes at least
            // one character.
            if (checkString != null && checkString.Length > 0)
            {
                return checkString;
            }
            return DummyString;
        }

        /// <summary>
        /// リネームなどに用いる日付文字列取得
        /// 日付部分が無効な文字列に変化しないようなフォーマットで返す
        /// 日付が無効な場合は「#」
        /// </summary>
        /// <param name="datTime">日時</param>
        /// <returns>日付部分が無効な文字列に変化しないようなフォーマットの文字列</returns>
        private string GetDictationDateTime(DateTime datTime)
        {
            // default(DateTime) marks a date that was never set.
            if (datTime == default(DateTime))
            {
                return DummyString;
            }
            return GetDateTimeText(datTime);
        }

        /// <summary>
        /// ディレクトリ名に使用できない文字を削除し、
        /// ディレクトリ名に使用できない文字が現れなくなった文字列を返す
        /// </summary>
        /// <param name="dt">時刻情報</param>
        public static string GetDateTimeText(DateTime dt)
        {
            // システムのロケール情報を取得
            System.Globalization.DateTimeFormatInfo dtfi
                = System.Globalization.DateTimeFormatInfo.CurrentInfo;

            // 日付の短い形式
            string shortDatePattern = dtfi.ShortDatePattern;
            // 月を01～12表示にする
            shortDatePattern = RenameDictationFile.ConvertDigitOneToTwo(shortDatePattern, 'M');
            // 日を01～31表示にする
            shortDatePattern = RenameDictationFile.ConvertDigitOneToTwo(shortDatePattern, 'd');

            // 長い形式の時刻の表示パターン
            string longTimePattern = dtfi.LongTimePattern;
            // 時を00～23表示にする
            longTimePattern = RenameDictationFile.ConvertDigitOneToTwo(longTimePattern, 'H');
            // 時を01～12表示にする
            longTimePattern = RenameDictationFile.ConvertDigitOneToTwo(longTimePattern, 'h');
            // 分を00～59表示にする
            longTimePattern = RenameDictationFile.ConvertDigitOneToTwo(longTimePattern, 'm');
            // 秒を00～59表示にする
            longTimePattern = RenameDictationFile.ConvertDigitOneToTwo(longTimePattern, 's');

            // 日付を文字列に変換
            string dispDT = dt.ToString(shortDatePattern + longTimePattern);

            // 日付の入力デリミタ文字を削除
            dispDT = dispDT.Replace("/", "");
            // ファイル名に使用できない文字表現を削除
            dispDT = dispDT.Replace("-", "");
            // "/" in a format pattern prints the culture's own date separator, so '-' and '.' are
            // removed as well to cover cultures that use them. For example, "dd.MM.yyyy" output
            // loses its dots.
            dispDT = dispDT.Replace(".", "");
            // 時刻の入力デリミタ文字を削除
            dispDT = dispDT.Replace(":", "");
            // スペースを削除
            dispDT = dispDT.Replace(" ", "");

            // ファイル名に使用できない文字と
            // ファイルパスに使用できない文字を削除しておく
            foreach (char inputDelimiter in Path.GetInvalidFileNameChars())
            {
                // Anything still invalid is dropped, not replaced by "#" as in
                // GetRenamedDictationFile.
                dispDT = dispDT.Replace(inputDelimiter.ToString(), string.Empty);
            }
            foreach (char inputDelimiter in Path.GetInvalidPathChars())
            {
                dispDT = dispDT.Replace(inputDelimiter.ToString(), string.Empty);
            }

            // With en-US patterns "M/d/yyyy" and "h:mm:ss tt", the format becomes
            // "MM/dd/yyyyhh:mm:ss tt". A time of 2:05:07 PM then contributes "020507PM" directly
            // after the year digits.
            return dispDT;
        }

        /// <summary>
        /// 1桁表示の書式文字を2桁表示の書式文字に変換する
        /// </summary>
        /// <param name="text">変換対象文字列</param>
        /// <param name="letter">置換対象文字( 'M','d','H','h','m','s' )</param>
        /// <returns>変換後の文字列</returns>
        private static string ConvertDigitOneToTwo(string text, char letter)
        {
            // Works on a copy that grows as letters are inserted, so every index refers to the
            // current text.
            string replaceText = text;
            // True while inside a single-quoted literal, where letters are plain text and must not
            // be doubled.
            bool dateFormatFlag = false;
            for (int index = 0; index < replaceText.Length; index++)
            {
                // Matching is case-sensitive, so 'M' for month and 'm' for minute are handled by
                // separate calls.
                char letterChecker = replaceText.ToCharArray(index, 1)[0];
                if (letterChecker.Equals('\''))
                {
                    //リテラル文字列の開始・終了
                    if (dateFormatFlag)
                    {
                        dateFormatFlag = false;
                    }
                    else
                    {
                        dateFormatFlag = true;
                    }
                }
                else if (!dateFormatFlag && letterChecker.Equals(letter))
                {
                    //置換対象文字が2文字連続では表示されないことを確認する
                    index += 1;
                    // A lone letter at the very end is doubled in place: letter 'm' turns "H:m"
                    // into "H:mm".
                    if (index >= replaceText.Length)
                    {
                        //文字列終端
                        replaceText = replaceText.Insert(index - 1, letter.ToString());
                        break;
                    }
                    else
                    {
                        char nextLetter = replaceText.ToCharArray(index, 1)[0];
                        // Example: letter 'M' in "d/M/yyyy" finds '/' next and inserts a second M,
                        // giving "d/MM/yyyy". Runs such as "MM" or "MMMM" are left as they are.
                        if (!letter.Equals(nextLetter))
                        {
                            //1文字だけであることが確認できたので置き換える
                            replaceText = replaceText.Insert(index, letter.ToString());
                        }
                        // Skips the rest of the run so a longer run such as "MMMM" is not visited
                        // again. The loop backs up one place because the outer for adds one.
                        index += 1;
                        for (; index < replaceText.Length; index++)
                        {
                            char afterLetter = replaceText.ToCharArray(index, 1)[0];
                            if (!letter.Equals(afterLetter))
                            {
                                index -= 1;
                                break;
                            }
                        }
                    }
                }
            }
            return replaceText;
        }
    }
}
