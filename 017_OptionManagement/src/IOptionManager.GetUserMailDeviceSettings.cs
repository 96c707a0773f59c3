/*
 * Reads and writes sections of an XML profile kept in odProfileData, plus one recording-bar
 * section of odDefaultData. Each getter formats an XPath pattern, usually with a mode segment
 * (strDm when a mode value equals Const.DictateMode, strTm otherwise), fetches the node and parses
 * a copy of its OuterXml into a fresh XmlDocument for the Cfg object's constructor. List getters
 * repeat this for every matching node, and the e-mail, FTP and device getters decrypt stored
 * passwords before returning. Setters build an element owned by odProfileData.XML and swap it in
 * with replaceXmlNode. The folder setter also encrypts a password and mirrors name and path into
 * the other mode's folder.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections;
using System.Xml.XPath;

namespace OptionManagement
{
	/// <summary>
	/// IOptionManager ªÌǯ®½
	/// </summary>
	public partial class IOptionManager
	{
        /// <summary>
        /// ÈóÐ»ªÖ[CfgWfAutoCollection]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgWfAutoCollection]ª¢íªï</param>
        /// <param name="_uiModeType">Ãµ:DictateMode 1, TranscribeMode 2</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgWfAutoCollection(out CfgWfAutoCollection clsObj, uint _uiModeType)
        {
            // Without loaded profile data there is nothing to query, so the out value is set to
            // null and retError is returned. Nearly every method below opens with the same guard,
            // and count and ID methods return 0 in this case.
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            // Unlike the other getters, the mode comes from the _uiModeType argument, not the
            // uiModelType field, so a caller can read either mode's section whatever the current
            // mode is. Only Const.DictateMode selects strDm; any other value, including one that
            // is neither mode, selects strTm.
            strXpath.AppendFormat( strWfAutoCollectionXPath
                    , (_uiModeType == Const.DictateMode) ? strDm : strTm );

            // getXmlNode gives null when the formatted path matches nothing. That case is reported
            // as retError with a null object rather than as an empty settings object.
            XmlNode nodeWfAutoCollection = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeWfAutoCollection == null)
            {
                clsObj = null;
                return Return.retError;
            }

            // The node text is parsed into a separate XmlDocument, so the object built from it is
            // detached: changing it leaves odProfileData as it was until some setter writes a new
            // node back.
            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeWfAutoCollection.OuterXml);
            clsObj = new CfgWfAutoCollection(xmlObj);   

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgWfWorktype]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgWfWorktype]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgWfWorktype(out CfgWfWorktype clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            // Here the mode segment comes from the uiModelType field, so the section read depends
            // on the mode this manager is in, not on the caller.
            strXpath.AppendFormat( strWfWorktypeXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm);

            XmlNode nodeWfWorktype = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeWfWorktype == null)
            {
                clsObj = null;
                return Return.retError;
            }

            // Same copy-then-construct step as in the other getters: the worktype object receives
            // its own document built from the node's OuterXml.
            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeWfWorktype.OuterXml);
            clsObj = new CfgWfWorktype(xmlObj);		

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgWfAuthor]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgWfAuthor]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgWfAuthor(out CfgWfAuthor clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            // The author path is used as is, with no mode placeholder, so both modes read the same
            // node.
            XmlNode nodeWfAuthor = odProfileData.getXmlNode(strWfAuthorXPath);
            if (nodeWfAuthor == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeWfAuthor.OuterXml);
            clsObj = new CfgWfAuthor(xmlObj);		

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgWfLogging]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgWfLogging]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgWfLogging(out CfgWfLogging clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strWfLoggingXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm);

            // A logging section missing for the current mode yields retError. There is no fallback
            // to the other mode's node or to the default data.
            XmlNode nodeWfLogging = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeWfLogging == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeWfLogging.OuterXml);
            clsObj = new CfgWfLogging(xmlObj);		

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgUsGeneral]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgUsGeneral]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgUsGeneral(out CfgUsGeneral clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strUsGeneralXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm );

            // As with the other mode-dependent getters, a general-settings node that exists only
            // under the other mode's segment is not found here.
            XmlNode nodeUsGeneral = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeUsGeneral == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeUsGeneral.OuterXml);
            clsObj = new CfgUsGeneral(xmlObj);	

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgUsKeyboard]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgUsKeyboard]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgUsKeyboard(out CfgUsKeyboard clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strUsKeyboardXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm );

            // Keyboard settings follow the same path: the mode-dependent pattern, then null on a
            // missing node, then a detached copy for the constructor.
            XmlNode nodeUsKeyboard = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeUsKeyboard == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeUsKeyboard.OuterXml);
            clsObj = new CfgUsKeyboard(xmlObj);	

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgUsPlaybackControl]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgUsPlaybackControl]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgUsPlaybackControl(out CfgUsPlaybackControl clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strUsPlaybackControlXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm );

            // A missing playback-control node for the current mode gives retError and a null
            // object.
            XmlNode nodeUsPC = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeUsPC == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeUsPC.OuterXml);
            clsObj = new CfgUsPlaybackControl(xmlObj);	

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgUsTranscribeBar]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgUsTranscribeBar]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgUsTranscribeBar(out CfgUsTranscribeBar clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            // Like the author path, the transcribe-bar path takes no mode argument, so dictate and
            // transcribe mode share one node.
            XmlNode nodeUsTranscribeBar = odProfileData.getXmlNode(strUsTranscribeBarXPath);
            if (nodeUsTranscribeBar == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeUsTranscribeBar.OuterXml);
            clsObj = new CfgUsTranscribeBar(xmlObj);

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgUsRecordingBar]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgUsRecordingBar]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgUsRecordingBar(out CfgUsRecordingBar clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            // The recording bar is read from a fixed path. GetDefaultCfgUsRecordingBar reads the
            // same path from the default data, so the two results can be compared or one used in
            // place of the other.
            XmlNode nodeUsRecordingBar = odProfileData.getXmlNode(strUsRecordingBarXPath);
            if (nodeUsRecordingBar == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeUsRecordingBar.OuterXml);
            clsObj = new CfgUsRecordingBar(xmlObj);		

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgUsRecordingBar]ªvªúðÀªÞiDefaultðl¥jB
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgUsRecordingBar]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetDefaultCfgUsRecordingBar(out CfgUsRecordingBar clsObj)
        {
            // This is the only getter here that reads odDefaultData, so its guard checks that
            // field rather than odProfileData. The result does not depend on the profile's own
            // recording-bar node, which may differ or be absent.
            if (odDefaultData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlNode nodeUsRecordingBar = odDefaultData.getXmlNode(strUsRecordingBarXPath);
            if (nodeUsRecordingBar == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeUsRecordingBar.OuterXml);
            clsObj = new CfgUsRecordingBar(xmlObj);

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgMfEmail]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgMfEmail]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgMfEmail(out CfgMfEmail clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            // strMfEmailXPath takes one format argument, the mode segment from uiModelType.
            strXpath.AppendFormat( strMfEmailXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm );

            XmlNode nodeMfEmail = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeMfEmail == null)
            {
                clsObj = null;
                return Return.retError;
            }
            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeMfEmail.OuterXml);
            // The profile-list child is located in the copy, not in odProfileData, so cutting it
            // out below never touches the stored profile entries.
            XmlNode node = xmlObj.SelectSingleNode(strMfEmailProfileListTagXPath);
            if (node != null)
            {
                // RemoveChild returns the node it removed, and a null result is treated as a
                // failed removal. The CfgMfEmail object is thus built from the e-mail section
                // without its profile entries, which are read through GetCfgMfEmailProfile and
                // GetCfgMfEmailProfileList. A copy without the list tag is used unchanged.
                if (node.ParentNode.RemoveChild(node) == null)
                {
                    clsObj = null;
                    return Return.retError;
                }
            }
            clsObj = new CfgMfEmail(xmlObj);		

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgMfEmailProfile]ªvªúðÀªÞ
        /// </summary>
        /// <param name="uiId">¤[IDð[The ID of profile]/±: 1ªË100]</param>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgMfEmailProfile]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// Return.retErrParam: p×`§G[
        /// </returns>
        public Return GetCfgMfEmailProfile(uint uiId, out CfgMfEmailProfile clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            //  p×`§(1`100)
            if (uiId < Const.uiCfgMfEmailProfileIdMin
                || uiId > Const.uiCfgMfEmailProfileIdMax)
            {
                // An ID outside the inclusive range Const.uiCfgMfEmailProfileIdMin to
                // Const.uiCfgMfEmailProfileIdMax is rejected before any lookup. It gets
                // retErrParam rather than retError, so callers can tell a bad argument from a
                // profile that is missing.
                clsObj = null;
                return Return.retErrParam;
            }

            // The pattern receives two arguments in this order: the mode segment, then the ID as
            // uint's decimal text. For example, ID 7 in dictate mode supplies strDm and "7".
            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strMfEmailProfileXPath
                            , (uiModelType == Const.DictateMode) ? strDm : strTm
                            , uiId);

            XmlNode nodeMfEmailProfile = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeMfEmailProfile == null)
            {
                clsObj = null;
                return Return.retError;
            }
            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeMfEmailProfile.OuterXml);
            // The profile object is built first, and then each non-empty stored password is
            // decrypted in place, so the caller gets plain text in strPassword and in the detail's
            // outgoing-server password.
            clsObj = new CfgMfEmailProfile(xmlObj);
            // A null or empty password is left as it is and Cryptogram is not called for it.
            if (!string.IsNullOrEmpty(clsObj.strPassword))
            {
                Cryptogram cryptgram = new Cryptogram();
                string decrypt = string.Empty;
                // If decryption fails, retError is returned while clsObj already holds the parsed
                // object, with the password still in its stored form. Callers must check the
                // return value before using clsObj.
                if (!cryptgram.ExecDecrypt(clsObj.strPassword, out decrypt))
                {
                    return Return.retError;
                }
                clsObj.strPassword = decrypt;
            }
            // The outgoing-server password lives in clsDetail and is decrypted separately. A
            // failure here also returns retError, even after strPassword above has already been
            // replaced with plain text.
            if (!string.IsNullOrEmpty(clsObj.clsDetail.strOutgoingServerPass))
            {
                Cryptogram cryptgram = new Cryptogram();
                string decrypt = string.Empty;
                if (!cryptgram.ExecDecrypt(clsObj.clsDetail.strOutgoingServerPass, out decrypt))
                {
                    return Return.retError;
                }
                // The detail is read into a local, its password is updated and it is assigned
                // back. The new value therefore reaches clsObj whether clsDetail hands out a
                // shared object or a copy.
                CfgMfEmailProfileDetail profileDetail = clsObj.clsDetail;
                profileDetail.strOutgoingServerPass = decrypt;
                clsObj.clsDetail = profileDetail;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»[Profile]ð±©êÔªÉÀ½¦ ArrayListªÆ[CfgMfEmailProfile]ªÌðÀªÞ. ¾êÔªÈªçArrayListnullð l¨·
        /// </summary>
        /// <param name="clsArray">[ObjReference]Ðõ: Ç¯³ûª± ArrayList[ObjReference]Q[CfgMfEmailProfile]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgMfEmailProfileList(out ArrayList clsArray)
        {
            clsArray = new ArrayList();
            if (odProfileData == null)
            {
                clsArray = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strMfEmailProfileListXPath
                            , (uiModelType == Const.DictateMode) ? strDm : strTm );
            // getXmlNodes returns the profile nodes under the current mode's list, and only a null
            // result counts as an error. If it returns an empty list, the loop adds nothing and
            // the caller gets an empty ArrayList with retSuccess.
            XmlNodeList nodeListMfEmailProfile = odProfileData.getXmlNodes(strXpath.ToString());
            if (nodeListMfEmailProfile == null)
            {
                clsArray = null;
                return Return.retError;
            }
            clsArray = new ArrayList();
            foreach (XmlNode node in nodeListMfEmailProfile)
            {
                XmlDocument xmlObj = new XmlDocument();
                xmlObj.LoadXml(node.OuterXml);
                CfgMfEmailProfile cfg = new CfgMfEmailProfile(xmlObj);
                // Profiles whose uiProtocol equals this one protocol value are dropped from the
                // list without any decryption. GetCfgMfEmailProfileCount counts every node, so it
                // can report more profiles than this list holds.
                if( cfg.uiProtocol != (UInt32)Protocol.E_PROTOCOL_DRAGON_ONLINE ){ // For plugin feature don't set Dragon Online
                    if( !string.IsNullOrEmpty(cfg.strPassword) ){
                        Cryptogram cryptgram = new Cryptogram();
                        string decrypt = string.Empty;
                        // A decryption failure on any profile stops the loop and returns retError.
                        // clsArray is left holding the profiles added before the failing one, in
                        // document order.
                        if( !cryptgram.ExecDecrypt( cfg.strPassword, out decrypt ) ){
                            return Return.retError;
                        }
                        cfg.strPassword = decrypt;
                    }
                    if( !string.IsNullOrEmpty(cfg.clsDetail.strOutgoingServerPass) ){
                        Cryptogram cryptgram = new Cryptogram();
                        string decrypt = string.Empty;
                        if( !cryptgram.ExecDecrypt( cfg.clsDetail.strOutgoingServerPass, out decrypt ) ){
                            return Return.retError;
                        }
                        // Same local read, update and assign-back of the detail as in
                        // GetCfgMfEmailProfile, so the plain outgoing-server password is stored on
                        // cfg before it is added.
                        CfgMfEmailProfileDetail profileDetail = cfg.clsDetail;
                        profileDetail.strOutgoingServerPass = decrypt;
                        cfg.clsDetail = profileDetail;
                    }
                    clsArray.Add(cfg);
                }
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// [The number of profiles]ÈóÐ»[CfgMfEmailProfile]Ì
        /// </summary>
        /// <returns>
        /// >= 0: ÌCfgMfEmailProfileÌ
        /// </returns>
        public int GetCfgMfEmailProfileCount()
        {
            if (odProfileData == null)
            {
                return 0;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strMfEmailProfileListXPath
                                            , (uiModelType == Const.DictateMode) ? strDm : strTm );
            // The count comes straight from the node list without building profile objects. No
            // profile data, a null list and an empty list all give 0, so a result of 0 cannot tell
            // them apart.
            XmlNodeList nodeListMfEmailProfile = odProfileData.getXmlNodes(strXpath.ToString());
            if (nodeListMfEmailProfile == null)
            {
                return 0;
            }

            return nodeListMfEmailProfile.Count;
        }

        /// <summary>
        /// ÈóÐ»[CfgMfEmailProfile]Ìvt@C¼ðlªq[CfgMfEmailProfile]´Ì¤[IDªvªúðÀªÞ
        /// </summary>
        /// <param name="strProfileName">CfgMfEmailProfilevt@C¼/½: Null¦ÌCfgMfEmailProfile]</param>
        /// <returns>
        /// =0: vt@C/CfgMfEmailProfileð¶
        /// >0: CfgMfEmailProfileÌ¤[IDlð§·
        /// </returns>
        public uint GetCfgMfEmailProfileNameToId(string strProfileName)
        {
            // A null or empty name returns 0 at once. 0 is also the not-found result below, so a
            // caller reads 0 as no match.
            if (string.IsNullOrEmpty(strProfileName)){return 0;}

            if (odProfileData == null)
            {
                return 0;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strMfEmailProfileListXPath
                                            , (uiModelType == Const.DictateMode) ? strDm : strTm );

            XmlNodeList nodeListMfEmailProfile = odProfileData.getXmlNodes(strXpath.ToString());
            if (nodeListMfEmailProfile == null)
            {
                return 0;
            }

            // Each node is parsed into a full CfgMfEmailProfile only to read its name and ID.
            // Passwords are not decrypted on this path, and no profile is skipped by protocol
            // here, unlike the list getter.
            foreach (XmlNode node in nodeListMfEmailProfile)
            {
                XmlDocument xmlObj = new XmlDocument();
                xmlObj.LoadXml(node.OuterXml);
                CfgMfEmailProfile cfg = new CfgMfEmailProfile(xmlObj);
                // String.CompareTo is case-sensitive and culture-aware, so "Office" does not match
                // "office". The first node whose name compares equal wins, so with duplicate names
                // the ID of the earlier node in document order is returned.
                if (cfg.strProfileName.CompareTo(strProfileName) == 0)
                {
                    return cfg.uiProfileId;
                }
            }

            return 0;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgMfFTP]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgMfFTP]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgMfFTP(out CfgMfFTP clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            // strMfFTPXPath is formatted with the mode segment only, like the e-mail section.
            strXpath.AppendFormat( strMfFTPXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm );

            XmlNode nodeMfFTP = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeMfFTP == null)
            {
                clsObj = null;
                return Return.retError;
            }
            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeMfFTP.OuterXml);
            // As with e-mail, the FTP profile list is removed from the detached copy only, so
            // CfgMfFTP is built without its profiles and the stored list stays intact.
            XmlNode node = xmlObj.SelectSingleNode(strMfFTPProfileListTagXPath);
            if (node != null)
            {
                // A null result from RemoveChild means the removal failed, and it is reported as
                // retError with a null object.
                if (node.ParentNode.RemoveChild(node) == null)
                {
                    clsObj = null;
                    return Return.retError;
                }
            }
            clsObj = new CfgMfFTP(xmlObj);		

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgMfFTPProfile]ªvªúðÀªÞ
        /// </summary>
        /// <param name="uiId">¤[IDð[The ID of profile]/±:p×`§ÍCfgMfEmailProfileÆ¯§¨]</param>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgMfFTPProfile]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// Return.retErrParam: p×`§G[
        /// </returns>
        public Return GetCfgMfFTPProfile(uint uiId, out CfgMfFTPProfile clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            //  p×`§(1`100)
            if (uiId < Const.uiCfgMfFTPProfileIdMin
                || uiId > Const.uiCfgMfFTPProfileIdMax)
            {
                // FTP IDs are checked against their own inclusive bounds,
                // Const.uiCfgMfFTPProfileIdMin and Const.uiCfgMfFTPProfileIdMax. As with e-mail,
                // an ID out of range returns retErrParam before any lookup.
                clsObj = null;
                return Return.retErrParam;
            }

            StringBuilder strXpath = new StringBuilder();
            // Two format arguments again: the mode segment, then the ID's decimal text.
            strXpath.AppendFormat( strMfFTPProfileXPath
                            , (uiModelType == Const.DictateMode) ? strDm : strTm
                            , uiId);

            XmlNode nodeMfFTPProfile = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeMfFTPProfile == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeMfFTPProfile.OuterXml);
            clsObj = new CfgMfFTPProfile(xmlObj);		
            // FTP profiles carry a single stored password, decrypted in place when non-empty.
            // There is no detail password step as with e-mail.
            if (!string.IsNullOrEmpty(clsObj.strPassword))
            {
                Cryptogram cryptgram = new Cryptogram();
                string decrypt = string.Empty;
                if (!cryptgram.ExecDecrypt(clsObj.strPassword, out decrypt))
                {
                    // On failure clsObj stays set to the parsed profile, with the stored password
                    // unchanged, and retError is returned.
                    return Return.retError;
                }
                clsObj.strPassword = decrypt;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»Ö[CfgMfFTPProfile]ÌªÞªðÜÞ
        /// </summary>
        /// <param name="clsArray">[ObjReference]Ðõ: Ç¯³ûª±ªÖArrayList[CfgMfFTPProfile]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgMfFTPProfileList(out ArrayList clsArray)
        {
            if (odProfileData == null)
            {
                clsArray = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strMfFTPProfileListXPath
                            , (uiModelType == Const.DictateMode) ? strDm : strTm );
            XmlNodeList nodeListMfFTPProfile = odProfileData.getXmlNodes(strXpath.ToString());
            if (nodeListMfFTPProfile == null)
            {
                clsArray = null;
                return Return.retError;
            }

            // The result list is created only after the node list has been found, so every early
            // error leaves clsArray null.
            clsArray =  new ArrayList();
            foreach (XmlNode node in nodeListMfFTPProfile)
            {
                XmlDocument xmlObj = new XmlDocument();
                xmlObj.LoadXml(node.OuterXml);
                CfgMfFTPProfile cfg = new CfgMfFTPProfile(xmlObj);
                // Unlike the e-mail list, every FTP profile node is kept, with no filter by
                // protocol. Each non-empty password is decrypted before the profile is added.
                if (!string.IsNullOrEmpty(cfg.strPassword))
                {
                    Cryptogram cryptgram = new Cryptogram();
                    string decrypt = string.Empty;
                    if (!cryptgram.ExecDecrypt(cfg.strPassword, out decrypt))
                    {
                        // A failed decryption returns retError at once, leaving clsArray with the
                        // profiles already added.
                        return Return.retError;
                    }
                    cfg.strPassword = decrypt;
                }
                clsArray.Add(cfg);
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// [The number of profiles]ÈóÐ»[CfgMfFTPProfile]Ì
        /// </summary>
        /// <returns>
        /// >=0: ÌCfgMfFTPProfileÌ
        /// </returns>
        public int GetCfgMfFTPProfileCount()
        {
            if (odProfileData == null)
            {
                return 0;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strMfFTPProfileListXPath
                                            , (uiModelType == Const.DictateMode) ? strDm : strTm );
            // Counts the FTP profile nodes for the current mode without parsing them. It returns 0
            // when the data or the list is missing.
            XmlNodeList nodeListMfFTPProfile = odProfileData.getXmlNodes(strXpath.ToString());
            if (nodeListMfFTPProfile == null)
            {
                return 0;
            }

            return nodeListMfFTPProfile.Count;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgMfSendReceive]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgMfSendReceive]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgMfSendReceive(out CfgMfSendReceive clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strMfSendReceiveXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm );

            // Send/receive settings come from the current mode's node through the usual
            // mode-formatted path and detached copy.
            XmlNode nodeMfSR = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeMfSR == null)
            {
                clsObj = null;
                return Return.retError;
            }
            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeMfSR.OuterXml);
            clsObj = new CfgMfSendReceive(xmlObj);		

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgMfProxy]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgMfProxy]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgMfProxy(out CfgMfProxy clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strMfProxyXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm );

            // The proxy section follows the same pattern: mode-formatted path, null check,
            // detached copy.
            XmlNode nodeMfProxy = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeMfProxy == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeMfProxy.OuterXml);
            clsObj = new CfgMfProxy(xmlObj);

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgMfPopSmtpAddress]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgMfPopSmtpAddress]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgMfPopSmtpAddress(out CfgMfPopSmtpAddress clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strMfPopSmtpAddressXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm );

            // The POP/SMTP address section is read the same way, with no decryption applied.
            XmlNode nodeMfPopSmtpAddress = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeMfPopSmtpAddress == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeMfPopSmtpAddress.OuterXml);
            clsObj = new CfgMfPopSmtpAddress(xmlObj);

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgDvDevice]ªvªúðÀªÞ
        /// </summary>
        /// <param name="strName">ª¨ÃªÎðlŠu½: Ç¯³ûª±ªÖdevice-name]</param>
        /// <param name="clsObj">[ObjReference]Ðõ: ÇvªúðÀªÞ¯³ûª±ªÖ[CfgDvDevice]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgDvDevice(string strName, out CfgDvDevice clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            // The pattern takes the mode segment and then strName, inserted into the expression
            // text as given. The device is therefore selected by exactly that name string, and a
            // name that matches no node gives retError.
            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strDvDeviceXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm
                    , strName);

            XmlNode nodeDvDevice = odProfileData.getXmlNode(strXpath.ToString());
            if (nodeDvDevice == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeDvDevice.OuterXml);
            clsObj = new CfgDvDevice(xmlObj);
            // The device object decrypts its own protected values through its Decrypt method. If
            // that reports false, retError is returned while clsObj still holds the object.
            if (!clsObj.Decrypt())
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ª»¸±[CfgDvDeviceList]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsArray">[ObjReference]Ðõ: Ç¯³ûª±ªÖArrayList[CfgDvDevice]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgDvDeviceList(out ArrayList clsArray)
        {
            // The null and empty cases match the other list getters: null on missing data or a
            // null node list, and an empty ArrayList with retSuccess when no device nodes are
            // returned.
            clsArray = new ArrayList();
            if (odProfileData == null)
            {
                clsArray = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strDvDeviceListXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm );

            XmlNodeList nodeListDvDevice = odProfileData.getXmlNodes(strXpath.ToString());
            if (nodeListDvDevice == null)
            {
                clsArray = null;
                return Return.retError;
            }

            clsArray =  new ArrayList();
            foreach(XmlNode node in nodeListDvDevice)
            {
                XmlDocument xmlObj = new XmlDocument();
                xmlObj.LoadXml(node.OuterXml);
                // Every device is decrypted before it is added. The first failure ends the method
                // with retError and a partly filled list.
                CfgDvDevice cfg = new CfgDvDevice(xmlObj);
                if (!cfg.Decrypt()){
                    return Return.retError;
                }
                clsArray.Add(cfg);
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgApplicationStatus]ªvªúðÀªÞ
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: Ç¯³ûª±ªÖ[CfgApplicationStatus]ª¢íªï</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return GetCfgApplicationStatus(out CfgApplicationStatus clsObj)
        {
            if (odProfileData == null)
            {
                clsObj = null;
                return Return.retError;
            }

            StringBuilder strXpath = new StringBuilder();
            strXpath.AppendFormat( strApplicationStatusXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm );

            // A missing application-status node for the current mode yields retError and a null
            // object.
            XmlNode nodeApplicationStatus = odProfileData.getXmlNode(strXpath.ToString());
            if(nodeApplicationStatus == null)
            {
                clsObj = null;
                return Return.retError;
            }

            XmlDocument xmlObj = new XmlDocument();
            xmlObj.LoadXml(nodeApplicationStatus.OuterXml);
            clsObj = new CfgApplicationStatus(xmlObj);		

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖpIªÒ¿¢§Tf[^Ìõª[CfgIdAuthorIdentifier]ªvªúðÝè·é
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: [CfgIdAuthorIdentifier]Q</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public virtual Return SetCfgIdAuthorIdentifier(CfgIdAuthorIdentifier clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            // The element is created by odProfileData.XML so that it belongs to the document it
            // will be inserted into. A node taken directly from clsObj.XML belongs to another
            // XmlDocument and cannot be inserted there as is.
            XmlElement element = odProfileData.XML.CreateElement("Author");
            // The type and enable flags are written as attributes from the object's uint fields,
            // so uiType 1 becomes type="1". The children come from the InnerXml of clsObj.XML's
            // first child, so attributes on that child itself are not carried over.
            element.SetAttribute("type", clsObj.uiType.ToString());
            element.SetAttribute(WfFormatAttributeEnable, clsObj.uiEnable.ToString());
            element.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // Whatever node the fixed identifier path selects is replaced by the new element, and
            // a false result from replaceXmlNode becomes retError. The path has no mode segment,
            // so both modes share this node.
            if (!odProfileData.replaceXmlNode(strIdAuthorIdentifierXPath, element))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»¼üJpIªÒ¿¢§Tf[^Ìõª[CfgIdTranscriptionistIdentifier]ªvªúðÝè·é
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: [CfgIdTranscriptionistIdentifier]Q</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public virtual Return SetCfgIdTranscriptionistIdentifier(CfgIdTranscriptionistIdentifier clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            // Same shape as the author identifier setter, but with the Transcriptionist tag and
            // its own fixed path. Type and enable again come from the object's fields.
            XmlElement element = odProfileData.XML.CreateElement("Transcriptionist");
            element.SetAttribute("type", clsObj.uiType.ToString());
            element.SetAttribute(WfFormatAttributeEnable, clsObj.uiEnable.ToString());
            element.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(strIdTranscriptionistIdentifierXPath, element))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgMnDeviceDetector]ªvªúðÝè·é
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: [CfgMnDeviceDetector]Q</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public virtual Return SetCfgMnDeviceDetector(CfgMnDeviceDetector clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            // No attributes are set on this element; only the inner content of clsObj's first
            // child is carried into the new DeviceDetector node.
            XmlElement element = odProfileData.XML.CreateElement("DeviceDetector");
            element.InnerXml = clsObj.XML.FirstChild.InnerXml;

            if (!odProfileData.replaceXmlNode(strMnDeviceDetectorXPath, element))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgMnProvideFeedback] Q[ProvideFeedbackvºOic[^©ª[objCfgMnProvideFeedback]l¨Ýè·é
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ:[CfgMnProvideFeedback]l¾ª´¯³ûªÈ¦k ¤[²Ú×yæ¾Gv.doc| click here 5.2.2.6]</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public Return SetCfgMnProvideFeedback(CfgMnProvideFeedback clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            // The tag name comes from the strMnProvideFeedback field, and as in the other setters
            // only the inner content is copied before the node at strMnProvideFeedbackXPath is
            // replaced.
            XmlElement element = odProfileData.XML.CreateElement( strMnProvideFeedback );
            element.InnerXml = clsObj.XML.FirstChild.InnerXml;
            if (!odProfileData.replaceXmlNode(strMnProvideFeedbackXPath, element))
            {
                return Return.retError;
            }

            return Return.retSuccess;
        }

        /// <summary>
        /// ÈóÐ»ªÖ[CfgFdFolder]ªvªúðÝè·é
        /// </summary>
        /// <param name="clsObj">[ObjReference]Ðõ: [CfgFdFolder]Q</param>
        /// <returns>
        /// Return.retSuccess: ¬÷I¹
        /// Return.retError: G[I¹
        /// </returns>
        public virtual Return SetCfgFdFolder(CfgFdFolder clsObj)
        {
            // The public setter only delegates, and since it is virtual a derived class can change
            // what happens around the write. SetCfgFdFolderToProfile remains available for the
            // in-memory store itself.
            return SetCfgFdFolderToProfile(clsObj);
        }

        /// <summary>
        /// Sets the folder in the profile in memory only (no save, no event, whatever the class of this object).
        /// </summary>
        protected Return SetCfgFdFolderToProfile(CfgFdFolder clsObj)
        {
            if (odProfileData == null)
            {
                return Return.retError;
            }

            // ApplyMail and ApplyFTP run before clsObj.XML is read below, so any state they update
            // on the folder is part of the serialized content.
            clsObj.ApplyMail();
            clsObj.ApplyFTP();

            StringBuilder strXpath = new StringBuilder();
            // The target path is formatted with the mode segment and the folder's uiType, so each
            // folder type has its own node within each mode.
            strXpath.AppendFormat( strFdFolderXPath
                    , (uiModelType == Const.DictateMode) ? strDm : strTm, clsObj.uiType);

            // The new Folder element carries the parent and type as attributes taken from the
            // object's fields, and its children come from the first child of clsObj.XML.
            XmlElement element = odProfileData.XML.CreateElement("Folder");
            element.SetAttribute( FdFolderParentName, clsObj.uiParent.ToString());
            element.SetAttribute("type", clsObj.uiType.ToString());
            element.InnerXml = clsObj.XML.FirstChild.InnerXml;

            // The password is encrypted only into the new element, and clsObj.strPassword keeps
            // its plain value. The encryption and the password-node lookup both happen before
            // replaceXmlNode, so a failure in either returns retError with the profile untouched.
            if (!string.IsNullOrEmpty(clsObj.strPassword))
            {
                Cryptogram cryptgram = new Cryptogram();
                string encrypt = string.Empty;
                if (!cryptgram.ExecEncrypt(clsObj.strPassword, out encrypt))
                {
                    return Return.retError;
                }
                // cstrFolderPasswordXPath is evaluated relative to the new element. If the
                // serialized folder has no such node, the call fails even though a password was
                // supplied.
                XmlNode nodePassword = element.SelectSingleNode(cstrFolderPasswordXPath);
                if (nodePassword == null)
                {
                    return Return.retError;
                }
                nodePassword.InnerText = encrypt;
            }
            // The folder node is replaced before the mirroring below, so every later failure
            // returns retError with this replacement already in place.
            if (!odProfileData.replaceXmlNode(strXpath.ToString(), element))
            {
                return Return.retError;
            }

            // parent is resolved only for a custom folder (uiType at least uiCustomFolderMinValue)
            // whose uiParent lies below that value. For any other folder it stays FolderType.None
            // and takes no part in the mirroring decision.
            FolderType parent = FolderType.None;
            if (clsObj.uiType >= uiCustomFolderMinValue
                && clsObj.uiParent < uiCustomFolderMinValue)
            {
                // If GetParentOfCustomFolder fails, the method returns retError. The folder node
                // written above stays replaced and no mirroring is done.
                if (!GetParentOfCustomFolder(clsObj, out parent))
                {
                    return Return.retError;
                }
            }

            //
            // ÚªnðÝè·é
            //
            if (uiModelType == Const.DictateMode)
            {
                // Since && binds tighter than ||, this condition reads: a built-in folder from
                // _3_TEMPLATE to _9_WORDPROCESSING, or a custom folder whose resolved parent is in
                // that range, or the _2_COMMENT folder. Only these folders get their name and path
                // copied to the transcription side.
                if ((clsObj.uiType >= (uint)FolderType._3_TEMPLATE && clsObj.uiType <= (uint)FolderType._9_WORDPROCESSING)
                    || clsObj.uiType >= uiCustomFolderMinValue
                    && (parent >= FolderType._3_TEMPLATE && parent <= FolderType._9_WORDPROCESSING)
                    || clsObj.uiType == (uint)FolderType._2_COMMENT)
                {
                    uint uiTransType;
                    // Built-in dictate types map to transcribe counterparts; for example
                    // _5_TRANSCRIPTION becomes _105_TM_NORMAL and _2_COMMENT becomes _102_TM_NOTE.
                    // A custom folder falls to default and keeps its own uiType, so it is mirrored
                    // onto the same custom type number under the other mode.
                    switch (clsObj.uiType)
                    {
                        case (uint)FolderType._3_TEMPLATE:         uiTransType = (uint)FolderType._103_TM_REFERENCE; break;
                        case (uint)FolderType._4_EXPRESSION:       uiTransType = (uint)FolderType._104_TM_TEMPLATE; break;
                        case (uint)FolderType._5_TRANSCRIPTION:    uiTransType = (uint)FolderType._105_TM_NORMAL; break;
                        case (uint)FolderType._6_STANDARD1:        uiTransType = (uint)FolderType._106_TM_NORMAL1; break;
                        case (uint)FolderType._7_STANDARD2:        uiTransType = (uint)FolderType._107_TM_NORMAL2; break;
                        case (uint)FolderType._8_STANDARD3:        uiTransType = (uint)FolderType._108_TM_NORMAL3; break;
                        case (uint)FolderType._9_WORDPROCESSING: uiTransType = (uint)FolderType._109_TM_NORMAL4; break;
                        case (uint)FolderType._19_CLINICAL_STATISTICS:  uiTransType = (uint)FolderType._120_TM_CLINICAL_STATISTICS; break;

                        case (uint)FolderType._2_COMMENT:          uiTransType = (uint)FolderType._102_TM_NOTE; break;
                        default:                             uiTransType = clsObj.uiType; break;
                    }

                    StringBuilder strName = new StringBuilder();
                    // The counterpart Folder is addressed by the mapped type under
                    // TranscriptionInformation. Only its Name and Path are overwritten, and its
                    // other settings stay as they were.
                    strName.AppendFormat("/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type='{0}']/Attribultes/Name", uiTransType);
                    odProfileData.setValue(strName.ToString(), clsObj.strName);

                    StringBuilder strPath = new StringBuilder();
                    strPath.AppendFormat("/Profile/TranscriptionInformation/FolderDesign/FolderList/Folder[@type='{0}']/Attribultes/Path", uiTransType);
                    odProfileData.setValue(strPath.ToString(), clsObj.strPath);
                }
            }
            else if (uiModelType == Const.TranscribeMode)
            {
                // The transcribe-mode case is the reverse: built-in folders from _103_TM_REFERENCE
                // to _109_TM_NORMAL4, custom folders whose resolved parent is in that range, or
                // _102_TM_NOTE. The same && over || grouping applies.
                if ((clsObj.uiType >= (uint)FolderType._103_TM_REFERENCE && clsObj.uiType <= (uint)FolderType._109_TM_NORMAL4)
                    || clsObj.uiType >= uiCustomFolderMinValue
                    && (parent >= FolderType._103_TM_REFERENCE && parent <= FolderType._109_TM_NORMAL4)
                    || clsObj.uiType == (uint)FolderType._102_TM_NOTE)
                {
                    uint uiDictType;
                    // This table inverts the dictate-side one; for example _104_TM_TEMPLATE maps
                    // back to _4_EXPRESSION. Custom types again keep their own number through the
                    // default branch.
                    switch (clsObj.uiType)
                    {
                        case (uint)FolderType._103_TM_REFERENCE:         uiDictType = (uint)FolderType._3_TEMPLATE; break;
                        case (uint)FolderType._104_TM_TEMPLATE:          uiDictType = (uint)FolderType._4_EXPRESSION; break;
                        case (uint)FolderType._105_TM_NORMAL:            uiDictType = (uint)FolderType._5_TRANSCRIPTION; break;
                        case (uint)FolderType._106_TM_NORMAL1:           uiDictType = (uint)FolderType._6_STANDARD1; break;
                        case (uint)FolderType._107_TM_NORMAL2:           uiDictType = (uint)FolderType._7_STANDARD2; break;
                        case (uint)FolderType._108_TM_NORMAL3:           uiDictType = (uint)FolderType._8_STANDARD3; break;
                        case (uint)FolderType._109_TM_NORMAL4: uiDictType = (uint)FolderType._9_WORDPROCESSING; break;
                        case (uint)FolderType._120_TM_CLINICAL_STATISTICS:  uiDictType = (uint)FolderType._19_CLINICAL_STATISTICS; break;

                        case (uint)FolderType._102_TM_NOTE:              uiDictType = (uint)FolderType._2_COMMENT; break;
                        default:                                   uiDictType = clsObj.uiType; break;
                    }

                    StringBuilder strName = new StringBuilder();
                    // The target is under AuthorInformation, the counterpart of the
                    // TranscriptionInformation path used in the dictate branch. Again only Name
                    // and Path are copied.
                    strName.AppendFormat("/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type='{0}']/Attribultes/Name", uiDictType);
                    odProfileData.setValue(strName.ToString(), clsObj.strName);

                    StringBuilder strPath = new StringBuilder();
                    strPath.AppendFormat("/Profile/AuthorInformation/FolderDesign/FolderList/Folder[@type='{0}']/Attribultes/Path", uiDictType);
                    odProfileData.setValue(strPath.ToString(), clsObj.strPath);
                }
            }
            // A mode value that is neither Const.DictateMode nor Const.TranscribeMode skips
            // mirroring entirely. retSuccess reflects only that the folder node itself was stored.
            return Return.retSuccess;
        }
	}
}
