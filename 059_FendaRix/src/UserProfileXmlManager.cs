/*
 * Holds one profile XML document for a given version and converts between it and flat key-to-value
 * maps. Either constructor loads the document: a freshly parsed bundled template for 6400 or 7000,
 * or a copy of a caller's document. It then loads the version's key-to-XPath maps, folder counts
 * and device button commands, and runs InitializeUserProfile. Reading walks parent XPaths, records
 * each leaf and attribute under its absolute XPath, converts those paths to variable keys, then
 * adds fixed keys read directly. Writing maps a key to KeyInfo, appends missing repeated elements
 * from templates and sets the text or attribute. Attributes are addressed by a "[$name]" suffix on
 * the element path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Linq;
using FendaRix.Properties;
using System.Text.RegularExpressions;
using System.Globalization;

namespace FendaRix
{
    internal class UserProfileXmlManager
    {
        private const int DM_TYPECOUNT = 1;
        private const int TM_TYPECOUNT = 101;
        private const string TM_XPATH = "TranscriptionInformation"; // TM Type
        private const string CUSTOMFOLDER_KEY = "CustomFolder";
        private const string MANAGEMENT_PERMISSION_DEVICEUPDATE_XPATH = "/Profile/IdInformation/Management/Permission/DeviceUpdate/Enabled";
        /// <summary>
        /// Written into DeviceUpdate/Enabled on every load, overriding whatever a caller's document
        /// held.
        /// </summary>
        private const string MANAGEMENT_PERMISSION_DEFAULT_VALUE = "0";    // false

        private readonly pcProfileVersion _version;

        /// <summary>
        /// When the custom folder lists are read, folder indexes below these counts are skipped,
        /// one count per section.
        /// </summary>
        private readonly int DM_CUSTOMFOLDER_COUNT;
        private readonly int TM_CUSTOMFOLDER_COUNT;

        /// <summary>
        /// Maps a fixed key to its absolute XPath. It is read directly in the second pass of
        /// GetMapDataUsingAbsoluteXPath and searched by Write for device button commands.
        /// </summary>
        private readonly Dictionary<string, string> _keyXPathMap;
        /// <summary>
        /// Maps a name to a parent XPath walked in the first pass; entries whose path holds a
        /// "[{0}]" placeholder are skipped there.
        /// </summary>
        private readonly Dictionary<string, string> _parentXPathMap;
        private readonly Dictionary<string, string> _customXPathMap;
        private readonly List<string> _deviceButtonCommands;

        /// <summary>
        /// Working document for all reads and writes. For a version other than 6400 or 7000, the
        /// first constructor leaves it empty with no Root, so InitializeUserProfile's access throws
        /// and is only logged.
        /// </summary>
        private XDocument userProfile = new XDocument();
        private Dictionary<string, string> userProfileMap = new Dictionary<string, string>();
        private string currentParentXPath = "";
        /// <summary>
        /// Captures the digits of the first Folder[n] step, e.g. 12 from ".../Folder[12]/Name".
        /// </summary>
        private Regex indexRegex = new Regex(@"Folder\[(?<index>[0-9]+)\]");

        internal UserProfileXmlManager(pcProfileVersion version)
        {
            _version = version;

            if (version == pcProfileVersion.PC_PROFILE_VERSION_6400)
            {
                userProfile = XDocument.Parse(Resources._6401);
            }
            else if (version == pcProfileVersion.PC_PROFILE_VERSION_7000)
            {
                userProfile = XDocument.Parse(Resources._7000);
            }

            DM_CUSTOMFOLDER_COUNT = ConstData.GetDMFolderCount(_version);
            TM_CUSTOMFOLDER_COUNT = ConstData.GetTMFolderCount(_version);
            _keyXPathMap = MapProvider.GetKeyXPathMap(_version);
            _parentXPathMap = MapProvider.GetParentXPathMap(_version);
            _customXPathMap = MapProvider.GetCustomXPathMap(_version);
            _deviceButtonCommands = ConstData.GetDeviceButtonCommands(_version);

            InitializeUserProfile();
        }

        internal UserProfileXmlManager(XDocument profileXml, pcProfileVersion version)
        {
            _version = version;

            // XDocument's copy constructor copies the whole tree, so later edits here do not reach
            // the caller's document and vice versa.
            userProfile = new XDocument(profileXml);

            DM_CUSTOMFOLDER_COUNT = ConstData.GetDMFolderCount(_version);
            TM_CUSTOMFOLDER_COUNT = ConstData.GetTMFolderCount(_version);
            _keyXPathMap = MapProvider.GetKeyXPathMap(_version);
            _parentXPathMap = MapProvider.GetParentXPathMap(_version);
            _customXPathMap = MapProvider.GetCustomXPathMap(_version);
            _deviceButtonCommands = ConstData.GetDeviceButtonCommands(_version);

            InitializeUserProfile();
        }

        internal XDocument UserProfile => userProfile;

        internal XDocument GetUserProfileXml()
        {
            // note that this class hasn't applied any comparison process with test one on package method.
            ElementRemover remover = new ElementRemover(new XDocument(UserProfile), _version);
            // Blank elements are removed from a copy, so the working document keeps them and later
            // writes still find their paths.
            return remover.RemoveBlankElements();
        }

        /// <summary>
        /// Returns false only when the key has no mapping; exceptions from Write propagate. Keys
        /// whose original form contains "[" address a repeated element, and enough elements are
        /// appended before the write.
        /// </summary>
        internal bool WriteToProfileXml(string key, string value)
        {
            KeyInfo info = null;
            var mapper = new KeyXPathMapper(_version);

            if (!mapper.TryMapping(key, out info))
            {
                return false;
            }
            
            if (!info.originKey.Contains("["))
            {
                Write(info.myXPath, value);

                return true;
            }

            // Must run before Write. On a missing element path, Write acts only for device button
            // commands and otherwise drops the value; on a missing attribute parent it throws.
            AddCustomElements(info);
            Write(info.myXPath, value);

            return true;
        }

        /// <summary>
        /// Clears rather than deletes: an attribute gets an empty value, and an element loses its
        /// child nodes but keeps itself and its attributes. Returns true even when nothing matched,
        /// and false only for an unknown key.
        /// </summary>
        internal bool RemoveFromProfileXml(string key)
        {
            KeyInfo info = null;
            var mapper = new KeyXPathMapper(_version);

            if (!mapper.TryMapping(key, out info))
            {
                return false;
            }

            if (info.myXPath.Contains("$"))
            {
                XPathParser parser = new XPathParser(_version);
                // The null-conditional access turns a missing parent element into a null attribute
                // instead of an exception.
                XAttribute rmvAttribute = userProfile.XPathSelectElement(parser.RemoveAttributeFromXPath(info.myXPath))?.Attribute(parser.FetchAttributeFromXPath(info.myXPath));

                if (rmvAttribute != null)
                {
                    rmvAttribute.Value = "";
                }

                return true;
            }

            XElement rmvElement = userProfile.XPathSelectElement(info.myXPath);

            if (rmvElement != null)
            {
                rmvElement.RemoveNodes();
            }

            return true;
        }

        internal Dictionary<string, string> GetMapDataUsingAbsoluteXPath()
        {
            // Reset so a repeated call does not hit duplicate-key exceptions from Dictionary.Add.
            userProfileMap = new Dictionary<string, string>();

            foreach (var xpath in _parentXPathMap)
            {
                currentParentXPath = xpath.Value;

                // The two folder lists go to the folder-specific walker, which skips the leading
                // folders up to the per-section counts.
                if (xpath.Key == "DM_FolderDesign_FolderList" || xpath.Key == "TM_FolderDesign_FolderList")
                {
                    // If the list path selects nothing, the walker dereferences null and the
                    // NullReferenceException reaches the caller.
                    AddCutomFolderToUserProfileMap(userProfile.XPathSelectElement(xpath.Value));
                }
                else if (!xpath.Value.Contains("[{0}]"))
                {
                    try
                    {
                        AddDataToUserProfileMap(userProfile.XPathSelectElement(xpath.Value), xpath.Value);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }

            var absoluteMap = ConvertXPathToVariableKey(userProfileMap);

            foreach (var xpath in _keyXPathMap)
            {
                // A missing element gives null and the key is left out, while a missing attribute
                // or its parent throws. Add also throws if a fixed key equals a variable key
                // produced above.
                string value = GetValueFromUserProfileXml(xpath.Value);

                if (value != null)
                {
                    absoluteMap.Add(xpath.Key, value);
                }
            }

            return absoluteMap;
        }

        private Dictionary<string, string> ConvertXPathToVariableKey(Dictionary<string, string> userProfileMap)
        {
            Dictionary<string, string> absoluteMap = new Dictionary<string, string>();
            XPathParser parser = new XPathParser(_version);

            foreach (var entry in userProfileMap)
            {
                string variableKey = parser.SolveVariableKeyFromXPath(entry.Key);

                if (variableKey != "")
                {
                    absoluteMap.Add(variableKey, entry.Value);
                }
            }

            return absoluteMap;
        }

        /// <summary>
        /// Records the folders of one folder list. Leaves and attributes go straight into
        /// userProfileMap; nested content goes through AddDataToUserProfileMap.
        /// </summary>
        private void AddCutomFolderToUserProfileMap(XElement element)
        {
            foreach (var child in element.Elements("Folder"))
            {
                string xpath = child.GetAbsoluteXPath(_version);
                var match = indexRegex.Match(xpath);

                if (match.Success)
                {
                    var idex = int.Parse(match.Groups["index"].Value);

                    // Because && binds tighter than ||, a folder is skipped when its index is
                    // below the DM count under AuthorInformation or below the TM count under
                    // TranscriptionInformation. With a count of 3, Folder[0] to Folder[2] are
                    // skipped and Folder[3] is recorded.
                    if (idex < DM_CUSTOMFOLDER_COUNT && xpath.Contains("AuthorInformation")
                        || idex < TM_CUSTOMFOLDER_COUNT && xpath.Contains(TM_XPATH))
                    {
                        continue;
                    }
                }

                // Unlike AddDataToUserProfileMap, this also records a self-closing leaf folder,
                // with an empty value.
                if (!child.HasElements)
                {
                    userProfileMap.Add(xpath, child.Value.ToString());
                }

                if (child.HasAttributes)
                {
                    foreach (var attribute in child.Attributes())
                    {
                        // An attribute's key is the element path plus "[$name]", e.g.
                        // ".../Folder[4][$type]".
                        string attributeXPath = xpath + "[$" + attribute.Name + "]";

                        userProfileMap.Add(attributeXPath, attribute.Value.ToString());
                    }
                }

                if (child.HasElements)
                {
                    // The list's path, not the folder's, is passed as parent, so the "@" check
                    // there is made against the list path.
                    AddDataToUserProfileMap(child, child.Parent.GetAbsoluteXPath(_version));
                }
            }
        }

        /// <summary>
        /// Recursively records every leaf value and attribute below the element under its absolute
        /// XPath. parentXPath only decides whether positional folder steps are rewritten to
        /// type-based ones.
        /// </summary>
        private void AddDataToUserProfileMap(XElement element, string parentXPath)
        {
            foreach (var child in element.Elements())
            {
                string xpath = child.GetAbsoluteXPath(_version);

                // When the parent path contains "@", Folder[0] and its whole subtree are skipped,
                // and Folder[n] is rewritten to Folder[@type="n+offset"]. The rewritten path
                // contains "@", so the folder's descendants get the same treatment.
                if (parentXPath.Contains("@"))
                {
                    var match = indexRegex.Match(xpath);

                    if (match.Success)
                    {
                        string indexStr = match.Groups["index"].Value;
                        int idex = int.Parse(indexStr);
                        string target = "Folder[" + indexStr + "]";

                        if (idex == 0)
                        {
                            continue;
                        }

                        if (xpath.Contains(TM_XPATH))
                        {
                            idex += TM_TYPECOUNT;
                        }
                        else
                        {
                            idex += DM_TYPECOUNT;
                        }

                        string targetReplace = string.Format("Folder[@type=\"{0}\"]", idex);
                        StringBuilder stringBuilder = new StringBuilder(xpath);
                        // StringBuilder.Replace rewrites every occurrence of that Folder[n] text
                        // in the path.
                        xpath = stringBuilder.Replace(target, targetReplace).ToString();
                    }
                }

                // IsEmpty is true for a self-closing <X/>, which is skipped, while <X></X> is
                // recorded with an empty value.
                if (!child.HasElements && !child.IsEmpty)
                {
                    userProfileMap.Add(xpath, child.Value.ToString());
                }

                if (child.HasAttributes)
                {
                    foreach (var attribute in child.Attributes())
                    {
                        string attributeXPath = xpath + "[$" + attribute.Name + "]";

                        // Dictionary.Add throws ArgumentException if the same path is produced
                        // twice.
                        userProfileMap.Add(attributeXPath, attribute.Value.ToString());
                    }
                }

                if (child.HasElements)
                {
                    AddDataToUserProfileMap(child, xpath);
                }
            }
        }

        /// <summary>
        /// For a "$" path, returns the attribute value and throws if the element or attribute is
        /// missing. For an element path that selects nothing, returns null. Otherwise returns the
        /// element's Value, which concatenates all descendant text.
        /// </summary>
        private string GetValueFromUserProfileXml(string xpath)
        {
            string value = "";

            if (xpath.Contains("$"))
            {
                value = GetAttributeValue(xpath);
                return value;
            }

            if (userProfile.XPathSelectElement(xpath) != null)
            {
                value = userProfile.XPathSelectElement(xpath).Value;
            }
            else
            {
                value = null;
            }

            return value;
        }

        /// <summary>
        /// Mirror of GetValueFromUserProfileXml: a missing element is silently ignored, while a
        /// missing attribute or parent throws.
        /// </summary>
        private void SetValueFromUserProfileXml(string xpath, string value)
        {
            if (xpath.Contains("$"))
            {
                SetAttributeValue(xpath, value);
            }
            else
            {
                if (userProfile.XPathSelectElement(xpath) != null)
                {
                    userProfile.XPathSelectElement(xpath).Value = value;
                }
            }
        }

        /// <summary>
        /// XPathParser splits the "$" path into the element path passed to XPathSelectElement and
        /// the attribute name passed to Attribute.
        /// </summary>
        private string GetAttributeValue(string xpath)
        {
            string value = "";

            XPathParser xPathParser = new XPathParser(_version);
            string attribute = xPathParser.FetchAttributeFromXPath(xpath);
            string attributeParent = xPathParser.RemoveAttributeFromXPath(xpath);

            // Rethrown unchanged, so a missing element or attribute surfaces to the caller as
            // NullReferenceException.
            try
            {
                value = userProfile.XPathSelectElement(attributeParent).Attribute(attribute).Value;
            }
            catch (NullReferenceException)
            {
                throw;
            }

            return value;
        }

        private void SetAttributeValue(string xpath, string value)
        {
            XPathParser xPathParser = new XPathParser(_version);
            string attribute = xPathParser.FetchAttributeFromXPath(xpath);
            string attributeParent = xPathParser.RemoveAttributeFromXPath(xpath);

            try
            {
                userProfile.XPathSelectElement(attributeParent).Attribute(attribute).Value = value;
            }
            catch (NullReferenceException)
            {
                throw;
            }
        }

        /// <summary>
        /// Appends template elements under info.parentXPath until the count of info.variableName
        /// children reaches info.variableElementIndex. It does the same for the second level when
        /// the key has two. With 2 existing and an index of 4, two copies are appended. Adding the
        /// same childElement again works because XContainer.Add clones an element that already has
        /// a parent.
        /// </summary>
        private void AddCustomElements(KeyInfo info)
        {
            int firstCount = GetFirstCustomElemCount(info);

            if (firstCount < info.variableElementIndex)
            {
                // For a version other than 6400 or 7000, this placeholder element is what gets
                // appended.
                XElement childElement = new XElement("null1");

                if (_version == pcProfileVersion.PC_PROFILE_VERSION_6400)
                {
                    childElement = new XElement(R6ElementTemplates.GetElementTemplate(info.parentKey));
                }
                else if (_version == pcProfileVersion.PC_PROFILE_VERSION_7000)
                {
                    childElement = new XElement(R7ElementTemplates.GetElementTemplate(info.parentKey));
                }

                for (int idx = firstCount; idx < info.variableElementIndex; idx++)
                {
                    userProfile.Root.XPathSelectElement(info.parentXPath).Add(childElement);
                }
            }

            // Keys with a single repeated level stop here; the second-level fields are read only
            // for deeper keys.
            if (info.variableElementLevel == 1)
            {
                return;
            }

            int secondCount = GetSecondCustomElemCount(info);

            if (secondCount < info.variableElementIndex2)
            {
                XElement childElement = new XElement("null2");

                if (_version == pcProfileVersion.PC_PROFILE_VERSION_6400)
                {
                    childElement = new XElement(R6ElementTemplates.GetElementTemplate(info.parentKey2));
                }
                else if (_version == pcProfileVersion.PC_PROFILE_VERSION_7000)
                {
                    childElement = new XElement(R7ElementTemplates.GetElementTemplate(info.parentKey2));
                }

                for (int idx = secondCount; idx < info.variableElementIndex2; idx++)
                {
                    userProfile.Root.XPathSelectElement(info.parentXPath2).Add(childElement);
                }
            }
        }

        /// <summary>
        /// Counts only direct children with the given name. The absolute path is evaluated from the
        /// document root, and a missing parent throws.
        /// </summary>
        private int GetFirstCustomElemCount(KeyInfo info)
        {
            return userProfile.Root.XPathSelectElement(info.parentXPath).Elements(info.variableName).Count();
        }

        private int GetSecondCustomElemCount(KeyInfo info)
        {
            return userProfile.Root.XPathSelectElement(info.parentXPath2).Elements(info.variableName2).Count();
        }

        /// <summary>
        /// Sets an attribute or element value. An attribute write needs its parent element to
        /// exist. An element write sets the text when the path exists; otherwise it creates content
        /// only for device button commands and drops the value for any other path.
        /// </summary>
        private void Write(string xpath, string value)
        {
            try
            {
                if (xpath.Contains("$"))
                {
                    // for key with $
                    XPathParser parser = new XPathParser(_version);
                    string attribute = parser.FetchAttributeFromXPath(xpath);
                    string attributeParent = parser.RemoveAttributeFromXPath(xpath);

                    userProfile.Root.XPathSelectElement(attributeParent).Attribute(attribute).Value = value;
                }
                else
                {
                    if (userProfile.Root.XPathSelectElement(xpath) != null)
                    {
                        userProfile.Root.XPathSelectElement(xpath).Value = value;
                    }
                    else
                    {
                        foreach (string deviceCommand in _deviceButtonCommands)
                        {
                            if (_keyXPathMap.ContainsKey(deviceCommand))
                            {
                                // Finds the device command whose mapped XPath equals the target,
                                // ignoring case.
                                if (string.Compare(_keyXPathMap[deviceCommand], xpath, true) == 0)
                                {
                                    string referencedXPath = "";
                                    string elementName = "";

                                    if (deviceCommand.Contains("FeatureName"))
                                    {
                                        elementName = "FeatureName";
                                    }
                                    else if (deviceCommand.Contains("Command"))
                                    {
                                        elementName = "Command";
                                    }

                                    // Stripping "/FeatureName" or "/Command" from the mapped path
                                    // gives the path of the button element that should hold it.
                                    referencedXPath = _keyXPathMap[deviceCommand].Replace("/" + elementName, "");

                                    if (userProfile.Root.XPathSelectElement(referencedXPath) == null)
                                    {
                                        // A missing button is built from a template and appended
                                        // to the element the path names up to and including
                                        // "ButtonList". For example,
                                        // ".../ButtonList/<button>/Command" is cut to
                                        // ".../ButtonList".
                                        XElement buttonElement = R7ElementTemplates.GetDeviceButtonElement(xpath);

                                        int indexOfButtonList = xpath.IndexOf("ButtonList") + "ButtonList".Length;
                                        string xpathOfButtonList = xpath.Remove(indexOfButtonList);
                                        userProfile.Root.XPathSelectElement(xpathOfButtonList).Add(buttonElement);
                                    }

                                    // Adds the value as a new child if the button lacks it; if the
                                    // template already supplied the element, it is set through the
                                    // original path.
                                    if (userProfile.Root.XPathSelectElement(referencedXPath).Element(elementName) == null)
                                    {
                                        var elem = new XElement(elementName, value);
                                        userProfile.Root.XPathSelectElement(referencedXPath).Add(elem);
                                    }
                                    else
                                    {
                                        userProfile.Root.XPathSelectElement(xpath).Value = value;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and rethrown. WriteToProfileXml does not catch it, so the exception
                // reaches that method's caller.
                Log.Error("UserProfileManager", nameof(Write), ex.Message);

                throw;
            }
        }

        /// <summary>
        /// Any exception is logged and swallowed, so the constructors finish even when the document
        /// has no root or an expected path is missing.
        /// </summary>
        private void InitializeUserProfile()
        {
            try
            {
                // Prevent communication with server (same process by converter in update package)
                if (userProfile.Root.XPathSelectElement(MANAGEMENT_PERMISSION_DEVICEUPDATE_XPATH) != null)
                {
                    userProfile.Root.XPathSelectElement(MANAGEMENT_PERMISSION_DEVICEUPDATE_XPATH).Value = MANAGEMENT_PERMISSION_DEFAULT_VALUE;
                }

                // PB036116
                // With XML parsing format error, default value is assigned.
                if (_version == pcProfileVersion.PC_PROFILE_VERSION_6400)
                {
                    LocalIndependentDouble();
                }
            }
            catch (Exception)
            {
                Log.Error("UserProfileXmlManager", nameof(InitializeUserProfile), "InvalidXml");
            }
        }

        /// <summary>
        /// For each listed path that exists, swaps commas for dots, parses with the invariant
        /// culture and writes the invariant form back; text that doesn't parse becomes "0". So
        /// "1,5" becomes "1.5" and "2.50" becomes "2.5", while "1,234.5" turns into "1.234.5",
        /// fails and gives "0". A missing element is skipped. A missing attribute throws, and
        /// InitializeUserProfile's catch ends the loop.
        /// </summary>
        private void LocalIndependentDouble()
        {
            List<string> xpaths = new List<string>
            {
                "/Profile/AuthorInformation/UserSetting/PlaybackControl/AutoBackspace/Second",
                "/Profile/AuthorInformation/UserSetting/PlaybackControl/WindingSpeed/Level1[$rate]",
                "/Profile/AuthorInformation/UserSetting/PlaybackControl/WindingSpeed/Level2[$rate]",
                "/Profile/AuthorInformation/UserSetting/PlaybackControl/WindingSpeed/Level3[$rate]",
                "/Profile/AuthorInformation/UserSetting/PlaybackControl/WindingSpeed/Level4[$rate]",
                "/Profile/TranscriptionInformation/UserSetting/PlaybackControl/AutoBackspace/Second",
                "/Profile/TranscriptionInformation/UserSetting/PlaybackControl/WindingSpeed/Level1[$rate]",
                "/Profile/TranscriptionInformation/UserSetting/PlaybackControl/WindingSpeed/Level2[$rate]",
                "/Profile/TranscriptionInformation/UserSetting/PlaybackControl/WindingSpeed/Level3[$rate]",
                "/Profile/TranscriptionInformation/UserSetting/PlaybackControl/WindingSpeed/Level4[$rate]",
            };

            foreach (var xpath in xpaths)
            {
                double convValue = 0;
                string value = GetValueFromUserProfileXml(xpath);

                if (value != null)
                {
                    value = value.Replace(',', '.');

                    if (!double.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out convValue))
                    {
                        convValue = 0;
                    }
                    
                    SetValueFromUserProfileXml(xpath, convValue.ToString(CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
