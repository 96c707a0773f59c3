/*
 * Loads default settings for each supported recorder model into this class's per-model fields.
 * Each Init method passes a model name and a ref to its field into a shared GetInit helper. The
 * helper wraps a read from a virtual device in a callback and runs it through GetInitDataCom,
 * which creates one virtual device per model name and caches it. By default, a CopyUnLockValueOnly
 * method merges the result so that only values whose lock flag is not Lock are overwritten; with
 * doLockInit true, the result replaces the field outright. The AllData methods run one model's
 * initializers in a fixed sequence.
 */
using System.Text;

using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    /// <summary>
    /// 機種別設定管理クラス。
    /// DSSSettingManagerであたまがでっかちになりすぎないように
    /// 機種毎のロック、アンロックの初期データはここに詰める。
    /// バージョンアップ時に差し替えるためのインタフェース処理はここにまとめることを推奨。
    /// </summary>
    public partial class DeviceInformationManager
    {

        /// <summary>
        /// Hands the field by ref, so GetInitFunctionButtonSetting may replace
        /// ds9100FunctionButtonInfo itself rather than only change its contents.
        /// </summary>
        public void InitDS9100FunctionButtonSetting()
        {
            GetInitFunctionButtonSetting(_deviceNameDS9100, ref ds9100FunctionButtonInfo);
        }

        public void InitDS9100HandsFreeSetting()
        {
            GetInitHandsFreeSetting(_deviceNameDS9100, ref ds9100HansFreeWndInfo);

        }


        /// <summary>
        /// Refreshes the DS9500 settings groups one after another. Unlike the DS3500 and DS5000
        /// sequences, it also loads the network list, wireless download and both mail settings.
        /// Security is loaded by calling GetInitSecuritySetting directly instead of through a
        /// per-model wrapper.
        /// </summary>
        public void InitDS9500AllData()
        {
            InitDS9500BasicGeneralSetting();
            InitDS9500BasicPlaybackSetting();
            // GetInitBasicRecordingSetting checks ds9500DictationInfo as it stands at this point.
            // That is before InitDS9500DictationSetting runs further down, so moving either call
            // changes which dictation values decide the recording format.
            InitDS9500BasicRecordingSetting();
            InitDS9500BasicDisplayWndData();
            InitDS9500AdvancedGeneralSetting();
            InitDS9500AdvancedDisplaySetting();
            GetInitSecuritySetting(_deviceNameDS9500, ref ds9500SecurityInfo);
            InitDS9500AuthorProfileList();
            InitDS9500WorktypeList();
            InitDS9500FolderPropertList();
            InitDS9500DictationSetting();
            InitDS9500FunctionButtonSetting();
            InitDS9500HandsFreeSetting();
            InitDS9500AdvancedNetworkList();
            InitDS9500AdvancedWirelessDownloadSetting();
            InitDS9500AdvancedMailSetting();
            InitDS9500BasicMailSetting();
        }



        /// <summary>
        /// Called without doLockInit, so the defaults are merged into ds9500BasicGeneralInfo.
        /// Values whose lock flag is Lock keep their current content, and a null field first gets a
        /// new object.
        /// </summary>
        public void InitDS9500BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS9500, ref ds9500BasicGeneralInfo);
        }

        public void InitDS9500BasicPlaybackSetting()
        {
            GetInitBasicPlaybackSetting(_deviceNameDS9500, ref ds9500BasicPlaybackInfo);
        }

        public void InitDS9500BasicRecordingSetting()
        {
            GetInitBasicRecordingSetting(_deviceNameDS9500, ref ds9500BasicRecordingInfo);

        }

        public void InitDS9500BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS9500, ref ds9500BasicDisplayWndInfo);

        }

        public void InitDS9500AdvancedGeneralSetting()
        {
            GetInitAdvancedGeneralSetting(_deviceNameDS9500, ref ds9500AdvancedGeneralInfo);
        }

        public void InitDS9500AdvancedDisplaySetting()
        {
            GetInitAdvancedDisplaySetting(_deviceNameDS9500, ref ds9500AdvancedDisplayInfo);
        }

        public void InitDS9500AuthorProfileList()
        {
            GetInitAuthorProfileList(_deviceNameDS9500, ref ds9500AuthorProfileInfo);
        }

        public void InitDS9500WorktypeList()
        {
            GetInitWorktypeList(_deviceNameDS9500, ref ds9500WorkytpeWndInfo);

        }

        public void InitDS9500FolderPropertList()
        {
            GetInitFolderPropertList(_deviceNameDS9500, ref ds9500FolderInfo);
        }

        public void InitDS9500DictationSetting()
        {
            GetInitDictationSetting(_deviceNameDS9500, ref ds9500DictationInfo);
        }
        public void InitDS9500FunctionButtonSetting()
        {
            GetInitFunctionButtonSetting(_deviceNameDS9500, ref ds9500FunctionButtonInfo);
        }

        public void InitDS9500HandsFreeSetting()
        {
            GetInitHandsFreeSetting(_deviceNameDS9500, ref ds9500HansFreeWndInfo);

        }
        /// <summary>
        /// Passes the field by ref, so GetInitAdvancedWirelessDownloadSetting can assign a new
        /// object to ds9500AdvancedWirelessDownloadWndInfo.
        /// </summary>
        public void InitDS9500AdvancedWirelessDownloadSetting()
        {
            GetInitAdvancedWirelessDownloadSetting(_deviceNameDS9500, ref ds9500AdvancedWirelessDownloadWndInfo);

        }
        public void InitDS9500AdvancedNetworkList()
        {
            GetInitAdvancedNetworkList(_deviceNameDS9500, ref ds9500AdvancedNetworkListInfo);
        }

        public void InitDS9500AdvancedMailSetting()
        {
            GetInitAdvancedMailSetting(_deviceNameDS9500, ref ds9500AdvancedMailWndInfo);
        }

        public void InitDS9500BasicMailSetting()
        {
            GetInitBasicMailSetting(_deviceNameDS9500, ref ds9500BasicMailWndInfo);
        }

        /// <summary>
        /// Runs the same groups as InitDS9500AllData up to hands-free, without the network,
        /// wireless download and mail steps. Recording is again loaded before dictation, so the
        /// DS2-format check reads the earlier ds3500DictationInfo.
        /// </summary>
        public void InitDS3500AllData()
        {
            InitDS3500BasicGeneralSetting();
            InitDS3500BasicPlaybackSetting();
            InitDS3500BasicRecordingSetting();
            InitDS3500BasicDisplayWndData();
            InitDS3500AdvancedGeneralSetting();
            InitDS3500AdvancedDisplaySetting();
            GetInitSecuritySetting(_deviceNameDS3500, ref ds3500SecurityInfo);
            InitDS3500AuthorProfileList();
            InitDS3500WorktypeList();
            InitDS3500FolderPropertList();
            InitDS3500DictationSetting();
            InitDS3500FunctionButtonSetting();
            InitDS3500HandsFreeSetting();
        }

        /// <summary>
        /// Merges DS3500 defaults into ds3500BasicGeneralInfo, leaving locked values as they are.
        /// </summary>
        public void InitDS3500BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS3500, ref ds3500BasicGeneralInfo);
        }

        public void InitDS3500BasicPlaybackSetting()
        {
            GetInitBasicPlaybackSetting(_deviceNameDS3500, ref ds3500BasicPlaybackInfo);
        }

        public void InitDS3500BasicRecordingSetting()
        {
            GetInitBasicRecordingSetting(_deviceNameDS3500, ref ds3500BasicRecordingInfo);

        }

        public void InitDS3500BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS3500, ref ds3500BasicDisplayWndInfo);

        }

        public void InitDS3500AdvancedGeneralSetting()
        {
            GetInitAdvancedGeneralSetting(_deviceNameDS3500, ref ds3500AdvancedGeneralInfo);
        }

        public void InitDS3500AdvancedDisplaySetting()
        {
            GetInitAdvancedDisplaySetting(_deviceNameDS3500, ref ds3500AdvancedDisplayInfo);
        }


        public void InitDS3500AuthorProfileList()
        {
            GetInitAuthorProfileList(_deviceNameDS3500, ref ds3500AuthorProfileInfo);
        }

        public void InitDS3500WorktypeList()
        {
            GetInitWorktypeList(_deviceNameDS3500, ref ds3500WorkytpeWndInfo);

        }

        public void InitDS3500FolderPropertList()
        {
            GetInitFolderPropertList(_deviceNameDS3500, ref ds3500FolderInfo);
        }

        public void InitDS3500DictationSetting()
        {
            GetInitDictationSetting(_deviceNameDS3500, ref ds3500DictationInfo);
        }

        public void InitDS3500FunctionButtonSetting()
        {
            GetInitFunctionButtonSetting(_deviceNameDS3500, ref ds3500FunctionButtonInfo);
        }

        public void InitDS3500HandsFreeSetting()
        {
            GetInitHandsFreeSetting(_deviceNameDS3500, ref ds3500HansFreeWndInfo);

        }



        /// <summary>
        /// Uses its own order: recording and display come first, while basic general and playback
        /// come last. There is no hands-free step, and security goes through the
        /// InitDS3400SecuritySetting wrapper.
        /// </summary>
        public void InitDS3400AllData()
        {
            // Runs before InitDS3400DictationSetting, so the recording-format rule sees
            // ds3400DictationInfo from before this refresh.
            InitDS3400BasicRecordingSetting();
            InitDS3400BasicDisplayWndData();
            InitDS3400AdvancedGeneralSetting();
            InitDS3400AdvancedDisplaySetting();
            InitDS3400SecuritySetting();
            InitDS3400AuthorProfileList();
            InitDS3400WorktypeList();
            InitDS3400FolderPropertList();
            InitDS3400DictationSetting();
            InitDS3400BasicGeneralSetting();
            InitDS3400FunctionButtonSetting();
            InitDS3400BasicPlaybackSetting();
        }

        public void InitDS3400BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS3400, ref ds3400BasicGeneralInfo);
        }

        public void InitDS3400BasicPlaybackSetting()
        {
            GetInitBasicPlaybackSetting(_deviceNameDS3400, ref ds3400BasicPlaybackInfo);
        }

        public void InitDS3400BasicRecordingSetting()
        {
            GetInitBasicRecordingSetting(_deviceNameDS3400, ref ds3400BasicRecordingInfo);

        }

        public void InitDS3400BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS3400, ref ds3400BasicDisplayWndInfo);

        }

        public void InitDS3400AdvancedGeneralSetting()
        {
            GetInitAdvancedGeneralSetting(_deviceNameDS3400, ref ds3400AdvancedGeneralInfo);
        }

        public void InitDS3400AdvancedDisplaySetting()
        {
            GetInitAdvancedDisplaySetting(_deviceNameDS3400, ref ds3400AdvancedDisplayInfo);
        }

        /// <summary>
        /// Wraps GetInitSecuritySetting so that DS3400 security can be refreshed on its own.
        /// </summary>
        public void InitDS3400SecuritySetting()
        {
            GetInitSecuritySetting(_deviceNameDS3400, ref ds3400SecurityInfo);
        }

        public void InitDS3400AuthorProfileList()
        {
            GetInitAuthorProfileList(_deviceNameDS3400, ref ds3400AuthorProfileInfo);
        }

        public void InitDS3400WorktypeList()
        {
            GetInitWorktypeList(_deviceNameDS3400, ref ds3400WorkytpeWndInfo);

        }

        public void InitDS3400FolderPropertList()
        {
            GetInitFolderPropertList(_deviceNameDS3400, ref ds3400FolderInfo);
        }

        public void InitDS3400DictationSetting()
        {
            GetInitDictationSetting(_deviceNameDS3400, ref ds3400DictationInfo);
        }

        public void InitDS3400FunctionButtonSetting()
        {
            GetInitFunctionButtonSetting(_deviceNameDS3400, ref ds3400FunctionButtonInfo);
        }


        /// <summary>
        /// Loads four groups for the DS2400: display, basic general, the combined basic data and
        /// recording. There are no playback, advanced, security or dictation steps.
        /// </summary>
        public void InitDS2400AllData()
        {
            InitDS2400BasicDisplayWndData();
            InitDS2400BasicGeneralSetting();
            InitDS2400BasicSetting();
            // DS2400 is not among the models in GetInitBasicRecordingSetting's dictation lookup.
            // No dictation setting is found, so the recording format is never forced to DS2 for
            // this model.
            InitDS2400BasicRecordingSetting();
        }

        /// <summary>
        /// Fills ds2400BasicInfo through GetInitBasicData, the only group type here that the
        /// DS9500, DS3500, DS3400 and DS5000 sequences do not use.
        /// </summary>
        public void InitDS2400BasicSetting()
        {
            GetInitBasicData(_deviceNameDS2400, ref ds2400BasicInfo);
        }


        public void InitDS2400BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS2400, ref ds2400BasicGeneralInfo);
        }

        public void InitDS2400BasicRecordingSetting()
        {
            // The target is ds2400BasicRecordingSetting, which GetInitBasicRecordingSetting merges
            // with the usual lock rules.
            GetInitBasicRecordingSetting(_deviceNameDS2400, ref ds2400BasicRecordingSetting);

        }

        public void InitDS2400BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS2400, ref ds2400BasicDisplayWndInfo);

        }

        /// <summary>
        /// Same four-step pattern as InitDS2400AllData, applied to the DS2500 fields.
        /// </summary>
        public void InitDS2500AllData()
        {
            InitDS2500BasicDisplayWndData();
            InitDS2500BasicGeneralSetting();
            InitDS2500BasicSetting();
            InitDS2500BasicRecordingSetting();
        }

        public void InitDS2500BasicSetting()
        {
            GetInitBasicData(_deviceNameDS2500, ref ds2500BasicInfo);
        }


        public void InitDS2500BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS2500, ref ds2500BasicGeneralInfo);
        }

        public void InitDS2500BasicRecordingSetting()
        {
            // DS2500 has no dictation entry in the recording lookup, so its recording format is
            // taken from the merge alone.
            GetInitBasicRecordingSetting(_deviceNameDS2500, ref ds2500BasicRecordingSetting);

        }

        public void InitDS2500BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS2500, ref ds2500BasicDisplayWndInfo);

        }

        /// <summary>
        /// Same four-step pattern as InitDS2400AllData, applied to the DS2800 fields.
        /// </summary>
        public void InitDS2800AllData()
        {
            InitDS2800BasicDisplayWndData();
            InitDS2800BasicGeneralSetting();
            InitDS2800BasicSetting();
            InitDS2800BasicRecordingSetting();
        }

        public void InitDS2800BasicSetting()
        {
            GetInitBasicData(_deviceNameDS2800, ref ds2800BasicInfo);
        }


        public void InitDS2800BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS2800, ref ds2800BasicGeneralInfo);
        }

        public void InitDS2800BasicRecordingSetting()
        {
            GetInitBasicRecordingSetting(_deviceNameDS2800, ref ds2800BasicRecordingSetting);

        }

        public void InitDS2800BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS2800, ref ds2800BasicDisplayWndInfo);

        }

        /// <summary>
        /// Same four-step pattern as InitDS2400AllData, applied to the DS2700 fields.
        /// </summary>
        public void InitDS2700AllData()
        {
            InitDS2700BasicDisplayWndData();
            InitDS2700BasicGeneralSetting();
            InitDS2700BasicSetting();
            InitDS2700BasicRecordingSetting();
        }

        public void InitDS2700BasicSetting()
        {
            GetInitBasicData(_deviceNameDS2700, ref ds2700BasicInfo);
        }


        public void InitDS2700BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS2700, ref ds2700BasicGeneralInfo);
        }

        public void InitDS2700BasicRecordingSetting()
        {
            GetInitBasicRecordingSetting(_deviceNameDS2700, ref ds2700BasicRecordingSetting);

        }

        public void InitDS2700BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS2700, ref ds2700BasicDisplayWndInfo);

        }

        /// <summary>
        /// Same four-step pattern as InitDS2400AllData, applied to the DS2600 fields.
        /// </summary>
        public void InitDS2600AllData()
        {
            InitDS2600BasicDisplayWndData();
            InitDS2600BasicGeneralSetting();
            InitDS2600BasicSetting();
            InitDS2600BasicRecordingSetting();
        }

        public void InitDS2600BasicSetting()
        {
            GetInitBasicData(_deviceNameDS2600, ref ds2600BasicInfo);
        }


        public void InitDS2600BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS2600, ref ds2600BasicGeneralInfo);
        }

        public void InitDS2600BasicRecordingSetting()
        {
            GetInitBasicRecordingSetting(_deviceNameDS2600, ref ds2600BasicRecordingSetting);

        }

        public void InitDS2600BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS2600, ref ds2600BasicDisplayWndInfo);

        }

        /// <summary>
        /// Covers the same groups as InitDS3500AllData, but loads security through the
        /// InitDS5000SecuritySetting wrapper. Recording is loaded before dictation, as in the other
        /// full sequences.
        /// </summary>
        public void InitDS5000AllData()
        {
            InitDS5000BasicGeneralSetting();
            InitDS5000BasicPlaybackSetting();
            InitDS5000BasicRecordingSetting();
            InitDS5000BasicDisplayWndData();
            InitDS5000AdvancedGeneralSetting();
            InitDS5000AdvancedDisplaySetting();
            InitDS5000SecuritySetting();
            InitDS5000AuthorProfileList();
            InitDS5000WorktypeList();
            InitDS5000FolderPropertList();
            InitDS5000DictationSetting();
            InitDS5000FunctionButtonSetting();
            InitDS5000HandsFreeSetting();
        }

        public void InitDS5000BasicGeneralSetting()
        {
            GetInitBasicGeneralSetting(_deviceNameDS5000, ref ds5000BasicGeneralInfo);
        }

        public void InitDS5000BasicPlaybackSetting()
        {
            GetInitBasicPlaybackSetting(_deviceNameDS5000, ref ds5000BasicPlaybackInfo);
        }

        public void InitDS5000BasicRecordingSetting()
        {
            GetInitBasicRecordingSetting(_deviceNameDS5000, ref ds5000BasicRecordingInfo);

        }

        public void InitDS5000BasicDisplayWndData()
        {
            GetInitBasicDisplayWndData(_deviceNameDS5000, ref ds5000BasicDisplayWndInfo);

        }

        public void InitDS5000AdvancedGeneralSetting()
        {
            GetInitAdvancedGeneralSetting(_deviceNameDS5000, ref ds5000AdvancedGeneralInfo);
        }

        public void InitDS5000AdvancedDisplaySetting()
        {
            GetInitAdvancedDisplaySetting(_deviceNameDS5000, ref ds5000AdvancedDisplayInfo);
        }

        /// <summary>
        /// Wraps GetInitSecuritySetting so that DS5000 security can be refreshed on its own.
        /// </summary>
        public void InitDS5000SecuritySetting()
        {
            GetInitSecuritySetting(_deviceNameDS5000, ref ds5000SecurityInfo);
        }

        public void InitDS5000AuthorProfileList()
        {
            GetInitAuthorProfileList(_deviceNameDS5000, ref ds5000AuthorProfileInfo);
        }

        public void InitDS5000WorktypeList()
        {
            GetInitWorktypeList(_deviceNameDS5000, ref ds5000WorkytpeWndInfo);

        }

        public void InitDS5000FolderPropertList()
        {
            GetInitFolderPropertList(_deviceNameDS5000, ref ds5000FolderInfo);
        }

        public void InitDS5000DictationSetting()
        {
            GetInitDictationSetting(_deviceNameDS5000, ref ds5000DictationInfo);
        }

        public void InitDS5000FunctionButtonSetting()
        {
            GetInitFunctionButtonSetting(_deviceNameDS5000, ref ds5000FunctionButtonInfo);
        }

        public void InitDS5000HandsFreeSetting()
        {
            GetInitHandsFreeSetting(_deviceNameDS5000, ref ds5000HansFreeWndInfo);

        }




        /// <summary>
        /// Returns the localized default name of a voice folder by looking it up in Glossary.
        /// </summary>
        private string GetDefaultFolderName(DeviceVoiceFolderNo folderNo)
        {
            // Stays empty for any folder number outside FolderA to FolderG, since the default
            // branch assigns nothing.
            string folderName = "";
            switch (folderNo)
            {
                case DeviceVoiceFolderNo.FolderA:
                    // The Glossary ids rise by one per folder, from 1035 for FolderA to 1041 for
                    // FolderG.
                    folderName = Glossary.GetString(1035);
                    break;
                case DeviceVoiceFolderNo.FolderB:
                    folderName = Glossary.GetString(1036);
                    break;
                case DeviceVoiceFolderNo.FolderC:
                    folderName = Glossary.GetString(1037);
                    break;
                case DeviceVoiceFolderNo.FolderD:
                    folderName = Glossary.GetString(1038);
                    break;
                case DeviceVoiceFolderNo.FolderE:
                    folderName = Glossary.GetString(1039);
                    break;
                case DeviceVoiceFolderNo.FolderF:
                    folderName = Glossary.GetString(1040);
                    break;
                case DeviceVoiceFolderNo.FolderG:
                    folderName = Glossary.GetString(1041);
                    break;
                default:
                    break;
            }
            return folderName;
        }


        /// <summary>
        /// Turns a model name into a virtual Device in two steps. It first looks the name up in
        /// _dicDeviceNameDeviceModel, then asks _deviceManager for a virtual device of that model.
        /// Every failure returns null.
        /// </summary>
        private Device GetVirtualDevice(string deviceName)
        {
            DeviceModel model;
            // An unregistered model name returns null without writing a log entry. Only a failure
            // from the device manager is logged.
            if (!_dicDeviceNameDeviceModel.TryGetValue(deviceName, out model))
            {
                return null;
            }
            Device device = null;
            ResultCode ret = _deviceManager.GetVirtualDevice(model, out device);
            // Any result other than Success counts as a failure. The log names the model and the
            // result code, and the partly filled out parameter is dropped.
            if (ret != ResultCode.Success)
            {
                Log.Output(Log.LogType.Error, System.Reflection.MethodBase.GetCurrentMethod(), string.Format("VirtualDevice取得失敗:Model{0}, ResultCode{1}）", model.ToString(), ret.ToString()));
                return null;
            }
            return device;
        }


        /// <summary>
        /// Shared core of every GetInit helper. It finds or creates the model's virtual device and
        /// then runs the caller's callback on it to read one settings group.
        /// </summary>
        private T GetInitDataCom<T>(string model, GetDeviceDataCallback<T> getDataCallback)
        {
            Device device;
            // _dicVirtualDevice is keyed by model name, so each model asks the device manager only
            // once. Later groups for the same model reuse the cached device.
            if (!_dicVirtualDevice.TryGetValue(model, out device))
            {
                device = GetVirtualDevice(model);
                // The result is cached even when it is null. A model whose lookup failed keeps
                // returning default(T) on every later call, without a second attempt.
                _dicVirtualDevice.Add(model, device);
            }
            // With no device, the callback is never invoked and default(T) is returned. For the
            // settings classes used here that is null, which the CopyUnLockValueOnly methods treat
            // as nothing to copy.
            if (device == null)
            {
                Log.Output(Log.LogType.Error, System.Reflection.MethodBase.GetCurrentMethod(), "Init Error:Model{0}", model);
                return default(T);
            }

            return getDataCallback(device);

        }

        /// <summary>
        /// Reads the basic general defaults from the model's virtual device and stores them in the
        /// caller's field. With doLockInit true, the field is replaced by the device object, lock
        /// flags included. Otherwise only unlocked values are merged into the existing object.
        /// </summary>
        public void GetInitBasicGeneralSetting(string model, ref BasicGeneralSetting basicGeneralInfo, bool doLockInit = false)
        {
            GetDeviceDataCallback<BasicGeneralSetting> callback = (Device device) =>
            {
                BasicGeneralSetting generalSetting;
                // The defaults come from the system3Info block of the virtual device's storage,
                // reached through storageDev.odiDev.systemInfo.
                device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out generalSetting);
                return generalSetting;
            };

            BasicGeneralSetting initData = GetInitDataCom<BasicGeneralSetting>(model, callback);

            if (doLockInit)
            {
                // Replaces the reference outright. If the model had no virtual device, initData is
                // null and the field becomes null.
                basicGeneralInfo = initData;
            }
            else
            {
                // Allocates an empty target first so that the merge always has an object to write
                // into. If initData is null, this new object stays unfilled.
                if (basicGeneralInfo == null)
                {
                    basicGeneralInfo = new BasicGeneralSetting();
                }
                CopyUnLockValueOnlyBasicGeneralSetting(initData, basicGeneralInfo);
            }
        }

        /// <summary>
        /// Copies each value from srcData only when dstData's own lock flag for it is not Lock. The
        /// lock flags are never copied, so dstData keeps its locks. For example, if
        /// dstData.beepLockSetting is Lock, beepSoundSetting keeps its old value while the other
        /// four values take the device defaults.
        /// </summary>
        public static void CopyUnLockValueOnlyBasicGeneralSetting(BasicGeneralSetting srcData, BasicGeneralSetting dstData)
        {
            // A null on either side leaves dstData unchanged.
            if (srcData == null || dstData == null)
            {
                return;
            }

            if (dstData.activeMediaLockSetting != LockSetting.Lock)
            {
                dstData.activeMediaSetting = srcData.activeMediaSetting;
            }
            if (dstData.beepLockSetting != LockSetting.Lock)
            {
                dstData.beepSoundSetting = srcData.beepSoundSetting;
            }
            if (dstData.sleepModeLockSetting != LockSetting.Lock)
            {
                dstData.sleepModeSetting = srcData.sleepModeSetting;
            }
            if (dstData.usbModeLockSetting != LockSetting.Lock)
            {
                dstData.usbModeSetting = srcData.usbModeSetting;
            }
            if (dstData.ReviewSkipLockSetting != LockSetting.Lock)
            {
                dstData.reviewSkipSetting = srcData.reviewSkipSetting;
            }
        }

        /// <summary>
        /// Playback counterpart of GetInitBasicGeneralSetting. It has the same device read, the
        /// same replace-or-merge choice and the same null handling.
        /// </summary>
        public void GetInitBasicPlaybackSetting(string model, ref BasicPlaybackSetting basicPlaybackInfo, bool doLockInit = false)
        {
            GetDeviceDataCallback<BasicPlaybackSetting> callback = (Device device) =>
            {
                BasicPlaybackSetting playbackSetting;
                device.storageDev.odiDev.systemInfo.system3Info.GetBasicPlaybackSetting(out playbackSetting);
                return playbackSetting;
            };

            BasicPlaybackSetting initData = GetInitDataCom<BasicPlaybackSetting>(model, callback);

            if (doLockInit)
            {
                basicPlaybackInfo = initData;
            }
            else
            {
                if (basicPlaybackInfo == null)
                {
                    basicPlaybackInfo = new BasicPlaybackSetting();
                }
                CopyUnLockValueOnlyBasicPlaybackSetting(initData, basicPlaybackInfo);
            }
        }

        /// <summary>
        /// A single lock, cueReviewSoundLockSetting, guards two values. When it is Lock, neither
        /// the cue/review sound nor the speed is updated; otherwise both are copied together.
        /// </summary>
        public static void CopyUnLockValueOnlyBasicPlaybackSetting(BasicPlaybackSetting srcData, BasicPlaybackSetting dstData)
        {
            if (srcData == null || dstData == null)
            {
                return;
            }
            if (dstData.cueReviewSoundLockSetting != LockSetting.Lock)
            {
                dstData.cueReviewSoundSetting = srcData.cueReviewSoundSetting;
                dstData.cueReviewSpeedSetting = srcData.cueReviewSpeedSetting;
            }
        }

        /// <summary>
        /// Loads the recording defaults with the usual replace-or-merge step. It then looks up the
        /// model's current dictation field and forces the recording format to DS2 when that field
        /// has DSS mode Off.
        /// </summary>
        public void GetInitBasicRecordingSetting(string model, ref BasicRecordingSetting basicRecordInfo, bool doLockInit = false)
        {
            GetDeviceDataCallback<BasicRecordingSetting> callback = (Device device) =>
            {
                BasicRecordingSetting recordingSetting;
                device.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out recordingSetting);
                return recordingSetting;
            };

            BasicRecordingSetting initData = GetInitDataCom<BasicRecordingSetting>(model, callback);

            if (doLockInit)
            {
                basicRecordInfo = initData;
            }
            else
            {
                if (basicRecordInfo == null)
                {
                    basicRecordInfo = new BasicRecordingSetting();
                }
                CopyUnLockValueOnlyBasicRecordingSetting(initData, basicRecordInfo);
            }

            // The dictation field is read as it stands at call time. Calling this before or after
            // a model's dictation init can therefore give a different recording format.
            DictationSetting dictationSetting = null;

            // DS7000, DS9000 and DS9100 are checked with separate ifs, and the other models with
            // an else-if chain. A name matches at most one model, so at most one field is
            // selected.
            if (model == _deviceNameDS7000)
            {
                dictationSetting = ds7000DictationInfo;
            }
            if (model == _deviceNameDS9000)
            {
                dictationSetting = ds9000DictationInfo;
            }
            if (model == _deviceNameDS9100)
            {
                dictationSetting = ds9100DictationInfo;
            }
            if (model == _deviceNameDS9500)
            {
                dictationSetting = ds9500DictationInfo;
            }
            else if (model == _deviceNameDS5500)
            {
                dictationSetting = ds5500DictationInfo;
            }
            else if (model == _deviceNameDS5000)
            {
                dictationSetting = ds5000DictationInfo;
            }
            else if (model == _deviceNameDS3500)
            {
                dictationSetting = ds3500DictationInfo;
            }
            else if (model == _deviceNameDS3400)
            {
                dictationSetting = ds3400DictationInfo;
            }
            // A model not in the list leaves dictationSetting null, for example DS2400 or DS2600,
            // and the format from the merge stands.
            if (dictationSetting != null)
            {
                // The override comes after the merge and ignores recordingFormatLockSetting. For
                // example, if ds3400DictationInfo.dssModeSetting is Off, the DS3400 format becomes
                // DS2 even when it was locked to another value.
                if (dictationSetting.dssModeSetting == DSSMode.Off)
                {
                    basicRecordInfo.recordingFormatSetting = RecMode.DS2;
                }
            }
        }

        /// <summary>
        /// Copies the microphone mode, microphone sensitivity, recording format and VCVA mode
        /// independently. Each is copied only when dstData's matching lock flag is not Lock, and
        /// the lock flags are never copied.
        /// </summary>
        public static void CopyUnLockValueOnlyBasicRecordingSetting(BasicRecordingSetting srcData, BasicRecordingSetting dstData)
        {
            if (srcData == null || dstData == null)
            {
                return;
            }

            if (dstData.microphoneModeLockSetting != LockSetting.Lock)
            {
                dstData.microphoneModeSetting = srcData.microphoneModeSetting;
            }
            if (dstData.microphoneSensitivityLockSetting != LockSetting.Lock)
            {
                dstData.microphoneSensitivitySetting = srcData.microphoneSensitivitySetting;
            }
            if (dstData.recordingFormatLockSetting != LockSetting.Lock)
            {
                dstData.recordingFormatSetting = srcData.recordingFormatSetting;
            }
            if (dstData.vcvaModeLockSetting != LockSetting.Lock)
            {
                dstData.vcvaModeSetting = srcData.vcvaModeSetting;
            }

        }

        /// <summary>
        /// The callback reads the device's BasicDisplaySetting and wraps it in a new
        /// BasicDisplayWndData with usePCTimeSetting set to false. That wrapper then goes through
        /// the same replace-or-merge step as the other groups.
        /// </summary>
        public void GetInitBasicDisplayWndData(string model, ref BasicDisplayWndData basicDisplayWndInfo, bool doLockInit = false)
        {
            GetDeviceDataCallback<BasicDisplayWndData> callback = (Device device) =>
            {
                BasicDisplaySetting displaySetting;
                device.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out displaySetting);
                return new BasicDisplayWndData()
                {
                    basicDisplayInfo = displaySetting,
                    usePCTimeSetting = false,
                };
            };

            BasicDisplayWndData initData = GetInitDataCom<BasicDisplayWndData>(model, callback);

            if (doLockInit)
            {
                basicDisplayWndInfo = initData;
            }
            else
            {
                if (basicDisplayWndInfo == null)
                {
                    basicDisplayWndInfo = new BasicDisplayWndData();
                }
                CopyUnLockValueOnlyBasicDisplayWndData(initData, basicDisplayWndInfo);
            }
        }

        /// <summary>
        /// Merges the display group field by field. The lock flags sit inside basicDisplayInfo, so
        /// the flags of dstData.basicDisplayInfo decide which values from srcData.basicDisplayInfo
        /// are taken.
        /// </summary>
        public static void CopyUnLockValueOnlyBasicDisplayWndData(BasicDisplayWndData srcData, BasicDisplayWndData dstData)
        {
            if (srcData == null || dstData == null)
            {
                return;
            }

            // Copied without any lock check. A merge from the device wrapper therefore always sets
            // usePCTimeSetting back to false.
            dstData.usePCTimeSetting = srcData.usePCTimeSetting;

            if (dstData.basicDisplayInfo.backlightLockSetting != LockSetting.Lock)
            {
                dstData.basicDisplayInfo.backlightSetting = srcData.basicDisplayInfo.backlightSetting;
            }
            if (dstData.basicDisplayInfo.brightnessLockSetting != LockSetting.Lock)
            {
                dstData.basicDisplayInfo.brightnessSetting = srcData.basicDisplayInfo.brightnessSetting;
            }
            if (dstData.basicDisplayInfo.contrastLockSetting != LockSetting.Lock)
            {
                dstData.basicDisplayInfo.contrastSetting = srcData.basicDisplayInfo.contrastSetting;
            }

            // Date format, dim-light time, language, LED mode, lighting time and time format each
            // follow the same rule: the value is copied only when its own lock flag in dstData is
            // not Lock.
            if (dstData.basicDisplayInfo.dateFormatLockSetting != LockSetting.Lock)
            {
                dstData.basicDisplayInfo.dateFormatSetting = srcData.basicDisplayInfo.dateFormatSetting;
            }
            if (dstData.basicDisplayInfo.dimLightTimeLockSetting != LockSetting.Lock)
            {
                dstData.basicDisplayInfo.dimLightTimeSetting = srcData.basicDisplayInfo.dimLightTimeSetting;
            }
            if (dstData.basicDisplayInfo.languageLockSetting != LockSetting.Lock)
            {
                dstData.basicDisplayInfo.language = srcData.basicDisplayInfo.language;
            }
            if (dstData.basicDisplayInfo.ledModeLockSetting != LockSetting.Lock)
            {
                dstData.basicDisplayInfo.ledModeSetting = srcData.basicDisplayInfo.ledModeSetting;
            }
            if (dstData.basicDisplayInfo.lightingTimeLockSetting != LockSetting.Lock)
            {
                dstData.basicDisplayInfo.lightingTimeSetting = srcData.basicDisplayInfo.lightingTimeSetting;
            }
            if (dstData.basicDisplayInfo.timeFormatLockSetting != LockSetting.Lock)
            {
                dstData.basicDisplayInfo.timeFormatSetting = srcData.basicDisplayInfo.timeFormatSetting;
            }

        }

        /// <summary>
        /// Advanced general counterpart of the basic helpers. It reads the defaults from the
        /// virtual device's system3Info, then replaces the field or hands the data to
        /// CopyUnLockValueOnlyAdvancedGeneralSetting to merge only unlocked values.
        /// </summary>
        public void GetInitAdvancedGeneralSetting(string model, ref AdvancedGeneralSetting advancedGeneralInfo, bool doLockInit = false)
        {
            GetDeviceDataCallback<AdvancedGeneralSetting> callback = (Device device) =>
            {
                AdvancedGeneralSetting generalSetting;
                device.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out generalSetting);
                return generalSetting;
            };

            AdvancedGeneralSetting initData = GetInitDataCom<AdvancedGeneralSetting>(model, callback);

            if (doLockInit)
            {
                advancedGeneralInfo = initData;
            }
            else
            {
                // As in the basic helpers, a null field is given a new object before the merge. If
                // the model has no virtual device, that object receives no values.
                if (advancedGeneralInfo == null)
                {
                    advancedGeneralInfo = new AdvancedGeneralSetting();
                }
                CopyUnLockValueOnlyAdvancedGeneralSetting(initData, advancedGeneralInfo);
            }
        }
    }
}
