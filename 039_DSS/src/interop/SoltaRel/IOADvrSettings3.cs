/*
 * Declares the COM interface, reached through IUnknown, for reading and changing a recorder's menu
 * and advanced settings. Most settings come as a value property paired with an oaLock property.
 * Parameterised settings (list entries, per-button functions, network and mail profiles) come as
 * get_/set_ method pairs taking an index or key. Transfer, Export, Import and Reset act on the
 * whole set. Each call goes straight to the native object's vtable, so the order of the members
 * below is part of the contract with the implementation, not just layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A recorder's settings (menu and advanced), read from and written to the recorder. The
	/// settings object keeps the values it was given until Transfer sends them.
	/// </summary>
	[ComImport]
	[Guid("D27E602D-5D5A-4C0C-AB9F-9538251D7F3E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOADvrSettings3
	{
		/// <summary>
		/// Each accessor takes its own vtable slot in declared order, getter before setter. Adding
		/// or dropping a get or set on any member here shifts every member below it.
		/// </summary>
		bool Menu_Display_Backlight { get; set; }
		/// <summary>
		/// A _Lock property normally follows the setting it belongs to. Where a single lock
		/// precedes several settings (the permission flags, PIN authentication, data loss
		/// prevention), it comes first instead.
		/// </summary>
		oaLock Menu_Display_Backlight_Lock { get; set; }
		bool Menu_Display_LEDMode { get; set; }
		oaLock Menu_Display_LEDMode_Lock { get; set; }
		byte Menu_Display_Contrast { get; set; }
		oaLock Menu_Display_Contrast_Lock { get; set; }
		oaDateFormat Menu_Display_DateFormat { get; set; }
		oaLock Menu_Display_DateFormat_Lock { get; set; }
		oaTimeFormat Menu_Display_TimeFormat { get; set; }
		oaLock Menu_Display_TimeFormat_Lock { get; set; }
		oaLanguages Menu_Display_Language { get; set; }
		oaLock Menu_Display_Language_Lock { get; set; }
		oaLightningTime Menu_Display_LightingTime { get; set; }
		oaLock Menu_Display_LightingTime_Lock { get; set; }
		oaDimLightTime Menu_Display_DimLight_Time { get; set; }
		oaLock Menu_Display_DimLightTime_Lock { get; set; }
		oaBrightness Menu_Display_Brightness { get; set; }
		oaLock Menu_Display_Brightness_Lock { get; set; }
		oaBeepEvents Advanced_General_BeepEventType { get; set; }
		oaLock Advanced_General_BeepEventType_Lock { get; set; }
		bool Advanced_General_SlideSwitchGuide { get; set; }
		oaLock Advanced_General_SlideSwitchGuide_Lock { get; set; }
		bool Advanced_General_EnableRemovableMedia { get; set; }
		oaLock Advanced_General_EnableRemovableMedia_Lock { get; set; }
		/// <summary>
		/// One lock for the three permission flags that follow, rather than one per flag.
		/// </summary>
		oaLock Advanced_General_Permission_Lock { get; set; }
		bool Advanced_General_Permission_FileDelete { get; set; }
		bool Advanced_General_Permission_MenuSet { get; set; }
		bool Advanced_General_Permission_RewButton { get; set; }
		/// <summary>
		/// The splash text is a separate string property, placed after the lock.
		/// </summary>
		oaSplash Advanced_General_SplashMessage_Type { get; set; }
		oaLock Advanced_General_SplashMessage_Lock { get; set; }
		/// <summary>
		/// A string on a COM interface method marshals by default as a BSTR.
		/// </summary>
		string Advanced_General_SplashMessage_String { get; set; }
		oaDisplayItem Advanced_Display_UpperArea { get; set; }
		oaLock Advanced_Display_UpperArea_Lock { get; set; }
		oaDisplayItem Advanced_Display_LowerArea { get; set; }
		oaLock Advanced_Display_LowerArea_Lock { get; set; }
		oaDisplayItem Advanced_Display_MiddleArea { get; set; }
		oaLock Advanced_Display_MiddleArea_Lock { get; set; }
		/// <summary>
		/// The three LED colours are get-only here. Writing a colour goes through the
		/// Advanced_Display_LEDColor indexer declared further down, keyed by oaLEDColorOperation.
		/// </summary>
		oaLEDColor Advanced_Display_LEDColor_RecOver { get; }
		oaLEDColor Advanced_Display_LEDColor_RecInsert { get; }
		oaLEDColor Advanced_Display_LEDColor_Play { get; }
		oaLock Advanced_Display_LEDColor_Lock { get; set; }
		oaFileInformation Advanced_Display_FileInformation { get; set; }
		oaLock Advanced_Display_FileInformation_Lock { get; set; }
		/// <summary>
		/// The worktype entries themselves are read and written with the get_/set_ method pair
		/// taking a ushort index. This block holds only the prompt, the locks and the active entry
		/// number.
		/// </summary>
		bool Advanced_WorktypeList_SelectionPrompt { get; set; }
		oaLock Advanced_WorktypeList_SelectionPrompt_Lock { get; set; }
		oaLock Advanced_WorktypeList_Worktype_Lock { get; set; }
		/// <summary>
		/// Selects an entry by number. Nothing here bounds it; the number of entries is the
		/// read-only Advanced_WorktypeList_EntryCount further down.
		/// </summary>
		ushort Advanced_WorktypeList_ActiveEntryNo { get; set; }
		/// <summary>
		/// The PIN code has only a lock here. Its value is changed through
		/// set_Advanced_Security_PINCode, which takes the old code together with the new one.
		/// </summary>
		oaLock Advanced_Security_PINCode_Lock { get; set; }
		oaLock Advanced_Security_Authentication_Lock { get; set; }
		bool Advanced_Security_Authentication_EnablePINAuth { get; set; }
		oaPINAuthModes Advanced_Security_Authentication_PINAuthMode { get; set; }
		byte Advanced_Security_Authentication_PINAuthTryCount { get; set; }
		bool Advanced_Security_Authentication_EnableUINUnlock { get; set; }
		oaLock Advanced_Security_DataLossPrevention_Lock { get; set; }
		bool Advanced_Security_DataLossPrevention { get; set; }
		oaDSSModes Advanced_Dictation_DSSMode { get; set; }
		oaLock Advanced_Dictation_DSSMode_Lock { get; set; }
		oaRecordingOperations Advanced_Dictation_RecordingOperation { get; set; }
		oaLock Advanced_Dictation_RecordingOperation_Lock { get; set; }
		oaDownloadFileTypes Advanced_Dictation_DownloadFileType { get; set; }
		oaLock Advanced_Dictation_DownloadFileType_Lock { get; set; }
		/// <summary>
		/// Read-only, and no member of this interface adds or removes worktype entries. Callers
		/// take the bound for the index they pass to the worktype get_/set_ methods from here.
		/// </summary>
		ushort Advanced_WorktypeList_EntryCount { get; }
		bool Advanced_AuthorList_SelectionPrompt { get; set; }
		bool Advanced_AuthorList_SelectionPrompt_EnableFilter { get; set; }
		oaLock Advanced_AuthorList_SelectionPrompt_Lock { get; set; }
		oaLock Advanced_AuthorList_Lock { get; set; }
		ushort Advanced_AuthorList_ActiveEntryNo { get; set; }
		/// <summary>
		/// Read-only count of author entries, the bound for the index passed to the author profile
		/// get_/set_ methods.
		/// </summary>
		ushort Advanced_AuthorList_CurrentEntryCount { get; }
		oaSliderTypes Advanced_FunctionButton_SliderType { get; set; }
		oaLock Advanced_FunctionButton_SliderType_Lock { get; set; }
		oaLock Advanced_FunctionButton_Function_Lock { get; set; }
		oaRecButtonMode Advanced_FunctionButton_RecButtonMode { get; set; }
		oaLock Advanced_FunctionButton_RecButtonMode_Lock { get; set; }
		/// <summary>
		/// Lock for the mail menu, whose values are the per-author methods further down (active
		/// mail profile, address book).
		/// </summary>
		oaLock Menu_Mail_Lock { get; set; }
		oaFootPedalOperation Advanced_HandsFree_FootPedalOperation { get; set; }
		oaLock Advanced_HandsFree_Lock { get; set; }
		oaHandsFreeOperation Advanced_HandsFree_OperationType { get; set; }
		bool Advanced_HandsFree_EnableAutoMicMode { get; set; }
		bool Advanced_NetworkList_EnableWiFi { get; set; }
		oaLock Advanced_NetworkList_EnableWiFi_Lock { get; set; }
		bool Advanced_NetworkList_SendPrompt { get; set; }
		oaLock Advanced_NetworkList_SendPrompt_Lock { get; set; }
		oaLock Advanced_NetworkList_Lock { get; set; }
		/// <summary>
		/// Read-only bound for the index taken by every network list method (name, security, IP
		/// address).
		/// </summary>
		ushort Advanced_NetworkList_EntryCount { get; }
		bool Advanced_Download_EnableWirelessDownload { get; set; }
		oaLock Advanced_Download_EnableWirelessDownload_Lock { get; set; }
		OA_DOWNLOAD_WIRELESS_COMMUNICATION_SERVICE Advanced_Download_WirelessCommunicationService { get; set; }
		bool Advanced_Download_ClockSynchronization { get; set; }
		oaDownloadDeleteCondition Advanced_Download_Delete_Condition { get; set; }
		ushort Advanced_Download_Delete_PurgeDays { get; set; }
		bool Advanced_Download_Rename { get; set; }
		bool Advanced_Download_WAVConversion { get; set; }
		oaWAVConversionSoundQuality Advanced_Download_WAVConversionSoundQuality { get; set; }
		OA_DOWNLOAD_RENAME_ELEMENT Advanced_Download_RenameElement { get; set; }
		oaRenameSeparator Advanced_Download_RenameSeparator { get; set; }
		oaLock Advanced_MailProfileList_Lock { get; set; }
		/// <summary>
		/// Read-only bound for the index taken by the mail profile list methods.
		/// </summary>
		ushort Advanced_MailProfileList_EntryCount { get; }
		oaLock Advanced_Mail_Preset_Lock { get; set; }
		string Advanced_Mail_Subject { get; set; }
		string Advanced_Mail_Message { get; set; }
		oaLock Advanced_Mail_Delete_Lock { get; set; }
		oaSendDeleteCondition Advanced_Mail_Delete_Condition { get; set; }
		ushort Advanced_Mail_Delete_PurgeDays { get; set; }
		oaRecordingFormats Menu_Recording_Format { get; set; }
		oaLock Menu_Recording_Format_Lock { get; set; }
		oaMicrophoneSensitivity Menu_Recording_MicrophoneSensitivity { get; set; }
		oaLock Menu_Recording_MicrophoneSensitivity_Lock { get; set; }
		bool Menu_Recording_VCVAMode { get; set; }
		oaLock Menu_Recording_VCVAMode_Lock { get; set; }
		oaMicrophoneMode Menu_Recording_MicrophoneMode { get; set; }
		oaLock Menu_Recording_MicrophoneMode_Lock { get; set; }
		oaLock Menu_General_MediaType_Lock { get; set; }
		oaMediaType Menu_General_MediaType { get; set; }
		/// <summary>
		/// Unlike most settings, this one has no _Lock companion, and neither do
		/// Menu_General_Volume and the hands-free flags.
		/// </summary>
		byte Advanced_General_PriorityLevel { get; set; }
		oaUSBModes Menu_General_USBMode { get; set; }
		oaLock Menu_General_USBMode_Lock { get; set; }
		oaBeepSounds Menu_General_BeepSound { get; set; }
		oaLock Menu_General_BeepSound_Lock { get; set; }
		bool Menu_General_EnableBeep { get; set; }
		oaLock Menu_General_EnableBeep_Lock { get; set; }
		oaPowerSaveModes Menu_General_PowerSaveMode { get; set; }
		oaLock Menu_General_PowerSaveMode_Lock { get; set; }
		oaReviewSkip Menu_General_ReviewSkip { get; set; }
		oaLock Menu_General_ReviewSkip_Lock { get; set; }
		byte Menu_General_Volume { get; set; }
		bool Menu_General_CueReview_Sound { get; set; }
		oaLock Menu_General_CueReview_Lock { get; set; }
		oaCueReviewSpeed Menu_General_CueReview_Speed { get; set; }

		/// <summary>LED colour per recording or playback operation.</summary>
		[IndexerName("Advanced_Display_LEDColor")]
		oaLEDColor this[oaLEDColorOperation operation] { get; set; }

		/// <summary>
		/// Settings with an argument are plain get_/set_ method pairs because a C# interface can't
		/// declare named indexed properties. Only the LED colour is an indexer, named through
		/// IndexerName.
		/// </summary>
		OA_WORKTYPE get_Advanced_WorktypeList_WorkType(ushort index);
		void set_Advanced_WorktypeList_WorkType(ushort index, OA_WORKTYPE workType);
		OA_AUTHORPROFILE get_Advanced_AuthorList_AuthorProfile(ushort index);
		void set_Advanced_AuthorList_AuthorProfile(ushort index, OA_AUTHORPROFILE profile);
		/// <summary>
		/// Keyed by device folder rather than by a list index.
		/// </summary>
		OA_FOLDERPROPERTY get_Advanced_FolderPropertyList_FolderProperty(oaDeviceFolder folder);
		void set_Advanced_FolderPropertyList_FolderProperty(oaDeviceFolder folder, OA_FOLDERPROPERTY property);
		/// <summary>
		/// Two getters share this name but take their arguments in opposite order and return
		/// different types. Each is its own vtable slot, so the argument types picked at the call
		/// site decide which native method runs.
		/// </summary>
		byte get_Advanced_FunctionButton_Function(oaFunctionButtonMode mode, oaButtonID button);
		/// <summary>The same function, for a caller that names the button first.</summary>
		oaDvrFunctionID get_Advanced_FunctionButton_Function(oaButtonID button, oaFunctionButtonMode mode);
		/// <summary>
		/// Takes button then mode, the same order as the getter returning oaDvrFunctionID.
		/// </summary>
		void set_Advanced_FunctionButton_Function(oaButtonID button, oaFunctionButtonMode mode, oaDvrFunctionID function);
		/// <summary>
		/// Hands-free functions are set per button only, with no mode.
		/// </summary>
		oaHandsFreeFunctionID get_Advanced_HandsFree_Function(oaButtonID button);
		void set_Advanced_HandsFree_Function(oaButtonID button, oaHandsFreeFunctionID function);
		/// <summary>
		/// Setter only, so the PIN is never read back through this interface. Changing it passes
		/// the old code alongside the new one.
		/// </summary>
		void set_Advanced_Security_PINCode(string oldPINCode, string newPINCode);
		/// <summary>
		/// The security type is get-only. The basic and enterprise security details that follow
		/// each have their own get/set pair for the same index.
		/// </summary>
		oaNetworkSecurityType get_Advanced_NetworkList_SecurityType(ushort index);
		string get_Advanced_NetworkList_NetworkName(ushort index);
		void set_Advanced_NetworkList_NetworkName(ushort index, string name);
		OA_NETWORK_SECURITY_BASIC get_Advanced_NetworkList_SecurityBasic(ushort index);
		void set_Advanced_NetworkList_SecurityBasic(ushort index, OA_NETWORK_SECURITY_BASIC security);
		OA_NETWORK_SECURITY_ENTERPRISE get_Advanced_NetworkList_SecurityEnterprise(ushort index);
		void set_Advanced_NetworkList_SecurityEnterprise(ushort index, OA_NETWORK_SECURITY_ENTERPRISE security);
		OA_NETWORK_IPADDRESS get_Advanced_NetworkList_IPAddress(ushort index);
		void set_Advanced_NetworkList_IPAddress(ushort index, OA_NETWORK_IPADDRESS address);
		string get_Advanced_Download_DownloadPath(oaDeviceFolder folder);
		void set_Advanced_Download_DownloadPath(oaDeviceFolder folder, string path);
		/// <summary>
		/// Mail menu values are kept per author entry; the address book adds a second index within
		/// that author.
		/// </summary>
		ushort get_Menu_Mail_ActiveMailProfileNo(ushort authorEntry);
		void set_Menu_Mail_ActiveMailProfileNo(ushort authorEntry, ushort profileNo);
		ushort get_Menu_Mail_AddressBookEntryCount(ushort authorEntry);
		string get_Menu_Mail_MailAddress(ushort authorEntry, ushort index);
		void set_Menu_Mail_MailAddress(ushort authorEntry, ushort index, string address);
		string get_Advanced_MailProfileList_ProfileName(ushort index);
		void set_Advanced_MailProfileList_ProfileName(ushort index, string name);
		/// <summary>
		/// The setter takes an author entry number, linking the profile at that index to an author.
		/// </summary>
		ushort get_Advanced_MailProfileList_AuthorId(ushort index);
		void set_Advanced_MailProfileList_AuthorId(ushort index, ushort authorEntry);
		string get_Advanced_MailProfileList_MailAddress(ushort index);
		void set_Advanced_MailProfileList_MailAddress(ushort index, string address);
		OA_PROFILE_SERVER_INFORMATION get_Advanced_MailProfileList_ServerInformation(ushort index);
		void set_Advanced_MailProfileList_ServerInformation(ushort index, OA_PROFILE_SERVER_INFORMATION server);
		bool get_Advanced_MailProfileList_SMTPAuthentication(ushort index);
		void set_Advanced_MailProfileList_SMTPAuthentication(ushort index, bool authentication);
		/// <summary>
		/// Read-only; the logon and incoming server details that follow can both be set.
		/// </summary>
		oaProfileSMTPAuthenticationType get_Advanced_MailProfileList_SMTPAuthenticationType(ushort index);
		OA_PROFILE_SMTPAUTH_LOGON get_Advanced_MailProfileList_LogonInformation(ushort index);
		void set_Advanced_MailProfileList_LogonInformation(ushort index, OA_PROFILE_SMTPAUTH_LOGON logon);
		OA_PROFILE_SMTPAUTH_INCOMING get_Advanced_MailProfileList_IncomingServer(ushort index);
		void set_Advanced_MailProfileList_IncomingServer(ushort index, OA_PROFILE_SMTPAUTH_INCOMING incoming);

		/// <summary>Sends every value set on this object to the recorder.</summary>
		void Transfer();
		/// <summary>
		/// Export and Import take a file path; Reset takes none. All three follow Transfer in the
		/// vtable.
		/// </summary>
		void Export(string fileName);
		void Import(string fileName);
		void Reset();
	}
}
