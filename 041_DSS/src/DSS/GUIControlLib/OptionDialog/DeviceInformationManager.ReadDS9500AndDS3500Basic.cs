/*
 * Loads recorder settings into this manager's per-model fields, either directly from a connected
 * device through its system3Info getters or, for the DS3500, from parsed configuration-file
 * elements. The binary readers fill the ds9500… and ds3500… fields, then set the PC-time flag and
 * the foot-pedal model from model defaults, so those two values end up as defaults whatever the
 * reads produced. The XML reader turns the file version into one integer and reads the dictation
 * element in a first pass. Only then does it dispatch the other elements by type, because the
 * recording-format mapping depends on the DSS mode that the dictation pass stores. Every reader
 * combines per-item outcomes into one boolean with &=, so one bad item does not stop the others
 * from being read. The copy and check methods catch every exception, log it and do not rethrow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using OptionManagement;


namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// インポート設定ファイルの情報を管理するクラス
    /// </summary>
    public partial class DeviceInformationManager
    {
        #region "DS9500 BIN"
        /// <summary>
        /// 機器からBINで設定情報を読み込み
        /// </summary>
        /// <param name="device">使用中の機器情報</param>
        /// <returns>DS9500に存在しない機能ならfalse</returns>
        public bool ReadDS9500BINData(Device device)
        {
            // Starts true and is ANDed with each item's outcome. On bool, &= does not
            // short-circuit, so every later getter still runs after an earlier one fails, and the
            // method returns false if any single item failed.
            bool successFlag = true;

            // Each getter writes its result through an out argument straight into a manager field,
            // here a member of the worktype window data. The language requires an out argument to
            // be assigned whenever the getter returns normally, so the field is replaced even when
            // the getter reports a failure code. CatchError's boolean verdict on the call is what
            // gets folded into successFlag.
            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out ds9500WorkytpeWndInfo.worktypeDataInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out ds9500DictationInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out ds9500BasicGeneralInfo));
            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicPlaybackSetting(out ds9500BasicPlaybackInfo));
            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out ds9500BasicRecordingInfo));
            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out ds9500BasicDisplayWndInfo.basicDisplayInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out ds9500AdvancedGeneralInfo));
            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out ds9500AdvancedDisplayInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out ds9500SecurityInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out ds9500AuthorProfileInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out ds9500FolderInfo.folderProperty));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out ds9500FunctionButtonInfo));
            
            // The foot-pedal setting is not stored as returned. Only on ResultCode.SUCCESS is the
            // device object converted into the hands-free window data through
            // FootPedalSettingToManager. On any other code, ds9500HansFreeWndInfo keeps its
            // previous content. The raw code is still returned so that CatchError can judge it.
            successFlag &= CommonMethods.CatchError(() =>
            {
                FootPedalSetting setting = null;
                var result = device.storageDev.odiDev.systemInfo.system3Info.GetFootPedalSetting(out setting);
                if (ResultCode.SUCCESS == result)
                {
                    FootPedalSettingToManager(setting, out ds9500HansFreeWndInfo);
                }
                return result;
            });

            // The wireless download, network list, advanced mail and basic email reads are made
            // only for this model. CheckDS9500DeviceInfo later scans the network list stored here.
            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedWirelessDownload(out ds9500AdvancedWirelessDownloadWndInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedNetworkList(out ds9500AdvancedNetworkListInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedMail(out ds9500AdvancedMailWndInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicEmailSetting(out ds9500BasicMailWndInfo));

            // After the device reads, GetInitBasicDisplayWndData and GetInitHandsFreeSetting fill
            // temporary objects with this model's defaults. Only usePCTimeSetting and
            // footPedalModelSetting are copied from them into the stored window data. This step
            // runs whatever successFlag holds and does not change the returned value.
            BasicDisplayWndData tmpInitBasicDisplay = new BasicDisplayWndData();
            GetInitBasicDisplayWndData(_deviceNameDS9500, ref tmpInitBasicDisplay, false);
            ds9500BasicDisplayWndInfo.usePCTimeSetting = tmpInitBasicDisplay.usePCTimeSetting;
            HandsFreeWndData tmpInitHandsFreeWndData = new HandsFreeWndData();
            GetInitHandsFreeSetting(_deviceNameDS9500, ref tmpInitHandsFreeWndData, false);
            ds9500HansFreeWndInfo.footPedalModelSetting = tmpInitHandsFreeWndData.footPedalModelSetting;

            return successFlag;
        }

        /// <summary>
        /// 情報コピーのためデバイスから取得した値を設定する
        /// </summary>
        /// <param name="srcDevice">コピー元のデバイス</param>
        /// <param name="dstDevice">コピー先のデバイス</param>
        public void CopyDS9500DeviceInfo(Device srcDevice, ref Device dstDevice)
        {
            // All sixteen settings are read from the source first and only then written to the
            // destination, each write using UpdateOption.Speech. No getter or setter return code
            // is checked, so each setter receives whatever its getter left in the temporary. An
            // exception stops every remaining step and is logged as "Copy Error.". Because all
            // reads come first, an exception while reading leaves the destination untouched, while
            // an exception while writing leaves the setters that already ran applied.
            try
            {
                // コピーで設定する情報を取得する
                WorkTypeList tempWorktype;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out tempWorktype);

                DictationSetting tempDictation;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out tempDictation);

                BasicGeneralSetting tempGeneral;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out tempGeneral);

                BasicPlaybackSetting tempPlayback;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicPlaybackSetting(out tempPlayback);

                BasicRecordingSetting tempRecord;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out tempRecord);

                BasicDisplaySetting tempDisplay;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out tempDisplay);

                AdvancedGeneralSetting tempAGeneral;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out tempAGeneral);

                AdvancedDisplaySetting tempADisplay;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out tempADisplay);

                SecuritySetting tempSecurity;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out tempSecurity);

                AuthorProfileList tempAuthor;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out tempAuthor);

                FolderPropertyList tempFolder;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out tempFolder);

                FunctionButtonSetting tempFunction;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out tempFunction);

                FootPedalSetting tempHandsfree;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetFootPedalSetting(out tempHandsfree);

                AdvancedWirelessDownload tempWlessDL;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedWirelessDownload(out tempWlessDL);

                AdvancedMail tempAMail;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedMail(out tempAMail);

                BasicEmail tempBMail;
                srcDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicEmailSetting(out tempBMail);


                // 取得済みの情報をデバイスに設定する
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetWorkTypeList(tempWorktype, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetDictationSetting(tempDictation, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting(tempGeneral, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicPlaybackSetting(tempPlayback, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(tempRecord, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(tempDisplay, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(tempAGeneral, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(tempADisplay, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(tempSecurity, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetAuthorProfileList(tempAuthor, UpdateOption.Speech, true);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetFolderPropertyList(tempFolder, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetFunctionButtonSetting(tempFunction, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetFootPedalSetting(tempHandsfree, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedWirelessDownload(tempWlessDL, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedMail(tempAMail, UpdateOption.Speech);
                dstDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicEmailSetting(tempBMail, UpdateOption.Speech);
            }
            catch (System.Exception ex)
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Copy Error.", ex);
            }
        }

        /// <summary>
        /// デバイスから取得した情報の妥当性チェック
        /// </summary>
        /// <param name="title">エラー時のメッセージのタイトル文言</param>
        /// <param name="errorMessage">エラー時のメッセージの詳細文言</param>
        /// <returns>正常：true / 異常：false</returns>
        public bool CheckDS9500DeviceInfo(ref string title, ref string errorMessage)
        {
            try
            {
                // Only entries whose securityType is Enterprise are validated. The first entry
                // that fails sets both message strings and returns false immediately, so later
                // entries are not examined. When every entry passes, title and errorMessage keep
                // whatever the caller passed in.
                foreach (AbstractNetworkList network in ds9500AdvancedNetworkListInfo.networkListSetting)
                {
                    if (network.securityType == NetworkSecurityType.Enterprise)
                    {
                        // The entry is cast with as, and the EAP properties dialog is chosen from
                        // its eapMethod. The using block disposes that dialog after each checked
                        // entry.
                        NetworkListEnterprise enterprise = network as NetworkListEnterprise;
                        using (EapPropertiesBaseDialog eapPropBase = EapPropertiesBaseDialog.CreateInstance(enterprise.eapMethod))
                        {
                            // CheckEAPProperties is given a freshly constructed
                            // NetworkListEnterprise together with the stored entry. Any problem
                            // text it reports through strError is appended to the localized
                            // message after a newline.
                            NetworkListEnterprise resetEnterprise = new NetworkListEnterprise();
                            string strError = string.Empty;
                            if (!eapPropBase.CheckEAPProperties(resetEnterprise, enterprise, ref strError))
                            {
                                // EAP認証情報チェック
                                title = Glossary.GetString(Glossary.ID.ID_OPTIONMWI_DELETE_NETWTITLE);
                                errorMessage = Glossary.GetString(Glossary.ID.ID_OPTIONMWI_DELETE_NETWORK_MESSAGE) + "\n" + strError;
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the scan, including one from creating or checking the EAP
                // dialog, is logged as "Check Error." and the method returns false. In that case
                // title and errorMessage are not assigned, so they still hold the caller's values.
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Check Error.", ex);
                return false;
            }
            // Also reached when the network list is empty or contains no Enterprise entries.
            return true;
        }
        #endregion


        #region "DS3500 BIN"
        /// <summary>
        /// 機器からBINで設定情報を読み込み
        /// </summary>
        /// <param name="device">使用中の機器情報</param>
        /// <returns>DS3500に存在しない機能ならfalse</returns>
        public bool ReadDS3500BINData(Device device)
        {
            // Follows the same non-short-circuit &= pattern as the DS9500 reader, but requests
            // fewer items. Wireless download, network list and mail settings are not read for this
            // model.
            bool successFlag = true;

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out ds3500WorkytpeWndInfo.worktypeDataInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetDictationSetting(out ds3500DictationInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out ds3500BasicGeneralInfo));
            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicPlaybackSetting(out ds3500BasicPlaybackInfo));
            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out ds3500BasicRecordingInfo));
            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out ds3500BasicDisplayWndInfo.basicDisplayInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out ds3500AdvancedGeneralInfo));
            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out ds3500AdvancedDisplayInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out ds3500SecurityInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetAuthorProfileList(out ds3500AuthorProfileInfo));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out ds3500FolderInfo.folderProperty));

            successFlag &= CommonMethods.CatchError(() => device.storageDev.odiDev.systemInfo.system3Info.GetFunctionButtonSetting(out ds3500FunctionButtonInfo));

            // Same rule as the DS9500 reader: only a SUCCESS result replaces ds3500HansFreeWndInfo
            // with the converted foot-pedal data.
            successFlag &= CommonMethods.CatchError(() =>
            {
                FootPedalSetting setting = null;
                var result = device.storageDev.odiDev.systemInfo.system3Info.GetFootPedalSetting(out setting);
                if (ResultCode.SUCCESS == result)
                {
                    FootPedalSettingToManager(setting, out ds3500HansFreeWndInfo);
                }
                return result;
            });

            // Applies the same two default overrides as the DS9500 reader, this time taking the
            // defaults for the DS3500 model name.
            BasicDisplayWndData tmpInitBasicDisplay = new BasicDisplayWndData();
            GetInitBasicDisplayWndData(_deviceNameDS3500, ref tmpInitBasicDisplay, false);
            ds3500BasicDisplayWndInfo.usePCTimeSetting = tmpInitBasicDisplay.usePCTimeSetting;
            HandsFreeWndData tmpInitHandsFreeWndData = new HandsFreeWndData();
            GetInitHandsFreeSetting(_deviceNameDS3500, ref tmpInitHandsFreeWndData, false);
            ds3500HansFreeWndInfo.footPedalModelSetting = tmpInitHandsFreeWndData.footPedalModelSetting;

            return successFlag;
        }
        #endregion




        /// <summary>
        /// 設定情報ファイルからDS3500向けの情報を取得
        /// </summary>
        /// <param name="version">ファイルのバージョン</param>
        /// <param name="isDCP">PCフォルダを対応するか否か</param>
        /// <param name="xmlDeviceData">xml情報</param>
        /// <param name="xmlAuthorData">xml情報:オーサー情報</param>
        /// <param name="xmlWorktypeData">xml情報:ワークタイプ情報</param>
        public bool ReadDS3500XMLData(
            string version,
            bool isDCP,
            CfgDvDevice xmlDeviceData,
            CfgWfAuthor xmlAuthorData,
            CfgWfWorktype xmlWorktypeData)
        {
            // ret collects every element's outcome. elementRead is reused as the result slot for
            // each reader and is overwritten by each call before being ANDed in.
            bool ret = true;
            bool elementRead = true;
            int verNo = 0;
            // Reduces the version string to one integer. The components from GetVersionInfo are
            // padded with zeros to at least four, and each component is weighted by a power of ten
            // that drops by one per position, with the last weight being 1. For example, [1,2,3]
            // becomes [1,2,3,0], giving 1·1000 + 2·100 + 3·10 + 0 = 1230. With five components the
            // first weight is 10000. A component of 10 or more adds into the next higher place, so
            // [1,10,0,0] gives 1000 + 1000 = 2000. An empty list pads to zeros and gives 0. verNo
            // is used only by the folder reader.
            List<int> versionNum = GetVersionInfo(version);
            while (versionNum.Count < 4)
            {
                versionNum.Add(0);
            }
            for (int index = 0; index < versionNum.Count; ++index)
            {
                // Computes 10 to the power (count − 1 − index) by repeated multiplication. For the
                // last index the inner loop body never runs, so placeValue stays 1.
                int placeValue = 1;
                for (int index2 = 1; index2 < versionNum.Count - index; ++index2)
                {
                    placeValue = placeValue * 10;
                }
                verNo += versionNum[index] * placeValue;
            }

            // 他の情報取得に影響を与える項目が存在するため事前に取得
            // フットペダル情報に影響するが、DS3500にはないため、何もしない
            // dictation(speech)
            foreach (DictionaryEntry element in xmlDeviceData.hstElementList)
            {
                // ReadDS3500BasicRecordingSettingFromXMLData maps format code 0x6 according to
                // ds3500DictationInfo.dssModeSetting. Running this separate pass first makes that
                // value available no matter where the dictation element falls in the enumeration.
                // GetType() == typeof matches the exact class only, not subclasses.
                if (element.Value.GetType() == typeof(CfgDvElmtAdmDictation))
                {
                    ReadDS3500DictationSettingFromXMLData((CfgDvElmtAdmDictation)element.Value, out elementRead);
                    ret &= elementRead;
                }
            }

            // Dispatches each element by its exact runtime type. The dictation type matches none
            // of these branches, so it is not read a second time. Element types without a branch
            // are skipped and do not affect ret.
            foreach (DictionaryEntry element in xmlDeviceData.hstElementList)
            {
                if (element.Value.GetType() == typeof(CfgDvElmtCmnGeneral))
                {
                    // A single general element feeds two readers: the basic general reader and the
                    // playback reader. The basic general reader also writes the removable-media
                    // fields of ds3500AdvancedGeneralInfo. Both outcomes are folded into ret.
                    ReadDS3500BasicGeneralSettingFromXMLData((CfgDvElmtCmnGeneral)element.Value, out elementRead);
                    ret &= elementRead;
                    ReadDS3500BasicPlaybackSettingFromXMLData((CfgDvElmtCmnGeneral)element.Value, out elementRead);
                    ret &= elementRead;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtCmnRecording))
                {
                    ReadDS3500BasicRecordingSettingFromXMLData((CfgDvElmtCmnRecording)element.Value, out elementRead);
                    ret &= elementRead;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtCmnDisplayForDS7000))
                {
                    ReadDS3500BasicDisplaySettingFromXMLData((CfgDvElmtCmnDisplayForDS7000)element.Value, out elementRead);
                    ret &= elementRead;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmGeneral))
                {
                    ReadDS3500AdvancedGeneralSettingFromXMLData((CfgDvElmtAdmGeneral)element.Value, out elementRead);
                    ret &= elementRead;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmDisplay))
                {
                    ReadDS3500AdvancedDisplaySettingFromXMLData((CfgDvElmtAdmDisplay)element.Value, out elementRead);
                    ret &= elementRead;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmSecurity))
                {
                    // The security settings are first reset to the DS3500 defaults and then
                    // overlaid by ReadDS5500SecuritySettingFromXMLData. That reader returns its
                    // outcome directly instead of through an out argument. Any field it does not
                    // assign keeps the default value just set.
                    GetInitSecuritySetting(_deviceNameDS3500, ref ds3500SecurityInfo, false);
                    elementRead = ReadDS5500SecuritySettingFromXMLData((CfgDvElmtAdmSecurity)element.Value, ref ds3500SecurityInfo);
                    ret &= elementRead;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmAuthorList))
                {
                    ReadDS3500AuthorProfileListFromXMLData((OptionManagement.CfgDvElmtAdmAuthorList)element.Value, xmlAuthorData, out elementRead);
                    ret &= elementRead;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmWorktypeList))
                {
                    ReadDS3500WorktypeListFromXMLData((CfgDvElmtAdmWorktypeList)element.Value, xmlWorktypeData, out elementRead);
                    ret &= elementRead;
                }
                else if (element.Value is CfgDvElmtAdmFolder)
                {
                    // Folder is the only branch tested with is, so an instance of a subclass of
                    // CfgDvElmtAdmFolder also lands here. Besides the element, this reader
                    // receives the worktype data, the computed verNo and isDCP.
                    ReadDS3500FolderPropertListFromXMLData(
                        (CfgDvElmtAdmFolder)element.Value,
                        xmlWorktypeData,
                        verNo,
                        isDCP,
                        out elementRead);
                    ret &= elementRead;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmButton))
                {
                    ReadDS3500FunctionButtonSettingFromXMLData(
                        (CfgDvElmtAdmButton)element.Value,
                        out elementRead);
                    ret &= elementRead;
                }
                else if (element.Value.GetType() == typeof(CfgDvElmtAdmHandsFree))
                {
                    // After the hands-free reader fills ds3500HansFreeWndInfo, an RS32 foot-pedal
                    // model is replaced with RS31, so this model's data never holds RS32. All
                    // other models pass through unchanged.
                    ReadHandsFreeSettingFromXMLData(
                        (CfgDvElmtAdmHandsFree)element.Value,
                        ref ds3500HansFreeWndInfo,
                        out elementRead);
                    if (HandsFreeWndData.FootPedalModelSetting.RS32 == ds3500HansFreeWndInfo.footPedalModelSetting)
                    {
                        ds3500HansFreeWndInfo.footPedalModelSetting = HandsFreeWndData.FootPedalModelSetting.RS31;
                    }
                    ret &= elementRead;
                }
            }

            // True only when every dispatched reader reported success. An element list that is
            // empty, or holds no matching types, returns true.
            return ret;
        }


        #region "DS3500 XML"
        /// <summary>
        /// 設定情報ファイルから基本一般情報を取得
        /// </summary>
        /// <param name="xmlDeviceData">xml情報</param>
        /// <param name="blnReadComp">読み取り成功可否</param>
        private void ReadDS3500BasicGeneralSettingFromXMLData(CfgDvElmtCmnGeneral xmlDeviceData, out bool blnReadComp)
        {
            // blnReadComp starts true and is cleared by any unrecognised code. An unrecognised
            // code leaves its target field at its previous value, and the remaining fields are
            // still processed. Each lock flag is ON when either the group string or the user
            // string is non-empty, and OFF only when both are null or empty. The lock flag is set
            // whether or not the value itself was recognised.
            blnReadComp = true;

            // ビープ音（警告音）のvalue割り当て
            if (0x0 == xmlDeviceData.uiBeepSound)
            {
                ds3500BasicGeneralInfo.beepEnableSetting = OnOffSetting.OFF;
            }
            else if (0x1 == xmlDeviceData.uiBeepSound)
            {
                ds3500BasicGeneralInfo.beepEnableSetting = OnOffSetting.ON;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strBeepSoundGroup) ||
                !string.IsNullOrEmpty(xmlDeviceData.strBeepSoundUser))
            {
                ds3500BasicGeneralInfo.beepLockSetting = LockSetting.ON;
            }
            else
            {
                ds3500BasicGeneralInfo.beepLockSetting = LockSetting.OFF;
            }

            // スリープモードのvalue割り当て
            if (0x0 == xmlDeviceData.uiSleepMode)			// 一時停止
            {
                // The accepted codes are 0, 1, 2, 4 and 5. Code 3, or any other value, clears
                // blnReadComp and leaves sleepModeSetting as it was.
                ds3500BasicGeneralInfo.sleepModeSetting = SleepMode.Pause;
            }
            else if (0x1 == xmlDeviceData.uiSleepMode)		// パワーオフ
            {
                ds3500BasicGeneralInfo.sleepModeSetting = SleepMode.PowerOff;
            }
            else if (0x2 == xmlDeviceData.uiSleepMode)		// デフォルト
            {
                ds3500BasicGeneralInfo.sleepModeSetting = SleepMode.Default;
            }
            else if (0x4 == xmlDeviceData.uiSleepMode)		// 画面消去
            {
                ds3500BasicGeneralInfo.sleepModeSetting = SleepMode.NotPause;
            }
            else if (0x5 == xmlDeviceData.uiSleepMode)		// オート（自動選択）
            {
                ds3500BasicGeneralInfo.sleepModeSetting = SleepMode.Auto;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strSleepModeGroup) ||
                !string.IsNullOrEmpty(xmlDeviceData.strSleepModeUser))
            {
                ds3500BasicGeneralInfo.sleepModeLockSetting = LockSetting.ON;
            }
            else
            {
                ds3500BasicGeneralInfo.sleepModeLockSetting = LockSetting.OFF;
            }

            // USBモードのvalue割り当て
            if (0x0 == xmlDeviceData.uiUSBClass)			// HID端末
            {
                // Only codes 0 and 3 are accepted. Any other value, including 1 and 2, counts as a
                // failed read and keeps the previous usbModeSetting.
                ds3500BasicGeneralInfo.usbModeSetting = SetModeKind.Class1;
            }
            else if (0x3 == xmlDeviceData.uiUSBClass)		// MTP端末
            {
                ds3500BasicGeneralInfo.usbModeSetting = SetModeKind.MTP;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strUSBClassGroup) ||
                !string.IsNullOrEmpty(xmlDeviceData.strUSBClassUser))
            {
                ds3500BasicGeneralInfo.usbModeLockSetting = LockSetting.ON;
            }
            else
            {
                ds3500BasicGeneralInfo.usbModeLockSetting = LockSetting.OFF;
            }

            // アクティブメディアのvalue割り当て
            if (0x0 == xmlDeviceData.uiCardSerect)			// カード自動選択：SDカード優先
            {
                // Code 0 maps to MediaSetting.Auto and code 1 to MediaSetting.HandHldSet. Any
                // other code clears blnReadComp and leaves activeMediaSetting unchanged.
                ds3500BasicGeneralInfo.activeMediaSetting = MediaSetting.Auto;
            }
            else if (0x1 == xmlDeviceData.uiCardSerect)		// カード自動選択：内部メモリ優先
            {
                ds3500BasicGeneralInfo.activeMediaSetting = MediaSetting.HandHldSet;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strCardSelectGroup) ||
                !string.IsNullOrEmpty(xmlDeviceData.strCardSelectUser))
            {
                ds3500BasicGeneralInfo.activeMediaLockSetting = LockSetting.ON;
            }
            else
            {
                ds3500BasicGeneralInfo.activeMediaLockSetting = LockSetting.OFF;
            }

            // リムーバブルカードスロットのvalue割り当て
            if (0x1 == xmlDeviceData.uiDisableSDCardSlot)	// 無効
            {
                // The file stores a disable flag, so the mapping is inverted: 1 gives DISABLE and
                // 0 gives ENABLE. This value and the lock below it are written to
                // ds3500AdvancedGeneralInfo rather than the basic general data, so this reader
                // changes advanced settings too.
                ds3500AdvancedGeneralInfo.enableRemovableMedia = EnableSetting.DISABLE;
            }
            else if (0x0 == xmlDeviceData.uiDisableSDCardSlot)	// 有効
            {
                ds3500AdvancedGeneralInfo.enableRemovableMedia = EnableSetting.ENABLE;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strDisableSDCardSlotGroup) ||
                !string.IsNullOrEmpty(xmlDeviceData.strDisableSDCardSlotUser))
            {
                ds3500AdvancedGeneralInfo.enableRemovableMediaLockSetting = LockSetting.ON;
            }
            else
            {
                ds3500AdvancedGeneralInfo.enableRemovableMediaLockSetting = LockSetting.OFF;
            }
        }


        /// <summary>
        /// 設定情報ファイルから基本再生情報を取得
        /// </summary>
        /// <param name="xmlDeviceData">xml情報</param>
        /// <param name="blnReadComp">読み取り成功可否</param>
        private void ReadDS3500BasicPlaybackSettingFromXMLData(CfgDvElmtCmnGeneral xmlDeviceData, out bool blnReadComp)
        {
            blnReadComp = true;

            // （キュー&レビュー）操作感知音のvalue割り当て
            if (0x1 == xmlDeviceData.uiCueReviewSound)
            {
                ds3500BasicPlaybackInfo.cueReviewSoundSetting = OnOffSetting.ON;
            }
            else if (0x0 == xmlDeviceData.uiCueReviewSound)
            {
                ds3500BasicPlaybackInfo.cueReviewSoundSetting = OnOffSetting.OFF;
            }
            else
            {
                blnReadComp = false;
            }

            // （キュー&レビュー）再生スピードのvalue割り当て
            if (1 <= xmlDeviceData.uiCueReviewSpeed && xmlDeviceData.uiCueReviewSpeed <= 5)
            {
                // Speeds 1 through 5 are narrowed to byte and stored. Any other value, including
                // 0, leaves cueReviewSpeedSetting unchanged and does not clear blnReadComp. The
                // speed has no lock flag of its own; the lock below depends only on the cue-review
                // sound group and user strings.
                ds3500BasicPlaybackInfo.cueReviewSpeedSetting = (byte)xmlDeviceData.uiCueReviewSpeed;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strCueReviewSoundGroup) ||
                !string.IsNullOrEmpty(xmlDeviceData.strCueReviewSoundUser))
            {
                ds3500BasicPlaybackInfo.cueReviewSoundLockSetting = LockSetting.ON;			// ロック
            }
            else
            {
                ds3500BasicPlaybackInfo.cueReviewSoundLockSetting = LockSetting.OFF;		// ロック解除
            }
        }


        /// <summary>
        /// 設定情報ファイルから基本録音情報を取得
        /// </summary>
        /// <param name="xmlDeviceData">xml情報</param>
        /// <param name="blnReadComp">読み取り成功可否</param>
        private void ReadDS3500BasicRecordingSettingFromXMLData(CfgDvElmtCmnRecording xmlDeviceData, out bool blnReadComp)
        {
            blnReadComp = true;

            // 録音フォーマットのvalue割り当て
            if (0x6 == xmlDeviceData.uiRecordingFormat)			// SP録音
            {
                // Code 0x6 has no fixed result; it depends on the dictation mode stored by the
                // first pass in ReadDS3500XMLData. In DS mode it becomes CompressedLow, the same
                // as code 0x0. In any other mode it becomes DSS_Pro.
                if (DSSMode.DS == this.ds3500DictationInfo.dssModeSetting)
                {
                    this.ds3500BasicRecordingInfo.recordingFormatSetting = RecMode.CompressedLow;
                }
                else
                {
                    this.ds3500BasicRecordingInfo.recordingFormatSetting = RecMode.DSS_Pro;
                }
            }
            else if (0x0 == xmlDeviceData.uiRecordingFormat)		// DS2
            {
                ds3500BasicRecordingInfo.recordingFormatSetting = RecMode.CompressedLow;
            }
            else if (0x31 == xmlDeviceData.uiRecordingFormat)		// DSS標準(SP)
            {
                ds3500BasicRecordingInfo.recordingFormatSetting = RecMode.DSS;
            }
            else if (0x45 == xmlDeviceData.uiRecordingFormat)		// AAC
            {
                ds3500BasicRecordingInfo.recordingFormatSetting = RecMode.AAC;
            }
            else if (0x41 == xmlDeviceData.uiRecordingFormat)		// MP3
            {
                ds3500BasicRecordingInfo.recordingFormatSetting = RecMode.MP3;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strRecordingFormatGroup) ||
                !string.IsNullOrEmpty(xmlDeviceData.strRecordingFormatUser))
            {
                ds3500BasicRecordingInfo.recordingFormatLockSetting = LockSetting.ON;			// ロック
            }
            else
            {
                ds3500BasicRecordingInfo.recordingFormatLockSetting = LockSetting.OFF;			// ロック解除
            }

            // マイク感度のvalue割り当て
            if (0x0 == xmlDeviceData.uiMicrophoneSensitivity)		// 通常
            {
                // Only 0 (Normal) and 1 (High) are accepted. Any other value clears blnReadComp
                // and keeps the previous sensitivity.
                ds3500BasicRecordingInfo.microphoneSensitivitySetting = RecSensitivity.Normal;
            }
            else if (0x1 == xmlDeviceData.uiMicrophoneSensitivity)	// 高感度
            {
                ds3500BasicRecordingInfo.microphoneSensitivitySetting = RecSensitivity.High;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strMicrophoneSensitivityGroup) ||
                !string.IsNullOrEmpty(xmlDeviceData.strMicrophoneSensitivityUser))
            {
                ds3500BasicRecordingInfo.microphoneSensitivityLockSetting = LockSetting.ON;	// ロック
            }
            else
            {
                ds3500BasicRecordingInfo.microphoneSensitivityLockSetting = LockSetting.OFF;	// ロック解除
            }

            // VCVAモードのvalue割り当て
            if (0x0 == xmlDeviceData.uiVCVAMode)			// OFF
            {
                // Only 0 and 1 are accepted. Any other value clears blnReadComp and leaves
                // vcvaModeSetting unchanged, while the lock flag is still set from the group and
                // user strings.
                ds3500BasicRecordingInfo.vcvaModeSetting = OnOffSetting.OFF;
            }
            else if (0x1 == xmlDeviceData.uiVCVAMode)		// ON
            {
                ds3500BasicRecordingInfo.vcvaModeSetting = OnOffSetting.ON;
            }
            else
            {
                blnReadComp = false;
            }

            if (!string.IsNullOrEmpty(xmlDeviceData.strVCVAModeGroup) ||
                !string.IsNullOrEmpty(xmlDeviceData.strVCVAModeUser))
            {
                ds3500BasicRecordingInfo.vcvaModeLockSetting = LockSetting.ON;				// ロック
            }
            else
            {
                ds3500BasicRecordingInfo.vcvaModeLockSetting = LockSetting.OFF;			// ロック解除
            }
        }

        #endregion
    }
}
