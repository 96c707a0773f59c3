/*
 * Builds and parses the small XML messages, rooted at ua_service, that carry account login, logout
 * and get-info exchanges, and requests that register or check an lm endpoint by address and port.
 * The public methods are thin wrappers: each picks a message kind, and for account messages a
 * direction, then hands off to one of two private string builders or two private parsers. The
 * builders join strings in a fixed element order, and the parsers read back the same element
 * paths. A parser loads a fresh XmlDocument with entity resolution off, requires the XML
 * declaration, and checks the request or response element and its name attribute before reading
 * data. On a failed check or a caught exception, a parser returns blank fields instead of partial
 * ones.
 */
using System;
using System.Security;
using System.Text;
using System.Xml;

using DSSP.FL;
using UTY;

namespace UASCommSpace
{
    /// <summary>
    /// Holds no instance fields, only constants, so separate calls share no state and their order
    /// does not matter.
    /// </summary>
    class ModuleXMLMethod
    {
        /// <summary>
        /// Selects the name attribute value and, for account messages, the login status.
        /// MessageBroken matches no switch case, so a message built with it gets an empty name
        /// attribute, and parsing with it cannot match a non-empty name.
        /// </summary>
        private enum InsideXML
        {
            MessageBroken = 0,
            Login,
            Logout,
            GetInfo,
            RegUpdate,
            AccessCheck
        }

        /// <summary>
        /// Request and Response choose the element that carries the name attribute, and only
        /// Response adds a result element.
        /// </summary>
        private enum _Direction
        {
            Request = 0,
            Response
        }


        /// <summary>
        /// Absolute XPath paths that follow the nesting written by MakeDsspMessage: ua_service,
        /// then data, then acc.
        /// </summary>
        private const string _cNodeTitleOfName = "/ua_service/data/acc/name";
        private const string _cNodeTitleOfModule = "/ua_service/data/acc/module";

        /// <summary>
        /// The lm paths follow the nesting written by MakeDsspRequestMessageForLm.
        /// </summary>
        private const string _cNodeTitleOfAddress = "/ua_service/data/lm/address";
        private const string _cNodeTitleOfPort = "/ua_service/data/lm/port";

        /// <summary>
        /// Exactly one of these elements appears in a message, and its name attribute holds one of
        /// the dssp_msg values below.
        /// </summary>
        private const string _cNodeTitleOfRequest = "/ua_service/request";
        private const string _cNodeTitleOfResponse = "/ua_service/response";

        /// <summary>
        /// These strings are written into the name attribute and then compared exactly, case
        /// included, when a message is parsed.
        /// </summary>
        private const string _cDsspMsgLogin = "dssp_msg_login";
        private const string _cDsspMsgLogout = "dssp_msg_logout";
        private const string _cDsspMsgGetInfo = "dssp_msg_get_info";
        private const string _cDsspMsgRegLm = "dssp_msg_reg_lm";
        private const string _cDsspMsgChkLm = "dssp_msg_chk_lm";

        /// <summary>
        /// Status codes: "01" is set for login and get-info, "10" for logout. "01" is also the
        /// result value MakeGetInfoResponse sends.
        /// </summary>
        private const string cACCOUNTSTART = "01";
		private const string cACCOUNTSTOP  = "10";

        /// <summary>
        /// Read only by GetLicenseNotice. MakeDsspMessage writes this element only for responses.
        /// </summary>
        private const string _cNodeTitleOfResponseResult = "/ua_service/result";

