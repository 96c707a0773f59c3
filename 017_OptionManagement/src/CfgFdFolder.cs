/*
 * Wraps one folder's settings XML and exposes each setting as a property that reads or writes the
 * node at a fixed XPath through the inherited getValue, getUintValue and setValue helpers. The
 * mail and FTP sending settings work differently. The constructor copies each of those four
 * sections into a CfgFdFolderMail or CfgFdFolderFtp object, but only when the section's Enabled
 * element exists. Edits made on those objects reach the XML only when ApplyMail or ApplyFTP writes
 * them back. Recipient and FTP profile lists are read into ArrayLists and saved by emptying the
 * list element and recreating one child per entry. InitCustomData sets starting values for a new
 * custom folder, and in the DM case resets the cached mail and FTP objects, which still need an
 * Apply call to be stored.
 */
using System;
using System.Collections;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    ///  <para> フォルダ設定情報用クラス </para>
    /// </summary>
    /// <version>1.0.0</version>
    /// <since>09.12.24</since>
    public class CfgFdFolder : XmlData
    {
        //------------------------------------------------
        // 外部関連XPath文字列
        //------------------------------------------------
        private const string strParentXPath = "/Folder/@parent";
        /// <summary>
        /// The folder type and the parent folder id are attributes of the root Folder element
        /// rather than child elements; both are exposed as uint properties and written back as
        /// decimal text.
        /// </summary>
        private const string strTypeXPath = "/Folder/@type";

        //------------------------------------------------
        // 自動アクション設定関連XPath文字列
        //------------------------------------------------
        private const string strAutoDownloadXPath = "/Folder/Actions/AutoDownload";
        /// <summary>
        /// AutoDownload keeps its on/off value as the text of the AutoDownload element itself,
        /// unlike FormatConversion, Cleaning, Purge and the sending actions, which keep it in an
        /// Enabled child; the group and fixed attributes sit on that same element.
        /// </summary>
        private const string strAutoDownloadGroupXPath = "/Folder/Actions/AutoDownload/@group";
        private const string strAutoDownloadUserXPath = "/Folder/Actions/AutoDownload/@fixed";
        /// <summary>
        /// For FormatConversion the on/off value is in the Enabled child, while the group and fixed
        /// attributes stay on the FormatConversion element one level up.
        /// </summary>
        private const string strFormatConversionXPath = "/Folder/Actions/FormatConversion/Enabled";
        private const string strFormatConversionGroupXPath = "/Folder/Actions/FormatConversion/@group";
        private const string strFormatConversionUserXPath = "/Folder/Actions/FormatConversion/@fixed";
        /// <summary>
        /// AudioFormat and OriginalDeletion are plain child values of FormatConversion with no
        /// group or fixed attributes of their own; InitCustomData starts them at 1 and 0.
        /// </summary>
        private const string strFormatConversionAudioFormatXPath = "/Folder/Actions/FormatConversion/AudioFormat";
        private const string strFormatConversionOriginalDeletionXPath = "/Folder/Actions/FormatConversion/OriginalDeletion";
        /// <summary>
        /// This Enabled path is also the presence test in the constructor: when the node is absent
        /// no CfgFdFolderMail is built, clsAutoMail stays null, and ApplyMail and InitCustomData
        /// skip the section.
        /// </summary>
        private const string strAutoSubmitForMailXPath = "/Folder/Actions/AutoSendViaEmail/Enabled";
        private const string strAutoSubmitForMailGroupXPath = "/Folder/Actions/AutoSendViaEmail/@group";
        private const string strAutoSubmitForMailUserXPath = "/Folder/Actions/AutoSendViaEmail/@fixed";
        /// <summary>
        /// Profile is parsed as a uint in the constructor and written back by ApplyMail as decimal
        /// text.
        /// </summary>
        private const string strMailProfileXPath = "/Folder/Actions/AutoSendViaEmail/Profile";
        /// <summary>
        /// The single To, Cc and Bcc text values are kept alongside the ToList, CcList and BccList
        /// elements; the constructor and ApplyMail carry both forms for each section.
        /// </summary>
        private const string strMailToXPath = "/Folder/Actions/AutoSendViaEmail/To";
        /// <summary>
        /// The list container paths (ToList, CcList, BccList and the two ProfileList paths) are the
        /// nodes SetToList and SetProfileList empty and refill. They must already exist in the XML,
        /// since those methods write nothing when the container is not found.
        /// </summary>
        private const string STR_AUTOMAIL_TOLIST_XPATH = "/Folder/Actions/AutoSendViaEmail/ToList";
        private const string STR_AUTOMAIL_CCLIST_XPATH = "/Folder/Actions/AutoSendViaEmail/CcList";
        private const string STR_AUTOMAIL_BCCLIST_XPATH = "/Folder/Actions/AutoSendViaEmail/BccList";
        private const string STR_ALTMAIL_TOLIST_XPATH = "/Folder/Actions/AlternativeAutoMail/ToList";
        private const string STR_ALTMAIL_CCLIST_XPATH = "/Folder/Actions/AlternativeAutoMail/CcList";
        private const string STR_ALTMAIL_BCCLIST_XPATH = "/Folder/Actions/AlternativeAutoMail/BccList";
        private const string STR_AUTOFTP_PROFILELIST_XPATH = "/Folder/Actions/AutoSendViaFTP/ProfileList";
        private const string STR_ALTFTP_PROFILELIST_XPATH = "/Folder/Actions/AlternativeAutoFTP/ProfileList";
        /// <summary>
        /// The MailAddressInfo and FTPInfo paths select every child entry of a list.
        /// GetMailAddressInfoList and GetFTPInfoList turn each match into one list item, in
        /// document order.
        /// </summary>
        private const string STR_AUTO_TOLIST_MAILADDRESSINFO_XPATH = "/Folder/Actions/AutoSendViaEmail/ToList/MailAddressInfo";
        private const string STR_AUTO_CCLIST_MAILADDRESSINFO_XPATH = "/Folder/Actions/AutoSendViaEmail/CcList/MailAddressInfo";
        private const string STR_AUTO_BCCLIST_MAILADDRESSINFO_XPATH = "/Folder/Actions/AutoSendViaEmail/BccList/MailAddressInfo";
        private const string STR_ALT_TOLIST_MAILADDRESSINFO_XPATH = "/Folder/Actions/AlternativeAutoMail/ToList/MailAddressInfo";
        private const string STR_ALT_CCLIST_MAILADDRESSINFO_XPATH = "/Folder/Actions/AlternativeAutoMail/CcList/MailAddressInfo";
        private const string STR_ALT_BCCLIST_MAILADDRESSINFO_XPATH = "/Folder/Actions/AlternativeAutoMail/BccList/MailAddressInfo";
        private const string STR_AUTO_PROFILELIST_FTPINFO_XPATH = "/Folder/Actions/AutoSendViaFTP/ProfileList/FTPInfo";
        private const string STR_ALT_PROFILELIST_FTPINFO_XPATH = "/Folder/Actions/AlternativeAutoFTP/ProfileList/FTPInfo";
        private const string STR_AUTO_TOLIST_MAILADDRESSINFO_NAME_XPATH = "/Folder/Actions/AutoSendViaEmail/ToList/MailAddressInfo/@name";
        private const string STR_AUTO_TOLIST_MAILADDRESSINFO_EMAILADDRESS_XPATH = "/Folder/Actions/AutoSendViaEmail/ToList/MailAddressInfo/@emailAddress";
        private const string STR_AUTO_TOLIST_MAILADDRESSINFO_ENTRYID_XPATH = "/Folder/Actions/AutoSendViaEmail/ToList/MailAddressInfo/@entryId";
        private const string STR_AUTO_TOLIST_MAILADDRESSINFO_NOTESID_XPATH = "/Folder/Actions/AutoSendViaEmail/ToList/MailAddressInfo/@notesId";
        private const string STR_AUTO_TOLIST_MAILADDRESSINFO_NOTESADDRESSBOOK_XPATH = "/Folder/Actions/AutoSendViaEmail/ToList/MailAddressInfo/@notesAddressBook";
        private const string STR_AUTO_TOLIST_MAILADDRESSINFO_TYPE_XPATH = "/Folder/Actions/AutoSendViaEmail/ToList/MailAddressInfo/@type";
        private const string STR_AUTO_CCLIST_MAILADDRESSINFO_NAME_XPATH = "/Folder/Actions/AutoSendViaEmail/CcList/MailAddressInfo/@name";
        private const string STR_AUTO_CCLIST_MAILADDRESSINFO_EMAILADDRESS_XPATH = "/Folder/Actions/AutoSendViaEmail/CcList/MailAddressInfo/@emailAddress";
        private const string STR_AUTO_CCLIST_MAILADDRESSINFO_ENTRYID_XPATH = "/Folder/Actions/AutoSendViaEmail/CcList/MailAddressInfo/@entryId";
        private const string STR_AUTO_CCLIST_MAILADDRESSINFO_NOTESID_XPATH = "/Folder/Actions/AutoSendViaEmail/CcList/MailAddressInfo/@notesId";
        private const string STR_AUTO_CCLIST_MAILADDRESSINFO_NOTESADDRESSBOOK_XPATH = "/Folder/Actions/AutoSendViaEmail/CcList/MailAddressInfo/@notesAddressBook";
        private const string STR_AUTO_CCLIST_MAILADDRESSINFO_TYPE_XPATH = "/Folder/Actions/AutoSendViaEmail/CcList/MailAddressInfo/@type";
        private const string STR_AUTO_BCCLIST_MAILADDRESSINFO_NAME_XPATH = "/Folder/Actions/AutoSendViaEmail/BccList/MailAddressInfo/@name";
        private const string STR_AUTO_BCCLIST_MAILADDRESSINFO_EMAILADDRESS_XPATH = "/Folder/Actions/AutoSendViaEmail/BccList/MailAddressInfo/@emailAddress";
        private const string STR_AUTO_BCCLIST_MAILADDRESSINFO_ENTRYID_XPATH = "/Folder/Actions/AutoSendViaEmail/BccList/MailAddressInfo/@entryId";
        private const string STR_AUTO_BCCLIST_MAILADDRESSINFO_NOTESID_XPATH = "/Folder/Actions/AutoSendViaEmail/BccList/MailAddressInfo/@notesId";
        private const string STR_AUTO_BCCLIST_MAILADDRESSINFO_NOTESADDRESSBOOK_XPATH = "/Folder/Actions/AutoSendViaEmail/BccList/MailAddressInfo/@notesAddressBook";
        private const string STR_AUTO_BCCLIST_MAILADDRESSINFO_TYPE_XPATH = "/Folder/Actions/AutoSendViaEmail/BccList/MailAddressInfo/@type";
        private const string STR_ALT_TOLIST_MAILADDRESSINFO_NAME_XPATH = "/Folder/Actions/AlternativeAutoMail/ToList/MailAddressInfo/@name";
        private const string STR_ALT_TOLIST_MAILADDRESSINFO_EMAILADDRESS_XPATH = "/Folder/Actions/AlternativeAutoMail/ToList/MailAddressInfo/@emailAddress";
        private const string STR_ALT_TOLIST_MAILADDRESSINFO_ENTRYID_XPATH = "/Folder/Actions/AlternativeAutoMail/ToList/MailAddressInfo/@entryId";
        private const string STR_ALT_TOLIST_MAILADDRESSINFO_NOTESID_XPATH = "/Folder/Actions/AlternativeAutoMail/ToList/MailAddressInfo/@notesId";
        private const string STR_ALT_TOLIST_MAILADDRESSINFO_NOTESADDRESSBOOK_XPATH = "/Folder/Actions/AlternativeAutoMail/ToList/MailAddressInfo/@notesAddressBook";
        private const string STR_ALT_TOLIST_MAILADDRESSINFO_TYPE_XPATH = "/Folder/Actions/AlternativeAutoMail/ToList/MailAddressInfo/@type";
        private const string STR_ALT_CCLIST_MAILADDRESSINFO_NAME_XPATH = "/Folder/Actions/AlternativeAutoMail/CcList/MailAddressInfo/@name";
        private const string STR_ALT_CCLIST_MAILADDRESSINFO_EMAILADDRESS_XPATH = "/Folder/Actions/AlternativeAutoMail/CcList/MailAddressInfo/@emailAddress";
        private const string STR_ALT_CCLIST_MAILADDRESSINFO_ENTRYID_XPATH = "/Folder/Actions/AlternativeAutoMail/CcList/MailAddressInfo/@entryId";
        private const string STR_ALT_CCLIST_MAILADDRESSINFO_NOTESID_XPATH = "/Folder/Actions/AlternativeAutoMail/CcList/MailAddressInfo/@notesId";
        private const string STR_ALT_CCLIST_MAILADDRESSINFO_NOTESADDRESSBOOK_XPATH = "/Folder/Actions/AlternativeAutoMail/CcList/MailAddressInfo/@notesAddressBook";
        private const string STR_ALT_CCLIST_MAILADDRESSINFO_TYPE_XPATH = "/Folder/Actions/AlternativeAutoMail/CcList/MailAddressInfo/@type";
        private const string STR_ALT_BCCLIST_MAILADDRESSINFO_NAME_XPATH = "/Folder/Actions/AlternativeAutoMail/BccList/MailAddressInfo/@name";
        private const string STR_ALT_BCCLIST_MAILADDRESSINFO_EMAILADDRESS_XPATH = "/Folder/Actions/AlternativeAutoMail/BccList/MailAddressInfo/@emailAddress";
        private const string STR_ALT_BCCLIST_MAILADDRESSINFO_ENTRYID_XPATH = "/Folder/Actions/AlternativeAutoMail/BccList/MailAddressInfo/@entryId";
        private const string STR_ALT_BCCLIST_MAILADDRESSINFO_NOTESID_XPATH = "/Folder/Actions/AlternativeAutoMail/BccList/MailAddressInfo/@notesId";
        private const string STR_ALT_BCCLIST_MAILADDRESSINFO_NOTESADDRESSBOOK_XPATH = "/Folder/Actions/AlternativeAutoMail/BccList/MailAddressInfo/@notesAddressBook";
        private const string STR_ALT_BCCLIST_MAILADDRESSINFO_TYPE_XPATH = "/Folder/Actions/AlternativeAutoMail/BccList/MailAddressInfo/@type";
        private const string STR_AUTO_PROFILELIST_FTPINFO_NAME_XPATH = "/Folder/Actions/AutoSendViaFTP/ProfileList/FTPInfo/@name";
        private const string STR_AUTO_PROFILELIST_FTPINFO_ADDRESS_XPATH = "/Folder/Actions/AutoSendViaFTP/ProfileList/FTPInfo/@address";
        private const string STR_AUTO_PROFILELIST_FTPINFO_PROFILE_XPATH = "/Folder/Actions/AutoSendViaFTP/ProfileList/FTPInfo/@profile";
        private const string STR_ALT_PROFILELIST_FTPINFO_NAME_XPATH = "/Folder/Actions/AlternativeAutoFTP/ProfileList/FTPInfo/@name";
        private const string STR_ALT_PROFILELIST_FTPINFO_ADDRESS_XPATH = "/Folder/Actions/AlternativeAutoFTP/ProfileList/FTPInfo/@address";
        private const string STR_ALT_PROFILELIST_FTPINFO_PROFILE_XPATH = "/Folder/Actions/AlternativeAutoFTP/ProfileList/FTPInfo/@profile";
        /// <summary>
        /// Attribute keys looked up directly on each selected entry node. The mail reader uses
        /// name, emailAddress, entryId, notesId, notesAddressBook, type and profile. The FTP reader
        /// uses name, address and profile.
        /// </summary>
        private const string STR_LIMITED_ATTR_NAME = "name";
        private const string STR_LIMITED_ATTR_EMAILADDRESS = "emailAddress";
        private const string STR_LIMITED_ATTR_ENTRYID = "entryId";
        private const string STR_LIMITED_ATTR_NOTESID = "notesId";
        private const string STR_LIMITED_ATTR_NOTESADDRESS = "notesAddressBook";
        private const string STR_LIMITED_ATTR_TYPE = "type";
        private const string STR_LIMITED_ATTR_ADDRESS = "address";
        private const string STR_LIMITED_ATTR_PROFILE = "profile";
        /// <summary>
        /// List type codes passed to SetToList and SetProfileList: 0 to 5 choose one of the six
        /// mail recipient lists, and 6 and 7 the two FTP profile lists. Each method's switch only
        /// recognises its own codes.
        /// </summary>
        private const uint AUTO_MAIL_TO_LIST = 0;
        private const uint AUTO_MAIL_CC_LIST = 1;
        private const uint AUTO_MAIL_BCC_LIST = 2;
        private const uint ALT_MAIL_TO_LIST = 3;
        private const uint ALT_MAIL_CC_LIST = 4;
        private const uint ALT_MAIL_BCC_LIST = 5;
        private const uint AUTO_FTP_PROFILE_LIST = 6;
        private const uint ALT_FTP_PROFILE_LIST = 7;
        /// <summary>
        /// Cc and Bcc are single text values next to CcList and BccList; ApplyMail writes them
        /// before rebuilding the lists.
        /// </summary>
        private const string strMailCcXPath = "/Folder/Actions/AutoSendViaEmail/Cc";
        private const string strMailBccXPath = "/Folder/Actions/AutoSendViaEmail/Bcc";
        /// <summary>
        /// Subject and Body are stored as element text and copied unchanged to and from the cached
        /// mail object.
        /// </summary>
        private const string strMailSubjectXPath = "/Folder/Actions/AutoSendViaEmail/Subject";
        private const string strMailBodyXPath = "/Folder/Actions/AutoSendViaEmail/Body";
        /// <summary>
        /// Prompt is parsed the same way as Enabled and Profile, so text that does not parse is
        /// held as 2147483647 in the cached object.
        /// </summary>
        private const string strMailPromptXPath = "/Folder/Actions/AutoSendViaEmail/Prompt";
        /// <summary>
        /// The alternative mail section repeats the AutoSendViaEmail layout element for element
        /// under AlternativeAutoMail. Its Enabled node likewise decides whether
        /// clsAlternativeAutoMail is created.
        /// </summary>
        private const string strAlternativeAutoSubmitForMailXPath = "/Folder/Actions/AlternativeAutoMail/Enabled";
        private const string strAlternativeAutoSubmitForMailGroupXPath = "/Folder/Actions/AlternativeAutoMail/@group";
        private const string strAlternativeAutoSubmitForMailUserXPath = "/Folder/Actions/AlternativeAutoMail/@fixed";
        private const string strAlternativeMailProfileXPath = "/Folder/Actions/AlternativeAutoMail/Profile";
        private const string strAlternativeMailToXPath = "/Folder/Actions/AlternativeAutoMail/To";
        private const string strAlternativeMailCcXPath = "/Folder/Actions/AlternativeAutoMail/Cc";
        private const string strAlternativeMailBccXPath = "/Folder/Actions/AlternativeAutoMail/Bcc";
        private const string strAlternativeMailSubjectXPath = "/Folder/Actions/AlternativeAutoMail/Subject";
        private const string strAlternativeMailBodyXPath = "/Folder/Actions/AlternativeAutoMail/Body";
        private const string strAlternativeMailPromptXPath = "/Folder/Actions/AlternativeAutoMail/Prompt";
        /// <summary>
        /// The FTP section holds Enabled, Profile, Prompt and a ProfileList of FTPInfo entries; it
        /// has no recipient or subject values.
        /// </summary>
        private const string strAutoSubmitForFTPXPath = "/Folder/Actions/AutoSendViaFTP/Enabled";
        private const string strAutoSubmitForFTPGroupXPath = "/Folder/Actions/AutoSendViaFTP/@group";
        private const string strAutoSubmitForFTPUserXPath = "/Folder/Actions/AutoSendViaFTP/@fixed";
        private const string strFTPProfileXPath = "/Folder/Actions/AutoSendViaFTP/Profile";
        private const string strFTPPromptXPath = "/Folder/Actions/AutoSendViaFTP/Prompt";
        /// <summary>
        /// The alternative FTP section repeats the AutoSendViaFTP layout, and its Enabled node
        /// decides whether clsAlternativeAutoFTP exists.
        /// </summary>
        private const string strAlternativeAutoSubmitForFTPXPath = "/Folder/Actions/AlternativeAutoFTP/Enabled";
        private const string strAlternativeAutoSubmitForFTPGroupXPath = "/Folder/Actions/AlternativeAutoFTP/@group";
        private const string strAlternativeAutoSubmitForFTPUserXPath = "/Folder/Actions/AlternativeAutoFTP/@fixed";
        private const string strAlternativeFTPProfileXPath = "/Folder/Actions/AlternativeAutoFTP/Profile";
        private const string strAlternativeFTPPromptXPath = "/Folder/Actions/AlternativeAutoFTP/Prompt";
        /// <summary>
        /// Like AutoDownload, Buckup keeps its value directly in the action element. XPath compares
        /// names exactly, so these paths must match the element names in the stored XML as written.
        /// </summary>
        private const string strBuckupXPath = "/Folder/Actions/Buckup";
        private const string strBuckupGroupXPath = "/Folder/Actions/Buckup/@group";
        private const string strBuckupUserXPath = "/Folder/Actions/Buckup/@fixed";
        /// <summary>
        /// Cleaning has Enabled plus Period, Unit and Option children. InitCustomData starts a new
        /// custom folder with cleaning at 0 and each of the other three at 1.
        /// </summary>
        private const string strCleaningXPath = "/Folder/Actions/Cleaning/Enabled";
        private const string strCleaningGroupXPath = "/Folder/Actions/Cleaning/@group";
        private const string strCleaningUserXPath = "/Folder/Actions/Cleaning/@fixed";
        private const string strCleaningPeriodXPath = "/Folder/Actions/Cleaning/Period";
        private const string strCleaningUnitXPath = "/Folder/Actions/Cleaning/Unit";
        private const string strCleaningOptionXPath = "/Folder/Actions/Cleaning/Option";
        /// <summary>
        /// Purge uses Enabled, Period and Unit like Cleaning but has no Option child;
        /// InitCustomData starts it at 0 with period and unit at 1.
        /// </summary>
        private const string strPurgeXPath = "/Folder/Actions/Purge/Enabled";
        private const string strPurgeGroupXPath = "/Folder/Actions/Purge/@group";
        private const string strPurgeUserXPath = "/Folder/Actions/Purge/@fixed";
        private const string strPurgePeriodXPath = "/Folder/Actions/Purge/Period";
        private const string strPurgeUnitXPath = "/Folder/Actions/Purge/Unit";
        /// <summary>
        /// AdaptationQueuing has no Enabled node. Only its group and fixed attributes and the
        /// AutoRouting and RoutingDestination children are exposed, and InitCustomData resets none
        /// of them.
        /// </summary>
        private const string strAdaptationQueuingGroupXPath = "/Folder/Actions/AdaptationQueuing/@group";
        private const string strAdaptationQueuingUserXPath = "/Folder/Actions/AdaptationQueuing/@fixed";
        private const string strAdaptationQueuingAutoRoutingXPath = "/Folder/Actions/AdaptationQueuing/AutoRouting";
        private const string strAdaptationQueuingRoutingDestinationXPath = "/Folder/Actions/AdaptationQueuing/RoutingDestination";

        //------------------------------------------------
        // 属性設定関連XPath文字列
        //------------------------------------------------
        private const string strEnabledXPath = "/Folder/Attribultes/Enabled";
        /// <summary>
        /// The attribute-screen settings live under the Attribultes element. These paths have to
        /// keep the element spelling used in the stored XML, or reads and writes stop finding the
        /// existing nodes.
        /// </summary>
        private const string strEnabledGroupXPath = "/Folder/Attribultes/Enabled/@group";
        private const string strEnabledUserXPath = "/Folder/Attribultes/Enabled/@fixed";
        private const string strNameXPath = "/Folder/Attribultes/Name";
        private const string strNameGroupXPath = "/Folder/Attribultes/Name/@group";
        private const string strNameUserXPath = "/Folder/Attribultes/Name/@fixed";
        /// <summary>
        /// Path, Name and the other attribute settings each carry their own group and fixed
        /// attributes on the value element, the same layout as the action settings.
        /// </summary>
        private const string strPathXPath = "/Folder/Attribultes/Path";
        private const string strPathGroupXPath = "/Folder/Attribultes/Path/@group";
        private const string strPathUserXPath = "/Folder/Attribultes/Path/@fixed";
        private const string strEncryptionXPath = "/Folder/Attribultes/Encryption";
        private const string strEncryptionGroupXPath = "/Folder/Attribultes/Encryption/@group";
        private const string strEncryptionUserXPath = "/Folder/Attribultes/Encryption/@fixed";
        private const string strPasswordXPath = "/Folder/Attribultes/Password";
        private const string strPasswordGroupXPath = "/Folder/Attribultes/Password/@group";
        private const string strPasswordUserXPath = "/Folder/Attribultes/Password/@fixed";
        /// <summary>
        /// EncryptionFormat is a separate uint from Encryption. InitCustomData starts both at 0 and
        /// clears the password text.
        /// </summary>
        private const string strEncryptionFormatXPath = "/Folder/Attribultes/EncryptionFormat";
        private const string strEncryptionFormatGroupXPath = "/Folder/Attribultes/EncryptionFormat/@group";
        private const string strEncryptionFormatUserXPath = "/Folder/Attribultes/EncryptionFormat/@fixed";
        private const string strOwnershipXPath = "/Folder/Attribultes/Ownership";
        private const string strOwnershipGroupXPath = "/Folder/Attribultes/Ownership/@group";
        private const string strOwnershipUserXPath = "/Folder/Attribultes/Ownership/@fixed";
        /// <summary>
        /// SupprotDocumentType is kept as a string, not a number, and is cleared to an empty string
        /// by InitCustomData.
        /// </summary>
        private const string strSupprotDocumentTypeXPath = "/Folder/Attribultes/SupprotDocumentType";
        private const string strSupprotDocumentGroupXPath = "/Folder/Attribultes/SupprotDocumentType/@group";
        private const string strSupprotDocumentUserXPath = "/Folder/Attribultes/SupprotDocumentType/@fixed";
        /// <summary>
        /// The offline folder path property maps to the LocalModePath element and has no group or
        /// fixed attributes; InitCustomData clears it only for DM.
        /// </summary>
        private const string strOfflinePathXPath = "/Folder/Attribultes/LocalModePath";
        /// <summary>
        /// Notification is declared among the attribute settings but is stored under Actions, not
        /// Attribultes; InitCustomData sets it to 1 only for TM.
        /// </summary>
        private const string strNotifiacationXPath = "/Folder/Actions/Notifiacation";
        private const string strNotifiacationGroupXPath = "/Folder/Actions/Notifiacation/@group";
        private const string strNotifiacationUserXPath = "/Folder/Actions/Notifiacation/@fixed";
        /// <summary>
        /// Applytothemembers lives in a separate GroupConfiguration element that a document may not
        /// have. The uiApplytothemembers setter creates that element when it is needed.
        /// </summary>
        private const string strApplytothemembersXPath = "/Folder/GroupConfiguration/Applytothemembers";
        /// <summary>
        /// SyncFolderName follows the usual layout of a value element with group and fixed
        /// attributes; InitCustomData starts it at 0 with empty group and fixed values.
        /// </summary>
        private const string strSyncFolderNameXPath = "/Folder/Attribultes/SyncFolderName";
        private const string strSyncFolderNameGroupXPath = "/Folder/Attribultes/SyncFolderName/@group";
        private const string strSyncFolderNameUserXPath = "/Folder/Attribultes/SyncFolderName/@fixed";

        /// <summary>自動メール送信設定情報</summary>
        private CfgFdFolderMail _clsAutoMail;
        /// <summary>代替自動メール送信設定情報</summary>
        private CfgFdFolderMail _clsAlternativeAutoMail;
        /// <summary>自動FTP送信設定情報</summary>
        private CfgFdFolderFtp _clsAutoFTP;
        /// <summary>代替自動FTP送信設定情報</summary>
        private CfgFdFolderFtp _clsAlternativeAutoFTP;
        /// <summary>バックグラウンド一斉検索設定</summary>
        private CfgFdBackgroundSR _clsBackgroundSR;

        /// <summary> カスタムプロパティ（フォルダの場合） </summary>
        public const uint cCUSTOMFOLDER = 1000;
        /// <summary> カスタムプロパティ（サブフォルダの場合） </summary>
        public const uint cCUSTOMSUBFOLDER = 100000;

        //-----------------------------------------------------------
        // 外部関連プロパティ声明
        //-----------------------------------------------------------
        /// <summary>親フォルダID</summary>
        public uint uiParent { get { return getUintValue(strParentXPath); } set { setValue(strParentXPath, value.ToString()); } }

        /// <summary>フォルダタイプ</summary>
        public uint uiType { get { return getUintValue(strTypeXPath); } set { setValue(strTypeXPath, value.ToString()); } }

        //-----------------------------------------------------------
        // 自動アクション設定関連プロパティ声明
        //-----------------------------------------------------------
        /// <summary>自動ダウンロード</summary>
        public uint uiAutoDownload { get { return getUintValue(strAutoDownloadXPath); } set { setValue(strAutoDownloadXPath, value.ToString()); } }
        /// <summary>Values of uiAutoDownload: ACTIONON downloads a connected recorder into the folder</summary>
        public enum ECfgFdFolderAutoDownload : uint { ACTIONON = 1 }
        /// <summary>The download tray of each module, the folder a recorder downloads into</summary>
        public enum CfgFolderType : uint { MYBOX = FolderType.DM_DownloadTray, TRANSFERBOX = FolderType.TM_DownloadTray }
        /// <summary>自動ダウンロードグループ管理</summary>
        public string strAutoDownloadGroup { get { return getValue(strAutoDownloadGroupXPath); } set { setValue(strAutoDownloadGroupXPath, value); } }
        /// <summary>自動ダウンロードユーザー管理</summary>
        public string strAutoDownloadUser { get { return getValue(strAutoDownloadUserXPath); } set { setValue(strAutoDownloadUserXPath, value); } }
        /// <summary>形式変換</summary>
        public uint uiFormatConversion { get { return getUintValue(strFormatConversionXPath); } set { setValue(strFormatConversionXPath, value.ToString()); } }
        /// <summary>形式変換グループ管理</summary>
        public string strFormatConversionGroup { get { return getValue(strFormatConversionGroupXPath); } set { setValue(strFormatConversionGroupXPath, value); } }
        /// <summary>形式変換ユーザー管理</summary>
        public string strFormatConversionUser { get { return getValue(strFormatConversionUserXPath); } set { setValue(strFormatConversionUserXPath, value); } }
        /// <summary>形式変換音声フォーマット</summary>
        public uint uiFormatConversionAudioFormat { get { return getUintValue(strFormatConversionAudioFormatXPath); } set { setValue(strFormatConversionAudioFormatXPath, value.ToString()); } }
        /// <summary>形式変換原稿削除</summary>
        public uint uiFormatConversionOriginalDeletion { get { return getUintValue(strFormatConversionOriginalDeletionXPath); } set { setValue(strFormatConversionOriginalDeletionXPath, value.ToString()); } }
        /// <summary>バックアップ</summary>
        public uint uiBuckup { get { return getUintValue(strBuckupXPath); } set { setValue(strBuckupXPath, value.ToString()); } }
        /// <summary>バックアップグループ管理</summary>
        public string strBuckupGroup { get { return getValue(strBuckupGroupXPath); } set { setValue(strBuckupGroupXPath, value); } }
        /// <summary>バックアップユーザー管理</summary>
        public string strBuckupUser { get { return getValue(strBuckupUserXPath); } set { setValue(strBuckupUserXPath, value); } }
        /// <summary>クリーニング</summary>
        public uint uiCleaning { get { return getUintValue(strCleaningXPath); } set { setValue(strCleaningXPath, value.ToString()); } }
        /// <summary>クリーニンググループ管理</summary>
        public string strCleaningGroup { get { return getValue(strCleaningGroupXPath); } set { setValue(strCleaningGroupXPath, value); } }
        /// <summary>クリーニングユーザー管理</summary>
        public string strCleaningUser { get { return getValue(strCleaningUserXPath); } set { setValue(strCleaningUserXPath, value); } }
        /// <summary>クリーニング期間数値</summary>
        public uint uiCleaningPeriod { get { return getUintValue(strCleaningPeriodXPath); } set { setValue(strCleaningPeriodXPath, value.ToString()); } }
        /// <summary>クリーニング期間単位</summary>
        public uint uiCleaningUnit { get { return getUintValue(strCleaningUnitXPath); } set { setValue(strCleaningUnitXPath, value.ToString()); } }
        /// <summary>クリーニング対象</summary>
        public uint uiCleaningOption { get { return getUintValue(strCleaningOptionXPath); } set { setValue(strCleaningOptionXPath, value.ToString()); } }
        /// <summary>原稿バージョン管理</summary>
        public uint uiPurge { get { return getUintValue(strPurgeXPath); } set { setValue(strPurgeXPath, value.ToString()); } }
        /// <summary>原稿バージョン管理グループ管理</summary>
        public string strPurgeGroup { get { return getValue(strPurgeGroupXPath); } set { setValue(strPurgeGroupXPath, value); } }
        /// <summary>原稿バージョン管理ユーザー管理</summary>
        public string strPurgeUser { get { return getValue(strPurgeUserXPath); } set { setValue(strPurgeUserXPath, value); } }
        /// <summary>原稿バージョン管理期間数値</summary>
        public uint uiPurgePeriod { get { return getUintValue(strPurgePeriodXPath); } set { setValue(strPurgePeriodXPath, value.ToString()); } }
        /// <summary>原稿バージョン管理期間単位</summary>
        public uint uiPurgeUnit { get { return getUintValue(strPurgeUnitXPath); } set { setValue(strPurgeUnitXPath, value.ToString()); } }
        /// <summary>メイン画面アプリケーション設定グループ管理</summary>
        public string strAdaptationQueuingGroup { get { return getValue(strAdaptationQueuingGroupXPath); } set { setValue(strAdaptationQueuingGroupXPath, value); } }
        /// <summary>メイン画面アプリケーション設定ユーザー管理</summary>
        public string strAdaptationQueuingUser { get { return getValue(strAdaptationQueuingUserXPath); } set { setValue(strAdaptationQueuingUserXPath, value); } }
        /// <summary>メイン画面アプリケーション設定自動送り</summary>
        public uint uiAdaptationQueuingAutoRouting { get { return getUintValue(strAdaptationQueuingAutoRoutingXPath); } set { setValue(strAdaptationQueuingAutoRoutingXPath, value.ToString()); } }
        /// <summary>メイン画面アプリケーション設定自動送り先</summary>
        public uint uiAdaptationQueuingRoutingDestination { get { return getUintValue(strAdaptationQueuingRoutingDestinationXPath); } set { setValue(strAdaptationQueuingRoutingDestinationXPath, value.ToString()); } }

        //-----------------------------------------------------------
        // 属性設定画面関連プロパティ声明
        //-----------------------------------------------------------
        /// <summary>フォルダ有効管理フラグ</summary>
        public uint uiEnabled { get { return getUintValue(strEnabledXPath); } set { setValue(strEnabledXPath, value.ToString()); } }
        /// <summary>フォルダ有効管理グループ管理</summary>
        public string strEnabledGroup { get { return getValue(strEnabledGroupXPath); } set { setValue(strEnabledGroupXPath, value); } }
        /// <summary>フォルダ有効管理ユーザー管理</summary>
        public string strEnabledUser { get { return getValue(strEnabledUserXPath); } set { setValue(strEnabledUserXPath, value); } }
        /// <summary>フォルダ名</summary>
        public string strName { get { return getValue(strNameXPath); } set { setValue(strNameXPath, value); } }
        /// <summary>フォルダ名グループ管理</summary>
        public string strNameGroup { get { return getValue(strNameGroupXPath); } set { setValue(strNameGroupXPath, value); } }
        /// <summary>フォルダ名ユーザー管理</summary>
        public string strNameUser { get { return getValue(strNameUserXPath); } set { setValue(strNameUserXPath, value); } }
        /// <summary>フォルダパス</summary>
        public string strPath { get { return getValue(strPathXPath); } set { setValue(strPathXPath, value); } }
        /// <summary>フォルダパスグループ管理</summary>
        public string strPathGroup { get { return getValue(strPathGroupXPath); } set { setValue(strPathGroupXPath, value); } }
        /// <summary>フォルダパスユーザー管理</summary>
        public string strPathUser { get { return getValue(strPathUserXPath); } set { setValue(strPathUserXPath, value); } }
        /// <summary>Values of uiEncryption: System is the folder's encryption by the system</summary>
        public enum Encryption { None = 0, System = 1 }
        /// <summary>原稿暗号化</summary>
        public uint uiEncryption { get { return getUintValue(strEncryptionXPath); } set { setValue(strEncryptionXPath, value.ToString()); } }
        /// <summary>原稿暗号化グループ管理</summary>
        public string strEncryptionGroup { get { return getValue(strEncryptionGroupXPath); } set { setValue(strEncryptionGroupXPath, value); } }
        /// <summary>原稿暗号化ユーザー管理</summary>
        public string strEncryptionUser { get { return getValue(strEncryptionUserXPath); } set { setValue(strEncryptionUserXPath, value); } }
        /// <summary>パスワード</summary>
        public string strPassword { get { return getValue(strPasswordXPath); } set { setValue(strPasswordXPath, value); } }
        /// <summary>パスワードグループ管理</summary>
        public string strPasswordGroup { get { return getValue(strPasswordGroupXPath); } set { setValue(strPasswordGroupXPath, value); } }
        /// <summary>パスワードユーザー管理</summary>
        public string strPasswordUser { get { return getValue(strPasswordUserXPath); } set { setValue(strPasswordUserXPath, value); } }
        /// <summary>フォーマット種類</summary>
        public uint uiEncryptionFormat { get { return getUintValue(strEncryptionFormatXPath); } set { setValue(strEncryptionFormatXPath, value.ToString()); } }
        /// <summary>フォーマット種類グループ管理</summary>
        public string strEncryptionFormatGroup { get { return getValue(strEncryptionFormatGroupXPath); } set { setValue(strEncryptionFormatGroupXPath, value); } }
        /// <summary>フォーマット種類ユーザー管理</summary>
        public string strEncryptionFormatUser { get { return getValue(strEncryptionFormatUserXPath); } set { setValue(strEncryptionFormatUserXPath, value); } }
        /// <summary>共有</summary>
        public uint uiOwnership { get { return getUintValue(strOwnershipXPath); } set { setValue(strOwnershipXPath, value.ToString()); } }
        /// <summary>共有グループ管理</summary>
        public string strOwnershipGroup { get { return getValue(strOwnershipGroupXPath); } set { setValue(strOwnershipGroupXPath, value); } }
        /// <summary>共有ユーザー管理</summary>
        public string strOwnershipUser { get { return getValue(strOwnershipUserXPath); } set { setValue(strOwnershipUserXPath, value); } }
        /// <summary>対応文書</summary>
        public string strSupprotDocumentType { get { return getValue(strSupprotDocumentTypeXPath); } set { setValue(strSupprotDocumentTypeXPath, value); } }
        /// <summary>対応文書グループ管理</summary>
        public string strSupprotDocumentTypeGroup { get { return getValue(strSupprotDocumentGroupXPath); } set { setValue(strSupprotDocumentGroupXPath, value); } }
        /// <summary>対応文書ユーザー管理</summary>
        public string strSupprotDocumentTypeUser { get { return getValue(strSupprotDocumentUserXPath); } set { setValue(strSupprotDocumentUserXPath, value); } }
        /// <summary>オフラインモードフォルダパス</summary>
        public string strOfflinePath { get { return getValue(strOfflinePathXPath); } set { setValue(strOfflinePathXPath, value); } }
        /// <summary>音声通知設定値</summary>
        public uint uiNotifiacation { get { return getUintValue(strNotifiacationXPath); } set { setValue(strNotifiacationXPath, value.ToString()); } }
        /// <summary>音声通知設定グループ管理</summary>
        public string strNotifiacationGroup { get { return getValue(strNotifiacationGroupXPath); } set { setValue(strNotifiacationGroupXPath, value); } }
        /// <summary>音声通知設定ユーザー管理</summary>
        public string strNotifiacationUser { get { return getValue(strNotifiacationUserXPath); } set { setValue(strNotifiacationUserXPath, value); } }
        /// <summary>自動メール送信設定情報クラスプロパティ</summary>
        public CfgFdFolderMail clsAutoMail { get { return _clsAutoMail; } }
        /// <summary>代替自動メール送信設定情報クラスプロパティ</summary>
        public CfgFdFolderMail clsAlternativeAutoMail { get { return _clsAlternativeAutoMail; } }
        /// <summary>自動FTP送信設定情報クラスプロパティ</summary>
        public CfgFdFolderFtp clsAutoFTP { get { return _clsAutoFTP; } }
        /// <summary>代替自動FTP送信設定情報クラスプロパティ</summary>
        public CfgFdFolderFtp clsAlternativeAutoFTP { get { return _clsAlternativeAutoFTP; } }
        /// <summary>バックグラウンド一斉検索設定クラスプロパティ</summary>
        public CfgFdBackgroundSR clsBackgroundSR { get { return _clsBackgroundSR; } }
        //-----------------------------------------------------------
        // グループ管理プロパティ声明
        //-----------------------------------------------------------
        /// <summary>グループメンバーに適用するか</summary>
        public uint uiApplytothemembers
        {
            // The getter narrows the stored value to 0 or 1: exactly 1 is returned as 1, and any
            // other value, for example 2, reads as 0.
            get
            {
                uint uiReturn = getUintValue(strApplytothemembersXPath);

                if (uiReturn != 1)
                {
                    return 0;
                }
                return uiReturn;
            }
            // If the element exists, its text is overwritten with the decimal value. If it does
            // not exist, GroupConfiguration is created only for value 1, so setting 0 on a
            // document without it writes nothing and the getter still reports 0.
            set
            {
                // Any exception thrown while setting is caught and discarded, so a caller gets no
                // sign that the value was not stored.
                try
                {
                    // The presence check picks between creating the section and updating the
                    // existing element in place.
                    if (getXmlNode(strApplytothemembersXPath) == null)
                    {
                        if (value == 1)
                        {
                            // Both elements are created by the owning document so they can be
                            // inserted into it. The child receives the text "1", the only value
                            // that reaches this branch.
                            XmlElement nodeNode = XML.CreateElement("GroupConfiguration");
                            XmlElement nodeChild = XML.CreateElement("Applytothemembers");
                            nodeChild.InnerText = value.ToString();
                            // XmlNode.Clone copies a node together with its children, so the
                            // appended GroupConfiguration is a full copy that already contains its
                            // Applytothemembers child.
                            nodeNode.AppendChild(nodeChild.Clone());
                            // A relative "Folder" evaluated from the document selects the root
                            // Folder element; the new section is appended as its last child.
                            XmlNode xmlnode = XML.SelectSingleNode("Folder");

                            // If no root Folder element is found, xmlnode is null and this call
                            // throws. The catch below then ends the set with nothing appended.
                            xmlnode.AppendChild(nodeNode.Clone());

                        }

                    }
                    else
                    {
                        // 設定
                        setValue(strApplytothemembersXPath, value.ToString());
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        //--20151022 #SAP00020515 S
        //-----------------------------------------------------------
        // 自動フォルダリネーム（同期）関連プロパティ声明
        //-----------------------------------------------------------
        /// <summary>自動フォルダリネーム（同期）</summary>
        public uint uiSyncFolderName { get { return getUintValue(strSyncFolderNameXPath); } set { setValue(strSyncFolderNameXPath, value.ToString()); } }
        /// <summary>自動フォルダリネーム（同期）グループ管理</summary>
        public string strSyncFolderNameGroup { get { return getValue(strSyncFolderNameGroupXPath); } set { setValue(strSyncFolderNameGroupXPath, value); } }
        /// <summary>自動フォルダリネーム（同期）ユーザー管理</summary>
        public string strSyncFolderNameUser { get { return getValue(strSyncFolderNameUserXPath); } set { setValue(strSyncFolderNameUserXPath, value); } }
        //--20151022 #SAP00020515 E

        /// <summary>
        ///  <para> Constructor </para>
        /// </summary>
        /// <param name="xmlDoc">設定情報XMLデータ</param>
        /// <since>09.12.24</since>
        public CfgFdFolder(XmlDocument xmlDoc)
            : base(xmlDoc)
        {


            //自動アクション設定情報
            // メール送信
            if (xmlDoc.SelectSingleNode(strAutoSubmitForMailXPath) != null)
            {
                // インスタンス作成
                _clsAutoMail = new CfgFdFolderMail();

                // メール送信有効／無効
                uint uiEnable;
                // Each numeric setting is parsed into its own local first so that a failed parse
                // can be replaced before anything is copied into the cached object.
                uint uiMailProfile;
                uint uiMailPrompt;

                // uint.TryParse rejects empty, negative or non-numeric text such as "" or "-1".
                // The value is then set to int.MaxValue, which becomes 2147483647 as a uint and is
                // kept apart from a stored 0.
                if (!uint.TryParse(getValue(strAutoSubmitForMailXPath), out uiEnable))
                {
                    uiEnable = int.MaxValue;
                }

                // ダイアログプロンプト
                if (!uint.TryParse(getValue(strMailPromptXPath), out uiMailPrompt))
                {
                    // The same replacement applies to the prompt: unparsable text leaves
                    // 2147483647 in uiMailPrompt.
                    uiMailPrompt = int.MaxValue;
                }

                // メールプロファイル
                if (!uint.TryParse(getValue(strMailProfileXPath), out uiMailProfile))
                {
                    uiMailProfile = int.MaxValue;
                }

                // 自動メール送信設定情報クラス設定
                _clsAutoMail.uiEnable = uiEnable;
                // Group and fixed values are copied as strings without parsing, exactly as
                // getValue returns them.
                _clsAutoMail.strGroup = getValue(strAutoSubmitForMailGroupXPath);
                _clsAutoMail.strUser = getValue(strAutoSubmitForMailUserXPath);
                // uiMailProfile is 2147483647 when the profile text is missing or not a number.
                _clsAutoMail.uiMailProfile = uiMailProfile;
                // The single To text is kept next to arrToList; ApplyMail later writes both back.
                _clsAutoMail.strMailTo = getValue(strMailToXPath);
                // Each recipient list is built fresh from the matching MailAddressInfo children.
                // The result is an empty ArrayList when there are none, never null, so
                // InitCustomData can call Clear on it.
                _clsAutoMail.arrToList = this.GetMailAddressInfoList(CfgFdFolder.STR_AUTO_TOLIST_MAILADDRESSINFO_XPATH);
                _clsAutoMail.strMailCc = getValue(strMailCcXPath);
                _clsAutoMail.arrCcList = this.GetMailAddressInfoList(CfgFdFolder.STR_AUTO_CCLIST_MAILADDRESSINFO_XPATH);
                _clsAutoMail.strMailBcc = getValue(strMailBccXPath);
                _clsAutoMail.arrBccList = this.GetMailAddressInfoList(CfgFdFolder.STR_AUTO_BCCLIST_MAILADDRESSINFO_XPATH);
                _clsAutoMail.strMailSubject = getValue(strMailSubjectXPath);
                _clsAutoMail.strMailBody = getValue(strMailBodyXPath);
                // The prompt is assigned last; all values in this block come from the same
                // document passed to the base constructor.
                _clsAutoMail.uiMailPrompt = uiMailPrompt;
            }

            // 代替メール送信
            if (xmlDoc.SelectSingleNode(strAlternativeAutoSubmitForMailXPath) != null)
            {
                // インスタンス作成
                _clsAlternativeAutoMail = new CfgFdFolderMail();

                // 代替自動メール送信有効／無効
                uint uiEnable;

                // The alternative section uses the same parse rule: an Enabled text that is not a
                // non-negative integer becomes 2147483647.
                if (!uint.TryParse(getValue(strAlternativeAutoSubmitForMailXPath), out uiEnable))
                {
                    uiEnable = int.MaxValue;
                }

                // ダイアログプロンプト
                uint uiMailPrompt;
                uint uiMailProfile;
                // As in the main mail block, a prompt that does not parse is held as 2147483647.
                if (!uint.TryParse(getValue(strAlternativeMailPromptXPath), out uiMailPrompt))
                {
                    uiMailPrompt = int.MaxValue;
                }

                // メールプロファイル
                if (!uint.TryParse(getValue(strAlternativeMailProfileXPath), out uiMailProfile))
                {
                    uiMailProfile = int.MaxValue;
                }

                // 代替自動メール送信設定情報クラス設定
                _clsAlternativeAutoMail.uiEnable = uiEnable;
                // The alternative section has its own group and fixed attributes on
                // AlternativeAutoMail, separate from those of AutoSendViaEmail.
                _clsAlternativeAutoMail.strGroup = getValue(strAlternativeAutoSubmitForMailGroupXPath);
                _clsAlternativeAutoMail.strUser = getValue(strAlternativeAutoSubmitForMailUserXPath);
                // uiMailProfile is 2147483647 when the alternative profile text did not parse.
                _clsAlternativeAutoMail.uiMailProfile = uiMailProfile;

                // The alternative To, Cc and Bcc values and their lists are read from
                // AlternativeAutoMail paths, so edits to one section never affect the other.
                _clsAlternativeAutoMail.strMailTo = getValue(strAlternativeMailToXPath);
                _clsAlternativeAutoMail.arrToList = this.GetMailAddressInfoList(CfgFdFolder.STR_ALT_TOLIST_MAILADDRESSINFO_XPATH);
                _clsAlternativeAutoMail.strMailCc = getValue(strAlternativeMailCcXPath);
                _clsAlternativeAutoMail.arrCcList = this.GetMailAddressInfoList(CfgFdFolder.STR_ALT_CCLIST_MAILADDRESSINFO_XPATH);
                _clsAlternativeAutoMail.strMailBcc = getValue(strAlternativeMailBccXPath);
                _clsAlternativeAutoMail.arrBccList = this.GetMailAddressInfoList(CfgFdFolder.STR_ALT_BCCLIST_MAILADDRESSINFO_XPATH);

                // Subject and body text for the alternative section are copied unchanged.
                _clsAlternativeAutoMail.strMailSubject = getValue(strAlternativeMailSubjectXPath);
                _clsAlternativeAutoMail.strMailBody = getValue(strAlternativeMailBodyXPath);
                _clsAlternativeAutoMail.uiMailPrompt = uiMailPrompt;
            }

            // FTP送信
            if (xmlDoc.SelectSingleNode(strAutoSubmitForFTPXPath) != null)
            {
                // インスタンス作成
                this._clsAutoFTP = new CfgFdFolderFtp();

                // FTP送信有効／無効
                uint uiEnabled;
                uint uiFTPProfile;
                uint uiFTPPrompt;

                // FTP Enabled, Prompt and Profile follow the same rule: 2147483647 replaces any
                // text that uint.TryParse rejects.
                if (!uint.TryParse(getValue(strAutoSubmitForFTPXPath), out uiEnabled))
                {
                    uiEnabled = int.MaxValue;
                }

                // ダイアログプロンプト
                if (!uint.TryParse(getValue(strFTPPromptXPath), out uiFTPPrompt))
                {
                    uiFTPPrompt = int.MaxValue;
                }

                // FTPプロファイル
                if (!uint.TryParse(getValue(strFTPProfileXPath), out uiFTPProfile))
                {
                    uiFTPProfile = int.MaxValue;
                }

                // 自動FTP送信設定情報クラス設定
                this._clsAutoFTP.uiEnable = uiEnabled;
                // The FTP group and fixed strings come from attributes on the AutoSendViaFTP
                // element.
                this._clsAutoFTP.strGroup = getValue(strAutoSubmitForFTPGroupXPath);
                this._clsAutoFTP.strUser = getValue(strAutoSubmitForFTPUserXPath);
                // uiFTPProfile is 2147483647 when the profile text did not parse.
                this._clsAutoFTP.uiFTPProfile = uiFTPProfile;
                // The profile list is read from the FTPInfo children; an absent or empty
                // ProfileList yields an empty list.
                this._clsAutoFTP.arrFTPProfileList = this.GetFTPInfoList(STR_AUTO_PROFILELIST_FTPINFO_XPATH);
                this._clsAutoFTP.uiFTPPrompt = uiFTPPrompt;
            }

            // 代替FTP送信
            if (xmlDoc.SelectSingleNode(strAlternativeAutoSubmitForFTPXPath) != null)
            {
                // インスタンス作成
                this._clsAlternativeAutoFTP = new CfgFdFolderFtp();

                // 代替FTP送信有効／無効
                uint uiEnabled;
                uint uiFTPProfile;
                uint uiFTPPrompt;

                // The alternative FTP block repeats the parse rule with the AlternativeAutoFTP
                // paths.
                if (!uint.TryParse(getValue(strAlternativeAutoSubmitForFTPXPath), out uiEnabled))
                {
                    uiEnabled = int.MaxValue;
                }

                // ダイアログプロンプト
                if (!uint.TryParse(getValue(strAlternativeFTPPromptXPath), out uiFTPPrompt))
                {
                    uiFTPPrompt = int.MaxValue;
                }

                // FTPプロファイル
                if (!uint.TryParse(getValue(strAlternativeFTPProfileXPath), out uiFTPProfile))
                {
                    uiFTPProfile = int.MaxValue;
                }

                // 代替自動FTP送信設定情報クラス設定
                this._clsAlternativeAutoFTP.uiEnable = uiEnabled;
                this._clsAlternativeAutoFTP.strGroup = getValue(strAlternativeAutoSubmitForFTPGroupXPath);
                this._clsAlternativeAutoFTP.strUser = getValue(strAlternativeAutoSubmitForFTPUserXPath);
                // uiFTPProfile is 2147483647 when the alternative profile text did not parse.
                this._clsAlternativeAutoFTP.uiFTPProfile = uiFTPProfile;
                // After the four sending sections, the constructor always creates the background
                // search settings object, passing this instance once the cached mail and FTP
                // objects have been set up.
                this._clsAlternativeAutoFTP.arrFTPProfileList = this.GetFTPInfoList(STR_ALT_PROFILELIST_FTPINFO_XPATH);
                this._clsAlternativeAutoFTP.uiFTPPrompt = uiFTPPrompt;
            }

            // バックグラウンド一斉検索設定クラス生成
            _clsBackgroundSR = new CfgFdBackgroundSR(this);

        }

        // 自動メール送信設定更新
        internal void ApplyMail()
        {
            // A section is written back only if its cached object exists. A null field skips the
            // whole section, so ApplyMail adds no mail section that the XML did not have at load.
            if (this._clsAutoMail != null)
            {
                // 自動メール送信不要／要
                setValue(CfgFdFolder.strAutoSubmitForMailXPath, this._clsAutoMail.uiEnable.ToString());
                // Strings go back exactly as the cached object holds them, including empty strings
                // set by InitCustomData.
                setValue(CfgFdFolder.strAutoSubmitForMailGroupXPath, this._clsAutoMail.strGroup);
                setValue(CfgFdFolder.strAutoSubmitForMailUserXPath, this._clsAutoMail.strUser);
                // Numbers are written as decimal text. A profile that failed to parse at load is
                // written back as "2147483647", not as the original text.
                setValue(CfgFdFolder.strMailProfileXPath, this._clsAutoMail.uiMailProfile.ToString());
                setValue(CfgFdFolder.strMailToXPath, this._clsAutoMail.strMailTo);
                setValue(CfgFdFolder.strMailCcXPath, this._clsAutoMail.strMailCc);
                setValue(CfgFdFolder.strMailBccXPath, this._clsAutoMail.strMailBcc);
                setValue(CfgFdFolder.strMailSubjectXPath, this._clsAutoMail.strMailSubject);
                setValue(CfgFdFolder.strMailBodyXPath, this._clsAutoMail.strMailBody);
                // The scalar values are written before the three lists are rebuilt through
                // SetToList with the AUTO_MAIL codes 0, 1 and 2.
                setValue(CfgFdFolder.strMailPromptXPath, this._clsAutoMail.uiMailPrompt.ToString());

                // 宛先One-Touch送信先データ
                SetToList(_clsAutoMail.arrToList, AUTO_MAIL_TO_LIST);
                // Cc-One-Touch送信先データ
                SetToList(_clsAutoMail.arrCcList, AUTO_MAIL_CC_LIST);
                // Bcc-One-Touch送信先データ
                SetToList(_clsAutoMail.arrBccList, AUTO_MAIL_BCC_LIST);
            }

            // The alternative section is written independently of the main one, using the ALT_MAIL
            // codes 3, 4 and 5 for its lists.
            if (this._clsAlternativeAutoMail != null)
            {
                // 代替自動メール送信不要／要
                setValue(CfgFdFolder.strAlternativeAutoSubmitForMailXPath, this._clsAlternativeAutoMail.uiEnable.ToString());
                setValue(CfgFdFolder.strAlternativeAutoSubmitForMailGroupXPath, this._clsAlternativeAutoMail.strGroup);
                setValue(CfgFdFolder.strAlternativeAutoSubmitForMailUserXPath, this._clsAlternativeAutoMail.strUser);
                // The alternative profile goes back as decimal text in the same way, including
                // 2147483647 for a value that did not parse at load.
                setValue(CfgFdFolder.strAlternativeMailProfileXPath, this._clsAlternativeAutoMail.uiMailProfile.ToString());
                setValue(CfgFdFolder.strAlternativeMailToXPath, this._clsAlternativeAutoMail.strMailTo);
                setValue(CfgFdFolder.strAlternativeMailCcXPath, this._clsAlternativeAutoMail.strMailCc);
                setValue(CfgFdFolder.strAlternativeMailBccXPath, this._clsAlternativeAutoMail.strMailBcc);
                setValue(CfgFdFolder.strAlternativeMailSubjectXPath, this._clsAlternativeAutoMail.strMailSubject);
                setValue(CfgFdFolder.strAlternativeMailBodyXPath, this._clsAlternativeAutoMail.strMailBody);
                setValue(CfgFdFolder.strAlternativeMailPromptXPath, this._clsAlternativeAutoMail.uiMailPrompt.ToString());
                // 宛先One-Touch送信先データ
                this.SetToList(this._clsAlternativeAutoMail.arrToList, ALT_MAIL_TO_LIST);
                // Cc-One-Touch送信先データ
                this.SetToList(this._clsAlternativeAutoMail.arrCcList, ALT_MAIL_CC_LIST);
                // Bcc-One-Touch送信先データ
                this.SetToList(this._clsAlternativeAutoMail.arrBccList, ALT_MAIL_BCC_LIST);
            }
        }

        // AutoFTP設定更新
        internal void ApplyFTP()
        {
            // As with mail, only FTP sections that existed when the object was built are written
            // back.
            if (this._clsAutoFTP != null)
            {
                // 自動FTP送信不要／要
                setValue(CfgFdFolder.strAutoSubmitForFTPXPath, this._clsAutoFTP.uiEnable.ToString());
                setValue(CfgFdFolder.strAutoSubmitForFTPGroupXPath, this._clsAutoFTP.strGroup);
                setValue(CfgFdFolder.strAutoSubmitForFTPUserXPath, this._clsAutoFTP.strUser);
                // Profile and prompt are written as decimal text; 2147483647 appears here when the
                // loaded text did not parse.
                setValue(CfgFdFolder.strFTPProfileXPath, this._clsAutoFTP.uiFTPProfile.ToString());
                setValue(CfgFdFolder.strFTPPromptXPath, this._clsAutoFTP.uiFTPPrompt.ToString());

                // FTPプロファイルリスト
                SetProfileList(_clsAutoFTP.arrFTPProfileList, AUTO_FTP_PROFILE_LIST);
            }

            // The alternative FTP section writes to the AlternativeAutoFTP paths, and its profile
            // list goes through code 7.
            if (this._clsAlternativeAutoFTP != null)
            {
                // 代替自動FTP送信不要／要
                setValue(CfgFdFolder.strAlternativeAutoSubmitForFTPXPath, this._clsAlternativeAutoFTP.uiEnable.ToString());
                setValue(CfgFdFolder.strAlternativeAutoSubmitForFTPGroupXPath, this._clsAlternativeAutoFTP.strGroup);
                setValue(CfgFdFolder.strAlternativeAutoSubmitForFTPUserXPath, this._clsAlternativeAutoFTP.strUser);
                setValue(CfgFdFolder.strAlternativeFTPProfileXPath, this._clsAlternativeAutoFTP.uiFTPProfile.ToString());
                setValue(CfgFdFolder.strAlternativeFTPPromptXPath, this._clsAlternativeAutoFTP.uiFTPPrompt.ToString());
                // FTPプロファイルリスト
                SetProfileList(_clsAlternativeAutoFTP.arrFTPProfileList, ALT_FTP_PROFILE_LIST);
            }
        }

        /// <summary>
        /// <para><c>InitCustomData</c> TMの仕様変更項目。</para>
        /// <para>定義情報クラスで赤印のついているカスタムフォルダ作成時にのみ使用される初期設定値。</para>
        /// <para>Update : 10.10.06</para>
        /// </summary>
        /// <param name="emModuleType">モジュールタイプ</param>
        internal void InitCustomData(ModuleType emModuleType)
        {
            //--------------------------------
            // DM/TM共通のパラメータ初期化
            //--------------------------------
            // 外部関連プロパティ初期化
            uiParent = 0; // 親フォルダID
            // 自動アクション設定情報初期化
            uiAutoDownload = 0; // 自動ダウンロード
            // These property setters write to the XML at once through setValue, unlike the mail
            // and FTP resets further down.
            uiFormatConversion = 0; // 形式変換
            uiFormatConversionAudioFormat = 1; // 形式変換音声フォーマット
            uiFormatConversionOriginalDeletion = 0; // 形式変換原稿削除
            // Backup starts at 1, while the other on/off actions in this block start at 0.
            uiBuckup = 1; // バックアップ対象
            uiCleaning = 0; // クリーニング
            uiCleaningOption = 1; // クリーニング対象
            uiCleaningPeriod = 1; // クリーニング期間数値
            uiCleaningUnit = 1; // クリーニング期間単位
            // Purge starts at 0 with period and unit at 1, the same starting pattern as Cleaning.
            uiPurge = 0; // 原稿バージョン管理
            // 原稿バージョン管理期間数値
            uiPurgePeriod = 1;
            // 原稿バージョン管理期間単位
            uiPurgeUnit = 1;

            // 属性設定画面関連プロパティ初期化
            uiEnabled = 1; // 有効管理フラグ
            // Name and path start empty; nothing in this method sets real values for them.
            strName = ""; // フォルダ名
            //--20151022 #SAP00020515 S
            uiSyncFolderName = 0;  // 自動フォルダリネーム（同期）
            //--20151022 #SAP00020515 E
            strPath = ""; // フォルダパス
            // Encryption starts at 0, which is Encryption.None in the enum above.
            uiEncryption = 0; // 原稿暗号化
            strPassword = ""; // パスワード
            uiEncryptionFormat = 0; // 原稿暗号化フォーマット
            uiOwnership = 0; // 共有
            strSupprotDocumentType = ""; // 対応文書

            // グループ管理プロパティ初期化
            strAutoDownloadGroup = ""; // 自動ダウンロード
            // Every group and fixed value in this block is reset to an empty string, written to
            // the XML through the property setters.
            strAutoDownloadUser = ""; // 自動ダウンロード
            strBuckupGroup = ""; // バックアップ
            strBuckupUser = ""; // バックアップ
            strCleaningGroup = ""; // クリーニング
            strCleaningUser = ""; // クリーニング
            strEnabledGroup = ""; // フォルダ有効管理フラグ
            strEnabledUser = ""; // フォルダ有効管理フラグ
            strEncryptionGroup = ""; // 原稿暗号化
            strEncryptionUser = ""; // 原稿暗号化
            strFormatConversionGroup = ""; // 形式変換
            strFormatConversionUser = ""; // 形式変換
            strNameGroup = ""; // フォルダ名
            strNameUser = ""; // フォルダ名
            //--20151022 #SAP00020515 S
            strSyncFolderNameGroup = ""; // 自動フォルダリネーム（同期）
            // SyncFolderName group and fixed values are cleared together with its value, which was
            // set to 0 above.
            strSyncFolderNameUser = ""; // 自動フォルダリネーム（同期）
            //--20151022 #SAP00020515 E
            strOwnershipGroup = ""; // 共有
            strOwnershipUser = ""; // 共有
            strPasswordGroup = ""; // パスワード
            strPasswordUser = ""; // パスワード
            strEncryptionFormatGroup = ""; // フォーマット種類
            strEncryptionFormatUser = ""; // フォーマット種類
            strPathGroup = ""; // フォルダパス
            strPathUser = ""; // フォルダパス
            strPurgeGroup = ""; // 原稿バージョン管理
            strPurgeUser = ""; // 原稿バージョン管理
            strSupprotDocumentTypeGroup = ""; // 対応文書
            strSupprotDocumentTypeUser = ""; // 対応文書

            //--------------------------------
            // DM固有のパラメータ初期化
            //--------------------------------
            if (emModuleType == ModuleType.typeDM)
            {
                // Only the DM branch touches the offline path. The mail and FTP resets that follow
                // change only the cached objects and reach the XML only after ApplyMail or
                // ApplyFTP.
                strOfflinePath = ""; // オフラインモードフォルダパス

                // 自動メール送信設定情報
                if (clsAutoMail != null)
                {
                    // The mail object is reset only when the constructor created it. A missing
                    // section stays missing, because this method creates no new sending objects.
                    clsAutoMail.strGroup = ""; // [MAIL_AUTOSEND] 自動メール送信
                    clsAutoMail.strUser = ""; // [MAIL_AUTOSEND] 自動メール送信
                    clsAutoMail.uiEnable = 0; // [MAIL_AUTOSEND] 自動メール送信
                    // Resetting the profile and prompt to 0 also replaces any 2147483647 value
                    // kept from a failed parse.
                    clsAutoMail.uiMailProfile = 0; // [MAIL_AUTOSEND] メールプロファイル名
                    clsAutoMail.strMailTo = ""; // [MAIL_AUTOSEND] 宛先
                    clsAutoMail.strMailCc = ""; // [MAIL_AUTOSEND] Cc
                    clsAutoMail.strMailBcc = ""; // [MAIL_AUTOSEND] Bcc
                    clsAutoMail.strMailSubject = ""; // [MAIL_AUTOSEND] サブジェクト
                    clsAutoMail.strMailBody = ""; // [MAIL_AUTOSEND] 本文
                    clsAutoMail.uiMailPrompt = 0; // [MAIL_AUTOSEND] 添付ファイルプロンプト
                    // Clear empties the lists in place. The next ApplyMail then removes every
                    // existing entry under the list element and adds none.
                    clsAutoMail.arrToList.Clear(); // [MAIL_AUTOSEND] 宛先ワンタッチリスト
                    clsAutoMail.arrCcList.Clear(); // [MAIL_AUTOSEND] Ccワンタッチリスト
                    clsAutoMail.arrBccList.Clear(); // [MAIL_AUTOSEND] Bccワンタッチリスト
                }

                // 代替自動メール送信設定情報
                if (clsAlternativeAutoMail != null)
                {
                    // The alternative mail object gets the same reset values as the main one,
                    // again in memory only.
                    clsAlternativeAutoMail.strGroup = ""; // [MAIL_AUTOSEND_ALTERNATIVE] 代替自動メール送信
                    clsAlternativeAutoMail.strUser = ""; // [MAIL_AUTOSEND_ALTERNATIVE] 代替自動メール送信
                    clsAlternativeAutoMail.uiEnable = 0; // [MAIL_AUTOSEND_ALTERNATIVE] 代替自動メール送信
                    clsAlternativeAutoMail.uiMailProfile = 0; // [MAIL_AUTOSEND_ALTERNATIVE] メールプロファイル名
                    clsAlternativeAutoMail.strMailTo = ""; // [MAIL_AUTOSEND_ALTERNATIVE] 宛先
                    clsAlternativeAutoMail.strMailCc = ""; // [MAIL_AUTOSEND_ALTERNATIVE] Cc
                    clsAlternativeAutoMail.strMailBcc = ""; // [MAIL_AUTOSEND_ALTERNATIVE] Bcc
                    clsAlternativeAutoMail.strMailSubject = ""; // [MAIL_AUTOSEND_ALTERNATIVE] サブジェクト
                    clsAlternativeAutoMail.strMailBody = ""; // [MAIL_AUTOSEND_ALTERNATIVE] 本文
                    clsAlternativeAutoMail.uiMailPrompt = 0; // [MAIL_AUTOSEND_ALTERNATIVE] 添付ファイルプロンプト
                    // The alternative recipient lists are emptied in place, like the main ones.
                    clsAlternativeAutoMail.arrToList.Clear(); // [MAIL_AUTOSEND_ALTERNATIVE] 宛先ワンタッチリスト
                    clsAlternativeAutoMail.arrCcList.Clear(); // [MAIL_AUTOSEND_ALTERNATIVE] Ccワンタッチリスト
                    clsAlternativeAutoMail.arrBccList.Clear(); // [MAIL_AUTOSEND_ALTERNATIVE] Bccワンタッチリスト
                }

                // 自動FTP送信設定情報
                if (clsAutoFTP != null)
                {
                    // FTP values are reset on the cached object. ApplyFTP later rewrites Enabled,
                    // Profile and Prompt as "0" and empties the profile list element.
                    clsAutoFTP.strGroup = ""; // 自動FTP送信
                    clsAutoFTP.strUser = ""; // 自動FTP送信
                    clsAutoFTP.uiEnable = 0; // 自動FTP送信
                    clsAutoFTP.uiFTPProfile = 0; // [FTP_AUTOSEND]
                    clsAutoFTP.uiFTPPrompt = 0; // プロンプト
                    clsAutoFTP.arrFTPProfileList.Clear(); // プロファイルリスト
                }

                // 代替自動FTP送信設定情報
                if (clsAlternativeAutoFTP != null)
                {
                    // The alternative FTP object receives the same reset, again only when it
                    // exists.
                    clsAlternativeAutoFTP.strGroup = ""; // 代替自動FTP送信
                    clsAlternativeAutoFTP.strUser = ""; // 代替自動FTP送信
                    clsAlternativeAutoFTP.uiEnable = 0; // 代替自動FTP送信
                    clsAlternativeAutoFTP.uiFTPProfile = 0; // [FTP_AUTOSEND]
                    clsAlternativeAutoFTP.uiFTPPrompt = 0; // プロンプト
                    clsAlternativeAutoFTP.arrFTPProfileList.Clear(); // プロファイルリスト
                }
            }
            //--------------------------------
            // TM固有のパラメータ初期化
            //--------------------------------
            else if (emModuleType == ModuleType.typeTM)
            {
                // 音声通知設定値
                uiNotifiacation = 1;
                // 音声通知設定グループ管理
                strNotifiacationGroup = "";
                // 音声通知設定ユーザー管理
                strNotifiacationUser = "";
            }
        }
        /// <summary>
        /// <para>設定情報XMLに格納されているMailAddressInfo情報を配列リストに格納するメソッド</para>
        /// <para>Update : 10.10.06</para>
        /// </summary>
        /// <param name="mailAddressInfoXPath">instanceXPath</param>
        /// <returns>列挙型MailInfo情報</returns>
        private ArrayList GetMailAddressInfoList(string mailAddressInfoXPath)
        {
            // A new list is created on every call, so the caller owns the result and the
            // constructor's lists are never shared between sections.
            ArrayList instance = new ArrayList();
            // The XPath selects every entry under one list element; the null check below covers a
            // helper that returns no node list.
            XmlNodeList XmlToListNode = this.getXmlNodes(mailAddressInfoXPath);
            // アクセスした該当指定XPath内配下のDOM数分ループ
            if (XmlToListNode != null)
            {
                // uiProfile is shared across iterations, but uint.TryParse overwrites it on every
                // call and sets it to 0 on failure. A profile text such as "x" gives 0 rather than
                // the previous entry's value.
                uint uiProfile = 0; // Profile
                // CfgWfMailAddressInfo型リスト用配列置き場
                foreach (XmlNode nodeXml in XmlToListNode)
                {
                    // ワンタッチ送信先保存用配列生成
                    CfgWfMailAddressInfo eachData = new CfgWfMailAddressInfo();
                    // 氏名取得
                    eachData.strName = nodeXml.Attributes[STR_LIMITED_ATTR_NAME].Value;
                    // メールアドレス取得
                    eachData.strEmailAddress = nodeXml.Attributes[STR_LIMITED_ATTR_EMAILADDRESS].Value;
                    // EntryID取得
                    eachData.strEntryId = nodeXml.Attributes[STR_LIMITED_ATTR_ENTRYID].Value;
                    // NotseID取得
                    eachData.strNotesId = nodeXml.Attributes[STR_LIMITED_ATTR_NOTESID].Value;
                    // NotseAddressBook取得
                    eachData.strNotesAddressBook = nodeXml.Attributes[STR_LIMITED_ATTR_NOTESADDRESS].Value;
                    // Type取得
                    eachData.strType = nodeXml.Attributes[STR_LIMITED_ATTR_TYPE].Value;

                    // Profile取得
                    uint.TryParse(nodeXml.Attributes[STR_LIMITED_ATTR_PROFILE].Value, out uiProfile);
                    // Every entry node must carry all seven attributes read here. A missing one
                    // makes the Attributes indexer return null, and reading Value then throws,
                    // which aborts the constructor.
                    eachData.uiProfile = uiProfile;

                    // 自動メール送信設定情報格納用リストに追加する
                    instance.Add(eachData);
                }
            }

            // Entries keep document order, so saving through SetToList writes them back in the
            // order they were read.
            return instance;
        }

        /// <summary>
        /// <para>設定情報XMLに格納されているFTPInfo情報を配列リストに格納するメソッド</para>
        /// <para>Update : 10.10.06</para>
        /// </summary>
        /// <param name="ftpInfoXPath">instanceXPath</param>
        /// <returns>列挙型FTPInfo情報</returns>
        private ArrayList GetFTPInfoList(string ftpInfoXPath)
        {
            // uiTmp is copied into an entry only when parsing succeeds. A profile that does not
            // parse leaves uiProfile as the new CfgWfFTPInfo set it, unlike the mail reader, which
            // stores 0.
            uint uiTmp = 0;

            ArrayList instance = new ArrayList();
            // The node list holds every FTPInfo entry under one ProfileList element.
            XmlNodeList XmlToListNode = this.getXmlNodes(ftpInfoXPath);
            // アクセスした該当指定XPath内配下のDOM数分ループ
            if (XmlToListNode != null)
            {
                // CfgWfFTPInfo型リスト用配列置き場
                foreach (XmlNode nodeXml in XmlToListNode)
                {
                    // FTP送信先保存用配列生成
                    CfgWfFTPInfo eachData = new CfgWfFTPInfo();
                    // 名前取得
                    eachData.strName = nodeXml.Attributes[STR_LIMITED_ATTR_NAME].Value;
                    // アドレス取得
                    eachData.strAddress = nodeXml.Attributes[STR_LIMITED_ATTR_ADDRESS].Value;
                    // XMLから情報をとる
                    // Profile名。文字列を数値に変換
                    if (UInt32.TryParse(nodeXml.Attributes[STR_LIMITED_ATTR_PROFILE].Value, out uiTmp))
                    {
                        // Only a successful parse reaches this assignment, so a value like "12"
                        // sets 12 and "abc" leaves the field unchanged.
                        eachData.uiProfile = uiTmp;
                    }

                    // 自動FTP送信設定情報格納用リストに追加する
                    instance.Add(eachData);
                }
            }

            // An empty list is returned when no FTPInfo entries exist, never null.
            return instance;
        }

        /// <summary>
        /// メール情報リストを設定
        /// </summary>
        /// <param name="arrToList">メール情報リスト</param>
        /// <param name="uiListType">設定先リストタイプ</param>
        private void SetToList(ArrayList arrToList, uint uiListType)
        {
            // The path starts empty and is filled only for the six mail list codes.
            string strListXPath = string.Empty;

            // Codes 0 to 5 map to the To, Cc and Bcc lists of the main and alternative sections;
            // the FTP codes 6 and 7 match no case here.
            switch (uiListType)
            {
                case AUTO_MAIL_TO_LIST:
                    strListXPath = STR_AUTOMAIL_TOLIST_XPATH;
                    break;
                case AUTO_MAIL_CC_LIST:
                    strListXPath = STR_AUTOMAIL_CCLIST_XPATH;
                    break;
                case AUTO_MAIL_BCC_LIST:
                    strListXPath = STR_AUTOMAIL_BCCLIST_XPATH;
                    break;
                case ALT_MAIL_TO_LIST:
                    strListXPath = STR_ALTMAIL_TOLIST_XPATH;
                    break;
                case ALT_MAIL_CC_LIST:
                    strListXPath = STR_ALTMAIL_CCLIST_XPATH;
                    break;
                case ALT_MAIL_BCC_LIST:
                    strListXPath = STR_ALTMAIL_BCCLIST_XPATH;
                    break;
            }
            // The container element is looked up, not created. A document without, for example, a
            // CcList element keeps no Cc entries even when arrCcList has items.
            XmlNode node = getXmlNode(strListXPath);
            // Removing the children before adding new ones makes the element mirror the list
            // exactly, so an empty list leaves an empty container.
            if (node != null)
            {
                //--------------------------------
                // 子ノード、データ、属性情報等削除
                //--------------------------------
                removeChild(ref node);

                // One node is added per list item in list order. The true flag marks these as mail
                // entries; SetProfileList passes false for FTP entries.
                for (int i = 0; i < arrToList.Count; i++)
                {
                    CreateAddressInfoNode(strListXPath, true, arrToList[i]);
                }
            }
        }
        /// <summary>
        /// プロファイルリストを設定
        /// </summary>
        /// <param name="arrProfileList">プロファイルリスト</param>
        /// <param name="uiListType">設定先リストタイプ</param>
        private void SetProfileList(ArrayList arrProfileList, uint uiListType)
        {
            // Only the two FTP profile codes set a path here; any other code leaves it empty.
            string strListXPath = string.Empty;

            switch (uiListType)
            {
                // Code 6 selects the AutoSendViaFTP profile list and code 7 the AlternativeAutoFTP
                // one, matching the calls in ApplyFTP.
                case AUTO_FTP_PROFILE_LIST:
                    strListXPath = STR_AUTOFTP_PROFILELIST_XPATH;
                    break;
                case ALT_FTP_PROFILE_LIST:
                    strListXPath = STR_ALTFTP_PROFILELIST_XPATH;
                    break;
            }
            // As with the mail lists, a missing ProfileList element means nothing is written for
            // this section.
            XmlNode node = getXmlNode(strListXPath);
            if (node != null)
            {
                //--------------------------------
                // 子ノード、データ、属性情報等削除
                //--------------------------------
                removeChild(ref node);
                // Existing children are removed first, then each profile item is recreated in list
                // order with the flag set to false.
                for (int i = 0; i < arrProfileList.Count; i++)
                {
                    CreateAddressInfoNode(strListXPath, false, arrProfileList[i]);
                }
            }
        }
    }
}
