/*
 * Copies the settings held by this partial class into two targets: the device's binary system-info
 * store and an XML device configuration. For the DS3500 it fills the folder list, dictation and
 * function-button elements; for the DS3400 it covers the full setting set. WriteDS3400DataToXML
 * finds the device entry, walks its element table and dispatches each element by runtime type to a
 * private writer that reads the matching ds3400 field. WriteDS3400DataToBIN pushes the same ds3400
 * groups through a series of system3Info setters. Every writer follows one pattern: map an enum to
 * an integer code, then either write the device name into the matching User field or blank both
 * User and Group.
 */
using System;
using System.Reflection;

using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
	using UpdateOption = DSS.DeviceOperation.UpdateOption;
	public partial class DeviceInformationManager
	{
		#region Private Write to XML

		/// <summary>
		/// Builds a new folder list and replaces arrFolderList wholesale, so earlier entries in the
		/// element are dropped. The count is the smaller of numOfEntry and folderNameList.Length;
		/// for example, numOfEntry 5 with 4 names yields 4 folders. The other per-folder lists are
		/// indexed by the same i, so they must be at least that long.
		/// </summary>
		private void WriteDS3500FolderPropertListToXMLData(string targetDeviceName, ref CfgDvElmtAdmFolder xmlDeviceData)
		{
			System.Collections.ArrayList newFolderList = new System.Collections.ArrayList();

			for (int i = 0; (i < ds3500FolderInfo.folderProperty.numOfEntry) && (i < ds3500FolderInfo.folderProperty.folderNameList.Length); i++)
			{
				// Each folder starts as a new object, so any field not set below keeps that
				// object's default rather than a value from the previous XML.
				CfgDvFolder cfgDvFolder = new CfgDvFolder();

				cfgDvFolder.strFolderName = ds3500FolderInfo.folderProperty.folderNameList[i];

				if (ds3500FolderInfo.folderProperty.folderPropertyList[i] == EnableSetting.Enable)
				{
					cfgDvFolder.uiEnable = (uint)1;
				}
				else
				{
					cfgDvFolder.uiEnable = (uint)0;
				}
				// The assigned work-type index becomes a name only when it is non-negative and
				// below both the entry count and the name array length. With 2 work types, index 3
				// or -1 leaves strWorkTypeName at its default.
				if ((ds3500FolderInfo.folderProperty.assignedWorkTypeList[i] >= 0) &&
					(ds3500FolderInfo.folderProperty.assignedWorkTypeList[i] < ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry) &&
					(ds3500FolderInfo.folderProperty.assignedWorkTypeList[i] < ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeNameList.Length))
				{
					cfgDvFolder.strWorkTypeName = ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeNameList[ds3500FolderInfo.folderProperty.assignedWorkTypeList[i]];
				}

				if (ds3500FolderInfo.folderProperty.deleteLockFlgList[i] == LockSetting.On)
				{
					cfgDvFolder.uiAutoLock = (uint)1;
				}
				else
				{
					cfgDvFolder.uiAutoLock = (uint)0;
				}
				// Encryption code: on with DSS format gives 2, on with Voice gives 1, and off
				// gives 0. Encryption on with any other format leaves uiEncryption at the new
				// object's default.
				if (ds3500FolderInfo.folderProperty.encryptionflgList[i] == OnOffSetting.On)
				{
					if (ds3500FolderInfo.folderProperty.encryptionFormatList[i] == EncryptionFormat.DSS)
					{
						cfgDvFolder.uiEncryption = (uint)2;
					}
					else if (ds3500FolderInfo.folderProperty.encryptionFormatList[i] == EncryptionFormat.Voice)
					{
						cfgDvFolder.uiEncryption = (uint)1;
					}
				}
				else
				{
					cfgDvFolder.uiEncryption = (uint)0;
				}
				cfgDvFolder.strPassword = ds3500FolderInfo.folderProperty.encryptionPasswardList[i];
				// When locked, only strUser is set, to the device name, and strGroup keeps its
				// default. When unlocked, both are blanked.
				if (ds3500FolderInfo.folderProperty.folderPropertyLockSettingList[i] == LockSetting.On)
				{
					cfgDvFolder.strUser = targetDeviceName;
				}
				else
				{
					cfgDvFolder.strGroup = "";
					cfgDvFolder.strUser = "";
				}
				// Mapping for this flag: Enable writes 0 and every other value writes 1.
				if (ds3500FolderInfo.folderProperty.voiceRecognitionPropertyList[i] == VoiceRecognitionSetting.Enable)
				{
					cfgDvFolder.VoiceRecognition = (uint)0;
				}
				else
				{
					cfgDvFolder.VoiceRecognition = (uint)1;
				}

				newFolderList.Add(cfgDvFolder);


			}

			xmlDeviceData.arrFolderList = newFolderList;
		}

		/// <summary>
		/// Writes into the existing dictation element. Any enum value without a branch below leaves
		/// the element's previous code in place, because no else clause resets it.
		/// </summary>
		private void WriteDS3500DictationSettingToXMLData(string targetDeviceName, ref CfgDvElmtAdmDictation xmlDeviceData)
		{
			if (ds3500DictationInfo.dssModeSetting == DSSMode.HandHeld)
			{
				xmlDeviceData.uiDSSMode = (uint)0;
			}
			else if (ds3500DictationInfo.dssModeSetting == DSSMode.Desktop)
			{
				xmlDeviceData.uiDSSMode = (uint)1;
			}
			if (ds3500DictationInfo.dssModeLockSetting == LockSetting.On)
			{
				xmlDeviceData.strDSSModeUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strDSSModeGroup = "";
				xmlDeviceData.strDSSModeUser = "";
			}

			// Recording mode codes: Handheld 0, Desktop 1, Play 2.
			if (ds3500DictationInfo.recordingModeSetting == RecFunction.Desktop)
			{
				xmlDeviceData.uiRecordingMode = (uint)1;
			}
			else if (ds3500DictationInfo.recordingModeSetting == RecFunction.Play)
			{
				xmlDeviceData.uiRecordingMode = (uint)2;
			}
			else if (ds3500DictationInfo.recordingModeSetting == RecFunction.Handheld)
			{
				xmlDeviceData.uiRecordingMode = (uint)0;
			}
			if (ds3500DictationInfo.recordingModeLockSetting == LockSetting.On)
			{
				xmlDeviceData.strRecordingModeUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strRecordingModeGroup = "";
				xmlDeviceData.strRecordingModeUser = "";
			}

			// Download destination codes: Handheld 0, Desktop 1.
			if (ds3500DictationInfo.downloadFileSetting == DownloadSetting.Handheld)
			{
				xmlDeviceData.uiDownloadFile = (uint)0;
			}
			else if (ds3500DictationInfo.downloadFileSetting == DownloadSetting.Desktop)
			{
				xmlDeviceData.uiDownloadFile = (uint)1;
			}
			if (ds3500DictationInfo.downloadFileLockSetting == LockSetting.On)
			{
				xmlDeviceData.strDownloadFileUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strDownloadFileGroup = "";
				xmlDeviceData.strDownloadFileUser = "";
			}
		}


		/// <summary>
		/// Fills the slide-button type, the per-mode F1–F3 assignments, and the record-button mode,
		/// each with its own lock owner. Slide-button codes are Standard 0, Setting1 1, Setting2 2.
		/// Other values leave uiSlideButton unchanged.
		/// </summary>
		private void WriteDS3500FunctionButtonSettingToXMLData(string targetDeviceName, ref CfgDvElmtAdmButton xmlDeviceData)
		{
			if (ds3500FunctionButtonInfo.slideButtonTypeSetting == SliderType.SlideButtonStandard)
			{
				xmlDeviceData.uiSlideButton = (uint)0;
			}
			else if (ds3500FunctionButtonInfo.slideButtonTypeSetting == SliderType.SlideButtonSetting1)
			{
				xmlDeviceData.uiSlideButton = (uint)1;
			}
			else if (ds3500FunctionButtonInfo.slideButtonTypeSetting == SliderType.SlideButtonSetting2)
			{
				xmlDeviceData.uiSlideButton = (uint)2;
			}
			if (ds3500FunctionButtonInfo.slideButtonTypeLockSetting == LockSetting.On)
			{
				xmlDeviceData.strButtonCustomizeUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strButtonCustomizeGroup = "";
				xmlDeviceData.strButtonCustomizeUser = "";
			}

			// The -1 initial values are overwritten by the out call. Each returned index is the
			// list position whose function goes to that button. An index that matches no position
			// in a list leaves that button's field for that mode at its previous value.
			int f1NumIndex = -1;
			int f2NumIndex = -1;
			int f3NumIndex = -1;
			GetCustomButtonEntryNo(ds3500FunctionButtonInfo, out f1NumIndex, out f2NumIndex, out f3NumIndex);

			// The button objects are read out, updated, and assigned back at the end. The
			// write-back is what keeps the changes if CfgDvFunctionButton is a value type, and it
			// changes nothing if it is a reference type.
			CfgDvFunctionButton f1Button = xmlDeviceData.clsFncBtnF1;
			CfgDvFunctionButton f2Button = xmlDeviceData.clsFncBtnF2;
			CfgDvFunctionButton f3Button = xmlDeviceData.clsFncBtnF3;

			// The four mode loops work the same way: at positions f1, f2 and f3 they convert the
			// function ID through GetXMLFuncBtnDataFromFunctionID. Because this is an else-if
			// chain, two buttons sharing an index are not both filled. For example, with f1 = f2 =
			// 2, only F1 gets position 2.
			for (int i = 0; i < ds3500FunctionButtonInfo.functionAtNewModeList.Length; i++)
			{
				if (i == f1NumIndex)
				{
					f1Button.uiNew = (uint)(GetXMLFuncBtnDataFromFunctionID(ds3500FunctionButtonInfo.functionAtNewModeList[i]));
				}
				else if (i == f2NumIndex)
				{
					f2Button.uiNew = (uint)(GetXMLFuncBtnDataFromFunctionID(ds3500FunctionButtonInfo.functionAtNewModeList[i]));
				}
				else if (i == f3NumIndex)
				{
					f3Button.uiNew = (uint)(GetXMLFuncBtnDataFromFunctionID(ds3500FunctionButtonInfo.functionAtNewModeList[i]));
				}
			}

			// Play-mode assignments, indexed by the same button positions as the new-mode loop.
			for (int i = 0; i < ds3500FunctionButtonInfo.functionAtPlayModeList.Length; i++)
			{
				if (i == f1NumIndex)
				{
					f1Button.uiPlay = (uint)(GetXMLFuncBtnDataFromFunctionID(ds3500FunctionButtonInfo.functionAtPlayModeList[i]));
				}
				else if (i == f2NumIndex)
				{
					f2Button.uiPlay = (uint)(GetXMLFuncBtnDataFromFunctionID(ds3500FunctionButtonInfo.functionAtPlayModeList[i]));
				}
				else if (i == f3NumIndex)
				{
					f3Button.uiPlay = (uint)(GetXMLFuncBtnDataFromFunctionID(ds3500FunctionButtonInfo.functionAtPlayModeList[i]));
				}
			}

			// Record-mode assignments, using the same position matching.
			for (int i = 0; i < ds3500FunctionButtonInfo.functionAtRecModeList.Length; i++)
			{
				if (i == f1NumIndex)
				{
					f1Button.uiRec = (uint)(GetXMLFuncBtnDataFromFunctionID(ds3500FunctionButtonInfo.functionAtRecModeList[i]));
				}
				else if (i == f2NumIndex)
				{
					f2Button.uiRec = (uint)(GetXMLFuncBtnDataFromFunctionID(ds3500FunctionButtonInfo.functionAtRecModeList[i]));
				}
				else if (i == f3NumIndex)
				{
					f3Button.uiRec = (uint)(GetXMLFuncBtnDataFromFunctionID(ds3500FunctionButtonInfo.functionAtRecModeList[i]));
				}
			}

			// Stop-mode assignments, using the same position matching.
			for (int i = 0; i < ds3500FunctionButtonInfo.functionAtStopModeList.Length; i++)
			{
				if (i == f1NumIndex)
				{
					f1Button.uiStop = (uint)(GetXMLFuncBtnDataFromFunctionID(ds3500FunctionButtonInfo.functionAtStopModeList[i]));
				}
				else if (i == f2NumIndex)
				{
					f2Button.uiStop = (uint)(GetXMLFuncBtnDataFromFunctionID(ds3500FunctionButtonInfo.functionAtStopModeList[i]));
				}
				else if (i == f3NumIndex)
				{
					f3Button.uiStop = (uint)(GetXMLFuncBtnDataFromFunctionID(ds3500FunctionButtonInfo.functionAtStopModeList[i]));
				}
			}

			xmlDeviceData.clsFncBtnF1 = f1Button;
			xmlDeviceData.clsFncBtnF2 = f2Button;
			xmlDeviceData.clsFncBtnF3 = f3Button;

			// One lock setting governs the owner of all three buttons' assignments.
			if (ds3500FunctionButtonInfo.functionButtonListLockSetting == LockSetting.On)
			{
				xmlDeviceData.strFunctionButtonUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strFunctionButtonGroup = "";
				xmlDeviceData.strFunctionButtonUser = "";
			}

			// Record-button mode codes: OnOff writes 1 and every other value writes 0.
			if (ds3500FunctionButtonInfo.recButtonModeSetting == RecButtonMode.OnOff)
			{
				xmlDeviceData.uiRecButtonMode = (uint)1;
			}
			else
			{
				xmlDeviceData.uiRecButtonMode = (uint)0;
			}
			if (ds3500FunctionButtonInfo.recButtonModeLockSetting == LockSetting.On)
			{
				xmlDeviceData.strRecButtonModeUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strRecButtonModeGroup = "";
				xmlDeviceData.strRecButtonModeUser = "";
			}
		}


		#endregion

		/// <summary>
		/// Writes the DS3400 settings into system3Info in a fixed order. Any exception is only
		/// logged, so a failing setter stops the ones after it while earlier writes stay applied.
		/// For example, if SetSecuritySetting throws, the author, folder and button setters do not
		/// run.
		/// </summary>
		public void WriteDS3400DataToBIN(Device device)
		{
			try
			{
				// The work-type list is written first, before the folder properties that refer to
				// work types.
				device.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(ds3400WorkytpeWndInfo.worktypeDataInfo, UpdateOption.Default);
				// In HandHeld DSS mode, SetDssModeClassicData is given the recording, folder and
				// button data by ref, and those three groups are written before the dictation
				// setting. Later in the sequence they are written again from the same fields.
				if (ds3400DictationInfo.dssModeSetting == DSSMode.HandHeld)
				{
					SetDssModeClassicData(ref ds3400BasicRecordingInfo, ref ds3400FolderInfo.folderProperty, ref ds3400FunctionButtonInfo, _deviceNameDS3400);
					device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds3400BasicRecordingInfo, UpdateOption.Default);
					device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds3400FolderInfo.folderProperty, UpdateOption.Default);
					device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds3400FunctionButtonInfo, UpdateOption.Default);
				}
				device.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(ds3400DictationInfo, UpdateOption.Default);

				device.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting(ds3400BasicGeneralInfo, UpdateOption.Default);
				device.storageDev.odiDev.systemInfo.system3Info.SetBasicPlaybackSetting(ds3400BasicPlaybackInfo, UpdateOption.Default);
				device.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(ds3400BasicRecordingInfo, UpdateOption.Default);
				device.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(ds3400BasicDisplayWndInfo.basicDisplayInfo, UpdateOption.Default);

				device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(ds3400AdvancedGeneralInfo, UpdateOption.Default);
				device.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(ds3400AdvancedDisplayInfo, UpdateOption.Default);
				device.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(ds3400SecurityInfo, UpdateOption.Default);
				// The trailing true is passed only on the author profile setter.
				device.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(ds3400AuthorProfileInfo, UpdateOption.Default, true);
				device.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(ds3400FolderInfo.folderProperty, UpdateOption.Default);
				device.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(ds3400FunctionButtonInfo, UpdateOption.Default);

			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Error, MethodInfo.GetCurrentMethod(), "Write bin failed", ex);
			}
		}

		/// <summary>
		/// Updates the DS3400 device entry of deviceConfig in place from this class's ds3400
		/// fields. The device is looked up by a glossary string, and if the config has no such
		/// device, the method returns without changing anything.
		/// </summary>
		public void WriteDS3400DataToXML(ref DeviceConfig deviceConfig)
		{
			string deviceName = Glossary.GetString(2198);
			CfgDvDevice xmlDeviceData = deviceConfig.GetCfgDvDevice(deviceName);
			if (xmlDeviceData == null)
			{
				return;
			}
			// The author and work-type tables are passed by ref to their writers and stored back
			// into deviceConfig at the end, so replacements made by those writers are kept.
			CfgWfAuthor authorData = deviceConfig.CfgWfAuthor;
			CfgWfWorktype workTypeData = deviceConfig.CfgWfWorktype;

			// This local refers to the live table, so each assignment in the loop lands in the
			// device entry directly. The reassignment after the loop puts back the same reference.
			System.Collections.Hashtable hstElementList = xmlDeviceData.hstElementList;

			// Values are replaced under their existing keys while a copy of the table is enumerated.
			// This changes no key set, so no entries are added or removed during the loop.
			foreach (System.Collections.DictionaryEntry element in new System.Collections.Hashtable(xmlDeviceData.hstElementList))
			{
				string elementType = "";
				// Dispatch is by the element's runtime type, and element types not listed here are
				// left untouched. A general element goes through both the basic general writer and
				// the playback writer, because both fill CfgDvElmtCmnGeneral.
				if (element.Value is CfgDvElmtCmnGeneral)
				{
					CfgDvElmtCmnGeneral xmlDeviceGeneralData = (CfgDvElmtCmnGeneral)element.Value;
					elementType = element.Key.ToString();
					WriteDS3400BasicGeneralSettingToXMLData(deviceName, ref xmlDeviceGeneralData);
					WriteDS3400BasicPlaybackSettingToXMLData(deviceName, ref xmlDeviceGeneralData);
					hstElementList[elementType] = xmlDeviceGeneralData;
				}
				else if (element.Value is CfgDvElmtCmnDisplay)
				{
					CfgDvElmtCmnDisplay xmlDeviceDisplayData = (CfgDvElmtCmnDisplay)element.Value;
					elementType = element.Key.ToString();
					WriteDS3400BasicDisplaySettingToXMLData(deviceName, ref xmlDeviceDisplayData);
					hstElementList[elementType] = xmlDeviceDisplayData;
				}
				else if (element.Value is CfgDvElmtCmnRecording)
				{
					CfgDvElmtCmnRecording xmlDeviceReordingData = (CfgDvElmtCmnRecording)element.Value;
					elementType = element.Key.ToString();
					WriteDS3400BasicRecordingSettingToXMLData(deviceName, ref xmlDeviceReordingData);
					hstElementList[elementType] = xmlDeviceReordingData;
				}
				else if (element.Value is CfgDvElmtAdmGeneral)
				{
					CfgDvElmtAdmGeneral xmlDeviceAdvancedGeneralData = (CfgDvElmtAdmGeneral)element.Value;
					elementType = element.Key.ToString();
					WriteDS3400AdvancedGeneralSettingToXMLData(deviceName, ref xmlDeviceAdvancedGeneralData);
					hstElementList[elementType] = xmlDeviceAdvancedGeneralData;
				}
				else if (element.Value is CfgDvElmtAdmDisplay)
				{
					CfgDvElmtAdmDisplay xmlDeviceAdvancedDisplayData = (CfgDvElmtAdmDisplay)element.Value;
					elementType = element.Key.ToString();
					WriteDS3400AdvancedDisplaySettingToXMLData(deviceName, ref xmlDeviceAdvancedDisplayData);
					hstElementList[elementType] = xmlDeviceAdvancedDisplayData;
				}
				else if (element.Value is CfgDvElmtAdmSecurity)
				{
					CfgDvElmtAdmSecurity xmlDeviceSecurityData = (CfgDvElmtAdmSecurity)element.Value;
					elementType = element.Key.ToString();
					WriteDS3400SecuritySettingToXMLData(deviceName, ref xmlDeviceSecurityData);
					hstElementList[elementType] = xmlDeviceSecurityData;
				}
				else if (element.Value is CfgDvElmtAdmAuthorList)
				{
					CfgDvElmtAdmAuthorList xmlDeviceAuthorList = (CfgDvElmtAdmAuthorList)element.Value;
					elementType = element.Key.ToString();
					// The author list writer also receives authorData and can update the shared
					// author table.
					WriteDS3400AuthorProfileListToXMLData(deviceName, ref xmlDeviceAuthorList, ref authorData);
					hstElementList[elementType] = xmlDeviceAuthorList;
				}
				else if (element.Value is CfgDvElmtAdmWorktypeList)
				{
					CfgDvElmtAdmWorktypeList xmlDeviceWorkType = (CfgDvElmtAdmWorktypeList)element.Value;
					elementType = element.Key.ToString();
					// The work-type writer also receives workTypeData, which is stored back into
					// the config after the loop.
					WriteDS3400WorktypeListToXMLData(deviceName, ref xmlDeviceWorkType, ref workTypeData);
					hstElementList[elementType] = xmlDeviceWorkType;
				}
				else if (element.Value is CfgDvElmtAdmFolder)
				{
					CfgDvElmtAdmFolder xmlDeviceFolder = (CfgDvElmtAdmFolder)element.Value;
					elementType = element.Key.ToString();
					// Folder and dictation elements reuse the DS3400 writers, which are not in
					// this document.
					WriteDS3400FolderPropertListToXMLData(deviceName, ref xmlDeviceFolder);
					hstElementList[elementType] = xmlDeviceFolder;
				}
				else if (element.Value is CfgDvElmtAdmDictation)
				{
					CfgDvElmtAdmDictation xmlDeviceDictation = (CfgDvElmtAdmDictation)element.Value;
					elementType = element.Key.ToString();
					WriteDS3400DictationSettingToXMLData(deviceName, ref xmlDeviceDictation);
					hstElementList[elementType] = xmlDeviceDictation;
				}
				else if (element.Value is CfgDvElmtAdmButton)
				{
					CfgDvElmtAdmButton xmlDeviceButton = (CfgDvElmtAdmButton)element.Value;
					elementType = element.Key.ToString();
					WriteDS3400FunctionButtonSettingToXMLData(deviceName, ref xmlDeviceButton);
					hstElementList[elementType] = xmlDeviceButton;
				}
			}
			xmlDeviceData.hstElementList = hstElementList;
			// The updated device object and both shared tables are stored back, so the caller's
			// DeviceConfig reflects every writer's changes.
			deviceConfig.CfgDvDevice = xmlDeviceData;
			deviceConfig.CfgWfAuthor = authorData;
			deviceConfig.CfgWfWorktype = workTypeData;
		}

		#region Private Write to XML

		/// <summary>
		/// Fills beep, sleep, USB class and card selection in the common general element, each with
		/// a lock owner. Any enum value without a branch keeps the element's previous code.
		/// </summary>
		private void WriteDS3400BasicGeneralSettingToXMLData(string targetDeviceName, ref CfgDvElmtCmnGeneral xmlDeviceData)
		{
			if (ds3400BasicGeneralInfo.beepEnableSetting == OnOffSetting.On)
			{
				xmlDeviceData.uiBeepSound = (uint)1;
			}
			else
			{
				xmlDeviceData.uiBeepSound = (uint)0;
			}
			if (ds3400BasicGeneralInfo.beepLockSetting == LockSetting.On)
			{
				xmlDeviceData.strBeepSoundUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strBeepSoundGroup = "";
				xmlDeviceData.strBeepSoundUser = "";
			}
			// Sleep codes: 30 s is 0, 1 min is 1, 2 min is 2, 10 min is 4, 30 min is 5. No case
			// writes 3, and unlisted values leave uiSleepMode unchanged.
			switch (ds3400BasicGeneralInfo.sleepModeSetting)
			{
				case SleepMode.ThirtySeconds:
					xmlDeviceData.uiSleepMode = (uint)0;
					break;
				case SleepMode.OneMinute:
					xmlDeviceData.uiSleepMode = (uint)1;
					break;
				case SleepMode.TwoMinutes:
					xmlDeviceData.uiSleepMode = (uint)2;
					break;
				case SleepMode.TenMinutes:
					xmlDeviceData.uiSleepMode = (uint)4;
					break;
				case SleepMode.ThirtyMinutes:
					xmlDeviceData.uiSleepMode = (uint)5;
					break;
			}
			if (ds3400BasicGeneralInfo.sleepModeLockSetting == LockSetting.On)
			{
				xmlDeviceData.strSleepModeUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strSleepModeGroup = "";
				xmlDeviceData.strSleepModeUser = "";
			}

			// USB class codes: Standard 0, FilePlayer 3.
			if (ds3400BasicGeneralInfo.usbModeSetting == SetModeKind.USBStandard)
			{
				xmlDeviceData.uiUSBClass = (uint)0;
			}
			else if (ds3400BasicGeneralInfo.usbModeSetting == SetModeKind.USBFilePlayer)
			{
				xmlDeviceData.uiUSBClass = (uint)3;
			}
			if (ds3400BasicGeneralInfo.usbModeLockSetting == LockSetting.On)
			{
				xmlDeviceData.strUSBClassUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strUSBClassGroup = "";
				xmlDeviceData.strUSBClassUser = "";
			}
			// Card selection codes: Microsdhc 0, Microsd 1.
			if (ds3400BasicGeneralInfo.activeMediaSetting == MediaSetting.Microsdhc)
			{
				xmlDeviceData.uiCardSerect = (uint)0;
			}
			else if (ds3400BasicGeneralInfo.activeMediaSetting == MediaSetting.Microsd)
			{
				xmlDeviceData.uiCardSerect = (uint)1;
			}
			if (ds3400BasicGeneralInfo.activeMediaLockSetting == LockSetting.On)
			{
				xmlDeviceData.strCardSelectUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strCardSelectGroup = "";
				xmlDeviceData.strCardSelectUser = "";
			}
		}

		/// <summary>
		/// Writes into the same general element as the basic general writer, adding the cue/review
		/// fields.
		/// </summary>
		private void WriteDS3400BasicPlaybackSettingToXMLData(string targetDeviceName, ref CfgDvElmtCmnGeneral xmlDeviceData)
		{
			if (ds3400BasicPlaybackInfo.cueReviewSoundSetting == OnOffSetting.On)
			{
				xmlDeviceData.uiCueReviewSound = (uint)1;
			}
			else
			{
				xmlDeviceData.uiCueReviewSound = (uint)0;
			}
			// The speed enum's numeric value is written directly as the XML code, so reordering
			// that enum changes the stored value.
			xmlDeviceData.uiCueReviewSpeed = (uint)ds3400BasicPlaybackInfo.cueReviewSpeedSetting;
			// One lock setting sets the owner of both the cue/review sound field and the speed
			// field.
			if (ds3400BasicPlaybackInfo.cueReviewSoundLockSetting == LockSetting.On)
			{
				xmlDeviceData.strCueReviewSoundUser = targetDeviceName;
				xmlDeviceData.strCueReviewSpeedUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strCueReviewSoundGroup = "";
				xmlDeviceData.strCueReviewSoundUser = "";
				xmlDeviceData.strCueReviewSpeedGroup = "";
				xmlDeviceData.strCueReviewSpeedUser = "";
			}
		}

		/// <summary>
		/// Recording format codes: DssPro 6, VcvaMode 0. Other formats leave uiRecordingFormat
		/// unchanged.
		/// </summary>
		private void WriteDS3400BasicRecordingSettingToXMLData(string targetDeviceName, ref CfgDvElmtCmnRecording xmlDeviceData)
		{
			if (ds3400BasicRecordingInfo.recordingFormatSetting == RecMode.DssPro)
			{
				xmlDeviceData.uiRecordingFormat = (uint)6;
			}
			else
				if (ds3400BasicRecordingInfo.recordingFormatSetting == RecMode.VcvaMode)
			{
				xmlDeviceData.uiRecordingFormat = (uint)0;
			}
			if (ds3400BasicRecordingInfo.recordingFormatLockSetting == LockSetting.On)
			{
				xmlDeviceData.strRecordingFormatUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strRecordingFormatGroup = "";
				xmlDeviceData.strRecordingFormatUser = "";
			}

			// Microphone sensitivity codes: Low 0, High 1.
			if (ds3400BasicRecordingInfo.microphoneSensitivitySetting == RecSensitivity.Low)
			{
				xmlDeviceData.uiMicrophoneSensitivity = (uint)0;
			}
			else if (ds3400BasicRecordingInfo.microphoneSensitivitySetting == RecSensitivity.High)
			{
				xmlDeviceData.uiMicrophoneSensitivity = (uint)1;
			}
			if (ds3400BasicRecordingInfo.microphoneSensitivityLockSetting == LockSetting.On)
			{
				xmlDeviceData.strMicrophoneSensitivityUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strMicrophoneSensitivityGroup = "";
				xmlDeviceData.strMicrophoneSensitivityUser = "";
			}

			if (ds3400BasicRecordingInfo.vcvaModeSetting == OnOffSetting.On)
			{
				xmlDeviceData.uiVCVAMode = (uint)1;
			}
			else
			{
				xmlDeviceData.uiVCVAMode = (uint)0;
			}
			if (ds3400BasicRecordingInfo.vcvaModeLockSetting == LockSetting.On)
			{
				xmlDeviceData.strVCVAModeUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strVCVAModeGroup = "";
				xmlDeviceData.strVCVAModeUser = "";
			}
		}

		/// <summary>
		/// Fills backlight, LED, contrast, date, clock and language in the common display element,
		/// each paired with its lock owner.
		/// </summary>
		private void WriteDS3400BasicDisplaySettingToXMLData(string targetDeviceName, ref CfgDvElmtCmnDisplay xmlDeviceData)
		{
			if (ds3400BasicDisplayWndInfo.basicDisplayInfo.backlightSetting == OnOffSetting.On)
			{
				xmlDeviceData.uiBacklight = (uint)1;
			}
			else
			{
				xmlDeviceData.uiBacklight = (uint)0;
			}
			if (ds3400BasicDisplayWndInfo.basicDisplayInfo.backlightLockSetting == LockSetting.On)
			{
				xmlDeviceData.strBacklightUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strBacklightGroup = "";
				xmlDeviceData.strBacklightUser = "";
			}
			if (ds3400BasicDisplayWndInfo.basicDisplayInfo.ledModeSetting == OnOffSetting.On)
			{
				xmlDeviceData.uiLEDMode = (uint)1;
			}
			else
			{
				xmlDeviceData.uiLEDMode = (uint)0;
			}
			if (ds3400BasicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting == LockSetting.On)
			{
				xmlDeviceData.strLEDModeUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strLEDModeGroup = "";
				xmlDeviceData.strLEDModeUser = "";
			}

			// Contrast is written as the numeric value of contrastSetting, with no range check
			// here.
			xmlDeviceData.uiContrast = (uint)ds3400BasicDisplayWndInfo.basicDisplayInfo.contrastSetting;
			if (ds3400BasicDisplayWndInfo.basicDisplayInfo.contrastLockSetting == LockSetting.On)
			{
				xmlDeviceData.strContrastUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strContrastGroup = "";
				xmlDeviceData.strContrastUser = "";
			}
			// Date format codes: YearMonthDay 2, MonthDayYear 1, DayMonthYear 0.
			if (ds3400BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting == DateFormat.YearMonthDay)
			{
				xmlDeviceData.uiFormat = (uint)2;
			}
			else if (ds3400BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting == DateFormat.MonthDayYear)
			{
				xmlDeviceData.uiFormat = (uint)1;
			}
			else if (ds3400BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting == DateFormat.DayMonthYear)
			{
				xmlDeviceData.uiFormat = (uint)0;
			}
			// The PC-time flag comes from the window info rather than basicDisplayInfo, and it
			// shares the date format's lock owner fields.
			if (ds3400BasicDisplayWndInfo.usePCTimeSetting)
			{
				xmlDeviceData.uiUsePCSetting = (uint)1;
			}
			else
			{
				xmlDeviceData.uiUsePCSetting = (uint)0;
			}
			if (ds3400BasicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting == LockSetting.On)
			{
				xmlDeviceData.strDateFormatUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strDateFormatGroup = "";
				xmlDeviceData.strDateFormatUser = "";
			}

			// Clock format codes: Hour12 0, Hour24 1.
			if (ds3400BasicDisplayWndInfo.basicDisplayInfo.timeFormatSetting == TimeFormat.Hour12)
			{
				xmlDeviceData.uiClockFormat = (uint)0;
			}
			else if (ds3400BasicDisplayWndInfo.basicDisplayInfo.timeFormatSetting == TimeFormat.Hour24)
			{
				xmlDeviceData.uiClockFormat = (uint)1;
			}
			if (ds3400BasicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting == LockSetting.On)
			{
				xmlDeviceData.strClockFormatUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strClockFormatGroup = "";
				xmlDeviceData.strClockFormatUser = "";
			}

			// Language codes do not follow enum order: Italian 0, English 1, German 2, French 3,
			// Spanish 4, NorthAmericanEnglish 5, Russian 6. A language without a case keeps the
			// previous uiLanguage.
			switch (ds3400BasicDisplayWndInfo.basicDisplayInfo.language)
			{
				case LanguageSetting.English:
					xmlDeviceData.uiLanguage = (uint)1;
					break;
				case LanguageSetting.German:
					xmlDeviceData.uiLanguage = (uint)2;
					break;
				case LanguageSetting.French:
					xmlDeviceData.uiLanguage = (uint)3;
					break;
				case LanguageSetting.Spanish:
					xmlDeviceData.uiLanguage = (uint)4;
					break;
				case LanguageSetting.Italian:
					xmlDeviceData.uiLanguage = (uint)0;
					break;
				case LanguageSetting.Russian:
					xmlDeviceData.uiLanguage = (uint)6;
					break;
				case LanguageSetting.NorthAmericanEnglish:
					xmlDeviceData.uiLanguage = (uint)5;
					break;
			}
			if (ds3400BasicDisplayWndInfo.basicDisplayInfo.languageLockSetting == LockSetting.On)
			{
				xmlDeviceData.strLanguageUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strLanguageGroup = "";
				xmlDeviceData.strLanguageUser = "";
			}
		}


		#endregion
	}
}
