/*
 * Serves per-model device settings to the option dialog from cache fields of the partial
 * DeviceInformationManager class, which are filled on demand. Each model getter tests its own
 * field and calls that model's InitXxxAllData if the field is null. It then hands back the result
 * of the field's Clone, or DeepClone for the DS9500 network and mail data, cast to the setting
 * type. The model-name dispatchers compare a model string against the _deviceName constants and
 * forward to the matching getter, leaving the out value null when nothing matches.
 * SetDR1200ConfigInfo is the one writer here: it stores a clone of a non-null configuration.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using DSS.DeviceOperation;
using DSS;
using DSS.GUIControlLib;

namespace DSS.GUIControlLib.OptionDialog
{
	public partial class DeviceInformationManager
	{
		#region 機器
		#region DS9100
		/// <summary>
		/// The DS9100 region here holds only the hands-free getter. It follows the check, init and
		/// clone pattern that every getter below repeats, with InitDS9100AllData as the loader.
		/// </summary>
		public void GetDS9100HandsFreeSetting(out HandsFreeWndData handsFreeInfo)
		{
			// Only this getter's own field is tested. InitDS9100AllData therefore runs again on
			// every call for as long as ds9100HansFreeWndInfo stays null, whatever state the other
			// DS9100 fields are in.
			if (ds9100HansFreeWndInfo == null)
			{
				InitDS9100AllData();
			}
			// If the init call leaves the field null, this Clone call throws
			// NullReferenceException. If Clone yields an object that is not a HandsFreeWndData,
			// the cast throws InvalidCastException.
			handsFreeInfo = (HandsFreeWndData)ds9100HansFreeWndInfo.Clone();
		}
		#endregion

		#region DS9500
		#region 基本カテゴリ
		/// <summary>
		/// This is the DS9500 basic-category general getter. The first call on an empty field
		/// triggers InitDS9500AllData, and later calls skip the init once ds9500BasicGeneralInfo is
		/// set.
		/// </summary>
		public void GetDS9500BasicGeneralSetting(out BasicGeneralSetting basicGeneralInfo)
		{
			if (ds9500BasicGeneralInfo == null)
			{
				// Example: for two calls in a row with the field null at first, the init runs
				// once, provided it assigns the field. Both calls then return the Clone result of
				// the same cached object.
				InitDS9500AllData();
			}
            basicGeneralInfo = (BasicGeneralSetting)ds9500BasicGeneralInfo.Clone();
		}

		/// <summary>
		/// This getter only reads ds9500BasicPlaybackInfo after the optional init and never assigns
		/// it. Whatever the caller does with the returned object is therefore not stored back into
		/// the field by this method.
		/// </summary>
		public void GetDS9500BasicPlaybackSetting(out BasicPlaybackSetting basicPlaybackInfo)
		{
			if (ds9500BasicPlaybackInfo == null)
			{
				InitDS9500AllData();
			}
			basicPlaybackInfo = (BasicPlaybackSetting)ds9500BasicPlaybackInfo.Clone();
		}

		/// <summary>
		/// The field tested and the field cloned are the same one, which keeps the null check
		/// meaningful. If a change points them at different fields, the init could be skipped while
		/// the cloned field is still null.
		/// </summary>
		public void GetDS9500BasicRecordingSetting(out BasicRecordingSetting basicRecordingInfo)
		{
			if (ds9500BasicRecordingInfo == null)
			{
				InitDS9500AllData();
			}
			basicRecordingInfo = (BasicRecordingSetting)ds9500BasicRecordingInfo.Clone();
		}

		/// <summary>
		/// This returns the DS9500 display window data through the same pattern. The init is the
		/// whole-model InitDS9500AllData, not a display-only loader.
		/// </summary>
		public void GetDS9500BasicDisplayWndData(out BasicDisplayWndData basicDisplayWndInfo)
		{
			if (ds9500BasicDisplayWndInfo == null)
			{
				InitDS9500AllData();
			}
			basicDisplayWndInfo = (BasicDisplayWndData)ds9500BasicDisplayWndInfo.Clone();
		}
		#endregion

		#region 拡張カテゴリ
		/// <summary>
		/// This starts the advanced category. Every getter below still triggers the full
		/// InitDS9500AllData rather than a per-category loader, so the first advanced request can
		/// pay for loading the whole model.
		/// </summary>
		public void GetDS9500AdvancedGeneralSetting(out AdvancedGeneralSetting advancedGeneralInfo)
		{
			if (ds9500AdvancedGeneralInfo == null)
			{
				InitDS9500AllData();
			}
			advancedGeneralInfo = (AdvancedGeneralSetting)ds9500AdvancedGeneralInfo.Clone();
		}

		/// <summary>
		/// This returns the advanced display settings. It uses the shallow-named Clone, like the
		/// basic getters.
		/// </summary>
		public void GetDS9500AdvancedDisplaySetting(out AdvancedDisplaySetting advancedDisplayInfo)
		{
			if (ds9500AdvancedDisplayInfo == null)
			{
				InitDS9500AllData();
			}
			advancedDisplayInfo = (AdvancedDisplaySetting)ds9500AdvancedDisplayInfo.Clone();
		}

		/// <summary>
		/// This returns the security settings through Clone, gated on ds9500SecurityInfo alone.
		/// </summary>
		public void GetDS9500SecuritySetting(out SecuritySetting securityInfo)
		{
			if (ds9500SecurityInfo == null)
			{
				InitDS9500AllData();
			}
			securityInfo = (SecuritySetting)ds9500SecurityInfo.Clone();
		}

		/// <summary>
		/// GetAuthorProfileList also reaches this getter when given _deviceNameDS9500, so both
		/// routes return a Clone of the same ds9500AuthorProfileInfo.
		/// </summary>
		public void GetDS9500AuthorProfileList(out AuthorProfileList authorProfileInfo)
		{
			if (ds9500AuthorProfileInfo == null)
			{
				InitDS9500AllData();
			}
			authorProfileInfo = (AuthorProfileList)ds9500AuthorProfileInfo.Clone();
		}

		/// <summary>
		/// GetWorktypeList dispatches here for the DS9500 name. The cache field is spelled
		/// ds9500WorkytpeWndInfo, and both the null test and the clone use that spelling.
		/// </summary>
		public void GetDS9500WorktypeList(out DeviceInformationManager.WorktypeListWndData worktypeWndInfo)
		{
			if (ds9500WorkytpeWndInfo == null)
			{
				InitDS9500AllData();
			}
			worktypeWndInfo = (WorktypeListWndData)ds9500WorkytpeWndInfo.Clone();
		}

		/// <summary>
		/// GetFolderPropertList forwards the DS9500 name here. The result type carries worktype IDs
		/// alongside the folder properties.
		/// </summary>
		public void GetDS9500FolderPropertList(out DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropInfo)
		{
			if (ds9500FolderInfo == null)
			{
				InitDS9500AllData();
			}
			folderPropInfo = (FolderPropertyListWithWorktypeID)ds9500FolderInfo.Clone();
		}

		/// <summary>
		/// This returns the dictation settings. The shape is the same as its neighbours: the null
		/// test on its own field, the whole-model init, then Clone and cast.
		/// </summary>
		public void GetDS9500DictationSetting(out DictationSetting dictationInfo)
		{
			if (ds9500DictationInfo == null)
			{
				InitDS9500AllData();
			}
            dictationInfo = (DictationSetting)ds9500DictationInfo.Clone();
		}

		/// <summary>
		/// This returns the function button settings for DS9500 through Clone.
		/// </summary>
		public void GetDS9500FunctionButtonSetting(out FunctionButtonSetting functionButtonInfo)
		{
			if (ds9500FunctionButtonInfo == null)
			{
				InitDS9500AllData();
			}
			functionButtonInfo = (FunctionButtonSetting)ds9500FunctionButtonInfo.Clone();
		}

		/// <summary>
		/// This is the DS9500 counterpart of the DS9100 hands-free getter, reading the
		/// ds9500HansFreeWndInfo field.
		/// </summary>
		public void GetDS9500HandsFreeSetting(out HandsFreeWndData handsFreeInfo)
		{
			if (ds9500HansFreeWndInfo == null)
			{
				InitDS9500AllData();
			}
			handsFreeInfo = (HandsFreeWndData)ds9500HansFreeWndInfo.Clone();
		}

		/// <summary>
		/// This returns the wireless download data. Unlike the three getters after it, it still
		/// goes through Clone rather than DeepClone.
		/// </summary>
		public void GetDS9500AdvancedWirelessDownloadSetting(out AdvancedWirelessDownload advancedWirelessDownload)
		{
			if (ds9500AdvancedWirelessDownloadWndInfo == null)
			{
				InitDS9500AllData();
			}
			advancedWirelessDownload = (AdvancedWirelessDownload)ds9500AdvancedWirelessDownloadWndInfo.Clone();
		}

		/// <summary>
		/// The network list is returned through DeepClone instead of Clone. A change that swaps it
		/// back to Clone changes which of the two methods on AdvancedNetworkList produces the
		/// returned object.
		/// </summary>
		public void GetDS9500AdvancedNetworkList(out AdvancedNetworkList advancedNetworkList)
		{
			if (ds9500AdvancedNetworkListInfo == null)
			{
				InitDS9500AllData();
			}
            advancedNetworkList = (AdvancedNetworkList)ds9500AdvancedNetworkListInfo.DeepClone();
		}

		/// <summary>
		/// The advanced mail data likewise goes through DeepClone, cast to AdvancedMail.
		/// </summary>
		public void GetDS9500AdvancedMailSetting(out AdvancedMail advancedMail)
		{
			if (ds9500AdvancedMailWndInfo == null)
			{
				InitDS9500AllData();
			}
            advancedMail = (AdvancedMail)ds9500AdvancedMailWndInfo.DeepClone();
		}

		/// <summary>
		/// This returns the basic e-mail data, even though the out parameter is named advancedMail.
		/// It reads ds9500BasicMailWndInfo, runs DeepClone and casts the result to BasicEmail.
		/// </summary>
		public void GetDS9500BasicMailSetting(out BasicEmail advancedMail)
		{
			if (ds9500BasicMailWndInfo == null)
			{
				InitDS9500AllData();
			}
            advancedMail = (BasicEmail)ds9500BasicMailWndInfo.DeepClone();
		}

		#endregion
		#endregion

		#region DS3500
		#region 基本カテゴリ
		/// <summary>
		/// DS3500 mirrors the DS9500 getter set without the wireless, network and mail getters.
		/// Every call here is gated on a ds3500 field and loads through InitDS3500AllData.
		/// </summary>
		public void GetDS3500BasicGeneralSetting(out BasicGeneralSetting basicGeneralInfo)
		{
			if (ds3500BasicGeneralInfo == null)
			{
				InitDS3500AllData();
			}
			// The same failure rules apply here: a field still null after the init throws on
			// Clone, and a wrongly typed clone throws on the cast.
			basicGeneralInfo = (BasicGeneralSetting)ds3500BasicGeneralInfo.Clone();
		}

		public void GetDS3500BasicPlaybackSetting(out BasicPlaybackSetting basicPlaybackInfo)
		{
			if (ds3500BasicPlaybackInfo == null)
			{
				InitDS3500AllData();
			}
			basicPlaybackInfo = (BasicPlaybackSetting)ds3500BasicPlaybackInfo.Clone();
		}

		public void GetDS3500BasicRecordingSetting(out BasicRecordingSetting basicRecordingInfo)
		{
			if (ds3500BasicRecordingInfo == null)
			{
				InitDS3500AllData();
			}
			basicRecordingInfo = (BasicRecordingSetting)ds3500BasicRecordingInfo.Clone();
		}

		public void GetDS3500BasicDisplayWndData(out BasicDisplayWndData basicDisplayWndInfo)
		{
			if (ds3500BasicDisplayWndInfo == null)
			{
				InitDS3500AllData();
			}
			basicDisplayWndInfo = (BasicDisplayWndData)ds3500BasicDisplayWndInfo.Clone();
		}
		#endregion

		#region 拡張カテゴリ
		public void GetDS3500AdvancedGeneralSetting(out AdvancedGeneralSetting advancedGeneralInfo)
		{
			if (ds3500AdvancedGeneralInfo == null)
			{
				InitDS3500AllData();
			}
			advancedGeneralInfo = (AdvancedGeneralSetting)ds3500AdvancedGeneralInfo.Clone();
		}

		public void GetDS3500AdvancedDisplaySetting(out AdvancedDisplaySetting advancedDisplayInfo)
		{
			if (ds3500AdvancedDisplayInfo == null)
			{
				InitDS3500AllData();
			}
			advancedDisplayInfo = (AdvancedDisplaySetting)ds3500AdvancedDisplayInfo.Clone();
		}

		public void GetDS3500SecuritySetting(out SecuritySetting securityInfo)
		{
			if (ds3500SecurityInfo == null)
			{
				InitDS3500AllData();
			}
			securityInfo = (SecuritySetting)ds3500SecurityInfo.Clone();
		}

		/// <summary>
		/// GetAuthorProfileList forwards _deviceNameDS3500 here.
		/// </summary>
		public void GetDS3500AuthorProfileList(out AuthorProfileList authorProfileInfo)
		{
			if (ds3500AuthorProfileInfo == null)
			{
				InitDS3500AllData();
			}
			authorProfileInfo = (AuthorProfileList)ds3500AuthorProfileInfo.Clone();
		}

		/// <summary>
		/// GetWorktypeList forwards the DS3500 name here. The field keeps the Workytpe spelling.
		/// </summary>
		public void GetDS3500WorktypeList(out DeviceInformationManager.WorktypeListWndData worktypeWndInfo)
		{
			if (ds3500WorkytpeWndInfo == null)
			{
				InitDS3500AllData();
			}
			worktypeWndInfo = (WorktypeListWndData)ds3500WorkytpeWndInfo.Clone();
		}

		/// <summary>
		/// GetFolderPropertList forwards the DS3500 name here.
		/// </summary>
		public void GetDS3500FolderPropertList(out DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropInfo)
		{
			if (ds3500FolderInfo == null)
			{
				InitDS3500AllData();
			}
			folderPropInfo = (FolderPropertyListWithWorktypeID)ds3500FolderInfo.Clone();
		}

		public void GetDS3500DictationSetting(out DictationSetting dictationInfo)
		{
			if (ds3500DictationInfo == null)
			{
				InitDS3500AllData();
			}
			dictationInfo = (DictationSetting)ds3500DictationInfo.Clone();
		}

		public void GetDS3500FunctionButtonSetting(out FunctionButtonSetting functionButtonInfo)
		{
			if (ds3500FunctionButtonInfo == null)
			{
				InitDS3500AllData();
			}
			functionButtonInfo = (FunctionButtonSetting)ds3500FunctionButtonInfo.Clone();
		}

		/// <summary>
		/// DS3500 keeps a hands-free getter, unlike DS3400 below.
		/// </summary>
		public void GetDS3500HandsFreeSetting(out HandsFreeWndData handsFreeInfo)
		{
			if (ds3500HansFreeWndInfo == null)
			{
				InitDS3500AllData();
			}
			handsFreeInfo = (HandsFreeWndData)ds3500HansFreeWndInfo.Clone();
		}

		#endregion
		#endregion

		#region DS3400
		#region 基本カテゴリ
		/// <summary>
		/// The DS3400 getter set ends at function buttons and has no hands-free getter. Each call
		/// is gated on its own ds3400 field and loads through InitDS3400AllData.
		/// </summary>
		public void GetDS3400BasicGeneralSetting(out BasicGeneralSetting basicGeneralInfo)
		{
			if (ds3400BasicGeneralInfo == null)
			{
				InitDS3400AllData();
			}
			basicGeneralInfo = (BasicGeneralSetting)ds3400BasicGeneralInfo.Clone();
		}

		public void GetDS3400BasicPlaybackSetting(out BasicPlaybackSetting basicPlaybackInfo)
		{
			if (ds3400BasicPlaybackInfo == null)
			{
				InitDS3400AllData();
			}
			basicPlaybackInfo = (BasicPlaybackSetting)ds3400BasicPlaybackInfo.Clone();
		}

		public void GetDS3400BasicRecordingSetting(out BasicRecordingSetting basicRecordingInfo)
		{
			if (ds3400BasicRecordingInfo == null)
			{
				InitDS3400AllData();
			}
			basicRecordingInfo = (BasicRecordingSetting)ds3400BasicRecordingInfo.Clone();
		}

		public void GetDS3400BasicDisplayWndData(out BasicDisplayWndData basicDisplayWndInfo)
		{
			if (ds3400BasicDisplayWndInfo == null)
			{
				InitDS3400AllData();
			}
			basicDisplayWndInfo = (BasicDisplayWndData)ds3400BasicDisplayWndInfo.Clone();
		}
		#endregion

		#region 拡張カテゴリ
		public void GetDS3400AdvancedGeneralSetting(out AdvancedGeneralSetting advancedGeneralInfo)
		{
			if (ds3400AdvancedGeneralInfo == null)
			{
				InitDS3400AllData();
			}
			advancedGeneralInfo = (AdvancedGeneralSetting)ds3400AdvancedGeneralInfo.Clone();
		}

		public void GetDS3400AdvancedDisplaySetting(out AdvancedDisplaySetting advancedDisplayInfo)
		{
			if (ds3400AdvancedDisplayInfo == null)
			{
				InitDS3400AllData();
			}
			advancedDisplayInfo = (AdvancedDisplaySetting)ds3400AdvancedDisplayInfo.Clone();
		}

		public void GetDS3400SecuritySetting(out SecuritySetting securityInfo)
		{
			if (ds3400SecurityInfo == null)
			{
				InitDS3400AllData();
			}
			securityInfo = (SecuritySetting)ds3400SecurityInfo.Clone();
		}

		/// <summary>
		/// This is the DS3400 target of GetAuthorProfileList.
		/// </summary>
		public void GetDS3400AuthorProfileList(out AuthorProfileList authorProfileInfo)
		{
			if (ds3400AuthorProfileInfo == null)
			{
				InitDS3400AllData();
			}
			authorProfileInfo = (AuthorProfileList)ds3400AuthorProfileInfo.Clone();
		}

		/// <summary>
		/// This is the DS3400 target of GetWorktypeList.
		/// </summary>
		public void GetDS3400WorktypeList(out DeviceInformationManager.WorktypeListWndData worktypeWndInfo)
		{
			if (ds3400WorkytpeWndInfo == null)
			{
				InitDS3400AllData();
			}
			worktypeWndInfo = (WorktypeListWndData)ds3400WorkytpeWndInfo.Clone();
		}

		/// <summary>
		/// This is the DS3400 target of GetFolderPropertList.
		/// </summary>
		public void GetDS3400FolderPropertList(out DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropInfo)
		{
			if (ds3400FolderInfo == null)
			{
				InitDS3400AllData();
			}
			folderPropInfo = (FolderPropertyListWithWorktypeID)ds3400FolderInfo.Clone();
		}

		public void GetDS3400DictationSetting(out DictationSetting dictationInfo)
		{
			if (ds3400DictationInfo == null)
			{
				InitDS3400AllData();
			}
            dictationInfo = (DictationSetting)ds3400DictationInfo.Clone();
		}

		public void GetDS3400FunctionButtonSetting(out FunctionButtonSetting functionButtonInfo)
		{
			if (ds3400FunctionButtonInfo == null)
			{
				InitDS3400AllData();
			}
			functionButtonInfo = (FunctionButtonSetting)ds3400FunctionButtonInfo.Clone();
		}
		#endregion
		#endregion

		#region DS2xxx
		/// <summary>
		/// デバイス情報(2400)取得
		/// </summary>
		/// <param name="basicInfo">基本情報</param>
		public void GetDS2400DeviceBasicData(out DeviceBasicData basicInfo)
		{
			// The DS2400 group adds a DeviceBasicData getter, which GetDeviceBasicData reaches by
			// model name. As elsewhere, only ds2400BasicInfo decides whether InitDS2400AllData
			// runs.
			if (ds2400BasicInfo == null)
			{
				InitDS2400AllData();
			}
			basicInfo = (DeviceBasicData)ds2400BasicInfo.Clone();
		}

		#region 基本カテゴリ
		/// <summary>
		/// General Setting(2400)取得
		/// </summary>
		/// <param name="basicGeneralInfo">基本カテゴリ＞全般情報</param>
		public void GetDS2400BasicGeneralSetting(out BasicGeneralSetting basicGeneralInfo)
		{
			// This field is separate from ds2400BasicInfo, so a filled basic-info field does not
			// stop the init from running again here while this field is null.
			if (ds2400BasicGeneralInfo == null)
			{
				InitDS2400AllData();
			}
            basicGeneralInfo = (BasicGeneralSetting)ds2400BasicGeneralInfo.Clone();
		}

		/// <summary>
		/// Display Setting(2400)取得
		/// </summary>
		/// <param name="basicDisplayWndInfo">基本カテゴリ＞表示情報</param>
		public void GetDS2400BasicDisplayWndData(out BasicDisplayWndData basicDisplayWndInfo)
		{
			if (ds2400BasicDisplayWndInfo == null)
			{
				InitDS2400AllData();
			}
			basicDisplayWndInfo = (BasicDisplayWndData)ds2400BasicDisplayWndInfo.Clone();
		}

		/// <summary>
		/// Voice Record Setting(2400)取得
		/// </summary>
		/// <param name="voiceRecordInfo">基本カテゴリ＞音声録音設定</param>
		public void GetDS2400BasicRecordingSetting(out BasicRecordingSetting voiceRecordInfo)
		{
			// The recording field is named ds2400BasicRecordingSetting, unlike the
			// ...RecordingInfo fields of the four-digit 9500, 3500, 3400 and 5000 groups. A rename
			// must keep the tested and the cloned field in step.
			if (ds2400BasicRecordingSetting == null)
			{
				InitDS2400AllData();
			}
            voiceRecordInfo = (BasicRecordingSetting)ds2400BasicRecordingSetting.Clone();
		}

		#endregion
		#endregion

		#region DS2500
		/// <summary>
		/// デバイス情報(2500)取得
		/// </summary>
		/// <param name="basicInfo">基本情報</param>
		public void GetDS2500DeviceBasicData(out DeviceBasicData basicInfo)
		{
			// This is the DS2500 device basic data, loaded through InitDS2500AllData when
			// ds2500BasicInfo is null.
			if (ds2500BasicInfo == null)
			{
				InitDS2500AllData();
			}
			basicInfo = (DeviceBasicData)ds2500BasicInfo.Clone();
		}

		#region 基本カテゴリ
		/// <summary>
		/// General Setting(2500)取得
		/// </summary>
		/// <param name="basicGeneralInfo">基本カテゴリ＞全般情報</param>
		public void GetDS2500BasicGeneralSetting(out BasicGeneralSetting basicGeneralInfo)
		{
			// This is the DS2500 general settings, gated on ds2500BasicGeneralInfo only.
			if (ds2500BasicGeneralInfo == null)
			{
				InitDS2500AllData();
			}
            basicGeneralInfo = (BasicGeneralSetting)ds2500BasicGeneralInfo.Clone();
		}

		/// <summary>
		/// Display Setting(2500)取得
		/// </summary>
		/// <param name="basicDisplayWndInfo">基本カテゴリ＞表示情報</param>
		public void GetDS2500BasicDisplayWndData(out BasicDisplayWndData basicDisplayWndInfo)
		{
			if (ds2500BasicDisplayWndInfo == null)
			{
				InitDS2500AllData();
			}
			basicDisplayWndInfo = (BasicDisplayWndData)ds2500BasicDisplayWndInfo.Clone();
		}

		/// <summary>
		/// Voice Record Setting(2500)取得
		/// </summary>
		/// <param name="voiceRecordInfo">基本カテゴリ＞音声録音設定</param>
		public void GetDS2500BasicRecordingSetting(out BasicRecordingSetting voiceRecordInfo)
		{
			// It uses the ...RecordingSetting field naming, matching the other DS2xxx groups.
			if (ds2500BasicRecordingSetting == null)
			{
				InitDS2500AllData();
			}
            voiceRecordInfo = (BasicRecordingSetting)ds2500BasicRecordingSetting.Clone();
		}

		#endregion
		#endregion

		#region DS2800
		/// <summary>
		/// デバイス情報(2800)取得
		/// </summary>
		/// <param name="basicInfo">基本情報</param>
		public void GetDS2800DeviceBasicData(out DeviceBasicData basicInfo)
		{
			// This is the DS2800 device basic data. GetDeviceBasicData checks DS2800 last, after
			// DS2400 through DS2700.
			if (ds2800BasicInfo == null)
			{
				InitDS2800AllData();
			}
			basicInfo = (DeviceBasicData)ds2800BasicInfo.Clone();
		}

		#region 基本カテゴリ
		/// <summary>
		/// General Setting(2800)取得
		/// </summary>
		/// <param name="basicGeneralInfo">基本カテゴリ＞全般情報</param>
		public void GetDS2800BasicGeneralSetting(out BasicGeneralSetting basicGeneralInfo)
		{
			if (ds2800BasicGeneralInfo == null)
			{
				InitDS2800AllData();
			}
			basicGeneralInfo = (BasicGeneralSetting)ds2800BasicGeneralInfo.Clone();
		}

		/// <summary>
		/// Display Setting(2800)取得
		/// </summary>
		/// <param name="basicDisplayWndInfo">基本カテゴリ＞表示情報</param>
		public void GetDS2800BasicDisplayWndData(out BasicDisplayWndData basicDisplayWndInfo)
		{
			if (ds2800BasicDisplayWndInfo == null)
			{
				InitDS2800AllData();
			}
			basicDisplayWndInfo = (BasicDisplayWndData)ds2800BasicDisplayWndInfo.Clone();
		}

		/// <summary>
		/// Voice Record Setting(2800)取得
		/// </summary>
		/// <param name="voiceRecordInfo">基本カテゴリ＞音声録音設定</param>
		public void GetDS2800BasicRecordingSetting(out BasicRecordingSetting voiceRecordInfo)
		{
			// This is the DS2800 recording settings, returned through Clone and cast to
			// BasicRecordingSetting.
			if (ds2800BasicRecordingSetting == null)
			{
				InitDS2800AllData();
			}
			voiceRecordInfo = (BasicRecordingSetting)ds2800BasicRecordingSetting.Clone();
		}

		#endregion
		#endregion

		#region DS2600
		/// <summary>
		/// デバイス情報(2600)取得
		/// </summary>
		/// <param name="basicInfo">基本情報</param>
		public void GetDS2600DeviceBasicData(out DeviceBasicData basicInfo)
		{
			// This is the DS2600 device basic data, loaded through InitDS2600AllData when needed.
			if (ds2600BasicInfo == null)
			{
				InitDS2600AllData();
			}
			basicInfo = (DeviceBasicData)ds2600BasicInfo.Clone();
		}

		#region 基本カテゴリ
		/// <summary>
		/// General Setting(2600)取得
		/// </summary>
		/// <param name="basicGeneralInfo">基本カテゴリ＞全般情報</param>
		public void GetDS2600BasicGeneralSetting(out BasicGeneralSetting basicGeneralInfo)
		{
			if (ds2600BasicGeneralInfo == null)
			{
				InitDS2600AllData();
			}
            basicGeneralInfo = (BasicGeneralSetting)ds2600BasicGeneralInfo.Clone();
		}

		/// <summary>
		/// Display Setting(2600)取得
		/// </summary>
		/// <param name="basicDisplayWndInfo">基本カテゴリ＞表示情報</param>
		public void GetDS2600BasicDisplayWndData(out BasicDisplayWndData basicDisplayWndInfo)
		{
			if (ds2600BasicDisplayWndInfo == null)
			{
				InitDS2600AllData();
			}
			basicDisplayWndInfo = (BasicDisplayWndData)ds2600BasicDisplayWndInfo.Clone();
		}

		/// <summary>
		/// Voice Record Setting(2600)取得
		/// </summary>
		/// <param name="voiceRecordInfo">基本カテゴリ＞音声録音設定</param>
		public void GetDS2600BasicRecordingSetting(out BasicRecordingSetting voiceRecordInfo)
		{
			// This is the DS2600 recording settings, with the same null-gated init and clone.
			if (ds2600BasicRecordingSetting == null)
			{
				InitDS2600AllData();
			}
            voiceRecordInfo = (BasicRecordingSetting)ds2600BasicRecordingSetting.Clone();
		}

		#endregion
		#endregion

		#region DS2700
		/// <summary>
		/// デバイス情報(2700)取得
		/// </summary>
		/// <param name="basicInfo">基本情報</param>
		public void GetDS2700DeviceBasicData(out DeviceBasicData basicInfo)
		{
			// This is the DS2700 device basic data, loaded through InitDS2700AllData when
			// ds2700BasicInfo is null.
			if (ds2700BasicInfo == null)
			{
				InitDS2700AllData();
			}
			basicInfo = (DeviceBasicData)ds2700BasicInfo.Clone();
		}

		#region 基本カテゴリ
		/// <summary>
		/// General Setting(2700)取得
		/// </summary>
		/// <param name="basicGeneralInfo">基本カテゴリ＞全般情報</param>
		public void GetDS2700BasicGeneralSetting(out BasicGeneralSetting basicGeneralInfo)
		{
			if (ds2700BasicGeneralInfo == null)
			{
				InitDS2700AllData();
			}
            basicGeneralInfo = (BasicGeneralSetting)ds2700BasicGeneralInfo.Clone();
		}

		/// <summary>
		/// Display Setting(2700)取得
		/// </summary>
		/// <param name="basicDisplayWndInfo">基本カテゴリ＞表示情報</param>
		public void GetDS2700BasicDisplayWndData(out BasicDisplayWndData basicDisplayWndInfo)
		{
			if (ds2700BasicDisplayWndInfo == null)
			{
				InitDS2700AllData();
			}
			basicDisplayWndInfo = (BasicDisplayWndData)ds2700BasicDisplayWndInfo.Clone();
		}

		/// <summary>
		/// Voice Record Setting(2700)取得
		/// </summary>
		/// <param name="voiceRecordInfo">基本カテゴリ＞音声録音設定</param>
		public void GetDS2700BasicRecordingSetting(out BasicRecordingSetting voiceRecordInfo)
		{
			// This is the DS2700 recording settings and closes the DS2xxx groups, which expose
			// only basic data, general, display and recording.
			if (ds2700BasicRecordingSetting == null)
			{
				InitDS2700AllData();
			}
            voiceRecordInfo = (BasicRecordingSetting)ds2700BasicRecordingSetting.Clone();
		}
		#endregion
		#endregion

		#region DS5000
		#region 基本カテゴリ
		/// <summary>
		/// DS5000 mirrors the DS3500 getter set, including hands-free. Each call is gated on a
		/// ds5000 field and loads through InitDS5000AllData.
		/// </summary>
		public void GetDS5000BasicGeneralSetting(out BasicGeneralSetting basicGeneralInfo)
		{
			if (ds5000BasicGeneralInfo == null)
			{
				InitDS5000AllData();
			}
			basicGeneralInfo = (BasicGeneralSetting)ds5000BasicGeneralInfo.Clone();
		}

		public void GetDS5000BasicPlaybackSetting(out BasicPlaybackSetting basicPlaybackInfo)
		{
			if (ds5000BasicPlaybackInfo == null)
			{
				InitDS5000AllData();
			}
			basicPlaybackInfo = (BasicPlaybackSetting)ds5000BasicPlaybackInfo.Clone();
		}

		public void GetDS5000BasicRecordingSetting(out BasicRecordingSetting basicRecordingInfo)
		{
			if (ds5000BasicRecordingInfo == null)
			{
				InitDS5000AllData();
			}
			basicRecordingInfo = (BasicRecordingSetting)ds5000BasicRecordingInfo.Clone();
		}

		public void GetDS5000BasicDisplayWndData(out BasicDisplayWndData basicDisplayWndInfo)
		{
			if (ds5000BasicDisplayWndInfo == null)
			{
				InitDS5000AllData();
			}
			basicDisplayWndInfo = (BasicDisplayWndData)ds5000BasicDisplayWndInfo.Clone();
		}
		#endregion

		#region 拡張カテゴリ
		public void GetDS5000AdvancedGeneralSetting(out AdvancedGeneralSetting advancedGeneralInfo)
		{
			if (ds5000AdvancedGeneralInfo == null)
			{
				InitDS5000AllData();
			}
			advancedGeneralInfo = (AdvancedGeneralSetting)ds5000AdvancedGeneralInfo.Clone();
		}

		public void GetDS5000AdvancedDisplaySetting(out AdvancedDisplaySetting advancedDisplayInfo)
		{
			if (ds5000AdvancedDisplayInfo == null)
			{
				InitDS5000AllData();
			}
			advancedDisplayInfo = (AdvancedDisplaySetting)ds5000AdvancedDisplayInfo.Clone();
		}

		public void GetDS5000SecuritySetting(out SecuritySetting securityInfo)
		{
			if (ds5000SecurityInfo == null)
			{
				InitDS5000AllData();
			}
			securityInfo = (SecuritySetting)ds5000SecurityInfo.Clone();
		}

		/// <summary>
		/// This is the DS5000 target of GetAuthorProfileList, which tests the DS5000 name after
		/// DS5500.
		/// </summary>
		public void GetDS5000AuthorProfileList(out AuthorProfileList authorProfileInfo)
		{
			if (ds5000AuthorProfileInfo == null)
			{
				InitDS5000AllData();
			}
			authorProfileInfo = (AuthorProfileList)ds5000AuthorProfileInfo.Clone();
		}

		/// <summary>
		/// This is the DS5000 target of GetWorktypeList.
		/// </summary>
		public void GetDS5000WorktypeList(out DeviceInformationManager.WorktypeListWndData worktypeWndInfo)
		{
			if (ds5000WorkytpeWndInfo == null)
			{
				InitDS5000AllData();
			}
			worktypeWndInfo = (WorktypeListWndData)ds5000WorkytpeWndInfo.Clone();
		}

		/// <summary>
		/// This is the DS5000 target of GetFolderPropertList.
		/// </summary>
		public void GetDS5000FolderPropertList(out DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropInfo)
		{
			if (ds5000FolderInfo == null)
			{
				InitDS5000AllData();
			}
			folderPropInfo = (FolderPropertyListWithWorktypeID)ds5000FolderInfo.Clone();
		}

		public void GetDS5000DictationSetting(out DictationSetting dictationInfo)
		{
			if (ds5000DictationInfo == null)
			{
				InitDS5000AllData();
			}
			dictationInfo = (DictationSetting)ds5000DictationInfo.Clone();
		}

		public void GetDS5000FunctionButtonSetting(out FunctionButtonSetting functionButtonInfo)
		{
			if (ds5000FunctionButtonInfo == null)
			{
				InitDS5000AllData();
			}
			functionButtonInfo = (FunctionButtonSetting)ds5000FunctionButtonInfo.Clone();
		}

		/// <summary>
		/// This returns the DS5000 hands-free data through Clone, gated on ds5000HansFreeWndInfo.
		/// </summary>
		public void GetDS5000HandsFreeSetting(out HandsFreeWndData handsFreeInfo)
		{
			if (ds5000HansFreeWndInfo == null)
			{
				InitDS5000AllData();
			}
			handsFreeInfo = (HandsFreeWndData)ds5000HansFreeWndInfo.Clone();
		}
		#endregion
		#endregion
		#endregion

		#region 機種別取得
		/// <summary>
		/// デバイス情報取得
		/// </summary>
		/// <param name="deviceName">機種名</param>
		/// <param name="basicInfo">基本情報</param>
		public void GetDeviceBasicData(string deviceName, out DeviceBasicData basicInfo)
		{
			// The out parameter must be assigned on every path, so it starts null. A name outside
			// the five DS2xxx models, or a null name that equals none of the constants, returns
			// null, and the caller must check for it.
			basicInfo = null;
			// String == is an ordinal, case-sensitive value comparison. A name that differs from
			// the constant only in letter case does not match.
			if (deviceName == _deviceNameDS2400)
			{
				GetDS2400DeviceBasicData(out basicInfo);
			}
			else if (deviceName == _deviceNameDS2500)
			{
				GetDS2500DeviceBasicData(out basicInfo);
			}
			else if (deviceName == _deviceNameDS2600)
			{
				GetDS2600DeviceBasicData(out basicInfo);
			}
			else if (deviceName == _deviceNameDS2700)
			{
				GetDS2700DeviceBasicData(out basicInfo);
			}
			else if (deviceName == _deviceNameDS2800)
			{
				// Only the five DS2xxx models dispatch here. For example, passing
				// _deviceNameDS9500 falls through every branch and leaves basicInfo null.
				GetDS2800DeviceBasicData(out basicInfo);
			}
		}

		/// <summary>
		/// Author Profile List取得
		/// </summary>
		/// <param name="model">機種名</param>
		/// <param name="authorProfileInfo">Author Profile List</param>
		public void GetAuthorProfileList(string model, out AuthorProfileList authorProfileInfo)
		{
			// This starts null for the same reason: any model not listed below, such as a DS2xxx
			// name, comes back as null.
			authorProfileInfo = null;
			// Branches are tested in order and the first equal constant wins, so if two constants
			// ever held the same text, the earlier model's getter would answer.
			if (model == _deviceNameDS7000)
			{
				// The DS7000, DS9000 and DS5500 branches call getters of the same shape, named per
				// model.
				GetDS7000AuthorProfileList(out authorProfileInfo);
			}
			else if (model == _deviceNameDS9000)
			{
				GetDS9000AuthorProfileList(out authorProfileInfo);
			}
			else if (model == _deviceNameDS9100)
			{
				GetDS9100AuthorProfileList(out authorProfileInfo);
			}
			else if (model == _deviceNameDS9500)
			{
				GetDS9500AuthorProfileList(out authorProfileInfo);
			}
			else if (model == _deviceNameDS5500)
			{
				GetDS5500AuthorProfileList(out authorProfileInfo);
			}
			else if (model == _deviceNameDS5000)
			{
				GetDS5000AuthorProfileList(out authorProfileInfo);
			}
			else if (model == _deviceNameDS3500)
			{
				GetDS3500AuthorProfileList(out authorProfileInfo);
			}
			else if (model == _deviceNameDS3400)
			{
				// Eight model names are handled. Any other string, including null when no constant
				// is null, leaves authorProfileInfo null.
				GetDS3400AuthorProfileList(out authorProfileInfo);
			}
		}

		/// <summary>
		/// Worktype List取得
		/// </summary>
		/// <param name="model">機種名</param>
		/// <param name="worktypeWndInfo">Worktype List</param>
		public void GetWorktypeList(string model, out DeviceInformationManager.WorktypeListWndData worktypeWndInfo)
		{
			// The default is null, so a model absent from the eight branches returns no worktype
			// list.
			worktypeWndInfo = null;
			if (model == _deviceNameDS7000)
			{
				GetDS7000WorktypeList(out worktypeWndInfo);
			}
			else if (model == _deviceNameDS9000)
			{
				GetDS9000WorktypeList(out worktypeWndInfo);
			}
			else if (model == _deviceNameDS9100)
			{
				GetDS9100WorktypeList(out worktypeWndInfo);
			}
			else if (model == _deviceNameDS9500)
			{
				GetDS9500WorktypeList(out worktypeWndInfo);
			}
			else if (model == _deviceNameDS5500)
			{
				GetDS5500WorktypeList(out worktypeWndInfo);
			}
			else if (model == _deviceNameDS5000)
			{
				GetDS5000WorktypeList(out worktypeWndInfo);
			}
			else if (model == _deviceNameDS3500)
			{
				GetDS3500WorktypeList(out worktypeWndInfo);
			}
			else if (model == _deviceNameDS3400)
			{
				// The branch order matches GetAuthorProfileList, so the same eight names reach a
				// worktype getter and the rest get null.
				GetDS3400WorktypeList(out worktypeWndInfo);
			}
		}

		/// <summary>
		/// Folder Property List取得
		/// </summary>
		/// <param name="model">機種名</param>
		/// <param name="folderPropInfo">Folder Property List</param>
		public void GetFolderPropertList(string model, out DeviceInformationManager.FolderPropertyListWithWorktypeID folderPropInfo)
		{
			// The default is null. For example, GetFolderPropertList with a DS2xxx name returns
			// null because none of its branches covers those models.
			folderPropInfo = null;
			if (model == _deviceNameDS7000)
			{
				GetDS7000FolderPropertList(out folderPropInfo);
			}
			else if (model == _deviceNameDS9000)
			{
				GetDS9000FolderPropertList(out folderPropInfo);
			}
			else if (model == _deviceNameDS9100)
			{
				GetDS9100FolderPropertList(out folderPropInfo);
			}
			else if (model == _deviceNameDS9500)
			{
				GetDS9500FolderPropertList(out folderPropInfo);
			}
			else if (model == _deviceNameDS5500)
			{
				GetDS5500FolderPropertList(out folderPropInfo);
			}
			else if (model == _deviceNameDS5000)
			{
				GetDS5000FolderPropertList(out folderPropInfo);
			}
			else if (model == _deviceNameDS3500)
			{
				GetDS3500FolderPropertList(out folderPropInfo);
			}
			else if (model == _deviceNameDS3400)
			{
				// This is the last of the eight branches. Adding a model here requires its own
				// folder getter to exist with the same out type.
				GetDS3400FolderPropertList(out folderPropInfo);
			}
		}
		#endregion

		#region DR1200
		/// <summary>
		/// Direct-rec configuration Information設定
		/// </summary>
		/// <param name="drConfigInfo">Direct-rec configuration Information</param>
		private void SetDR1200ConfigInfo(DirectrecConfigurationInfo drConfigInfo)
		{
			// A null argument returns at once and leaves dr1200ConfigurationInfo as it was, so
			// passing null cannot clear a stored configuration.
			if (drConfigInfo == null)
			{
				return;
			}
			// It stores the object returned by Clone rather than drConfigInfo itself, cast to
			// DirectrecConfigurationInfo. A Clone of another type throws InvalidCastException
			// before the field is changed.
			dr1200ConfigurationInfo = (DirectrecConfigurationInfo)drConfigInfo.Clone();
		}
		#endregion
	}
}