        /// <summary>
        /// Builds an account message. Kinds other than Login, Logout and GetInfo leave strMsgType
        /// null, and string concatenation then emits name="". The account and module names are
        /// passed through SecurityElement.Escape, so characters such as &lt; and &amp; come out as
        /// entities.
        /// </summary>
        private string MakeDsspMessage(InsideXML MTypeEnum, _Direction DirEnum, string strAccountName, string strModuleName, string strResult)
        {
            string strRequestXml = null;
            string strMsgType = null;

            string strRrDsspDirection = null;

            StringBuilder strbuilder = new StringBuilder();

            switch (MTypeEnum)
            {
                case InsideXML.Login:
                    strMsgType = _cDsspMsgLogin;
                    break;

                case InsideXML.Logout:
                    strMsgType = _cDsspMsgLogout;
                    break;

                case InsideXML.GetInfo:
                    strMsgType = _cDsspMsgGetInfo;
                    break;
            }

            switch (DirEnum)
            {
                case _Direction.Request:
                    strRrDsspDirection = "request";
                    break;

                case _Direction.Response:
                    strRrDsspDirection = "response";
                    break;
            }

            // The declaration must come first, because every parser rejects a document whose first
            // child is not the declaration node.
            strbuilder.Append(@"<?xml version=""1.0"" encoding=""UTF-8"" ?>");
            strbuilder.Append(@"<ua_service revision=""0001"">");
            strbuilder.Append(@"<" + strRrDsspDirection + @" name=""" + strMsgType + @"""/>");
            strbuilder.Append(@"<data>");
            strbuilder.Append(@"<acc>");
            strbuilder.Append(@"<name>" + SecurityElement.Escape(strAccountName) + @"</name>");
            strbuilder.Append(@"<module>" + SecurityElement.Escape(strModuleName) + @"</module>");
            strbuilder.Append(@"</acc>");
            strbuilder.Append(@"</data>");
            // Only responses get a result element. Requests pass null for strResult, and that
            // value is never used.
            if (DirEnum == _Direction.Response)
            {
                strbuilder.Append(@"<result>" + strResult + @"</result>");
            }
            strbuilder.Append(@"</ua_service>");

            strRequestXml = strbuilder.ToString();

            return strRequestXml;

        }

        /// <summary>
        /// Parses an account message and checks, in order: the declaration, then the request or
        /// response element, then a name attribute equal to the expected type, then the acc name,
        /// then the module. On success it returns both names plus a Status taken from the message
        /// kind, not from the message. A valid logout response, for example, yields Status "10".
        /// </summary>
        private TableItem AnalyzeDsspMessage(InsideXML MTypeEnum, _Direction DirEnum, string strReadMessage)
        {
            TableItem AccountStruct = new TableItem(null);

            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities named in the
            // incoming text.
            xmldoc.XmlResolver = null;

            XmlNode xmlnode;

            XmlAttribute xmlatt;

            string strMsgType = null;
            string strTypeOfResponse = null;
            string strLoginStatus = null;

            bool bAnalyzeResult = true;

            switch (MTypeEnum)
            {
                case InsideXML.Login:
                    strMsgType = _cDsspMsgLogin;
                    strLoginStatus = cACCOUNTSTART;
                    break;

                case InsideXML.Logout:
                    strMsgType = _cDsspMsgLogout;
					strLoginStatus = cACCOUNTSTOP;
					break;

                case InsideXML.GetInfo:
                    strMsgType = _cDsspMsgGetInfo;
                    strLoginStatus = cACCOUNTSTART;
                    break;
            }

            switch (DirEnum)
            {
                case _Direction.Request:
                    strTypeOfResponse = _cNodeTitleOfRequest;
                    break;

                case _Direction.Response:
                    strTypeOfResponse = _cNodeTitleOfResponse;
                    break;
            }

            // Null or empty input skips parsing but leaves bAnalyzeResult true, so the clearing
            // step below does not run. The caller gets the item exactly as TableItem(null) built
            // it.
            if (!string.IsNullOrEmpty(strReadMessage))
            {
                try
                {
                    xmldoc.LoadXml(strReadMessage);
                    // The declaration node is named "xml". A well-formed document without one,
                    // such as one starting at ua_service, is treated as a failure.
                    if (xmldoc.FirstChild.Name != "xml")
                    {
                        bAnalyzeResult = false;
					}
                    else
                    {
                        // Analyze request / response
                        xmlnode = xmldoc.SelectSingleNode(strTypeOfResponse);
                        if (xmlnode == null)
                        {
                            bAnalyzeResult = false;
                        }
                        else
                        {
                            // Get Message Type
                            xmlatt = xmlnode.Attributes["name"];
                            // A missing attribute or another message type fails the parse. A
                            // logout response passed through the login path, for example, is
                            // rejected here.
                            if (xmlatt == null)
                            {
                                bAnalyzeResult = false;
                            }
                            else if (xmlatt.Value != strMsgType)
                            {
                                bAnalyzeResult = false;
                            }
                            else
                            {
                                // Get AccountName
                                xmlnode = xmldoc.SelectSingleNode(_cNodeTitleOfName);
                                if (xmlnode == null)
                                {
                                    bAnalyzeResult = false;
                                }
                                else
                                {
                                    // InnerText returns the text with entities decoded, so a name
                                    // escaped by MakeDsspMessage comes back in its original form.
                                    AccountStruct.AccountName = xmlnode.InnerText;

                                    // Get Module Name
                                    xmlnode = xmldoc.SelectSingleNode(_cNodeTitleOfModule);
                                    if (xmlnode == null)
                                    {
                                        bAnalyzeResult = false;
                                    }
                                    else
                                    {
                                        AccountStruct.ModuleName = xmlnode.InnerText;
                                        // Status is set only once both name nodes have been found.
                                        // AccountName may already be set when the module lookup
                                        // fails, and the clearing step removes it.
                                        AccountStruct.Status = strLoginStatus;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (XmlException)
                {
                    // Exceptions from loading or navigating the document are turned into the same
                    // failure flag as a failed check. Other exception types still reach the
                    // caller.
                    bAnalyzeResult = false;
                }
                catch (NullReferenceException)
                {
                    bAnalyzeResult = false;
                }
                catch (ArgumentException)
                {
                    bAnalyzeResult = false;
                }
                catch (InvalidOperationException)
                {
                    bAnalyzeResult = false;
                }
            }

            // All three fields are cleared together, so a failure part-way through never leaves
            // AccountName set without ModuleName.
            if (!bAnalyzeResult)
            {
                AccountStruct.AccountName = null;
                AccountStruct.ModuleName = null;
                AccountStruct.Status = null;
            }

            return AccountStruct;
        }


        private string MakeDsspRequestMessageForLm(InsideXML MTypeEnum, string strAddress, int nPort)
        {
            string strRequestXml = string.Empty;
            string strRequestType = string.Empty;
            StringBuilder strbuilderRequestXml = new StringBuilder();

            switch (MTypeEnum)
            {
                case InsideXML.RegUpdate:
                    strRequestType = _cDsspMsgRegLm;
                    break;

                case InsideXML.AccessCheck:
                    strRequestType = _cDsspMsgChkLm;
                    break;

                // Kinds other than RegUpdate and AccessCheck keep the empty type, which emits
                // name="".
                default:
                    break;
            }

            strbuilderRequestXml.Append(@"<?xml version=""1.0"" encoding=""UTF-8"" ?>");
            strbuilderRequestXml.Append(@"<ua_service revision=""0001"">");
            strbuilderRequestXml.Append(@"<request name=""" + strRequestType + @"""/>");
            strbuilderRequestXml.Append(@"<data>");
            strbuilderRequestXml.Append(@"<lm>");
            strbuilderRequestXml.Append(@"<address>" + strAddress + @"</address>");
            strbuilderRequestXml.Append(@"<port>" + Convert.ToString(nPort) + @"</port>");
            strbuilderRequestXml.Append(@"</lm>");
            strbuilderRequestXml.Append(@"</data>");
            strbuilderRequestXml.Append(@"</ua_service>");
            strRequestXml = strbuilderRequestXml.ToString();

            return strRequestXml;
        }

        /// <summary>
        /// Reads only the response element of an lm message. It checks the name attribute, then
        /// reads the address, then parses the port as an int. A port of "abc" throws
        /// FormatException, and "99999999999" throws OverflowException. Both are caught, so the
        /// caller gets a fresh LmInfoStruct.
        /// </summary>
        private LmInfoStruct AnalyzeDsspResponseMessageForLm(InsideXML MtypeEnum, string strReadMessage)
        {
            LmInfoStruct LmInfo = new LmInfoStruct();

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            XmlNode xmlnode;
            XmlAttribute xmlatt;

            string strExpectedResponseType = string.Empty;
            bool bAnalyzeResultFlag = true;

            switch (MtypeEnum)
            {
                case InsideXML.RegUpdate:
                    strExpectedResponseType = _cDsspMsgRegLm;
                    break;

                case InsideXML.AccessCheck:
                    strExpectedResponseType = _cDsspMsgChkLm;
                    break;

                default:
                    break;
            }

            if (!string.IsNullOrEmpty(strReadMessage))
            {
                try
                {
                    xmldoc.LoadXml(strReadMessage);
                    // The declaration rule is the same as for account messages, so the two parsers
                    // accept the same document shapes.
                    if (xmldoc.FirstChild.Name != "xml")
                    {
                        bAnalyzeResultFlag = false;
                    }
                    else
                    {
                        // Analyize Response
                        xmlnode = xmldoc.SelectSingleNode(_cNodeTitleOfResponse);
                        if (xmlnode == null)
                        {
                            bAnalyzeResultFlag = false;
                        }
                        else
                        {
                            // Get Response Type
                            xmlatt = xmlnode.Attributes["name"];
                            if (xmlatt == null)
                            {
                                bAnalyzeResultFlag = false;
                            }
                            else if (xmlatt.Value != strExpectedResponseType)
                            {
                                bAnalyzeResultFlag = false;
                            }
                            else
                            {
                                // Get Lm Address
                                xmlnode = xmldoc.SelectSingleNode(_cNodeTitleOfAddress);
                                if (xmlnode == null)
                                {
                                    bAnalyzeResultFlag = false;
                                }
                                else
                                {
                                    // The address is kept only if the port lookup and conversion
                                    // also succeed. Otherwise the whole struct is replaced below.
                                    LmInfo.strAddress = xmlnode.InnerText;

                                    // Get Lm Port
                                    xmlnode = xmldoc.SelectSingleNode(_cNodeTitleOfPort);
                                    if (xmlnode == null)
                                    {
                                        bAnalyzeResultFlag = false;
                                    }
                                    else
                                    {
                                        LmInfo.nPort = Convert.ToInt32(xmlnode.InnerText);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (XmlException)
                {
                    bAnalyzeResultFlag = false;
                }
                catch (NullReferenceException)
                {
                    bAnalyzeResultFlag = false;
                }
                catch (ArgumentException)
                {
                    bAnalyzeResultFlag = false;
                }
                catch (InvalidOperationException)
                {
                    bAnalyzeResultFlag = false;
                }
                catch (FormatException)
                {
                    bAnalyzeResultFlag = false;
                }
                catch (OverflowException)
                {
                    bAnalyzeResultFlag = false;
                }
            }

            if (bAnalyzeResultFlag == false)
            {
                // Null or empty input never reaches this point with the flag false. The struct
                // returned for it is the one built at the start, so both paths give a freshly
                // constructed value.
                LmInfo = new LmInfoStruct();
            }

            return LmInfo;
        }

        /// <summary>
        /// Login requests carry only the account and module names. Any status held in
        /// SendDataStruct is not sent.
        /// </summary>
        public string MakeLoginRequest(TableItem SendDataStruct)
        {
            string strRequestXml = null;

            strRequestXml = MakeDsspMessage(InsideXML.Login, _Direction.Request, SendDataStruct.AccountName, SendDataStruct.ModuleName, null);

            return strRequestXml;
        }

        /// <summary>
        /// The empty TableItem built first is replaced by the parser's result. A matching
        /// dssp_msg_login response yields Status "01", and anything else yields null fields.
        /// </summary>
        public TableItem AnalyzeLoginResponse(string strReadMessage)
        {
            TableItem AccountStruct = new TableItem(null);

            AccountStruct = AnalyzeDsspMessage(InsideXML.Login, _Direction.Response, strReadMessage);

            return AccountStruct;
        }

        /// <summary>
        /// Logout requests have the same layout as login requests and differ only in the name
        /// attribute.
        /// </summary>
        public string MakeLogoutRequest(TableItem SendDataStruct)
        {
            string strRequestXml = null;

            strRequestXml = MakeDsspMessage(InsideXML.Logout, _Direction.Request, SendDataStruct.AccountName, SendDataStruct.ModuleName, null);

            return strRequestXml;
        }

        /// <summary>
        /// Unlike the other account builders, this one produces a response and fixes its result to
        /// the start code "01".
        /// </summary>
        public string MakeGetInfoResponse(TableItem SendDataStruct)
        {
            string strRequestXml = null;

            strRequestXml = MakeDsspMessage(InsideXML.GetInfo, _Direction.Response, SendDataStruct.AccountName, SendDataStruct.ModuleName, cACCOUNTSTART);

            return strRequestXml;
        }

        /// <summary>
        /// Wraps the lm builder with the register type. Only the address and port of the struct are
        /// used.
        /// </summary>
        public string MakeRegistryUpdateRequest(LmInfoStruct SendDataStruct)
        {
            string strResponseXml = null;

            strResponseXml = MakeDsspRequestMessageForLm(InsideXML.RegUpdate, SendDataStruct.strAddress, SendDataStruct.nPort);

            return strResponseXml;
        }

        /// <summary>
        /// Same layout as the register request, with only the name attribute changed.
        /// </summary>
        public string MakeAccessCheckRequest(LmInfoStruct SendDataStruct)
        {
            string strResponseXml = null;

            strResponseXml = MakeDsspRequestMessageForLm(InsideXML.AccessCheck, SendDataStruct.strAddress, SendDataStruct.nPort);

            return strResponseXml;
        }

        /// <summary>
        /// Succeeds only when the response's name attribute is dssp_msg_reg_lm. A check response is
        /// rejected here.
        /// </summary>
        public LmInfoStruct AnalyzeRegistryUpdateResponse(string strReadMessage)
        {
            LmInfoStruct LmInfo = new LmInfoStruct();

            LmInfo = AnalyzeDsspResponseMessageForLm(InsideXML.RegUpdate, strReadMessage);

            return LmInfo;
        }

        /// <summary>
        /// Succeeds only for dssp_msg_chk_lm responses, and returns the address and port the
        /// responder sent back.
        /// </summary>
        public LmInfoStruct AnalyzeAccessCheckResponse(string strReadMesssage)
        {
            LmInfoStruct LmInfo = new LmInfoStruct();

            LmInfo = AnalyzeDsspResponseMessageForLm(InsideXML.AccessCheck, strReadMesssage);

            return LmInfo;
        }

        /// <summary>
        /// Returns the text of the top-level result element, or an empty string for null or empty
        /// input, a missing declaration, a missing result element or malformed XML. It does not
        /// check the request or response element or the message type, so any ua_service document
        /// with a result element is read.
        /// </summary>
        public string GetLicenseNotice(string strReturnMessage)
        {
            string strNoticeMessage = null;

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;

            try
            {
                if (string.IsNullOrEmpty(strReturnMessage))
                {
                    strNoticeMessage = "";
                    return strNoticeMessage;
                }

                // Only XmlException is caught here. The early returns and the fallback assignments
                // together ensure that no path returns null.
                xmldoc.LoadXml(strReturnMessage);
                if (xmldoc.FirstChild.Name != "xml")
                {
                    strNoticeMessage = "";
                    return strNoticeMessage;
                }

                XmlNode xmlnode = xmldoc.SelectSingleNode(_cNodeTitleOfResponseResult);
                if (null != xmlnode)
                {
                    strNoticeMessage = xmlnode.InnerText;
                }
                else
                {
                    strNoticeMessage = "";
                }
            }
            catch (XmlException)
            {
                strNoticeMessage = "";
            }

            return strNoticeMessage;
        }
    }
}
