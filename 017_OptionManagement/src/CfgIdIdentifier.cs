/*
 * Reads and writes one user's identification data in an XML profile, for a user type chosen by a
 * subclass. The constructor turns a path prefix into full XPaths for every field, and the
 * properties pass these to the inherited getValue, setValue and getUintValue. Version and
 * start-time data are kept separately, in an ApplicationStatus section of a second, root document:
 * the constructor copies that section into its own XmlDocument, reads come from the copy, and each
 * successful write replaces the children of the original node with the copy's children. Setting
 * the group name also updates the option lock in the root document.
 */
using System;
using System.Xml;

namespace OptionManagement
{
    public class CfgIdIdentifier : XmlData
    {
        /// <summary>
        /// UserIdentifierタイプ: the product gives every user type 1 at start
        /// </summary>
        public enum UiTypes : uint
        {
            LANGUAGE_INDEPENDENT = 1
        }

        /// <summary>
        /// strType is the path prefix, for example /Author, and strInformationType names the
        /// section under /Profile that holds the application status. xmlRootDoc must not be null,
        /// because it is queried here.
        /// </summary>
        public CfgIdIdentifier(XmlDocument xmlDoc, string strType, string strInformationType, XmlDocument xmlRootDoc)
            : base(xmlDoc)
        {
            // Each XPath is the prefix followed by a fixed suffix: with /Author, FirstName becomes
            // /Author/UserIdentifier/FirstName and uiType becomes /Author/@type.
            strFirstNameXPath = strType + strFirstNameXPath_suffix;
            strLastNameXPath = strType + strLastNameXPath_suffix;
            strFullNameXPath = strType + strFullNameXPath_suffix;
            strLoginIDXPath = strType + strLoginIDXPath_suffix;
            strEmailAddressXPath = strType + strEmailAddressXPath_suffix;
            strPhoneNumberXPath = strType + strPhoneNumberXPath_suffix;
            strDepartmentXPath = strType + strDepartmentXPath_suffix;
            strNetworkEnvironmentXPath = strType + strNetworkEnvironmentXPath_suffix;
            strUserNotesXPath = strType + strUserNotesXPath_suffix;
            strGroupXPath = strType + strGroupXPath_suffix;
            strGroupNameXPath = strType + strGroupNameXPath_suffix;
            strGroupNotesXPath = strType + strGroupNotesXPath_suffix;
            uiTypeXPath = strType + uiTypeXPath_suffix;
            uiEnableXPath = strType + uiEnableXPath_suffix;
            xmlRoot = xmlRootDoc;

            // With AuthorInformation the path becomes
            // /Profile/AuthorInformation/ApplicationStatus.
            string strXPath = string.Format(cstrApplicationStatusXPath, strInformationType);
            XmlNode xmlFocus = xmlRootDoc.SelectSingleNode(strXPath);
            // When the section is missing, the constructor stops here and both status fields stay
            // null; status reads then give an empty string, and writes change nothing and report
            // false.
            if (null == xmlFocus)
            {
                return;
            }
            // The status is loaded into its own document from OuterXml; writes through
            // setApplicationStatusValue are copied back to the node in xmlRootDoc.
            xmlApplicationStatusSource = xmlFocus;
            xmlApplicationStatus = new XmlDocument();
            // The copy's root element is the ApplicationStatus element itself, which is why the
            // status XPaths below begin with /ApplicationStatus rather than /Profile.
            xmlApplicationStatus.LoadXml(xmlFocus.OuterXml);
        }

        /// <summary>
        /// 姓
        /// </summary>
        private string strFirstNameXPath;

        /// <summary>
        /// 名前
        /// </summary>
        private string strLastNameXPath;

        /// <summary>
        /// 承認者補足名称
        /// </summary>
        private string strFullNameXPath;

        /// <summary>
        /// ネットワーク環境
        /// </summary>
        private string strNetworkEnvironmentXPath;

        /// <summary>
        /// ログイン ID
        /// </summary>
        private string strLoginIDXPath;

        /// <summary>
        /// Eメール
        /// </summary>
        private string strEmailAddressXPath;

        /// <summary>
        /// 電話番号
        /// </summary>
        private string strPhoneNumberXPath;

        /// <summary>
        /// 部署名称
        /// </summary>
        private string strDepartmentXPath;

        /// <summary>
        /// 承認者メモ
        /// </summary>
        private string strUserNotesXPath;

        /// <summary>
        /// グループ
        /// </summary>
        private string strGroupXPath;

        /// <summary>
        /// 集中利用名称
        /// </summary>
        private string strGroupNameXPath;

        /// <summary>
        /// 集中利用メモ
        /// </summary>
        private string strGroupNotesXPath;

        /// <summary>
        /// UserIdentifierタイプ
        /// </summary>
        private string uiTypeXPath;

        /// <summary>
        /// ユーザ使用権限
        /// </summary>
        private string uiEnableXPath;

        /// <summary>
        /// 姓
        /// </summary>
        private const string strFirstNameXPath_suffix = @"/UserIdentifier/FirstName";

