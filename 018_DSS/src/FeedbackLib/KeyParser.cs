 /*
  * Splits a flat, underscore-separated profile key such as "X_Y[3]_Z[1]_W" into the parts the
  * feedback code needs. These are the key with its indexes turned into numbered placeholders, the
  * names of the one or two indexed elements and of their parents, and their 1-based indexes.
  * KeyInfo only holds these results. KeyParser fills the KeyInfo it creates in its constructor and
  * hands that same object out from TryParseKey. Folder counts and unique folder names come from
  * ConstData at construction; they shift custom folder indexes and normalize folder names.
  */
 using System;
 using System.Collections.Generic;
 using System.Linq;
 using System.Text;
 using System.Text.RegularExpressions;
using static DSS.FeedbackLib.Feedback;

 namespace DSS.FeedbackLib
{
     /// <summary>
     /// Results of one key parse; for a key without "[" only originKey and myKey are set, and
     /// variableElementLevel stays 0.
     /// </summary>
     internal class KeyInfo
     {
         internal string originKey = "";

         /// <summary>
         /// The key with each "[n]" turned into "[{0}]", "[{1}]" in order of appearance, e.g.
         /// "X_Y[{0}]_Z[{1}]_W"; it equals the original key when the key has no index.
         /// </summary>
         internal string myKey = "";

         /// <summary>
         /// the direct parentKey without index.
         /// </summary>
         internal string parentKey = "";

         /// <summary>
         /// the variableKey without index; two levels.
         /// </summary>
         internal string variableKey = "";

         /// <summary>
         /// the variableKey without prefix.
         /// </summary>
         internal string variableName = "";

         /// <summary>
         /// parent's Element Index
         /// </summary>
         internal int variableElementIndex = 0;

         /// <summary>
         /// The parentkey of first chid.
         /// </summary>

         internal string parentKey2 = "";

         /// <summary>
         /// The fullkey of first chid.
         /// </summary>
         internal string variableKey2 = "";

         /// <summary>
         /// The fullname of first chid.
         /// </summary>
         internal string variableName2 = "";

         /// <summary>
         /// child's Element Index
         /// </summary>
         internal int variableElementIndex2 = 0;

         /// <summary>
         /// The element level of key. 0 is not variable element
         /// </summary>
         internal int variableElementLevel = 0;

         /// <summary>
         /// parent's Xpath
         /// </summary>
         internal string parentXPath = "";

         /// <summary>
         /// child's Xpath
         /// </summary>
         internal string parentXPath2 = "";

         internal string myXPath = "";

         internal KeyInfo(string key) { originKey = key; }
     }

     internal class KeyParser
     {
         #region field

         /// <summary>
         /// Folder names that ReplaceUniqueVariableName turns into "Folder".
         /// </summary>
         private readonly List<string> UniqueFolderNames;

         /// <summary>
         /// Offset added to the first-level index of keys that contain DM_CUSTOMFOLDER_KEY;
         /// TM_CUSTOMFOLDER_COUNT does the same for TM_CUSTOMFOLDER_KEY.
         /// </summary>
         private readonly int DM_CUSTOMFOLDER_COUNT;

         private readonly int TM_CUSTOMFOLDER_COUNT;
         private const string DM_CUSTOMFOLDER_KEY = "DM_FolderDesign_FolderList_CustomFolder";
         private const string TM_CUSTOMFOLDER_KEY = "TM_FolderDesign_FolderList_CustomFolder";
         private const string FOLDERS_KEY = "FolderDesign_FolderList";

        private KeyInfo keyInfo;
         internal KeyInfo KeyInfo { get { return keyInfo; } }

         /// <summary>
         /// The 1-based index from each "[n]" in the key, in order; its length becomes the element
         /// level. The list lives as long as the parser and is not reset between parses.
         /// </summary>
         List<int> indexOfKey = new List<int>();

         Regex indexRegex = new Regex(@"\[(?'num'[0-9]+)\]");

         #endregion field

         #region constructor
        pcProfileVersion _version;

         /// <summary>
         /// Parsing waits for TryParseKey; the constructor only stores the key and reads the folder
         /// data.
         /// </summary>
         internal KeyParser(string key, Feedback.pcProfileVersion version)
         {
             _version = version;
             DM_CUSTOMFOLDER_COUNT = ConstData.GetDMFolderCount();
             TM_CUSTOMFOLDER_COUNT = ConstData.GetTMFolderCount();
             UniqueFolderNames = ConstData.GetUniqueFolderName();
             keyInfo = new KeyInfo(key);
         }

         #endregion constructor

         #region public method

        /// <summary>
        /// True for any key that contains "[", even one that ParseKey would later reject.
        /// </summary>
        internal bool IsVariable()
        {
            if (keyInfo.originKey.Contains("["))
            {
                return true;
            }
            return false;
        }

         /// <summary>
         /// On success, info is the parser's own KeyInfo, not a copy. On failure, info is a fresh
         /// KeyInfo that holds only the original key. A key without "[" succeeds at once, with
         /// myKey set and level 0.
         /// </summary>
         internal bool TryParseKey(out KeyInfo info)
         {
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
                 info = keyInfo;
                 return true;
             }
             return false;
         }

