// Stand-in for the recorder SDK (a COM server that can't be had here): a recorder's settings
// object (IOADvrSettings3), as QueryDvrFunctionInterface hands it out. Each setting is the value of
// that name in the <Settings> section of the recorder's device file (see RecorderValues); the
// author, work type, network and mail lists keep their entry counts, and an emptied author closes
// its gap. The PIN code is changed only when the old one is given.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
    internal class OADvrSettingsClass : RecorderValues, IOADvrSettings3
    {
        internal OADvrSettingsClass(RecorderFile file)
            : base(file, RecorderFile.SettingsSection)
        {
            this.CountedLists.Add("Advanced_AuthorList_AuthorProfile", new KeyValuePair<string, string>("Advanced_AuthorList_CurrentEntryCount", "id"));
            this.CountedLists.Add("Advanced_WorktypeList_WorkType", new KeyValuePair<string, string>("Advanced_WorktypeList_EntryCount", "id"));
            this.CountedLists.Add("Advanced_NetworkList_NetworkName", new KeyValuePair<string, string>("Advanced_NetworkList_EntryCount", null));
            this.CountedLists.Add("Advanced_MailProfileList_ProfileName", new KeyValuePair<string, string>("Advanced_MailProfileList_EntryCount", null));
            this.CountedLists.Add("Menu_Mail_MailAddress", new KeyValuePair<string, string>("Menu_Mail_AddressBookEntryCount", null));
            this.GapClosingLists.Add("Advanced_AuthorList_AuthorProfile");
        }

        public bool Menu_Display_Backlight { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Menu_Display_Backlight_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public bool Menu_Display_LEDMode { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Menu_Display_LEDMode_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public byte Menu_Display_Contrast { get { return this.Get<byte>(); } set { this.Set(value); } }
        public oaLock Menu_Display_Contrast_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaDateFormat Menu_Display_DateFormat { get { return this.Get<oaDateFormat>(); } set { this.Set(value); } }
        public oaLock Menu_Display_DateFormat_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaTimeFormat Menu_Display_TimeFormat { get { return this.Get<oaTimeFormat>(); } set { this.Set(value); } }
        public oaLock Menu_Display_TimeFormat_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaLanguages Menu_Display_Language { get { return this.Get<oaLanguages>(); } set { this.Set(value); } }
        public oaLock Menu_Display_Language_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaLightningTime Menu_Display_LightingTime { get { return this.Get<oaLightningTime>(); } set { this.Set(value); } }
        public oaLock Menu_Display_LightingTime_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaDimLightTime Menu_Display_DimLight_Time { get { return this.Get<oaDimLightTime>(); } set { this.Set(value); } }
        public oaLock Menu_Display_DimLightTime_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaBrightness Menu_Display_Brightness { get { return this.Get<oaBrightness>(); } set { this.Set(value); } }
        public oaLock Menu_Display_Brightness_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaBeepEvents Advanced_General_BeepEventType { get { return this.Get<oaBeepEvents>(); } set { this.Set(value); } }
        public oaLock Advanced_General_BeepEventType_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public bool Advanced_General_SlideSwitchGuide { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Advanced_General_SlideSwitchGuide_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public bool Advanced_General_EnableRemovableMedia { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Advanced_General_EnableRemovableMedia_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaLock Advanced_General_Permission_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public bool Advanced_General_Permission_FileDelete { get { return this.Get<bool>(); } set { this.Set(value); } }
        public bool Advanced_General_Permission_MenuSet { get { return this.Get<bool>(); } set { this.Set(value); } }
        public bool Advanced_General_Permission_RewButton { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaSplash Advanced_General_SplashMessage_Type { get { return this.Get<oaSplash>(); } set { this.Set(value); } }
        public oaLock Advanced_General_SplashMessage_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public string Advanced_General_SplashMessage_String { get { return this.Get<string>(); } set { this.Set(value); } }
        public oaDisplayItem Advanced_Display_UpperArea { get { return this.Get<oaDisplayItem>(); } set { this.Set(value); } }
        public oaLock Advanced_Display_UpperArea_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaDisplayItem Advanced_Display_LowerArea { get { return this.Get<oaDisplayItem>(); } set { this.Set(value); } }
        public oaLock Advanced_Display_LowerArea_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaDisplayItem Advanced_Display_MiddleArea { get { return this.Get<oaDisplayItem>(); } set { this.Set(value); } }
        public oaLock Advanced_Display_MiddleArea_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaLEDColor Advanced_Display_LEDColor_RecOver { get { return this.Get<oaLEDColor>(); } }
        public oaLEDColor Advanced_Display_LEDColor_RecInsert { get { return this.Get<oaLEDColor>(); } }
        public oaLEDColor Advanced_Display_LEDColor_Play { get { return this.Get<oaLEDColor>(); } }
        public oaLock Advanced_Display_LEDColor_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaFileInformation Advanced_Display_FileInformation { get { return this.Get<oaFileInformation>(); } set { this.Set(value); } }
        public oaLock Advanced_Display_FileInformation_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public bool Advanced_WorktypeList_SelectionPrompt { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Advanced_WorktypeList_SelectionPrompt_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaLock Advanced_WorktypeList_Worktype_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public ushort Advanced_WorktypeList_ActiveEntryNo { get { return this.Get<ushort>(); } set { this.Set(value); } }
        public oaLock Advanced_Security_PINCode_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaLock Advanced_Security_Authentication_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public bool Advanced_Security_Authentication_EnablePINAuth { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaPINAuthModes Advanced_Security_Authentication_PINAuthMode { get { return this.Get<oaPINAuthModes>(); } set { this.Set(value); } }
        public byte Advanced_Security_Authentication_PINAuthTryCount { get { return this.Get<byte>(); } set { this.Set(value); } }
        public bool Advanced_Security_Authentication_EnableUINUnlock { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Advanced_Security_DataLossPrevention_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public bool Advanced_Security_DataLossPrevention { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaDSSModes Advanced_Dictation_DSSMode { get { return this.Get<oaDSSModes>(); } set { this.Set(value); } }
        public oaLock Advanced_Dictation_DSSMode_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaRecordingOperations Advanced_Dictation_RecordingOperation { get { return this.Get<oaRecordingOperations>(); } set { this.Set(value); } }
        public oaLock Advanced_Dictation_RecordingOperation_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaDownloadFileTypes Advanced_Dictation_DownloadFileType { get { return this.Get<oaDownloadFileTypes>(); } set { this.Set(value); } }
        public oaLock Advanced_Dictation_DownloadFileType_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public ushort Advanced_WorktypeList_EntryCount { get { return this.Get<ushort>(); } }
        public bool Advanced_AuthorList_SelectionPrompt { get { return this.Get<bool>(); } set { this.Set(value); } }
        public bool Advanced_AuthorList_SelectionPrompt_EnableFilter { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Advanced_AuthorList_SelectionPrompt_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaLock Advanced_AuthorList_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public ushort Advanced_AuthorList_ActiveEntryNo { get { return this.Get<ushort>(); } set { this.Set(value); } }
        public ushort Advanced_AuthorList_CurrentEntryCount { get { return this.Get<ushort>(); } }
        public oaSliderTypes Advanced_FunctionButton_SliderType { get { return this.Get<oaSliderTypes>(); } set { this.Set(value); } }
        public oaLock Advanced_FunctionButton_SliderType_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaLock Advanced_FunctionButton_Function_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaRecButtonMode Advanced_FunctionButton_RecButtonMode { get { return this.Get<oaRecButtonMode>(); } set { this.Set(value); } }
        public oaLock Advanced_FunctionButton_RecButtonMode_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaLock Menu_Mail_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaFootPedalOperation Advanced_HandsFree_FootPedalOperation { get { return this.Get<oaFootPedalOperation>(); } set { this.Set(value); } }
        public oaLock Advanced_HandsFree_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaHandsFreeOperation Advanced_HandsFree_OperationType { get { return this.Get<oaHandsFreeOperation>(); } set { this.Set(value); } }
        public bool Advanced_HandsFree_EnableAutoMicMode { get { return this.Get<bool>(); } set { this.Set(value); } }
        public bool Advanced_NetworkList_EnableWiFi { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Advanced_NetworkList_EnableWiFi_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public bool Advanced_NetworkList_SendPrompt { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Advanced_NetworkList_SendPrompt_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaLock Advanced_NetworkList_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public ushort Advanced_NetworkList_EntryCount { get { return this.Get<ushort>(); } }
        public bool Advanced_Download_EnableWirelessDownload { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Advanced_Download_EnableWirelessDownload_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public OA_DOWNLOAD_WIRELESS_COMMUNICATION_SERVICE Advanced_Download_WirelessCommunicationService { get { return this.Get<OA_DOWNLOAD_WIRELESS_COMMUNICATION_SERVICE>(); } set { this.Set(value); } }
        public bool Advanced_Download_ClockSynchronization { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaDownloadDeleteCondition Advanced_Download_Delete_Condition { get { return this.Get<oaDownloadDeleteCondition>(); } set { this.Set(value); } }
        public ushort Advanced_Download_Delete_PurgeDays { get { return this.Get<ushort>(); } set { this.Set(value); } }
        public bool Advanced_Download_Rename { get { return this.Get<bool>(); } set { this.Set(value); } }
        public bool Advanced_Download_WAVConversion { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaWAVConversionSoundQuality Advanced_Download_WAVConversionSoundQuality { get { return this.Get<oaWAVConversionSoundQuality>(); } set { this.Set(value); } }
        public OA_DOWNLOAD_RENAME_ELEMENT Advanced_Download_RenameElement { get { return this.Get<OA_DOWNLOAD_RENAME_ELEMENT>(); } set { this.Set(value); } }
        public oaRenameSeparator Advanced_Download_RenameSeparator { get { return this.Get<oaRenameSeparator>(); } set { this.Set(value); } }
        public oaLock Advanced_MailProfileList_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public ushort Advanced_MailProfileList_EntryCount { get { return this.Get<ushort>(); } }
        public oaLock Advanced_Mail_Preset_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public string Advanced_Mail_Subject { get { return this.Get<string>(); } set { this.Set(value); } }
        public string Advanced_Mail_Message { get { return this.Get<string>(); } set { this.Set(value); } }
        public oaLock Advanced_Mail_Delete_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaSendDeleteCondition Advanced_Mail_Delete_Condition { get { return this.Get<oaSendDeleteCondition>(); } set { this.Set(value); } }
        public ushort Advanced_Mail_Delete_PurgeDays { get { return this.Get<ushort>(); } set { this.Set(value); } }
        public oaRecordingFormats Menu_Recording_Format { get { return this.Get<oaRecordingFormats>(); } set { this.Set(value); } }
        public oaLock Menu_Recording_Format_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaMicrophoneSensitivity Menu_Recording_MicrophoneSensitivity { get { return this.Get<oaMicrophoneSensitivity>(); } set { this.Set(value); } }
        public oaLock Menu_Recording_MicrophoneSensitivity_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public bool Menu_Recording_VCVAMode { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Menu_Recording_VCVAMode_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaMicrophoneMode Menu_Recording_MicrophoneMode { get { return this.Get<oaMicrophoneMode>(); } set { this.Set(value); } }
        public oaLock Menu_Recording_MicrophoneMode_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaLock Menu_General_MediaType_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaMediaType Menu_General_MediaType { get { return this.Get<oaMediaType>(); } set { this.Set(value); } }
        public byte Advanced_General_PriorityLevel { get { return this.Get<byte>(); } set { this.Set(value); } }
        public oaUSBModes Menu_General_USBMode { get { return this.Get<oaUSBModes>(); } set { this.Set(value); } }
        public oaLock Menu_General_USBMode_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaBeepSounds Menu_General_BeepSound { get { return this.Get<oaBeepSounds>(); } set { this.Set(value); } }
        public oaLock Menu_General_BeepSound_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public bool Menu_General_EnableBeep { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Menu_General_EnableBeep_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaPowerSaveModes Menu_General_PowerSaveMode { get { return this.Get<oaPowerSaveModes>(); } set { this.Set(value); } }
        public oaLock Menu_General_PowerSaveMode_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaReviewSkip Menu_General_ReviewSkip { get { return this.Get<oaReviewSkip>(); } set { this.Set(value); } }
        public oaLock Menu_General_ReviewSkip_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public byte Menu_General_Volume { get { return this.Get<byte>(); } set { this.Set(value); } }
        public bool Menu_General_CueReview_Sound { get { return this.Get<bool>(); } set { this.Set(value); } }
        public oaLock Menu_General_CueReview_Lock { get { return this.Get<oaLock>(); } set { this.Set(value); } }
        public oaCueReviewSpeed Menu_General_CueReview_Speed { get { return this.Get<oaCueReviewSpeed>(); } set { this.Set(value); } }
        public oaLEDColor this[oaLEDColorOperation operation] { get { return this.GetAt<oaLEDColor>("Advanced_Display_LEDColor", operation); } set { this.SetAt("Advanced_Display_LEDColor", value, operation); } }
        public OA_WORKTYPE get_Advanced_WorktypeList_WorkType(ushort index) { return this.GetAt<OA_WORKTYPE>("Advanced_WorktypeList_WorkType", index); }
        public void set_Advanced_WorktypeList_WorkType(ushort index, OA_WORKTYPE workType) { this.SetAt("Advanced_WorktypeList_WorkType", workType, index); }
        public OA_AUTHORPROFILE get_Advanced_AuthorList_AuthorProfile(ushort index) { return this.GetAt<OA_AUTHORPROFILE>("Advanced_AuthorList_AuthorProfile", index); }
        public void set_Advanced_AuthorList_AuthorProfile(ushort index, OA_AUTHORPROFILE profile) { this.SetAt("Advanced_AuthorList_AuthorProfile", profile, index); }
        public OA_FOLDERPROPERTY get_Advanced_FolderPropertyList_FolderProperty(oaDeviceFolder folder) { return this.GetAt<OA_FOLDERPROPERTY>("Advanced_FolderPropertyList_FolderProperty", folder); }
        public void set_Advanced_FolderPropertyList_FolderProperty(oaDeviceFolder folder, OA_FOLDERPROPERTY property) { this.SetAt("Advanced_FolderPropertyList_FolderProperty", property, folder); }
        public byte get_Advanced_FunctionButton_Function(oaFunctionButtonMode mode, oaButtonID button) { return this.GetAt<byte>("Advanced_FunctionButton_Function", button, mode); }
        public oaDvrFunctionID get_Advanced_FunctionButton_Function(oaButtonID button, oaFunctionButtonMode mode) { return (oaDvrFunctionID)this.get_Advanced_FunctionButton_Function(mode, button); }
        public void set_Advanced_FunctionButton_Function(oaButtonID button, oaFunctionButtonMode mode, oaDvrFunctionID function) { this.SetAt("Advanced_FunctionButton_Function", (byte)function, button, mode); }
        public oaHandsFreeFunctionID get_Advanced_HandsFree_Function(oaButtonID button) { return this.GetAt<oaHandsFreeFunctionID>("Advanced_HandsFree_Function", button); }
        public void set_Advanced_HandsFree_Function(oaButtonID button, oaHandsFreeFunctionID function) { this.SetAt("Advanced_HandsFree_Function", function, button); }
        public void set_Advanced_Security_PINCode(string oldPINCode, string newPINCode)
        {
            if (this.GetAt<string>("Advanced_Security_PINCode") != oldPINCode)
            {
                throw new COMException("The old PIN code is wrong", unchecked((int)0x80070005));
            }
            this.SetAt("Advanced_Security_PINCode", newPINCode);
        }
        public oaNetworkSecurityType get_Advanced_NetworkList_SecurityType(ushort index) { return this.GetAt<oaNetworkSecurityType>("Advanced_NetworkList_SecurityType", index); }
        public string get_Advanced_NetworkList_NetworkName(ushort index) { return this.GetAt<string>("Advanced_NetworkList_NetworkName", index); }
        public void set_Advanced_NetworkList_NetworkName(ushort index, string name) { this.SetAt("Advanced_NetworkList_NetworkName", name, index); }
        public OA_NETWORK_SECURITY_BASIC get_Advanced_NetworkList_SecurityBasic(ushort index) { return this.GetAt<OA_NETWORK_SECURITY_BASIC>("Advanced_NetworkList_SecurityBasic", index); }
        public void set_Advanced_NetworkList_SecurityBasic(ushort index, OA_NETWORK_SECURITY_BASIC security) { this.SetAt("Advanced_NetworkList_SecurityBasic", security, index); }
        public OA_NETWORK_SECURITY_ENTERPRISE get_Advanced_NetworkList_SecurityEnterprise(ushort index) { return this.GetAt<OA_NETWORK_SECURITY_ENTERPRISE>("Advanced_NetworkList_SecurityEnterprise", index); }
        public void set_Advanced_NetworkList_SecurityEnterprise(ushort index, OA_NETWORK_SECURITY_ENTERPRISE security) { this.SetAt("Advanced_NetworkList_SecurityEnterprise", security, index); }
        public OA_NETWORK_IPADDRESS get_Advanced_NetworkList_IPAddress(ushort index) { return this.GetAt<OA_NETWORK_IPADDRESS>("Advanced_NetworkList_IPAddress", index); }
        public void set_Advanced_NetworkList_IPAddress(ushort index, OA_NETWORK_IPADDRESS address) { this.SetAt("Advanced_NetworkList_IPAddress", address, index); }
        public string get_Advanced_Download_DownloadPath(oaDeviceFolder folder) { return this.GetAt<string>("Advanced_Download_DownloadPath", folder); }
        public void set_Advanced_Download_DownloadPath(oaDeviceFolder folder, string path) { this.SetAt("Advanced_Download_DownloadPath", path, folder); }
        public ushort get_Menu_Mail_ActiveMailProfileNo(ushort authorEntry) { return this.GetAt<ushort>("Menu_Mail_ActiveMailProfileNo", authorEntry); }
        public void set_Menu_Mail_ActiveMailProfileNo(ushort authorEntry, ushort profileNo) { this.SetAt("Menu_Mail_ActiveMailProfileNo", profileNo, authorEntry); }
        public ushort get_Menu_Mail_AddressBookEntryCount(ushort authorEntry) { return this.GetAt<ushort>("Menu_Mail_AddressBookEntryCount", authorEntry); }
        public string get_Menu_Mail_MailAddress(ushort authorEntry, ushort index) { return this.GetAt<string>("Menu_Mail_MailAddress", authorEntry, index); }
        public void set_Menu_Mail_MailAddress(ushort authorEntry, ushort index, string address) { this.SetAt("Menu_Mail_MailAddress", address, authorEntry, index); }
        public string get_Advanced_MailProfileList_ProfileName(ushort index) { return this.GetAt<string>("Advanced_MailProfileList_ProfileName", index); }
        public void set_Advanced_MailProfileList_ProfileName(ushort index, string name) { this.SetAt("Advanced_MailProfileList_ProfileName", name, index); }
        public ushort get_Advanced_MailProfileList_AuthorId(ushort index) { return this.GetAt<ushort>("Advanced_MailProfileList_AuthorId", index); }
        public void set_Advanced_MailProfileList_AuthorId(ushort index, ushort authorEntry) { this.SetAt("Advanced_MailProfileList_AuthorId", authorEntry, index); }
        public string get_Advanced_MailProfileList_MailAddress(ushort index) { return this.GetAt<string>("Advanced_MailProfileList_MailAddress", index); }
        public void set_Advanced_MailProfileList_MailAddress(ushort index, string address) { this.SetAt("Advanced_MailProfileList_MailAddress", address, index); }
        public OA_PROFILE_SERVER_INFORMATION get_Advanced_MailProfileList_ServerInformation(ushort index) { return this.GetAt<OA_PROFILE_SERVER_INFORMATION>("Advanced_MailProfileList_ServerInformation", index); }
        public void set_Advanced_MailProfileList_ServerInformation(ushort index, OA_PROFILE_SERVER_INFORMATION server) { this.SetAt("Advanced_MailProfileList_ServerInformation", server, index); }
        public bool get_Advanced_MailProfileList_SMTPAuthentication(ushort index) { return this.GetAt<bool>("Advanced_MailProfileList_SMTPAuthentication", index); }
        public void set_Advanced_MailProfileList_SMTPAuthentication(ushort index, bool authentication) { this.SetAt("Advanced_MailProfileList_SMTPAuthentication", authentication, index); }
        public oaProfileSMTPAuthenticationType get_Advanced_MailProfileList_SMTPAuthenticationType(ushort index) { return this.GetAt<oaProfileSMTPAuthenticationType>("Advanced_MailProfileList_SMTPAuthenticationType", index); }
        public OA_PROFILE_SMTPAUTH_LOGON get_Advanced_MailProfileList_LogonInformation(ushort index) { return this.GetAt<OA_PROFILE_SMTPAUTH_LOGON>("Advanced_MailProfileList_LogonInformation", index); }
        public void set_Advanced_MailProfileList_LogonInformation(ushort index, OA_PROFILE_SMTPAUTH_LOGON logon) { this.SetAt("Advanced_MailProfileList_LogonInformation", logon, index); }
        public OA_PROFILE_SMTPAUTH_INCOMING get_Advanced_MailProfileList_IncomingServer(ushort index) { return this.GetAt<OA_PROFILE_SMTPAUTH_INCOMING>("Advanced_MailProfileList_IncomingServer", index); }
        public void set_Advanced_MailProfileList_IncomingServer(ushort index, OA_PROFILE_SMTPAUTH_INCOMING incoming) { this.SetAt("Advanced_MailProfileList_IncomingServer", incoming, index); }
    }
}
