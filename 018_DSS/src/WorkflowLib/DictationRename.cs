/*
 * Builds a new file name for a dictation from a configured, ordered list of fields. The
 * constructor sorts the enabled format entries by uiOrder into renameTypeList once. GetFileName
 * then turns each listed type into one text part, joins the parts with the configured separator,
 * replaces characters not allowed in file names with "#", cuts the result to 200 characters and
 * re-appends the original extension. Fields without a value become "#", so each recognised type
 * keeps its place in the name. Dates come from GetDateTimeText, which uses the current culture's
 * patterns widened to two-digit fields and stripped of separators.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DSS.GUIResourceLib;
using OptionManagement;
using Dictation = DSS.DictationLib.DictationReference;

namespace DSS.WorkflowLib
{
    /// <summary>
    /// renameTypeList is filled only by the constructor and read by every GetFileName call;
    /// renameFormat and renameSeparator keep the values passed in.
    /// </summary>
    public sealed class DictationRename
    {
        /// <summary>
        /// 値が無い項目の代替文字
        /// </summary>
        private const string DummyFileNamePart = "#";

        /// <summary>
        /// 置換後のファイル名最大文字数
        /// </summary>
        private const int MaxFileNameLength = 200;

        /// <summary>
        /// データリスト
        /// </summary>
        private ArrayList renameFormat = new ArrayList();

        /// <summary>
        /// 出力する情報リスト
        /// </summary>
        private List<uint> renameTypeList = new List<uint>();

        /// <summary>
        /// 区切り文字
        /// </summary>
        private RenameFormatSeparator renameSeparator;

        /// <summary>
        /// format holds CfgWfRenameFormat entries, each cast on read; separator is cast to
        /// RenameFormatSeparator without a range check, and GetSeparator maps unknown values to an
        /// empty string.
        /// </summary>
        public DictationRename(ArrayList format, uint separator)
        {
            this.renameFormat = format;
            this.renameSeparator = (RenameFormatSeparator)separator;

            // With a null format renameTypeList stays empty, so GetFileName returns the
            // dictation's original file name.
            if (renameFormat == null)
            {
                return;
            }

            // order is the last uiOrder taken; because candidates must be strictly greater, an
            // entry whose uiOrder is 0 is never chosen.
            uint order = 0;

            // Each pass is one step of a selection sort that finds the enabled entry with the
            // smallest uiOrder above order. Example: enabled entries with orders 3, 1 and 2 are
            // taken as 1, 2, 3 over three passes, and their uiType values are added in that order.
            // Of entries sharing one uiOrder only the first in the list is taken, since the next
            // pass needs a larger value.
            for (int javaCounter = 0; javaCounter < renameFormat.Count; javaCounter++)
            {
                CfgWfRenameFormat buf = new CfgWfRenameFormat();
                // UInt32.MaxValue marks that nothing has been found yet; an entry with that
                // uiOrder can never win the strict comparison below.
                buf.uiOrder = UInt32.MaxValue;

                for (int i = 0; i < renameFormat.Count; i++)
                {
                    CfgWfRenameFormat val = (CfgWfRenameFormat)renameFormat[i];

                    // Disabled entries, with uiEnable 0, are ignored whatever their order.
                    if (val.uiEnable != 0 && val.uiOrder > order && val.uiOrder < buf.uiOrder)
                    {
                        buf = val;
                    }
                }

                // No enabled entry is left above order, so the list is complete; otherwise the
                // loop ends after Count passes.
                if (buf.uiOrder == UInt32.MaxValue)
                {
                    break;
                }

                this.renameTypeList.Add(buf.uiType);

                order = buf.uiOrder;
            }
        }

        /// <summary>
        /// 置換後のファイル名を取得する。
        /// </summary>
        /// <param name="dictation">変更対象のデータ。</param>
        /// <returns>変更したファイル名</returns>
        public string GetFileName(Dictation dictation)
        {
            // A null dictation yields an empty string, whereas an empty type list yields the
            // original name further down.
            if (dictation == null)
            {
                return string.Empty;
            }

            var nameParts = new List<string>();

            // Each recognised type adds exactly one part, so the parts keep the configured order.
            foreach (uint number in this.renameTypeList)
            {
                string name;

                switch ((RenameFormatType)number)
                {
                    case RenameFormatType.REN_TYPE_FILENAME:
                        name = this.GetDictationFileNameWithoutExtension(dictation);
                        nameParts.Add(name);
                        break;
                    case RenameFormatType.REN_TYPE_RECODER_ID:
                        name = this.GetDictationAuthorID(dictation);
                        nameParts.Add(name);
                        break;
                    case RenameFormatType.REN_TYPE_WORKTYPE_ID:
                        name = this.GetDictationWorkTypeID(dictation);
                        nameParts.Add(name);
                        break;
                    case RenameFormatType.REN_TYPE_JOB_NUMBER:
                        name = this.GetDictationJobNumber(dictation);
                        nameParts.Add(name);
                        break;
                    case RenameFormatType.REN_TYPE_PRIORITY_STATUS:
                        name = this.GetDictationPriorityStatus(dictation);
                        nameParts.Add(name);
                        break;
                    case RenameFormatType.REN_TYPE_PRIORITY_LEVEL:
                        name = this.GetDictationPriorityLevel(dictation);
                        nameParts.Add(name);
                        break;
                    case RenameFormatType.REN_TYPE_CREATED_DATE:
                        name = this.GetDictationCreatedDate(dictation);
                        nameParts.Add(name);
                        break;
                    case RenameFormatType.REN_TYPE_COMPLETED_DATE:
                        name = this.GetDictationCompletedDate(dictation);
                        nameParts.Add(name);
                        break;
                    case RenameFormatType.REN_TYPE_OPT1:
                    case RenameFormatType.REN_TYPE_OPT2:
                    case RenameFormatType.REN_TYPE_OPT3:
                    case RenameFormatType.REN_TYPE_OPT4:
                    case RenameFormatType.REN_TYPE_OPT5:
                    case RenameFormatType.REN_TYPE_OPT6:
                    case RenameFormatType.REN_TYPE_OPT7:
                    case RenameFormatType.REN_TYPE_OPT8:
                    case RenameFormatType.REN_TYPE_OPT9:
                    case RenameFormatType.REN_TYPE_OPT10:
                        // The ten option types share one helper, which works out the item index
                        // from the type itself.
                        name = this.GetDictationOptionItem(dictation, (RenameFormatType)number);
                        nameParts.Add(name);
                        break;
                    case RenameFormatType.REN_TYPE_NOTES:
                        name = this.GetDictationNotes(dictation);
                        nameParts.Add(name);
                        break;
                    case RenameFormatType.REN_TYPE_DOWNLOAD_DATE:
                    // Both download-date types produce the same text from DownloadDate.
                    case RenameFormatType.REN_TYPE_DOWNLOAD_DATE_OLALL:
                        name = this.GetDictationDownloadDate(dictation);
                        nameParts.Add(name);
                        break;
                    case RenameFormatType.REN_TYPE_RECEIVE_DATE:
                        name = this.GetDictationReceiveDate(dictation);
                        nameParts.Add(name);
                        break;
                    // Type values not listed add no part and therefore no separator.
                    default:
                        MethodBase.GetCurrentMethod();
                        break;
                }
            }

            // Reached when the constructor found no enabled entries or every listed type was
            // unrecognised; the name is returned with its extension and without character
            // replacement or truncation.
            if (nameParts.Count == 0)
            {
                // 保管する情報が全く出力設定されていない時は、元のファイル名にする
                return dictation.FileName;
            }

            // Example: types FILENAME then RECODER_ID with the underbar separator, file
            // "rec01.dss" and author ID "AB" give "rec01_AB", and the final name is
            // "rec01_AB.dss". An unknown separator joins the parts directly.
            string dictationFileNameWithoutExtension = string.Join(this.GetSeparator(this.renameSeparator), nameParts.ToArray());

            // 禁則文字を#に置換する
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            // The replacement also reaches text taken from the dictation, so notes "a/b" become
            // "a#b"; the space, minus, period and underbar separators are not in this set and
            // survive.
            foreach (char invalidChar in invalidFileNameChars)
            {
                dictationFileNameWithoutExtension = dictationFileNameWithoutExtension.Replace(invalidChar.ToString(), DummyFileNamePart);
            }

            // 先頭200文字のみ使用する.
            if (dictationFileNameWithoutExtension.Length > MaxFileNameLength)
            {
                // Only the joined parts are cut; the extension is appended afterwards, so the
                // result can be longer than 200 characters.
                dictationFileNameWithoutExtension = dictationFileNameWithoutExtension.Substring(0, MaxFileNameLength);
            }

            // 元の拡張子に付け直す
            dictationFileNameWithoutExtension += Path.GetExtension(dictation.FileName);

            return dictationFileNameWithoutExtension;
        }

		/// <summary>
		/// 日付テキストを取得する。
		/// </summary>
		/// <param name="datTime">調査対象</param>
		/// <returns>調査結果</returns>
		private string GetDictationDateTime(DateTime datTime)
        {
            // default(DateTime), the minimum value, stands for an unset date and becomes "#".
            if (datTime == default(DateTime))
            {
                return DummyFileNamePart;
            }

            return GetDateTimeText(datTime);
        }

        /// <summary>
        /// 文字列項目のテキストを取得する。
        /// </summary>
        /// <param name="text">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return DummyFileNamePart;
            }

            return text;
        }

        /// <summary>
        /// 数値項目のテキストを取得する。
        /// </summary>
        /// <param name="number">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationNumber(int number)
        {
            // Zero and negative numbers count as unset, so a job number of 0 appears as "#".
            if (number <= 0)
            {
                return DummyFileNamePart;
            }

            return number.ToString();
        }

        /// <summary>
        /// 拡張子を除いたファイル名を取得する。
        /// </summary>
        /// <param name="dictation">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationFileNameWithoutExtension(Dictation dictation)
        {
            // Without this guard an empty FileName would produce an empty part.
            if (string.IsNullOrEmpty(dictation.FileName))
            {
                return DummyFileNamePart;
            }

            return Path.GetFileNameWithoutExtension(dictation.FileName);
        }

        /// <summary>
        /// Author IDのテキストを取得する。
        /// </summary>
        /// <param name="dictation">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationAuthorID(Dictation dictation)
        {
            return this.GetDictationString(dictation.AuthorID);
        }

        /// <summary>
        /// Worktype IDのテキストを取得する。
        /// </summary>
        /// <param name="dictation">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationWorkTypeID(Dictation dictation)
        {
            return this.GetDictationString(dictation.WorkTypeID);
        }

        /// <summary>
        /// ジョブ番号のテキストを取得する。
        /// </summary>
        /// <param name="dictation">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationJobNumber(Dictation dictation)
        {
            return this.GetDictationNumber(dictation.JobNumber);
        }

        /// <summary>
        /// 優先状態のテキストを取得する。
        /// </summary>
        /// <param name="dictation">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationPriorityStatus(Dictation dictation)
        {
            // Only the urgent status gets the first glossary text; every other status gets the
            // second, so this part is never "#".
            if (dictation.PriorityStatus == DssFormat.DssPriorityStatus.DSS_PRIORITY_URGENT)
            {
                return Glossary.GetString(1153); //緊急
            }

            return Glossary.GetString(1108); //通常
        }

        /// <summary>
        /// 優先度のテキストを取得する。
        /// </summary>
        /// <param name="dictation">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationPriorityLevel(Dictation dictation)
        {
            return this.GetDictationNumber(dictation.PriorityLevel);
        }

        /// <summary>
        /// 作成日時のテキストを取得する。
        /// </summary>
        /// <param name="dictation">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationCreatedDate(Dictation dictation)
        {
            return this.GetDictationDateTime(dictation.CreatedDate);
        }

        /// <summary>
        /// 完了日時のテキストを取得する。
        /// </summary>
        /// <param name="dictation">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationCompletedDate(Dictation dictation)
        {
            return this.GetDictationDateTime(dictation.CompletedDate);
        }

        /// <summary>
        /// オプション項目のテキストを取得する。
        /// </summary>
        /// <param name="dictation">調査対象</param>
        /// <param name="type">調査対象データの種類</param>
        /// <returns>調査結果</returns>
        private string GetDictationOptionItem(Dictation dictation, RenameFormatType type)
        {
            if (dictation.OptionItemData == null)
            {
                return DummyFileNamePart;
            }

            // The offset from REN_TYPE_OPT1 selects the item, so REN_TYPE_OPT1 reads the first
            // element of OptionItemData.
            int index = (int)type - (int)RenameFormatType.REN_TYPE_OPT1;
            DssFormat.DssOptionItem[] optionItems = dictation.OptionItemData.ToArray();
            string optionText = string.Empty;

            // A type whose index lies past the end of the item list falls through to "#".
            if (index < optionItems.Length)
            {
                // Name and Id are joined with no separator: Name "Dept" and Id "12" give "Dept12";
                // if both are empty the part is "#".
                if (optionItems[index].Name != null && optionItems[index].Name.Length > 0)
                {
                    optionText += optionItems[index].Name;
                }

                if (optionItems[index].Id != null && optionItems[index].Id.Length > 0)
                {
                    optionText += optionItems[index].Id;
                }
            }

            if (optionText.Length > 0)
            {
                return optionText;
            }

            return DummyFileNamePart;
        }

        /// <summary>
        /// ノートのテキストを取得する。
        /// </summary>
        /// <param name="dictation">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationNotes(Dictation dictation)
        {
            return this.GetDictationString(dictation.Notes);
        }

        /// <summary>
        /// ダウンロード日時のテキストを取得する。
        /// </summary>
        /// <param name="dictation">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationDownloadDate(Dictation dictation)
        {
            return this.GetDictationDateTime(dictation.DownloadDate);
        }

        /// <summary>
        /// 受信日時のテキストを取得する。
        /// </summary>
        /// <param name="dictation">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetDictationReceiveDate(Dictation dictation)
        {
            // Without ReceiveInfo there is no delivery date to format, so the part is "#".
            if (dictation.ReceiveInfo == null)
            {
                return DummyFileNamePart;
            }

            return this.GetDictationDateTime(dictation.ReceiveInfo.DelivDate);
        }

        /// <summary>
        /// 区切り文字を取得する。
        /// </summary>
        /// <param name="separator">調査対象</param>
        /// <returns>調査結果</returns>
        private string GetSeparator(RenameFormatSeparator separator)
        {
            // Any value outside the four listed ones returns an empty string, so the parts are
            // concatenated directly.
            switch (separator)
            {
                case RenameFormatSeparator.REN_SPARATOR_SPACE:
                    return " ";
                case RenameFormatSeparator.REN_SPARATOR_MINUS:
                    return "-";
                case RenameFormatSeparator.REN_SPARATOR_PERIOD:
                    return ".";
                case RenameFormatSeparator.REN_SPARATOR_UNDERBAR:
                    return "_";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 日付テキストを取得する。
        /// </summary>
        /// <param name="dt">"/"や"-"が使われないフォーマット、フォルダ名に使用可能な文字に変更したフォーマット。</param>
        /// <returns>日付テキスト</returns>
        public static string GetDateTimeText(DateTime dt)
        {
            // The current culture's patterns drive the output, so the same date gives different
            // text under different cultures; for en-US, "M/d/yyyy" becomes "MM/dd/yyyy" and
            // "h:mm:ss tt" becomes "hh:mm:ss tt".
            DateTimeFormatInfo dfi = System.Globalization.DateTimeFormatInfo.CurrentInfo;
            string dateFormat = dfi.ShortDatePattern;
            //月または日が ’M’ や ’d’ のような１文字の数字で定義されている場合は、
            //’MM’　や ’dd’ と２文字に置き換える。
            dateFormat = ConvertDigitOneToTwo(dateFormat, 'M');
            // A run of two or more letters, such as "dd" or "dddd", is left unchanged; only a lone
            // letter is doubled.
            dateFormat = ConvertDigitOneToTwo(dateFormat, 'd');

            //時または分が ’H’ や ’m’ のような１文字の数字で定義されている場合は、
            //’HH’　や ’mm’ と２文字に置き換える。
            string timeFormat = dfi.LongTimePattern;
            timeFormat = ConvertDigitOneToTwo(timeFormat, 'H');
            // Both the 24-hour "H" and the 12-hour "h" are widened, since a culture's pattern may
            // use either.
            timeFormat = ConvertDigitOneToTwo(timeFormat, 'h');
            timeFormat = ConvertDigitOneToTwo(timeFormat, 'm');
            timeFormat = ConvertDigitOneToTwo(timeFormat, 's');

            // Date and time are concatenated with nothing between them before the separators are
            // removed.
            string dateTimeText = dt.ToString(dateFormat + timeFormat);

            // 日付等に「/」が含まれる場合が存在するので、これらを空白に変換する
            dateTimeText = dateTimeText.Replace("/", string.Empty);
            dateTimeText = dateTimeText.Replace("-", string.Empty);
            dateTimeText = dateTimeText.Replace(".", string.Empty);
            dateTimeText = dateTimeText.Replace(":", string.Empty);
            // After this step a pattern such as "MM/dd/yyyyHH:mm:ss" yields fourteen digits in
            // month, day, year, hour, minute, second order; text from other pattern parts, such as
            // an AM/PM designator, stays in.
            dateTimeText = dateTimeText.Replace(" ", string.Empty);

            // ファイル名として扱うため、ファイル名の禁則文字を空白に変換する
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            // Any remaining invalid character is deleted here rather than turned into "#", so the
            // date text carries no placeholder.
            foreach (char invalidChar in invalidFileNameChars)
            {
                dateTimeText = dateTimeText.Replace(invalidChar.ToString(), string.Empty);
            }

            char[] invalidFolderNameChars = Path.GetInvalidPathChars();
            foreach (char invalidChar in invalidFolderNameChars)
            {
                dateTimeText = dateTimeText.Replace(invalidChar.ToString(), string.Empty);
            }

            return dateTimeText;
        }

        /// <summary>
        /// 表示形式の変換処理。
        /// </summary>
        /// <param name="text">対象とする文字列。</param>
        /// <param name="letter">調査対象文字。</param>
        /// <returns>変換後の文字</returns>
        private static string ConvertDigitOneToTwo(string text, char letter)
        {
            // Scans the pattern once, inserting a second copy of letter wherever it stands alone
            // outside single-quoted literals.
            string result = text;
            bool isQuote = false;
            int index = 0;
            char[] charArray;

            for (; index < result.Length; index++)
            {
                // charをstringの配列で表現する
                charArray = result.ToCharArray(index, 1);
                // A single quote toggles literal mode, so letters inside quotes are never widened.
                if (charArray[0].Equals('\''))
                {
                    if (isQuote)
                    {
                        isQuote = false;
                    }
                    else
                    {
                        isQuote = true;
                    }
                }
                else if (!isQuote && charArray[0].Equals(letter))
                {
                    // Looks at the character after the letter to see whether it already forms a
                    // run.
                    index++;
                    if (index >= result.Length)
                    {
                        // The pattern ends with the letter: "h:mm:s" with "s" becomes "h:mm:ss".
                        result = result.Insert(index - 1, letter.ToString());
                        break;
                    }

                    charArray = result.ToCharArray(index, 1);

                    // A lone letter gets its twin inserted right after it: "M/d/yyyy" with "M"
                    // becomes "MM/d/yyyy".
                    if (!letter.Equals(charArray[0]))
                    {
                        result = result.Insert(index, letter.ToString());
                    }

                    index++;
                    // Skips the rest of the run, including any inserted copy, so it is not widened
                    // again.
                    for (; index < result.Length; index++)
                    {
                        charArray = result.ToCharArray(index, 1);
                        if (!letter.Equals(charArray[0]))
                        {
                            // Steps back onto the run's last letter so the outer loop's increment
                            // lands on the next character.
                            index--;
                            break;
                        }
                    }
                }
            }

            return result;
        }
    }
}
