/*
 * Translates between a flat key/value device profile and the settings of a connected dictation
 * recorder, which it reaches through the COM interfaces of the interop.SoltaRel SDK. The
 * constructor obtains settings, capabilities and firmware-update interfaces from the device.
 * GetCurrentDeviceProfile reads them into a sorted JSON object, while AssignWorktypes,
 * AssignAuthors and AssignDeviceProfile write a profile back through the same key names.
 * AssignDeviceProfile handles single keys in one switch, then applies beep, buttons, folders,
 * alarms and microphone values, and on DS9500 also wireless and mail settings; CommitProfile
 * applies the administrative lock and calls Transfer. Folder worktypes and mail author IDs are
 * looked up in the lists kept by AssignWorktypes and AssignAuthors, so those must run before
 * AssignDeviceProfile whenever such keys are present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using interop.SoltaRel;
using Newtonsoft.Json.Linq;

using SCPClient.Util;
using System.Threading;

namespace SCPClient.HardwareManager
{
	/// <summary>
	/// Holds one device's settings, capabilities and firmware-update interfaces for the whole
	/// lifetime of the worker; Dispose releases them, and no member may be used after that.
	/// </summary>
	class DvrDeviceWorker : DeviceWorker, IDisposable
	{
		/// <summary>
		/// The same device object that was passed to the base constructor, viewed as a DVR device;
		/// it is used for the interface queries and for setting the device clock when the profile
		/// asks for PC time.
		/// </summary>
		IOADvrDevice currentDevice;
		/// <summary>
		/// Every profile read and write in this class goes through this settings interface;
		/// property getters read device values and setters change them.
		/// </summary>
		IOADvrSettings3 dvrSettings;
		/// <summary>
		/// Consulted only for the recording formats the device supports and for the folder
		/// encryption levels it accepts.
		/// </summary>
		IOADvrCapabilities2 dvrCapabilities;

		/// <summary>
		/// The list most recently passed to AssignWorktypes, with names as they appear in the
		/// profile; it stays null until then, and AssignFolders uses each entry's position plus one
		/// as the folder's assigned worktype number.
		/// </summary>
		List<JsonWorktype> worktypes;
		/// <summary>
		/// The list most recently passed to AssignAuthors; it stays null until then, and
		/// AssignMailSettings uses an author's position in it as the device author index, because
		/// AssignAuthors writes authors in list order from index 0.
		/// </summary>
		List<JsonAuthor> authors;

		/// <summary>
		/// Keyed by the integer found in a profile's mail_profiles[N]_webmail entry. When a preset
		/// is selected, its host, port and security type replace the per-profile server keys, which
		/// are then not read at all, and SMTP authentication is switched on.
		/// </summary>
		Dictionary<int, WebmailPreset> webmailPresets = new Dictionary<int, WebmailPreset>()
		{
			{ 0, new WebmailPreset() { Name = "GMail", SMTP = "smtp.gmail.com", SMTPPort = 465, SMTPSecurity = oaProfileSecurityType.OA_PROFILE_SECURITY_SSL_TLS } },
			{ 1, new WebmailPreset() { Name = "Outlook", SMTP = "smtp-mail.outlook.com", SMTPPort = 587, SMTPSecurity = oaProfileSecurityType.OA_PROFILE_SECURITY_STARTTLS } },
			{ 2, new WebmailPreset() { Name = "Office 365", SMTP = "smtp.office365.com", SMTPPort = 587, SMTPSecurity = oaProfileSecurityType.OA_PROFILE_SECURITY_STARTTLS } },
			{ 3, new WebmailPreset() { Name = "Yahoo", SMTP = "smtp.mail.yahoo.com", SMTPPort = 465, SMTPSecurity = oaProfileSecurityType.OA_PROFILE_SECURITY_SSL_TLS } }
		};

		/// <summary>
		/// Each QueryDvrFunctionInterface call returns a raw interface pointer for the requested
		/// IID; these pointers are wrapped as managed objects and the raw references are released,
		/// so the wrappers hold the only references this class keeps. firmupdate belongs to the
		/// base class and is filled here as well.
		/// </summary>
		public DvrDeviceWorker(OADevice device, string logComponent)
			: base(device, logComponent)
		{
			// The cast succeeds only for device objects that implement the DVR device interface;
			// any other device fails here with InvalidCastException before any query is made.
			currentDevice = (IOADvrDevice) device;

			IntPtr ifPtr_settings;
			// iid is passed by reference, so the same variable is simply overwritten before each
			// of the three queries.
			Guid iid = IIDs.IID_IOADvrSettings3;
			currentDevice.QueryDvrFunctionInterface(ref iid, out ifPtr_settings);

			IntPtr ifPtr_caps;
			iid = IIDs.IID_IOADvrCapabilities2;
			currentDevice.QueryDvrFunctionInterface(ref iid, out ifPtr_caps);

			IntPtr ifPtr_fu;
			iid = IIDs.IID_IOAFirmwareUpdate;
			currentDevice.QueryDvrFunctionInterface(ref iid, out ifPtr_fu);
			
			// Marshal.GetObjectForIUnknown adds its own reference to the COM object, which is why
			// the references returned by the queries can be released right after wrapping.
			dvrSettings = (IOADvrSettings3) Marshal.GetObjectForIUnknown(ifPtr_settings);			
			dvrCapabilities = (IOADvrCapabilities2) Marshal.GetObjectForIUnknown(ifPtr_caps);
			firmupdate = (IOAFirmwareUpdate) Marshal.GetObjectForIUnknown(ifPtr_fu);

			// Balances the reference each query handed out; the managed wrappers keep the COM
			// objects alive until ReleaseComObject is called in Dispose.
			Marshal.Release(ifPtr_settings);
			Marshal.Release(ifPtr_caps);
			Marshal.Release(ifPtr_fu);
		}

		/// <summary>
		/// Releases the three wrappers in the reverse order of their creation and then lets the
		/// base class dispose its own state; dvrSettings and the other interfaces must not be
		/// touched afterwards.
		/// </summary>
		public override void Dispose()
		{
			ReleaseComObject(firmupdate);
			ReleaseComObject(dvrCapabilities);
			ReleaseComObject(dvrSettings);
			base.Dispose();
		}

		/// <summary>
		/// Values are exported through ToMetavalue. Authors, worktypes and all lock and advanced
		/// keys are included only for the DS3500, DS5500, DS7000 and the DS9 series.
		/// </summary>
		public override JObject GetCurrentDeviceProfile()
		{
			// A SortedDictionary makes the resulting JObject list its keys in sorted order
			// regardless of the order in which the statements below add them; assigning through
			// the indexer also means a key written twice simply keeps the last value.
			var deviceProfile = new SortedDictionary<string, JToken>();
			// ToMetavalue turns each device value into the profile's string form, which
			// LookupMetavalue parses back when the profile is assigned again.
			deviceProfile["general_beep"]                         = dvrSettings.Menu_General_EnableBeep.ToMetavalue();
			// DS9_SERIES.HasFlag(deviceModel) is true when every bit set in deviceModel is also
			// set in the DS9_SERIES mask, so it holds for each model flag that is part of that
			// combined value, and also for a deviceModel of zero.
			if (OlyDeviceModel.DS9_SERIES.HasFlag(deviceModel))
				deviceProfile["general_beep_volume"]                   = dvrSettings.Menu_General_BeepSound.ToMetavalue();		
			// Power-save, USB and media-type values below are read for every model, so each of
			// these keys is always present in the exported profile.
			deviceProfile["general_energy"]                       = dvrSettings.Menu_General_PowerSaveMode.ToMetavalue();
			deviceProfile["general_usb"]                          = dvrSettings.Menu_General_USBMode.ToMetavalue();
			deviceProfile["general_card"]                         = dvrSettings.Menu_General_MediaType.ToMetavalue();
			// The device stores whether removable media is enabled while the profile key asks
			// whether SD is deactivated, so the value is negated here and negated again when the
			// key is assigned.
			deviceProfile["general_card_deactivate_sd"]           = (!dvrSettings.Advanced_General_EnableRemovableMedia).ToMetavalue();
			deviceProfile["general_audio_cue"]                    = dvrSettings.Menu_General_CueReview_Sound.ToMetavalue();
			// The cue-review speed is exported next to the cue sound, and both are assigned back
			// through their own keys in AssignDeviceProfile.
			deviceProfile["general_audio_cue_speed"]              = dvrSettings.Menu_General_CueReview_Speed.ToMetavalue();
            if (OlyDeviceModel.DS9_SERIES.HasFlag(deviceModel))
			{
				// Review skip and microphone mode exist only on DS9 models, so other models export
				// neither key.
				deviceProfile["general_review_skip"]           = dvrSettings.Menu_General_ReviewSkip.ToMetavalue();
				deviceProfile["record_mic_mode"] = dvrSettings.Menu_Recording_MicrophoneMode.ToMetavalue();
			}
			// The recording format is exported for all models; on assignment, choosing the QP
			// format also switches the DSS mode to Pro.
			deviceProfile["record_mode"]                          = dvrSettings.Menu_Recording_Format.ToMetavalue();
				// ds9 auto mic mode overwrites sensitivity value; only send it for other devices or when in conference mode
			if (!OlyDeviceModel.DS9_SERIES.HasFlag(deviceModel) || dvrSettings.Menu_Recording_MicrophoneMode == oaMicrophoneMode.OA_MICROPHONEMODE_CONFERENCE)
				deviceProfile.Add("record_mic_sensitivity", dvrSettings.Menu_Recording_MicrophoneSensitivity.ToMetavalue());
			// VCVA is a plain boolean on the device and is exported through ToMetavalue like the
			// other flags.
			deviceProfile["record_vcva"]                          = dvrSettings.Menu_Recording_VCVAMode.ToMetavalue();
			// DS5500 exposes a backlight switch and a numeric contrast, while every other model
			// exposes brightness and the lighting and dimming timers instead; the lock keys
			// further down follow the same split.
			if (deviceModel == OlyDeviceModel.DS5500)
			{
				deviceProfile["display_backlight"]                    = dvrSettings.Menu_Display_Backlight.ToMetavalue();
				// Contrast is a plain number, so it is exported with ToString rather than
				// ToMetavalue and parsed back with byte.Parse on assignment.
				deviceProfile["display_contrast"]                     = dvrSettings.Menu_Display_Contrast.ToString();
			}
			else
			{
				// The three timer and brightness keys replace the backlight and contrast keys for
				// all models other than DS5500.
				deviceProfile["display_brightness"]                   = dvrSettings.Menu_Display_Brightness.ToMetavalue();
				deviceProfile["display_time"]                         = dvrSettings.Menu_Display_LightingTime.ToMetavalue();
				deviceProfile["display_time_fade"]                    = dvrSettings.Menu_Display_DimLight_Time.ToMetavalue();
			}
			// LED mode, date and time formats and language are exported for every model.
			deviceProfile["display_led"]                          = dvrSettings.Menu_Display_LEDMode.ToMetavalue();
			deviceProfile["display_dateformat"]                   = dvrSettings.Menu_Display_DateFormat.ToMetavalue();
			deviceProfile["display_timeformat"]                   = dvrSettings.Menu_Display_TimeFormat.ToMetavalue();
			deviceProfile["display_language"]                     = dvrSettings.Menu_Display_Language.ToMetavalue();
			// For each author slot, exports the author id, the name of the author's active mail
			// profile and exactly ten address-book entries, so every author has the same set of
			// keys.
			if (deviceModel == OlyDeviceModel.DS9500)
			{
				// The author count is read from the device on each iteration; the index is a
				// ushort, matching the settings interface's indexed getters.
				for (ushort authorIdx = 0; authorIdx < dvrSettings.Advanced_AuthorList_CurrentEntryCount; authorIdx++)
				{
					deviceProfile.Add(String.Format("menu_mail_profiles[{0}]_authorid", authorIdx), dvrSettings.get_Advanced_AuthorList_AuthorProfile(authorIdx).id);
					// An active profile number of 0xFFFF means the author has no active profile;
					// the entry is then exported as an empty string instead of being looked up as
					// a profile name.
					if ( dvrSettings.get_Menu_Mail_ActiveMailProfileNo(authorIdx) != 0xFFFF )
						deviceProfile.Add(String.Format("menu_mail_profiles[{0}]_active", authorIdx), dvrSettings.get_Advanced_MailProfileList_ProfileName(dvrSettings.get_Menu_Mail_ActiveMailProfileNo(authorIdx)) );
					else
						deviceProfile.Add(String.Format("menu_mail_profiles[{0}]_active", authorIdx), "" );
					// Declared outside both loops so the second loop continues where the first
					// stopped; with three stored addresses, indices 0 to 2 carry them and 3 to 9
					// are exported as empty strings.
					ushort addrbookIdx = 0;
					for (;addrbookIdx < dvrSettings.get_Menu_Mail_AddressBookEntryCount(authorIdx); addrbookIdx++)
					{
						// Each address is read by author and address index, which are the same two
						// indices set_Menu_Mail_MailAddress uses on assignment.
						deviceProfile.Add(String.Format("menu_mail_profiles[{0}]_addressbook[{1}]_address", authorIdx, addrbookIdx), dvrSettings.get_Menu_Mail_MailAddress(authorIdx, addrbookIdx));
					}
					// Pads the address book up to ten entries; when the device reports ten or more
					// entries this loop does nothing.
					for (;addrbookIdx < 10; addrbookIdx++)
					{
						deviceProfile.Add(String.Format("menu_mail_profiles[{0}]_addressbook[{1}]_address", authorIdx, addrbookIdx), "");
					}
				}
			}

			// Advanced settings
			if (deviceModel == OlyDeviceModel.DS3500
					|| deviceModel == OlyDeviceModel.DS5500
					|| deviceModel == OlyDeviceModel.DS7000
					|| OlyDeviceModel.DS9_SERIES.HasFlag(deviceModel))
			{
				// Lock flags and all advanced settings are read only for these models. Other
				// models get only the menu values above.
				deviceProfile["general_beep_locked"]                       = dvrSettings.Menu_General_EnableBeep_Lock.ToMetavalue();
				// Each lock key is exported from its own device lock property and is assigned back
				// through a matching _locked key in AssignDeviceProfile.
				deviceProfile["general_energy_locked"]                     = dvrSettings.Menu_General_PowerSaveMode_Lock.ToMetavalue();
				deviceProfile["general_usb_locked"]                        = dvrSettings.Menu_General_USBMode_Lock.ToMetavalue();
				deviceProfile["general_card_locked"]                       = dvrSettings.Menu_General_MediaType_Lock.ToMetavalue();
				deviceProfile["general_card_deactivate_sd_locked"]         = dvrSettings.Advanced_General_EnableRemovableMedia_Lock.ToMetavalue();
				deviceProfile["general_audio_cue_locked"]                  = dvrSettings.Menu_General_CueReview_Lock.ToMetavalue();
				// Review skip has a lock only on DS9 models, matching the value itself being
				// exported only there.
				if (OlyDeviceModel.DS9_SERIES.HasFlag(deviceModel))
					deviceProfile["general_review_skip_locked"]             = dvrSettings.Menu_General_ReviewSkip_Lock.ToMetavalue();
				deviceProfile["record_mode_locked"]                        = dvrSettings.Menu_Recording_Format_Lock.ToMetavalue();
				// The microphone sensitivity lock is exported for all of these models, even when
				// the sensitivity value itself is left out because of the DS9 microphone mode.
				deviceProfile["record_mic_sensitivity_locked"]             = dvrSettings.Menu_Recording_MicrophoneSensitivity_Lock.ToMetavalue();
				deviceProfile["record_vcva_locked"]                        = dvrSettings.Menu_Recording_VCVAMode_Lock.ToMetavalue();
				// Same DS5500 split as for the values themselves: backlight and contrast locks
				// there, brightness and timer locks for every other model.
				if (deviceModel == OlyDeviceModel.DS5500)
				{
					deviceProfile["display_backlight_locked"]                  = dvrSettings.Menu_Display_Backlight_Lock.ToMetavalue();
					deviceProfile["display_contrast_locked"]                   = dvrSettings.Menu_Display_Contrast_Lock.ToMetavalue();
				}
				else
				{
					deviceProfile["display_brightness_locked"]                 = dvrSettings.Menu_Display_Brightness_Lock.ToMetavalue();
					deviceProfile["display_time_locked"]                       = dvrSettings.Menu_Display_LightingTime_Lock.ToMetavalue();
					deviceProfile["display_time_fade_locked"]                  = dvrSettings.Menu_Display_DimLightTime_Lock.ToMetavalue();
				}
				deviceProfile["display_led_locked"]                        = dvrSettings.Menu_Display_LEDMode_Lock.ToMetavalue();
				deviceProfile["display_dateformat_locked"]                 = dvrSettings.Menu_Display_DateFormat_Lock.ToMetavalue();
				deviceProfile["display_timeformat_locked"]                 = dvrSettings.Menu_Display_TimeFormat_Lock.ToMetavalue();
				deviceProfile["display_language_locked"]                   = dvrSettings.Menu_Display_Language_Lock.ToMetavalue();

				// These permission booleans are exported unchanged; on assignment, 1 sets the flag
				// and the status log reports that as Not allowed, so true means the action is
				// deactivated.
				deviceProfile["general2_deactivate_delete"]                = dvrSettings.Advanced_General_Permission_FileDelete.ToMetavalue();
				deviceProfile["general2_deactivate_menu"]                  = dvrSettings.Advanced_General_Permission_MenuSet.ToMetavalue();
				deviceProfile["general2_deactivate_rew"]                   = dvrSettings.Advanced_General_Permission_RewButton.ToMetavalue();
				// The splash message type is exported separately from its custom text, which is
				// only read from the next key.
				deviceProfile["general2_welcomemessage"]                   = dvrSettings.Advanced_General_SplashMessage_Type.ToMetavalue();
				// Line breaks in the custom welcome message are exported as CRLF, and
				// AssignDeviceProfile converts them back to bare CR before writing them to the
				// device.
				deviceProfile["general2_customwelcomemessage"]             = NormalizeEOL(dvrSettings.Advanced_General_SplashMessage_String, "\r\n");
				// The slide-switch guide is not available on DS9 models, so only other models
				// export it.
				if (!OlyDeviceModel.DS9_SERIES.HasFlag(deviceModel))
					deviceProfile["general2_mainbuttonguide"]              = dvrSettings.Advanced_General_SlideSwitchGuide.ToMetavalue();
				// The device stores all beep events as one flag set; each flag becomes its own
				// boolean key here, and AssignDeviceProfile rebuilds the whole set from the same
				// five keys after its main loop.
				deviceProfile["general2_alarm_error"]                      = dvrSettings.Advanced_General_BeepEventType.HasFlag(oaBeepEvents.OA_BEEPEVENTS_ERROR).ToMetavalue();
				deviceProfile["general2_alarm_notice"]                     = dvrSettings.Advanced_General_BeepEventType.HasFlag(oaBeepEvents.OA_BEEPEVENTS_NOTIFICATION).ToMetavalue();
				deviceProfile["general2_alarm_record"]                     = dvrSettings.Advanced_General_BeepEventType.HasFlag(oaBeepEvents.OA_BEEPEVENTS_RECORDING_START_STOP).ToMetavalue();
				deviceProfile["general2_alarm_end"]                        = dvrSettings.Advanced_General_BeepEventType.HasFlag(oaBeepEvents.OA_BEEPEVENTS_PRE_END).ToMetavalue();
				deviceProfile["general2_alarm_keypress"]                   = dvrSettings.Advanced_General_BeepEventType.HasFlag(oaBeepEvents.OA_BEEPEVENTS_BUTTON_OPERATION).ToMetavalue();
				// The upper and lower display areas are exported for all of these models; the
				// middle area depends on the model.
				deviceProfile["display2_information_upper_area"]           = dvrSettings.Advanced_Display_UpperArea.ToMetavalue();
				deviceProfile["display2_information_lower_area"]           = dvrSettings.Advanced_Display_LowerArea.ToMetavalue();
				// Models other than DS5500 and the DS9 series have a middle display area; DS5500
				// and DS9 models export the three LED colors instead.
				if (deviceModel != OlyDeviceModel.DS5500 && !OlyDeviceModel.DS9_SERIES.HasFlag(deviceModel))
					deviceProfile["display2_information_middle_area"]          = dvrSettings.Advanced_Display_MiddleArea.ToMetavalue();
				else
				{
					// The settings interface is indexed by LED operation, so the same indexer
					// reads the color used while overwriting, inserting or playing.
					deviceProfile["display2_led_overwrite"]                    = dvrSettings[oaLEDColorOperation.OA_LEDCOLOR_OPERATION_REC_OVERWRITE].ToMetavalue();
					deviceProfile["display2_led_insert"]                       = dvrSettings[oaLEDColorOperation.OA_LEDCOLOR_OPERATION_REC_INSERT].ToMetavalue();
					deviceProfile["display2_led_play"]                         = dvrSettings[oaLEDColorOperation.OA_LEDCOLOR_OPERATION_PLAY].ToMetavalue();
				}
				// Security_Authentication needs safety checks
				EatException(() => { deviceProfile["security_devicelock"] = dvrSettings.Advanced_Security_Authentication_EnablePINAuth.ToMetavalue(); });
				EatException(() => { deviceProfile["security_devicelock_function"] = dvrSettings.Advanced_Security_Authentication_PINAuthMode.ToMetavalue(); });
				// The attempt count is a plain number exported with ToString; the assignment side
				// accepts it only if byte.TryParse succeeds.
				EatException(() => { deviceProfile["security_devicelock_attempts"] = dvrSettings.Advanced_Security_Authentication_PINAuthTryCount.ToString(); });
				EatException(() => { deviceProfile["security_devicelock_uin"] = dvrSettings.Advanced_Security_Authentication_EnableUINUnlock.ToMetavalue(); });
				EatException(() => { deviceProfile["security_datalossprevention"] = dvrSettings.Advanced_Security_DataLossPrevention.ToMetavalue(); });
				// The author and worktype selection prompts, and their locks, are exported for all
				// of these models.
				deviceProfile["authorlist_showstartup"]                    = dvrSettings.Advanced_AuthorList_SelectionPrompt.ToMetavalue();
				deviceProfile["authorlist_showstartup_locked"]             = dvrSettings.Advanced_AuthorList_SelectionPrompt_Lock.ToMetavalue();
				// Filtering dictations by author ID exists only on DS9 models.
				if (OlyDeviceModel.DS9_SERIES.HasFlag(deviceModel))
					deviceProfile["authorlist_filterdictations"]               = dvrSettings.Advanced_AuthorList_SelectionPrompt_EnableFilter.ToMetavalue();
				deviceProfile["worktypelist_showstartup"]                  = dvrSettings.Advanced_WorktypeList_SelectionPrompt.ToMetavalue();
				deviceProfile["worktypelist_showstartup_locked"]           = dvrSettings.Advanced_WorktypeList_SelectionPrompt_Lock.ToMetavalue();
				// The DSS mode exported here is the value AssignDeviceProfile applies before all
				// other keys, because choosing plain DSS resets several other settings.
				deviceProfile["record2_format"]                            = dvrSettings.Advanced_Dictation_DSSMode.ToMetavalue();
				deviceProfile["record2_function"]                          = dvrSettings.Advanced_Dictation_RecordingOperation.ToMetavalue();
				deviceProfile["record2_download"]                          = dvrSettings.Advanced_Dictation_DownloadFileType.ToMetavalue();
				// Each button's function is read per mode and turned into that mode's profile code
				// by MapDvrFunctionIDReverse; a function that is absent from the mode's table
				// raises KeyNotFoundException, which this method does not catch.
				deviceProfile["programmablebuttons_newmode_f1"]            = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_NEW, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_A, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_NEW));
				deviceProfile["programmablebuttons_newmode_f2"]            = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_NEW, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_B, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_NEW));
				deviceProfile["programmablebuttons_newmode_f3"]            = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_NEW, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_C, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_NEW));
				// Stop-mode codes differ from new-mode codes for the same function, which is why
				// the mode is passed to the reverse mapping as well as to the getter.
				deviceProfile["programmablebuttons_stopmode_f1"]           = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_STOP, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_A, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_STOP));
				deviceProfile["programmablebuttons_stopmode_f2"]           = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_STOP, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_B, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_STOP));
				deviceProfile["programmablebuttons_stopmode_f3"]           = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_STOP, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_C, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_STOP));
				deviceProfile["programmablebuttons_recmode_f1"]            = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_REC, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_A, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_REC));
				deviceProfile["programmablebuttons_recmode_f2"]            = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_REC, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_B, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_REC));
				deviceProfile["programmablebuttons_recmode_f3"]            = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_REC, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_C, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_REC));
				deviceProfile["programmablebuttons_playmode_f1"]           = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_PLAY, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_A, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_PLAY));
				deviceProfile["programmablebuttons_playmode_f2"]           = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_PLAY, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_B, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_PLAY));
				deviceProfile["programmablebuttons_playmode_f3"]           = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_PLAY, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_C, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_PLAY));
				// List mode exists only on DS9 models, so only they export the three list-mode
				// button keys.
				if (OlyDeviceModel.DS9_SERIES.HasFlag(deviceModel))
				{
					deviceProfile["programmablebuttons_listmode_f1"]       = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_A, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST));
					deviceProfile["programmablebuttons_listmode_f2"]       = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_B, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST));
					deviceProfile["programmablebuttons_listmode_f3"]       = MapDvrFunctionIDReverse(oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST, dvrSettings.get_Advanced_FunctionButton_Function(oaButtonID.OA_BUTTONID_FUNC_C, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST));
				}
				// The REC button mode is exported only for DS3500.
				if (deviceModel == OlyDeviceModel.DS3500)
					deviceProfile["programmablebuttons_recmode"]           = dvrSettings.Advanced_FunctionButton_RecButtonMode.ToMetavalue();
				deviceProfile["programmablebuttons_type"]                  = dvrSettings.Advanced_FunctionButton_SliderType.ToMetavalue();
				// Both hands-free operation values are exported before the buttons because the
				// reverse mapping below needs them to choose a button's code.
				deviceProfile["handsfree_operation_setting"]               = dvrSettings.Advanced_HandsFree_OperationType.ToMetavalue();
				deviceProfile["handsfree_operation"]                       = dvrSettings.Advanced_HandsFree_FootPedalOperation.ToMetavalue();

				// DS5500 has no top foot-switch button to read, so its top key is always exported
				// as 6, the code for a disabled function.
				if( deviceModel != OlyDeviceModel.DS5500 )
					deviceProfile["handsfree_button_top"]                      = MapDvrHandsFreeFunctionIDReverse(dvrSettings.get_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_TOP),    dvrSettings.Advanced_HandsFree_OperationType, dvrSettings.Advanced_HandsFree_FootPedalOperation);
				else
					deviceProfile["handsfree_button_top"]                      = MapDvrHandsFreeFunctionIDReverse(oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_DISABLE,    dvrSettings.Advanced_HandsFree_OperationType, dvrSettings.Advanced_HandsFree_FootPedalOperation);

				// left, right and bottom correspond to the FF, REW and LISTEN buttons;
				// AssignHandsfreeButtons maps the same keys back to the same buttons.
				deviceProfile["handsfree_button_left"]                     = MapDvrHandsFreeFunctionIDReverse(dvrSettings.get_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_FF),     dvrSettings.Advanced_HandsFree_OperationType, dvrSettings.Advanced_HandsFree_FootPedalOperation);
				deviceProfile["handsfree_button_right"]                    = MapDvrHandsFreeFunctionIDReverse(dvrSettings.get_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_REW),    dvrSettings.Advanced_HandsFree_OperationType, dvrSettings.Advanced_HandsFree_FootPedalOperation);
				deviceProfile["handsfree_button_bottom"]                   = MapDvrHandsFreeFunctionIDReverse(dvrSettings.get_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_LISTEN), dvrSettings.Advanced_HandsFree_OperationType, dvrSettings.Advanced_HandsFree_FootPedalOperation);
				// The automatic microphone mode for hands-free operation exists only on DS9
				// models.
				if (OlyDeviceModel.DS9_SERIES.HasFlag(deviceModel))
					deviceProfile["handsfree_automic"] = dvrSettings.Advanced_HandsFree_EnableAutoMicMode.ToMetavalue();

				// folder_X_*
				var folderLookup = new Dictionary<oaDeviceFolder, string>() {
					{oaDeviceFolder.OA_DEVICE_FOLDER_A, "foldera"},
					{oaDeviceFolder.OA_DEVICE_FOLDER_B, "folderb"},
					{oaDeviceFolder.OA_DEVICE_FOLDER_C, "folderc"},
					{oaDeviceFolder.OA_DEVICE_FOLDER_D, "folderd"},
					{oaDeviceFolder.OA_DEVICE_FOLDER_E, "foldere"},
					{oaDeviceFolder.OA_DEVICE_FOLDER_F, "folderf"},
					{oaDeviceFolder.OA_DEVICE_FOLDER_G, "folderg"} };
				// Exports eight keys for each of the seven folders, named folder_<x>_<field>, e.g.
				// folder_folderc_name for folder C.
				foreach (KeyValuePair<oaDeviceFolder, string> entry in folderLookup)
				{
					// Reads the whole folder property structure once; every field below comes from
					// this one copy.
					OA_FOLDERPROPERTY folderProp = dvrSettings.get_Advanced_FolderPropertyList_FolderProperty(entry.Key);
					string folderBase = "folder_" + entry.Value + "_";

					// Boolean fields in the folder structure use -1 for true, as a COM
					// VARIANT_BOOL does, so each is compared with -1 rather than treated as a
					// bool.
					deviceProfile[folderBase + "enabled"]              = (folderProp.enable == -1).ToMetavalue();
					deviceProfile[folderBase + "name"]                 = folderProp.name;
					deviceProfile[folderBase + "autolock"]             = (folderProp.autoLock == -1).ToMetavalue();
					// assignedWorktype is 1-based with 0 meaning none; a value of 3 reads worktype
					// list index 2 and exports that worktype's id.
					deviceProfile[folderBase + "worktype"]             = folderProp.assignedWorktype == 0 ? "" : dvrSettings.get_Advanced_WorktypeList_WorkType((byte) (folderProp.assignedWorktype - 1)).id;
					// Voice recognition is an enum that can also report that the device does not
					// support it; AssignFolders leaves the field unchanged in that case.
					deviceProfile[folderBase + "voicerecognition"]     = folderProp.voiceRecognition.ToMetavalue();
					deviceProfile[folderBase + "locked"]               = folderProp.propertyLock.ToMetavalue();
					// The encryption level and password are exported only when the folder's
					// encryption flag is set; otherwise the level is exported as 0 and the
					// password as empty.
					deviceProfile[folderBase + "encrypt"]              = folderProp.encryption == -1 ? folderProp.level.ToMetavalue() : "0";
					deviceProfile[folderBase + "password"]             = folderProp.encryption == -1 ? folderProp.password : "";
				}

				// Builds the author list that is exported as a nested array; is_default marks the
				// one entry whose index equals the device's active author entry number.
				var authorList = new List<JsonAuthor>();
				for (ushort idAuthor = 0; idAuthor < dvrSettings.Advanced_AuthorList_CurrentEntryCount; idAuthor++)
					authorList.Add(new JsonAuthor()
					{
						name = dvrSettings.get_Advanced_AuthorList_AuthorProfile(idAuthor).id,
						priority_level = dvrSettings.get_Advanced_AuthorList_AuthorProfile(idAuthor).priorityLevel.ToString(),
						is_default = dvrSettings.Advanced_AuthorList_ActiveEntryNo == idAuthor ?  "1" : "0"
					});
				// Builds the worktype list in the same way, one JsonWorktype per device entry,
				// each with its option items and barcode setting.
				var worktypeList = new List<JsonWorktype>();
				for (ushort idWorktype = 0; idWorktype < dvrSettings.Advanced_WorktypeList_EntryCount; idWorktype++)
				{
					var idOptions = new List<JsonOptionItemData>();
					// Every option item of the structure is exported, including empty ones, so the
					// exported list has as many items as the device structure holds.
					foreach (OA_DVROPTIONITEM option in dvrSettings.get_Advanced_WorktypeList_WorkType(idWorktype).optionItem)
					{
						string initial_value;
						// Maps the device's initial-value enum to the profile's codes: blank is 1,
						// last value is 2, and default or any other value is 0. AssignWorktypes
						// reverses this, except that unknown codes become blank there.
						switch (option.initailValue)
						{
							case oaOptionItemInitialValue.OA_OPTIONITEM_INITIALVALUE_BLANK:
								initial_value = "1";
								break;
							case oaOptionItemInitialValue.OA_OPTIONITEM_INITIALVALUE_LASTVALUE:
								initial_value = "2";
								break;
							default:
							case oaOptionItemInitialValue.OA_OPTIONITEM_INITIALVALUE_DEFAULT:
								initial_value = "0";
								break;
						}

						// checked_flag turns the VARIANT_BOOL itemInput into 1 or 0, and the start
						// and end positions are exported as decimal strings that AssignWorktypes
						// parses back with Byte.Parse.
						idOptions.Add(new JsonOptionItemData()
						{
							checked_flag           = option.itemInput == -1 ? "1" : "0",
							label                  = option.label,
							default_value          = option.defaultValue,
							initial_value          = initial_value,
							starting_decimal       = option.startPos.ToString(),
							ending_decimal         = option.endPos.ToString()
						});
					}

					string barcode_input_option;
					// Batch is exported as 1 and individual as 2; any other device value is
					// exported as 1 as well, the same code as batch.
					switch (dvrSettings.get_Advanced_WorktypeList_WorkType(idWorktype).barcodeOption)
					{
						case oaBarcodeOption.OA_BARCODE_BATCH:
							barcode_input_option = "1";
							break;
						case oaBarcodeOption.OA_BARCODE_INDIVIDUAL:
							barcode_input_option = "2";
							break;
						default:
							barcode_input_option = "1";
							break;
					}

					// is_default marks the worktype whose index equals the device's active
					// worktype entry; when the device has no active entry, none is marked.
					worktypeList.Add(new JsonWorktype()
					{
						name = dvrSettings.get_Advanced_WorktypeList_WorkType(idWorktype).id,
						barcode_input_option = barcode_input_option,
						is_default = dvrSettings.Advanced_WorktypeList_ActiveEntryNo == idWorktype ? "1" : "0",
						option_items = idOptions
					});
				}

				// JToken.FromObject serialises each Json object with its own property names, so
				// authors and worktypes become nested arrays inside an otherwise flat key/value
				// profile.
				deviceProfile["authors"] = JToken.FromObject(authorList);
				deviceProfile["worktypes"] = JToken.FromObject(worktypeList);
			}
			// The sorted dictionary becomes a JObject whose properties follow the sorted key
			// order.
			return JObject.FromObject(deviceProfile);
		}

		/// <summary>
		/// Replaces every line-break form with targetEol. The two-character forms come first in the
		/// pattern so each CRLF or LFCR pair is replaced once, not twice; a message with lines
		/// joined by CRLF, LF or CR ends up with targetEol between each pair of lines. A null input
		/// makes Regex.Replace throw ArgumentNullException.
		/// </summary>
		string NormalizeEOL(string input, string targetEol)
		{
			return Regex.Replace(input, "\r\n|\n\r|\n|\r", targetEol);
		}

		/// <summary>
		/// Replaces the device's worktype list with jsonWorktypes and keeps the list for
		/// AssignFolders. Existing entries are overwritten with empty structures from the highest
		/// index down, and the active entry is reset to 0xFFFF, before the new entries are written
		/// from index 0.
		/// </summary>
		public override void AssignWorktypes(List<JsonWorktype> jsonWorktypes)
		{
			// Worktype names pass through this mapper before they reach the device, while the
			// stored list keeps the names as given, which is what AssignFolders compares
			// folder_X_worktype values against.
			DorvetroIdMapper ids = DorvetroIdMapper.Get();
			worktypes = jsonWorktypes;
			// Clear
			for (int existingWorktypes = dvrSettings.Advanced_WorktypeList_EntryCount; existingWorktypes > 0; existingWorktypes--)
			{
				// Counting down from the current entry count overwrites every existing slot with
				// an empty worktype, the last slot first; the count is read once when the loop
				// starts.
				dvrSettings.set_Advanced_WorktypeList_WorkType((ushort) (existingWorktypes - 1), new OA_WORKTYPE());
			}
			// 0xFFFF marks that no worktype is active until the loop below picks one.
			dvrSettings.Advanced_WorktypeList_ActiveEntryNo = 0xFFFF;

			// Any exception, including a Byte.Parse failure on an option position, ends the loop
			// and is only logged, so worktypes after the failing one are not written and no
			// exception leaves the method.
			try
			{
				Log.Info(logComponent, String.Format("Synchronizing {0} Worktypes", jsonWorktypes.Count), Log.Meta.Message);
				// The index is a UInt16 because the setter takes a ushort; it is also the value
				// written as the active entry number.
				for (UInt16 idWorktype = 0; idWorktype < jsonWorktypes.Count(); idWorktype++)
				{
					JsonWorktype jsonWorktype = jsonWorktypes[idWorktype];
					// Each worktype gets a fresh array of ten option items; slots without a JSON
					// item keep their default values.
					OA_WORKTYPE worktype = new OA_WORKTYPE()
					{
						id = ids.MapWorktypeForDorvetro(jsonWorktype.name),
						optionItem = new OA_DVROPTIONITEM[10]
					};
					// Barcode codes 0 and 1 both select batch input and 2 selects individual
					// input; any other code leaves barcodeOption at the structure's default value.
					switch (jsonWorktype.barcode_input_option)
					{
						case "1":
						case "0":
							worktype.barcodeOption = oaBarcodeOption.OA_BARCODE_BATCH;
							break;
						case "2":
							worktype.barcodeOption = oaBarcodeOption.OA_BARCODE_INDIVIDUAL;
							break;
						default:
							break;
					}
					// At most ten option items are copied, matching the array size above; further
					// items in the JSON are ignored.
					for (ushort optionItemIdx = 0; optionItemIdx < jsonWorktype.option_items.Count && optionItemIdx < 10; optionItemIdx++)
					{
						JsonOptionItemData jOptionItem = jsonWorktype.option_items[optionItemIdx];
						// The item is filled in a local variable and stored back into the array at
						// the same index once all fields are set.
						OA_DVROPTIONITEM worktypeOptionItem = worktype.optionItem[optionItemIdx];
						worktypeOptionItem.defaultValue = jOptionItem.default_value;
						worktypeOptionItem.label = jOptionItem.label;
						// A checked_flag of 1 becomes -1, the VARIANT_BOOL value for true; any
						// other value becomes 0.
						worktypeOptionItem.itemInput = jOptionItem.checked_flag == "1" ? (short) -1 : (short) 0;
						// Initial-value codes 0, 1 and 2 select default, blank and last value;
						// every other code, and a null one, selects blank.
						oaOptionItemInitialValue initialValue = oaOptionItemInitialValue.OA_OPTIONITEM_INITIALVALUE_BLANK;
						switch (jOptionItem.initial_value)
						{
							case "0":
								initialValue = oaOptionItemInitialValue.OA_OPTIONITEM_INITIALVALUE_DEFAULT;
								break;
							case "1":
								initialValue = oaOptionItemInitialValue.OA_OPTIONITEM_INITIALVALUE_BLANK;
								break;
							case "2":
								initialValue = oaOptionItemInitialValue.OA_OPTIONITEM_INITIALVALUE_LASTVALUE;
								break;
							default:
								initialValue = oaOptionItemInitialValue.OA_OPTIONITEM_INITIALVALUE_BLANK;
								break;
						}
						worktypeOptionItem.initailValue = initialValue;
						// Byte.Parse throws for non-numeric or out-of-range positions such as 300
						// or an empty string, which the outer catch turns into a logged error that
						// ends the loop.
						worktypeOptionItem.startPos = Byte.Parse(jOptionItem.starting_decimal);
						worktypeOptionItem.endPos   = Byte.Parse(jOptionItem.ending_decimal);
						worktype.optionItem[optionItemIdx] = worktypeOptionItem;
					}
					// The worktype is written at the same index it has in the JSON list, so a
					// worktype's position in the list is its device index.
					dvrSettings.set_Advanced_WorktypeList_WorkType(idWorktype, worktype);
					// The first worktype is always made active; any later one whose is_default is
					// 1 then replaces it, so with several flagged entries the last one wins.
					if (jsonWorktype.is_default == "1" || idWorktype == 0)
					{
						dvrSettings.Advanced_WorktypeList_ActiveEntryNo = idWorktype;
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error(logComponent, "Error obtaioning worktypes", ex);
			}
		}

		/// <summary>
		/// Replaces the device's author list and keeps the list for AssignMailSettings. The
		/// clearing loop writes an empty profile at index 0 until the device reports no entries, so
		/// it ends only when that write lowers the device's entry count.
		/// </summary>
		public override void AssignAuthors(List<JsonAuthor> jsonAuthors)
		{
			DorvetroIdMapper ids = DorvetroIdMapper.Get();
			authors = jsonAuthors;
			// Clear existing authors
			while (dvrSettings.Advanced_AuthorList_CurrentEntryCount > 0)
				dvrSettings.set_Advanced_AuthorList_AuthorProfile(0, new OA_AUTHORPROFILE());
			// The log message reports the number of authors received, before any of them is
			// written.
			Log.Info(logComponent, ("Synchronizing " + jsonAuthors.Count + " Authors "), Log.Meta.Message);

			// Authors are written in list order from index 0, so an author's position in
			// jsonAuthors equals its device index, which AssignMailSettings obtains again with
			// FindIndex.
			ushort index = 0;
			// A missing priority_level becomes 7; a non-numeric value or one above 255 makes
			// Byte.Parse throw, and that exception is not caught in this method.
			foreach (var author in jsonAuthors)
				dvrSettings.set_Advanced_AuthorList_AuthorProfile(index++, new OA_AUTHORPROFILE()
				{
					id = author.name,
					priorityLevel = author.priority_level == null ? (byte) 7 : Byte.Parse(author.priority_level)
				});
			// The first author is made active whenever at least one author was supplied; an empty
			// list leaves the active entry as the device has it.
			if (jsonAuthors.Count > 0)
				dvrSettings.Advanced_AuthorList_ActiveEntryNo = 0;
		}

		/// <summary>
		/// Runs action and swallows any exception it throws; the exception is written to the debug
		/// log only when logError is true, and every call in this class uses the default of false.
		/// </summary>
		private void EatException(Action action, bool logError = false)
		{
			try { action(); }
			catch (Exception ex) {
				if (logError)
					Log.Debug(logComponent, "Suppressed exception:", ex);
			}
		}

		/// <summary>
		/// For each button mode, maps device function IDs to the profile's string codes.
		/// MapDvrFunctionID holds the same pairs in the other direction, so both must be changed
		/// together. A function's code differs per mode, e.g. VCVA is 5 in new mode but 7 in stop
		/// mode.
		/// </summary>
		private static Dictionary<oaFunctionButtonMode, Dictionary<oaDvrFunctionID, string>> buttonValueMap = new Dictionary<oaFunctionButtonMode, Dictionary<oaDvrFunctionID, string>>()
		{
			{oaFunctionButtonMode.OA_FUNCBUTTON_MODE_NEW, new Dictionary<oaDvrFunctionID, string>() {
					{oaDvrFunctionID.OA_DVR_FUNCID_FOLDER, "0"},
					{oaDvrFunctionID.OA_DVR_FUNCID_PRIORITY, "1"},
					{oaDvrFunctionID.OA_DVR_FUNCID_INFORMATION, "2"},
					{oaDvrFunctionID.OA_DVR_FUNCID_REC_MODE, "3"},
					{oaDvrFunctionID.OA_DVR_FUNCID_MICSENSE, "4"},
					{oaDvrFunctionID.OA_DVR_FUNCID_VCVA, "5"},
					{oaDvrFunctionID.OA_DVR_FUNCID_FOLDER_COPY, "6"},
					{oaDvrFunctionID.OA_DVR_FUNCID_ALL_COPY, "7"},
					{oaDvrFunctionID.OA_DVR_FUNCID_WIFI, "8"},
					{oaDvrFunctionID.OA_DVR_FUNCID_DISABLE, "9"},
					{oaDvrFunctionID.OA_DVR_FUNCID_MICMODE, "10"},
					{oaDvrFunctionID.OA_DVR_FUNCID_LIST, "11"}}},
			{oaFunctionButtonMode.OA_FUNCBUTTON_MODE_STOP, new Dictionary<oaDvrFunctionID, string>() {
					{oaDvrFunctionID.OA_DVR_FUNCID_FOLDER, "0"},
					{oaDvrFunctionID.OA_DVR_FUNCID_PRIORITY, "1"},
					{oaDvrFunctionID.OA_DVR_FUNCID_INFORMATION, "2"},
					{oaDvrFunctionID.OA_DVR_FUNCID_PENDING, "3"},
					{oaDvrFunctionID.OA_DVR_FUNCID_FILE_LOCK, "4"},
					{oaDvrFunctionID.OA_DVR_FUNCID_INSERT, "5"},
					{oaDvrFunctionID.OA_DVR_FUNCID_MICSENSE, "6"},
					{oaDvrFunctionID.OA_DVR_FUNCID_VCVA, "7"},
					{oaDvrFunctionID.OA_DVR_FUNCID_NEW, "8"},
					{oaDvrFunctionID.OA_DVR_FUNCID_FILE_COPY, "9"},
					{oaDvrFunctionID.OA_DVR_FUNCID_FOLDER_COPY, "10"},
					{oaDvrFunctionID.OA_DVR_FUNCID_ALL_COPY, "11"},
					{oaDvrFunctionID.OA_DVR_FUNCID_INDEX, "12"},
					{oaDvrFunctionID.OA_DVR_FUNCID_AUTO_VR, "13"},
					{oaDvrFunctionID.OA_DVR_FUNCID_WIFI, "14"},
					{oaDvrFunctionID.OA_DVR_FUNCID_DISABLE, "15"},
					{oaDvrFunctionID.OA_DVR_FUNCID_MICMODE, "16"},
					{oaDvrFunctionID.OA_DVR_FUNCID_LIST, "17"},
					{oaDvrFunctionID.OA_DVR_FUNCID_SEND, "18"}}},
			{oaFunctionButtonMode.OA_FUNCBUTTON_MODE_REC, new Dictionary<oaDvrFunctionID, string>() {
					{oaDvrFunctionID.OA_DVR_FUNCID_VERBAL, "0"},
					{oaDvrFunctionID.OA_DVR_FUNCID_INDEX, "1"},
					{oaDvrFunctionID.OA_DVR_FUNCID_DISABLE, "2"},
					{oaDvrFunctionID.OA_DVR_FUNCID_DISPLAY, "3"}}},
			{oaFunctionButtonMode.OA_FUNCBUTTON_MODE_PLAY, new Dictionary<oaDvrFunctionID, string>() {
					{oaDvrFunctionID.OA_DVR_FUNCID_INSERT, "0"},
					{oaDvrFunctionID.OA_DVR_FUNCID_SPEED, "1"},
					{oaDvrFunctionID.OA_DVR_FUNCID_INDEX, "2"},
					{oaDvrFunctionID.OA_DVR_FUNCID_PENDING, "3"},
					{oaDvrFunctionID.OA_DVR_FUNCID_PRIORITY, "4"},
					{oaDvrFunctionID.OA_DVR_FUNCID_FILE_LOCK, "5"},
					{oaDvrFunctionID.OA_DVR_FUNCID_AUTO_VR, "6"},
					{oaDvrFunctionID.OA_DVR_FUNCID_DISABLE, "7"}}},
			{oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST, new Dictionary<oaDvrFunctionID, string>() {
					{oaDvrFunctionID.OA_DVR_FUNCID_LIST, "0"},
					{oaDvrFunctionID.OA_DVR_FUNCID_FILTER, "1"},
					{oaDvrFunctionID.OA_DVR_FUNCID_PRIORITY, "2"},
					{oaDvrFunctionID.OA_DVR_FUNCID_SEND, "3"},
					{oaDvrFunctionID.OA_DVR_FUNCID_INFORMATION, "4"},
					{oaDvrFunctionID.OA_DVR_FUNCID_PENDING, "5"},
					{oaDvrFunctionID.OA_DVR_FUNCID_FILE_LOCK, "6"},
					{oaDvrFunctionID.OA_DVR_FUNCID_FILE_COPY, "7"},
					{oaDvrFunctionID.OA_DVR_FUNCID_FOLDER_COPY, "8"},
					{oaDvrFunctionID.OA_DVR_FUNCID_ALL_COPY, "9"},
					{oaDvrFunctionID.OA_DVR_FUNCID_AUTO_VR, "10"},
					{oaDvrFunctionID.OA_DVR_FUNCID_DISABLE, "11"}}}
		};

		/// <summary>
		/// Looks up the profile code for a function in the given mode; a mode or function missing
		/// from buttonValueMap makes the dictionary lookup throw KeyNotFoundException.
		/// </summary>
		private string MapDvrFunctionIDReverse(oaFunctionButtonMode mode, oaDvrFunctionID function)
		{
			return buttonValueMap[mode][function];
		}

		/// <summary>
		/// Parses a profile code into a device function for the given mode. It returns false for a
		/// code outside that mode's range, and returns true with the DISABLE default for a mode
		/// none of the branches handles.
		/// </summary>
		private bool MapDvrFunctionID(string raw, oaFunctionButtonMode mode, out oaDvrFunctionID function)
		{
			// Default output, left in place when a code is rejected or the mode matches no branch.
			function = oaDvrFunctionID.OA_DVR_FUNCID_DISABLE;

			if (mode == oaFunctionButtonMode.OA_FUNCBUTTON_MODE_NEW)
			{
				// New-mode codes 0 to 11, matching the new-mode entries of buttonValueMap one to
				// one.
				switch (raw)
				{
					case "0":
						function = oaDvrFunctionID.OA_DVR_FUNCID_FOLDER;
						break;
					case "1":
						function = oaDvrFunctionID.OA_DVR_FUNCID_PRIORITY;
						break;
					case "2":
						function = oaDvrFunctionID.OA_DVR_FUNCID_INFORMATION;
						break;
					case "3":
						function = oaDvrFunctionID.OA_DVR_FUNCID_REC_MODE;
						break;
					case "4":
						function = oaDvrFunctionID.OA_DVR_FUNCID_MICSENSE;
						break;
					case "5":
						function = oaDvrFunctionID.OA_DVR_FUNCID_VCVA;
						break;
					case "6":
						function = oaDvrFunctionID.OA_DVR_FUNCID_FOLDER_COPY;
						break;
					case "7":
						function = oaDvrFunctionID.OA_DVR_FUNCID_ALL_COPY;
						break;
					case "8":
						function = oaDvrFunctionID.OA_DVR_FUNCID_WIFI;
						break;
					case "9":
						function = oaDvrFunctionID.OA_DVR_FUNCID_DISABLE;
						break;
					case "10":
						function = oaDvrFunctionID.OA_DVR_FUNCID_MICMODE;
						break;
					case "11":
						function = oaDvrFunctionID.OA_DVR_FUNCID_LIST;
						break;
					default:
						return false;
				}
			}
			else if (mode == oaFunctionButtonMode.OA_FUNCBUTTON_MODE_STOP)
			{
				// Stop-mode codes 0 to 18; several functions share a code number with a different
				// function in new mode, so the mode must always be known before parsing.
				switch (raw)
				{
					case "0":
						function = oaDvrFunctionID.OA_DVR_FUNCID_FOLDER;
						break;
					case "1":
						function = oaDvrFunctionID.OA_DVR_FUNCID_PRIORITY;
						break;
					case "2":
						function = oaDvrFunctionID.OA_DVR_FUNCID_INFORMATION;
						break;
					case "3":
						function = oaDvrFunctionID.OA_DVR_FUNCID_PENDING;
						break;
					case "4":
						function = oaDvrFunctionID.OA_DVR_FUNCID_FILE_LOCK;
						break;
					case "5":
						function = oaDvrFunctionID.OA_DVR_FUNCID_INSERT;
						break;
					case "6":
						function = oaDvrFunctionID.OA_DVR_FUNCID_MICSENSE;
						break;
					case "7":
						function = oaDvrFunctionID.OA_DVR_FUNCID_VCVA;
						break;
					case "8":
						function = oaDvrFunctionID.OA_DVR_FUNCID_NEW;
						break;
					case "9":
						function = oaDvrFunctionID.OA_DVR_FUNCID_FILE_COPY;
						break;
					case "10":
						function = oaDvrFunctionID.OA_DVR_FUNCID_FOLDER_COPY;
						break;
					case "11":
						function = oaDvrFunctionID.OA_DVR_FUNCID_ALL_COPY;
						break;
					case "12":
						function = oaDvrFunctionID.OA_DVR_FUNCID_INDEX;
						break;
					case "13":
						function = oaDvrFunctionID.OA_DVR_FUNCID_AUTO_VR;
						break;
					case "14":
						function = oaDvrFunctionID.OA_DVR_FUNCID_WIFI;
						break;
					case "15":
						function = oaDvrFunctionID.OA_DVR_FUNCID_DISABLE;
						break;
					case "16":
						function = oaDvrFunctionID.OA_DVR_FUNCID_MICMODE;
						break;
					case "17":
						function = oaDvrFunctionID.OA_DVR_FUNCID_LIST;
						break;
					case "18":
						function = oaDvrFunctionID.OA_DVR_FUNCID_SEND;
						break;
					default:
						return false;
				}
			}
			else if (mode == oaFunctionButtonMode.OA_FUNCBUTTON_MODE_REC)
			{
				// Rec-mode codes 0 to 3, the smallest set; code 0 selects VERBAL, which
				// ResetForDssClassic turns into DISABLE when plain DSS mode is chosen.
				switch (raw)
				{
					case "0":
						function = oaDvrFunctionID.OA_DVR_FUNCID_VERBAL;
						break;
					case "1":
						function = oaDvrFunctionID.OA_DVR_FUNCID_INDEX;
						break;
					case "2":
						function = oaDvrFunctionID.OA_DVR_FUNCID_DISABLE;
						break;
					case "3":
						function = oaDvrFunctionID.OA_DVR_FUNCID_DISPLAY;
						break;
					default:
						return false;
				}
			}
			else if (mode == oaFunctionButtonMode.OA_FUNCBUTTON_MODE_PLAY)
			{
				// Play-mode codes 0 to 7, matching the play-mode entries of buttonValueMap.
				switch (raw)
				{
					case "0":
						function = oaDvrFunctionID.OA_DVR_FUNCID_INSERT;
						break;
					case "1":
						function = oaDvrFunctionID.OA_DVR_FUNCID_SPEED;
						break;
					case "2":
						function = oaDvrFunctionID.OA_DVR_FUNCID_INDEX;
						break;
					case "3":
						function = oaDvrFunctionID.OA_DVR_FUNCID_PENDING;
						break;
					case "4":
						function = oaDvrFunctionID.OA_DVR_FUNCID_PRIORITY;
						break;
					case "5":
						function = oaDvrFunctionID.OA_DVR_FUNCID_FILE_LOCK;
						break;
					case "6":
						function = oaDvrFunctionID.OA_DVR_FUNCID_AUTO_VR;
						break;
					case "7":
						function = oaDvrFunctionID.OA_DVR_FUNCID_DISABLE;
						break;
					default:
						return false;
				}
			}
			else if (mode == oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST)
			{
				// List-mode codes 0 to 11; AssignButtons only asks for this mode on DS9 models.
				switch (raw)
				{
					case "0":
						function = oaDvrFunctionID.OA_DVR_FUNCID_LIST;
						break;
					case "1":
						function = oaDvrFunctionID.OA_DVR_FUNCID_FILTER;
						break;
					case "2":
						function = oaDvrFunctionID.OA_DVR_FUNCID_PRIORITY;
						break;
					case "3":
						function = oaDvrFunctionID.OA_DVR_FUNCID_SEND;
						break;
					case "4":
						function = oaDvrFunctionID.OA_DVR_FUNCID_INFORMATION;
						break;
					case "5":
						function = oaDvrFunctionID.OA_DVR_FUNCID_PENDING;
						break;
					case "6":
						function = oaDvrFunctionID.OA_DVR_FUNCID_FILE_LOCK;
						break;
					case "7":
						function = oaDvrFunctionID.OA_DVR_FUNCID_FILE_COPY;
						break;
					case "8":
						function = oaDvrFunctionID.OA_DVR_FUNCID_FOLDER_COPY;
						break;
					case "9":
						function = oaDvrFunctionID.OA_DVR_FUNCID_ALL_COPY;
						break;
					case "10":
						function = oaDvrFunctionID.OA_DVR_FUNCID_AUTO_VR;
						break;
					case "11":
						function = oaDvrFunctionID.OA_DVR_FUNCID_DISABLE;
						break;
					default:
						return false;
				}
			}
			// Reached only after one of the switches assigned a function, or when the mode matched
			// none of the branches.
			return true;
		}

		/// <summary>
		/// Turns a foot-switch function into the profile's code. REW and FF depend on how the pedal
		/// is operated because one device function stands for several profile codes: FF with
		/// short-press pedal gives 7, otherwise 2 in transcription mode and 8 in dictation mode.
		/// Unknown functions, and FF in any other operation mode, give an empty string.
		/// </summary>
		private string MapDvrHandsFreeFunctionIDReverse(oaHandsFreeFunctionID function, oaHandsFreeOperation mode, oaFootPedalOperation fpMode)
		{
			switch (function)
			{
				case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_REW:
					// REW gives 0 for short-press pedal operation and 3 for any other pedal
					// operation; MapDvrHandsFreeFunctionID names these two codes REW and REV/PLAY.
					return fpMode == oaFootPedalOperation.OA_FOOTPEDAL_OPERATION_SHORT_PRESS ? "0" : "3" ;
				case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_PLAY:
					return "1";
				case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_FF:
					if (fpMode == oaFootPedalOperation.OA_FOOTPEDAL_OPERATION_SHORT_PRESS)
						return "7";
					if (mode == oaHandsFreeOperation.OA_HANDSFREE_OPERATION_TRANSCRIPTION)
						return "2";
					if (mode == oaHandsFreeOperation.OA_HANDSFREE_OPERATION_DICTATION)
						return "8";
					// FF with a long-press pedal in an operation mode other than transcription or
					// dictation leaves the switch and ends with the empty string.
					break;
				case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_REC:
					return "4";
				case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_NEW:
					return "5";
				case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_DISABLE:
					return "6";
				case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_INSERT:
					return "9";
				case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_STOP:
					return "10";
				case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_EOF_BOF:
					return "11";
				case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_INDEX:
					return "12";
				case oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_PRIORITY:
					return "13";
				default:
					break;
			}
			return "";
		}

		/// <summary>
		/// Parses a profile code into a foot-switch function and a display name. Codes 0 and 3 both
		/// give REW and codes 2, 7 and 8 all give FF, so the pedal behaviour encoded in the code is
		/// not written to the device; on a false result functionName stays null.
		/// </summary>
		private bool MapDvrHandsFreeFunctionID(string raw, out oaHandsFreeFunctionID function, out string functionName)
		{
			function = default(oaHandsFreeFunctionID);
			functionName = null;

			switch (raw)
			{
				case "0":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_REW;
					functionName = "REW";
					break;
				case "1":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_PLAY;
					functionName = "PLAY/STOP";
					break;
				case "2":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_FF;
					functionName = "CUE/STOP";
					break;
				case "3":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_REW;
					functionName = "REV/PLAY";
					break;
				case "4":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_REC;
					functionName = "REC/STOP";
					break;
				case "5":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_NEW;
					functionName = "NEW";
					break;
				case "6":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_DISABLE;
					functionName = "DISABLE";
					break;
				case "7":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_FF;
					functionName = "FF";
					break;
				case "8":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_FF;
					functionName = "CUE/PLAY";
					break;
				case "9":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_INSERT;
					functionName = "INSERT/STOP";
					break;
				case "10":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_STOP;
					functionName = "STOP";
					break;
				case "11":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_EOF_BOF;
					functionName = "EOF/BOF";
					break;
				case "12":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_INDEX;
					functionName = "INDEX";
					break;
				case "13":
					function = oaHandsFreeFunctionID.OA_HANDSFREE_FUNCID_PRIORITY;
					functionName = "PRIORITY";
					break;
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Maps a folder key such as folderc to the device folder and reads that folder's current
		/// properties. Unknown names return false, leaving the default folder value and an empty
		/// property structure. AssignWirelessSettings calls it with the middle part of a
		/// wireless_folderX_download_path key.
		/// </summary>
		private bool GetDvrFolder(string name, out oaDeviceFolder folder, out OA_FOLDERPROPERTY folderProp)
		{
			folder = default(oaDeviceFolder);
			folderProp = new OA_FOLDERPROPERTY();

			switch (name)
			{
				case "foldera":
					folder = oaDeviceFolder.OA_DEVICE_FOLDER_A;
					folderProp = dvrSettings.get_Advanced_FolderPropertyList_FolderProperty(folder);
					break;
				case "folderb":
					folder = oaDeviceFolder.OA_DEVICE_FOLDER_B;
					folderProp = dvrSettings.get_Advanced_FolderPropertyList_FolderProperty(folder);
					break;
				case "folderc":
					folder = oaDeviceFolder.OA_DEVICE_FOLDER_C;
					folderProp = dvrSettings.get_Advanced_FolderPropertyList_FolderProperty(folder);
					break;
				case "folderd":
					folder = oaDeviceFolder.OA_DEVICE_FOLDER_D;
					folderProp = dvrSettings.get_Advanced_FolderPropertyList_FolderProperty(folder);
					break;
				case "foldere":
					folder = oaDeviceFolder.OA_DEVICE_FOLDER_E;
					folderProp = dvrSettings.get_Advanced_FolderPropertyList_FolderProperty(folder);
					break;
				case "folderf":
					folder = oaDeviceFolder.OA_DEVICE_FOLDER_F;
					folderProp = dvrSettings.get_Advanced_FolderPropertyList_FolderProperty(folder);
					break;
				case "folderg":
					folder = oaDeviceFolder.OA_DEVICE_FOLDER_G;
					folderProp = dvrSettings.get_Advanced_FolderPropertyList_FolderProperty(folder);
					break;
				default:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Called when the profile selects plain DSS mode, before that mode is written. It switches
		/// encryption off in every folder, changes any function button set to VERBAL into DISABLE
		/// in every mode, and forces the recording format to DSS SP. List-mode buttons are only
		/// visited on DS9500.
		/// </summary>
		private void ResetForDssClassic()
		{
			// Enum.GetValues visits every defined value of oaDeviceFolder, and each folder's whole
			// property structure is read, changed and written back so its other fields stay as
			// they were.
			foreach (oaDeviceFolder folderId in Enum.GetValues(typeof(oaDeviceFolder)))
			{
				OA_FOLDERPROPERTY folderProperty = dvrSettings.get_Advanced_FolderPropertyList_FolderProperty(folderId);
				folderProperty.encryption = 0;
				dvrSettings.set_Advanced_FolderPropertyList_FolderProperty(folderId, folderProperty);
			}
			foreach (oaFunctionButtonMode buttonMode in Enum.GetValues(typeof(oaFunctionButtonMode)))
			{
				// List mode is skipped for every model except DS9500; all other modes are visited
				// for every model.
				if (buttonMode == oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST)
				{
					if (deviceModel != OlyDeviceModel.DS9500)
						continue;
				}
				foreach (oaButtonID button in new oaButtonID[] { oaButtonID.OA_BUTTONID_FUNC_A, oaButtonID.OA_BUTTONID_FUNC_B, oaButtonID.OA_BUTTONID_FUNC_C })
				{
					// Only buttons currently assigned VERBAL are changed; every other assignment
					// stays as it is.
					if (dvrSettings.get_Advanced_FunctionButton_Function(button, buttonMode) == oaDvrFunctionID.OA_DVR_FUNCID_VERBAL)
						dvrSettings.set_Advanced_FunctionButton_Function(button, buttonMode, oaDvrFunctionID.OA_DVR_FUNCID_DISABLE);
				}
			}
			// The forced format can still be replaced by a record_mode key processed later in the
			// main loop of AssignDeviceProfile.
			dvrSettings.Menu_Recording_Format = oaRecordingFormats.OA_RECORDING_FORMATS_DSS_SP;
		}

		/// <summary>
		/// Writes a flat key/value profile to the settings interface and returns Failed only when a
		/// COM error shows the device is gone or in an unexpected state; otherwise it returns Ok.
		/// record2_format is applied before the main loop, so the resets of ResetForDssClassic can
		/// be replaced by explicit keys later. Beep, buttons, folders, alarms and microphone values
		/// come after the loop because they combine several keys, and DS9500 wireless and mail
		/// settings come last.
		/// </summary>
		public override ProfileSyncStatus AssignDeviceProfile(Dictionary<string, string> deviceProperties)
		{
			// Collects the five alarm flags from the loop; the combined value is written once
			// after the loop, so a missing alarm key means that alarm is cleared.
			oaBeepEvents beepEvents = 0;
			string pinCode = "";
			string pinCodeOld = "";
			if (deviceProperties.TryGetValue("security_pincode", out string pinCodePlaintext))
				pinCode = Obfuscate(pinCodePlaintext);
			if (deviceProperties.TryGetValue("security_pincode_old", out string pinCodeOldPlaintext))
				pinCodeOld = Obfuscate(pinCodeOldPlaintext);

			// recordMode is declared in the condition and is only used when the key exists.
			if (deviceProperties.TryGetValue("record2_format", out string recordMode)) {
				// LookupMetavalue parses the profile string into the enum for this key; this call
				// is outside the loop's try, so any exception it raises is not caught in this
				// method.
				oaDSSModes recordType = "record2_format".LookupMetavalue<oaDSSModes>(recordMode);

				if (recordType == oaDSSModes.OA_DSS_MODES_DSS)
				{
					// Resets are done before the new DSS mode is written, so they act on the
					// settings still in place when plain DSS is chosen.
					ResetForDssClassic();
				}
				dvrSettings.Advanced_Dictation_DSSMode = recordType;
			}

			// Keys are handled in the order the dictionary enumerates them; keys with no case here
			// fall through to the default branch and are handled after the loop.
			foreach (KeyValuePair<string, string> prop in deviceProperties)
			{
				string key = prop.Key;
				string value = prop.Value;
				string profileAssignmentStatus = "";
				// Set for every failure so the status line is logged as an error instead of
				// information.
				bool logAsError = false;
				// Set only for COM errors that mean the device is gone or in an unknown state;
				// after the status is logged, the method returns Failed and later keys are not
				// processed.
				bool deviceFatalError = false;

				/* Try to invoke the operation. If it fails, report into and out of loop */
				try {
					switch (key)
					{
						// General menu
						case "general_beep_locked":
							// Every _locked key is parsed as oaLock and written to the matching
							// lock property; the status line then reads the value back from the
							// device.
							dvrSettings.Menu_General_EnableBeep_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "General Beep Locked: " + dvrSettings.Menu_General_EnableBeep_Lock.ToDisplayString();
							break;
						case "general_beep_volume_locked":
							dvrSettings.Menu_General_BeepSound_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "General Beep Volume Locked: " + dvrSettings.Menu_General_BeepSound_Lock.ToDisplayString();
							break;
						case "general_energy":
							// Power-save, USB and later menu keys follow the same pattern: parse
							// with the key's own enum, write, then read back for the log.
							dvrSettings.Menu_General_PowerSaveMode = key.LookupMetavalue<oaPowerSaveModes>(value);
							profileAssignmentStatus = "Power Save Mode: " + dvrSettings.Menu_General_PowerSaveMode.ToDisplayString();
							break;
						case "general_energy_locked":
							dvrSettings.Menu_General_PowerSaveMode_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "General Energy Locked: " + dvrSettings.Menu_General_PowerSaveMode_Lock.ToDisplayString();
							break;
						case "general_usb":
							dvrSettings.Menu_General_USBMode = key.LookupMetavalue<oaUSBModes>(value);
							profileAssignmentStatus = "General USB: " + dvrSettings.Menu_General_USBMode.ToDisplayString();
							break;
						case "general_usb_locked":
							dvrSettings.Menu_General_USBMode_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "General USB Locked: " + dvrSettings.Menu_General_USBMode_Lock.ToDisplayString();
							break;
						case "general_card":
							// Card code 0 selects removable media and codes 1 and 2 both select
							// built-in memory; any other value is reported as an invalid profile
							// entry.
							switch (value)
							{
								case "0":
									dvrSettings.Menu_General_MediaType = oaMediaType.OA_MEDIATYPE_REMOVABLE;
									break;
								case "1":
								case "2":
									dvrSettings.Menu_General_MediaType = oaMediaType.OA_MEDIATYPE_BUILTIN;
									break;
								default:
									throw new InvalidDeviceProfileKeyException(key, value);
							}
							
							profileAssignmentStatus = "General Card: " + dvrSettings.Menu_General_MediaType.ToDisplayString();
							break;
						case "general_card_locked":
							dvrSettings.Menu_General_MediaType_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "General Card Locked: " + dvrSettings.Menu_General_MediaType_Lock.ToDisplayString();
							break;
						case "general_card_deactivate_sd":
							// Negated because the device property enables removable media while
							// the profile key deactivates the SD card.
							dvrSettings.Advanced_General_EnableRemovableMedia = !key.LookupMetavalue<bool>(value);
							profileAssignmentStatus = "General Deactivate SD: " + dvrSettings.Advanced_General_EnableRemovableMedia.ToDisplayString();
							break;
						case "general_card_deactivate_sd_locked":
							dvrSettings.Advanced_General_EnableRemovableMedia_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "General Deactivate SD Locked: " + dvrSettings.Advanced_General_EnableRemovableMedia_Lock.ToDisplayString();
							break;
						case "general_audio_cue":
							// Cue sound and cue speed are separate keys, and each one changes only
							// its own device property.
							dvrSettings.Menu_General_CueReview_Sound = key.LookupMetavalue<bool>(value);
							profileAssignmentStatus = "General Audio Cue: " + dvrSettings.Menu_General_CueReview_Sound.ToDisplayString();
							break;
						case "general_audio_cue_locked":
							dvrSettings.Menu_General_CueReview_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "General Audio Cue Locked: " + dvrSettings.Menu_General_CueReview_Lock.ToDisplayString();
							break;
						case "general_audio_cue_speed":
							dvrSettings.Menu_General_CueReview_Speed = key.LookupMetavalue<oaCueReviewSpeed>(value);
							profileAssignmentStatus = "General Speed: " + dvrSettings.Menu_General_CueReview_Speed.ToDisplayString();
							break;
						case "general_review_skip":
							// Review skip is written whenever the key is present; models without
							// it report the failure through the COM catch below.
							dvrSettings.Menu_General_ReviewSkip = key.LookupMetavalue<oaReviewSkip>(value);
							profileAssignmentStatus = "General Review Skip: " + dvrSettings.Menu_General_ReviewSkip.ToDisplayString();
							break;
						case "general_review_skip_locked":
							dvrSettings.Menu_General_ReviewSkip_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "General Review Skip Locked: " + dvrSettings.Menu_General_ReviewSkip_Lock.ToDisplayString();
							break;

						// Record menu
						case "record_mode":
							// Choosing the QP format also switches the DSS mode to Pro, replacing
							// the mode that record2_format set before the loop.
							dvrSettings.Menu_Recording_Format = key.LookupMetavalue<oaRecordingFormats>(value);
							if (dvrSettings.Menu_Recording_Format == oaRecordingFormats.OA_RECORDING_FORMATS_DSS_QP)
								dvrSettings.Advanced_Dictation_DSSMode = oaDSSModes.OA_DSS_MODES_DSS_PRO;
							profileAssignmentStatus = "Record Format: " + dvrSettings.Menu_Recording_Format.ToDisplayString();
							break;
						case "record_mode_locked":
							// The format lock is written independently of the format itself.
							dvrSettings.Menu_Recording_Format_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "RecordMode Locked: " + dvrSettings.Menu_Recording_Format_Lock.ToDisplayString();
							break;
						case "record_mode_mono":
							// Applied only when the device lists PCM mono among its supported
							// formats; then true selects PCM mono and false PCM stereo. Because
							// both this key and record_mode write the recording format, whichever
							// of the two is processed last decides it.
							var recordFormats = dvrCapabilities.Menu_Recording_Formats_Supported;
							if (recordFormats.HasFlag(oaRecordingFormats.OA_RECORDING_FORMATS_PCM_M))
							{
								bool pcmMono = key.LookupMetavalue<bool>(value);
								if (pcmMono)
									dvrSettings.Menu_Recording_Format = oaRecordingFormats.OA_RECORDING_FORMATS_PCM_M;
								else
									dvrSettings.Menu_Recording_Format = oaRecordingFormats.OA_RECORDING_FORMATS_PCM_S;
								profileAssignmentStatus = "Record Mode PCM Mono: " + pcmMono.ToDisplayString();
							}
							else
								profileAssignmentStatus = "Record Mode PCM Mono: " + "NOT SUPPORTED";
							break;
						case "record_vcva":
							// VCVA and its lock are plain boolean and lock values, with no model
							// check here.
							dvrSettings.Menu_Recording_VCVAMode = key.LookupMetavalue<bool>(value);
							profileAssignmentStatus = "Record VCVA: " + dvrSettings.Menu_Recording_VCVAMode.ToDisplayString();
							break;
						case "record_vcva_locked":
							dvrSettings.Menu_Recording_VCVAMode_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "Record VCVA Locked: " + dvrSettings.Menu_Recording_VCVAMode_Lock.ToDisplayString();
							break;

						// Display menu
						case "display_time":
							// A COM error for an unsupported lighting time is handled here by
							// falling back to one minute, so it never reaches the outer COM
							// handler.
							try {
								dvrSettings.Menu_Display_LightingTime = key.LookupMetavalue<oaLightningTime>(value);
							} catch (COMException) {
								dvrSettings.Menu_Display_LightingTime = oaLightningTime.OA_LIGHTNING_TIME_1MIN;
							}
							profileAssignmentStatus = "Display Time: " + dvrSettings.Menu_Display_LightingTime.ToDisplayString();
							break;
						case "display_time_locked":
							dvrSettings.Menu_Display_LightingTime_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "Display Time Locked: " + dvrSettings.Menu_Display_LightingTime_Lock.ToDisplayString();
							break;
						case "display_backlight":
							// Backlight and contrast keys apply to DS5500; the export side only
							// produces them for that model.
							dvrSettings.Menu_Display_Backlight = key.LookupMetavalue<bool>(value);
							profileAssignmentStatus = "Display Backlight: " + dvrSettings.Menu_Display_Backlight.ToDisplayString();
							break;
						case "display_backlight_locked":
							dvrSettings.Menu_Display_Backlight_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "Display Backlight Locked: " + dvrSettings.Menu_Display_Backlight_Lock.ToDisplayString();
							break;
						case "display_time_fade":
							// The dimming time uses its own enum, separate from the lighting time
							// above.
							dvrSettings.Menu_Display_DimLight_Time = key.LookupMetavalue<oaDimLightTime>(value);
							profileAssignmentStatus = "Display Time Fade: " + dvrSettings.Menu_Display_DimLight_Time.ToDisplayString();
							break;
						case "display_time_fade_locked":
							dvrSettings.Menu_Display_DimLightTime_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "Display TimeFade Locked: " + dvrSettings.Menu_Display_DimLightTime_Lock.ToDisplayString();
							break;
						case "display_brightness":
							dvrSettings.Menu_Display_Brightness = key.LookupMetavalue<oaBrightness>(value);
							profileAssignmentStatus = "Display Brightness: " + dvrSettings.Menu_Display_Brightness.ToDisplayString();
							break;
						case "display_brightness_locked":
							dvrSettings.Menu_Display_Brightness_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "Display Brightness Locked: " + dvrSettings.Menu_Display_Brightness_Lock.ToDisplayString();
							break;
						case "display_contrast":
							// Contrast is a plain number, parsed as a byte, matching the ToString
							// export.
							dvrSettings.Menu_Display_Contrast = byte.Parse(value);
							profileAssignmentStatus = String.Format("Display Contrast: {0}", dvrSettings.Menu_Display_Contrast);
							break;
						case "display_contrast_locked":
							dvrSettings.Menu_Display_Contrast_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "Display Contrast Locked: " + dvrSettings.Menu_Display_Contrast_Lock.ToDisplayString();
							break;
						case "display_led":
							// LED mode is a boolean; the LED colors below are separate keys
							// indexed by LED operation.
							dvrSettings.Menu_Display_LEDMode = key.LookupMetavalue<bool>(value);
							profileAssignmentStatus = "Display LED MODE: " + dvrSettings.Menu_Display_LEDMode.ToDisplayString();
							break;
						case "display_led_locked":
							dvrSettings.Menu_Display_LEDMode_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "Display LED Locked: " + dvrSettings.Menu_Display_LEDMode_Lock.ToDisplayString();
							break;
						case "display2_led_overwrite":
							// The indexer writes and then reads back the color for one LED
							// operation; the same pattern repeats for insert and play.
							dvrSettings[oaLEDColorOperation.OA_LEDCOLOR_OPERATION_REC_OVERWRITE] = key.LookupMetavalue<oaLEDColor>(value);
							profileAssignmentStatus = "Display LED Color Overwrite: " + dvrSettings[oaLEDColorOperation.OA_LEDCOLOR_OPERATION_REC_OVERWRITE].ToDisplayString();
							break;
						case "display2_led_insert":
							dvrSettings[oaLEDColorOperation.OA_LEDCOLOR_OPERATION_REC_INSERT] = key.LookupMetavalue<oaLEDColor>(value);
							profileAssignmentStatus = "Display LED Color Insert: " + dvrSettings[oaLEDColorOperation.OA_LEDCOLOR_OPERATION_REC_INSERT].ToDisplayString();
							break;
						case "display2_led_play":
							dvrSettings[oaLEDColorOperation.OA_LEDCOLOR_OPERATION_PLAY] = key.LookupMetavalue<oaLEDColor>(value);
							profileAssignmentStatus = "Display LED Color Play: " + dvrSettings[oaLEDColorOperation.OA_LEDCOLOR_OPERATION_PLAY].ToDisplayString();
							break;
						case "display_dateformat":
							// When display_dateformat_usepcsettings is 1, the format comes from
							// the current culture's short date pattern: its lower-cased d, m and y
							// letters are kept in first-seen order, so dd.MM.yyyy gives dmy and
							// M/d/yyyy gives mdy. A pattern that yields none of dmy, mdy or ymd
							// leaves the device format unchanged.
							if (deviceProperties.TryGetValue("display_dateformat_usepcsettings", out string usepcsettings) && usepcsettings == "1")
							{
								string shortDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
								shortDatePattern = String.Join("", shortDatePattern.ToLower().Where(c => c == 'd' || c == 'm' || c == 'y').Distinct());
								switch (shortDatePattern)
								{
									case "dmy": dvrSettings.Menu_Display_DateFormat = oaDateFormat.OA_DATEFORMAT_DMY; break;
									case "mdy": dvrSettings.Menu_Display_DateFormat = oaDateFormat.OA_DATEFORMAT_MDY; break;
									case "ymd": dvrSettings.Menu_Display_DateFormat = oaDateFormat.OA_DATEFORMAT_YMD; break;
								}
							}
							else
								dvrSettings.Menu_Display_DateFormat = key.LookupMetavalue<oaDateFormat>(value);
							// TryGetValue always assigns usepcsettings, to null when the key is
							// missing, so the status then reports From PC as false.
							profileAssignmentStatus = "Display Date Format: " + dvrSettings.Menu_Display_DateFormat.ToDisplayString()
								+ " (From PC: " + (usepcsettings == "1").ToDisplayString() + ")";
							break;
						case "display_dateformat_locked":
							dvrSettings.Menu_Display_DateFormat_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "Display DateFormat Locked: " + dvrSettings.Menu_Display_DateFormat_Lock.ToDisplayString();
							break;
						case "display_dateformat_usepcsettings":
							// Besides steering the date format above, this key sets the device
							// clock to the PC's local time when it is 1.
							if (value != null && value == "1") {
								currentDevice.DateAndTime = DateTime.Now;
								profileAssignmentStatus = "Time Synchronization: Yes; time synced";
							}
							else
								profileAssignmentStatus = "Time Synchronization: No";
							break;
						case "display_timeformat":
							// Time format and language follow the plain enum pattern, with their
							// locks as separate keys.
							dvrSettings.Menu_Display_TimeFormat = key.LookupMetavalue<oaTimeFormat>(value);
							profileAssignmentStatus = "Display TimeFormat: " + dvrSettings.Menu_Display_TimeFormat.ToDisplayString();
							break;
						case "display_timeformat_locked":
							dvrSettings.Menu_Display_TimeFormat_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "Display TimeFormat Locked: " + dvrSettings.Menu_Display_TimeFormat_Lock.ToDisplayString();
							break;
						case "display_language":
							dvrSettings.Menu_Display_Language = key.LookupMetavalue<oaLanguages>(value);
							profileAssignmentStatus = "Display Language: " + dvrSettings.Menu_Display_Language.ToDisplayString();
							break;
						case "display_language_locked":
							dvrSettings.Menu_Display_Language_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "Display Language Locked: " + dvrSettings.Menu_Display_Language_Lock.ToDisplayString();
							break;

						//********************************************************
						// Advanced settings
						case "general2_deactivate_delete":
							// 0 clears and 1 sets the permission flag; any other value is an
							// invalid entry. A set flag is logged as Not allowed, matching the
							// deactivate_ key names.
							switch (value)
							{
								case "0":
									dvrSettings.Advanced_General_Permission_FileDelete = false;
									break;
								case "1":
									dvrSettings.Advanced_General_Permission_FileDelete = true;
									break;
								default:
									throw new InvalidDeviceProfileKeyException(key, value);
							}
							profileAssignmentStatus = "Adv General Permission DELETE: " + (dvrSettings.Advanced_General_Permission_FileDelete ? "Not allowed" : "Allowed");
							break;
						case "general2_deactivate_menu":
							switch (value)
							{
								case "0":
									dvrSettings.Advanced_General_Permission_MenuSet = false;
									break;
								case "1":
									dvrSettings.Advanced_General_Permission_MenuSet = true;
									break;
								default:
									throw new InvalidDeviceProfileKeyException(key, value);
							}
							profileAssignmentStatus = "Adv General Permission MENU: " + (dvrSettings.Advanced_General_Permission_MenuSet ? "Not allowed" : "Allowed");
							break;
						case "general2_deactivate_rew":
							switch (value)
							{
								case "0":
									dvrSettings.Advanced_General_Permission_RewButton = false;
									break;
								case "1":
									dvrSettings.Advanced_General_Permission_RewButton = true;
									break;
								default:
									throw new InvalidDeviceProfileKeyException(key, value);
							}
							profileAssignmentStatus = "Adv General Permission REWIND: " + (dvrSettings.Advanced_General_Permission_RewButton ? "Not allowed" : "Allowed");
							break;
						case "general2_mainbuttonguide":
							// The slide-switch guide is written whenever the key is present; the
							// export leaves it out for DS9 models.
							dvrSettings.Advanced_General_SlideSwitchGuide = key.LookupMetavalue<bool>(value);
							profileAssignmentStatus = "Adv General Main Button Guide: " + dvrSettings.Advanced_General_SlideSwitchGuide.ToDisplayString();
							break;
						case "general2_welcomemessage":
							// The splash message type decides which message the device shows; the
							// custom text comes from its own key.
							dvrSettings.Advanced_General_SplashMessage_Type = key.LookupMetavalue<oaSplash>(value);
							profileAssignmentStatus = "Adv General Welcomemessage: " + dvrSettings.Advanced_General_SplashMessage_Type.ToDisplayString();
							break;
						case "general2_customwelcomemessage":
							// Line breaks are reduced to bare CR before the text is written;
							// GetCurrentDeviceProfile turns them back into CRLF.
							dvrSettings.Advanced_General_SplashMessage_String = NormalizeEOL(value, "\r");
							profileAssignmentStatus = "Adv General CustomMessage: " + value;
							break;
						case "general2_alarm_error":
							// Alarm keys only add flags to beepEvents; a value other than 1 adds
							// nothing, and no status line is produced for these keys.
							if (value == "1")
								beepEvents |= oaBeepEvents.OA_BEEPEVENTS_ERROR;
							break;
						case "general2_alarm_notice":
							if (value == "1")
								beepEvents |= oaBeepEvents.OA_BEEPEVENTS_NOTIFICATION;
							break;
						case "general2_alarm_record":
							if (value == "1")
								beepEvents |= oaBeepEvents.OA_BEEPEVENTS_RECORDING_START_STOP;
							break;
						case "general2_alarm_end":
							if (value == "1")
								beepEvents |= oaBeepEvents.OA_BEEPEVENTS_PRE_END;
							break;
						case "general2_alarm_keypress":
							if (value == "1")
								beepEvents |= oaBeepEvents.OA_BEEPEVENTS_BUTTON_OPERATION;
							break;
						case "display2_information_upper_area":
							// Display items are parsed first and then filtered per model.
							oaDisplayItem upperArea = key.LookupMetavalue<oaDisplayItem>(value);
							// CurrentDeviceKey.SupportedDisplayItem filters out items the current
							// model cannot show; such an item is skipped silently, with no status
							// message and no write.
							if (!CurrentDeviceKey.SupportedDisplayItem(upperArea))
								break;
							dvrSettings.Advanced_Display_UpperArea = upperArea;
							profileAssignmentStatus = "Adv Display Upper Area: " + upperArea.ToDisplayString();
							break;
						case "display2_information_middle_area":
							// DS5500 has no middle display area, so the key is ignored there, as
							// on the export side.
							if (CurrentDeviceKey == "ds5500")
								break;
							oaDisplayItem middleArea = key.LookupMetavalue<oaDisplayItem>(value);
							if (!CurrentDeviceKey.SupportedDisplayItem(middleArea))
								break;
							dvrSettings.Advanced_Display_MiddleArea = middleArea;
							profileAssignmentStatus = "Adv Display Middle Area: " + middleArea.ToDisplayString();
							break;
						case "display2_information_lower_area":
							oaDisplayItem lowerArea = key.LookupMetavalue<oaDisplayItem>(value);
							if (!CurrentDeviceKey.SupportedDisplayItem(lowerArea))
								break;
							dvrSettings.Advanced_Display_LowerArea = lowerArea;
							profileAssignmentStatus = "Adv Display Lower Area: " + lowerArea.ToDisplayString();
							break;
						case "display2_file_information":
							// File information and its lock are written whenever present; models
							// without them report through the COM catch below.
							dvrSettings.Advanced_Display_FileInformation = key.LookupMetavalue<oaFileInformation>(value);
							profileAssignmentStatus = "Adv Display File Information: " + dvrSettings.Advanced_Display_FileInformation.ToDisplayString();
							break;
						case "display2_file_information_locked":
							dvrSettings.Advanced_Display_FileInformation_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "Display File Information Locked: " + dvrSettings.Advanced_Display_FileInformation_Lock.ToDisplayString();
							break;
						case "security_pincode":
							try {
								if (pinCode == pinCodeOld)
									profileAssignmentStatus = "PIN Code: no change";
								else
								{
									if (String.IsNullOrWhiteSpace(pinCode))
										pinCode = "0000";
									dvrSettings.set_Advanced_Security_PINCode(pinCodeOld, pinCode);
									profileAssignmentStatus = "PIN Code: Set new PIN Code";
								}
							} catch (COMException) {
								logAsError = true;
								profileAssignmentStatus = "PIN Code: Failed setting new PIN code - old PIN code no longer valid?";
							}
							break;
						case "security_devicelock":
							// Enabling PIN authentication, its mode, its attempt count and UIN
							// unlock are independent keys, each written on its own.
							dvrSettings.Advanced_Security_Authentication_EnablePINAuth = key.LookupMetavalue<bool>(value);
							profileAssignmentStatus = "Adv Securtiy Devicelock: " + dvrSettings.Advanced_Security_Authentication_EnablePINAuth.ToDisplayString();
							break;
						case "security_devicelock_function":
							dvrSettings.Advanced_Security_Authentication_PINAuthMode = key.LookupMetavalue<oaPINAuthModes>(value);
							profileAssignmentStatus = "Security Authentication Mode: " + dvrSettings.Advanced_Security_Authentication_PINAuthMode.ToDisplayString();
							break;
						case "security_devicelock_attempts":
							// The attempt count must parse as a byte, 0 to 255; otherwise it is
							// reported as an invalid profile entry.
							if (!byte.TryParse(value, out byte attempts))
								throw new InvalidDeviceProfileKeyException(key, value);
							dvrSettings.Advanced_Security_Authentication_PINAuthTryCount = attempts;
							profileAssignmentStatus = String.Format("Security Authentication Attempts: {0}", attempts);
							break;
						case "security_devicelock_uin":
							dvrSettings.Advanced_Security_Authentication_EnableUINUnlock = key.LookupMetavalue<bool>(value);
							profileAssignmentStatus = "Security Authentication Enable UIN Unlock: " + dvrSettings.Advanced_Security_Authentication_EnableUINUnlock.ToDisplayString();
							break;
						case "security_datalossprevention":
							// A COM error here is treated as the device lacking data-loss
							// prevention and reported as No, without an error log.
							try {
								dvrSettings.Advanced_Security_DataLossPrevention = key.LookupMetavalue<bool>(value);
								profileAssignmentStatus = "Security Dataloss Prevention: " + dvrSettings.Advanced_Security_DataLossPrevention.ToDisplayString();
							} catch (COMException) {
								profileAssignmentStatus = "Security Dataloss Prevention: No";
							}
							break;
						case "authorlist_showstartup":
							// Author and worktype selection prompts are written here; the DS9500
							// author filter after the loop reads this prompt value back.
							dvrSettings.Advanced_AuthorList_SelectionPrompt = key.LookupMetavalue<bool>(value);
							profileAssignmentStatus = "Authorlist Show at Startup: " + dvrSettings.Advanced_AuthorList_SelectionPrompt.ToDisplayString();
							break;
						case "authorlist_showstartup_locked":
							dvrSettings.Advanced_AuthorList_SelectionPrompt_Lock = key.LookupMetavalue<oaLock>(value);
							profileAssignmentStatus = "Authorlist Show at Startup Lock: " + dvrSettings.Advanced_AuthorList_SelectionPrompt_Lock.ToDisplayString();
							break;
						case "worktypelist_showstartup":
							dvrSettings.Advanced_WorktypeList_SelectionPrompt = key.LookupMetavalue<bool>(value);
							profileAssignmentStatus = "Worktype Selection: " + dvrSettings.Advanced_WorktypeList_SelectionPrompt.ToDisplayString();
							break;
						case "record2_format":
							// record2_format was already applied before the loop; here its
							// resulting DSS mode is only logged.
							profileAssignmentStatus = "Adv Record Format: " + dvrSettings.Advanced_Dictation_DSSMode.ToDisplayString();
							break;
						case "record2_function":
							// Recording operation and download file type are plain enum values
							// parsed by their own keys.
							dvrSettings.Advanced_Dictation_RecordingOperation = key.LookupMetavalue<oaRecordingOperations>(value);
							profileAssignmentStatus = "Adv Recording Operation: " + dvrSettings.Advanced_Dictation_RecordingOperation.ToDisplayString();
							break;
						case "record2_download":
							dvrSettings.Advanced_Dictation_DownloadFileType = key.LookupMetavalue<oaDownloadFileTypes>(value);
							profileAssignmentStatus = "Adv Record Download Filetype: " + dvrSettings.Advanced_Dictation_DownloadFileType.ToDisplayString();
							break;
						case "programmablebuttons_type":
							// Slider type and REC button mode apply to the function buttons, whose
							// per-mode functions are set after the loop by AssignButtons.
							dvrSettings.Advanced_FunctionButton_SliderType = key.LookupMetavalue<oaSliderTypes>(value);
							profileAssignmentStatus = "Adv FunctionButton Slidertype: " + dvrSettings.Advanced_FunctionButton_SliderType.ToDisplayString();
							break;
						case "programmablebuttons_recmode":
							dvrSettings.Advanced_FunctionButton_RecButtonMode = key.LookupMetavalue<oaRecButtonMode>(value);
							profileAssignmentStatus = "Programmable Buttons Rec Mode: " + dvrSettings.Advanced_FunctionButton_RecButtonMode.ToDisplayString();
							break;
						case "handsfree_operation_setting":
							// Operation type and pedal operation are written here, before
							// AssignHandsfreeButtons runs after the loop.
							dvrSettings.Advanced_HandsFree_OperationType = key.LookupMetavalue<oaHandsFreeOperation>(value);
							profileAssignmentStatus = "Handsfree Operation Setting: " + dvrSettings.Advanced_HandsFree_OperationType.ToDisplayString();
							break;
						case "handsfree_operation":
							dvrSettings.Advanced_HandsFree_FootPedalOperation = key.LookupMetavalue<oaFootPedalOperation>(value);
							profileAssignmentStatus = "Handsfree Operation Setting: " + dvrSettings.Advanced_HandsFree_FootPedalOperation.ToDisplayString();
							break;
						case "handsfree_automic":
							dvrSettings.Advanced_HandsFree_EnableAutoMicMode = key.LookupMetavalue<bool>(value);
							profileAssignmentStatus = "Enable Hands-Free Microphone Mode: " + dvrSettings.Advanced_HandsFree_EnableAutoMicMode.ToDisplayString();
							break;
						
						default:
							// Buttons and folders are assigned after this loop
							break;
					}
				} catch (InvalidDeviceProfileKeyException ex) {
					// An invalid key or value is logged as an error and the loop continues with
					// the next key.
					logAsError = true;
					profileAssignmentStatus = "Invalid device profile entry: " + ex.Key + " = '" + ex.BadValue + "'";
				} catch (ArgumentException) {
					// ArgumentException also covers out-of-range values rejected by
					// LookupMetavalue or a setter; the loop continues.
					logAsError = true;
					profileAssignmentStatus = "Argument out of range or invalid: " + key + " = '" + value + "'";
				} catch (COMException ex) {
					// COM error codes decide severity: unsupported parameter, property or function
					// are logged and the loop continues, while a missing device or any other code
					// stops the assignment with Failed.
					deviceFatalError = false;
					logAsError = true;
					switch ((OlySDKResult) ex.ErrorCode)
					{
						case OlySDKResult.E_OA_NO_DEVICE:
							profileAssignmentStatus = "Device was unplugged during the operation";
							deviceFatalError = true;
							break;
						case OlySDKResult.E_OA_UNSUPPORTED_PARAMETER:
							profileAssignmentStatus = "Device does not support the attempted property value: " + key + " = '" + value + "'";
							break;
						case OlySDKResult.E_OA_UNSUPPORTED_PROPERTY:
						case OlySDKResult.E_OA_FUNCTION_NOT_SUPPORTED:
							profileAssignmentStatus = "Device does not support the attempted property or function: " + key;
							break;
						default:
							profileAssignmentStatus = "An unexpected COM error occured while handling profile key " + key + ": " + ((OlySDKResult) ex.ErrorCode).ErrorMeaning();
							deviceFatalError = true;
							break;
					}
				}
				// Keys with no status text, such as the alarm flags, skipped display items and
				// unhandled keys, log nothing.
				if (!String.IsNullOrEmpty(profileAssignmentStatus))
				{
					if (logAsError)
						Log.Error(logComponent, profileAssignmentStatus, Log.Meta.Message);
					else
						Log.Info(logComponent, profileAssignmentStatus, Log.Meta.Message);
				}
				if( deviceFatalError )
					return ProfileSyncStatus.Failed;
				// Progress advances once per processed key, including unhandled ones, but not for
				// a key that ended the method with a fatal error.
				StepProgress();
			}

			// general_beep is looked up even when absent; beepenable is then null and
			// LookupMetavalue decides the resulting boolean.
			deviceProperties.TryGetValue("general_beep", out string beepenable);
			bool enable = "general_beep".LookupMetavalue<bool>(beepenable);
			// DS9 models have no separate beep switch: the beep sound value carries both the
			// on/off state and the volume.
			if (OlyDeviceModel.DS9_SERIES.HasFlag(deviceModel))
			{
				deviceProperties.TryGetValue("general_beep_volume", out string beepsound);
				oaBeepSounds beepVolume = "general_beep_volume".LookupMetavalue<oaBeepSounds>(beepsound);
				// When beep is enabled the chosen volume is written; when it is disabled, the raw
				// value 1 is written instead of the volume.
				dvrSettings.Menu_General_BeepSound = (oaBeepSounds) (enable ? (int) beepVolume : 1);
                if (enable)
					Log.Info(logComponent, "Beep Sounds: Yes (" + beepVolume.ToDisplayString() + ")", Log.Meta.Message);
                else
					Log.Info(logComponent, "Beep Sounds: No", Log.Meta.Message);
			}
			else
			{
                // Other models have a separate beep switch and no volume setting.
                dvrSettings.Menu_General_EnableBeep = enable;
                Log.Info(logComponent, "Beep Sounds: " + enable.ToDisplayString(), Log.Meta.Message);
            }

			// Buttons are applied after the loop, so a button key that asks for VERBAL again
			// replaces the VERBAL-to-DISABLE change made by ResetForDssClassic.
			AssignButtons(deviceProperties);
			// Foot-switch buttons come after the loop so the operation type and pedal keys have
			// already been written.
			AssignHandsfreeButtons(deviceProperties);

			// Folders come after the DSS mode is final, because AssignFolders enables encryption
			// only in DSS Pro mode.
			AssignFolders(deviceProperties);

            // Alarms
            if (dvrSettings.Advanced_General_BeepEventType != beepEvents)
            {
				// Written only when the collected flags differ from the device; with error and
				// keypress set to 1 and the other alarm keys 0 or missing, the value is ERROR
				// combined with BUTTON_OPERATION.
				Log.Info(logComponent, "Setting Alarms", Log.Meta.Message);
                dvrSettings.Advanced_General_BeepEventType = beepEvents;
            }
			// Get deviceProperties and set into the device's SDK
			deviceProperties.TryGetValue("record_mic_sensitivity", out string micsensitivity);
			// Sensitivity is parsed even when the key is absent, in which case LookupMetavalue
			// receives null.
			oaMicrophoneSensitivity sensitivity = "record_mic_sensitivity".LookupMetavalue<oaMicrophoneSensitivity>(micsensitivity);
			// On DS9 models the microphone mode and its lock are written first, and sensitivity is
			// then written only when the resulting mode is not conference. On other models, or
			// when no mode key is given, sensitivity is always written.
			if (OlyDeviceModel.DS9_SERIES.HasFlag(deviceModel) && deviceProperties.TryGetValue("record_mic_mode", out string micMode))
			{
				// Writable property - overrides sensitivity
                dvrSettings.Menu_Recording_MicrophoneMode = "record_mic_mode".LookupMetavalue<oaMicrophoneMode>(micMode);
				Log.Info(logComponent, "Record Mic Mode: " + dvrSettings.Menu_Recording_MicrophoneMode.ToDisplayString(), Log.Meta.Message);

				if (deviceProperties.TryGetValue("record_mic_mode_locked", out string micModeLock))
				{
					dvrSettings.Menu_Recording_MicrophoneMode_Lock = "record_mic_mode_locked".LookupMetavalue<oaLock>(micModeLock);
					Log.Info(logComponent, "Record Mic Mode Locked: " + dvrSettings.Menu_Recording_MicrophoneMode_Lock.ToDisplayString(), Log.Meta.Message);
				}

				// Reads the mode back from the device, so a mode the device rejected or changed is
				// what decides whether sensitivity is written.
				if (dvrSettings.Menu_Recording_MicrophoneMode != oaMicrophoneMode.OA_MICROPHONEMODE_CONFERENCE)
					dvrSettings.Menu_Recording_MicrophoneSensitivity = sensitivity;
			}
			else
				dvrSettings.Menu_Recording_MicrophoneSensitivity = sensitivity;
			
			// Logs the sensitivity the device reports, which on DS9 models may differ from the
			// profile value when it was not written.
			Log.Info(logComponent, "Record Mic Sensitivity: " + dvrSettings.Menu_Recording_MicrophoneSensitivity.ToDisplayString(), Log.Meta.Message);

			// The sensitivity lock is written for all models whenever the key is present.
			if (deviceProperties.TryGetValue("record_mic_sensitivity_locked", out string micsense))
			{
				dvrSettings.Menu_Recording_MicrophoneSensitivity_Lock = "record_mic_sensitivity_locked".LookupMetavalue<oaLock>(micsense);
				Log.Info(logComponent, "Record Mic Sensitivity Locked: " + dvrSettings.Menu_Recording_MicrophoneSensitivity_Lock.ToDisplayString(), Log.Meta.Message);
			}

			// Everything below applies only to DS9500.
			if (deviceModel == OlyDeviceModel.DS9500)
			{
				// The wireless communication service is written only when both address and port
				// are present and non-blank; UInt16.Parse throws for a non-numeric port or one
				// above 65535, and that exception is not caught in this method.
				if (deviceProperties.TryGetValue("wireless_download_wcs_address", out string wcs_address) &&
					deviceProperties.TryGetValue("wireless_download_wcs_port", out string wcs_port) &&
					!String.IsNullOrWhiteSpace(wcs_address) && !String.IsNullOrWhiteSpace(wcs_port))
				{
					// The whole structure is read, two fields are changed and it is written back,
					// so its other fields stay as the device has them.
					OA_DOWNLOAD_WIRELESS_COMMUNICATION_SERVICE wcs = dvrSettings.Advanced_Download_WirelessCommunicationService;
					wcs.hostName = wcs_address;
					wcs.port = UInt16.Parse(wcs_port);
					dvrSettings.Advanced_Download_WirelessCommunicationService = wcs;

					Log.Info(logComponent, "Wireless Communication Service: " + wcs_address + ":" + wcs_port, Log.Meta.Message);
				}

				// The author filter is applied only when the author selection prompt is on, as the
				// device reports it after the loop.
				if (dvrSettings.Advanced_AuthorList_SelectionPrompt &&
					deviceProperties.TryGetValue("authorlist_filterdictations", out string filterdictations))
				{
					dvrSettings.Advanced_AuthorList_SelectionPrompt_EnableFilter = "authorlist_filterdictations".LookupMetavalue<bool>(filterdictations);
					Log.Info(logComponent, "Filter dictations by Author ID: " + dvrSettings.Advanced_AuthorList_SelectionPrompt_EnableFilter.ToDisplayString(), Log.Meta.Message);
				}
				if (deviceModel == OlyDeviceModel.DS9500)
				{
					// Networks are cleared and rewritten before mail profiles; both read their
					// keys directly from deviceProperties.
					AssignWirelessSettings(deviceProperties);
					AssignMailSettings(deviceProperties);
				}
			}
			return ProfileSyncStatus.Ok;
		}

		/// <summary>
		/// Reads programmablebuttons_&lt;mode&gt;_&lt;fN&gt; keys and sets each button's function
		/// for that mode. List mode is skipped when deviceModel shares no bit with DS9_SERIES.
		/// Invalid codes and unsupported functions are logged and skipped; any other COM error ends
		/// the method, leaving later buttons unwritten.
		/// </summary>
		void AssignButtons(Dictionary<string, string> data)
		{
			// The strings are the mode parts of the profile keys, e.g. stopmode in
			// programmablebuttons_stopmode_f2.
			var modeLookup = new Dictionary<oaFunctionButtonMode, string>() {
				{ oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST, "listmode" },
				{ oaFunctionButtonMode.OA_FUNCBUTTON_MODE_NEW, "newmode" },
				{ oaFunctionButtonMode.OA_FUNCBUTTON_MODE_STOP, "stopmode" },
				{ oaFunctionButtonMode.OA_FUNCBUTTON_MODE_REC, "recmode" },
				{ oaFunctionButtonMode.OA_FUNCBUTTON_MODE_PLAY, "playmode" }
			};
			// f1, f2 and f3 name the three function buttons A, B and C in the profile keys.
			var buttonLookup = new Dictionary<oaButtonID, string>() {
				{ oaButtonID.OA_BUTTONID_FUNC_A, "f1" },
				{ oaButtonID.OA_BUTTONID_FUNC_B, "f2" },
				{ oaButtonID.OA_BUTTONID_FUNC_C, "f3" }
			};
			foreach (var modeEntry in modeLookup)
			{
				// Unlike the HasFlag tests elsewhere, this checks for any shared bit between
				// deviceModel and the DS9_SERIES mask.
				if (modeEntry.Key == oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST &&
					(deviceModel & OlyDeviceModel.DS9_SERIES) == 0)
					continue;
				foreach (var buttonEntry in buttonLookup)
				{
					// A missing key leaves that button's function for that mode unchanged.
					if (data.TryGetValue("programmablebuttons_" + modeEntry.Value + "_" + buttonEntry.Value, out string functionId))
					{
						// Codes are parsed per mode, so the same code can select different
						// functions in different modes.
						if (!MapDvrFunctionID(functionId, modeEntry.Key, out oaDvrFunctionID function))
						{
							Log.Error(logComponent, "Invalid function ID for mode " + modeEntry.Key.ToDisplayString() + ": " + functionId, Log.Meta.Message);
							continue;
						}
						try
						{
							dvrSettings.set_Advanced_FunctionButton_Function(buttonEntry.Key, modeEntry.Key, function);
							Log.Info(logComponent, "Programmable Button: " + buttonEntry.Key.ToDisplayString() + " (" + modeEntry.Key.ToDisplayString() + "): " + function.ToDisplayString(), Log.Meta.Message);
						}
						catch (COMException ex)
						{
							// An unsupported function is only logged, and the loop moves on to the
							// next button.
							if ((OlySDKResult) ex.ErrorCode == OlySDKResult.E_OA_UNSUPPORTED_PARAMETER)
								Log.Error(logComponent, "Programmable Button: " + buttonEntry.Key.ToDisplayString() + ": Function " + function.ToDisplayString() + " not supported in " + modeEntry.Key.ToDisplayString(), Log.Meta.Message);
							else
							{
								// Any other COM error stops all remaining button assignments, but
								// does not make AssignDeviceProfile return Failed.
								Log.Error(logComponent, "Unexpected COM Error: " + ((OlySDKResult) ex.ErrorCode).ErrorMeaning(), Log.Meta.Message);
								return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads handsfree_button_&lt;position&gt; keys and sets each foot-switch button's
		/// function. middle and bottom both target the LISTEN button, so when both are present the
		/// one processed later overwrites the other. DS5500's top button is skipped.
		/// </summary>
		void AssignHandsfreeButtons(Dictionary<string, string> data)
		{
			// left maps to FF and right to REW, matching the export in GetCurrentDeviceProfile.
			var buttonLookup = new Dictionary<string, oaButtonID>() {
				{ "left", oaButtonID.OA_BUTTONID_FS_FF },
				{ "right", oaButtonID.OA_BUTTONID_FS_REW },
				{ "top", oaButtonID.OA_BUTTONID_FS_TOP },
				{ "middle", oaButtonID.OA_BUTTONID_FS_LISTEN },
				{ "bottom", oaButtonID.OA_BUTTONID_FS_LISTEN }
			};
			foreach (var buttonEntry in buttonLookup)
			{
				// DS5500 has no top foot-switch button, so its top key is never written.
				if (deviceModel == OlyDeviceModel.DS5500 && buttonEntry.Value == oaButtonID.OA_BUTTONID_FS_TOP)
					continue;

				if (data.TryGetValue("handsfree_button_" + buttonEntry.Key, out string functionId))
				{
					// Codes 0 to 13 are accepted; anything else is logged and that button is
					// skipped.
					if (!MapDvrHandsFreeFunctionID(functionId, out oaHandsFreeFunctionID function, out string functionName))
					{
						Log.Error(logComponent, "Invalid handsfree function ID: " + functionId, Log.Meta.Message);
						continue;
					}
					try
					{
						dvrSettings.set_Advanced_HandsFree_Function(buttonEntry.Value, function);
						Log.Info(logComponent, "Handsfree Button: " + buttonEntry.Value.ToDisplayString() + ": " + function.ToDisplayString(), Log.Meta.Message);
					}
					catch (COMException ex)
					{
						// An unsupported function is logged and the next button is tried; any
						// other COM error ends the method.
						if ((OlySDKResult) ex.ErrorCode == OlySDKResult.E_OA_UNSUPPORTED_PARAMETER)
							Log.Error(logComponent, "Handsfree Button: " + buttonEntry.Value.ToDisplayString() + ": Function " + function.ToDisplayString() + " not supported", Log.Meta.Message);
						else
						{
							Log.Error(logComponent, "Unexpected COM Error: " + ((OlySDKResult) ex.ErrorCode).ErrorMeaning(), Log.Meta.Message);
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// For each of the seven folders, applies the folder_&lt;x&gt;_&lt;field&gt; keys one field
		/// at a time. Each change is written to the device at once; when a write fails, the local
		/// copy is rolled back so later fields of the same folder are not written together with the
		/// rejected value.
		/// </summary>
		void AssignFolders(Dictionary<string, string> data)
		{
			var folderLookup = new Dictionary<oaDeviceFolder, string>()
			{
				{oaDeviceFolder.OA_DEVICE_FOLDER_A, "foldera"}, { oaDeviceFolder.OA_DEVICE_FOLDER_B, "folderb" },
				{oaDeviceFolder.OA_DEVICE_FOLDER_C, "folderc"}, { oaDeviceFolder.OA_DEVICE_FOLDER_D, "folderd" },
				{oaDeviceFolder.OA_DEVICE_FOLDER_E, "foldere"}, { oaDeviceFolder.OA_DEVICE_FOLDER_F, "folderf" },
				{oaDeviceFolder.OA_DEVICE_FOLDER_G, "folderg"},
			};

			// Each folder has its own try, so errors in one folder do not stop the others except
			// where a catch below returns.
			foreach (var folderEntry in folderLookup)
			{
				OA_FOLDERPROPERTY folderProp;
				string folderWorktype;
				try
				{
					Log.Info(logComponent, "Folder Settings: " + folderEntry.Key.ToDisplayString(), Log.Meta.Message);
					// The current properties are read once per folder; all field changes below
					// start from this copy.
					folderProp = dvrSettings.get_Advanced_FolderPropertyList_FolderProperty(folderEntry.Key);
					// The lambda captures folderProp as a variable, so each invocation writes the
					// value folderProp has at that moment, including earlier successful changes.
					Action AssignFolderProperty = () => dvrSettings.set_Advanced_FolderPropertyList_FolderProperty(folderEntry.Key, folderProp);
					// Keys are built from this base, e.g. folder_folderc_enabled for folder C.
					string folderBase = "folder_" + folderEntry.Value;

					if (data.TryGetValue(folderBase + "_enabled", out string enabled))
					{
						// Keeps the last value the device accepted, so a failed write can be
						// undone locally.
						var oldFolderProp = folderProp;
						// The boolean is converted with ToVariant before it is stored; the log
						// then reports Yes when the stored value is -1.
						folderProp.enable = (folderBase + "_enabled").LookupMetavalue<bool>(enabled).ToVariant();
						// A false result from WrapException is treated as a failed write and
						// logged together with resultMessage.
						if (AssignFolderProperty.WrapException(out string resultMessage, out Exception ex))
							Log.Info(logComponent, "  Enabled:\t" + (folderProp.enable == -1 ? "Yes" : "No"), Log.Meta.Message);
						else {
							Log.Error(logComponent, "  Enabled:\tError: " + resultMessage, Log.Meta.Message);
							folderProp = oldFolderProp;
						}
					}

					if (data.TryGetValue(folderBase + "_name", out string name))
					{
						var oldFolderProp = folderProp;
						// A blank or whitespace name falls back to the folder's display name
						// rather than clearing it.
						folderProp.name = String.IsNullOrWhiteSpace(name) ? folderEntry.Key.ToDisplayString() : name;
						if (AssignFolderProperty.WrapException(out string resultMessage, out Exception ex))
							Log.Info(logComponent, "  Name:\t\t" + folderProp.name, Log.Meta.Message);
						else {
							Log.Error(logComponent, "  Name:\t\tError: " + resultMessage, Log.Meta.Message);
							folderProp = oldFolderProp;
						}
					}

					if (data.TryGetValue(folderBase + "_autolock", out string autolock))
					{
						var oldFolderProp = folderProp;
						folderProp.autoLock = (folderBase + "_autolock").LookupMetavalue<bool>(autolock).ToVariant();
						if (AssignFolderProperty.WrapException(out string resultMessage, out Exception ex))
							Log.Info(logComponent, "  Autolock:\t" + (folderProp.autoLock == -1 ? "Yes" : "No"), Log.Meta.Message);
						else {
							Log.Error(logComponent, "  Autolock:\tError: " + resultMessage, Log.Meta.Message);
							folderProp = oldFolderProp;
						}
					}

					if (data.TryGetValue(folderBase + "_worktype", out folderWorktype))
					{
						var oldFolderProp = folderProp;
						// FindIndex returns -1 for an unknown worktype name, which plus one gives
						// 0, meaning none; the third stored worktype gives 3. worktypes must
						// already be set by AssignWorktypes.
						folderProp.assignedWorktype = (byte) (worktypes.FindIndex((wt) => wt.name == folderWorktype) + 1);
						if (AssignFolderProperty.WrapException(out string resultMessage, out Exception ex))
							Log.Info(logComponent, "  Worktype:\t" + (folderProp.assignedWorktype == 0 ? "(none)" : worktypes[folderProp.assignedWorktype - 1].name), Log.Meta.Message);
						else {
							Log.Error(logComponent, "  Worktype:\tError: " + resultMessage, Log.Meta.Message);
							folderProp = oldFolderProp;
						}
					}

					if (data.TryGetValue(folderBase + "_encrypt", out string encryptLevel))
					{
						// Encryption is switched on only when the level is not 0, a password key
						// exists, the DSS mode is Pro and the capabilities list the level; in
						// every other case the write switches encryption off.
						var oldFolderProp = folderProp;
						// Avoid setting encryption when the device doesn't support the chosen level
						if (encryptLevel != "0" &&
							data.TryGetValue(folderBase + "_password", out string password) &&
							dvrSettings.Advanced_Dictation_DSSMode == oaDSSModes.OA_DSS_MODES_DSS_PRO)
						{
							var encParam = (folderBase + "_encrypt").LookupMetavalue<oaEncryptionLevels>(encryptLevel);
							// The supported levels form a flag set, so HasFlag checks that all
							// bits of the chosen level are present.
							if (dvrCapabilities.Advanced_Security_FolderEncryption_Supported.HasFlag(encParam))
							{
								folderProp.encryption = -1;
								folderProp.level = encParam;
								folderProp.password = password;
							} else {
								folderProp.encryption = 0;
							}
						} else {
							// Reached when the level is 0, the password key is missing, or the
							// mode is not DSS Pro.
							folderProp.encryption = 0;
						}
						if (AssignFolderProperty.WrapException(out string resultMessage, out Exception ex)) {
							Log.Info(logComponent, "  Encryption:\t" + (folderProp.encryption == -1 ? "Yes" : "No"), Log.Meta.Message);
							if( folderProp.encryption == -1)
								Log.Info(logComponent, "      Strength: " + folderProp.level.ToDisplayString(), Log.Meta.Message);
						} else {
							Log.Error(logComponent, "  Encryption:\tError: " + resultMessage, Log.Meta.Message);
							folderProp = oldFolderProp;
						}
					}

					// Leave the setting alone when the device doesn't support voice recognition
					if (data.TryGetValue(folderBase + "_voicerecognition", out string useVr))
					{
						var oldFolderProp = folderProp;
						// When the device reports voice recognition as unsupported, the value is
						// left unchanged but the structure is still written back and logged.
						if (folderProp.voiceRecognition != oaFolderVoiceRecognition.OA_AUTO_VOICERECOGNITION_UNSUPPORTED)
						{
							folderProp.voiceRecognition = (folderBase + "_voicerecognition").LookupMetavalue<oaFolderVoiceRecognition>(useVr);
						}
						if (AssignFolderProperty.WrapException(out string resultMessage, out Exception ex))
							Log.Info(logComponent, "  VR:\t\t" + folderProp.voiceRecognition.ToDisplayString(), Log.Meta.Message);
						else
						{
							Log.Error(logComponent, "  VR:\t\tError: " + resultMessage, Log.Meta.Message);
							folderProp = oldFolderProp;
						}
					}

					if (data.TryGetValue(folderBase + "_locked", out string locked))
					{
						var oldFolderProp = folderProp;
						// The folder lock is written last, after all other fields of the folder.
						folderProp.propertyLock = (folderBase + "_locked").LookupMetavalue<oaLock>(locked);
						if (AssignFolderProperty.WrapException(out string resultMessage, out Exception ex))
							Log.Info(logComponent, "  Locked:\t" + folderProp.propertyLock.ToDisplayString(), Log.Meta.Message);
						else
						{
							Log.Error(logComponent, "  Locked:\tError: " + resultMessage, Log.Meta.Message);
							folderProp = oldFolderProp;
						}
					}
				}
				catch (InvalidDeviceProfileKeyException ex)
				{
					// An invalid key abandons the remaining fields of this folder only; the next
					// folder is still processed.
					Log.Error(logComponent, "Invalid device profile entry: " + ex.Key + " = '" + ex.BadValue + "'", Log.Meta.Message);
					continue;
				}
				catch (ArgumentException ex)
				{
					// Also skips only the rest of this folder.
					Log.Error(logComponent, "Argument out of range or invalid", ex);
					continue;
				}
				catch (COMException ex)
				{
					// A missing device or an unknown COM code stops all folder processing;
					// unsupported parameter, property or function errors move on to the next
					// folder.
					switch ((OlySDKResult) ex.ErrorCode)
					{
						case OlySDKResult.E_OA_NO_DEVICE:
							Log.Error(logComponent, "Device was unplugged during the operation", Log.Meta.Message);
							return;
						case OlySDKResult.E_OA_UNSUPPORTED_PARAMETER:
							Log.Error(logComponent, "Device does not support the attempted property value", Log.Meta.Message);
							break;
						case OlySDKResult.E_OA_UNSUPPORTED_PROPERTY:
						case OlySDKResult.E_OA_FUNCTION_NOT_SUPPORTED:
							Log.Error(logComponent, "Device does not support the attempted property or function", Log.Meta.Message);
							break;
						default:
							Log.Error(logComponent, "An unexpected COM error occured: " + ((OlySDKResult) ex.ErrorCode).ErrorMeaning(), Log.Meta.Message);
							return;
					}
				}
			}
		}

		/// <summary>
		/// Empties every mail profile name from the highest index down, then every address-book
		/// entry of each author; the profile count and each author's address count are read once
		/// when their loops start.
		/// </summary>
		void ClearMailProfiles()
		{
			for (ushort profileIdx = dvrSettings.Advanced_MailProfileList_EntryCount; profileIdx != 0; profileIdx--)
				dvrSettings.set_Advanced_MailProfileList_ProfileName((ushort) (profileIdx - 1), "");
			// The author count is read from the device on each iteration.
			for (ushort authIdx = 0; authIdx < dvrSettings.Advanced_AuthorList_CurrentEntryCount; authIdx++)
			{
				for (ushort addrIdx = dvrSettings.get_Menu_Mail_AddressBookEntryCount(authIdx); addrIdx != 0; addrIdx--)
					dvrSettings.set_Menu_Mail_MailAddress(authIdx, (ushort) (addrIdx - 1), "");
			}
		}

		/// <summary>
		/// Clears existing profiles, applies the global mail locks and presets, then reads
		/// mail_profiles[N]_* entries for N = 0, 1, and so on until a profile name key is missing.
		/// Each profile gets server settings from a webmail preset or from explicit keys, then SMTP
		/// authentication details and a sender address. Afterwards author IDs are linked to
		/// profiles, and each author's active profile and recipients are set from
		/// menu_mail_profiles[N]_* keys.
		/// </summary>
		void AssignMailSettings(Dictionary<string, string> data)
		{
			// Clearing first means profiles and addresses left out of this profile no longer
			// remain on the device.
			ClearMailProfiles();
			// Maps each profile name to its index for resolving menu_mail_profiles[N]_active
			// below; Dictionary.Add throws ArgumentException on a duplicate name, which this
			// method does not catch.
			var profileLookup = new Dictionary<string, int>();
			if (data.TryGetValue("mail_profiles_locked", out string profileLock))
			{
				dvrSettings.Advanced_MailProfileList_Lock = "mail_profiles_locked".LookupMetavalue<oaLock>(profileLock);
                Log.Info(logComponent, "E-Mail Profiles Lock: " + dvrSettings.Advanced_MailProfileList_Lock.ToDisplayString(), Log.Meta.Message);
			}

			// Subject and message are written only together; when one of the two keys is missing,
			// neither is changed.
			if (data.TryGetValue("mail_preset_subject", out string presetSubject) &&
				data.TryGetValue("mail_preset_message", out string presetMessage))
			{
				dvrSettings.Advanced_Mail_Message = presetMessage;
				dvrSettings.Advanced_Mail_Subject = presetSubject;
                Log.Info(logComponent, "E-Mail Preset Subject: " + presetSubject, Log.Meta.Message);
                Log.Info(logComponent, "E-Mail Preset Message: " + presetMessage, Log.Meta.Message);
            }
            if (data.TryGetValue("mail_preset_locked", out string presetLock))
			{
				dvrSettings.Advanced_Mail_Preset_Lock = "mail_preset_locked".LookupMetavalue<oaLock>(presetLock);
                Log.Info(logComponent, "E-Mail Preset Lock: " + dvrSettings.Advanced_Mail_Preset_Lock.ToDisplayString(), Log.Meta.Message);
            }

			if (data.TryGetValue("mail_delete_condition", out string deleteCondition))
			{
				dvrSettings.Advanced_Mail_Delete_Condition = "mail_delete_condition".LookupMetavalue<oaSendDeleteCondition>(deleteCondition);
                Log.Info(logComponent, "E-Mail Delete Condition: " + dvrSettings.Advanced_Mail_Delete_Condition.ToDisplayString(), Log.Meta.Message);
                if (data.TryGetValue("mail_delete_purgedays", out string purgeDays))
				{
					// Purge days are clamped to the range 1 to 30, so 0 becomes 1 and 45 becomes
					// 30; Byte.Parse still throws for values above 255 or non-numeric text.
					byte days = (byte) Math.Max(1, Math.Min(30, (int) Byte.Parse(purgeDays)));
					dvrSettings.Advanced_Mail_Delete_PurgeDays = days;
                    Log.Info(logComponent, String.Format("E-Mail Delete Purge Days: {0}", days), Log.Meta.Message);
                }
                if (data.TryGetValue("mail_delete_locked", out string deleteLock))
				{
					dvrSettings.Advanced_Mail_Delete_Lock = "mail_delete_lock".LookupMetavalue<oaLock>(deleteLock);
                    Log.Info(logComponent, "E-Mail Delete Lock: " + dvrSettings.Advanced_Mail_Delete_Lock.ToDisplayString(), Log.Meta.Message);
                }
            }

			// Stops at the first index without a profile name key, so profile indices must be
			// consecutive from 0.
			for (ushort profileIdx = 0;
					data.TryGetValue(String.Format("mail_profiles[{0}]_profilename", profileIdx), out string profileName);
					profileIdx++)
			{
				// The name is recorded before the author check, so a profile that ends the loop is
				// still available for the lookup below.
				profileLookup.Add(profileName, profileIdx);
				// A profile without an author ID ends the whole profile loop, so later profiles
				// are not written.
				if (!data.TryGetValue(String.Format("mail_profiles[{0}]_authorid", profileIdx), out string profileAuthor))
					break;
                Log.Info(logComponent, String.Format("E-Mail Profiles #{0} Author ID: {1}", profileIdx, profileAuthor), Log.Meta.Message);

                // A blank name is written as (Unnamed), while profileLookup and the log keep the
                // name as given.
                dvrSettings.set_Advanced_MailProfileList_ProfileName(profileIdx, String.IsNullOrWhiteSpace(profileName) ? "(Unnamed)" : profileName);
                Log.Info(logComponent, String.Format("E-Mail Profiles #{0} Name: {1}", profileIdx, profileName), Log.Meta.Message);

                bool isWebmailPreset = false;
                // A preset is used when _type is 1 and _webmail parses to a non-negative integer;
                // index 1, for example, gives port 587 with STARTTLS. An unknown index is logged
                // and the profile then receives no server settings from either path.
                if (data.TryGetValue(String.Format("mail_profiles[{0}]_type", profileIdx), out string isPreset)
                        && isPreset == "1"
                        && data.TryGetValue(String.Format("mail_profiles[{0}]_webmail", profileIdx), out string webmailPresetIdx)
                        && Int32.TryParse(webmailPresetIdx, out int presetIdx) && presetIdx >= 0)
                {
                    if (!webmailPresets.TryGetValue(presetIdx, out var preset))
                    {
                        Log.Error(logComponent, String.Format("E-Mail Profiles #{0} Preset: Invalid webmail preset {1}", profileIdx, presetIdx), Log.Meta.Message);
                    }
                    else
                    {
                        isWebmailPreset = true;
                        dvrSettings.set_Advanced_MailProfileList_ServerInformation(profileIdx, new OA_PROFILE_SERVER_INFORMATION()
                        { serverName = preset.SMTP, port = preset.SMTPPort, securityType = preset.SMTPSecurity });
                        // Presets always switch SMTP authentication on, so the authentication-type
                        // handling below always runs for them.
                        dvrSettings.set_Advanced_MailProfileList_SMTPAuthentication(profileIdx, true);
                        Log.Info(logComponent, String.Format("E-Mail Profiles #{0}: Using {1}", profileIdx, preset.Name), Log.Meta.Message);
                    }
                }
                else
                {
					// Explicit server settings are written only when hostname, port and security
					// type are all present; an invalid security type is logged without stopping
					// the profile.
					if (data.TryGetValue(String.Format("mail_profiles[{0}]_server_hostname", profileIdx), out string serverName)
							&& data.TryGetValue(String.Format("mail_profiles[{0}]_server_portnum", profileIdx), out string serverPort)
							&& data.TryGetValue(String.Format("mail_profiles[{0}]_server_sectype", profileIdx), out string serverSecType))
					{
						try
						{
							dvrSettings.set_Advanced_MailProfileList_ServerInformation(profileIdx, new OA_PROFILE_SERVER_INFORMATION()
							{
								serverName = serverName,
								port = UInt16.Parse(serverPort),
								securityType = String.Format("mail_profiles[{0}]_server_sectype", profileIdx).LookupMetavalue<oaProfileSecurityType>(serverSecType)
							});
						}
						catch (InvalidDeviceProfileKeyException err)
						{
							Log.Error(logComponent, "Invalid device profile entry: " + err.Key + " = '" + err.BadValue + "'", err);
						}
					}

					// SMTP authentication for custom profiles follows the _smtpauth key; without
					// it, the device keeps its current setting.
					if (data.TryGetValue(String.Format("mail_profiles[{0}]_smtpauth", profileIdx), out string smtpAuth))
					{
						dvrSettings.set_Advanced_MailProfileList_SMTPAuthentication(profileIdx, String.Format("mail_profiles[{0}]_smtpauth", profileIdx).LookupMetavalue<bool>(smtpAuth));
	                    Log.Info(logComponent, String.Format("E-Mail Profiles #{0} SMTP Auth: {1}", profileIdx, dvrSettings.get_Advanced_MailProfileList_SMTPAuthentication(profileIdx).ToDisplayString()), Log.Meta.Message);
	                }
                }
				// Reads the SMTP authentication flag back from the device, so the value set above,
				// or the device's existing value, decides whether authentication details are read.
				if (dvrSettings.get_Advanced_MailProfileList_SMTPAuthentication(profileIdx))
				{
					if (!data.TryGetValue(String.Format("mail_profiles[{0}]_smtpauth_type", profileIdx), out string smtpAuthType))
					{
						Log.Error(logComponent, String.Format("E-Mail Profiles #{0}: Invalid SMTP auth type", profileIdx), Log.Meta.Message);
						// continue skips this profile's sender address, but the loop goes on to
						// the next profile.
						continue;
					}
					else
					{
						// The logon type needs only a user name and password; every other type is
						// handled as an incoming-server login.
						switch (String.Format("mail_profiles[{0}]_smtpauth_type", profileIdx).LookupMetavalue<oaProfileSMTPAuthenticationType>(smtpAuthType))
						{
							case oaProfileSMTPAuthenticationType.OA_PROFILE_SMTP_AUTHENTICATION_LOGON:
								// Logon details are written only when both user name and password
								// keys exist.
								if (data.TryGetValue(String.Format("mail_profiles[{0}]_logon_username", profileIdx), out string logonUsername)
										&& data.TryGetValue(String.Format("mail_profiles[{0}]_logon_password", profileIdx), out string logonPassword))
								{
									dvrSettings.set_Advanced_MailProfileList_LogonInformation(profileIdx, new OA_PROFILE_SMTPAUTH_LOGON()
									{
										userName = logonUsername,
										password = logonPassword
									});
                                    Log.Info(logComponent, String.Format("E-Mail Profiles #{0} Logon Server: {1}/******", profileIdx, logonUsername), Log.Meta.Message);
								}
								break;
							default:
								// All five incoming-server keys must be present; an invalid
								// security type is logged and the incoming server is left
								// unchanged.
								if (data.TryGetValue(String.Format("mail_profiles[{0}]_incoming_hostname", profileIdx), out string incomingHostname)
										&& data.TryGetValue(String.Format("mail_profiles[{0}]_incoming_portnum", profileIdx), out string incomingPort)
										&& data.TryGetValue(String.Format("mail_profiles[{0}]_incoming_sectype", profileIdx), out string incomingSecType)
										&& data.TryGetValue(String.Format("mail_profiles[{0}]_incoming_username", profileIdx), out string incomingUsername)
										&& data.TryGetValue(String.Format("mail_profiles[{0}]_incoming_password", profileIdx), out string incomingPassword))
								{
									try
                                    {
										dvrSettings.set_Advanced_MailProfileList_IncomingServer(profileIdx, new OA_PROFILE_SMTPAUTH_INCOMING()
                                        {
                                            serverName = incomingHostname,
                                            port = UInt16.Parse(incomingPort),
                                            securityType = String.Format("mail_profiles[{0}]_incoming_sectype", profileIdx).LookupMetavalue<oaProfileSecurityType>(incomingSecType),
                                            userName = incomingUsername,
                                            password = incomingPassword
                                        });
                                        Log.Info(logComponent, String.Format("E-Mail Profiles #{0} Incoming Server: {1}/****** {2}:{3}", profileIdx, incomingUsername, incomingHostname, incomingPort), Log.Meta.Message);
                                    }
									catch (InvalidDeviceProfileKeyException err)
									{
										Log.Error(logComponent, "Invalid device profile entry: " + err.Key + " = '" + err.BadValue + "'", err);
									}
								}
								break;
						}
					}
				}
				if (!isWebmailPreset)
				{
                    // Custom profiles set the sender address only when an _address key is given.
                    if (data.TryGetValue(String.Format("mail_profiles[{0}]_address", profileIdx), out string profileAddr))
                        dvrSettings.set_Advanced_MailProfileList_MailAddress(profileIdx, profileAddr);
                }
                else // webmail presets use the logon user name as the address
				{
					dvrSettings.set_Advanced_MailProfileList_MailAddress(profileIdx, data[String.Format("mail_profiles[{0}]_logon_username", profileIdx)]);
				}
			}

			// Map author IDs
			for (ushort profileIdx = 0;
					data.TryGetValue(String.Format("mail_profiles[{0}]_authorid", profileIdx), out string profileAuthor);
					profileIdx++)
			{
				// FindIndex gives -1 for an unknown author, which the ushort cast turns into
				// 0xFFFF, the value tested next; the second stored author gives 1. authors must
				// already be set by AssignAuthors.
				ushort authorIdx = (ushort) authors.FindIndex((au) => au.name == profileAuthor);
				if (authorIdx != 0xFFFF)
					dvrSettings.set_Advanced_MailProfileList_AuthorId(profileIdx, authorIdx);
			}

			// Assign active profile to author IDs
			if (data.TryGetValue("menu_mail_locked", out string menuMailLock))
				dvrSettings.Menu_Mail_Lock = "menu_mail_locked".LookupMetavalue<oaLock>(menuMailLock);
			// menu_mail_profiles[N]_authorid keys are read in order until one is missing.
			for (ushort authorProfileIdx = 0;
					data.TryGetValue(String.Format("menu_mail_profiles[{0}]_authorid", authorProfileIdx), out string authorId);
					authorProfileIdx++)
			{
				// Unknown authors are skipped, and the loop continues with the next author entry.
				int authorIdx = authors.FindIndex((au) => au.name == authorId);
				if (authorIdx >= 0)
				{
					ushort authorIdx_u16 = (ushort) authorIdx;
					string activeProfileRefKey = String.Format("menu_mail_profiles[{0}]_active", authorProfileIdx);
					// A known author without an _active key stops the whole loop, so later authors
					// get neither an active profile nor recipients.
					if (!data.TryGetValue(activeProfileRefKey, out string activeProfileName))
						break;
					// A named active profile is linked to the author and made that author's active
					// profile, replacing any author link set for it from mail_profiles[N]_authorid
					// above.
					if (!String.IsNullOrWhiteSpace(activeProfileName) && profileLookup.TryGetValue(activeProfileName, out int profileIdx))
					{
						dvrSettings.set_Advanced_MailProfileList_AuthorId((ushort) profileIdx, authorIdx_u16);
						dvrSettings.set_Menu_Mail_ActiveMailProfileNo(authorIdx_u16, (ushort) profileIdx);
					}
					// Assign recipients for author
					for (ushort addrIdx = 0;
						data.TryGetValue(String.Format("menu_mail_profiles[{0}]_addressbook[{1}]_address", authorProfileIdx, addrIdx),
										out string recipAddr) && !String.IsNullOrEmpty(recipAddr);
						addrIdx++)
					{
                        // Recipients are written from index 0 until a key is missing or empty, so
                        // the empty padding produced by the export ends the list.
                        dvrSettings.set_Menu_Mail_MailAddress(authorIdx_u16, addrIdx, recipAddr);
					}
				}
			}
		}

		/// <summary>
		/// Blanks every network name from the last index down; the entry count is read once at the
		/// start.
		/// </summary>
		void ClearNetworks()
		{
			for (ushort profileIdx = dvrSettings.Advanced_NetworkList_EntryCount; profileIdx != 0; profileIdx--)
				dvrSettings.set_Advanced_NetworkList_NetworkName((ushort) (profileIdx - 1), "");
		}

		/// <summary>
		/// Locks all settings with one call. On DS9500 the network list lock and the Wi-Fi enable
		/// lock are saved first and restored afterwards, so the blanket lock leaves those two as
		/// they were.
		/// </summary>
		void LockAdministrative()
		{
			if (deviceModel == OlyDeviceModel.DS9500)
			{
				oaLock prevLock = dvrSettings.Advanced_NetworkList_EnableWiFi_Lock;
				oaLock prevLockNetworks = dvrSettings.Advanced_NetworkList_Lock;
				// The blanket lock covers every setting, including the two network locks that are
				// restored next.
				dvrSettings.Advanced_AllSettings_Lock(oaLock.OA_LOCK_LOCK);
				dvrSettings.Advanced_NetworkList_Lock = prevLockNetworks;
				dvrSettings.Advanced_NetworkList_EnableWiFi_Lock = prevLock;
			} else
				dvrSettings.Advanced_AllSettings_Lock(oaLock.OA_LOCK_LOCK);
		}

		void AssignWirelessSettings(Dictionary<string, string> data)
		{
			// Existing networks are cleared before any wireless key is read.
			ClearNetworks();
			// Keys are handled in the order of this array, whatever order they have in data.
			foreach (string elem in new [] { "wireless_locked", "wireless_enabled", "wireless_enabled_locked",
					"wireless_send_dictations", "wireless_send_dictations_locked", "wireless_download_enabled",
					"wireless_download_enabled_locked", "wireless_clocksync", "wireless_foldera_download_path", "wireless_folderb_download_path",
					"wireless_folderc_download_path", "wireless_folderd_download_path", "wireless_foldere_download_path", "wireless_folderf_download_path",
					"wireless_folderg_download_path", "wireless_delete_condition", "wireless_delete_purgedays", "wireless_rename_enabled",
					"wireless_rename_separator", "wireless_convert_wav", "wireless_convert_wav_attribute" })
			{
				if (data.TryGetValue(elem, out string elemValue))
				{
					string elemDisplay = "";
					try {
						// Each key matches at most one of the two switches; a key that matches
						// neither leaves elemDisplay empty.
						switch (elem)
						{
							case "wireless_locked":
								dvrSettings.Advanced_NetworkList_Lock = elem.LookupMetavalue<oaLock>(elemValue);
								elemDisplay = "WiFi Networks Lock: " + dvrSettings.Advanced_NetworkList_Lock.ToDisplayString();
								break;
							case "wireless_enabled":
								dvrSettings.Advanced_NetworkList_EnableWiFi = elem.LookupMetavalue<bool>(elemValue);
								elemDisplay = "WiFi: " + dvrSettings.Advanced_NetworkList_EnableWiFi.ToDisplayString();
								break;
							case "wireless_enabled_locked":
								dvrSettings.Advanced_NetworkList_EnableWiFi_Lock = elem.LookupMetavalue<oaLock>(elemValue);
								elemDisplay = "WiFi Lock: " + dvrSettings.Advanced_NetworkList_EnableWiFi_Lock.ToDisplayString();
								break;
							case "wireless_download_enabled":
								dvrSettings.Advanced_Download_EnableWirelessDownload = elem.LookupMetavalue<bool>(elemValue);
								elemDisplay = "Wireless Download: " + dvrSettings.Advanced_Download_EnableWirelessDownload.ToDisplayString();
								break;
							case "wireless_download_enabled_locked":
								dvrSettings.Advanced_Download_EnableWirelessDownload_Lock = elem.LookupMetavalue<oaLock>(elemValue);
								elemDisplay = "Wireless Download Lock: " + dvrSettings.Advanced_Download_EnableWirelessDownload_Lock.ToDisplayString();
								break;
							case "wireless_send_dictations":
								dvrSettings.Advanced_NetworkList_SendPrompt = elem.LookupMetavalue<bool>(elemValue);
								elemDisplay = "Send Dictations: " + dvrSettings.Advanced_NetworkList_SendPrompt.ToDisplayString();
								break;
							case "wireless_send_dictations_locked":
								dvrSettings.Advanced_NetworkList_SendPrompt_Lock = elem.LookupMetavalue<oaLock>(elemValue);
								elemDisplay = "Send Dictations Lock: " + dvrSettings.Advanced_NetworkList_SendPrompt_Lock.ToDisplayString();
								break;
							case "wireless_clocksync":
								dvrSettings.Advanced_Download_ClockSynchronization = elem.LookupMetavalue<bool>(elemValue);
								elemDisplay = "Wireless Clock-Sync: " + dvrSettings.Advanced_Download_ClockSynchronization.ToDisplayString();
								break;
							default:
								// Download path keys have the form wireless_folderc_download_path;
								// Split('_')[1] yields folderc, which GetDvrFolder turns into the
								// folder, and an unrecognised folder raises
								// InvalidDeviceProfileKeyException.
								if (elem.StartsWith("wireless_")
									&& elem.EndsWith("_download_path"))
								{
									if (!GetDvrFolder(elem.Split('_')[1], out oaDeviceFolder folderId, out OA_FOLDERPROPERTY folderProp))
										throw new InvalidDeviceProfileKeyException(elem, elemValue);
									dvrSettings.set_Advanced_Download_DownloadPath(folderId, elemValue);
									elemDisplay = "Wireless Download Path " + folderId.ToDisplayString() + ": " + elemValue;
									break;
								}
								break;
						}
						// The second switch handles deletion, renaming and WAV conversion keys.
						switch (elem)
						{
							case "wireless_delete_condition":
								dvrSettings.Advanced_Download_Delete_Condition = elem.LookupMetavalue<oaDownloadDeleteCondition>(elemValue);
								elemDisplay = "Wireless Delete: " + dvrSettings.Advanced_Download_Delete_Condition.ToDisplayString();
								break;
							case "wireless_delete_purgedays":
								// Purge days are clamped to 1 to 30, while the log shows the value
								// as received.
								dvrSettings.Advanced_Download_Delete_PurgeDays = (byte) Math.Max(1, Math.Min(30, (int) Byte.Parse(elemValue)));
								elemDisplay = "Wireless Delete After Days: " + elemValue;
								break;
							case "wireless_rename_enabled":
								dvrSettings.Advanced_Download_Rename = elem.LookupMetavalue<bool>(elemValue);
								elemDisplay = "Wireless Rename Enabled: " + dvrSettings.Advanced_Download_Rename.ToDisplayString();
								break;
							case "wireless_rename_separator":
								dvrSettings.Advanced_Download_RenameSeparator = elem.LookupMetavalue<oaRenameSeparator>(elemValue);
								elemDisplay = "Wireless Rename Separator: " + dvrSettings.Advanced_Download_RenameSeparator.ToDisplayString();
								break;
							case "wireless_convert_wav":
								dvrSettings.Advanced_Download_WAVConversion = elem.LookupMetavalue<bool>(elemValue);
								elemDisplay = "Wireless Convert to WAV: " + dvrSettings.Advanced_Download_WAVConversion.ToDisplayString();
								break;
							case "wireless_convert_wav_attribute":
								// Sets after wav conversion
								dvrSettings.Advanced_Download_WAVConversionSoundQuality = elem.LookupMetavalue<oaWAVConversionSoundQuality>(elemValue);
								elemDisplay = "Wireless Convert to WAV: " + dvrSettings.Advanced_Download_WAVConversionSoundQuality.ToDisplayString();
								break;
							default:
								break;
						}
						if (String.IsNullOrEmpty(elemDisplay))
							Log.Debug(logComponent, "No message for " + elem, Log.Meta.Message);
						Log.Info(logComponent, elemDisplay, Log.Meta.Message);
					}
					catch (InvalidDeviceProfileKeyException ex)
					{
						Log.Error(logComponent, "Error in wireless settings: bad profile key: " + ex.Key + " = '" + ex.BadValue + "'", Log.Meta.Message);
					}
				}
			}
			// The rename element structure is read once, changed per entry below and written back
			// once after the loop.
			var elm = dvrSettings.Advanced_Download_RenameElement;

			// Each wireless_rename[i] entry sets the position of one file-name element: when
			// enabled, that element's field gets i + 1, otherwise 0. rename[0] enabled with format
			// 1 sets ren_authorId to 1, and rename[2] enabled with format 6 sets ren_createdDate
			// to 3.
			for (int i = 0; i < 254; i++)
			{
				string enabled = String.Format("wireless_rename[{0}]_enabled", i);
				string format = String.Format("wireless_rename[{0}]_format", i);
				// The loop stops at the first index missing either key; fields not named by any
				// entry keep the device's values.
				if (!data.TryGetValue(enabled, out string isEnabled) || !data.TryGetValue(format, out string formatValue))
					break;
				byte isEnabled_u8 = (byte) ((isEnabled == "1") ? (i + 1) : 0);
				// Formats 0 to 18 select the element; any other format is ignored.
				switch (formatValue)
				{
					case "0":
						elm.ren_fileName = isEnabled_u8;
						break;
					case "1":
						elm.ren_authorId = isEnabled_u8;
						break;
					case "2":
						elm.ren_workTypeId = isEnabled_u8;
						break;
					case "3":
						elm.ren_jobNumber = isEnabled_u8;
						break;
					case "4":
						elm.ren_priority = isEnabled_u8;
						break;
					case "5":
						elm.ren_priorityLevel = isEnabled_u8;
						break;
					case "6":
						elm.ren_createdDate = isEnabled_u8;
						break;
					case "7":
						elm.ren_completedDate = isEnabled_u8;
						break;
					case "8":
						elm.ren_downloadedDate = isEnabled_u8;
						break;
					case "9":
						elm.ren_optionItem1 = isEnabled_u8;
						break;
					case "10":
						elm.ren_optionItem2 = isEnabled_u8;
						break;
					case "11":
						elm.ren_optionItem3 = isEnabled_u8;
						break;
					case "12":
						elm.ren_optionItem4 = isEnabled_u8;
						break;
					case "13":
						elm.ren_optionItem5 = isEnabled_u8;
						break;
					case "14":
						elm.ren_optionItem6 = isEnabled_u8;
						break;
					case "15":
						elm.ren_optionItem7 = isEnabled_u8;
						break;
					case "16":
						elm.ren_optionItem8 = isEnabled_u8;
						break;
					case "17":
						elm.ren_optionItem9 = isEnabled_u8;
						break;
					case "18":
						elm.ren_optionItem10 = isEnabled_u8;
						break;
					default:
						break;
				}
			}
			dvrSettings.Advanced_Download_RenameElement = elm;
			// Networks are read in index order until a name key is missing.
			for (ushort networkIdx = 0;
					data.TryGetValue(String.Format("wireless_networks[{0}]_name", networkIdx), out string name);
					networkIdx++)
			{
				dvrSettings.set_Advanced_NetworkList_NetworkName(networkIdx, name);
				Log.Info(logComponent, String.Format("Wireless Network #{0} Name: {1}", networkIdx, name), Log.Meta.Message);
				try {
					// A network without an _ipaddr_assignment key ends the network loop after its
					// name is written, so its security and all later networks are skipped.
					if (data.TryGetValue(String.Format("wireless_networks[{0}]_ipaddr_assignment", networkIdx), out string assignmentStr))
					{
						oaIPAddressAssignment assignment = String.Format("wireless_networks[{0}]_ipaddr_assignment", networkIdx)
							.LookupMetavalue<oaIPAddressAssignment>(assignmentStr);
						// The address structure is read, changed and written back, so fields not
						// set here keep their values.
						OA_NETWORK_IPADDRESS ip = dvrSettings.get_Advanced_NetworkList_IPAddress(networkIdx);
						ip.assignment = assignment;
						Log.Info(logComponent, String.Format("Wireless Network #{0} Address Assignment: {1}", networkIdx, assignment.ToDisplayString()), Log.Meta.Message);
						// Address fields are copied only when all five keys exist, whatever the
						// assignment mode; they are logged only for static assignment.
						if (data.TryGetValue(String.Format("wireless_networks[{0}]_ipaddr_addr", networkIdx), out string ipAddr)
							&& data.TryGetValue(String.Format("wireless_networks[{0}]_ipaddr_gateway", networkIdx), out string ipGateway)
							&& data.TryGetValue(String.Format("wireless_networks[{0}]_ipaddr_dns1", networkIdx), out string dns1)
							&& data.TryGetValue(String.Format("wireless_networks[{0}]_ipaddr_dns2", networkIdx), out string dns2)
							&& data.TryGetValue(String.Format("wireless_networks[{0}]_ipaddr_prefix", networkIdx), out string ipPrefix))
						{
							// ParseIPAddr turns each dotted address into bytes, or into four zero
							// bytes when a segment is not a byte.
							byte[] ipOctets = ParseIPAddr(ipAddr);
							byte[] gatewayOctets = ParseIPAddr(ipGateway);
							byte[] dns1Octets = ParseIPAddr(dns1);
							byte[] dns2Octets = ParseIPAddr(dns2);
							byte ipPrefixNum = Byte.Parse(ipPrefix);
							ip.ipAddress = ipOctets;
							ip.defaultGateway = gatewayOctets;
							ip.dnsServer1 = dns1Octets;
							ip.dnsServer2 = dns2Octets;
							ip.addressPrefixLength = ipPrefixNum;
							if (ip.assignment == oaIPAddressAssignment.OA_NETWORK_IPADDRESS_STATIC)
							{
								Log.Info(logComponent, String.Format("Wireless Network #{0} Static Address Assignment:", networkIdx), Log.Meta.Message);
								Log.Info(logComponent, String.Format("   IP Address:      {0}/{1}", ipAddr, ipPrefixNum), Log.Meta.Message);
								Log.Info(logComponent, String.Format("   Gateway Address: {0}/{1}", ipGateway, ipPrefixNum), Log.Meta.Message);
								Log.Info(logComponent, String.Format("   DNS Address:     {0} / {1}", dns1, dns2), Log.Meta.Message);
							}
						}
						// The address structure is written even when only the assignment mode
						// changed.
						dvrSettings.set_Advanced_NetworkList_IPAddress(networkIdx, ip);
					}
					else
						break;

					if (data.TryGetValue(String.Format("wireless_networks[{0}]_security_type", networkIdx), out string secTypeValue))
					{
						oaNetworkSecurityType secType = String.Format("wireless_networks[{0}]_security_type", networkIdx)
							.LookupMetavalue<oaNetworkSecurityType>(secTypeValue);
						// NONE and unknown types write nothing; WEP and WPA2-PSK use the basic
						// structure and 802.1X uses the enterprise structure.
						switch (secType)
						{
							case oaNetworkSecurityType.OA_NETWORK_SECURITY_NONE:
								break;
							case oaNetworkSecurityType.OA_NETWORK_SECURITY_WEP:
							case oaNetworkSecurityType.OA_NETWORK_SECURITY_WPA2_PSK:
								SetBasicSecurity(data, networkIdx, secType);
								break;
							case oaNetworkSecurityType.OA_NETWORK_SECURITY_IEEE802_1X:
								SetEnterpriseSecurity(data, networkIdx, secType);
								break;
							default:
								break;
						}
					}
				}
				catch (InvalidDeviceProfileKeyException ex)
				{
					Log.Error(logComponent, "Error in wireless networks settings: bad profile key: '" + ex.Key + "' = '" + ex.BadValue + "'", Log.Meta.Message);
				}
			}
		}

		/// <summary>
		/// Reads the basic security structure, sets its type and writes it back; the key is changed
		/// only when a basic_security_key entry exists.
		/// </summary>
		void SetBasicSecurity(Dictionary<string, string> data, UInt16 profileNo, oaNetworkSecurityType secType)
		{
			OA_NETWORK_SECURITY_BASIC ssu = dvrSettings.get_Advanced_NetworkList_SecurityBasic(profileNo);
			ssu.securityType = secType;
			if (data.TryGetValue(String.Format("wireless_networks[{0}]_basic_security_key", profileNo),
									out string securityKey))
			{
				ssu.securityKey = securityKey;
			}
			dvrSettings.set_Advanced_NetworkList_SecurityBasic(profileNo, ssu);
			Log.Info(logComponent, String.Format("Wireless Network #{0} Security: {1}", profileNo, ssu.securityType.ToDisplayString()), Log.Meta.Message);
		}

		void SetEnterpriseSecurity(Dictionary<string, string> data, UInt16 profileNo, oaNetworkSecurityType secType)
		{
			// Reads the enterprise structure, sets its type and writes it back. All ten enterprise
			// keys must be present, otherwise only the type changes. PEAP and TTLS take phase 2
			// auth, CA certificate, anonymous ID and password; TLS takes both certificates; PWD
			// takes only the password. The id is set for every method.
			OA_NETWORK_SECURITY_ENTERPRISE ssu = dvrSettings.get_Advanced_NetworkList_SecurityEnterprise(profileNo);
			ssu.securityType = secType;
			string jsonPrefix = String.Format("wireless_networks[{0}]_enterprise_security", profileNo);

			if (data.TryGetValue(jsonPrefix + "_eap_method", out string methodValue)
					&& data.TryGetValue(jsonPrefix + "_phase2_auth", out string authValue)
					&& data.TryGetValue(jsonPrefix + "_ca_cert_name", out string caCertName)
					&& data.TryGetValue(jsonPrefix + "_ca_cert_filename", out string caCertFilename)
					&& data.TryGetValue(jsonPrefix + "_user_cert_name", out string userCertName)
					&& data.TryGetValue(jsonPrefix + "_user_cert_filename", out string userCertFilename)
					&& data.TryGetValue(jsonPrefix + "_user_cert_password", out string userCertPass)
					&& data.TryGetValue(jsonPrefix + "_id", out string id)
					&& data.TryGetValue(jsonPrefix + "_anonymousid", out string anonId)
					&& data.TryGetValue(jsonPrefix + "_password", out string password))
			{
				oaNetworkSecurityEAPMethod eapMethod = (jsonPrefix + "_eap_method").LookupMetavalue<oaNetworkSecurityEAPMethod>(methodValue);
				ssu.epaMethod = eapMethod;
				// Phase 2 is parsed only for PEAP and TTLS, so the _phase2_auth value is never
				// checked for the other methods.
				oaNetworkSecurityPhase2Auth phase2Auth = oaNetworkSecurityPhase2Auth.OA_NETWORK_SECURITY_PHASE2_NONE;
				if (eapMethod == oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_PEAP
						|| eapMethod == oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_TTLS)
					phase2Auth = (jsonPrefix + "_phase2_auth").LookupMetavalue<oaNetworkSecurityPhase2Auth>(authValue);
				ssu.id = id;

				switch (eapMethod)
				{
					case oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_PEAP:
					case oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_TTLS:
						ssu.phase2Auth = phase2Auth;
						ssu.caCertificate.certificateName = caCertName;
						ssu.caCertificate.certificateFileName = caCertFilename;
						ssu.anonymousId = anonId;
						ssu.password = password;
						Log.Info(logComponent, String.Format("Wireless Network #{0} Security: {1}/{2}/{3}", profileNo, ssu.securityType.ToDisplayString(), eapMethod.ToDisplayString(), phase2Auth.ToDisplayString()), Log.Meta.Message);
						break;
					case oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_TLS:
						ssu.caCertificate.certificateName = caCertName;
						ssu.caCertificate.certificateFileName = caCertFilename;
						ssu.userCertificate.certificateName = userCertName;
						ssu.userCertificate.certificateFileName = userCertFilename;
						ssu.userCertificate.certificatePassword = userCertPass;
						Log.Info(logComponent, String.Format("Wireless Network #{0} Security: {1}/{2}", profileNo,ssu.securityType.ToDisplayString(), eapMethod.ToDisplayString()), Log.Meta.Message);
						break;
					case oaNetworkSecurityEAPMethod.OA_NETWORK_SECURITY_EAP_PWD:
						ssu.password = password;
						Log.Info(logComponent, String.Format("Wireless Network #{0} Security: {1}", profileNo, ssu.securityType.ToDisplayString()), Log.Meta.Message);
						break;
					default:
						break;
				}
			}
			// Written whether or not the ten keys were present.
			dvrSettings.set_Advanced_NetworkList_SecurityEnterprise(profileNo, ssu);
		}

		/// <summary>
		/// Splits dotted text into bytes and keeps the first four; Take stops the lazy Select, so
		/// segments after the fourth are never parsed. A segment that is not a byte, such as 256 or
		/// text, makes the whole result four zero bytes, and fewer than four segments give a
		/// shorter array.
		/// </summary>
		byte[] ParseIPAddr(string str)
		{
			try {
				return str.Split('.').Select((seg) => Byte.Parse(seg)).Take(4).ToArray();
			} catch {
				return new byte[4];
			}
		}

		public override void CommitProfile()
		{
			// The administrative lock is applied before Transfer is called.
			LockAdministrative();
			dvrSettings.Transfer();
		}

		/// <summary>
		/// Builds a new string by subtracting seed[i] from the character code at each position i;
		/// the seed array has 255 entries, one per position. Both the new and the old PIN pass
		/// through this transform before they reach set_Advanced_Security_PINCode.
		/// </summary>
		string Obfuscate(string code)
		{
			var seed = new int[255]; // placeholder key

			string s2 = "";
			char[] chars = code.ToCharArray();
			for (int i = 0; i < chars.Length; i++)
			{
					int c = (int)chars[i];
					c -= seed[i]; s2 += ((char)c).ToString();
			}
			return s2;
		}

		/// <summary>
		/// Server settings copied into a mail profile when a webmail preset is chosen: the SMTP
		/// host, port and security type become the profile's server information.
		/// </summary>
		struct WebmailPreset
        {
            public string Name { get; set; }
            public string SMTP { get; set; }
            public ushort SMTPPort { get; set; }
            public oaProfileSecurityType SMTPSecurity { get; set; }
        }
	}
}