        /// <summary>
        /// 名前
        /// </summary>
        private const string strLastNameXPath_suffix = @"/UserIdentifier/LastName";

        /// <summary>
        /// 補足名称
        /// </summary>
        private const string strFullNameXPath_suffix = @"/UserIdentifier/FullName";

        /// <summary>
        /// ネットワーク環境
        /// </summary>
        private const string strNetworkEnvironmentXPath_suffix = @"/UserIdentifier/NetworkEnvironment";

        /// <summary>
        /// ログイン ID
        /// </summary>
        private const string strLoginIDXPath_suffix = @"/UserIdentifier/LoginID";

        /// <summary>
        /// Eメール
        /// </summary>
        private const string strEmailAddressXPath_suffix = @"/UserIdentifier/EmailAddress";

        /// <summary>
        /// 電話番号
        /// </summary>
        private const string strPhoneNumberXPath_suffix = @"/UserIdentifier/PhoneNumber";

        /// <summary>
        /// 部署名称
        /// </summary>
        private const string strDepartmentXPath_suffix = @"/UserIdentifier/Department";

        /// <summary>
        /// 承認者補足
        /// </summary>
        private const string strUserNotesXPath_suffix = @"/UserIdentifier/Notes";

        /// <summary>
        /// グループ
        /// </summary>
        private const string strGroupXPath_suffix = @"/UserIdentifier/Group";

        /// <summary>
        /// 集中利用名称
        /// </summary>
        private const string strGroupNameXPath_suffix = @"/GroupIdentifier/Name";

        /// <summary>
        /// 集中利用補足
        /// </summary>
        private const string strGroupNotesXPath_suffix = @"/GroupIdentifier/Notes";

        /// <summary>
        /// UserIdentifierタイプ
        /// </summary>
        private const string uiTypeXPath_suffix = @"/@type";

        /// <summary>
        /// ユーザ使用権限
        /// </summary>
        private const string uiEnableXPath_suffix = @"/@enable";

        /// <summary>
        /// バージョン
        /// </summary>
        private const string strModuleVersionXPath = "/ApplicationStatus/ModuleVersion";

        /// <summary>
        /// ApplicationStatus
        /// </summary>
        private const string cstrApplicationStatusXPath = "/Profile/{0}/ApplicationStatus";

        /// <summary>
        /// Root document kept for the option lock update in the strGroupName setter.
        /// </summary>
        private XmlDocument xmlRoot;

        /// <summary>
        /// Each subclass constructor sets this after the base constructor has run; the base
        /// constructor never reads it, so that order is enough. It selects which lock strGroupName
        /// replaces and supplies the fallback group name.
        /// </summary>
        protected UserType userType;

        /// <summary>
        /// 姓
        /// </summary>
        public string strFirstName
        {
            get
            {
                return getValue(strFirstNameXPath);
            }
            set
            {
                setValue(strFirstNameXPath, value);
            }
        }

        /// <summary>
        /// 名前
        /// </summary>
        public string strLastName
        {
            get
            {
                return getValue(strLastNameXPath);
            }
            set
            {
                setValue(strLastNameXPath, value);
            }
        }

        /// <summary>
        /// 補足名称
        /// </summary> 
        public string strFullName
        {
            get
            {
                return getValue(strFullNameXPath);
            }
            set
            {
                setValue(strFullNameXPath, value);
            }
        }

        /// <summary>
        /// ﾛｸﾞｲﾝ ID
        /// </summary>
        public string strLoginID
        {
            get
            {
                return getValue(strLoginIDXPath);
            }
            set
            {
                setValue(strLoginIDXPath, value);
            }
        }

        /// <summary>
        /// Eﾒｰﾙ
        /// </summary>

        public string strEmailAddress
        {
            get
            {
                return getValue(strEmailAddressXPath);
            }
            set
            {
                setValue(strEmailAddressXPath, value);
            }
        }

        /// <summary>
        /// 電話番号
        /// </summary>
        public string strPhoneNumber
        {
            get
            {
                return getValue(strPhoneNumberXPath);
            }
            set
            {
                setValue(strPhoneNumberXPath, value);
            }
        }

        /// <summary>
        /// 部署名称
        /// </summary>
        public string strDepartment
        {
            get
            {
                return getValue(strDepartmentXPath);
            }
            set
            {
                setValue(strDepartmentXPath, value);
            }
        }

        /// <summary>
        /// ﾈｯﾄﾜｰｸ環境
        /// </summary>
        public string strNetworkEnvironment
        {
            get
            {
                return getValue(strNetworkEnvironmentXPath);
            }
            set
            {
                setValue(strNetworkEnvironmentXPath, value);
            }
        }

        /// <summary>
        /// 承認者ﾒﾓ
        /// </summary>
        public string strUserNotes
        {
            get
            {
                return getValue(strUserNotesXPath);
            }
            set
            {
                setValue(strUserNotesXPath, value);
            }
        }

