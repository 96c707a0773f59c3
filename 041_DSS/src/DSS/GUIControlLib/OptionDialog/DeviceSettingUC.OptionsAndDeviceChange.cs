/*
 * Keeps a multi-device options screen in step with its device and sub-category pages. _hstDevice
 * maps each device name to a Hashtable of sub-category name to page, where a null value means the
 * page is not yet built, and _hstSubCategory points at the current device's table. ChangeDevice
 * and ChangeSubCategory switch that table, build missing pages and pass each page through
 * SetSettingDetailUCData, which wires events, loads options and attaches the cached device data in
 * cacheDeviceData. The author, mail-profile and worktype methods forward list edits from other
 * screens to the matching pages. OnOptionEdited records which device types were edited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;
using OptionManagement;
using DSS.DeviceOperation;
using DSS.UpdateManagerLibrary;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// デバイスタイプ用の画面
	/// </summary>
	public partial class DeviceSettingUC : SettingUC
	{
		/// <summary>
		/// OKボタン押下時の処理
		/// フォーカスが変わる前にフォーカスを持っているフィールドを更新する必要があるためOKボタン押下時に、
		/// SubCategoryのWriteBackOptions()を呼ぶ。
		/// ※ValidatingIntaraxTextBox()でValidatingをオーバーライドすることもできるが
		/// 既存の処理への影響が大きいためOKボタン押下時に、アクティブなSubCategoryのWriteBackOptionsを呼ぶ形にしている。
		/// </summary>
		/// <returns></returns>
		public override bool WriteBackOptions()
		{
			// An unknown key or a page not yet built gives null, so only a built page is flushed.
			// Its result is ignored; the return value comes only from the base write-back.
			SettingDetailUC ds = (SettingDetailUC)this._hstSubCategory[selectSubCategory];

			if (null != ds)
			{
				ds.WriteBackOptions();
			}
			return base.WriteBackOptions();
		}

		/// <summary>
		/// 親クラスのオーバーライド
		/// SubSateに渡すバックエンドのCacheOptionManagerはここのコンポーネントにのみ存在するため
		/// ここで一時取得してvirtualMethodを起動する。
		/// </summary>
		public override void SetEachProfileSettings()
		{
			// This class's SetControls runs first, then the base implementation, so the base
			// per-profile step sees controls already prepared here.
			SetControls();
			base.SetEachProfileSettings();
		}

		/// <summary>
		/// 設定が変更されたとき
		/// 親クラスのOnOptionEditedから呼ばれる
		/// </summary>
		protected override void OnOptionEdited()
		{
			// The same rule feeds both lists, so after one edit the current device type is in the
			// edit list and the overwrite list at most once each.
			OnOptionEditedAssignDevice(this._arrEditDeviceList);
			OnOptionEditedAssignDevice(this._arrOverwriteDeviceList);

			base.OnOptionEdited();
		}

		/// <summary>
		/// DeviceTypeを解析して、引数のArrayListに追加する
		/// </summary>
		/// <param name="deviceList">設定したデバイスを格納するリスト</param>
		private void OnOptionEditedAssignDevice(ArrayList deviceList)
		{
			// The duplicate check is a linear scan of boxed DeviceType values; for example, a list
			// holding DS5500 while DS5500 is current adds nothing.
			bool deviceTypeExist = false;
			foreach (DeviceType type in deviceList)
			{
				if (this._enumDeviceType == type)
				{
					deviceTypeExist = true;
					break;
				}
			}

			//まだ格納したことがないデバイス情報だったら格納
			if (!deviceTypeExist)
			{
                // 購入契約アプリと連動する設定 Directrec2
                if (IsRecMic1Type(this._enumDeviceType))
                {
                    // アプリケーションコントロールの場合は、変更するとライトプランが無効化されるので
                    // ライトプランの機能変更する場合はその限りではない
                    // ※購入契約アプリの機能は当該設定変更により自動的には変更しない
                    if (this.selectSubCategory != SubCategoryTypeDirectrec.ApplicationControl.ToString())
                    {
                        // 上記以外の設定の場合は何らかの設定でチェックを行う必要があるため格納
                        deviceList.Add(this._enumDeviceType);
                    }
                }
                else if (IsRecMic2Type(this._enumDeviceType))
                {
                    // アプリケーションコントロールの場合は、変更するとライトプランが無効化されるので
                    // ライトプランの機能変更する場合はその限りではない
                    // ※購入契約アプリの機能は当該設定変更により自動的には変更しない
                    if (this.selectSubCategory != SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString())
                    {
                        // 上記以外の設定の場合は何らかの設定でチェックを行う必要があるため格納
                        deviceList.Add(this._enumDeviceType);
                    }
                }
                else
                {
				// 購入契約アプリと連動する設定
				string[] linkedSubCategories =
				{
					SubCategoryTypeDS5500.PCLink.ToString(), // PC LINK
					SubCategoryTypeDS5500.ButtonFunction.ToString(), // ボタンファンクション
					SubCategoryTypeDS7000.PCLink.ToString(), // PC LINK
					SubCategoryTypeDS7000.ButtonFunction.ToString(), // ボタンファンクション
					SubCategoryTypeDS9000.PCLink.ToString(), // PC LINK
					SubCategoryTypeDS9000.ButtonFunction.ToString(), // ボタンファンクション
					SubCategoryTypeDS9100.PCLink.ToString(), // PC LINK
					SubCategoryTypeDS9100.ButtonFunction.ToString(), // ボタンファンクション
					SubCategoryTypeDS9500.PCLink.ToString(), // PC LINK
					SubCategoryTypeDS9500.ButtonFunction.ToString(), // ボタンファンクション
					SubCategoryTypeDS3500.PCLink.ToString(), // PC LINK
					SubCategoryTypeDS3500.ButtonFunction.ToString(), // ボタンファンクション
					SubCategoryTypeDS5000.PCLink.ToString(), // PC LINK
					SubCategoryTypeDS5000.ButtonFunction.ToString(), // ボタンファンクション
					SubCategoryTypeDS3400.PCLink.ToString(), // PC LINK
					SubCategoryTypeDS3400.ButtonFunction.ToString(), // ボタンファンクション
					SubCategoryTypeDS2400.PCLink.ToString(), // PC LINKを使用したアプリケーションボタンを使用する：
					SubCategoryTypeDS2400.PCLinkProgrammableButton.ToString(), // プログラマブルファンクションキー
					SubCategoryTypeDS2600.PCLink.ToString(), // PC LINKを使用したアプリケーションボタンを使用する：
					SubCategoryTypeDS2600.PCLinkProgrammableButton.ToString(), // プログラマブルファンクションキー
					SubCategoryTypeDS2700.PCLink.ToString(), // PC LINKを使用したアプリケーションボタンを使用する：
					SubCategoryTypeDS2700.PCLinkProgrammableButton.ToString(), // プログラマブルファンクションキー
                    // アプリケーションコントロールの場合は、変更するとライトプランが無効化されるので
                    // ライトプランの機能変更する場合はその限りではない
                    // ※購入契約アプリの機能は当該設定変更により自動的には変更しない
                    SubCategoryTypeDirectrec.ApplicationControl.ToString(), // アプリケーションコントロール
                    SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString(), // アプリケーションコントロール
				};
				// The match is on the sub-category name only, not on device, so any device whose
				// current page shares a listed name (for example "PCLink" or "ButtonFunction") is
				// left out. A page such as "Folder" is recorded.
				if (!linkedSubCategories.Contains(this.selectSubCategory))
				{
						// 上記以外の設定の場合は何らかの設定でチェックを行う必要があるため格納
						deviceList.Add(this._enumDeviceType);
				}
				}
			}
		}

		/// <summary>
		/// Only the edit list is reset; the overwrite list keeps its entries.
		/// </summary>
		public void ClearEditDeviceList()
		{
			this._arrEditDeviceList.Clear();
		}

		public override void CallLoadOptions()
		{
			// Needs a selected item in cboDevice; with none, SelectedItem is null and ToString
			// throws.
			string deviceName = this.cboDevice.SelectedItem.ToString();

            // リソースから名称取得逆引き
			if (deviceName.CompareTo(Glossary.GetString(3021)) == 0)
			{
                deviceName = Glossary.GetString(3021);
			}

            if (deviceName.CompareTo(Glossary.GetString(3023)) == 0)
            {
                deviceName = Glossary.GetString(3023);
            }

			if (deviceName.CompareTo(Glossary.GetString(3020)) == 0)
			{
				deviceName = Glossary.GetString(3020);
			}

			if (deviceName.CompareTo(Glossary.GetString(2261)) == 0)
			{
				deviceName = Glossary.GetString(2261);
			}

			if (deviceName.CompareTo(Glossary.GetString(2262)) == 0)
			{
				deviceName = Glossary.GetString(2262);
			}

			// Two display texts collapse into one name, so both select the same configuration
			// entry in GetCfgDvDevice.
			if (deviceName.CompareTo(Glossary.GetString(1022)) == 0 || deviceName.CompareTo(Glossary.GetString(1023)) == 0)
			{
				deviceName = Glossary.GetString(1343);//DSDスキャナ
			}

            // The display text and the lookup name differ here, so the text is swapped for the
            // name GetCfgDvDevice expects.
            if (deviceName.CompareTo(Glossary.GetString(2264)) == 0)
            {
                deviceName = Glossary.GetString(2273);
            }

            // 顕示文面で接続端末を特定する
			if (deviceName.CompareTo(Glossary.GetString(3017)) == 0) //FootSwitch(RS-31)
			{
				deviceName = rs31ModelName;
			}
			if (deviceName.CompareTo(Glossary.GetString(3019)) == 0)
			{
				deviceName = rs27ModelName;
			}
			if (deviceName.CompareTo(Glossary.GetString(3018)) == 0) //FootSwitch(RS-27)
			{
				deviceName = rs27ModelName;
			}

            //キャシュデバイス情報を更新する
            cacheDeviceData = null;
            // cacheDeviceData is cleared on every call, but it is fetched again and handed to
            // pages only inside this branch; without a cache manager, or under
            // deviceCustomizationTool, pages keep whatever cacheDevice they already had.
            if (null != this.CacheOptionManager && !deviceCustomizationTool)
            {
                ((IOptionManager)this.CacheOptionManager).GetCfgDvDevice(deviceName, out cacheDeviceData);
                // Only built pages of the current device receive the new data; null entries are
                // pages not yet created and get it later from SetSettingDetailUCData.
                foreach (DictionaryEntry dic in _hstSubCategory)
                {
                    SettingDetailUC ucDetail = (SettingDetailUC)dic.Value;
                    if (ucDetail != null)
                    {
                        ucDetail.cacheDevice = cacheDeviceData;
                    }
                }
            }
            // The base load runs after the cache refresh, so it works with the newly chosen
            // device's data.
            base.CallLoadOptions();
		}
		#region 権限リスト変更対応
		/// <summary>
		/// 権限　ID・名前変更対応
		/// </summary>
		/// <param name="oldAuthorID">旧権限ID</param>
		/// <param name="newAuthorID">新権限ID</param>
		/// <param name="authorIDList">権限リスト</param>
		public void SetModifyAuthodID(string oldAuthorID, string newAuthorID, ArrayList authorIDList)
		{

			// 全デバイスの設定画面に反映する
			foreach (DictionaryEntry dicDevice in _hstDevice)
			{
				// Each value in _hstDevice is one device's sub-category table; the loop updates
				// every device, not just the one on screen.
				Hashtable _hstSubCategoryData = (Hashtable)dicDevice.Value;

                // The key is a literal string; a device without this page yields null and is
                // skipped.
                DeviceAuthorListDetailUC deviceListDetailUC = (DeviceAuthorListDetailUC)_hstSubCategoryData["AuthorList"];

				if (null != deviceListDetailUC)
				{
					deviceListDetailUC.SetAuthorID(oldAuthorID, newAuthorID, authorIDList);
				}

				// 作製メール設定
				var detailUC = _hstSubCategoryData[DeviceSettingUC.SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString()];

				// The DS9500 sub-category name is used as the key in every device's table, so any
				// device with a page of that name is updated; the page under it must be of the
				// cast type.
				if (null != detailUC)
				{
					((DeviceAdministrativeSettingsEmailDetailUC)detailUC).SetModifyAuthorID(oldAuthorID, newAuthorID);
				}

				// メール共通設定
				detailUC = _hstSubCategoryData[DeviceSettingUC.SubCategoryTypeDS9500.CommonEmail.ToString()];

				if (null != detailUC)
				{
					((DeviceCommonSettingsEmailDetailUC)detailUC).SetModifyAuthorID(oldAuthorID, newAuthorID);
				}

			}
		}

		/// <summary>
		/// 権限リスト削除対応
		/// </summary>
		/// <param name="selectIndex">指定INDEX</param>
		/// <param name="authorIDList">権限リスト</param>
		public void SetProfileListRemove(int selectIndex, ArrayList authorIDList)
		{
			// 全デバイスの設定画面に反映する
			foreach (DictionaryEntry dicDevice in _hstDevice)
			{
				// Removal is applied to the email pages of every device, same keys and casts as
				// the author rename above.
				Hashtable _hstSubCategoryData = (Hashtable)dicDevice.Value;

				// 作製メール設定
				var detailUC = _hstSubCategoryData[DeviceSettingUC.SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString()];

				if (null != detailUC)
				{
					((DeviceAdministrativeSettingsEmailDetailUC)detailUC).SetProfileListRemove(selectIndex, authorIDList);
				}


				// メール共通設定
				detailUC = _hstSubCategoryData[DeviceSettingUC.SubCategoryTypeDS9500.CommonEmail.ToString()];

				if (null != detailUC)
				{
					((DeviceCommonSettingsEmailDetailUC)detailUC).SetProfileListRemove(selectIndex, authorIDList);
				}
			}
		}

		/// <summary>
		/// 権限リスト上対応
		/// </summary>
		/// <param name="selectItem"></param>
		/// <param name="selectIndex"></param>
		/// <param name="switchItem"></param>
		/// <param name="switchIndex"></param>
		public void SetProfileListUp(string selectItem, int selectIndex, string switchItem, int switchIndex)
		{
			// 全デバイスの設定画面に反映する
			foreach (DictionaryEntry dicDevice in _hstDevice)
			{
				// Up and down share one method on the common email page and pass the same four
				// values; only the administrative email page has separate up and down methods.
				Hashtable _hstSubCategoryData = (Hashtable)dicDevice.Value;

				// 作製メール設定
				var detailUC = _hstSubCategoryData[DeviceSettingUC.SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString()];

				if (null != detailUC)
				{
					((DeviceAdministrativeSettingsEmailDetailUC)detailUC).SetProfileListUp(selectItem, selectIndex, switchItem, switchIndex);
				}


				// メール共通設定
				detailUC = _hstSubCategoryData[DeviceSettingUC.SubCategoryTypeDS9500.CommonEmail.ToString()];

				if (null != detailUC)
				{
					((DeviceCommonSettingsEmailDetailUC)detailUC).SetProfileListUpDown(selectItem, selectIndex, switchItem, switchIndex);
				}
			}
		}

		/// <summary>
		/// 権限リスト下対応
		/// </summary>
		/// <param name="selectItem"></param>
		/// <param name="selectIndex"></param>
		/// <param name="switchItem"></param>
		/// <param name="switchIndex"></param>
		public void SetProfileListDown(string selectItem, int selectIndex, string switchItem, int switchIndex)
		{
			// 全デバイスの設定画面に反映する
			foreach (DictionaryEntry dicDevice in _hstDevice)
			{
				// Mirrors SetProfileListUp; only the administrative email page call differs.
				Hashtable _hstSubCategoryData = (Hashtable)dicDevice.Value;

				// 作製メール設定
				var detailUC = _hstSubCategoryData[DeviceSettingUC.SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString()];

				if (null != detailUC)
				{
					((DeviceAdministrativeSettingsEmailDetailUC)detailUC).SetProfileListDown(selectItem, selectIndex, switchItem, switchIndex);
				}

				// メール共通設定
				detailUC = _hstSubCategoryData[DeviceSettingUC.SubCategoryTypeDS9500.CommonEmail.ToString()];

				if (null != detailUC)
				{
					((DeviceCommonSettingsEmailDetailUC)detailUC).SetProfileListUpDown(selectItem, selectIndex, switchItem, switchIndex);
				}
			}
		}
		#endregion 権限リスト変更対応


		#region メール設定
		/// <summary>
		/// メール設定
		/// プロファイル削除対応
		/// </summary>
		/// <param name="removeProfileNo"></param>
		public void SetMailProfileRemove(int removeProfileNo)
		{
			// メール共通設定
			var detailUC = _hstSubCategory[SubCategoryTypeDS9500.CommonEmail.ToString()];

			// Unlike the author methods, the mail-profile methods touch only the current device's
			// table, so other devices' common email pages are not updated here.
			if (null != detailUC)
			{
				((DeviceCommonSettingsEmailDetailUC)detailUC).SetMailProfileRemove(removeProfileNo);
			}
		}


		/// <summary>
		/// メール設定
		/// 権限変更対応
		/// </summary>
		/// <param name="mailProfileNo"></param>
		/// <param name="oldAuthorNo"></param>
		/// <param name="newAuthorNo"></param>
		public void SetMailProfileAuthorModify(int mailProfileNo, int oldAuthorNo, int newAuthorNo)
		{
			// メール共通設定
			var detailUC = _hstSubCategory[SubCategoryTypeDS9500.CommonEmail.ToString()];

			// Acts only on the current device's common email page, if it has been built.
			if (null != detailUC)
			{
				((DeviceCommonSettingsEmailDetailUC)detailUC).SetMailProfileAuthorModify(mailProfileNo, oldAuthorNo, newAuthorNo);
			}
		}


		 
		/// <summary>
		/// メールロフィールリストのデフォルトを更新
		/// </summary>
		/// <param name="mailProfileList"></param>
		public void SetMailDefaultProfile(List<ProfileList> mailProfileList)
		{
			// メール共通設定
			var detailUC = _hstSubCategory[SubCategoryTypeDS9500.CommonEmail.ToString()];

			// Also limited to the current device's table; a page not yet built gets nothing.
			if (null != detailUC)
			{
				((DeviceCommonSettingsEmailDetailUC)detailUC).SetMailProfileDefaultProfile(mailProfileList);
			}
		}
		#endregion

		/// <summary>
		/// フォルダ設定
		/// データ端末ワークタイプ変更対応
		/// </summary>
		/// <param name="oldWorktype"></param>
		/// <param name="newWorktype"></param>
		/// <param name="worktypeList"></param>
		public void SetDeviceFolderWorktype(string oldWorktype, string newWorktype, ArrayList worktypeList)
		{
			// 全デバイスの設定画面に反映する
			foreach (DictionaryEntry dicDevice in _hstDevice)
			{
				// Worktype renames go to every device's folder and worktype list pages, found by
				// the literal keys "Folder" and "WorktypeList".
				Hashtable _hstSubCategoryData = (Hashtable)dicDevice.Value;

				// フォルダ
				var detailUC = (DeviceFolderDetailUC)_hstSubCategoryData["Folder"];

				if (null != detailUC)
				{
					// Each page receives the old and new worktype together with the full list.
					detailUC.SetWorktype(oldWorktype, newWorktype, worktypeList);
				}


				// ワークタイプリスト

				var worktypeList_detailUC = (DeviceWorktypeListDetailUC)_hstSubCategoryData["WorktypeList"];

				if (null != worktypeList_detailUC)
				{
					// The worktype list page gets the same three values as the folder page.
					worktypeList_detailUC.SetWorktype(oldWorktype, newWorktype, worktypeList);
				}
			}
		}

		/// <summary>
		/// 「デバイス」コンボボックスのItemが変更された場合
		/// </summary>
		/// <param name="prevDevice"></param>
		/// <param name="nextDevice"></param>
		private bool ChangeDevice(DeviceType prevDevice, DeviceType nextDevice)
		{
			// これまでの設定情報をレジストリに反映
			foreach (DictionaryEntry de in this._hstSubCategory)
			{
				// All pages of the previous device are written back before the table is swapped;
				// the first failure logs and returns false, leaving the previous device's table
				// current. Pages enumerated earlier may already have written back, and Hashtable
				// order is not fixed.
				if ((null != de.Value) && !((SettingDetailUC)de.Value).WriteBackOptions())
				{
					Log.Output(Log.LogType.Error, de.Value.GetType().Name, "WriteBackOptions", "OptionManagerへの設定に失敗");
					return false;
				}
			}

			// 現在のデバイスに合ったHashTableに変更する
			this._hstSubCategory = (Hashtable)this._hstDevice[nextDevice.ToString()];

            // 宛先に表示される文字列を変更
            GetDestinationFromDevice();

			// デバイスの種類からタブの表示を切り替える
			foreach (DictionaryEntry deValue in _hstSubCategory)
			{
				// Every built page of the new device goes through the full set-up again with
				// blnCreated true, visible false and deviceLoad false, so it is hidden and the
				// application control choices are not refreshed.
				if (null != deValue.Value)
				{
					this.SetSettingDetailUCData((string)deValue.Key, true, false, false);
				}
			}
			// Logged after the page set-up and before the tree is rebuilt.
			Log.Output(Log.LogType.Info, "DeviceSettingUC", "ChangeDevice", String.Format("Previous Device {0} : Next Device {1}", prevDevice,nextDevice));
            // The tree is rebuilt from the new device's name after its pages are prepared.
            SetTreeView(nextDevice.ToString());

			// Returns true only once every page of the previous device has written back.
			return true;
		}

		/// <summary>
		/// DeviceTypeから該当するUserControlのインスタンスを選択する
		/// </summary>
		/// <param name="dType"></param>
		private void SetDeviceType(DeviceType dType)
		{
			// Passes the device type to the shared button-function page for that family. DS2800,
			// DS2500 and DS2400 share one PC Link page, DS5000 uses _ucButtonFunction, and other
			// types change nothing.
			switch (dType)
			{
				case DeviceType.DS5500:
					if (this._ucButtonFunctionDS5500 != null)
					{
						this._ucButtonFunctionDS5500.DeviceType = dType;
					}
					break;
				case DeviceType.DS7000:
					if (this._ucButtonFunctionDS7000 != null)
					{
						this._ucButtonFunctionDS7000.DeviceType = dType;
					}
					break;
				case DeviceType.DS9000:
					if (this._ucButtonFunctionDS9000 != null)
					{
						this._ucButtonFunctionDS9000.DeviceType = dType;
					}
					break;
                case DeviceType.DS9100:
                    if (this._ucButtonFunctionDS9100 != null)
                    {
                        this._ucButtonFunctionDS9100.DeviceType = dType;
                    }
                    break;
				case DeviceType.DS9500:
					if (this._ucButtonFunctionDS9500 != null)
					{
						this._ucButtonFunctionDS9500.DeviceType = dType;
					}
					break;
				case DeviceType.DS3500:
					if (this._ucButtonFunctionDS3500 != null)
					{
						this._ucButtonFunctionDS3500.DeviceType = dType;
					}
					break;
                case DeviceType.DS2800:
                case DeviceType.DS2500:
				case DeviceType.DS2400:
					if (this._ucPCLinkButtonFunctionDS2400 != null)
					{
						this._ucPCLinkButtonFunctionDS2400.DeviceType = dType;
					}
					break;
                case DeviceType.DS2600:
                    if (this._ucPCLinkButtonFunctionDS2600 != null)
                    {
                        this._ucPCLinkButtonFunctionDS2600.DeviceType = dType;
                    }
                    break;
                case DeviceType.DS2700:
                    if (this._ucPCLinkButtonFunctionDS2700 != null)
                    {
                        this._ucPCLinkButtonFunctionDS2700.DeviceType = dType;
                    }
                    break;
				case DeviceType.DS3400:
					if (this._ucButtonFunctionDS3400 != null)
					{
						this._ucButtonFunctionDS3400.DeviceType = dType;
					}
					break;
				case DeviceType.DS5000:
					if (this._ucButtonFunction != null)
					{
						this._ucButtonFunction.DeviceType = dType;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// ツリーのSubCategoryが変更された
		/// </summary>
		/// <param name="strSubCtg"></param>
		public override void ChangeSubCategory(string strSubCtg)
		{
			// blnCreated records whether a page was built in this call; it later decides event
			// wiring, option loading and deviceLoad.
			bool blnCreated = false;

			switch (this._enumDeviceType)
			{
				case DeviceType.DS5500:
					// A page is built only when the key exists with a null value. An unknown key
					// builds nothing, but the device's table still becomes current.
					if (this._hstDS5500.ContainsKey(strSubCtg))
					{
						if (this._hstDS5500[strSubCtg] == null)
						{
							CreateDS5500SubCategory(strSubCtg);
							blnCreated = true;
						}
					}
					this._hstSubCategory = this._hstDS5500;
					break;
				case DeviceType.DS9500:
					if (this._hstDS9500.ContainsKey(strSubCtg))
					{
						if (this._hstDS9500[strSubCtg] == null)
						{
							// For DS9500 one missing page triggers building all of its pages at
							// once, not just the requested one.
							CreateAllPageDataDS9500();
							blnCreated = true;
						}
					}
					this._hstSubCategory = this._hstDS9500;
					break;
				case DeviceType.DS9000:
					if (this._hstDS9000.ContainsKey(strSubCtg))
					{
						if (this._hstDS9000[strSubCtg] == null)
						{
							CreateDS9000SubCategory(strSubCtg);
							blnCreated = true;
						}
					}
					this._hstSubCategory = this._hstDS9000;
					break;
                case DeviceType.DS9100:
                    if (this._hstDS9100.ContainsKey(strSubCtg))
                    {
                        if (this._hstDS9100[strSubCtg] == null)
                        {
                            CreateDS9100SubCategory(strSubCtg);
                            blnCreated = true;
                        }
                    }
                    this._hstSubCategory = this._hstDS9100;
                    break;
				case DeviceType.DS7000:
					if (this._hstDS7000.ContainsKey(strSubCtg))
					{
						if (this._hstDS7000[strSubCtg] == null)
						{
							CreateDS7000SubCategory(strSubCtg);
							blnCreated = true;
						}
					}
					this._hstSubCategory = this._hstDS7000;
					break;
				case DeviceType.DS3500:
					if (this._hstDS3500.ContainsKey(strSubCtg))
					{
						if (this._hstDS3500[strSubCtg] == null)
						{
							CreateDS3500SubCategory(strSubCtg);
							blnCreated = true;
						}
					}
					this._hstSubCategory = this._hstDS3500;
					break;
				case DeviceType.DS5000:
					if (this._hstDS5000.ContainsKey(strSubCtg))
					{
						if (this._hstDS5000[strSubCtg] == null)
						{
							CreateDS5000SubCategory(strSubCtg);
							blnCreated = true;
						}
					}
					this._hstSubCategory = this._hstDS5000;
					break;
				case DeviceType.DS3400:
					if (this._hstDS3400.ContainsKey(strSubCtg))
					{
						if (this._hstDS3400[strSubCtg] == null)
						{
							CreateDS3400SubCategory(strSubCtg);
							blnCreated = true;
						}
					}
					this._hstSubCategory = this._hstDS3400;
					break;
				// DS-2400/DS-2500/DS-2800共通の場合
                case DeviceType.DS2800:
                case DeviceType.DS2500:
				case DeviceType.DS2400:
					// DS2800 and DS2500 reuse the DS2400 table and builder, so they share one set
					// of pages.
					if (this._hstDS2400.ContainsKey(strSubCtg))
					{
						if (this._hstDS2400[strSubCtg] == null)
						{
							CreateDS2400SubCategory(strSubCtg);
							blnCreated = true;
						}
					}
					this._hstSubCategory = this._hstDS2400;
					break;
                    // DS-2600の場合
                case DeviceType.DS2600:
                    if (this._hstDS2600.ContainsKey(strSubCtg))
                    {
                        if (this._hstDS2600[strSubCtg] == null)
                        {
                            CreateDS2600SubCategory(strSubCtg);
                            blnCreated = true;
                        }
                    }
                    this._hstSubCategory = this._hstDS2600;
                    break;
                    // DS-2700の場合
                case DeviceType.DS2700:
                    if (this._hstDS2700.ContainsKey(strSubCtg))
                    {
                        if (this._hstDS2700[strSubCtg] == null)
                        {
                            CreateDS2700SubCategory(strSubCtg);
                            blnCreated = true;
                        }
                    }
                    this._hstSubCategory = this._hstDS2700;
                    break;
                case DeviceType.RM4110S:
				case DeviceType.RM4100S:
				case DeviceType.RM4015P:
				case DeviceType.RM4010P:
				case DeviceType.RM4000P:
					{
						Hashtable hstRecMic2 = GetRecMicHashtable(this._enumDeviceType);

						// No ContainsKey check here: a Hashtable returns null for a missing key,
						// so an unknown name also reaches the builder, for example "X" calls
						// CreateRecmic2SubCategory("X").
						if (hstRecMic2[strSubCtg] == null)
						{
							CreateRecmic2SubCategory(strSubCtg);
							blnCreated = true;
						}
						this._hstSubCategory = hstRecMic2;
						break;
					}
				case DeviceType.DR2300:
				case DeviceType.DR2200:
				case DeviceType.DR2100:
				case DeviceType.DR1200:
					{
						Hashtable hstRecMic2 = GetRecMicHashtable(this._enumDeviceType);

						// Same as the Recmic2 branch, but with the Directrec builder; a missing
						// key also leads to building.
						if (hstRecMic2[strSubCtg] == null)
						{
							CreateDirectrecSubCategory(strSubCtg);
							blnCreated = true;
						}
						this._hstSubCategory = hstRecMic2;
						break;
					}
				case DeviceType.RS27:
					if (this._hstFootSwitchRS27.ContainsKey(strSubCtg))
					{
						if (this._hstFootSwitchRS27[strSubCtg] == null)
						{
							CreateFootSwitchRS27SubCategory(strSubCtg);
							blnCreated = true;
						}
					}
					this._hstSubCategory = this._hstFootSwitchRS27;
					break;
				case DeviceType.RS28:
					if (this._hstFootSwitchRS28.ContainsKey(strSubCtg))
					{
						if (this._hstFootSwitchRS28[strSubCtg] == null)
						{
							CreateFootSwitchRS28SubCategory(strSubCtg);
							blnCreated = true;
						}
					}
					this._hstSubCategory = this._hstFootSwitchRS28;
					break;
				case DeviceType.RS31:
					if (this._hstFootSwitchRS31.ContainsKey(strSubCtg))
					{
						if (this._hstFootSwitchRS31[strSubCtg] == null)
						{
							CreateFootSwitchRS31SubCategory(strSubCtg);
							blnCreated = true;
						}
					}
					this._hstSubCategory = this._hstFootSwitchRS31;
					break;
			}
			// The base runs after _hstSubCategory points at the current device's table.
			base.ChangeSubCategory(strSubCtg);


			// タブ表示なしの場合は処理なし
			SettingDetailUC ds = (SettingDetailUC)this._hstSubCategory[strSubCtg];
			// A hidden page stops here, so loading and the toolbar update are skipped; a null page
			// goes on and returns inside SetSettingDetailUCData.
			if (ds != null && !ds.Visible)
			{
				return;
			}

			// blnCreated is passed both as the creation flag and as deviceLoad, so application
			// control choices are refreshed only for a page built just now.
			SetSettingDetailUCData(strSubCtg, blnCreated, true, blnCreated);

			// ツールバーの使用可能/不可情報を更新する
			this.SetToolButtonEnable();
            
		}

		/// <summary>
		/// ディレクトリからCategory毎の設定情報を読み出す
		/// データを登録する場所で使用され、データの探索は行わない
        /// LoadDataFromProfileは親クラスで定義
		/// </summary>
		/// <param name="strSubCtg"></param>
        /// <param name="blnCreated"></param>
        /// <param name="visible"></param>
		/// <param name="deviceLoad">アプリケーションコントロールの選択肢をデバイスに合わせて更新するかどうか</param>
		/// <returns></returns>
		private void SetSettingDetailUCData(string strSubCtg, bool blnCreated, bool visible, bool deviceLoad = true)
		{
			// Without a current table nothing is set up, including the device and language lists
			// at the end.
			if (this._hstSubCategory == null)
			{
				return;
			}

			// The device enum value is turned into a cboDevice index, whose base depends on the
			// profile kind.
			int intIndex = (int)this._enumDeviceType;

            // For user and user-group profiles 300 is subtracted, and a negative result falls back
            // to the raw value: 305 gives 5, 12 gives 12.
            if ((Profile != OptionBaseForm.ProfileType.Admin) && 
                (Profile != OptionBaseForm.ProfileType.AuthorGroup))
            {
                // ユーザーとUGの場合は300を引いたものをindexとしてcomboboxに渡す
                intIndex -= 300;

                if (intIndex < 0)
                {
                    intIndex = (int)this._enumDeviceType;
                }
            }
            else
            {
                // 管理の場合は200を引いたものをindexとしてcomboboxに渡す
                if (intIndex > 199)
                {
                    // For admin and author-group profiles 200 is subtracted only above 199: 205
                    // gives 5, 12 stays 12. The index must be within cboDevice.Items or the lookup
                    // throws.
                    intIndex -= 200;
                }
                if (intIndex < 0)
                {
                    intIndex = (int)this._enumDeviceType;
                }
            }

            // The display text at that index is mapped to the lookup name the same way as in
            // CallLoadOptions.
            string selectArg = cboDevice.Items[intIndex].ToString();
            
            // リソースから名称取得逆引き
            if (selectArg.CompareTo(Glossary.GetString(1022)) == 0 || selectArg.CompareTo(Glossary.GetString(1023)) == 0)
            {
                selectArg = Glossary.GetString(1343);//DSDスキャナ
            }
            if (selectArg.CompareTo(Glossary.GetString(3017)) == 0) //FootSwitch(RS-31)
            {
                selectArg = rs31ModelName;
            }
            if (selectArg.CompareTo(Glossary.GetString(3019)) == 0)
            {
                selectArg = rs27ModelName;
            }
            if (selectArg.CompareTo(Glossary.GetString(3018)) == 0) //FootSwitch(RS-27)
            {
                selectArg = rs27ModelName;
            }
                

            // キャッシュが無いか、別のデバイスの場合は取得し直す
			if (null == cacheDeviceData || cacheDeviceData.strName.CompareTo(selectArg) != 0)
			{
                // The cache is fetched again only when empty or held for another device name;
                // otherwise the data already loaded for this device is reused.
                cacheDeviceData = null;
                if (null != this.CacheOptionManager && !deviceCustomizationTool)
                {
                    ((IOptionManager)this.CacheOptionManager).GetCfgDvDevice(selectArg, out cacheDeviceData);
                }
			}

			// A page not yet built is logged and skipped, and so are the device and language list
			// updates below.
			SettingDetailUC ds = (SettingDetailUC)this._hstSubCategory[strSubCtg];

			if (null == ds)
			{
				Log.Output(Log.LogType.Debug, "DeviceSettingUC", "SetSettingDetailUCData", "設定するSettingUCのインスタンスがnul");
				return;
			}

			// DeviceName takes the raw combobox text, not the mapped lookup name used for the
			// cache.
			ds.DeviceName = this.cboDevice.Items[intIndex].ToString();
			// 取得してきたデバイス情報をセットする
			ds.cacheDevice = cacheDeviceData;

			// ライセンスマネージャー使用時かつデバイス読み込み時
			if (this.licenseType == CommonMethods.LicenseCheckType.LicenseManager && deviceLoad)
			{
				// Application control choices are refreshed only under license-manager licensing
				// and when deviceLoad is true.
				this.UpdateDirecrecAppOptionsByDevice(strSubCtg, ds);
			}

			// SettingDetailUCから親にイベントを発生させよう
			ds.parentSettingUC = this;

			// These three steps run for every page, new or old, before the creation-only set-up.
			SetSecurityPinCodeTargetDevice(strSubCtg);
			SetDirectrecInformationForCustomize(strSubCtg);
			NotifyConnectCustomFWDS7000(strSubCtg); // DS-7000にて利用
			// Creation-only order: hand over the cache manager, subscribe CheckApply and
			// OptionEdited, set profile values, run the per-profile set-up, then load options.
			if (blnCreated)
			{
				// OptionManagerオブジェクトを設定
				ds.CacheOptionManager = CacheOptionManager;

				// OKボタンクリック前にフォーカスが外れた時のため
				ds.CheckApply += new CheckEventHandler(this.OnCheckApply);

				// OptionSettingの設定が変更されたら
				ds.OptionEdited += this.OnOptionEdited;

				// Profile and ProfileName are set before CallSetEachProfileSettings, which sets
				// the page up for the profile kind.
				ds.Profile = Profile;
				ds.ProfileName = ProfileName;

				// プロファイル種類に応じて初期化を行う
				ds.CallSetEachProfileSettings();

				// オプションを読み込む
				ds.CallLoadOptions();

				// 設定データを読み込んでも変化させない
				ds.SkipOnOptionEdit = true;
				// SkipOnOptionEdit is raised only around hiding and adding to the panel, after
				// CallLoadOptions has already run.
				if (!visible)
				{
					ds.Visible = false;
				}

				// The page enters the panel while SkipOnOptionEdit is true; it is lowered right
				// after.
				this.pnlSubCategory.Controls.Add(ds);

				// 設定データを読み込んでも変化させない
				ds.SkipOnOptionEdit = false;
			}

			// 汎用デバイス向けのデバイスリストを設定
			this.SetDeviceListforGeneralDevice(strSubCtg);

			// 言語リストを更新
			this.UpdateLanguageListFromDevice(strSubCtg);
		}

        /// <summary>
        /// DeviceTypeの設定を考慮したアプリケーションコントロール・ライトプランの条件付き選択肢を更新する
        /// </summary>
        /// <param name="strSubCtg"></param>
        /// <param name="ucDetail"></param>
        private void UpdateDirecrecAppOptionsByDevice(string strSubCtg, SettingDetailUC ucDetail)
		{
			// アプリケーションコントロールの場合のみ選択肢を更新する
			bool blnNeedUpdate = false;
			
			// Only the two application control pages need this, one for Recmic2 devices and one
			// for Directrec devices; other pages leave blnNeedUpdate false.
			if (IsRecMic2Type(this._enumDeviceType))
			{
				// RM4100Sに接続したとき
				if (strSubCtg == DeviceSettingUC.SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString())
				{
					blnNeedUpdate = true;
				}
			}
			if (IsRecMic1Type(this._enumDeviceType))
			{
				// Directrec本体に接続したとき
				if (strSubCtg == DeviceSettingUC.SubCategoryTypeDirectrec.ApplicationControl.ToString())
				{
					blnNeedUpdate = true;
				}
			}
			if (blnNeedUpdate)
			{
				// The choices are computed from the target device, the page's display name and its
				// cached device data.
				DeviceDirectrecCustomizeDetailUC.UpdateDirecrecAppOptionsByDevice
				(
					GetTargetDevice(this._enumDeviceType),
					ucDetail.DeviceName,
					ucDetail.cacheDevice
				); ;
				((IOptionManager)this.CacheOptionManager).SetCfgDvDevice(ucDetail.cacheDevice);
			}
		}

		/// <summary>
		/// Loadボタンで設定情報をデバイスから読み込んでDialogに反映させる
		/// </summary>
		/// <param name="strSubCtg"></param>
		/// <param name="deviceType"></param>
		/// <param name="iLoadFromDevice"></param>
		/// <param name="targetDevice"></param>
		/// <returns></returns>
		private void LoadDataFromDevice(string strSubCtg, DeviceType deviceType, ILoadableFromDevice iLoadFromDevice, Device targetDevice)
		{
			// 準備
			if (strSubCtg == SubCategoryTypeDS7000.Folder.ToString())
			{
				// "Folder" gets its set-up before the device read and "WorktypeList" after it;
				// matching is by name, so any device's page with these names is covered.
				this.LoadDataFromDevicePrePage(strSubCtg, deviceType, targetDevice);
			}
			// 読み込み
			iLoadFromDevice.LoadDataFromDevice(targetDevice);

			// 安全措置
			if (strSubCtg == SubCategoryTypeDS7000.WorktypeList.ToString())
			{
				this.LoadDataFromDevicePrePage(strSubCtg, deviceType, targetDevice);
			}
		}
    }
}
