/*
 * Routes the device option page's toolbar, menu and combo-box events to per-device-type load,
 * update, reset and job-number routines, and runs the XML import and export of a single settings
 * element. Most device actions follow one sequence: show the wait cursor, resolve the target with
 * GetTargetDevice(_enumDeviceType), log, pick a routine by _enumDeviceType, restore the cursor,
 * and for update and reset handlers drop the type from _arrEditDeviceList. Import and export share
 * the cacheDeviceData field and the _hstSubCategory table of tab screens keyed by
 * _strSelectedSubCtg. The two device combo boxes stay linked through cboDeviceCategory and
 * _selectedMelonDevice.
 */
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using OptionManagement;
using System;
using System.Collections;
using System.Windows.Forms;
namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceSettingUC : SettingUC
    {
        /// <summary>
        /// The DirectRec preset setting file extension
        /// </summary>
        const string DIRECTREC_SETTING_PRESET_EXTENSION = ".xml";

        /// <summary>
        /// Clean up 
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on the explicit disposal path, when disposing is
            // true and the container exists; on the finalizer path only the base class runs.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call runs in both paths, after the owned components are released.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Loads every page for the selected device type. The type-specific loader is chosen only
        /// by _enumDeviceType; the sender and event arguments are ignored.
        /// </summary>
        private void loadAllPageButtonItem_Click(object sender, System.EventArgs e)
        {
            // Cursor.Current is set before the device lookup and the load, so the wait cursor
            // covers the whole operation until the reset at the end.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            Device targetDevice = GetTargetDevice(_enumDeviceType);
            // When no device is resolved for the current type, the handler stops here and runs
            // neither the reload nor a loader.
            if(targetDevice == null)
            {
                return;
            }
            
            Log.Output(Log.LogType.Info, "DeviceSettingUC", "loadAllPageButtonItem_Click", 
                string.Format("デバイス{0}のAllPage Load処理", _enumDeviceType.ToString()));

            // ReloadDvr runs on the resolved device before the per-type switch, so it always comes
            // before the page loader.
            ReloadDvr(targetDevice);

            // Device types that have no case here do nothing. Three types share the DS2400 routine
            // through stacked case labels.
            switch(_enumDeviceType)
            {
                case DeviceType.DS5500:
                    LoadAllPageDS5500(targetDevice);
                    break;
                case DeviceType.DS7000:
                    LoadAllPageDS7000(targetDevice);
                    break;
                case DeviceType.DS9000:
                    LoadAllPageDS9000(targetDevice);
                    break;
                case DeviceType.DS9100:
                    LoadAllPageDS9100(targetDevice);
                    break;
                case DeviceType.DS9500:
                    LoadAllPageDS9500(targetDevice);
                    break;
                case DeviceType.DS3500:
                    LoadAllPageDS3500(targetDevice);
                    break;
                case DeviceType.DS5000:
                    LoadAllPageDS5000(targetDevice);
                    break;
                case DeviceType.DS2800:
                case DeviceType.DS2500:
                case DeviceType.DS2400:
                    LoadAllPageDS2400(targetDevice);
                    break;
                case DeviceType.DS2600:
                    LoadAllPageDS2600(targetDevice);
                    break;
                case DeviceType.DS2700:
                    LoadAllPageDS2700(targetDevice);
                    break;
                case DeviceType.DS3400:
                    LoadAllPageDS3400(targetDevice);
                    break;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Same sequence as the all-page load, but it dispatches to the single-page loaders.
        /// ReloadDvr is still called first.
        /// </summary>
        private void loadOnlyPageButtonItem_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            Device targetDevice = GetTargetDevice(_enumDeviceType);
            if(targetDevice == null)
            {
                return;
            }
            
            Log.Output(Log.LogType.Info, "DeviceSettingUC", "loadOnlyPageButtonItem_Click", 
                string.Format("デバイス{0}のOnlyPage Load処理", _enumDeviceType.ToString()));

            ReloadDvr(targetDevice);

            switch(_enumDeviceType)
            {
                case DeviceType.DS5500:
                    LoadOnlyPageDS5500(targetDevice);
                    break;
                case DeviceType.DS7000:
                    LoadOnlyPageDS7000(targetDevice);
                    break;
                case DeviceType.DS9000:
                    LoadOnlyPageDS9000(targetDevice);
                    break;
                case DeviceType.DS9100:
                    LoadOnlyPageDS9100(targetDevice);
                    break;
                case DeviceType.DS9500:
                    LoadOnlyPageDS9500(targetDevice);
                    break;
                case DeviceType.DS3500:
                    LoadOnlyPageDS3500(targetDevice);
                    break;
                case DeviceType.DS5000:
                    LoadOnlyPageDS5000(targetDevice);
                    break;
                case DeviceType.DS2800:
                case DeviceType.DS2500:
                case DeviceType.DS2400:
                    LoadOnlyPageDS2400(targetDevice);
                    break;
                case DeviceType.DS2600:
                    LoadOnlyPageDS2600(targetDevice);
                    break;
                case DeviceType.DS2700:
                    LoadOnlyPageDS2700(targetDevice);
                    break;
                case DeviceType.DS3400:
                    LoadOnlyPageDS3400(targetDevice);
                    break;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Pushes every page for the selected type through the type's update routine. Unlike the
        /// load handlers, it calls no reload first.
        /// </summary>
        private void updateAllPageButtonItem_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            Device targetDevice = GetTargetDevice(_enumDeviceType);
            if(targetDevice == null)
            {
                return;
            }

            Log.Output(Log.LogType.Info, "DeviceSettingUC", "updateAllPageButtonItem_Click", 
                string.Format("デバイス{0}のAllPage Update処理", _enumDeviceType.ToString()));
            switch(_enumDeviceType)
            {
                case DeviceType.DS5500:
                    UpdateAllPageDS5500(targetDevice);
                    break;
                case DeviceType.DS7000:
                    UpdateAllPageDS7000(targetDevice);
                    break;
                case DeviceType.DS9000:
                    UpdateAllPageDS9000(targetDevice);
                    break;
                case DeviceType.DS9100:
                    UpdateAllPageDS9100(targetDevice);
                    break;
                case DeviceType.DS9500:
                    UpdateAllPageDS9500(targetDevice);
                    break;
                case DeviceType.DS3500:
                    UpdateAllPageDS3500(targetDevice);
                    break;
                case DeviceType.DS5000:
                    UpdateAllPageDS5000(targetDevice);
                    break;
                case DeviceType.DS2800:
                case DeviceType.DS2500:
                case DeviceType.DS2400:
                    UpdateAllPageDS2400(targetDevice);
                    break;
                case DeviceType.DS2600:
                    UpdateAllPageDS2600(targetDevice);
                    break;
                case DeviceType.DS2700:
                    UpdateAllPageDS2700(targetDevice);
                    break;
                case DeviceType.DS3400:
                    UpdateAllPageDS3400(targetDevice);
                    break;
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            // After the update routine returns, the current type is taken out of
            // _arrEditDeviceList. The Contains check makes this a no-op when the type was never
            // listed.
            if(_arrEditDeviceList.Contains(_enumDeviceType))
            {
                _arrEditDeviceList.Remove(_enumDeviceType);
            }
        }

        /// <summary>
        /// Single-page counterpart of the all-page update. It uses the same null check, dispatch
        /// table and edit-list cleanup.
        /// </summary>
        private void updateOnlyPageButtonItem_Click(object sender, System.EventArgs e)
        {			
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            Device targetDevice = GetTargetDevice(_enumDeviceType);
            if(targetDevice == null)
            {
                return;
            }

            Log.Output(Log.LogType.Info, "DeviceSettingUC", "updateOnlyPageButtonItem_Click", 
                string.Format("デバイス{0}のOnlyPage Update処理", _enumDeviceType.ToString()));
            switch(_enumDeviceType)
            {
                case DeviceType.DS5500:
                    UpdateOnlyPageDS5500(targetDevice);
                    break;
                case DeviceType.DS7000:
                    UpdateOnlyPageDS7000(targetDevice);
                    break;
                case DeviceType.DS9000:
                    UpdateOnlyPageDS9000(targetDevice);
                    break;
                case DeviceType.DS9100:
                    UpdateOnlyPageDS9100(targetDevice);
                    break;
                case DeviceType.DS9500:
                    UpdateOnlyPageDS9500(targetDevice);
                    break;
                case DeviceType.DS3500:
                    UpdateOnlyPageDS3500(targetDevice);
                    break;
                case DeviceType.DS5000:
                    UpdateOnlyPageDS5000(targetDevice);
                    break;
                case DeviceType.DS2800:
                case DeviceType.DS2500:
                case DeviceType.DS2400:
                    UpdateOnlyPageDS2400(targetDevice);
                    break;
                case DeviceType.DS2600:
                    UpdateOnlyPageDS2600(targetDevice);
                    break;
                case DeviceType.DS2700:
                    UpdateOnlyPageDS2700(targetDevice);
                    break;
                case DeviceType.DS3400:
                    UpdateOnlyPageDS3400(targetDevice);
                    break;
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            // The edit-list entry is removed only after the per-type update has run, so an
            // exception in the update leaves it in place.
            if(_arrEditDeviceList.Contains(_enumDeviceType))
            {
                _arrEditDeviceList.Remove(_enumDeviceType);
            }
        }

        /// <summary>
        /// Resets all pages through the per-type reset routine, passing whatever GetTargetDevice
        /// returned, then removes the type from _arrEditDeviceList.
        /// </summary>
        private void resetAllPageButtonItem_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            Device targetDevice = GetTargetDevice(_enumDeviceType);
            Log.Output(Log.LogType.Info, "DeviceSettingUC", "resetAllPageButtonItem_Click", 
                string.Format("デバイス{0}のAllPage Reset処理", _enumDeviceType.ToString()));
            switch(_enumDeviceType)
            {
                case DeviceType.DS5500:
                    ResetAllPageDS5500(targetDevice);
                    break;
                case DeviceType.DS7000:
                    ResetAllPageDS7000(targetDevice);
                    break;
                case DeviceType.DS9000:
                    ResetAllPageDS9000(targetDevice);
                    break;
                case DeviceType.DS9100:
                    ResetAllPageDS9100(targetDevice);
                    break;
                case DeviceType.DS9500:
                    ResetAllPageDS9500(targetDevice);
                    break;
                case DeviceType.DS3500:
                    ResetAllPageDS3500(targetDevice);
                    break;
                case DeviceType.DS5000:
                    ResetAllPageDS5000(targetDevice);
                    break;
                case DeviceType.DS2800:
                case DeviceType.DS2500:
                case DeviceType.DS2400:
                    ResetAllPageDS2400(targetDevice);
                    break;
                case DeviceType.DS2600:
                    ResetAllPageDS2600(targetDevice);
                    break;
                case DeviceType.DS2700:
                    ResetAllPageDS2700(targetDevice);
                    break;
                case DeviceType.DS3400:
                    ResetAllPageDS3400(targetDevice);
                    break;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if(_arrEditDeviceList.Contains(_enumDeviceType))
            {
                _arrEditDeviceList.Remove(_enumDeviceType);
            }
        }

        /// <summary>
        /// Single-page reset. It uses the same dispatch table as the all-page reset and ends with
        /// the same edit-list cleanup.
        /// </summary>
        private void resetOnlyPageButtonItem_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            Device targetDevice = GetTargetDevice(_enumDeviceType);
            Log.Output(Log.LogType.Info, "DeviceSettingUC", "resetOnlyPageButtonItem_Click", 
                string.Format("デバイス{0}のOnlyPage Update処理", _enumDeviceType.ToString()));
            switch(_enumDeviceType)
            {
                case DeviceType.DS5500:
                    ResetOnlyPageDS5500(targetDevice);
                    break;
                case DeviceType.DS7000:
                    ResetOnlyPageDS7000(targetDevice);
                    break;
                case DeviceType.DS9000:
                    ResetOnlyPageDS9000(targetDevice);
                    break;
                case DeviceType.DS9100:
                    ResetOnlyPageDS9100(targetDevice);
                    break;
                case DeviceType.DS9500:
                    ResetOnlyPageDS9500(targetDevice);
                    break;
                case DeviceType.DS3500:
                    ResetOnlyPageDS3500(targetDevice);
                    break;
                case DeviceType.DS5000:
                    ResetOnlyPageDS5000(targetDevice);
                    break;
                case DeviceType.DS2800:
                case DeviceType.DS2500:
                case DeviceType.DS2400:
                    ResetOnlyPageDS2400(targetDevice);
                    break;
                case DeviceType.DS2600:
                    ResetOnlyPageDS2600(targetDevice);
                    break;
                case DeviceType.DS2700:
                    ResetOnlyPageDS2700(targetDevice);
                    break;
                case DeviceType.DS3400:
                    ResetOnlyPageDS3400(targetDevice);
                    break;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if(_arrEditDeviceList.Contains(_enumDeviceType))
            {
                _arrEditDeviceList.Remove(_enumDeviceType);
            }
        }

        /// <summary>
        /// The Click Event Handler of tsrdbtnSetJobNumber
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void tsrdbtnSetJobNumber_Click(object sender, System.EventArgs e)
        {
            // Every device type listed below goes to one shared routine, SetJobNumberDS5000. Types
            // not listed do nothing. This handler does not change the cursor.
            Device targetDevice = GetTargetDevice(_enumDeviceType);
            Log.Output(Log.LogType.Info, "DeviceSettingUC", "tsrdbtnSetJobNumber_Click", 
                string.Format("デバイス{0}のSet Job Number処理", _enumDeviceType.ToString()));
            switch(_enumDeviceType)
            {
                case DeviceType.DS5500:
                case DeviceType.DS7000:
                case DeviceType.DS9000:
                case DeviceType.DS9100:
                case DeviceType.DS9500:
                case DeviceType.DS3500:
                case DeviceType.DS5000:
                case DeviceType.DS2800:
                case DeviceType.DS2500:
                case DeviceType.DS2400:
                case DeviceType.DS2600:
                case DeviceType.DS2700:
                case DeviceType.DS3400:
                    SetJobNumberDS5000(targetDevice);
                    break;
            }
        }

        /// <summary>
        /// 「Load」クリック時の挙動
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void tsrdbtnLoad_Click(object sender, System.EventArgs e)
        {
            // Load handler for the other device family: the device is reloaded through
            // ReloadRecMic, and the page routine is then chosen by type predicate rather than by a
            // per-type case.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            Device targetDevice = GetTargetDevice(_enumDeviceType);
            if(targetDevice == null)
            {
                // The handler returns here when no device is resolved, so neither the reload nor a
                // page loader runs.
                return;
            }
            
            Log.Output(Log.LogType.Info, "DeviceSettingUC", "tsrdbtnLoad_Click", 
                string.Format("デバイス{0}のLoad処理", _enumDeviceType.ToString()));

            ReloadRecMic(targetDevice);

            // IsRecMic2Type is tested first, so a type that satisfied both predicates would take
            // the all-page path. A type matching neither predicate gets only the reload.
            if (IsRecMic2Type(_enumDeviceType))
            {
                // 重要度に差がある設定はページ単位で読み込み
                LoadAllPageRecmic2(targetDevice);
            }
            // DRとDSP5000は罫線設定以外のページ単位での値反映
            else if (IsRecMic1Type(_enumDeviceType))
            {
                LoadPageDR(targetDevice);
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        
        /// <summary>
        /// 「Update」クリック時の挙動
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void tsrdbtnUpdate_Click(object sender, System.EventArgs e)
        {
            // Update for the same family. It uses the same predicate order as the Load handler and
            // then clears the type from _arrEditDeviceList.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            Device targetDevice = GetTargetDevice(_enumDeviceType);
            Log.Output(Log.LogType.Info, "DeviceSettingUC", "tsrdbtnUpdate_Click", 
                string.Format("デバイス{0}のUpdate処理", _enumDeviceType.ToString()));

            if (IsRecMic2Type(_enumDeviceType))
            {
                UpdateAllPageRecmic2(targetDevice);
            }
            else if (IsRecMic1Type(_enumDeviceType))
            {
                UpdatePageDR(targetDevice);
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if(_arrEditDeviceList.Contains(_enumDeviceType))
            {
                _arrEditDeviceList.Remove(_enumDeviceType);
            }
        }
        
        /// <summary>
        /// 「Reset」クリック時の挙動
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void tsrdbtnReset_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            Device targetDevice = GetTargetDevice(_enumDeviceType);
            Log.Output(Log.LogType.Info, "DeviceSettingUC", "tsrdbtnReset_Click", 
                string.Format("デバイス{0}のReset処理", _enumDeviceType.ToString()));

            // The predicate order matches the Load and Update handlers. A type matching neither
            // predicate still reaches OnOptionEdited below.
            if (IsRecMic2Type(_enumDeviceType))
            {
                ResetAllPageRecmic2(targetDevice);
            }
            // ダイレクト録音はページ単位での値初期化
            else if (IsRecMic1Type(_enumDeviceType))
            {
                ResetPageDR(targetDevice);
            }

            // OnOptionEdited fires after the reset whichever branch ran, and before the type is
            // removed from _arrEditDeviceList.
            OnOptionEdited();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (_arrEditDeviceList.Contains(_enumDeviceType))
            {
                _arrEditDeviceList.Remove(_enumDeviceType);
            }
        }
        
        /// <summary>
        /// 「Import」クリック時の挙動
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void tsrdbtnImport_Click(object sender, System.EventArgs e)
        {
            // Import flow: pick a file, write the visible tab's edits back, load the file into
            // CacheOptionManager, refresh cacheDeviceData from the cache, then make every cached
            // tab reload from it.
            Log.Output(Log.LogType.Info, "DeviceSettingUC", "tsrdbtnImport_Click", 
                string.Format("デバイス{0}のImport処理", _enumDeviceType.ToString()));
            
            OpenFileDialog openDialog = new OpenFileDialog();
            // The filter text is a localized label followed by the pattern, for example a label
            // plus "(*.xml)|*.xml", so only .xml files are listed by default.
            openDialog.Filter = Glossary.GetString(GUIStringIndex.GUI_WINDOW_SETTING_FILTER_OLD) + "(*.xml)|*.xml";
            openDialog.CheckFileExists = true;
            openDialog.CheckPathExists = true;

            if(openDialog.ShowDialog() == DialogResult.OK)
            {
                DirectrecSettingFile settingFile = new DirectrecSettingFile();
                // The extension is compared in lower case, so "Preset.XML" is accepted. Any other
                // extension leaves bLoadStresult false and leads to the error message.
                string extension = System.IO.Path.GetExtension(openDialog.FileName);

                bool bLoadStresult = false;
                if (extension.ToLower() == DIRECTREC_SETTING_PRESET_EXTENSION)
                {
                    // 現在表示している画面で値変更していればキャッシュへ反映
                    SettingDetailUC tabScreen = (SettingDetailUC)_hstSubCategory[_strSelectedSubCtg];
                    // The visible tab writes its pending edits into the cache before the file is
                    // read, so the file's values are applied on top of those edits.
                    if (tabScreen != null)
                    {
                        tabScreen.WriteBackOptions();
                    }

                    // The return value of LoadDeviceSettingElement decides between refreshing the
                    // tabs and showing the read error.
                    bLoadStresult = settingFile.LoadDeviceSettingElement(openDialog.FileName, CacheOptionManager);
                }

                // Setting File Status確認
                if (bLoadStresult)
                {
                    // 表示中デバイス設定情報、キャッシュから復元
                    string targetDevice = cboDevice.SelectedItem.ToString();

                    ((IOptionManager)CacheOptionManager).GetCfgDvDevice(targetDevice, out cacheDeviceData);

                    // キャッシュされている各タブ毎に設定内容を見直す
                    foreach (DictionaryEntry item in (Hashtable)_hstSubCategory.Clone())
                    {
                        SettingDetailUC tabScreen = (SettingDetailUC)(item.Value);
                        if (tabScreen != null)
                        {
						    // Each cached tab is given the refreshed device data before
						    // CallLoadOptions, so its controls show the imported values.
						    tabScreen.cacheDevice = cacheDeviceData;
                            tabScreen.CallLoadOptions();
                            _hstSubCategory[item.Key] = tabScreen;
                        }
                    }
                    // 編集フラグを設定
                    OnOptionEdited();
                }
                else
                {
                    // Shown both when the file's extension is not .xml and when
                    // LoadDeviceSettingElement returns false.
                    MessageBox.Show(Glossary.GetString(GUIStringIndex.DIRECTREC_SETTING_READ_ERROR), Glossary.GetString(GUIStringIndex.ERROR_MSG_TITLE),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

            // リソースの開放
            openDialog.Dispose();
        }
        
        /// <summary>
        /// 「Export」クリック時の挙動
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void tsrdbtnExport_Click(object sender, System.EventArgs e)
        {
            // Export flow: write the visible tab's edits into the cache, find the matching element
            // in cacheDeviceData, and save that one element under the current sub-category name.
            Log.Output(Log.LogType.Info, "DeviceSettingUC", "tsrdbtnExport_Click", 
                string.Format("デバイス{0}のExport処理", _enumDeviceType.ToString()));
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = Glossary.GetString(GUIStringIndex.GUI_WINDOW_SETTING_FILTER_OLD) + "(*.xml)|*.xml";

            if(saveDialog.ShowDialog() == DialogResult.OK)
            {
                // The visible tab is looked up by _strSelectedSubCtg. WriteBackOptions runs before
                // cacheDeviceData is read, so unsaved edits are included in the file.
                SettingDetailUC tabScreen = (SettingDetailUC)_hstSubCategory[_strSelectedSubCtg];
                tabScreen.WriteBackOptions();

                CfgDvDevice deviceData = null;
                CfgDvElement elementData = null;
                Type elementType = null;

                // An element type is chosen only for the DirectRec application tab. For any other
                // tab, elementType stays null, no element's GetType() equals null, and nothing is
                // saved.
                if (tabScreen is DeviceDirectrecDirectrecAppDetailUC)
                {
                    elementType = typeof(CfgDvElmtDRDirectrec);
                }

                // cacheDeviceData is the field shared with the import handler, which reassigns it
                // after a successful import.
                deviceData = cacheDeviceData;
                foreach (DictionaryEntry element in deviceData.hstElementList)
                {
                    // The match is on the exact runtime type, so the first element whose type is
                    // exactly CfgDvElmtDRDirectrec wins and subclasses are skipped.
                    if (element.Value.GetType() == elementType)
                    {
                        elementData = (CfgDvElement)(element.Value);
                        break;
                    }
                }

                // The file is written only when both the device and the element were found.
                // Otherwise the dialog closes without a message.
                if (deviceData != null && elementData != null)
                {
                    DirectrecSettingFile settingFile = new DirectrecSettingFile();
                    // _strSelectedSubCtg is passed along with the device and the element, so the
                    // saved file records which sub-category it came from.
                    settingFile.SaveDeviceSettingElement(saveDialog.FileName, _strSelectedSubCtg, deviceData, elementData);
                }

            }
            saveDialog.Dispose();
        }


        /// <summary>
        /// サブカテゴリ側でカテゴリ変更を通知したときに実行
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="objArgs">イベント引数</param>
        private void SettingDetailUC_CategoryChange(object sender, CategoryChangeEventArgs objArgs)
        {
            // Forwards a sub-category's category-change notification through this control's own
            // OnCategoryChanged, passing the original sender.
            OnCategoryChanged(sender, objArgs);
        }

        /// <summary>
        /// toolStripDeviceComboBoxの選択単語をcboDeviceに反映する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void toolStripDeviceComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Mirrors the toolbar combo's index into cboDevice, so both lists must hold the same
            // items in the same order.
            cboDevice.SelectedIndex = toolStripDeviceComboBox.SelectedIndex;
        }

        private void btnImport_Click(object sender, System.EventArgs e)
        {
            ImportDeviceData();

        }

        /// <summary>
        /// マウスカーソルの入場時の挙動
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void toolStripMenu_MouseEnter(object sender, System.EventArgs e)
        {
            // With no subscriber to SetStatusLebelString, mouse-over does nothing.
            if (SetStatusLebelString != null)
            {
                StatusLableEventArg eArg = null;
                // The device combo is matched by reference and gets a fixed localized description
                // instead of its own text.
                if ((Object)sender == toolStripDeviceComboBox)
                {
                    eArg = new StatusLableEventArg(Glossary.GetString(GUIStringIndex.DEVICE_SETTING_DRIVES_LIST));
                }
                else
                {
                    string strText = "";

                    // Exact type comparisons are used, so subclasses of these ToolStrip types are
                    // not handled here. A non-empty ToolTipText is preferred over Text.
                    if (sender.GetType() == typeof(ToolStripDropDownButton)
                        || sender.GetType() == typeof(ToolStripButton)
                    )
                    {
                        ToolStripItem owner = (ToolStripItem)sender;

                        if (owner.ToolTipText.Length > 0)
                        {
                            strText = owner.ToolTipText;
                        }
                        else
                        {
                            strText = owner.Text;
                        }
                    }
                    else if(sender.GetType() == typeof(ToolStripMenuItem))
                    {
                        // Drop-down menu items are prefixed with their parent button's text and a
                        // space. For example, a parent "Load" with an item "All Page" yields "Load
                        // All Page".
                        if ((Object)sender == loadAllPageButtonItem || (Object)sender == loadOnlyPageButtonItem)
                        {
                            strText = tsrddbLoad.Text + " ";
                        }
                        else if ((Object)sender == updateAllPageButtonItem || (Object)sender == updateOnlyPageButtonItem)
                        {
                            strText = tsrddbUpdate.Text + " ";
                        }
                        else if ((Object)sender == resetAllPageButtonItem || (Object)sender == resetOnlyPageButtonItem)
                        {
                            strText = tsrddbReset.Text + " ";
                        }

                        // The item's own tooltip or text is then appended to whatever prefix was
                        // chosen. Items without a matching parent get no prefix.
                        ToolStripMenuItem owner = (ToolStripMenuItem)sender;

                        if (owner.ToolTipText.Length > 0)
                        {
                            strText += owner.ToolTipText;
                        }
                        else
                        {
                            strText += owner.Text;
                        }
                    }

                    // An empty string means no text was found, and no status update is raised.
                    if (strText != "")
                    {
                        // tool tipから'&'をすべて除外
                        int ampersandIndex = -1;
                        // Every '&' is removed one at a time, because WinForms uses it as a
                        // mnemonic marker. For example, "&Load" becomes "Load", and a doubled "&&"
                        // loses both characters.
                        while ((ampersandIndex = strText.IndexOf('&')) != -1)
                        {
                            if (ampersandIndex >= 0)
                            {
                                strText = strText.Remove(ampersandIndex, 1);
                            }
                        }

                        eArg = new StatusLableEventArg(strText);
                    }
                }
                // eArg stays null when the sender was not recognized or produced no text, and in
                // that case the status label is left unchanged.
                if (eArg != null)
                {
                    SetStatusLebelString(this, eArg);
                }
            }
        }
       
        /// <summary>
        /// マウスカーソルの退場時の挙動
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void toolStripMenu_MouseLeave(object sender, System.EventArgs e)
        {
            if (SetStatusLebelString != null)
            {
                // Leaving any item sends an empty string, which blanks the status text set on
                // enter.
                StatusLableEventArg eArg = new StatusLableEventArg("");
                SetStatusLebelString(this, eArg);
            }
        }

        private void btnExport_Click(object sender, System.EventArgs e)
        {
            ExportDeviceData();
        }

        /// <summary>
        /// デバイスカテゴリの変更時にリストを更新する
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs</param>
        private void cboDeviceCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The category is recognized by comparing the selected item's text with localized
            // strings. The device list is rebuilt from the matching name list, and empty names are
            // skipped.
            if (cboDeviceCategory.SelectedItem.ToString() == Glossary.GetString(GUIStringIndex.DEVICE_MELONDRIVE))
            {
                cboDevice.Items.Clear();
                foreach (string deviceName in selectDeviceNamelist)
                {
                    if (deviceName != string.Empty)
                    {
                        cboDevice.Items.Add(deviceName);
                    }
                }
                // _intDeviceCorrectionValue is 0 for this category and 200 for the other one.
                // Other code reads it.
                _intDeviceCorrectionValue = 0;

                // MarkVoiceRecorder marks "no remembered device". When a device is remembered, it
                // is reselected by name. FindString matches by prefix and returns -1 when nothing
                // matches, which leaves cboDevice with no selection.
                if (_selectedMelonDevice != DeviceType.MarkVoiceRecorder)
                {
                    string device = GetDeviceName(_selectedMelonDevice);
                    cboDevice.SelectedIndex = cboDevice.FindString(device);
                }
                else
                {
                    // With no remembered device, the first rebuilt entry is selected.
                    cboDevice.SelectedIndex = 0;
                }
            }
            else if (cboDeviceCategory.SelectedItem.ToString() == Glossary.GetString(GUIStringIndex.DEVICE_DIRECTREC))
            {
                cboDevice.Items.Clear();
                foreach (string deviceName in _recMicNameList)
                {
                    if (deviceName != string.Empty)
                    {
                        cboDevice.Items.Add(deviceName);
                    }
                }
                // The same rebuild as the first branch, but the names come from _recMicNameList
                // and the value is set to 200.
                _intDeviceCorrectionValue = 200;

                if (_selectedMelonDevice != DeviceType.MarkVoiceRecorder)
                {
                    string device = GetDeviceName(_selectedMelonDevice);
                    cboDevice.SelectedIndex = cboDevice.FindString(device);
                }
                else
                {
                    cboDevice.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// On closing, the single-page load item is enabled again, so any disabling done while the
        /// drop-down was open does not carry over to the next opening.
        /// </summary>
        private void tsrddbLoad_DropDownClosed(object sender, System.EventArgs e)
        {
            if (loadOnlyPageButtonItem.Enabled == false)
            {
                loadOnlyPageButtonItem.Enabled = true;
            }
        }

        /// <summary>
        /// The same re-enable step, for the single-page update item.
        /// </summary>
        private void tsrddbUpdate_DropDownClosed(object sender, System.EventArgs e)
        {
            if (updateOnlyPageButtonItem.Enabled == false)
            {
                updateOnlyPageButtonItem.Enabled = true;
            }
        }

        private void cboDeviceMelon_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the chosen name to a DeviceType, then moves cboDeviceCategory to the group that
            // type belongs to, which rebuilds cboDevice.
            string selectedDeviceName = (string)cboDeviceMelon.SelectedItem;

            // デバイスタイプ取得
            DeviceType newDevice = GetDeviceType(selectedDeviceName);

            // Picking the type already shown ends here, so the category combo and cboDevice are
            // left untouched.
            if (newDevice == _enumDeviceType)
            {
                return;
            }

            // 初期化
            _selectedMelonDevice = DeviceType.MarkVoiceRecorder;

            // Range rules: a type value below 199 selects category index 0, and a value from 200
            // to 298 selects index 1. For example, 205 picks index 1, while exactly 199, or 299
            // and above, matches neither branch.
            if ((int)newDevice < 199) // Melon
            {

                _selectedMelonDevice = newDevice;    // 選択していたMelonデバイスを記憶

                // Setting SelectedIndex to its current value raises no SelectedIndexChanged event,
                // so when index 0 is already selected the handler is called directly to rebuild
                // the device list.
                if (cboDeviceCategory.SelectedIndex != 0)
                {
                    cboDeviceCategory.SelectedIndex = 0;    // MelonDriveのチェックボックスを選択する
                }
                else
                {
                    cboDeviceCategory_SelectedIndexChanged(this, new EventArgs()); // チェックボックスが当初の値でも設定項目の切り替えをする
                }
            }
            else if ((int)newDevice > 199 && (int)newDevice < 299) // DirectRec
            {

                _selectedMelonDevice = newDevice;    // 選択していたMelonデバイスを記憶

                // The same rule for index 1: a new index raises the event, and an unchanged index
                // calls the handler directly.
                if (cboDeviceCategory.SelectedIndex != 1)
                {
                    cboDeviceCategory.SelectedIndex = 1;    //Directrecのチェックボックスを選択する
                }
                else
                {
                    cboDeviceCategory_SelectedIndexChanged(this, new EventArgs()); // チェックボックスが当初の値でも設定項目の切り替えをする
                }
            }
        }
    }
}
