/*
 * Exposes the Dragon settings of a configuration XML document: the mapping rules with their
 * default rule, the per-user DNS command lists, and a few single values. Every getter rereads the
 * XML through the base class helpers, and every setter rebuilds the affected element and writes it
 * back, so nothing is cached between calls. The default-rule getters read through GetMappingList
 * in its single-rule mode. Their setters load the full list via cntMappingList, change the rule
 * GetDefaultRule returns and save the whole list with SetMappingList.
 */
using System.Xml;
using System.Collections;


namespace OptionManagement
{
    public class CfgWfVRDragonDM : CfgWfVRDragon
    {
        //各種 XPath 用　定数
        private const string strPromptOpenDragonProfileXPath = "/DNS/PromptOption/PromptOpenDragonProfile";
        private const string strUserCommandsXPath = "/DNS/UserCommands";
        private const string strDnsUserXPath = "/DNS/UserCommands/DNSUser";

        /// <summary>
        /// Element name used for each user written under UserCommands.
        /// </summary>
        private const string strDnsUserName = "DNSUser";

        private const string strKeywordName = "name";

        /// <summary>
        /// Format pattern for the command attribute names: slot i is written as c{i+1}, so slot 0
        /// is c1 and slot 9 is c10.
        /// </summary>
        private const string strKeywordCommand = "c{0}";

        /// <summary>
        /// Backing list reused by arrDnsUserList. Its getter clears and refills this object, so
        /// after a set it is the caller's own list that gets cleared on the next read.
        /// </summary>
        private ArrayList _arrDnsUserList = new ArrayList();

        /// <summary>
        /// Shared by GetMappingList and the cntMappingList setter. Once the setter stores the
        /// caller's list here, the next full read clears and refills that same list.
        /// </summary>
        private ProfileMapListWithDefault _cntMappingList = new ProfileMapListWithDefault();

        /// <summary>
        /// When defaultRule is null, every rule read is collected into the shared list. When it is
        /// non-null, only the first rule with uiDefault equal to 1 is kept, written back through
        /// defaultRule, and the shared list is left untouched.
        /// </summary>
        private ArrayList GetMappingList(ref CfgWfVRUserMapRule defaultRule)
        {
            // The same list instance is cleared and refilled on each full read, so a list returned
            // earlier changes with every later read.
            if (defaultRule == null)
            {
                _cntMappingList.Clear();
            }

            foreach (XmlNode rule in getXmlNodes(strMappingRuleXPath))
            {
                CfgWfVRUserMapRule mapRule = CreateCfgWfVRUserMapRule(rule);

                if (defaultRule != null)
                {
                    if (mapRule.uiDefault == 1)
                    {
                        defaultRule = mapRule;
                        break;
                    }
                    continue;
                }
                _cntMappingList.Add(mapRule);
            }
            return _cntMappingList;
        }

