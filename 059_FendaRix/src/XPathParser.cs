/*
 * Translates profile XPath strings into the keys that name them in version-specific maps. The
 * constructor loads per-version folder counts and three maps. SolveVariableKeyFromXPath first
 * rewrites positional folder paths to type-based ones through ReplaceUniqueFolderName. It then
 * looks up an index-free path directly, or turns each numeric index into a {n} placeholder, finds
 * the matching template in the custom map and fills the numbers back in. Two helpers read or strip
 * a "[$attr]" marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace FendaRix
{
    class XPathParser
    {
        /// <summary>
        /// Every count and map below is derived from this version in the constructor.
        /// </summary>
        private readonly pcProfileVersion _version;

        /// <summary>
        /// Number of fixed DM and TM folders for this version. It is subtracted from the first
        /// index of a custom-folder path, so custom folders are numbered after the fixed ones.
        /// </summary>
        private readonly int DM_CONSTFOLDER_COUNT;
        private readonly int TM_CONSTFOLDER_COUNT;

        private readonly Dictionary<string, string> _keyXPathMap;
        private readonly Dictionary<string, string> _parentXPathMap;
        /// <summary>
        /// Template keys containing {0} or {1}, mapped to XPath templates with "[{0}]"-style
        /// placeholders. Entries are matched by value after numeric indexes are replaced.
        /// </summary>
        private readonly Dictionary<string, string> _customXPathMap;

        /// <summary>
        /// Substrings that mark a matched custom template as DM or TM, which decides which
        /// fixed-folder count is subtracted.
        /// </summary>
        private const string DM_CUSTOMFOLDER_KEY = "DM_FolderDesign_FolderList_CustomFolder";
        private const string TM_CUSTOMFOLDER_KEY = "TM_FolderDesign_FolderList_CustomFolder";

        /// <summary>
        /// Only xpaths containing this fragment are checked against UniqueFolderXpath.
        /// </summary>
        private const string FOLDERS_XPATH = @"FolderDesign/FolderList";

        /// <summary>
        /// This captures everything between "$" and the next "]", so a path with one "[$attr]"
        /// gives just "attr".
        /// </summary>
        private Regex attrRegex = new Regex(@"\$(?<attr>.*?)\]");

        private Regex indexRegex = new Regex(@"\[(?<index>[0-9]+)\]");

        // This dictionary is for profiles >= 6.4
        // Same format as defined in DragonConfig.dat.
        // i.e "Folder[1]" for AuthorTyping is the same as "Folder[@type="2"] for TranscriptionTyping, respectively.
        // Replacing mapping overlapped index to type
        private Dictionary<string, string> UniqueFolderXpath = new Dictionary<string, string>() {
            { "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[1]", "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=\"2\"]" },
            { "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[2]", "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=\"3\"]" },
            { "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[3]", "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=\"4\"]" },
            { "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[4]", "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=\"5\"]" },
            { "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[5]", "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=\"6\"]" },
            { "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[6]", "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=\"7\"]" },
            { "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[7]", "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=\"8\"]" },
            { "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[8]", "/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=\"9\"]" },
            { "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[1]", "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=\"102\"]" },
            { "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[2]", "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=\"103\"]" },
            { "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[3]", "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=\"104\"]" },
            { "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[4]", "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=\"105\"]" },
            { "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[5]", "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=\"106\"]" },
            { "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[6]", "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=\"107\"]" },
            { "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[7]", "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=\"108\"]" },
            { "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[8]", "/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=\"109\"]" }
        };

        public XPathParser(pcProfileVersion version)
        {
            _version = version;

            DM_CONSTFOLDER_COUNT = ConstData.GetDMFolderCount(_version);
            TM_CONSTFOLDER_COUNT = ConstData.GetTMFolderCount(_version);

            _keyXPathMap = MapProvider.GetKeyXPathMap(_version);
            _parentXPathMap = MapProvider.GetParentXPathMap(_version);
            _customXPathMap = MapProvider.GetCustomXPathMap(_version);
            
        }

        /// <summary>
        /// Returns an empty string when the xpath holds no "$...]" marker.
        /// </summary>
        internal string FetchAttributeFromXPath(string xpath)
        {
            return attrRegex.Match(xpath).Groups["attr"].Value;
        }

        /// <summary>
        /// Example: "/A/B[$id]" gives "/A/B". If the text before "$" is not "[", the built marker
        /// is not found and the xpath comes back unchanged.
        /// </summary>
        internal string RemoveAttributeFromXPath(string xpath)
        {
            string attribute = attrRegex.Match(xpath).Groups["attr"].Value;
            if (String.IsNullOrEmpty(attribute))
            {
                return xpath;
            }
            string attributeString = "[$" + attribute + "]";
            return xpath.Replace(attributeString, "");
        }

        internal string SolveVariableKeyFromXPath(string xpath)
        {
            // Replace index because of using index pattern in XPath from as DragonConfig to ProfileConfig
            string solvedXPath = ReplaceUniqueFolderName(xpath);
            // Folders rewritten to "[@type=...]" carry no numeric index here, so they are looked
            // up directly in _keyXPathMap.
            Match m = indexRegex.Match(solvedXPath);

            // There is no indexes in xpath.
            if (!m.Success)
            {
                string key = "";
                try
                {
                    // First throws when no value matches; the empty catch turns that into an empty
                    // key.
                    key = _keyXPathMap.First(x => x.Value == solvedXPath).Key;
                }
                catch { }
                return key;
            }

            List<int> indexList = new List<int>();
            // The Match walks the string as it was before any replacement. Each pass rewrites only
            // the first remaining occurrence of its "[n]", because the replace range ends just
            // after that occurrence. Trace: "/A[1]/B[1]" becomes "/A[{0}]/B[1]", then
            // "/A[{0}]/B[{1}]", with indexList = [1, 1].
            for (; m.Success; m = m.NextMatch())
            {
                int index = Int32.Parse(m.Groups["index"].Value);
                indexList.Add(index);

                // Number index is reorderd from 0.
                int i = indexList.Count() - 1;

                // Replace Number index.
                string solvedIndex = "[" + index.ToString() + "]";
                string replaceIndex = "[{" + i.ToString() + "}]";
                StringBuilder stringBuilder = new StringBuilder(solvedXPath);
                solvedXPath = stringBuilder.Replace(solvedIndex, replaceIndex, 0, solvedXPath.IndexOf(solvedIndex) + solvedIndex.Length).ToString();
            }

            string variableKey = "";
            // DM/TM custom key is constructed as a variable key prefixed by either DM or TM.
            // e.g. key = $DM[{parentKey}] = DM_FolderList_CustomFolder[{0}], key_prefix = DM
            if (_customXPathMap.ContainsValue(solvedXPath))
            {
                variableKey = _customXPathMap.First(x => x.Value == solvedXPath).Key;

                if (variableKey.Contains(DM_CUSTOMFOLDER_KEY))
                {
                    // Only the first index is shifted. Example: with a DM count of 8, Folder[10]
                    // becomes custom folder 2.
                    indexList[0] -= DM_CONSTFOLDER_COUNT;
                }
                else if (variableKey.Contains(TM_CUSTOMFOLDER_KEY))
                {
                    indexList[0] -= TM_CONSTFOLDER_COUNT;
                }

                // One index
                if (indexList.Count() == 1)
                {
                    // Fills the {0} and {1} placeholders in the key template with the collected
                    // indexes.
                    variableKey = string.Format(variableKey, indexList[0]);
                }
                // Two indexes
                else if (indexList.Count() == 2)
                {
                    variableKey = string.Format(variableKey, indexList[0], indexList[1]);
                }
            }

            // Empty when the placeholder path matches no custom template.
            return variableKey;
        }

        // xpath includes "FolderDesign/FolderList"
        internal string ReplaceUniqueFolderName(string xpath)
        {
            string xpath_clone = xpath;

            if (xpath.Contains(FOLDERS_XPATH))
            {
                foreach (var folder in UniqueFolderXpath)
                {
                    if (xpath.Contains(folder.Key))
                    {
                        // Replace rewrites every occurrence of the matched prefix, not just the
                        // first.
                        xpath_clone = xpath.Replace(folder.Key, folder.Value);
                        break;
                    }
                }
            }
            

            return xpath_clone;
        }
    }
}