         /// <summary>
         /// For "X_Y[3]_Z[1]_W" the base step gives variableKey "X_Y" and parentKey "X", and the
         /// loop records 4 and 2 while it builds myKey. With two indexes both levels are filled and
         /// the level is 2. A "[" not followed by digits fails here, and more than two indexes fail
         /// after keyInfo has been partly filled.
         /// </summary>
         private bool ParseKey()
         {
             Match m = indexRegex.Match(keyInfo.originKey);
             if (!m.Success)
             {
                 return false;
             }
             ParseBaseKeyInfo();
             while (m.Success)
             {
                 // The numbers in the key are 0-based; adding 1 stores them 1-based, so "[3]" is
                 // recorded as 4.
                 int index = int.Parse(m.Groups["num"].Value) + 1;
                 indexOfKey.Add(index);
                 ParseMyKey();
                 m = m.NextMatch();
             }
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

         /// <summary>
         /// Example: "X_Y[3]_Z" gives index 4, plus any custom folder offset, and variableName "Y",
         /// which is the part after parentKey "X" and its underscore.
         /// </summary>
         private void ParseFirstLevelKeyInfo()
         {
             keyInfo.variableElementIndex = indexOfKey.First();
             AddIndexNumberForCustomFolder();
             keyInfo.variableName = keyInfo.variableKey.Remove(0, keyInfo.parentKey.Length + 1);
             // use unique Folder name
             if (keyInfo.originKey.Contains(FOLDERS_KEY))
             {
                 ReplaceUniqueVariableName();
             }
         }

         private void ParseSecondLevelKeyInfo()
         {
             // Cuts at the last "[" and strips the remaining indexes. "X_Y[3]_Z[1]_W" gives
             // "X_Y[3]_Z", so variableKey2 is "X_Y_Z", parentKey2 "X_Y", variableName2 "Z" and the
             // index 2.
             var temp = this.keyInfo.originKey.Remove(this.keyInfo.originKey.LastIndexOf("["));
             keyInfo.variableKey2 = indexRegex.Replace(temp, "");
             keyInfo.parentKey2 = DeleteLastPart(keyInfo.variableKey2, '_');
             keyInfo.variableName2 = keyInfo.variableKey2.Remove(0, keyInfo.parentKey2.Length + 1);
             keyInfo.variableElementIndex2 = indexOfKey.Last();
         }

         private void ParseBaseKeyInfo()
         {
             // variableKey is the text before the first "[", e.g. "X_Y" for "X_Y[3]_Z", with
             // parentKey "X". myKey starts as the whole key, and ParseMyKey rewrites it one index
             // at a time.
             keyInfo.variableKey = keyInfo.originKey.Remove(keyInfo.originKey.IndexOf("["));
             this.keyInfo.parentKey = DeleteLastPart(this.keyInfo.variableKey, '_');
             this.KeyInfo.myKey = this.keyInfo.originKey;
         }

         private void ParseMyKey()
         {
             // Works on the index just added: its placeholder number is its position in the list,
             // and its text is the stored value minus 1, the number as written in the key. The
             // Replace range stops at the first occurrence of that text, so a key such as
             // "A[0]_B[0]" has one "[0]" templated per call.
             int index = indexOfKey.Count() - 1;
             int originIndex = indexOfKey[index] - 1;
             string originText = "[" + originIndex.ToString() + "]";
             string loopText = "[{" + index.ToString() + "}]";
             StringBuilder valueBuilder = new StringBuilder(this.KeyInfo.myKey);
             int endOffSet = this.KeyInfo.myKey.IndexOf(originText) + originText.Length;
             this.KeyInfo.myKey = valueBuilder.Replace(originText, loopText, 0, endOffSet).ToString();
         }

         #endregion public method

         #region private method

         /// <summary>
         /// Example: a DM custom folder key with "[0]" gets index 1 plus DM_CUSTOMFOLDER_COUNT.
         /// </summary>
         private void AddIndexNumberForCustomFolder()
         {
             if (this.KeyInfo.originKey.Contains(DM_CUSTOMFOLDER_KEY))
             {
                 this.KeyInfo.variableElementIndex += DM_CUSTOMFOLDER_COUNT;
             }
             if (this.KeyInfo.originKey.Contains(TM_CUSTOMFOLDER_KEY))
             {
                 this.KeyInfo.variableElementIndex += TM_CUSTOMFOLDER_COUNT;
             }
         }

         /// <summary>
         /// Only the first-level variableName is normalized; variableName2 keeps its name.
         /// </summary>
         private void ReplaceUniqueVariableName()
         {
             foreach (string item in UniqueFolderNames)
             {
                 if (keyInfo.variableName == item)
                     keyInfo.variableName = "Folder";
             }
         }

         #endregion private method

         #region static method

         /// <summary>
         /// Drops the last symbol-separated part: "X_Y_Z" gives "X_Y", and an input without the
         /// symbol gives an empty string.
         /// </summary>
         private static string DeleteLastPart(string input, char symbol)
         {
             List<string> array = new List<string>(input.Split(symbol));
             int i = array.Count - 1;
             array.RemoveAt(i);
             return string.Join(symbol.ToString(), array);
         }

         #endregion static method
     }
}
