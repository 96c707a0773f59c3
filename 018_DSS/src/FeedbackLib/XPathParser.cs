/*
 * Rewrites profile XPath strings: it reads or removes a "[$name]" attribute marker and turns the
 * numbered positions of fixed folder slots into type predicates. AbsoluteXPath calls
 * ReplaceUniqueFolderName before templating a parent path, so those folder slots are matched by
 * type rather than by position. The constructor loads folder counts from ConstData and the
 * version's three map tables from MapProvider.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using static DSS.FeedbackLib.Feedback;

namespace DSS.FeedbackLib
{
    internal class XPathParser
    {
        pcProfileVersion _version;

        readonly int DM_CONSTFOLDER_COUNT;

        readonly int TM_CONSTFOLDER_COUNT;

        readonly List<ProfileMap.AnonymizeStruct> _keyXPathMap;

        readonly List<ProfileMap.AnonymizeStruct> _parentXPathMap;

        readonly List<ProfileMap.AnonymizeStruct> _customXPathMap;

        private const string DM_CUSTOMFOLDER_KEY = "DM_FolderDesign_FolderList_CustomFolder";
        private const string TM_CUSTOMFOLDER_KEY = "TM_FolderDesign_FolderList_CustomFolder";
        private const string FOLDERS_XPATH = "FolderDesign/FolderList";

        /// <summary>
        /// Lazy: takes everything from the first "$" up to the next "]" in the path.
        /// </summary>
        Regex attrRegex = new Regex(@"\$(?<attr>.*?)\]");

        /// <summary>
        /// Matches a purely numeric predicate such as "[3]".
        /// </summary>
        Regex indexRegex = new Regex(@"\[(?<index>[0-9]+)\]");

        /// <summary>
        /// Maps the positions Folder[1] to Folder[8] under AuthorInformation to types 2 to 9, and
        /// the same positions under TranscriptionInformation to types 102 to 109.
        /// </summary>
        Dictionary<string, string> UniqueFolderXpath = new Dictionary<string, string>
        {
            { @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[1]",@"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""2""]"},
            { @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[2]",@"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""3""]"},
            { @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[3]",@"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""4""]"},
            { @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[4]",@"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""5""]"},
            { @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[5]",@"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""6""]"},
            { @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[6]",@"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""7""]"},
            { @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[7]",@"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""8""]"},
            { @"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[8]",@"/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type=""9""]"},
            { @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[1]",@"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""102""]"},
            { @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[2]",@"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""103""]"},
            { @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[3]",@"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""104""]"},
            { @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[4]",@"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""105""]"},
            { @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[5]",@"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""106""]"},
            { @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[6]",@"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""107""]"},
            { @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[7]",@"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""108""]"},
            { @"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[8]",@"/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type=""109""]"}
        };

        public XPathParser(pcProfileVersion version)
        {
            _version = version;
            DM_CONSTFOLDER_COUNT = ConstData.GetDMFolderCount();
            TM_CONSTFOLDER_COUNT = ConstData.GetTMFolderCount();
            _keyXPathMap = MapProvider.GetKeyXPathMap(_version);
            _parentXPathMap = MapProvider.GetParentXPathMap(_version);
            _customXPathMap = MapProvider.GetCustomXPathMap(_version);
        }

        /// <summary>
        /// Returns the text between the first "$" and the next "]", e.g. "id" for "/A/B[$id]/C";
        /// when nothing matches, the group value is an empty string.
        /// </summary>
        internal string FetchAttributeFromXPath(string xpath)
        {
            return attrRegex.Match(xpath).Groups["attr"].Value;
        }

        /// <summary>
        /// Removes every occurrence of "[$attr]", so "/A/B[$id]/C" becomes "/A/B/C". If the "$"
        /// does not directly follow "[", that text is not found and the path comes back unchanged.
        /// </summary>
        internal string RemoveAttributeFromXPath(string xpath)
        {
            string attr = attrRegex.Match(xpath).Groups["attr"].Value;
            if (string.IsNullOrEmpty(attr))
            {
                return xpath;
            }
            string attrInPath = "[$" + attr + "]";
            return xpath.Replace(attrInPath, "");
        }

        internal string ReplaceUniqueFolderName(string xpath)
        {
            string result = xpath;
            if (xpath.Contains(FOLDERS_XPATH))
            {
                foreach (var item in UniqueFolderXpath)
                {
                    if (xpath.Contains(item.Key))
                    {
                        result = xpath.Replace(item.Key, item.Value);
                        break;
                    }
                }
            }
            return result;
        }
    }
}
