/*
 * Builds a dictation file name from a short author prefix, a four-digit sequence number and a
 * configurable list of format items. Each public builder first forms the prefix, then reads a
 * format configuration from the option manager; without one it returns the prefix alone. With one,
 * every enabled item becomes a text piece: the FileID item takes the prefix, and the others are
 * resolved by GetOtherTypeSring, which prefers values from the dictation and otherwise falls back
 * to option-manager defaults. Pieces are ordered by each item's order value, joined with the
 * configured separator, and any character not allowed in a file name becomes "#". GetFileName
 * reads the direct-recording settings and GetFileNameForDNS the real-time settings; their
 * remaining steps match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;

using OptionManagement;
using DSS.DssFormat;
using DSS.UtilityLib;
using DSS.DictationLib;
using DSS.GUIResourceLib;
#pragma warning disable 1591

namespace DSS.WorkflowLib
{
	/// <summary>
    /// ファイル名生成クラス
	/// </summary>
    public class ComposeFileName
	{
		#region メンバー変数
        /// <summary>
        /// Separators chosen by GetSeparator from the configured codes 0 to 4; any other code maps
        /// to no separator rather than failing.
        /// </summary>
        private const string cSEPARATOR_NONE = "";
        private const string cSEPARATOR_SPACE = " ";
        private const string cSEPARATOR_HYPHEN = "-";
        private const string cSEPARATOR_PERIOD = ".";
        private const string cSEPARATOR_UNDERSCORE = "_";
        private OptionManager optionManager = null;	// オプション管理クラス
        /// <summary>
        /// Text used for any format item that resolves to null or empty, so its slot still appears
        /// between separators; the final replacement of invalid file-name characters writes the
        /// same "#".
        /// </summary>
        private string dummy = "#";
        #endregion

        #region パブリック関数・変数
        /// <summary>
        /// The option manager may be null; the file-name builders then return only the author and
        /// sequence prefix, though the priority lookup without a dictation still calls it directly.
        /// </summary>
        public ComposeFileName(OptionManager option)
		{
			optionManager = option;
		}

        /// <summary>
        /// Fallback author ID: the current user name passed through
        /// StringCheck.CheckVer3AuthorIDString, returning its checked result string.
        /// </summary>
        private string GetCorrectAuthorIDFromUserName()
        {
            return (StringCheck.CheckVer3AuthorIDString(AppEnvironment.GetUserName(), 0).resultCheckStr);
        }

        /// <summary>
        /// Picks the author ID in three steps: a non-empty ID on the dictation wins, then the first
        /// configured author in the option manager, then the checked user name. A missing option
        /// manager, an empty author list, or a first entry that is not a CfgWfAuthorID all lead to
        /// the user-name fallback.
        /// </summary>
        public string GetAuthorID(DictationReference dictation)
        {
            if (dictation != null)
            {
                if (dictation.AuthorID != "")
                {
                    return dictation.AuthorID;
                }
            }

            CfgWfAuthor option = null;
            if (optionManager != null)
            {
                optionManager.GetCfgWfAuthor(out option);
            }
            if (option == null)
            {
                return GetCorrectAuthorIDFromUserName();
            }

            if (option.arrAuthorIDList.Count == 0)
            {
                return GetCorrectAuthorIDFromUserName();
            }

            CfgWfAuthorID author = option.arrAuthorIDList[0] as CfgWfAuthorID;
            if( author == null )
            {
                return GetCorrectAuthorIDFromUserName();
            }

            return author.strId;
        }

        /// <summary>
        /// Supplies the first configured work type as the default when the caller gives none.
        /// Returns null if the option manager, the work type settings or its list are absent or
        /// empty, or if the first entry is not a CfgWfWorktypeID.
        /// </summary>
        private CfgWfWorktypeID GetWorkTypeIDObject()
        {
            if (optionManager == null) return null;

            CfgWfWorktype workType = null;
            optionManager.GetCfgWfWorktype(out workType);
            if (workType == null)
            {
                return null;
            }

            if (workType.arrWorktypeIDList.Count == 0)
            {
                return null;
            }
            CfgWfWorktypeID option = workType.arrWorktypeIDList[0] as CfgWfWorktypeID;

            return option;
        }

        /// <summary>
        /// A dictation's own work type ID is returned even when empty, and the caller then
        /// substitutes the placeholder; the configured default is consulted only when there is no
        /// dictation.
        /// </summary>
        private string GetWorkTypeID(DictationReference dictation, CfgWfWorktypeID workTypeID)
        {
            if (dictation != null)
            {
                return dictation.WorkTypeID;
            }
            else
            {
                if (workTypeID == null)
                {
                    return "";
                }

                return workTypeID.strId;
            }
        }

        /// <summary>
        /// ∵処理を統一させるため
        /// </summary>
        private string GetJobNo(bool newNumber)
        {
            int number = 0;

            // Takes the next value from JobNumber and writes it as plain decimal without padding,
            // so 7 becomes "7".
            JobNumber.GetNextNumber(out number);

            return number.ToString();
        }

        /// <summary>
        /// Gives the priority as a number: the dictation's level when one is given, otherwise the
        /// default priority of the first configured author. Any missing piece of that configuration
        /// yields an empty string.
        /// </summary>
        private string GetPriority(DictationReference dictation)
        {
            if (dictation != null)
            {
                return (dictation.PriorityLevel.ToString());
            }

            CfgWfAuthor option = null;
            optionManager.GetCfgWfAuthor(out option);

            if (option == null)
            {
                return "";
            }

            if (option.arrAuthorIDList.Count == 0)
            {
                return "";
            }

            CfgWfAuthorID author = option.arrAuthorIDList[0] as CfgWfAuthorID;
            if (author == null)
            {
                return "";
            }

            return author.uiPriority.ToString();
        }

        /// <summary>
        /// The dictation's status overrides the priority argument. Normal and Urgency map to
        /// glossary texts; any other status gives an empty string, which the caller turns into the
        /// placeholder.
        /// </summary>
        private string GetPriorityStatus(DictationReference dictation, DssPriorityStatus priority)
        {
            DssPriorityStatus tempPriority = priority;
            if (dictation != null)
            {
                tempPriority = dictation.PriorityStatus;
            }

            if (tempPriority == DssPriorityStatus.Normal)
            {
                return Glossary.GetString(1108);
            }
            else if (tempPriority == DssPriorityStatus.Urgency)
            {
                return Glossary.GetString(1153);
            }
            
            return "";
        }

        private string GetComment(DictationReference dictation)
        {
            if (dictation != null)
            {
                return dictation.Notes;
            }

            return "";
        }

        /// <summary>
        /// Option items are numbered from 1, so number 3 reads index 2. From a dictation the text
        /// is the item's name followed by its ID; without one it is the configured label followed
        /// by its default value. Too few items, for example number 3 with only two items, gives an
        /// empty string.
        /// </summary>
        private string GetOptionItem(DictationReference dictation, CfgWfWorktypeID workTypeID, int number)
        {
            if (dictation != null)
            {
                DssOptionItem[] option = dictation.OptionItemData.ToArray();
                if (option == null)
                {
                    return "";
                }

                if (option.Length < number)
                {
                    return "";
                }

                return option[number - 1].Name + option[number - 1].Id;
            }
            else
            {
                if (workTypeID == null)
                {
                    return "";
                }

                // Count <= number - 1 is the same bound as Length < number above: with 2 items,
                // numbers 1 and 2 pass and 3 returns empty.
                if (workTypeID.arrOptionItemList == null ||
                     workTypeID.arrOptionItemList.Count <= number - 1)
                {
                    return "";
                }

                CfgWfOptionItem option = workTypeID.arrOptionItemList[number - 1] as CfgWfOptionItem;
                if (option == null)
                {
                    return "";
                }

                return option.strLabel + option.strDefault;
            }
        }

        /// <summary>
        /// Resolves one non-FileID format item to text according to its type. Start and end times
        /// go through DictationRename.GetDateTimeText. A null or empty result becomes the "#"
        /// placeholder, so every enabled item keeps its slot.
        /// </summary>
        private string GetOtherTypeSring(DictationReference dictation, CfgWfWorktypeID workTypeID, DssPriorityStatus priority, RenameFormatType type, DateTime start, DateTime end, bool newNumber)
        {
            string formatString = "";
            switch (type)
            {
                case RenameFormatType.AuthorID:
                    formatString = GetAuthorID(dictation);
                    break;
                case RenameFormatType.WorkType:
                    formatString = GetWorkTypeID(dictation, workTypeID);
                    break;
                case RenameFormatType.JobNo:
                    formatString = GetJobNo(newNumber);
                    break;
                case RenameFormatType.Priority:
                    formatString = GetPriority(dictation);
                    break;
                case RenameFormatType.PriorityStatus:
                    formatString = GetPriorityStatus(dictation,priority);
                    break;
                case RenameFormatType.Comment:
                    formatString = GetComment(dictation);
                    break;
                case RenameFormatType.StartTime:
                    formatString = DictationRename.GetDateTimeText(start);
                    break;
                case RenameFormatType.EndTime:
                    formatString = DictationRename.GetDateTimeText(end);
                    break;
                case RenameFormatType.OptionItem1:
                    formatString = GetOptionItem(dictation, workTypeID, 1);
                    break;
                case RenameFormatType.OptionItem2:
                    formatString = GetOptionItem(dictation, workTypeID, 2);
                    break;
                case RenameFormatType.OptionItem3:
                    formatString = GetOptionItem(dictation, workTypeID, 3);
                    break;
                case RenameFormatType.OptionItem4:
                    formatString = GetOptionItem(dictation, workTypeID, 4);
                    break;
                case RenameFormatType.OptionItem5:
                    formatString = GetOptionItem(dictation, workTypeID, 5);
                    break;
                case RenameFormatType.OptionItem6:
                    formatString = GetOptionItem(dictation, workTypeID, 6);
                    break;
                case RenameFormatType.OptionItem7:
                    formatString = GetOptionItem(dictation, workTypeID, 7);
                    break;
                case RenameFormatType.OptionItem8:
                    formatString = GetOptionItem(dictation, workTypeID, 8);
                    break;
                case RenameFormatType.OptionItem9:
                    formatString = GetOptionItem(dictation, workTypeID, 9);
                    break;
                case RenameFormatType.OptionItem10:
                    formatString = GetOptionItem(dictation, workTypeID, 10);
                    break;
                // The file ID piece is built by the callers from the author and sequence prefix;
                // reaching this case leaves the text empty and yields the placeholder.
                case RenameFormatType.FileID:
                    break;
            }

            if (formatString != null && !formatString.Equals(""))
            {
                return formatString;
            }

            return dummy;
        }

        private string GetSeparator(uint uiType)
        {
            switch (uiType)
            {
                case 0:
                    return cSEPARATOR_NONE;
                case 1:
                    return cSEPARATOR_SPACE;
                case 2:
                    return cSEPARATOR_HYPHEN;
                case 3:
                    return cSEPARATOR_PERIOD;
                case 4:
                    return cSEPARATOR_UNDERSCORE;
                default:
                    return cSEPARATOR_NONE;
            }
        }

        /// <summary>
        /// ファイル名生成
        /// </summary>
        /// <param name="priority">優先度</param>
        /// <param name="start">開始時間</param>
        /// <param name="end">終了時間</param>
        /// <param name="voiceRecognition">音声認識の場合true</param>
        /// <returns>ファイル名</returns>
        public string GetFileName(CfgWfWorktypeID workTypeID, DssPriorityStatus priority, DateTime start, DateTime end, bool voiceRecognition)
        {
            // Both paths draw a new sequence number; the flag only selects which configuration
            // supplies the format list and separator.
            if (voiceRecognition)
            {
                return GetFileNameForDNS(null, workTypeID, priority, start, end, true);
            }
            else
            {
                return GetFileName(null, workTypeID, priority, start, end, true);
            }
        }

        public string GetFileName(DictationReference dictation, CfgWfWorktypeID workTypeID, DssPriorityStatus priority, DateTime start, DateTime end)
        {
            // Always draws a new sequence number.
            return GetFileName(dictation, workTypeID, priority, start, end, true);
        }

        /// <summary>
        /// Builds the name against the direct-recording settings. newNumber selects
        /// RecordingNumber.GetNewNumber; otherwise GetCurrentNumber is used, so the number already
        /// in use is repeated.
        /// </summary>
        public string GetFileName(DictationReference dictation, CfgWfWorktypeID workTypeID, DssPriorityStatus priority, DateTime start, DateTime end, bool newNumber)
        {
            string sAuthorID = GetAuthorID(dictation);
            StringBuilder sb = new StringBuilder();
            // Only the first four characters of the author ID are kept: "ABCDEF" gives "ABCD",
            // while shorter IDs are used whole.
            if (sAuthorID.Length > 4)
            {
                sb.Append(sAuthorID.Substring(0, 4));
            }
            else
            {
                sb.Append(sAuthorID);
            }
            // 通番
            int recordingNumber;
            ResultCode ret = ResultCode.SUCCESS;
            if (newNumber)
            {
                ret = RecordingNumber.GetNewNumber(out recordingNumber);
            }
            else
            {
                ret = RecordingNumber.GetCurrentNumber(out recordingNumber);
            }
            if (ret == ResultCode.SUCCESS)
            {
                // Zero-padded to at least four digits: 12 becomes "0012", while 12345 stays five
                // digits. When the number cannot be read, "####" takes its four characters
                // instead.
                string sNumber = string.Format("{0:0000}", recordingNumber);
                sb.Append(sNumber);
            }
            else
            {
                sb.Append("####");
            }


            CfgWfDirectRecording option = null;
            
            if ( optionManager != null)
            {
                optionManager.GetCfgWfDirectRecording(out option);
            }
            // Without direct-recording settings the name is just the prefix, for example
            // "ABCD0012", and no invalid-character replacement is applied.
            if (option == null)
            {
                return sb.ToString();
            }

            // A work type supplied by the caller is used as is; otherwise the first configured
            // work type provides defaults for the work type and option items.
            CfgWfWorktypeID tempWorkTypeID = workTypeID;
            if (tempWorkTypeID == null)
            {
                tempWorkTypeID = GetWorkTypeIDObject();
            }

            string separator = GetSeparator(option.uiFileNameFormatSeparator);

            // Enabled items are collected by their order value and emitted in ascending order,
            // regardless of their position in the list. If two enabled items share an order value,
            // the table keeps the later text while the key is listed twice, so that text appears
            // twice.
            Hashtable sortTable = new Hashtable();
            List<uint> sortKeys = new List<uint>();
            foreach (CfgWfRenameFormat item in option.arrFileNameFomat)
            {
                if (item.uiEnable != 0)
                {
                    if (item.uiType == (uint)RenameFormatType.FileID)
                    {
                        // The FileID item places the author and sequence prefix at its position.
                        sortTable[item.uiOrder] = sb.ToString();
                        sortKeys.Add((uint)item.uiOrder);
                    }
                    else
                    {
                        string formatText = GetOtherTypeSring(dictation, tempWorkTypeID, priority, (RenameFormatType)item.uiType, start, end, newNumber);
                        sortTable[item.uiOrder] = formatText;
                        sortKeys.Add((uint)item.uiOrder);
                    }
                }
            }

            sortKeys.Sort();
            List<string> strKeys = new List<string>();
            foreach (uint key in sortKeys)
            {
                strKeys.Add(sortTable[key] as string);
            }

            // Example: AuthorID at order 2 and FileID at order 1, with separator code 2, give
            // "ABCD0012-ABCDEF" before character replacement.
            string fileName = string.Join(separator, strKeys.ToArray());
            // Every character from Path.GetInvalidFileNameChars, such as '/', is replaced with
            // "#", including any that came from notes, option values or the date text.
            foreach (char ch in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(ch.ToString(), "#");
            }

            return fileName;
        }

        /// <summary>
        /// Same steps as GetFileName, but the format list and separator come from the real-time
        /// settings; without those settings the prefix alone is returned.
        /// </summary>
        public string GetFileNameForDNS(DictationReference dictation, CfgWfWorktypeID workTypeID, DssPriorityStatus priority, DateTime start, DateTime end, bool newNumber)
        {
            string sAuthorID = GetAuthorID(dictation);
            StringBuilder sb = new StringBuilder();
            if (sAuthorID.Length > 4)
            {
                sb.Append(sAuthorID.Substring(0, 4));
            }
            else
            {
                sb.Append(sAuthorID);
            }
            // 通番
            int recordingNumber;
            ResultCode ret = ResultCode.SUCCESS;
            if (newNumber)
            {
                ret = RecordingNumber.GetNewNumber(out recordingNumber);
            }
            else
            {
                ret = RecordingNumber.GetCurrentNumber(out recordingNumber);
            }
            if (ret == ResultCode.SUCCESS)
            {
                string sNumber = string.Format("{0:0000}", recordingNumber);
                sb.Append(sNumber);
            }
            else
            {
                sb.Append("####");
            }


            CfgWfVRRealTime option = null;

            if (optionManager != null)
            {
                optionManager.GetCfgWfVRRealTime(out option);
            }
            if (option == null)
            {
                return sb.ToString();
            }

            CfgWfWorktypeID tempWorkTypeID = workTypeID;
            if (tempWorkTypeID == null)
            {
                tempWorkTypeID = GetWorkTypeIDObject();
            }

            string separator = GetSeparator(option.uiFileNameFormatSeparator);

            Hashtable sortTable = new Hashtable();
            List<uint> sortKeys = new List<uint>();
            foreach (CfgWfRenameFormat item in option.arrFileNameFomrat)
            {
                if (item.uiEnable != 0)
                {
                    if (item.uiType == (uint)RenameFormatType.FileID)
                    {
                        sortTable[item.uiOrder] = sb.ToString();
                        sortKeys.Add((uint)item.uiOrder);
                    }
                    else
                    {
                        string formatText = GetOtherTypeSring(dictation, tempWorkTypeID, priority, (RenameFormatType)item.uiType, start, end, newNumber);
                        sortTable[item.uiOrder] = formatText;
                        sortKeys.Add((uint)item.uiOrder);
                    }
                }
            }

            sortKeys.Sort();
            List<string> strKeys = new List<string>();
            foreach (uint key in sortKeys)
            {
                strKeys.Add(sortTable[key] as string);
            }

            string fileName = string.Join(separator, strKeys.ToArray());
            foreach (char ch in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(ch.ToString(), "#");
            }

            return fileName;
        }
        
        #endregion
    }
}
#pragma warning restore 1591