        /// <summary>
        /// ｸﾞﾙｰﾌﾟ
        /// </summary>
        public string strGroup
        {
            get
            {
                return getValue(strGroupXPath);
            }
            set
            {
                setValue(strGroupXPath, value);
            }
        }

        /// <summary>
        /// Backed by the status copy rather than the user XML, so it is empty when the
        /// ApplicationStatus section was not found.
        /// </summary>
        public string strModuleVersion
        {
            get
            {
                return getApplicationStatusValue(strModuleVersionXPath);
            }

            set
            {
                setApplicationStatusValue(strModuleVersionXPath, value);
            }
        }

        private const string strPatchVersionXPath = "/ApplicationStatus/PatchVersion";

        public uint uiPatchVersion
        {
            get
            {
                uint patchVersion = 0;
                // An empty, non-numeric, negative or too large value fails TryParse and is read as
                // 0, so 0 also stands for a missing value; for example, 12 reads as 12 and an
                // empty string reads as 0.
                if (!uint.TryParse(getApplicationStatusValue(strPatchVersionXPath), out patchVersion))
                {
                    return 0;
                }
                return patchVersion;
            }

            set
            {
                // Writes the decimal text; the boolean result is discarded, so when the
                // PatchVersion node is missing it is not created and the write is lost without
                // notice.
                setApplicationStatusValue(strPatchVersionXPath, value.ToString());
            }
        }

        private const string strLastStartedDateTimeXPath = "/ApplicationStatus/LastStartedDateTime";

        /// <summary>
        /// Read-only; the text from the status copy, which is empty when missing, is passed to
        /// DateTimeString.GetValue for conversion.
        /// </summary>
        public DateTime dtLastStartedDateTime
        {
            get
            {
                return DateTimeString.GetValue(getApplicationStatusValue(strLastStartedDateTimeXPath));
            }
        }

        /// <summary>
        /// ｸﾞﾙｰﾌﾟ
        /// </summary>
        public string strGroupName
        {
            get
            {
                return getValue(strGroupNameXPath);
            }
            set
            {
                // The group name is written to the user XML first and the lock is replaced
                // afterwards, so both change on every assignment.
                setValue(strGroupNameXPath, value);

                // groupnameチェック用と、optionlock用があるので

                string targetGroupName = value;
                // A null or empty name falls back to the name of the user type, for example Author
                // for UserType.Author, so the lock is never given an empty group name.
                if (string.IsNullOrEmpty(targetGroupName))
                {
                    targetGroupName = userType.ToString();
                }

                OptionLock.ReplaceGourpLock(userType, xmlRoot, targetGroupName);
            }
        }

        /// <summary>
        /// 集中利用補足
        /// </summary>
        public string strGroupNotes
        {
            get
            {
                return getValue(strGroupNotesXPath);
            }
            set
            {
                setValue(strGroupNotesXPath, value);
            }
        }

        /// <summary>
        /// UserIdentifierタイプ
        /// </summary>
        public uint uiType
        {
            // uiType and uiEnable read the type and enable attributes of the prefix element
            // through getUintValue and write the value back as decimal text.
            get
            {
                return getUintValue(uiTypeXPath);
            }
            set
            {
                setValue(uiTypeXPath, value.ToString());
            }
        }

        /// <summary>
        /// ユーザ使用権限
        /// </summary>
        public uint uiEnable
        {
            get
            {
                return getUintValue(uiEnableXPath);
            }
            set
            {
                setValue(uiEnableXPath, value.ToString());
            }
        }

        /// <summary>
        /// ApplicationStatus(旧ModuleVersion)
        /// </summary>
        private XmlDocument xmlApplicationStatus;

        /// <summary>
        /// Node in the root document that the status copy came from; it receives the copy's content
        /// after each successful write.
        /// </summary>
        private XmlNode xmlApplicationStatusSource;

        /// <summary>
        /// Returns the InnerText of the node matched in the status copy, or an empty string when
        /// there is no copy or no match, so callers cannot tell a missing node from an empty one.
        /// </summary>
        private string getApplicationStatusValue(string strTarget)
        {
            if (null == xmlApplicationStatus)
            {
                return string.Empty;
            }
            XmlNode xmlFocus = xmlApplicationStatus.SelectSingleNode(strTarget);
            if (null == xmlFocus)
            {
                return string.Empty;
            }
            return xmlFocus.InnerText;
        }

        private bool setApplicationStatusValue(string strTarget, string strValue)
        {
            if (null == xmlApplicationStatus)
            {
                return false;
            }
            // Only existing nodes are updated; a target absent from the copy is not created, and
            // the method reports false.
            XmlNode xmlFocus = xmlApplicationStatus.SelectSingleNode(strTarget);
            if (null == xmlFocus)
            {
                return false;
            }
            xmlFocus.InnerText = strValue;
            // Copies every child of the copy's root back into the source node so the root document
            // sees the change; this replaces the source node's whole content, not only the edited
            // node.
            xmlApplicationStatusSource.InnerXml = xmlApplicationStatus.DocumentElement.InnerXml;
            return true;
        }
    }
}
