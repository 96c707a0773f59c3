/*
 * Handles device-connection events, plus the dictation main window's closing, menus, toolbars and
 * accessibility. When a device connects, DeviceController_DeviceConnectionNotify filters the event
 * and then either shows the device setup wizard at once or queues the event in connectDevices
 * while another window is in front. activated_Form and DisplayDeviceWizard later drain that queue.
 * The isDisplayDeviceWizard flag is set while a device wizard is modal, so further connect events
 * are dropped. StartWizard, IsWizardFeasibleMode and IsStartupWizard share license, setting and
 * administrator gates, and they lazily load optionManager and OptionOtherData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.FileOperationLib;
using DSS.GUIControlLib;
using static DSS.GUIControlLib.OptionDialog.DeviceSettingUC;
using DSS.GUIControlLib.Wizard;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.App.DictationModule
{
	/// <summary>
	/// DM用のメインフォーム
	/// </summary>
	public partial class MainWindow : Form
	{
		#region DM追加処理
		#region FormのActiveにした時の処理
		/// <summary>
		/// Runs when the form becomes active and shows the device wizard for a connect event that
		/// was queued while another window was in front. Entries were already filtered by the
		/// connection handler before being queued. Only the first queued device gets a wizard, and
		/// then the whole queue is cleared.
		/// </summary>
		private void activated_Form(System.Object sender, EventArgs e)
		{
			MethodBase mb = MethodBase.GetCurrentMethod();
			Log.Output(Log.LogType.DEBUG, mb, "DM Active");
			if (connectDevices.Count > 0)
			{
				// While a modeless dialog is open the queue is left intact, so a later activation
				// can still process it.
				if (modelessDialogFlag)
				{
					return;
				}
				// The wizard is shown only when GetWindow with this command finds no window for
				// the form's handle and the form is visible; otherwise the entry stays queued.
				if (GetWindow(this.Handle, 6) == IntPtr.Zero && this.Visible)
				{
					Log.Output(Log.LogType.DEBUG, mb, "Activated Event Close");
					// メインフォームをトップに戻すように細工
					this.TopMost = true;
					this.TopMost = false;
					this.Activate();
					DeviceController.DeviceConnectEventArgs connectDeviceData = connectDevices[0];
					StartDeviceWizard(connectDeviceData.targetDevice);
					connectDevices.Clear();
				}
			}
		}
		#endregion
		#region DeviceControllerの処理
		/// <summary>
		/// デバイス接続状態変更イベント
		/// </summary>
		/// <param name="Sender">イベント送信者（未使用）</param>
		/// <param name="e">接続情報</param>
		private void DeviceController_DeviceConnectionNotify(
			object Sender,
			DeviceController.DeviceConnectEventArgs e)
		{
			// A firmware update is requested for every connect before any of the wizard gates
			// below, so it happens even when no wizard will be shown.
			if (e.connectEvent == DeviceController.DeviceConnectEvent.Connect)
			{
				RequestToUpdateFirmware(e.targetDevice);
			}
			// These gates apply to disconnects too, so a queued entry is removed only when the
			// wizard check and device-type check pass, no device wizard is displayed, and the
			// model has no executed record.
			if (!wkaDataField.DeviceEvent.DeviceWizardCheck())
			{
				return;
			}
			// WXFはデバイス接続中でもウィザードを表示しないために追加
			if (!IsTargetDeviceToDeviceSetupWizard(e.targetDevice))
			{
				return;
			}
			// isDisplayDeviceWizard is true while a StartDeviceWizard call is inside ShowDialog,
			// so a connect arriving then is neither shown nor queued.
			if (isDisplayDeviceWizard)
			{
				return;
			}
			if (IsDeviceWizardExcuted(e.targetDevice))
			{
				return;
			}
			MethodBase mb = MethodBase.GetCurrentMethod();
			if (e.connectEvent == DeviceController.DeviceConnectEvent.Connect)
			{
				Log.Output(Log.LogType.DEBUG, mb, "Device Connect");
				// ActiveForm differs from this when another form of the application is active or
				// when the application is not active at all; the else branch then decides between
				// raising the form and queueing.
				if (Form.ActiveForm == this)
				{
					Log.Output(Log.LogType.DEBUG, mb, "Form Active");
					StartDeviceWizard(e.targetDevice);
				}
				else
				{
					Log.Output(Log.LogType.DEBUG, mb, "Form Not Active");
					if (GetWindow(this.Handle, 6) == IntPtr.Zero && this.Visible)
					{
						Log.Output(Log.LogType.DEBUG, mb, "Form Child Window Nothing");
						// メインフォームをトップに戻すように細工
						this.TopMost = true;
						this.TopMost = false;
						this.Activate();
						StartDeviceWizard(e.targetDevice);
					}
					else
					{
						Log.Output(Log.LogType.DEBUG, mb, "Form Child Window Active");
						// A window is in front of the form, so the event is kept until the form is
						// next activated or DisplayDeviceWizard runs.
						connectDevices.Add(e);
					}
				}
			}
			else if (e.connectEvent == DeviceController.DeviceConnectEvent.Disconnect)
			{
				Log.Output(Log.LogType.DEBUG, mb, "Device Disconnect");
				if (connectDevices.Count > 0)
				{
					// Devices are compared by reference, and only the first matching entry is
					// removed; for example, a queue of [A, B] becomes [A] when B disconnects.
					bool find = false;
					int i = 0;
					for (; i < connectDevices.Count; i++)
					{
						if (connectDevices[i].targetDevice == e.targetDevice)
						{
							find = true;
							break;
						}
					}
					if (find)
					{
						connectDevices.RemoveAt(i);
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// スタートアップウィザード表示しているかどうか確認
		/// </summary>
		/// <returns>表示しているかどうかのフラグ</returns>
		private bool StartWizard()
		{
			// 評価版のラインセンスチェック
			if (DSS.GUIControlLib.CommonMethods.LicenseType != CommonMethods.LicenseCheckType.VALID_LICENSE)
			{
				return false;
			}
			// 設定「スタートウィザードを起動する」チェック
			if (OptionManagement.ExternalSettings.IsDisabledStartupWizard())
			{
				return false;
			}
			// optionManager and OptionOtherData are loaded lazily from UtilDataManager, and the
			// wizard is skipped if either is still null. Any early return also skips recording the
			// first-start flags at the end.
			if (optionManager == null)
			{
				optionManager = UtilDataManager.GetInstance().OptionManager;
				if (optionManager == null)
				{
					return false;
				}
			}

			if (OptionOtherData == null)
			{
				OptionOtherData = UtilDataManager.GetInstance().UserOtherSettings;
				if (OptionOtherData == null)
				{
					return false;
				}
			}

			// MasterCGUIのCommonMethods
			if (optionManager.ManagementType == SystemManagementType.ENTERPRISE_SYSTEM)
			{
				if (!CommonMethods.IsAnAdministrator())
				{
					return false;
				}
			}
			// ダイアログを表示
			CfgApplicationStatus cfg = null;
			optionManager.GetCfgApplicationStatus(out cfg);
			if (cfg == null)
			{
				return false;
			}
			bool ret = false;
			// The wizard runs only when the stored status value is 1. The splash screen is hidden
			// for its duration and shown again afterwards, and ret becomes true only on this path.
			if (cfg.uiStartupWizard == 0x1)
			{
				bool isDevSet = false;
				Device device = null;
				CfgWfAuthorID authorId = null;
				splush.Visible = false;
				// DM/TM共通
				using (WizardFormDm wizard = new WizardFormDm(optionManager, true))
				{
					wizard.IsFirstStartBothDmAndTm = false;
					wizard.ShowDialog(this);
					// These are read before the using block ends because the device wizard needs
					// the author ID and device chosen here; ShowDialog does not dispose the form,
					// so its properties stay readable.
					isDevSet = wizard.IsViewDeviceSetupWizard;
					if (isDevSet)
					{
						authorId = wizard.DeviceSetAuthorID;
						device = wizard.CurrentDevice;
					}
					FileOperation fileOperation = AppCoreModule.GetFileOperation();
					if (fileOperation != null)
					{
						// Settings changed in the wizard are applied to file operations before the
						// next wizard opens, and the same is done after the device wizard.
						fileOperation.ApplyOptionSetting();
					}
					ret = true;
				}
				if (isDevSet)
				{
					// デバイス接続設定
					using (WizardFormDevice wizard = new WizardFormDevice(optionManager, authorId, device))
					{
						wizard.ShowDialog(this);
						// オプション反映
						FileOperation fileOperation = AppCoreModule.GetFileOperation();
						if (fileOperation != null)
						{
							fileOperation.ApplyOptionSetting();
						}
					}
				}
				splush.Visible = true;
			}
			//第1回目の起動終了情報を記録
			OptionOtherData.uiAlreadyStarted = (uint)0x01;
			OptionOtherData.uiAfterUpdrad = (uint)0x0;
			return ret;
		}
		/// <summary>
		/// スタートアップウィザードを確認している事かどうか
		/// </summary>
		/// <returns>スタートアップウィザードを表示しているかどうかのフラグ</returns>
		private bool IsWizardFeasibleMode()
		{
			// Runs the same gates as StartWizard without showing anything, with the same side
			// effect of loading optionManager and OptionOtherData when they are null. Returns true
			// only when every gate passes.
			bool ret = true;
			// 評価版のラインセンスチェック
			if (DSS.GUIControlLib.CommonMethods.LicenseType != CommonMethods.LicenseCheckType.VALID_LICENSE)
			{
				return false;
			}
			// 設定「スタートウィザードを起動する」チェック
			if (OptionManagement.ExternalSettings.IsDisabledStartupWizard())
			{
				return false;
			}
			if (optionManager == null)
			{
				optionManager = UtilDataManager.GetInstance().OptionManager;
				if (optionManager == null)
				{
					return false;
				}
			}

			if (OptionOtherData == null)
			{
				OptionOtherData = UtilDataManager.GetInstance().UserOtherSettings;
				if (OptionOtherData == null)
				{
					return false;
				}
			}

			// MasterCGUIのCommonMethods
			if (optionManager.ManagementType == SystemManagementType.ENTERPRISE_SYSTEM)
			{
				if (!CommonMethods.IsAnAdministrator())
				{
					return false;
				}
			}
			return ret;
		}

		/// <summary>
		/// スタートアップウィザードを確認している事かどうか
		/// </summary>
		/// <returns>スタートアップウィザードを表示しているかどうかのフラグ</returns>
		private bool IsStartupWizard()
		{
			// Reads only the stored startup wizard setting. optionManager is dereferenced without
			// a null check, so it must already be loaded, for example by IsWizardFeasibleMode.
			bool ret = false;
			// ダイアログを表示
			CfgApplicationStatus cfg = null;
			optionManager.GetCfgApplicationStatus(out cfg);
			if (cfg == null)
			{
				return false;
			}
			if (cfg.uiStartupWizard == 0x1)
			{
				ret = true;
			}
			return ret;
		}
		/// <summary>
		/// デバイス接続設定ウィザード表示
		/// </summary>
		/// <returns>表示しているかどうかのフラグ</returns>
		private bool StartDeviceWizard()
		{
			// iniに設定「デバイスセットアップを起動する」チェック
			if (OptionManagement.ExternalSettings.IsDisabledDeviceSetupWizard())
			{
				return false;
			}
			bool ret = false;
			// With no controller instance the device list stays empty, and the method returns
			// false without showing a wizard.
			DeviceController device = DeviceController.GetInstance(false);
			Device[] devices = new Device[0];
			// 接続中
			if (device != null)
			{
				device.GetDeviceList(out devices);
			}
			// 処理中のデバイスの場合は、ウィザードが表示されない不具合
			// デバイス未接続の場合であれば、すぐ表示する処理を追加
			Device simpleDevice;
			if (devices.Length != 0)
			{
				// WizardFormDevice chooses at most one device from the connected list, and a null
				// result means no wizard is shown.
				WizardFormDevice.GetDeviceWizardUnexecutedModle(out simpleDevice, devices);
				
				if (simpleDevice != null)
				{
					// The flag is raised around the modal dialog so
					// DeviceController_DeviceConnectionNotify ignores connect events while the
					// wizard is open. It is cleared only after the dialog has been disposed.
					isDisplayDeviceWizard = true;
					using (WizardFormDevice wizard = new WizardFormDevice(optionManager, simpleDevice))
					{
						wizard.ShowDialog();
						// オプション反映
						FileOperation fileOperation = AppCoreModule.GetFileOperation();
						if (fileOperation != null)
						{
							fileOperation.ApplyOptionSetting();
						}
						ret = true;
					}
					isDisplayDeviceWizard = false;
				}
			}
			return ret;
		}
		/// <summary>
		/// デバイス接続設定ウィザード表示
		/// </summary>
		/// <param name="targetDevice">処理対象デバイス</param>
		/// <returns>ウィザードを表示したか判定フラグ、TRUE：した、FALSE：してない</returns>
		private bool StartDeviceWizard(Device targetDevice)
		{
			bool ret = false;
			// Shows the wizard for the given device with the same flag handling and option reapply
			// as the parameterless overload. A null device returns false and shows nothing.
			if (targetDevice != null)
			{
				isDisplayDeviceWizard = true;
				using (WizardFormDevice wizard = new WizardFormDevice(optionManager, targetDevice))
				{
					wizard.ShowDialog();
					// オプション反映
					FileOperation fileOperation = AppCoreModule.GetFileOperation();
					if (fileOperation != null)
					{
						fileOperation.ApplyOptionSetting();
					}
					ret = true;
				}
				isDisplayDeviceWizard = false;
			}
			return ret;
		}

		/// <summary>
		/// デバイス接続ウィザード表示
		/// </summary>
		private void DisplayDeviceWizard()
		{
			// 表示すべきデバイス接続ウィザードの表示
			if (connectDevices.Count > 0)
			{
				// Only the first queued event is considered. If its model already has an executed
				// record, nothing is shown and the queue is kept; otherwise the wizard is shown
				// and every queued entry is discarded, including entries for other devices.
				DeviceController.DeviceConnectEventArgs connectDeviceData = connectDevices[0];
				if (!IsDeviceWizardExcuted(connectDeviceData.targetDevice))
				{
					StartDeviceWizard(connectDeviceData.targetDevice);
					connectDevices.Clear();
				}
			}
		}

        /// <summary>
        /// デバイス設定ウィザードの表示の対象対象かどうか確認
        /// </summary>
        /// <param name="targetDevice">指定処理対象デバイス</param>
        /// <returns>表示対象かどうか、TRUE：対象、FALSE：対象ではない</returns>
        private bool IsTargetDeviceToDeviceSetupWizard(Device targetDevice)
		{
			// The device is first mapped to a general DeviceType, and that type alone decides
			// eligibility.
			DeviceType uiDeviceType;
			WizardFormDevice.GetDeviceTypeSupportGeneral(targetDevice, out uiDeviceType);
			return WizardFormDevice.IsTargetDeviceToDeviceSetupWizard(uiDeviceType);
		}

		/// <summary>
		/// デバイスウィザードが表示した事かどうか判定
		/// </summary>
		/// <param name="targetDevice">指定処理対象デバイス</param>
		/// <returns>表示したかどうか、TRUE：対象、FALSE：対象ではない</returns>
		private bool IsDeviceWizardExcuted(Device targetDevice)
		{
			bool ret = false;
			string modelName;
			// The record lives in DeviceWizardExcuted.xml in the profile folder. Only the model
			// name and file path are passed, not the device, so two devices reporting the same
			// model name are looked up identically.
			targetDevice.GetModelName(out modelName);
			string filePath = Path.Combine(
				UtilDataManager.GetInstance().OptionManager.GetProfileFolderPath(),
				"DeviceWizardExcuted.xml");
			if (WizardFormDevice.IsDeviceWizardExcuted(modelName, filePath))
			{
				ret = true;
			}
			return ret;
		}

        #region ファイルのが閉じるときのイベント処理

        private void MainWindow_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// While IsRealTimeVRProcessing is set the close is refused outright, and nothing else
			// in this handler runs.
			if(wkaDataField.FileEvent.IsRealTimeVRProcessing)
			{
				e.Cancel = true;
				return;
			}
			// Each pending-work state is captured into a field. fileOperationEndFlg enters the
			// test negated, so a false value counts as pending work like the other flags being
			// true.
			sendReceiveFlg = wkaDataField.ToolsEvent.IsProcessing;
			uploadFlg = fileOperation.IsUploadingToServer();
			fileOperationEndFlg = wkaDataField.GetIsFileOperationEndProcess();
			bool isWaitForVRManagerCleanUp = IsWaitForVRManagerCleanUp();
			isAdaptationDataMoving = fileOperation.IsAdaptationDataMoving;
			isAddingToRecognitionQueue = fileOperation.IsAddToRecognitionProcessing;
			isAddingDictationProperty = fileOperation.IsAddDictationpropertyProcessing;

			// 獲得中のメソッド名を取得
			MethodBase mb = MethodBase.GetCurrentMethod();
			// 他機能の処理中に終了した場合の対応
			if (sendReceiveFlg || isAdaptationDataMoving || isAddingToRecognitionQueue || isAddingDictationProperty || uploadFlg ||
				 !fileOperationEndFlg || isWaitForVRManagerCleanUp)
			{
				Log.Output(Log.LogType.DEBUG, mb, "待機処理開始");
				// If any work is pending, the close is cancelled and, when the window is visible,
				// it is hidden after Terminate. Three recognition-related processes are told to
				// end, and StartWaitingProcess takes over the shutdown.
				uploadCheck = true;
				// 送受信処理を中断し強制終了
				if (this.Visible)
				{
					//送受信閉じるのボタンを押した処理作成
					Terminate();
					this.Hide();
				}

				// 強制終了するので「戻り」で終了
				e.Cancel = true;
				// 認識関連のスレッドはここで中断しておき待機フォームで終了チェックふる
				fileOperation.EndAddDictationPropertyProcess();
				fileOperation.EndAdaptationDataMoving();
				fileOperation.EndAddtoRecognitionQueuing();
				StartWaitingProcess();

			}

			Log.Output(Log.LogType.DEBUG, mb, "フォームが閉じるイベント実行");
			// These toolbar reads run on every pass through the handler, including when the close
			// has just been cancelled for the waiting process.
			ReadStandardToolbarInfo();
			ReadEditToolbarInfo();
			ReadMailToolbarInfo();
			ReadVoiceToolbarInfo();

		}

		
		/// <summary>
		/// VRManager の CleanUp 待ちが必要かどうか
		/// </summary>
		private bool IsWaitForVRManagerCleanUp()
		{
			// A wait is needed only when a VRManager exists and its cleanup has not yet been
			// called once; after that first call the close no longer waits on it.
			bool ret = false;
			if (VREditorManager.VRManager != null && !isVRManagerCleanUpCalledOnce)
			{
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// すべてのドロップダウンメニューを閉じるイベント
		/// </summary>
		private void DropDownCancell(System.Object sender, System.EventArgs e)
		{
			Log.Output(Log.LogType.DEBUG, "DictationModule.MainWindow", "DropDownCancell", "開かれているドロップダウンメニューを閉じるイベント発生");
			// ハンドラ設定の前になるので、手動で変更
			fileMenuItem.DropDown.Close();
			folderMenuItem.DropDown.Close();
			editMenuItem.DropDown.Close();
			viewMenuItem.DropDown.Close();
			playMenuItem.DropDown.Close();
			toolsMenuItem.DropDown.Close();
			deviceToolStripMenuItem.DropDown.Close();

			helpMenuItem.DropDown.Close();
		}
		/// <summary>
		/// ドロップダウンを閉じるイベント
		/// </summary>
		private void MenuItem_DropDownClosed(object sender, EventArgs e)
		{
			// Only a ToolStripMenuItem sender is handled. Its whole item tree is re-enabled once
			// the dropdown closes, so every nested menu item ends up Enabled whatever state it had
			// while open.
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if (menuItem == null)
			{
				return;
			}
			// 有効にする
			AllItemEnable(menuItem.DropDownItems);
		}

		/// <summary>
		///  For all Items in List - Enable
		/// </summary>
		private void AllItemEnable(ToolStripItemCollection collection)
		{
			if (collection == null)
			{
				return;
			}
			// Walks the tree depth first, and separators and any item that is not a
			// ToolStripMenuItem are left unchanged. For example, for File > Export > Pdf, File's
			// collection enables Export and then recurses to enable Pdf.
			foreach (var item in collection)
			{
				// 区切りは省く
				if (item is ToolStripSeparator)
				{
					continue;
				}
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if (menuItem != null)
				{
					menuItem.Enabled = true;
					// さらにドロップダウンがあるなら再帰検索
					if (menuItem.DropDownItems != null &&
						 menuItem.DropDownItems.Count > 0)
					{
						AllItemEnable(menuItem.DropDownItems);
					}
				}
			}
		}
		#endregion

		private void dictationTreeView_ChangeFolder()
		{
			sortByMenuItem_DropDownOpening(this, new EventArgs());
		}

		#region メール付加送受信の処理

		private void MailStartControl()
		{
			Log.Output(Log.LogType.DEBUG, "DictationModule.MainWindow", "MailStartControl", "メール送信後）メール送信不可イベント発生");
			// The send/receive split button stays disabled from MailStartControl until
			// MailEndControl runs.
			SendRecerveSplitButton.Enabled = false;
		}
		private void MailEndControl()
		{
			Log.Output(Log.LogType.DEBUG, "DictationModule.MainWindow", "MailEndControl", "メール送信後）メール送信有効イベント発生");
			SendRecerveSplitButton.Enabled = true;
		}
		#endregion

		/// <summary>
		/// アイコンサイズのゲッタ、セッタ
		/// ツールバーにあるアイコンの大きさ
		/// </summary>
		public CommonMethods.IconSize IconSize
		{
			get { return iconSize; }
			set
			{
				// The backing field is stored even when OptionOtherData is null, but then the
				// persisted uiIconSize (0 small, 1 large) and the icon swap do not happen. A value
				// other than SMALL or LARGE changes neither.
				iconSize = value;
				if (value == CommonMethods.IconSize.SMALL)
				{
					if (OptionOtherData != null)
					{
						OptionOtherData.uiIconSize = 0x00;
						SetSmallIcon();
					}
				}
				else if (value == CommonMethods.IconSize.LARGE)
				{
					if (OptionOtherData != null)
					{
						OptionOtherData.uiIconSize = 0x01;
						SetLargeIcon();
					}
				}
				ToolItem_Enable();
				// Height is 25 for small icons and 35 otherwise. A toolbar with no items loses
				// AutoSize and gets a fixed 5 by height size, so an empty edit toolbar at small
				// size becomes 5x25; toolbars with items size themselves.
				int height = 0; //ツールバーアイコンによるサイズ設定用
				if (iconSize == CommonMethods.IconSize.SMALL)
				{
					height = 25;
				}
				else
				{
					height = 35;
				}
				//標準ツールバー
				if (StandardToolbar.Items.Count < 1)
				{
					StandardToolbar.AutoSize = false;
					StandardToolbar.Size = new Size(5, height);
				}
				else
				{
					StandardToolbar.AutoSize = true;
				}
				//編集ツールバー
				if (editToolbar.Items.Count < 1)
				{
					editToolbar.AutoSize = false;
					editToolbar.Size = new Size(5, height);
				}
				else
				{
					editToolbar.AutoSize = true;
				}
				//送受信ツールバー
				if (MailToolbar.Items.Count < 1)
				{
					MailToolbar.AutoSize = false;
					MailToolbar.Size = new Size(5, height);
				}
				else
				{
					MailToolbar.AutoSize = true;
				}
				//音声再生ツールバー
				if (VoiceToolbar.Items.Count < 1)
				{
					VoiceToolbar.AutoSize = false;
					VoiceToolbar.Size = new Size(5, height);
				}
				else
				{
					VoiceToolbar.AutoSize = true;
				}
			}
		}

		#region Accessibility対応

		/// <summary>
		/// フォームアクセシビリティ設定
		/// </summary>
		private void SetAccessibility()
		{
			this.AccessibleRole = AccessibleRole.Application;
			UpdateAccessibleName();
		}

		/// <summary>
		/// スクリーンリーダー向けに名前を更新する。
		/// </summary>
		private void UpdateAccessibleName()
		{
			// The accessible name comes from GetTitleBaseString rather than from Text, so it does
			// not follow whatever title string is passed in.
			AccessibleName = GetTitleBaseString();
		}

		private void SetWindowTitle(string title)
		{
			// Going through this method refreshes AccessibleName each time the title changes;
			// setting Text directly would not.
			Text = title;
			UpdateAccessibleName();
		}
		#endregion

		#region ツールバーコンテキストメニュー作成
		/// <summary>
		/// ツールバーコンテキストメニュー作成
		/// </summary>
		private void Create_Context()
		{
			Log.Output(Log.LogType.DEBUG, "DictationModule.MainWindow", "Create_Context", "ツールバーコンテキストメニュー作成");
			// Each of the four context menus mirrors its toolbar. Items with empty Text are
			// skipped, and index tracks the context-menu position separately from i; for example,
			// toolbar items [Open, "", Save] give context items 0 Open and 1 Save, each carrying
			// the toolbar item's Name. Because index starts at 0, each context menu must be empty
			// before this runs, or the Names land on the wrong items.
			int index = 0;
			for (int i = 0; i < StandardToolbar.Items.Count; i++)
			{
				if (StandardToolbar.Items[i].Text != "")
				{
					StandardContext.Items.Add(StandardToolbar.Items[i].Text, StandardToolbar.Items[i].Image, new EventHandler(StandardContextIvent));
					StandardContext.Items[index].Name = StandardToolbar.Items[i].Name;
					ToolStripMenuItem itemTemp = (ToolStripMenuItem)StandardContext.Items[index];
					index++;
				}
			}
			ToolStripSeparator separator1 = new ToolStripSeparator();
			StandardContext.Items.Add(separator1);
			// Every context menu ends with a separator and a reset entry labelled from the
			// glossary, wired to that toolbar's reset handler.
			StandardContext.Items.Add(Glossary.GetString(Glossary.ID.UTK01309), null, new EventHandler(StandardContextReset));

			index = 0;
			for (int i = 0; i < editToolbar.Items.Count; i++)
			{
				if (editToolbar.Items[i].Text != "")
				{
					Editcontext.Items.Add(editToolbar.Items[i].Text, editToolbar.Items[i].Image, new EventHandler(EditContextIvent));
					Editcontext.Items[index].Name = editToolbar.Items[i].Name;
					ToolStripMenuItem itemTemp = (ToolStripMenuItem)Editcontext.Items[index];
					index++;
				}
			}
			ToolStripSeparator seperator2 = new ToolStripSeparator();
			Editcontext.Items.Add(seperator2);
			Editcontext.Items.Add(Glossary.GetString(Glossary.ID.UTK01309), null, new EventHandler(EditContextReset));

			index = 0;
			for (int i = 0; i < MailToolbar.Items.Count; i++)
			{
				if (MailToolbar.Items[i].Text != "")
				{
					Mailcontext.Items.Add(MailToolbar.Items[i].Text, MailToolbar.Items[i].Image, new EventHandler(MailcontextIvent));
					Mailcontext.Items[index].Name = MailToolbar.Items[i].Name;
					ToolStripMenuItem itemTemp = (ToolStripMenuItem)Mailcontext.Items[index];
					index++;
				}
			}
			ToolStripSeparator seperator3 = new ToolStripSeparator();
			Mailcontext.Items.Add(seperator3);
			Mailcontext.Items.Add(Glossary.GetString(Glossary.ID.UTK01309), null, new EventHandler(MailContextReset));

			index = 0;
			for (int i = 0; i < VoiceToolbar.Items.Count; i++)
			{
				if (VoiceToolbar.Items[i].Text != "")
				{
					Voicecontext.Items.Add(VoiceToolbar.Items[i].Text, VoiceToolbar.Items[i].Image, new EventHandler(VoiceContextEvent));
					Voicecontext.Items[index].Name = VoiceToolbar.Items[i].Name;
					ToolStripMenuItem itemTemp = (ToolStripMenuItem)Voicecontext.Items[index];
					index++;
				}
			}
			ToolStripSeparator seperator4 = new ToolStripSeparator();
			Voicecontext.Items.Add(seperator4);
			Voicecontext.Items.Add(Glossary.GetString(Glossary.ID.UTK01309), null, new EventHandler(VoiceContextReset));
		}
		#endregion
		/// <summary>
		/// OptionManagerから追加発信者情報取得
		/// </summary>
		public void SetMailProfile()
		{
			ArrayList profileAll = null;
			List<CfgMfEmailProfile> profileDM = new List<CfgMfEmailProfile>();
			optionManager = UtilDataManager.GetInstance().OptionManager;
			profileAll = UtilDataManager.GetInstance().CfgMfEmailProfileList;
			// When no profile list exists the method returns before clearing the menus, so entries
			// built earlier stay.
			if (profileAll == null)
			{
				Log.Output(Log.LogType.DEBUG, "DictationModule.MainWindow", "SetMailProfile", "OptionManagerに登録されているプロファイルがない");
				return;
			}
			foreach (CfgMfEmailProfile profile in profileAll)
			{
				profileDM.Add(profile);
			}
			// Both dropdowns are cleared and filled in the same order, so index i refers to the
			// same profile in each when the checked entry is set below.
			submitForEmailMenuItem.DropDownItems.Clear();
			SubmitEMailSplitButton.DropDownItems.Clear();
			for (int i = 0; i < profileDM.Count; i++)
			{
				submitForEmailMenuItem.DropDownItems.Add(
					(string)profileDM[i].strProfileName.Clone(),
					null,
					new EventHandler(this.submitForEmailMenuItem_Click));
				SubmitEMailSplitButton.DropDownItems.Add(
					(string)profileDM[i].strProfileName.Clone(),
					null,
					new EventHandler(this.submitForEmailMenuItem_Click));

				// The profile whose ID equals uiSendViaEmailProfile is checked in both lists, so
				// OptionOtherData must be non-null here. If either added item is not a
				// ToolStripMenuItem, the method returns without calling
				// ToolsEvent_SelectProfileChange.
				if (profileDM[i].uiProfileId == OptionOtherData.uiSendViaEmailProfile)
				{
					ToolStripMenuItem menuItem = submitForEmailMenuItem.DropDownItems[i] as ToolStripMenuItem;
					ToolStripMenuItem menuItemSplit = SubmitEMailSplitButton.DropDownItems[i] as ToolStripMenuItem;
					if (menuItem == null || menuItemSplit == null)
					{
						return;
					}
					menuItem.Checked = true;
					menuItemSplit.Checked = true;
				}
			}
			ToolsEvent_SelectProfileChange();
		}
		/// <summary>
		/// アイコンサイズを変更用関数
		/// </summary>
		/// <param name="size">アイコンサイズ</param>
		public void ChangeIconSize(CommonMethods.IconSize size)
		{
			// The setter swaps icons only when OptionOtherData is set; repeating SetSmallIcon or
			// SetLargeIcon and ToolItem_Enable here makes the swap happen even when
			// OptionOtherData is null.
			IconSize = size;
			switch (size)
			{
				case CommonMethods.IconSize.SMALL:
					SetSmallIcon();
					break;
				case CommonMethods.IconSize.LARGE:
					SetLargeIcon();
					break;
			}
			ToolItem_Enable();
		}
		#endregion
    }
}
