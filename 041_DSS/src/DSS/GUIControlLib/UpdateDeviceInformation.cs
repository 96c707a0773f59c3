/*
 * Pushes stored configuration settings onto a connected remote dictation device whenever they
 * differ from what the device holds. AutoUpdate checks the module, system and permission settings,
 * then merges repeated requests for the same device into one entry of updateDeviceList. It maps
 * the device's model name to its configuration name and builds a list of differing setting
 * objects. Current devices go through UpdateLockInformation and classic devices through
 * UpdateDeviceInfo_Classic. Each shows a modal progress dialog while a thread-pool item marshals
 * the write back through invokeControl, and ExitUpdateDeviceLockInformation then shows completion,
 * raises FinisheAutoUpdate and drops the list entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OperationManager;
using DSS.DeviceOperation;
using DSS.CommonGUILib;
using DSS.GUIResourceLib;
using OptionManagement;
using System.Threading;
using DSS.FileOperationLib;
using System.Windows.Forms;
using DSS.ClassInfo;

namespace DSS.GUIControlLib
{
	internal partial class UpdateDeviceInformation
	{

		#region 定数定義

        /// <summary>
        /// Model names as the device reports them; AutoUpdate compares against them without regard
        /// to case, so "ds-3400" also matches.
        /// </summary>
        private const string DeviceModelNameDS5000 = "DS-5000";
        private const string DeviceModelNameDS5000iD = "DS5000ID";
        private const string DeviceModelNameDS3400 = "DS-3400";
		private const string DeviceModelNameDS2800 = "DS-2800";
		private const string DeviceModelNameDS2400 = "DS-2400";
		private const string DeviceModelNameDS7000 = "DS-7000";
		private const string DeviceModelNameDS3500 = "DS-3500";
		private const string DeviceModelNameDS5500 = "DS-5500";

		/// <summary>
		/// Configuration model names, index-aligned with the device name array built in AutoUpdate;
		/// both DS-5000 variants share one configuration entry.
		/// </summary>
		private const string XmlModelNameDS5000 = "DS-5000/5000iD";
		private const string XmlModelNameDS5000iD = "DS-5000/5000iD";
		private const string XmlModelNameDS3400 = "DS-3400";
		private const string XmlModelNameDS2800 = "DS-2800";
		private const string XmlModelNameDS2400 = "DS-2400";
		private const string XmlModelNameDS7000 = "DS-7000";
		private const string XmlModelNameDS3500 = "DS-3500";
		private const string XmlModelNameDS5500 = "DS-5500";

		#endregion


		#region メンバー変数

		/// <summary>
		/// Hidden control created on the constructing thread; Invoke on it moves work from the
		/// thread pool back onto that thread.
		/// </summary>
		private Control invokeControl;
		/// <summary>
		/// Progress dialog shared by the show methods and the worker helpers. It is non-null only
		/// while ShowDialog is running, so the close paths check it first.
		/// </summary>
		private PopupDialog dlgAutoUpdate = null;
		private string CLASSNAME = "UpdateDeviceInformation";

		/// <summary>
		/// Gate for DeviceReconnect, which acts only when this is true and clears it before
		/// reconnecting.
		/// </summary>
		private bool flgConnect = false;
		/// <summary>
		/// Completion callback, raised at once when AutoUpdate queues no write, or after the write
		/// finishes with the entry's accumulated event type.
		/// </summary>
		internal FinisheAutoUpdateNotify FinisheAutoUpdate;

		/// <summary>
		/// One pending entry per device whose write is in progress; later requests for that device
		/// only OR their event type into it.
		/// </summary>
		private List<AutoUpdateEventArgs> updateDeviceList = new List<AutoUpdateEventArgs>();

		#endregion


		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UpdateDeviceInformation()
		{
			// Creating the control here gives Created a true value, which every later Invoke path
			// checks before marshalling.
			invokeControl = new System.Windows.Forms.Control();
			invokeControl.CreateControl();
		}

		#endregion


		#region 公開メソッド

		/// <summary>
		/// デバイス情報を更新してもよいか
		/// </summary>
		/// <returns>true：OK</returns>
		internal bool IsDeviceUpdatePermitted()
		{
			// Any failure here, including a permission object that was left null and then
			// dereferenced, is logged and treated as not permitted.
			try
			{
				if (CommonMethods.IsOptionDisable())
				{
					Log.Output(Log.LogType.Warn, CLASSNAME, "IsDeviceUpdatePermitted", "IsOptionDisable == true");
					return false;
				}

				CfgMnPermission cfgMnPermission = null;
				UtilDataManager.GetInstance().OptionManager.GetCfgMnPermission(ref cfgMnPermission);
				if (cfgMnPermission.uiDeviceUpdateEnabled == 0)
				{
					Log.Output(Log.LogType.Info, CLASSNAME, "IsDeviceUpdatePermitted", "uiDeviceUpdateEnabled == 0");
					return false;
				}
			}
			catch (System.Exception ex)
			{
				Log.Output(Log.LogType.Error, CLASSNAME, "IsDeviceUpdatePermitted", ex.Message);
				return false;
			}
			return true;
		}

        /// <summary>
        /// デバイス情報を更新する
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="eventType">イベント種別</param>
        internal void AutoUpdate(Device targetDevice, uint eventType)
		{
			// Only the typeDM module running a Professional system performs automatic transfer;
			// other combinations return without raising FinisheAutoUpdate.
			if (UtilDataManager.GetInstance().ModuleType != OptionManagement.ModuleType.typeDM)
			{
				Log.Output(Log.LogType.Info, CLASSNAME, "AutoUpdate", "自動転送対象外のモジュールのため、デバイスの自動転送しない");
				return;
			}
			if (AppCoreModule.SystemType != DSS.FileOperationLib.SystemType.Professional)
			{
				Log.Output(Log.LogType.Info, CLASSNAME, "AutoUpdate", "自動転送対象外のシステムのため、デバイスの自動転送しない");
				return;
			}

			// SCP refusal returns early, so no completion event is raised.
			if (!IsDeviceUpdatePermitted())
			{
				Log.Output(Log.LogType.Info, CLASSNAME, "AutoUpdate", "SCPにより自動転送が許可されていないため、デバイスの自動転送しない");
				return;
			}

			// Set when a write is launched, so the completion event is left to
			// ExitUpdateDeviceLockInformation and not raised below.
			bool skipFlag = false;
			using (AutoCriticalSection deviceCS = new AutoCriticalSection(targetDevice))
			{
				// When the device section reports IsEnable false, the method stops without any
				// update or notification.
				if (deviceCS.IsEnable() == false)
				{
					return;
				}

				// データが存在すれば
				for (int i = 0; i < updateDeviceList.Count; i++)
				{
					// Entries whose device section cannot be entered are skipped, so a duplicate
					// tied to such a device is not detected.
					AutoUpdateEventArgs updateEvent = updateDeviceList[i];
					using (AutoCriticalSection updateTargetCS = new AutoCriticalSection(updateEvent.updateTargetDevice))
					{
						if (updateTargetCS.IsEnable() == false)
						{
							continue;
						}

						// データを比較して、該当したら
						if (updateEvent.updateTargetDevice.Equals(targetDevice))
						{
							// イベント種別が異なられば
							if(updateEvent.deviceEventType != eventType)
							{
								// The entry is replaced, not edited: for example, a pending event
								// type 0x1 plus a new 0x2 becomes one entry with 0x3. Returning
								// right away keeps the loop index valid after the list changes.
								AutoUpdateEventArgs e = new AutoUpdateEventArgs(targetDevice, updateEvent.deviceEventType | eventType);
								updateDeviceList.Remove(updateEvent);
								updateDeviceList.Add(e);
							}
							// A request for a device that already has a pending write never starts
							// a second write or raises a completion event.
							return;
						}
					}
				}
				
				using(AutoCriticalSection storageCs = new AutoCriticalSection(targetDevice.storageDev))
				{
					// Only remote devices with a full storage, odi and systemInfo chain are
					// compared; any other device falls through to DeviceReconnect.
					if(storageCs.IsEnable() == true)
					{
						uint mode;
						targetDevice.GetMode(out mode);
						if ((mode & DeviceMode.REMOTE_DEVICE) != 0 &&
							targetDevice.storageDev != null && targetDevice.storageDev.odiDev != null &&
							targetDevice.storageDev.odiDev.systemInfo != null)
						{
							//対象デバイスか
							bool findXmlDevice = false;
							string xmlDeviceName = string.Empty;

							string modeletType = "";
							// Model name used for the case-insensitive lookup below.
							targetDevice.GetModelName(out modeletType);

							string[] deviceModeName = {DeviceModelNameDS5000,
														DeviceModelNameDS5000iD,
	                                                   DeviceModelNameDS3400,
	                                                   DeviceModelNameDS2800,
	                                                   DeviceModelNameDS2400,
													   DeviceModelNameDS7000,
													   DeviceModelNameDS3500,
	                                                   DeviceModelNameDS5500};

							string[] xmlModelName ={XmlModelNameDS5000,
														XmlModelNameDS5000iD,
														XmlModelNameDS3400,
														XmlModelNameDS2800,
														XmlModelNameDS2400,
														XmlModelNameDS7000,
														XmlModelNameDS3500,
														XmlModelNameDS5500};

							for (int i = 0; i < deviceModeName.Length; ++i)
							{
								// The first case-insensitive match picks the configuration name at
								// the same index; for example, "DS5000ID" yields "DS-5000/5000iD".
								if (string.Compare(deviceModeName[i], modeletType, true) == 0)
								{
									findXmlDevice = true;
									xmlDeviceName = xmlModelName[i];
									break;
								}
							}

							if (!findXmlDevice)
							{
								// An unsupported model is only logged; execution continues to
								// DeviceReconnect and the completion event below.
								Log.Output(Log.LogType.Info, CLASSNAME, "AutoUpdate", string.Format("処理終了（非対応デバイス:{0}）", modeletType));
							}
							else
							{
								List<object> compView = new List<object>();
								//System3の現行機種対応
								if (targetDevice.storageDev.odiDev.systemInfo.system3Info != null)
								{
									//現行機種
									compView = CompareUpdateDataToDeviceData(targetDevice, xmlDeviceName);
									// An empty difference list means the device already matches
									// the configuration, so nothing is queued or shown.
									if (compView.Count > 0)
									{
										// The entry is registered before the modal write starts,
										// so requests that arrive during it are merged by the loop
										// above.
										updateDeviceList.Add(new AutoUpdateEventArgs(targetDevice, eventType));
										skipFlag = true;
										UpdateDeviceDataInfo updateDataInfo = new UpdateDeviceDataInfo();
										updateDataInfo.targetDevice = targetDevice;
										updateDataInfo.updateDataList = compView;
										updateDataInfo.xmlDeviceName = xmlDeviceName;
										// Blocks until the progress dialog closes, so the
										// single-device transfer flag below is cleared only after
										// the write ends.
										UpdateLockInformation(updateDataInfo);
									}
								}
								else if (targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo != null)
								{
									//旧機種
									compView = CompareUpdateDataToDeviceData_Classic(targetDevice, xmlDeviceName);
									// A system with neither system3 nor classic info leaves
									// compView empty and skips both branches.
									if (compView.Count > 0)
									{
										updateDeviceList.Add(new AutoUpdateEventArgs(targetDevice, eventType));
										skipFlag = true;
										UpdateDeviceDataInfo updateDataInfo = new UpdateDeviceDataInfo();
										updateDataInfo.targetDevice = targetDevice;
	                                    updateDataInfo.updateDataList = compView;
	                                    updateDataInfo.xmlDeviceName = xmlDeviceName;
										// Blocks in the same way as UpdateLockInformation until
										// the classic write closes its dialog.
										UpdateDeviceInfo_Classic(updateDataInfo);
									}
								}

								OptionManagement.OptionManager optionManager = UtilDataManager.GetInstance().OptionManager;
								if (optionManager == null)
								{
									Log.Output(Log.LogType.Error, CLASSNAME, "AutoUpdate", "OptionManager取得失敗");
								}
								else
								{
									// Runs for every supported model once comparison is done,
									// whether or not any difference was written.
									optionManager.ClearSingleDeviceTransfer(xmlDeviceName);
								}
							}
						}
					}
				}
				// Still inside the device section, so the reconnect is serialized with the update
				// just performed.
				DeviceReconnect(targetDevice);
			}
			if ((!skipFlag) && (FinisheAutoUpdate != null))
			{
				// Reached for every path that did not launch a write, including unsupported models
				// and devices with no differences.
				FinisheAutoUpdate(this, new AutoUpdateEventArgs(targetDevice, eventType));
			}
		}

		#endregion


		#region プライベートメソッド

		/// <summary>
		/// デバイス更新データと異なるデバイスデータを取得する
		/// </summary>
		/// <param name="targetDevice">更新対象デバイス</param>
		/// <param name="xmlDeviceName">機種名</param>
		/// <returns>異なるデータ</returns>
		private List<object> CompareUpdateDataToDeviceData_Classic(Device targetDevice, string xmlDeviceName)
		{
			// Builds the classic-device difference list in a fixed order: general menu, voice
			// record, voice display, author ID table, work type ID table, job database, basic
			// author, basic folder.
			Log.Output(Log.LogType.Info, CLASSNAME, "CompareUpdateDataToDeviceData_Classic", "処理開始");
			//戻り値用オブジェクト
			List<object> compViews = new List<object>();

			OptionManagement.OptionManager optionManager = UtilDataManager.GetInstance().OptionManager;
			if (optionManager == null)
			{
				Log.Output(Log.LogType.Error, CLASSNAME, "CompareUpdateDataToDeviceData_Classic", "処理終了（OptionManager取得失敗）");
				// A missing OptionManager or a failed configuration lookup returns an empty list,
				// which AutoUpdate treats as nothing to update.
				return compViews;
			}

            CfgDvDevice optDevice;
			OptionManagement.Return result = optionManager.GetCfgDvDevice(xmlDeviceName, out optDevice);
			if (result == OptionManagement.Return.OPT_RET_SUCCESS && optDevice != null)
			{
				//GeneralMenuInfo情報
				GeneralMenuInfo generalMenuInfo = CreateUpdateGeneralMenuInfo(targetDevice, optDevice);
				if (generalMenuInfo != null)
				{
					compViews.Add(generalMenuInfo);
				}

				//VoiceRecordInfo情報
				VoiceRecordInfo voiceRec = CreateUpdateVoiceRecordInfo(targetDevice, optDevice);
				if (voiceRec != null)
				{
					compViews.Add(voiceRec);
				}

				//VoiceDisplayInfo情報
				VoiceDisplayInfo voicePresentation = CreateUpdateVoiceDisplayInfo(targetDevice, optDevice);
				if (voicePresentation != null)
				{
					compViews.Add(voicePresentation);
				}

				//AuthorIDTable情報
				AuthorIDTable authorID = CreateUpdateAuthorIDTable(targetDevice, optDevice);
				if (authorID != null)
				{
					compViews.Add(authorID);
				}

				//WorkTypeIDTable情報
				WorkTypeIDTable worktype = CreateUpdateWorkTypeIDTable(targetDevice, optDevice);
				if (worktype != null)
				{
					compViews.Add(worktype);
				}

				//JobDatabaseInfo情報
				JobDatabaseInfo jobDatabase = CreateUpdateJobDatabaseInfo(targetDevice, optDevice);
				if (jobDatabase != null)
				{
					compViews.Add(jobDatabase);
				}

				//BasicAuthorInfo情報
				BasicAuthorInfo author = CreateUpdateBasicAuthorInfo(targetDevice, optDevice);
				if (author != null)
				{
					compViews.Add(author);
				}

				//BasicFolderInfo情報
				BasicFolderInfo folder = CreateUpdateBasicFolderInfo(targetDevice, optDevice);
				if (folder != null)
				{
					compViews.Add(folder);
				}
			}

			Log.Output(Log.LogType.Info, CLASSNAME, "CompareUpdateDataToDeviceData_Classic", "処理終了");

			return compViews;
		}

		/// <summary>
		/// デバイス更新データと異なるデバイスデータを取得する
		/// </summary>
		/// <param name="targetDevice">更新対象デバイス</param>
		/// <param name="xmlDeviceName">機種名</param>
		/// <returns>異なるデータ</returns>
		private List<object> CompareUpdateDataToDeviceData(Device targetDevice, string xmlDeviceName)
		{
			// Builds the current-device difference list in a fixed order, which the helper later
			// partly reorders before writing.
			Log.Output(Log.LogType.Info, CLASSNAME, "CompareUpdateDataToDeviceData", "処理開始");
			//戻り値用オブジェクト
			List<object> compViews = new List<object>();
	
			OptionManagement.OptionManager optionManager = UtilDataManager.GetInstance().OptionManager;

			// A missing OptionManager or a failed configuration lookup leaves the list empty.
			if (optionManager != null)
			{
                CfgDvDevice optDevice;
				OptionManagement.Return result = optionManager.GetCfgDvDevice(xmlDeviceName, out optDevice);
				if (result == OptionManagement.Return.OPT_RET_SUCCESS && optDevice != null)
				{
					//BasicGeneralSetting情報
					BasicGeneralSetting commonGeneral = CreateUpdateCommonGeneralInfo(targetDevice, optDevice);
					if (commonGeneral != null)
					{
						compViews.Add(commonGeneral);
					}


					//BasicPlaybackSetting情報
					BasicPlaybackSetting commonPlaybackSetting = CreateUpdateCommonGeneralPlaybackInfo(targetDevice, optDevice);
					if (commonPlaybackSetting != null)
					{
						compViews.Add(commonPlaybackSetting);
					}

					//BasicRecordingSetting情報
					BasicRecordingSetting commonRecordingSetting = CreateUpdateCommonRecordingInfo(targetDevice, optDevice);
					if (commonRecordingSetting != null)
					{
						compViews.Add(commonRecordingSetting);
					}

					//DS-7000/3500はDisplayが2つのコントロールで著むため、別途作る
					if (xmlDeviceName == DeviceModelNameDS7000 || xmlDeviceName == DeviceModelNameDS3500)
					{
						//BasicDisplaySetting情報
						BasicDisplaySetting commonDisplay = CreateUpdateCommonDisplayInfoDS7000(targetDevice, optDevice);
						if (commonDisplay != null)
						{
							compViews.Add(commonDisplay);
						}
					}
					else
					{
						//BasicDisplaySetting情報
						BasicDisplaySetting commonDisplay = CreateUpdateCommonDisplayInfo(targetDevice, optDevice);
						if (commonDisplay != null)
						{
							compViews.Add(commonDisplay);
						}
					}

					//AdvancedGeneralSetting
					AdvancedGeneralSetting adminGeneralCommon = CreateUpdateAdministrativeGeneralInfoForCommon(targetDevice, optDevice);
					AdvancedGeneralSetting adminGeneral = CreateUpdateAdministrativeGeneralInfo(targetDevice, optDevice);
					// The common and model-specific advanced general results are merged into one
					// object before the null check.
					adminGeneral = MergeAdvancedGeneralData(adminGeneralCommon, adminGeneral);
					if (adminGeneral != null)
					{
						compViews.Add(adminGeneral);
					}

					//AdvancedDisplaySetting
					AdvancedDisplaySetting adminDisplay = CreateUpdateAdministrativeDisplayInfo(targetDevice, optDevice);
					if (adminDisplay != null)
					{
						compViews.Add(adminDisplay);
					}

					//SecuritySetting
					SecuritySetting adminSecurity = CreateUpdateAdministrativeSecurityInfo(targetDevice, optDevice);
					if (adminSecurity != null)
					{
						compViews.Add(adminSecurity);
					}

					//AuthorProfileList
					AuthorProfileList adminAuthor = CreateUpdateAdministrativeAuthorInfo(targetDevice, optDevice, optionManager);
					if (adminAuthor != null)
					{
						compViews.Add(adminAuthor);
					}

					//WorkTypeList
					WorkTypeList adminWorktype = CreateUpdateAdministrativeWorktypeInfo(targetDevice, optDevice, optionManager);
					if (adminWorktype != null)
					{
						compViews.Add(adminWorktype);
					}

					//FolderPropertyList
					FolderPropertyList adminFolder = CreateUpdateAdministrativeFolderInfo(targetDevice, optDevice, adminWorktype);
					if (adminFolder != null)
					{
						compViews.Add(adminFolder);
					}

					//DictationSetting
					DictationSetting adminDictation = CreateUpdateAdministrativeDictationInfo(targetDevice, optDevice);
					if (adminDictation != null)
					{
						compViews.Add(adminDictation);
					}

					//FunctionButtonSetting
					FunctionButtonSetting adminButton = CreateUpdateAdministrativeButtonInfo(targetDevice, optDevice);
					if (adminButton != null)
					{
						compViews.Add(adminButton);
					}

					//FootPedalSetting
					FootPedalSetting adminHandsFree = CreateUpdateAdministrativeHandsFreeInfo(targetDevice, optDevice);
					if (adminHandsFree != null)
					{
						compViews.Add(adminHandsFree);
					}

                    //BasicAuthorInfo情報
                    BasicAuthorInfo author = CreateUpdateBasicAuthorInfo(targetDevice, optDevice);
                    if (author != null)
                    {
                        compViews.Add(author);
                    }

                    //BasicFolderInfo情報
                    BasicFolderInfo folder = CreateUpdateBasicFolderInfo(targetDevice, optDevice);
                    if (folder != null)
                    {
                        compViews.Add(folder);
                    }
				}
			}

			Log.Output(Log.LogType.Info, CLASSNAME, "CompareUpdateDataToDeviceData", "処理終了");
			return compViews;
		}

		/// <summary>
		/// デバイスロック情報更新
		/// </summary>
		/// <param name="updateInfo"></param>
		private void UpdateLockInformation(UpdateDeviceDataInfo updateInfo)
		{
			// Runs on the calling thread. The dialog is built before the work item is queued so
			// that the worker's close and exit calls find it.
			Log.Output(Log.LogType.Info, CLASSNAME, "UpdateLockInformation", "処理開始");

			//処理中表示
			dlgAutoUpdate = new PopupDialog();
			dlgAutoUpdate.ImageIcon = Accessor.GetImage("DM_TM_Icon_DS_5000_22");
			//"デバイスデータを\n自動更新しています．\nしばらくお待ちください．"
			dlgAutoUpdate.SetText(Glossary.GetString(SID.SID_AUTO_UPDATE_PROCESS), 9, false);
			dlgAutoUpdate.StartPosition = FormStartPosition.CenterParent;

            // The worker only marshals the write back through invokeControl; that Invoke is
            // serviced by the ShowDialog message loop when this runs on the control's owning
            // thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(ExecuteUpdateDeviceLockInformation), updateInfo);

			Log.Output(Log.LogType.Info, CLASSNAME, "UpdateLockInformation", "処理画面表示");
			// Modal, so this call returns only after the helper closes the dialog, either on an
			// early exit or from ExitUpdateDeviceLockInformation.
			dlgAutoUpdate.ShowDialog();


			// Cleared after disposal so that CloseAutoUpdateDialog and
			// ExitUpdateDeviceLockInformation ignore a dialog that is already gone.
			dlgAutoUpdate.Dispose();
			dlgAutoUpdate = null;
		}

		/// <summary>
		/// 表示スレッド作成
		/// </summary>
		/// <param name="obj"></param>
		private void ExecuteUpdateDeviceLockInformation(object obj)
		{
			// If the control is not created, the helper does not run at all.
			if ((invokeControl != null) && (invokeControl.Created == true))
			{
				invokeControl.Invoke(new MethodInvoker(() =>
					{
						ExecuteUpdateDeviceLockInformationHelper(obj);
					} 
				));
			}
		}


		/// <summary>
		/// 処理内容
		/// </summary>
		/// <param name="obj"></param>
		private void ExecuteUpdateDeviceLockInformationHelper(object obj)
		{
			// The whole write and the completion handling run inside this device section on the
			// Invoke target thread.
			using (AutoCriticalSection deviceCS = new AutoCriticalSection(((UpdateDeviceDataInfo)obj).targetDevice))
			{
				UpdateDeviceDataInfo updateInfo = obj as UpdateDeviceDataInfo;

				// Each early exit closes the progress dialog, which ends the modal wait in
				// UpdateLockInformation.
				if (deviceCS.IsEnable() == false)
				{
					CloseAutoUpdateDialog();
					return;
				}

				if ((updateInfo == null) || updateInfo.targetDevice == null || updateInfo.updateDataList == null)
				{
					CloseAutoUpdateDialog();
					return;
				}
				Log.Output(Log.LogType.Info, CLASSNAME, "ExecuteUpdateDeviceLockInformation", "処理開始");
                object dictation;
                object advandDisplay;
                object worktypeDamyData;
                // Dictation, advanced display and work type objects are written first and then
                // removed, so the main loop below sees none of them.
                dictation = updateInfo.updateDataList.Find((Predicate<object>)
			  delegate(object objData)
			  {
				  return objData is DictationSetting;
			  });
                if (dictation != null)
                {
					DictationSetting dictationSetting = (DictationSetting)dictation;
					UpdateAdministrativeDictationLockInfo(updateInfo.targetDevice, dictationSetting);
					updateInfo.updateDataList.Remove(dictation);
                }

				advandDisplay = updateInfo.updateDataList.Find((Predicate<object>)
				delegate(object objData)
				{
					return objData is AdvancedDisplaySetting;
				});
				if (advandDisplay != null)
				{
					AdvancedDisplaySetting advandDisplaySetting = (AdvancedDisplaySetting)advandDisplay;
					UpdateAdministrativeDisplayLockInfo(updateInfo.targetDevice, advandDisplaySetting);
					updateInfo.updateDataList.Remove(advandDisplay);
				}

                
                // WorkTypeListは必ず登録する必要があるの最初に登録する
                worktypeDamyData = updateInfo.updateDataList.Find((Predicate<object>)
                delegate(object objData)
                {
                    return objData is WorkTypeList;
                });
                if (worktypeDamyData != null)
                {
                    WorkTypeList worktypeSetting = (WorkTypeList)worktypeDamyData;
                    UpdateAdministrativeWorktypeLockInfo(updateInfo.targetDevice, worktypeSetting);
                    updateInfo.updateDataList.Remove(worktypeDamyData);
                }

				// Commits the three early writes before the remaining settings are applied.
				updateInfo.targetDevice.Flush();

				// Settings are applied in list order; the empty branches are groups already
				// written above or deferred until after the next Flush.
				foreach (object data in updateInfo.updateDataList)
				{
					if (data is BasicGeneralSetting)
					{
						BasicGeneralSetting commonGeneralSetting = (BasicGeneralSetting)data;
						UpdateCommonGeneralLockInfo(updateInfo.targetDevice, commonGeneralSetting);
					}
					else if (data is BasicPlaybackSetting)
					{
						BasicPlaybackSetting commonPlaybackSetting = (BasicPlaybackSetting)data;
						UpdateCommonGeneralPlaybackLockInfo(updateInfo.targetDevice, commonPlaybackSetting);
					}
					else if (data is BasicRecordingSetting)
					{
						BasicRecordingSetting commonRecordingSetting = (BasicRecordingSetting)data;
						UpdateCommonRecordingLockInfo(updateInfo.targetDevice, commonRecordingSetting);
					}
					else if (data is BasicDisplaySetting)
					{
						BasicDisplaySetting commonDisplay = (BasicDisplaySetting)data;
						UpdateCommonDisplayLockInfo(updateInfo.targetDevice, commonDisplay);
					}
					else if (data is AdvancedGeneralSetting)
					{
						AdvancedGeneralSetting adminGeneralSetting = (AdvancedGeneralSetting)data;
						UpdateAdministrativeGeneralLockInfo(updateInfo.targetDevice, adminGeneralSetting);
					}
					else if (data is AdvancedDisplaySetting)
					{
					}
					else if (data is SecuritySetting)
					{
						SecuritySetting adminSecurityCriptation = (SecuritySetting)data;
						UpdateAdministrativeSecurityLockInfo(updateInfo.targetDevice, adminSecurityCriptation);
					}
					else if (data is AuthorProfileList)
					{
						AuthorProfileList adminAuthorProfile = (AuthorProfileList)data;
						UpdateAdministrativeAuthorLockInfo(updateInfo.targetDevice, adminAuthorProfile);
					}
					else if (data is WorkTypeList)
					{
					}
					else if (data is FolderPropertyList)
					{
						FolderPropertyList adminFolder = (FolderPropertyList)data;
						UpdateAdministrativeFolderLockInfo(updateInfo.targetDevice, adminFolder);
					}
					else if (data is DictationSetting)
					{
					}
					else if (data is FunctionButtonSetting)
					{
						FunctionButtonSetting adminButton = (FunctionButtonSetting)data;
						UpdateAdministrativeButtonLockInfo(updateInfo.targetDevice, adminButton);
					}
					else if (data is FootPedalSetting)
					{
						FootPedalSetting adminHandsFree = (FootPedalSetting)data;
						UpdateAdministrativeHandsFreeLockInfo(updateInfo.targetDevice, adminHandsFree);
					}
                    else if (data is BasicAuthorInfo)
                    {
                    }
					else if (data is BasicFolderInfo)
					{
						BasicFolderInfo baseFolder = (BasicFolderInfo)data;
						UpdateBasicFolderInfo(updateInfo.targetDevice, baseFolder);
					}
				}

				//認証情報だけDevice側への名称登録カウントアップ処理があるためFlush直前に処理する
				updateInfo.targetDevice.Flush();
				foreach (object data in updateInfo.updateDataList)
				{
					if (data is BasicAuthorInfo)
					{
						BasicAuthorInfo basicAuthor = (BasicAuthorInfo)data;
						UpdateBasicAuthorInfo(updateInfo.targetDevice, basicAuthor, UpdateOption.UPDATE_OPTION_VIA_STANDALONE);
						break;
					}
				}
				Log.Output(Log.LogType.Info, CLASSNAME, "ExecuteUpdateDeviceLockInformation", "処理終了");

				// This already runs on the invoke thread, so the call to
				// ExitUpdateDeviceLockInformation finishes before the device section is released.
				if ((invokeControl != null) && (invokeControl.Created == true))
				{
						invokeControl.Invoke(new MethodInvoker(() =>
						{
							ExitUpdateDeviceLockInformation(updateInfo);
						}
					));
				}
			}
		}

		/// <summary>
		/// 処理中表示を閉じる
		/// </summary>
		private void CloseAutoUpdateDialog()
		{
			// Close is skipped for a dialog that is null or already hidden.
			if (dlgAutoUpdate != null && dlgAutoUpdate.Visible)
			{
				dlgAutoUpdate.Close();
			}
		}

		/// <summary>
		/// 各設定まとめ
		/// </summary>
		/// <param name="group">グループ</param>
		/// <param name="user">ユーザー</param>
		/// <returns>true：ロックあり、false：ロックなし</returns>
		private bool IsLocked(string group, string user)
		{
			// Either value counts as a lock: ("", "abc") gives true, and (null, "") gives false.
			if (!string.IsNullOrEmpty(group)
				|| !string.IsNullOrEmpty(user)
				)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// デバイスの認証回避
		/// </summary>
		/// <param name="targetDevice"></param>
		private void DeviceReconnect(Device targetDevice)
		{
			ResultCode returnValue = ResultCode.SUCCESS;

			// Works only when flgConnect is set. It clears the flag first, so each set allows at
			// most one reconnect attempt.
			if (targetDevice == null)
			{
				return;
			}

			//認証再開の必要が無い場合は処理（PowerOff、PowerOff以外は認証再開の必要性があるか判断）
			if (flgConnect == false)
			{
				return;
			}            
			flgConnect = false;

			using (AutoCriticalSection deviceCS = new AutoCriticalSection(targetDevice))
			{
				if (deviceCS.IsEnable() == false)
				{
					returnValue = ResultCode.SOME_ERROR;
					return;
				}
				DeviceTypeKind deviceType = DeviceTypeKind.UNKNOWN;
				uint devMode = 0;
				uint supMode = 0;
				targetDevice.GetType(out deviceType);
				targetDevice.GetMode(out devMode);
				targetDevice.GetSupportMode(out supMode);

				//ポータブルの場合は再認証なし
				if (deviceType != DeviceTypeKind.PORTABLE)
				{
					return;
				}

				//スタンドアロンの場合は再認証なし
				if ((devMode & DeviceMode.STAND_ALONE) > 0)
				{
					return;
				}

				//スタンドアロン機能が無い場合は処理をしない
				if ((supMode & 8u) == 0)
				{
					return;
				}

				//認証回避が未実施か
				if ((devMode & DeviceMode.SECURITY) == 0)
				{
					targetDevice.Reconnect(SetModeKind.AUTHORITY);
				}
				else
				{
					targetDevice.Reconnect(SetModeKind.DATA_ONLY_DETACH);
				}              
			}
			if (returnValue != ResultCode.SUCCESS)
			{
				Log.Output(Log.LogType.Error, "DeviceCommonSettingsGeneralDetailUC", "UpdateDataToDeviceForStandalone", "Common Settings - General情報の設定に失敗");
			}
		}



        /// <summary>
        /// デバイスロック情報更新（終了）
        /// </summary>
        /// <param name="updateInfo"></param>
        private void ExitUpdateDeviceLockInformation(UpdateDeviceDataInfo updateInfo)
        {
			//処理中表示閉じる
            if (dlgAutoUpdate != null && dlgAutoUpdate.Visible)
            {
                // Hides the progress dialog first; its ShowDialog in the caller returns once this
                // call chain unwinds back to its message loop.
                dlgAutoUpdate.Close();
            }

			//終了表示
			Log.Output(Log.LogType.Info, CLASSNAME, "ExitUpdateDeviceLockInformation", "終了画面表示");
			PopupDialog dlgComplete = new PopupDialog();
			dlgComplete.ImageIcon = Accessor.GetImage("DM_TM_Icon_DS_5000_22");
			//"デバイスへの自動更新を終了しました。"
			dlgComplete.SetText(Glossary.GetString(SID.SID_AUTO_UPDATE_END), 9, false);
			dlgComplete.StartPosition = FormStartPosition.CenterParent;
			// The completion dialog is modal as well, so the callback and the list cleanup below
			// wait until the user dismisses it.
			dlgComplete.ShowDialog();
			dlgComplete.Dispose();


			//終了通知（リストから該当デバイスのアップデート項目を削除）
			if (FinisheAutoUpdate != null)
			{
				AutoUpdateEventArgs updateData = null;
				// Finds the first pending entry for this device, skipping entries whose section
				// cannot be entered, so the callback reports the merged event type.
				for (int i = 0; i < updateDeviceList.Count; i++)
				{
					AutoUpdateEventArgs updateEvent = updateDeviceList[i];
					using (AutoCriticalSection updateTargetCS = new AutoCriticalSection(updateEvent.updateTargetDevice))
					{
						if (updateTargetCS.IsEnable() == false)
						{
							continue;
						}

						if (updateEvent.updateTargetDevice.Equals(updateInfo.targetDevice))
						{
							updateData = updateEvent;
							break;
						}
					}
				}
				if (updateData != null)
				{
					if ((invokeControl != null) && (invokeControl.Created == true))
					{
						invokeControl.Invoke(new MethodInvoker(() =>
						{
							// Raised through Invoke on the control's thread, and before the entry
							// is removed, so the callback still sees the device as pending.
							FinisheAutoUpdate(this, updateData);
						}));
					}
					// Runs only when a handler is attached and a matching entry was found.
					updateDeviceList.Remove(updateData);
				}
			}
		}

		/// <summary>
		/// デバイスロック情報更新（旧機種向け）
		/// </summary>
		/// <param name="updateInfo"></param>
		private void UpdateDeviceInfo_Classic(UpdateDeviceDataInfo updateInfo)
		{
			// Follows the same show, queue and wait pattern as UpdateLockInformation, but for
			// classic devices.
			Log.Output(Log.LogType.Info, CLASSNAME, "UpdateDeviceInfo_Classic", "処理開始");

			//処理中表示
			dlgAutoUpdate = new PopupDialog();
			dlgAutoUpdate.ImageIcon = Accessor.GetImage("DM_TM_Icon_DS_5000_22");
			//"デバイスデータを\n自動更新しています．\nしばらくお待ちください．"
			dlgAutoUpdate.SetText(Glossary.GetString(SID.SID_AUTO_UPDATE_PROCESS), 9, false);
			dlgAutoUpdate.StartPosition = FormStartPosition.CenterParent;

            // The queued item marshals the classic write back through invokeControl while the
            // dialog below is shown.
            ThreadPool.QueueUserWorkItem(new WaitCallback(ExecuteUpdateDeviceInfo_Classic), updateInfo);

			Log.Output(Log.LogType.Info, CLASSNAME, "UpdateDeviceInfo_Classic", "処理画面表示");
			// Returns once the classic helper closes the dialog through CloseAutoUpdateDialog or
			// ExitUpdateDeviceLockInformation.
			dlgAutoUpdate.ShowDialog();

			dlgAutoUpdate.Dispose();
			dlgAutoUpdate = null;

		}

		/// <summary>
		/// 表示スレッド作成(Classic)
		/// </summary>
		/// <param name="obj"></param>
		private void ExecuteUpdateDeviceInfo_Classic(object obj)
		{
			// If the control is not created, the classic helper does not run at all.
			if ((invokeControl != null) && (invokeControl.Created == true))
			{
				invokeControl.Invoke(new MethodInvoker(() =>
					{
						ExecuteUpdateDeviceLockInfoHelper_Classic(obj);
					} 
				));
			}
		}

		/// <summary>
		/// 処理内容(Classic)
		/// </summary>
		/// <param name="obj"></param>
		private void ExecuteUpdateDeviceLockInfoHelper_Classic(object obj)
		{
			// Works like the current-device helper, but in the classic write order.
			using (AutoCriticalSection deviceCS = new AutoCriticalSection(((UpdateDeviceDataInfo)obj).targetDevice))
			{
				UpdateDeviceDataInfo updateInfo = obj as UpdateDeviceDataInfo;

				// Early exits close the progress dialog so the waiting caller can continue.
				if (deviceCS.IsEnable() == false)
				{
					CloseAutoUpdateDialog();
					return;
				}

				if ((updateInfo == null) || updateInfo.targetDevice == null || updateInfo.updateDataList == null)
				{
					CloseAutoUpdateDialog();
					return;
				}

				Log.Output(Log.LogType.Info, CLASSNAME, "ExecuteUpdateDeviceLockInfoHelper_Classic", "処理開始");

				//クラシック機種用の更新
				foreach (object data in updateInfo.updateDataList)
				{
					if (data is BasicAuthorInfo)
					{
						//最後に更新をかける
					}
					else if (data is BasicFolderInfo)
					{
						BasicFolderInfo folder = (BasicFolderInfo)data;
						UpdateBasicFolderInfo(updateInfo.targetDevice, folder);

					}
					else if (data is GeneralMenuInfo)
					{
						GeneralMenuInfo generalMenu = (GeneralMenuInfo)data;
						UpdateGeneralMenuInfo(updateInfo.targetDevice, generalMenu);
					}
					else if (data is VoiceRecordInfo)
					{
						VoiceRecordInfo voiceRec = (VoiceRecordInfo)data;
						UpdateVoiceRecordInfo(updateInfo.targetDevice, voiceRec);
					}
					else if (data is VoiceDisplayInfo)
					{
						VoiceDisplayInfo voicePresentation = (VoiceDisplayInfo)data;
						UpdateVoiceDisplayInfo(updateInfo.targetDevice, voicePresentation);
					}
					else if (data is AuthorIDTable)
					{
						AuthorIDTable authorID = (AuthorIDTable)data;
						UpdateAuthorIDTable(updateInfo.targetDevice, authorID);
					}
					else if (data is WorkTypeIDTable)
					{
						WorkTypeIDTable worktype = (WorkTypeIDTable)data;
						UpdateWorkTypeIDTable(updateInfo.targetDevice, worktype);
					}
					else
					{

					}
				}

				//認証情報だけDevice側への名称登録カウントアップ処理があるためFlush直前に処理する
				updateInfo.targetDevice.Flush();

				// After the single Flush, the first job database object is written, then the first
				// basic author object.
				foreach (object data in updateInfo.updateDataList)
				{
					if (data is JobDatabaseInfo)
					{
						JobDatabaseInfo jobDatabase = (JobDatabaseInfo)data;
						UpdateJobDatabaseInfo(updateInfo.targetDevice, jobDatabase, UpdateOption.UPDATE_OPTION_VIA_STANDALONE);
						break;
					}
				}

				foreach (object data in updateInfo.updateDataList)
				{
					if (data is BasicAuthorInfo)
					{
						BasicAuthorInfo basicAuthor = (BasicAuthorInfo)data;
						UpdateBasicAuthorInfo(updateInfo.targetDevice, basicAuthor, UpdateOption.UPDATE_OPTION_VIA_STANDALONE);
						break;
					}
				}
				Log.Output(Log.LogType.Info, CLASSNAME, "ExecuteUpdateDeviceLockInfoHelper_Classic", "処理終了");

				// This already runs on the invoke thread, so the exit and completion handling
				// finish while the device section is still held.
				if ((invokeControl != null) && (invokeControl.Created == true))
				{
					invokeControl.Invoke(new MethodInvoker(() =>
					 {
						 ExitUpdateDeviceLockInformation(updateInfo);
					 }
					));
				}
			}
		}

		#endregion

	}
}
