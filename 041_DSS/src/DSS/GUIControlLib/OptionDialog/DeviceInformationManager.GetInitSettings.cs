/*
 * Fills the option dialog's per-model settings with initial values taken from the Device that
 * GetInitDataCom supplies for the model. Each public method passes a callback that reads one
 * setting from that device. It then either replaces the caller's object with the result or, unless
 * doLockInit is set, merges in only the fields whose lock is not set. CopyUnLockValueOnly performs
 * that merge by reflection over public instance fields, pairing each value with a LockSetting
 * field by name prefix. The worktype, folder and hands-free variants target window wrappers, so
 * they build those wrappers themselves instead of using GetInitSetting.
 */
using System.Linq;
using System.Reflection;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// 機種の初期値（仮想デバイスが持つ設定）を取得するメソッド。doLockInit のときは初期値で置き換え、
	/// そうでなければロックされていない値だけを初期値にする。
	/// </summary>
	public partial class DeviceInformationManager
	{
		/// <summary>
		/// This method and the six after it only choose which system3Info getter supplies the
		/// value. The replace-or-merge rule is in GetInitSetting.
		/// </summary>
		public void GetInitAdvancedDisplaySetting(string model, ref AdvancedDisplaySetting advancedDisplayInfo, bool doLockInit = false)
		{
			GetInitSetting(model, ref advancedDisplayInfo, doLockInit, (Device device) =>
			{
				AdvancedDisplaySetting setting;
				device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out setting);
				return setting;
			});
		}

		public void GetInitSecuritySetting(string model, ref SecuritySetting securityInfo, bool doLockInit = false)
		{
			GetInitSetting(model, ref securityInfo, doLockInit, (Device device) =>
			{
				SecuritySetting setting;
				device.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out setting);
				return setting;
			});
		}

		public void GetInitAuthorProfileList(string model, ref AuthorProfileList authorProfileInfo, bool doLockInit = false)
		{
			GetInitSetting(model, ref authorProfileInfo, doLockInit, (Device device) =>
			{
				AuthorProfileList setting;
				device.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out setting);
				return setting;
			});
		}

		public void GetInitDictationSetting(string model, ref DictationSetting dictationInfo, bool doLockInit = false)
		{
			GetInitSetting(model, ref dictationInfo, doLockInit, (Device device) =>
			{
				DictationSetting setting;
				device.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out setting);
				return setting;
			});
		}

		public void GetInitFunctionButtonSetting(string model, ref FunctionButtonSetting functionButtonInfo, bool doLockInit = false)
		{
			GetInitSetting(model, ref functionButtonInfo, doLockInit, (Device device) =>
			{
				FunctionButtonSetting setting;
				device.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out setting);
				return setting;
			});
		}

		public void GetInitAdvancedWirelessDownloadSetting(string model, ref AdvancedWirelessDownload wirelessDownloadInfo, bool doLockInit = false)
		{
			GetInitSetting(model, ref wirelessDownloadInfo, doLockInit, (Device device) =>
			{
				AdvancedWirelessDownload setting;
				device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedWirelessDownload(out setting);
				return setting;
			});
		}

		public void GetInitAdvancedNetworkList(string model, ref AdvancedNetworkList networkListInfo, bool doLockInit = false)
		{
			GetInitSetting(model, ref networkListInfo, doLockInit, (Device device) =>
			{
				AdvancedNetworkList setting;
				device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedNetworkList(out setting);
				return setting;
			});
		}

		/// <summary>ワークタイプリスト（説明は空）</summary>
		public void GetInitWorktypeList(string model, ref WorktypeListWndData worktypeWndInfo, bool doLockInit = false)
		{
			// This calls GetInitDataCom directly because the target is a window wrapper that holds
			// the list, which GetInitSetting could not create with new T() and merge as one
			// object.
			WorkTypeList initData = GetInitDataCom<WorkTypeList>(model, (Device device) =>
			{
				WorkTypeList setting;
				device.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out setting);
				return setting;
			});
			// A null target or a lock reset builds a fresh wrapper. If no initial data came back,
			// that wrapper keeps its default fields and the method ends.
			if (worktypeWndInfo == null || doLockInit)
			{
				worktypeWndInfo = new WorktypeListWndData();
				if (initData == null)
				{
					return;
				}
				worktypeWndInfo.worktypeDataInfo = initData;
				// There is one empty description per worktype name, so the two arrays line up by
				// index. A null name list gives an empty description array.
				worktypeWndInfo.worktypeDescriptionList = new string[initData.workTypeNameList == null ? 0 : initData.workTypeNameList.Length];
				for (int i = 0; i < worktypeWndInfo.worktypeDescriptionList.Length; i++)
				{
					worktypeWndInfo.worktypeDescriptionList[i] = "";
				}
				return;
			}
			// Otherwise only the unlocked fields of the existing worktype list are refreshed, and
			// the descriptions stay as they are.
			CopyUnLockValueOnly(initData, worktypeWndInfo.worktypeDataInfo);
		}

		/// <summary>フォルダのプロパティ（割り当てたワークタイプはなし）</summary>
		public void GetInitFolderPropertList(string model, ref FolderPropertyListWithWorktypeID folderInfo, bool doLockInit = false)
		{
			// The folder wrapper also carries one assigned worktype ID per folder next to the
			// device's folder list.
			FolderPropertyList initData = GetInitDataCom<FolderPropertyList>(model, (Device device) =>
			{
				FolderPropertyList setting;
				device.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out setting);
				return setting;
			});
			// A wrapper with no folderProperty is rebuilt too, so the merge below always has a
			// destination object.
			if (folderInfo == null || folderInfo.folderProperty == null || doLockInit)
			{
				folderInfo = new FolderPropertyListWithWorktypeID();
				// Without initial data an empty FolderPropertyList is used, so folderProperty is
				// never null after this branch.
				folderInfo.folderProperty = initData ?? new FolderPropertyList();
				// There is one empty worktype ID per folder entry. For example, a numOfEntry of 4
				// gives four empty strings, meaning no worktype is assigned to any folder.
				folderInfo.assignedWorkTypeIDList = new string[folderInfo.folderProperty.numOfEntry];
				for (int i = 0; i < folderInfo.assignedWorkTypeIDList.Length; i++)
				{
					folderInfo.assignedWorkTypeIDList[i] = "";
				}
				return;
			}
			CopyUnLockValueOnly(initData, folderInfo.folderProperty);
		}

		/// <summary>ハンズフリー（フットペダル）の設定</summary>
		public void GetInitHandsFreeSetting(string model, ref HandsFreeWndData handsFreeInfo, bool doLockInit = false)
		{
			// The initial data is a plain FootPedalSetting, while the target is the window's
			// HandsFreeWndData that wraps it.
			FootPedalSetting initData = GetInitDataCom<FootPedalSetting>(model, (Device device) =>
			{
				FootPedalSetting setting;
				device.storageDev.odiDev.systemInfo.system3Info.GetFootPedalSetting(out setting);
				return setting;
			});
			// Unlike the worktype case, a rebuilt wrapper does not return here. It falls through
			// so the new wrapper still receives the pedal setting below.
			if (handsFreeInfo == null || doLockInit)
			{
				handsFreeInfo = new HandsFreeWndData();
			}
			// With no initial data, the existing or freshly built wrapper is left as it is.
			if (initData == null)
			{
				return;
			}
			FootPedalSetting footPedal = handsFreeInfo.footPedalInfo.GetFootPedalSettingClone();
			if (doLockInit)
			{
				footPedal = initData;
			}
			else
			{
				CopyUnLockValueOnly(initData, footPedal);
			}
			// Both the replaced and the merged setting go back into the wrapper through
			// SetDeviceSetting.
			handsFreeInfo.footPedalInfo.SetDeviceSetting(footPedal);
		}

		/// <summary>RecMic の録音設定の初期値（仮想デバイスがなければ既定の値）</summary>
		private RecordingSetting GetInitRecodingSetting(string deviceName)
		{
			// Only a device that has both hidDev and directrecDev supplies a setting. Otherwise
			// the callback returns null.
			RecordingSetting initData = GetInitDataCom<RecordingSetting>(deviceName, (Device device) =>
			{
				RecordingSetting setting = null;
				if (device.hidDev != null && device.hidDev.directrecDev != null)
				{
					device.hidDev.directrecDev.GetRecordingSetting(out setting);
				}
				return setting;
			});
			// A null result becomes a new RecordingSetting with its default values, so callers
			// never receive null.
			return initData ?? new RecordingSetting();
		}

		/// <summary>
		/// This gives code outside this class the same lock-aware merge for AdvancedGeneralSetting.
		/// </summary>
		public static void CopyUnLockValueOnlyAdvancedGeneralSetting(AdvancedGeneralSetting srcData, AdvancedGeneralSetting dstData)
		{
			CopyUnLockValueOnly(srcData, dstData);
		}

		/// <summary>
		/// 初期値で置き換える（doLockInit のとき）か、ロックされていない値だけを初期値にする。
		/// </summary>
		private void GetInitSetting<T>(string model, ref T target, bool doLockInit, GetDeviceDataCallback<T> callback) where T : class, new()
		{
			// The callback decides which setting is read. T must be a class with a parameterless
			// constructor so that a missing target can be created.
			T initData = GetInitDataCom<T>(model, callback);
			if (doLockInit)
			{
				// With doLockInit, the caller's reference now points at whatever GetInitDataCom
				// returned, null included, and no lock is consulted.
				target = initData;
				return;
			}
			// A null target is created first so that the merge has a destination. A fresh object
			// then takes every value its own default locks allow.
			if (target == null)
			{
				target = new T();
			}
			CopyUnLockValueOnly(initData, target);
		}

		/// <summary>
		/// 設定の値を、コピー先でロックされていないものだけコピーする。値のロックはコピー先のまま。値を
		/// 守るロックは、名前が値の名前の先頭と同じロックのフィールド（beepLockSetting は beepSoundSetting
		/// を守る）。自分のロックのない値は、コピー先にロックされたものが一つもないときにコピーする。
		/// </summary>
		private static void CopyUnLockValueOnly(object srcData, object dstData)
		{
			// A null side or a type mismatch copies nothing, so the target keeps its current
			// values.
			if (srcData == null || dstData == null || srcData.GetType() != dstData.GetType())
			{
				return;
			}
			FieldInfo[] fields = dstData.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
			FieldInfo[] locks = fields.Where(f => f.FieldType == typeof(LockSetting)).ToArray();
			// anyLocked is read from the destination before any copy. Only LockSetting.Lock counts
			// as locked here, and any other LockSetting value lets values through.
			bool anyLocked = locks.Any(l => (LockSetting)l.GetValue(dstData) == LockSetting.Lock);
			foreach (FieldInfo field in fields)
			{
				// LockSetting fields and readonly fields are never copied.
				if (field.FieldType == typeof(LockSetting) || field.IsInitOnly)
				{
					continue;
				}
				// The prefix is the text before the first "Lock" in the lock's name. For
				// promptLockSetting, IndexOf gives 6, the prefix is "prompt", and promptSetting
				// matches. A lock whose name starts with "Lock" gives 0 and matches nothing. When
				// prefixes overlap, the first lock in field order wins.
				FieldInfo ownLock = locks.FirstOrDefault(l =>
				{
					int end = l.Name.IndexOf("Lock", System.StringComparison.Ordinal);
					return end > 0 && field.Name.StartsWith(l.Name.Substring(0, end), System.StringComparison.Ordinal);
				});
				// For example, with one lock set anywhere in the destination, a field whose name
				// matches no lock prefix keeps its destination value.
				bool locked = ownLock != null ? (LockSetting)ownLock.GetValue(dstData) == LockSetting.Lock : anyLocked;
				if (!locked)
				{
					// The source value is assigned as is, so a reference-type field such as an
					// array ends up shared by source and destination.
					field.SetValue(dstData, field.GetValue(srcData));
				}
			}
		}
	}
}
