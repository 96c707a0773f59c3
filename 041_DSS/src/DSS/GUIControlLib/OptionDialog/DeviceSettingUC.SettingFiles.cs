/*
 * Imports and exports per-model device settings for the option dialog's device page, and keeps
 * that page in step with the chosen model and sub-category. Reads check an XML profile, or load a
 * BIN file into a virtual device, then hand the result to devInfoManager and record the path in
 * the matching importFileName field. Writes run the other way: devInfoManager fills a config
 * object or virtual device, which is then saved. _enumDeviceType is shared state: it picks the
 * virtual device for both BIN paths and the help topic, and the combo-box handler changes it. A
 * DS9500 BIN import keeps a temporary copy that later steers DS9500 BIN export.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;


using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using System.Reflection;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    public partial class DeviceSettingUC : SettingUC
    {
        /// <summary>
        /// デバイス情報管理
        /// </summary>
        private DeviceInformationManager devInfoManager;
        /// <summary>
        /// デバイス設定一時ファイル管理 
        /// </summary>
        private TemporaryFileManager importTempFileManager;
        /// <summary> 
        /// デバイス毎のページコレクション挿入先
        /// </summary>
        private Hashtable _hstDevice;
        /// <summary>
        /// 現在調整用コンボボックスが持ってるデバイス補正値
        /// </summary>
        private int _intDeviceCorrectionValue;
        /// <summary>
        /// 現在のデバイス
        /// </summary>
        private DeviceType _enumDeviceType;
        /// <summary>
        /// サブカテゴリ ツリーノードでの選択状態
        /// </summary>
        private string selectSubCategory;
        /// <summary>
        /// When true, selecting a sub-category skips the first-time load, and a rejected model
        /// change is reset on toolStripDeviceComboBox instead of cboDevice. It also stops
        /// cboDeviceMelon from being moved after a model change.
        /// </summary>
        private bool deviceCustomizationTool;
        /// <summary>
        /// 上書きを行う機種のリスト
        /// </summary>
        private ArrayList _arrOverwriteDeviceList;
        /// <summary>
        /// 機種切替時のエラーにより、機種機種を再選択させるかどうか
        /// </summary>
        private bool errReselectPrevDevice;
        /// <summary>
        /// A Free license type stops the automatic first load in trvSubCategory_AfterSelect.
        /// </summary>
        private CommonMethods.LicenseCheckType licenseType;

        /// <summary>
        /// ComboBox
        /// </summary>
        private System.Windows.Forms.ComboBox cboDevice;
        /// <summary>
        /// Receives the restored list index when a model change is rejected while
        /// deviceCustomizationTool is true.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox toolStripDeviceComboBox;
        /// <summary>
        /// Moved to the item for the current model after each accepted change in the Editor and
        /// AuthorGroup profiles, outside the customization tool.
        /// </summary>
        private System.Windows.Forms.ComboBox cboDeviceMelon;

        /// <summary>
        /// Path of the last file imported for each model. ReadSettingFileXML or ReadSettingFileBIN
        /// sets it right after that model's reader has run, whether the reader succeeded or not.
        /// </summary>
        private string importFileNameDS9000;
        /// <summary>
        /// Like the DS9000 and DS9500 fields, this is set only by ReadSettingFileBIN, because the
        /// XML import records no file name for these three models.
        /// </summary>
        private string importFileNameDS9100;
        private string importFileNameDS9500;
        private string importFileNameDS7000;
        private string importFileNameDS3500;
        private string importFileNameDS5000;
        private string importFileNameDS3400;
        private string importFileNameDS5500;


        /// <summary>
        /// 読み込み済みのデバイスリスト
        /// </summary>
        private HashSet<DeviceType> _loadedDeviceList;

        #region 機種固有メソッド
        /// <summary>
        /// XML形式のファイルから機種データ更新
        /// </summary>
        /// <param name="readDeviceType">更新したい機種</param>
        /// <param name="readFilePath">更新に使用するXML情報を持ったコンフィグファイル</param>
        /// <returns>true:正常終了　false:異常終了</returns>
        private bool ReadSettingFileXML(DeviceType readDeviceType, string readFilePath)
        {
            // XMLコンフィグファイルのパースクラス
            OptionManagement.DeviceConfig dvCfg = new OptionManagement.DeviceConfig();

            // ロード
            if (!dvCfg.Load(readFilePath))
            {
                // 読み込みに失敗
                MessageBox.Show(Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_090), Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_001), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning false before any reader runs leaves devInfoManager and the
                // importFileName fields unchanged.
                return false;
            }

            //********************************************************************
            // 書式の整合性チェック
            //********************************************************************
            // プロファイルバージョン
            string strProfileVersion = dvCfg.ProfileVersion;
            // A missing or empty profile version counts as a malformed profile. The version string
            // is later passed to the model reader, so it must be present before anything is read.
            if (string.IsNullOrEmpty(strProfileVersion))
            {
                // プロファイルバージョンなし->プロファイルエラー
                MessageBox.Show(Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_091), Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_001), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // アプリケーションModel(省略時:false[通常版])
            OptionManagement.DeviceConfig.AppliType appliType = dvCfg.ApplicationType;
            // Any application type other than IsisForWF leaves this flag false, so the reader is
            // told to use the standard edition's data.
            bool blWFVersion = false;
            if (appliType == OptionManagement.DeviceConfig.AppliType.IsisForWF)
            {
                // WF版
                blWFVersion = true;
            }

            //********************************************************************
            // 機種設定情報の取得
            //********************************************************************
            // 機種設定
            OptionManagement.CfgDvDevice CfgDvDevice = dvCfg.CfgDvDevice;
            // Without a device section the profile cannot be matched to a model, so it is rejected
            // with the same profile-error message as a missing version.
            if (CfgDvDevice == null)
            {
                // NGならファイルエラー
                MessageBox.Show(Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_091), Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_001), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // 機種設定 部型名
            string strDeviceName = string.Empty;
            // Stays false unless the switch below finds the file's device name equal to the
            // localized name for the requested model. A model type not listed in the switch
            // therefore fails the check.
            bool blCorrectDevice = false;

            // 機種設定の機種チェック
            switch (readDeviceType)
            {
                // Each case compares against its own glossary entry. The check only proves that
                // the file names the requested model, not that its contents suit it.
                case DeviceType.DS5500:
                    // 新形式
                    strDeviceName = Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_002_7050);
                    // string.CompareTo uses a culture-sensitive comparison, and a result of 0
                    // means the two names are treated as equal.
                    if (CfgDvDevice.strName.CompareTo(strDeviceName) == 0)
                    {
                        blCorrectDevice = true;
                    }
                    break;

                case DeviceType.DS7000:
                    // 新形式
                    strDeviceName = Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_002_7024);
                    if (CfgDvDevice.strName.CompareTo(strDeviceName) == 0)
                    {
                        blCorrectDevice = true;
                    }
                    break;

                case DeviceType.DS9000:
                    // DS9000固有
                    strDeviceName = Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_002_7040);
                    if (CfgDvDevice.strName.CompareTo(strDeviceName) == 0)
                    {
                        blCorrectDevice = true;
                    }
                    break;

                case DeviceType.DS9100:
                    // DS9100固有
                    strDeviceName = Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_002_7041);
                    if (CfgDvDevice.strName.CompareTo(strDeviceName) == 0)
                    {
                        blCorrectDevice = true;
                    }
                    break;

                case DeviceType.DS9500:
                    // DS9500固有
                    strDeviceName = Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_002_7039);
                    if (CfgDvDevice.strName.CompareTo(strDeviceName) == 0)
                    {
                        blCorrectDevice = true;
                    }
                    break;
                case DeviceType.DS3500:
                    // 新形式
                    strDeviceName = Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_002_7025);
                    if (CfgDvDevice.strName.CompareTo(strDeviceName) == 0)
                    {
                        blCorrectDevice = true;
                    }
                    break;
                case DeviceType.DS5000:
                    // 新形式
                    strDeviceName = Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_002_1003);
                    if (CfgDvDevice.strName.CompareTo(strDeviceName) == 0)
                    {
                        blCorrectDevice = true;
                    }
                    break;

                case DeviceType.DS3400:
                    // 新形式
                    strDeviceName = Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_002_7051);
                    if (CfgDvDevice.strName.CompareTo(strDeviceName) == 0)
                    {
                        blCorrectDevice = true;
                    }
                    break;
            }
            // Rejects a profile written for another model. For example, a file naming DS3500
            // offered for a DS7000 import fails because its name differs from the DS7000 entry.
            if (!blCorrectDevice)
            {
                // NGならファイルエラー
                MessageBox.Show(Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_091), Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_001), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //********************************************************************
            // ワークタイプ・作者リスト
            //********************************************************************
            // 作者リスト情報
            OptionManagement.CfgWfAuthor CfgWfAuthor = dvCfg.CfgWfAuthor;

            // 作業タイプ情報
            OptionManagement.CfgWfWorktype CfgWfWorktype = dvCfg.CfgWfWorktype;

            // Only decides whether the failure message appears. Once validation has passed, the
            // method returns true either way.
            bool bolResult = true;
            // Hands the validated version, the WF flag, the device section and the author and
            // work-type sections to the model's reader in devInfoManager.
            switch (readDeviceType)
            {
                case DeviceType.DS5500:
                    bolResult = devInfoManager.ReadDS5500XMLData(strProfileVersion, blWFVersion, CfgDvDevice, CfgWfAuthor, CfgWfWorktype);
                    // The path is stored after the reader runs, so it is recorded even when the
                    // reader returns false.
                    importFileNameDS5500 = readFilePath;
                    break;

                case DeviceType.DS7000:
                    bolResult = devInfoManager.ReadDS7000XMLData(strProfileVersion, blWFVersion, CfgDvDevice, CfgWfAuthor, CfgWfWorktype);
                    importFileNameDS7000 = readFilePath;
                    break;

                case DeviceType.DS9500:
                case DeviceType.DS9000:
                case DeviceType.DS9100:
                    // 現在の所、移行ツールでDS9500,9000,9100のxmlは書き出さないため読み込みはスキップ、エラーにもしない。
                    bolResult = false;
                    break;

                case DeviceType.DS3500:
                    bolResult = devInfoManager.ReadDS3500XMLData(strProfileVersion, blWFVersion, CfgDvDevice, CfgWfAuthor, CfgWfWorktype);
                    importFileNameDS3500 = readFilePath;
                    break;

                case DeviceType.DS5000:
                    bolResult = devInfoManager.ReadDS5000XMLData(strProfileVersion, blWFVersion, CfgDvDevice, CfgWfAuthor, CfgWfWorktype);
                    importFileNameDS5000 = readFilePath;
                    break;

                case DeviceType.DS3400:
                    bolResult = devInfoManager.ReadDS3400XMLData(strProfileVersion, blWFVersion, CfgDvDevice, CfgWfAuthor, CfgWfWorktype);
                    importFileNameDS3400 = readFilePath;
                    break;

            }
            // Callers receive true from this point. A false return from this method therefore
            // means only a load or validation failure above.
            if (!bolResult)
            {
                MessageBox.Show(Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_002_6043), Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_001), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // 読み込みしたが、失敗する為、エラー扱いでは無くする。
            }

            // 正常終了
            return true;
        }

        /// <summary>
        /// BIN形式のファイルから機種データ更新
        /// </summary>
        /// <param name="readDeviceType">更新したい機種</param>
        /// <param name="readFilePath">更新に使用するBINファイル</param>
        /// <returns>true:正常終了　false:異常終了</returns>
        private bool ReadSettingFileBIN(DeviceType readDeviceType, string readFilePath)
        {
            // The virtual device is taken for _enumDeviceType, the model currently selected on the
            // page, while the reader below is chosen by readDeviceType.
            Device device = null;
            GetVirtualDevice(_enumDeviceType, out device);
            // A null device means the controller supplied none, and GetVirtualDevice has already
            // logged that. The import stops with the profile-error message.
            if (device == null)
            {
                // 読み込みに失敗
                MessageBox.Show(Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_091), Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_001), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //機種情報を更新
            ResultCode result = device.storageDev.odiDev.systemInfo.system3Info.Import(readFilePath);
            if (result != ResultCode.OK)
            {
                // 読み込みに失敗
                if (result == ResultCode.ERR_UNSUPPORT_VALUE)
                {
                    MessageBox.Show(Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_091), Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_001), MessageBoxButtons.OK, MessageBoxIcon.Error);
                } 
                else
                {
                    MessageBox.Show(Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_090), Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_001), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            // Holds the model reader's result. It does not change the return value, only whether
            // the warning appears.
            bool bolResult = true;

            // 機種情報更新を実行
            switch (readDeviceType)
            {
                case DeviceType.DS5500:
                    bolResult = devInfoManager.ReadDS5500BINData(device);
                    importFileNameDS5500 = readFilePath;
                    break;

                case DeviceType.DS7000:
                    bolResult = devInfoManager.ReadDS7000BINData(device);
                    importFileNameDS7000 = readFilePath;
                    break;
                // DS9000 and DS9100 get BIN readers here, whereas the XML import runs no reader
                // for them.
                case DeviceType.DS9000:
                    bolResult = devInfoManager.ReadDS9000BINData(device);
                    importFileNameDS9000 = readFilePath;
                    break;
                case DeviceType.DS9100:
                    bolResult = devInfoManager.ReadDS9100BINData(device);
                    importFileNameDS9100 = readFilePath;
                    break;

                case DeviceType.DS9500:
                    // DS9500の場合、bin移行する際に使用する一時ファイルを取っておく
                    bolResult = devInfoManager.ReadDS9500BINData(device);
                    importFileNameDS9500 = readFilePath;
                    // Delete runs before Copy so that only the copy from the most recent DS9500
                    // import is kept. WriteSettingFileBIN later checks this copy to choose its
                    // DS9500 branch.
                    importTempFileManager.Delete();
                    importTempFileManager.Copy(readFilePath);
                    break;

                case DeviceType.DS3500:
                    bolResult = devInfoManager.ReadDS3500BINData(device);
                    importFileNameDS3500 = readFilePath;
                    break;

                case DeviceType.DS5000:
                    bolResult = devInfoManager.ReadDS5000BINData(device);
                    importFileNameDS5000 = readFilePath;
                    break;

                case DeviceType.DS3400:
                    bolResult = devInfoManager.ReadDS3400BINData(device);
                    importFileNameDS3400 = readFilePath;
                    break;
            }
            // As in the XML import, a reader failure shows a message and still ends in true. For
            // DS9500 the temporary copy has already been replaced by this point.
            if (!bolResult)
            {
                MessageBox.Show(Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_002_6043), Glossary.GetString((int)Collections.GUIRID.GUIFRM_OP_116_001), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // 読み込みしたが、失敗する為、エラー扱いでは無くする。
            }

            // 正常終了
            return true;
        }

        /// <summary>
        /// XML形式のデータをファイルにエクスポート
        /// </summary>
        /// <param name="writeDeviceType">エクスポートしたい機種</param>
        /// <param name="writeFilePath">エクスポート先</param>
        private void WriteSettingFileXML(DeviceType writeDeviceType, string writeFilePath)
        {
            // コンフィグファイルをロード
            OptionManagement.DeviceConfig dcCfg = new OptionManagement.DeviceConfig();

            // The config object is loaded with a null path before being filled. If that load
            // fails, the method returns without a message and no file is written.
            if (!dcCfg.Load((string)null))
            {
                return;
            }

            // データを扱いやすいように整理
            switch (writeDeviceType)
            {
                // Each model's writer fills dcCfg by reference. DS9000, DS9100, DS9500 and any
                // unlisted type leave it as loaded, and Save still writes it.
                case DeviceType.DS5500:
                    devInfoManager.WriteDS5500DataToXML(ref dcCfg);
                    break;

                case DeviceType.DS7000:
                    devInfoManager.WriteDS7000DataToXML(ref dcCfg);
                    break;
				case DeviceType.DS9500:
				case DeviceType.DS9000:
				case DeviceType.DS9100:
					// 現在の所、移行ツールで書き出さないため書き出ししない。
					break;

                case DeviceType.DS3500:
                    devInfoManager.WriteDS3500DataToXML(ref dcCfg);
                    break;

                case DeviceType.DS5000:
                    devInfoManager.WriteDS5000DataToXML(ref dcCfg);
                    break;

                case DeviceType.DS3400:
                    devInfoManager.WriteDS3400DataToXML(ref dcCfg);
                    break;
            }

            // ファイルへ保存
            dcCfg.Save(writeFilePath);
        }

        /// <summary>
        /// BIN形式のデータをファイルにエクスポート
        /// </summary>
        /// <param name="writeDeviceType">エクスポートしたい機種</param>
        /// <param name="writeFilePath">エクスポート先</param>
        private void WriteSettingFileBIN(DeviceType writeDeviceType, string writeFilePath)
        {
            // Uses the virtual device of the currently selected model. If none is available, the
            // export is skipped without a message.
            Device device = null;
            GetVirtualDevice(_enumDeviceType, out device);
            if (device == null)
            {
                return;
            }

            // 機種固有部分をエクスポート直前にデータを整理
            switch (writeDeviceType)
            {
                // The writers copy devInfoManager's data for the model into the virtual device
                // before it is exported.
                case DeviceType.DS5500:
                    devInfoManager.WriteDS5500DataToBIN(device);
                    break;
                case DeviceType.DS7000:
                    devInfoManager.WriteDS7000DataToBIN(device);
                    break;
				case DeviceType.DS9000:
                    devInfoManager.WriteDS9000DataToBIN(device);
                    break;
                case DeviceType.DS9100:
                    devInfoManager.WriteDS9100DataToBIN(device);
                    break;

                case DeviceType.DS9500:// DS9500の場合、bin移行する際、ファイルに上書きする仕組みが無いので一旦回避手段をとる。
                    // The branch depends on whether the temporary-file manager reports a file
                    // name, which ReadSettingFileBIN renews on each DS9500 import. With one, the
                    // wireless pre-processing runs with the UpdateWirelessNetwork and
                    // ContainExchange flags combined.
                    if (importTempFileManager.FileName != "")// ファイルパスから作ったファイルがあったら、WiFi系のみ上書
                    {
                        UpdateWirelessNetworkPreProcessDS9500(ref device,
                        UpdateOption.UpdateWirelessNetwork | UpdateOption.ContainExchange);
                    }
                    else
                    {
                        // 全ての情報(xml移行の情報は除く) wifidownloadは録音デバイスから読み取れないので1430固定
                        string comment = string.Empty;
                        string caption = string.Empty;
                        // Without an imported copy, the stored DS9500 data is checked first. If
                        // the check fails, the warning is shown and the method returns before
                        // ExportSet, so no file is written.
                        if (!devInfoManager.CheckDS9500DeviceInfo(ref comment, ref caption))
                        {
                            // メッセージ表示
                            MessageBox.Show(caption, comment, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    // Reached from both DS9500 branches unless the check above failed.
                    devInfoManager.WriteDS9500DataToBIN(device);
                    break;

                case DeviceType.DS3500:
                    devInfoManager.WriteDS3500DataToBIN(device);
                    break;

                case DeviceType.DS5000:
                    devInfoManager.WriteDS5000DataToBIN(device);
                    break;

                case DeviceType.DS3400:
                    devInfoManager.WriteDS3400DataToBIN(device);
                    break;
            }

            // ファイルへ保存
            if ((ResultCode.OK != device.storageDev.odiDev.systemInfo.system3Info.ExportSet(writeFilePath)))
            {
                // An export failure is only logged with the target path. The method returns
                // nothing and the user sees no message.
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), string.Format("Export failed : writeFilePath{0}", writeFilePath));
            }
        }

        /// <summary>
        /// エクスポート情報をテキストで、ファイルにエクスポート
        /// </summary>
        /// <param name="writeDeviceType">対象機種</param>
        /// <param name="writeFilePath">エクスポート先</param>
        /// <param name="targetDevice">データを参照するデバイス情報</param>
        private void WriteSettingDataToTextFile(DeviceType writeDeviceType, string writeFilePath, Device targetDevice)
        {
            // Unlike the BIN export, this uses the device the caller passes in, not a virtual
            // device for _enumDeviceType.
            devInfoManager.WriteDataToText(writeFilePath, targetDevice, writeDeviceType);
        }

        #endregion

        #region　DDT
        /// <summary>
        /// 指定した機種が、インポートで上書きされるかどうか
        /// </summary>
        /// <param name="targetDeviceType">情報を取得したい機種</param>
        /// <param name="targetFilePath">インポートしたファイル</param>
        /// <returns>true:上書きされる　false:それ以外</returns>
        public bool OverwriteDeviceExist(DeviceType targetDeviceType, string targetFilePath)
        {
            // Models outside the eight handled by the import and export methods are never reported
            // as overwritten.
            if ((targetDeviceType != DeviceType.DS5500) &&
                 (targetDeviceType != DeviceType.DS7000) &&
                 (targetDeviceType != DeviceType.DS9000) &&
                 (targetDeviceType != DeviceType.DS9100) &&
                (targetDeviceType != DeviceType.DS9500) &&
                 (targetDeviceType != DeviceType.DS3500) &&

                (targetDeviceType != DeviceType.DS5000) &&

                (targetDeviceType != DeviceType.DS3400))
            {
                // 念の為、想定していない機種をケアする
                return false;
            }

            // インポートされていない場合も想定（その場合はnull）
            if (string.IsNullOrEmpty(targetFilePath))
            {
                // The path is only tested for being null or empty, as when nothing has been
                // imported. Its value plays no other part in the answer.
                return false;
            }

            // ArrayList.Contains compares with Equals, so a boxed DeviceType in the list matches
            // an argument of the same enum value.
            return _arrOverwriteDeviceList.Contains(targetDeviceType);
        }

        /// <summary>
        /// 仮想デバイス取得
        /// </summary>
        /// <param name="type">デバイスタイプ</param>
        /// <param name="device">デバイス</param>
        private void GetVirtualDevice(DeviceType type, out Device device)
        {
            // デバイスモデルへ取得して破棄するランダム値
            DeviceModel model = DeviceModel.DS9500;

            // 機種に対応するデバイスモデルを指定
            switch (type)
            {
                // Maps each DeviceType case to the DeviceModel of the same name. A type with no
                // case keeps the DS9500 initial value.
                case DeviceType.DS5500:
                    model = DeviceModel.DS5500;
                    break;

                case DeviceType.DS7000:
                    model = DeviceModel.DS7000;
                    break;

                case DeviceType.DS9000:
                    model = DeviceModel.DS9000;
                    break;
                case DeviceType.DS9100:
                    model = DeviceModel.DS9100;
                    break;

                case DeviceType.DS9500:
                    model = DeviceModel.DS9500;
                    break;

                case DeviceType.DS3500:
                    model = DeviceModel.DS3500;
                    break;

                case DeviceType.DS5000:
                    model = DeviceModel.DS5000;
                    break;

                case DeviceType.DS3400:
                    model = DeviceModel.DS3400;
                    break;
            }

            // デバイス情報サービスのインスタンス取得
            DeviceController devCont = DeviceController.GetInstance();

            // デバイス取得
            device = null;
            // The device returned through the out parameter is the one that ReadSettingFileBIN and
            // WriteSettingFileBIN import into or export from.
            devCont.GetVirtualDevice(model, out device);


            // A null result is only logged with the requested type. Callers must test the device
            // for null themselves, as both BIN methods do.
            if (device == null)
            {
                // DDTインストールエラー =　取得時想定外のため、DDT関連機能に依存しない機能向かに戻す
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), string.Format("VirtualDevice取得失敗:DeviceType{0}）", type));

                return;
            }
        }

        /// <summary>
        /// ヘルプコンテキスト取得
        /// </summary>
        /// <returns>ヘルプコンテキスト番号</returns>
        internal CommonMethods.HelpTopic GetHelpContextID()
        {
            CommonMethods.HelpTopic enumHelpTopicID = CommonMethods.HelpTopic.Common;

            // editProfile でコントロールが表示されている、かつ、機種ページのコンテキストのとき
            if (Profile == OptionBaseForm.ProfileType.Editor || Profile == OptionBaseForm.ProfileType.AuthorGroup)
            {
                // 機種選択（共通）
                enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DEVICE_COMMON;

                // Models are matched by enum name: the DS7000 group first, then the DS9500 group,
                // then the Recmic2 and Recmic1 checks. Within a group, selectSubCategory, stored
                // by trvSubCategory_AfterSelect, is compared with sub-category enum names, so it
                // must be non-null here because Equals is called on it.
                if (_enumDeviceType.ToString().Equals(DeviceType.DS5500.ToString())
                    || _enumDeviceType.ToString().Equals(DeviceType.DS7000.ToString())
                    || _enumDeviceType.ToString().Equals(DeviceType.DS3500.ToString()))
                {
                    // ***** DS7000_DS5500_DS3500 *****

                    // 一般设置
                    if (selectSubCategory.Equals(SubCategoryTypeDS7000.CommonSettingsGeneral.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.CommonSettingsGeneral.ToString()))
                    {
                        // 设置－通用参数－常规
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_COMMON_GENERAL;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS7000.Recording.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.Recording.ToString()))
                    {
                        // 设置－通用参数－录制
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_COMMON_RECORD;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS7000.Display.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.Display.ToString()))
                    {
                        // 设置－通用参数－显示
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_COMMON_DISPLAY;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS7000.AdministrativeSettingGeneral.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.AdministrativeSettingGeneral.ToString()))
                    {
                        // 设置－管理员设置－常规
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_ADMIN_GENERAL;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS7000.AdministrativeSettingDisplay.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.AdministrativeSettingDisplay.ToString()))
                    {
                        // 设置－管理员设置－显示
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_ADMIN_DISPLAY;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS7000.Security.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.Security.ToString()))
                    {
                        // 设置－管理员设置－安全
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_ADMIN_SECURITY;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS7000.WorktypeList.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.WorktypeList.ToString()))
                    {
                        // 设置－管理员设置－类型列表
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_ADMIN_WORKTYPELIST;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS7000.AuthorList.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.AuthorList.ToString()))
                    {
                        // 设置－管理员设置－作者列表
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_ADMIN_AUTHORLIST;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS7000.Folder.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.Folder.ToString()))
                    {
                        // 设置－管理员设置－文件夹
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_ADMIN_FOLDER;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS7000.Dictation.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.Dictation.ToString()))
                    {
                        // 设置－管理员设置－听写
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_ADMIN_DICTATION;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS7000.Button.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.Button.ToString()))
                    {
                        // 设置－管理员设置－按键
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_ADMIN_BUTTON;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS7000.HandsFree.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.HandsFree.ToString()))
                    {
                        // 设置－管理员设置－HandsFree
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_ADMIN_HANDSFREE;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS7000.ButtonFunction.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS3500.ButtonFunction.ToString()))
                    {
                        // 设置－PC链接－按键功能
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS7000_PCLINK_BUTTONFUNC;
                    }
                }
                else if (_enumDeviceType.ToString().Equals(DeviceType.DS9500.ToString())
                    || _enumDeviceType.ToString().Equals(DeviceType.DS9000.ToString())
                    || _enumDeviceType.ToString().Equals(DeviceType.DS9100.ToString()))
                {
                    // ***** DS9500_DS9000_DS9100 *****

                    // 一般设置
                    if (selectSubCategory.Equals(SubCategoryTypeDS9500.CommonSettingsGeneral.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.CommonSettingsGeneral.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.CommonSettingsGeneral.ToString()))
                    {
                        // 设置－通用参数－常规
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_COMMON_GENERAL;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.Recording.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.Recording.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.Recording.ToString()))
                    {
                        // 设置－通用参数－录制
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_COMMON_RECORD;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.Display.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.Display.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.Display.ToString()))
                    {
                        // 设置－通用参数－显示
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_COMMON_DISPLAY;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.CommonEmail.ToString()))
                    {
                        // 设置－通用参数－邮件
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_COMMON_EMAIL;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.AdministrativeSettingGeneral.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.AdministrativeSettingGeneral.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.AdministrativeSettingGeneral.ToString()))
                    {
                        // 设置－管理员设置－常规
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_ADMIN_GENERAL;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.AdministrativeSettingDisplay.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.AdministrativeSettingDisplay.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.AdministrativeSettingDisplay.ToString()))
                    {
                        // 设置－管理员设置－显示
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_ADMIN_DISPLAY;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.Security.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.Security.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.Security.ToString()))
                    {
                        // 设置－管理员设置－安全
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_ADMIN_SECURITY;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.WorktypeList.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.WorktypeList.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.WorktypeList.ToString()))
                    {
                        // 设置－管理员设置－类型列表
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_ADMIN_WORKTYPELIST;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.AuthorList.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.AuthorList.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.AuthorList.ToString()))
                    {
                        // 设置－管理员设置－作者列表
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_ADMIN_AUTHORLIST;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.Folder.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.Folder.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.Folder.ToString()))
                    {
                        // 设置－管理员设置－文件夹
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_ADMIN_FOLDER;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.Dictation.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.Dictation.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.Dictation.ToString()))
                    {
                        // 设置－管理员设置－听写
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_ADMIN_DICTATION;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.Button.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.Button.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.Button.ToString()))
                    {
                        // 设置－管理员设置－按键
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_ADMIN_BUTTON;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.HandsFree.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.HandsFree.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.HandsFree.ToString()))
                    {
                        // 设置－管理员设置－HandsFree
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_ADMIN_HANDSFREE;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.WirelessNetwork.ToString()))
                    {
                        // 设置－管理员设置－无线局域网
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_ADMIN_WIFI_NETWORK;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.WirelessDownload.ToString()))
                    {
                        // 设置－管理员设置－无线下载
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_ADMIN_WIFI_DOWNLOAD;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.AdministrativeSettingsEmail.ToString()))
                    {
                        // 设置－管理员设置－Email
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_ADMIN_WIFI_EMAIL;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDS9500.ButtonFunction.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9000.ButtonFunction.ToString())
                        || selectSubCategory.Equals(SubCategoryTypeDS9100.ButtonFunction.ToString()))
                    {
                        // 设置－PC链接－按键功能
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DS9500_PCLINK_BUTTONFUNC;
                    }
                }
                else if (IsRecMic2Type(_enumDeviceType))
                {
                    // ***** Recmic2 *****

                    if (selectSubCategory.Equals(SubCategoryTypeRecmic2.Recmic2General.ToString()))
                    {
                        // 設定－共通パラメータ－Recmic2
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_RM_CUSTOMIZE;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeRecmic2.Recmic2ApplicationControl.ToString()))
                    {
                        // 設定－管理者設定－アプリケーション制御
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_RM_APPCTRL;
                    }
                }
                else if (IsRecMic1Type(_enumDeviceType))
                {
                    // ***** DirectRec *****

                    if (selectSubCategory.Equals(SubCategoryTypeDirectrec.Customize.ToString()))
                    {
                        // 設定－共通パラメータ－DirectRec
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DRII_CUSTOMIZE;
                    }
                    else if (selectSubCategory.Equals(SubCategoryTypeDirectrec.ApplicationControl.ToString()))
                    {
                        // 設定－管理者設定－アプリケーション制御
                        enumHelpTopicID = CommonMethods.HelpTopic.DM_OPT_DRII_APPCTRL;
                    }
                }
            }
            else
            {
                // *****over colleague *****

                // ISIS共通(管理者設定)
                enumHelpTopicID = CommonMethods.HelpTopic.TM_OPT_DEVICE;
            }

            // In the Editor and AuthorGroup profiles, a sub-category with no match returns
            // DM_OPT_DEVICE_COMMON. Every other profile returns TM_OPT_DEVICE whatever the model.
            return enumHelpTopicID;
        }
        #endregion

        #region ツールバー系処理
        /// <summary>
        /// Switches the page to the selected sub-category node. In an editor profile it also loads
        /// a model's settings the first time that model is visited.
        /// </summary>
        void trvSubCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Nodes without a Tag change nothing, neither the stored sub-category nor the page.
            if (e.Node.Tag != null)
            {
                // Kept for GetHelpContextID, which compares it against sub-category enum names.
                selectSubCategory = e.Node.Tag.ToString();
                ChangeSubCategory(e.Node.Tag.ToString());

                // The automatic first load is skipped in the customization tool and under a Free
                // license.
                if ((deviceCustomizationTool) 
                    || licenseType == CommonMethods.LicenseCheckType.Free)
                {
                    // 何もしない
                }
                else
                {
                    if ((Profile == OptionBaseForm.ProfileType.Editor) || (Profile == OptionBaseForm.ProfileType.AuthorGroup))
                    {
                        // Adding the model before the load means a later selection for the same
                        // model does not load again, even if this load did not succeed.
                        if (!_loadedDeviceList.Contains(_enumDeviceType))
                        {
                            // まだ一回も読み込んでいないデバイスなら、読み込む
                            _loadedDeviceList.Add(_enumDeviceType);
                            // Recmic
                            if (IsRecMic1or2Type(_enumDeviceType))
                            {
                                // Recmic types load through tsrdbtnLoad_Click and all other models
                                // through loadAllPageButtonItem_Click, both called directly with
                                // this control as sender.
                                tsrdbtnLoad_Click(this, new EventArgs());
                            }
                            // ISIS
                            else
                            {
                                loadAllPageButtonItem_Click(this, new EventArgs());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 機種選択コンボボックス　項目変更イベント
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">問答用</param>
        private void cboDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set only when an earlier run of this handler rejected a change and reset the
            // selection. The change event raised by that reset is consumed here and clears the
            // flag.
            if (errReselectPrevDevice)
            {
                errReselectPrevDevice = false;
                return;
            }

            // ConfirmUpdate runs while _enumDeviceType still names the old model, before anything
            // is switched.
            ConfirmUpdate();

            // The old model's page table is keyed by its enum name, so it must be read before
            // _enumDeviceType is overwritten.
            Hashtable _prevHashtable = (Hashtable)_hstDevice[this._enumDeviceType.ToString()];
            // The list index is offset into the DeviceType range. With a correction value of 3,
            // index 2 gives the model whose enum value is 5, and the reset below subtracts 3 to
            // get index 2 back.
            DeviceType type = (DeviceType)(this.cboDevice.SelectedIndex + this._intDeviceCorrectionValue);
            Hashtable _afterHashtable = (Hashtable)_hstDevice[type.ToString()];

            var prevType = this._enumDeviceType;

            // Set before SetDeviceType and ChangeDevice run, and restored to prevType if the
            // change is rejected.
            this._enumDeviceType = type;

            SetDeviceType(type);

            // A false result rejects the switch: the flag is raised, the model is restored and the
            // selection is reset.
            if (!ChangeDevice(prevType, type))
            {
                // Raised before the index is reset so that the SelectedIndexChanged the reset
                // triggers returns at the top.
                errReselectPrevDevice = true;

                this._enumDeviceType = prevType;

                if (deviceCustomizationTool)
                {
                    // Inverse of the index calculation above: the enum value minus the correction
                    // value gives the list index.
                    this.toolStripDeviceComboBox.SelectedIndex = ((int)this._enumDeviceType) - _intDeviceCorrectionValue;
                }
                else
                {
                    this.cboDevice.SelectedIndex = ((int)this._enumDeviceType) - _intDeviceCorrectionValue;
                }

                // Returns before the old pages are hidden, so the previous model's pages stay
                // visible.
                return;
            }

            // Models that share one page table keep their pages visible. Only a switch to a
            // different table hides the old model's pages.
            if (_prevHashtable != _afterHashtable)
            {
                // 選択機種を変える前の設定項目を非表示にする
                foreach (DictionaryEntry entry in _prevHashtable)
                {
                    // Null entries in the table are skipped.
                    if (entry.Value != null)
                    {
                        ((SettingDetailUC)entry.Value).Visible = false;
                    }
                }
            }

            // In transcriptionist profiles, the chosen model's display text is written to the
            // cached option manager.
            if ((Profile == OptionBaseForm.ProfileType.Transcriptionist) ||
                (Profile == OptionBaseForm.ProfileType.TranscriptionistGroup))
            {
                // CMからの渡されたオプション情報に、選択機種を反映する。
                ((OptionManagement.IOptionManager)CacheOptionManager).strSelectedDevice = this.cboDevice.SelectedItem.ToString();
            }

            // The title text and tool button states are refreshed only after the switch has been
            // accepted.
            ChangeDCPTileString();

            SetToolButtonEnable();

            if (!deviceCustomizationTool)
            {
                // In Editor and AuthorGroup profiles, cboDeviceMelon moves to the item whose text
                // starts with the model name. FindString returns -1 when no item matches, and that
                // index clears the selection.
                if ((Profile == OptionBaseForm.ProfileType.Editor) || (Profile == OptionBaseForm.ProfileType.AuthorGroup))
                {
                    // Melon
                    cboDeviceMelon.SelectedIndex = cboDeviceMelon.FindString(GetDeviceName(_enumDeviceType));
                }
            }

            // Subscribers hear about the new model last, after the pages, title and buttons have
            // been updated.
            if (ChangeSelectDeviceType != null)
            {
                // 選択機種の変更イベント発火
                ChangeSelectDeviceType(this, _enumDeviceType);
            }
        }
        #endregion
    }
}
