/*
 * Splits a settings key holding up to two bracketed numeric indexes into lookup parts: the text
 * before the first bracket, its parent and last segment, 1-based indexes, and a template with
 * numbered placeholders. The profile version passed to the constructor sets the custom-folder
 * index offsets and the folder names that collapse to "Folder". TryParseKey returns keys without
 * brackets unchanged as myKey. It sends bracketed keys through ParseKey, which fills the parser's
 * own KeyInfo step by step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace FendaRix
{
    /// <summary>
    /// 受け取ったkeyを分析して、DataHelperで取得可能なkeyを生成するクラス
    /// </summary>
    internal class KeyInfo
    {
        internal string originKey = "";
        /// <summary>
        /// Template form of originKey, with each index replaced by a placeholder numbered by
        /// nesting level: A_B_Folder[2]_Item[0]_Name becomes A_B_Folder[{0}]_Item[{1}]_Name.
        /// </summary>
        internal string myKey = "";
        internal string parentKey = "";
        internal string variableKey = "";
        internal string variableName = "";
        /// <summary>
        /// Count of bracketed indexes, 1 or 2 after a successful parse, and 0 for keys without
        /// brackets.
        /// </summary>
        internal int variableElementLevel;
        internal int variableElementIndex;

        /// <summary>
        /// Set only for two-index keys; for the example above these become A_B_Folder,
        /// A_B_Folder_Item, Item and 1.
        /// </summary>
        internal string parentKey2 = "";
        internal string variableKey2 = "";
        internal string variableName2 = "";
        internal int variableElementIndex2;

        internal string parentXPath = "";
        internal string parentXPath2 = "";

        internal string myXPath = "";

        internal KeyInfo(string key)
        {
            this.originKey = key;
        }
    }

    internal class KeyParser
    {
        private readonly List<string> UniqueFolderNames;
        private const string DM_CUSTOMFOLDER_KEY = "DM_FolderDesign_FolderList_CustomFolder";
        private const string TM_CUSTOMFOLDER_KEY = "TM_FolderDesign_FolderList_CustomFolder";
        private const string FOLDERS_KEY = "FolderDesign_FolderList";

        private KeyInfo keyInfo;
        internal KeyInfo KeyInfo
        {
            get { return keyInfo; }
        }
        /// <summary>
        /// 1-based indexes in key order; ParseMyKey reads the last entry, so each value is added
        /// before that call.
        /// </summary>
        private List<int> indexOfKey = new List<int>();
        private readonly Regex indexRegex = new Regex(@"\[(?'num'[0-9]+)\]");

        private readonly pcProfileVersion _version;
        private readonly int DM_CUSTOMFOLDER_COUNT;
        private readonly int TM_CUSTOMFOLDER_COUNT;

        internal KeyParser(string key, pcProfileVersion version)
        {
            _version = version;
            DM_CUSTOMFOLDER_COUNT = ConstData.GetDMFolderCount(_version);
            TM_CUSTOMFOLDER_COUNT = ConstData.GetTMFolderCount(_version);
            UniqueFolderNames = ConstData.GetUniqueFolderName(_version);
            this.keyInfo = new KeyInfo(key);
        }

        internal bool IsVariable()
        {
            if (keyInfo.originKey.Contains("["))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// keyを解析して、phの各箇所にからアクセスできるようにする
        /// </summary>
        internal bool TryParseKey(out KeyInfo info)
        {
            // A fresh KeyInfo means a failed parse hands back only originKey, not the partly
            // filled parser state; on success the parser's own instance is returned instead.
            info = new KeyInfo(keyInfo.originKey);

            if (string.IsNullOrEmpty(info.originKey))
            {
                return false;
            }

            if (!info.originKey.Contains("["))
            {
                info.myKey = info.originKey;
                return true;
            }

            if (ParseKey())
            {
                info = this.keyInfo;
                return true;
            }

            return false;
        }

        private bool ParseKey()
        {
            var match = indexRegex.Match(keyInfo.originKey);
            if (!match.Success)
            {
                return false;
            }

            ParseBaseKeyInfo();

            while (match.Success)
            {
                // Key indexes are 0-based and stored ones 1-based, so [2] is kept as 3.
                var number = int.Parse(match.Groups["num"].Value) + 1;
                indexOfKey.Add(number);
                ParseMyKey();

                match = match.NextMatch();
            }

            // More than two indexes is rejected, although myKey has already been rewritten by this
            // point.
            if (indexOfKey.Count > 2)
            {
                return false;
            }

            ParseFirstLevelKeyInfo();
            if (indexOfKey.Count == 2)
            {
                ParseSecondLevelKeyInfo();
            }

            keyInfo.variableElementLevel = indexOfKey.Count();
            return true;
        }

        private void ParseFirstLevelKeyInfo()
        {
            keyInfo.variableElementIndex = indexOfKey.First();
            AddIndexNumberForCustomFolder();

            // Removes parentKey and its underscore, leaving the segment before the first bracket:
            // A_B_Folder gives Folder.
            keyInfo.variableName = keyInfo.variableKey.Remove(0, keyInfo.parentKey.Length + 1);
            if (keyInfo.originKey.Contains(FOLDERS_KEY))
            {
                ReplaceUniqueVariableName();
            }
        }

        private void ParseSecondLevelKeyInfo()
        {
            // Cuts at the last bracket and strips earlier indexes: A_B_Folder[2]_Item[0]_Name
            // gives A_B_Folder[2]_Item, then A_B_Folder_Item.
            var pattern = keyInfo.originKey.Remove(keyInfo.originKey.LastIndexOf("["));
            keyInfo.variableKey2 = indexRegex.Replace(pattern, "");
            keyInfo.parentKey2 = DeleteLastPart(keyInfo.variableKey2, '_');
            keyInfo.variableName2 = keyInfo.variableKey2.Remove(0, keyInfo.parentKey2.Length + 1);
            keyInfo.variableElementIndex2 = indexOfKey.Last();
        }

        private void ParseBaseKeyInfo()
        {
            keyInfo.variableKey = keyInfo.originKey.Remove(keyInfo.originKey.IndexOf("["));
            keyInfo.parentKey = DeleteLastPart(keyInfo.variableKey, '_');
            KeyInfo.myKey = keyInfo.originKey;
        }

        private void ParseMyKey()
        {
            var level = indexOfKey.Count() - 1;
            var index = indexOfKey[level] - 1;

            var match = "[" + index.ToString() + "]";
            var replacement = "[{" + level.ToString() + "}]";

            var builder = new StringBuilder(KeyInfo.myKey);
            // Limiting Replace to the range that ends after the first occurrence changes only that
            // one, so in X[0]_Y[0] the second [0] is left for the next level.
            var matchLocation = KeyInfo.myKey.IndexOf(match) + match.Length;
            KeyInfo.myKey = builder.Replace(match, replacement, startIndex: 0, count: matchLocation)
                                .ToString();
        }

        private void AddIndexNumberForCustomFolder()
        {
            // With a version count of 5, DM_FolderDesign_FolderList_CustomFolder[0] yields index 1
            // + 5 = 6.
            if (KeyInfo.originKey.Contains(DM_CUSTOMFOLDER_KEY))
            {
                KeyInfo.variableElementIndex += DM_CUSTOMFOLDER_COUNT;
            }

            if (KeyInfo.originKey.Contains(TM_CUSTOMFOLDER_KEY))
            {
                KeyInfo.variableElementIndex += TM_CUSTOMFOLDER_COUNT;
            }
        }

        private void ReplaceUniqueVariableName()
        {
            foreach (var name in UniqueFolderNames)
            {
                if (keyInfo.variableName == name)
                {
                    keyInfo.variableName = "Folder";
                }
            }
        }

        /// <summary>
        /// Drops the part after the last separator: A_B_C gives A_B, and input without the
        /// separator gives an empty string.
        /// </summary>
        private static string DeleteLastPart(string input, char symbol)
        {
            var result = new List<string>(input.Split(symbol));
            var lastIndex = result.Count - 1;
            result.RemoveAt(lastIndex);
            return string.Join(symbol.ToString(), result);
        }
    }
}