        public CfgWfVRDragonDM(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        public string strDefaultUserName
        {
            get
            {
                // A non-null seed switches GetMappingList to single-rule mode. If no rule has
                // uiDefault 1, the seed comes back unchanged, so the getter yields an empty
                // string.
                CfgWfVRUserMapRule defaultRule = new CfgWfVRUserMapRule();
                defaultRule.strDnsProfile = string.Empty;

                GetMappingList(ref defaultRule);

                return defaultRule.strDnsProfile;
            }
            set
            {
                // Reads the full list fresh from the XML. The cast holds because the list comes
                // from a field typed ProfileMapListWithDefault. When GetDefaultRule gives null,
                // nothing is written.
                ArrayList mapingList = cntMappingList;
                CfgWfVRUserMapRule defaultRule = ((ProfileMapListWithDefault)mapingList).GetDefaultRule();
                if (defaultRule != null)
                {
                    defaultRule.strDnsProfile = value;
                    SetMappingList(mapingList);
                }
            }
        }

        public string strDefaultVocabulary
        {
            get
            {
                CfgWfVRUserMapRule defaultRule = new CfgWfVRUserMapRule();
                defaultRule.strVocabulary = string.Empty;

                GetMappingList(ref defaultRule);

                return defaultRule.strVocabulary;
            }
            set
            {
                ArrayList mapingList = cntMappingList;
                CfgWfVRUserMapRule defaultRule = ((ProfileMapListWithDefault)mapingList).GetDefaultRule();
                if (defaultRule != null)
                {
                    defaultRule.strVocabulary = value;
                    SetMappingList(mapingList);
                }
            }
        }

        public uint uiDefaultRTDicSource
        {
            get
            {
                // No field is preset here, so with no default rule the getter returns the new
                // rule's uiDicSourceRT of 0.
                CfgWfVRUserMapRule defaultRule = new CfgWfVRUserMapRule();

                GetMappingList(ref defaultRule);

                return defaultRule.uiDicSourceRT;
            }
            set
            {
                ArrayList mapingList = cntMappingList;
                CfgWfVRUserMapRule defaultRule = ((ProfileMapListWithDefault)mapingList).GetDefaultRule();
                if (defaultRule != null)
                {
                    defaultRule.uiDicSourceRT = value;
                    SetMappingList(mapingList);
                }
            }
        }

        public ArrayList arrDnsUserList
        {
            get
            {
                _arrDnsUserList.Clear();

                foreach (XmlNode dnsUserNode in getXmlNodes(strDnsUserXPath))
                {
                    CfgWFVRDragonDnsUser dnsUser = new CfgWFVRDragonDnsUser();

                    dnsUser.strName = getAttValue(dnsUserNode, strKeywordName);

                    bool foundCommand = false;
                    // Tries each attribute from c1 to c10. An empty or missing value leaves that
                    // slot unset.
                    for (uint i = 0; i < CfgWFVRDragonDnsUser.COMMAND_MAX; i++)
                    {
                        string att = string.Format(strKeywordCommand, i + 1);

                        string command = getAttValue(dnsUserNode, att);
                        if (string.IsNullOrEmpty(command) == false)
                        {
                            foundCommand = true;
                            dnsUser.SetCommand(i, command);
                        }
                    }

                    // A DNSUser element with no non-empty command is dropped, so its name never
                    // reaches the caller.
                    if (foundCommand == true)
                    {
                        _arrDnsUserList.Add(dnsUser);
                    }
                }

                return _arrDnsUserList;
            }
            set
            {
                _arrDnsUserList = value;
                XmlElement dnsUserNode;

                XmlNode userCommandsNode = getXmlNode(strUserCommandsXPath);
                XmlDocument doc = userCommandsNode.OwnerDocument;

                // Called before any new DNSUser element is appended to userCommandsNode.
                removeChild(ref userCommandsNode);

                foreach(CfgWFVRDragonDnsUser dnsUser in _arrDnsUserList)
                {
                    dnsUserNode = doc.CreateElement(strDnsUserName);
                    dnsUserNode.SetAttribute(strKeywordName, dnsUser.strName);

                    // All ten attributes are written for every user, including slots that hold no
                    // command.
                    for (uint j = 0; j < CfgWFVRDragonDnsUser.COMMAND_MAX; j++)
                    {
                        string att = string.Format(strKeywordCommand, j + 1);
                        string command = dnsUser.GetCommand(j);
                        dnsUserNode.SetAttribute(att, command);
                    }

                    userCommandsNode.AppendChild(dnsUserNode);
                }

                setXmlNode(strUserCommandsXPath, userCommandsNode);
            }
        }

        public CfgWFVRDragonDnsUser GetCfgWFVRDragonDnsUser(string userName)
        {
            CfgWFVRDragonDnsUser rResult = null;
            // Returns null whenever no default user name is set, whatever userName is. Otherwise
            // it returns the first user whose name matches userName exactly, case included, or
            // null if none does. Each call rereads the XML twice, once for the default rule and
            // once for the user list.
            if (string.IsNullOrEmpty(strDefaultUserName) == false)
            {
                foreach (CfgWFVRDragonDnsUser dnsUser in arrDnsUserList)
                {
                    if (string.Compare(dnsUser.strName, userName, false) == 0)
                    {
                        rResult = dnsUser;
                        break;
                    }
                }
            }
            return rResult;
        }

        public override ArrayList cntMappingList
        {
            get
            {
                // A null seed selects full-list mode, so the returned list holds every rule.
                CfgWfVRUserMapRule defaultRule = null;
                return GetMappingList(ref defaultRule);
            }
            set
            {
                // Throws InvalidCastException unless value is a ProfileMapListWithDefault. Null
                // passes the cast and is handed on to SetMappingList.
                _cntMappingList = (ProfileMapListWithDefault)value;
                SetMappingList(_cntMappingList);
            }
        }




        public string strProfileMapGroup
        {
            get
            {
                return getValue(strMapGroupXPath);
            }
            set
            {
                setValue(strMapGroupXPath, value);
            }
        }

        public string strProfileMapUser
        {
            get
            {
                return getValue(strMapUserXPath);
            }
            set
            {
                setValue(strMapUserXPath, value);
            }
        }

        public uint uiPromptOpenDragonProfile
        {
            get
            {
                return getUintValue(strPromptOpenDragonProfileXPath);
            }
            set
            {
                // Written as decimal text, so 1 becomes "1".
                setValue(strPromptOpenDragonProfileXPath, value.ToString());
            }
        }
   

    }
}
