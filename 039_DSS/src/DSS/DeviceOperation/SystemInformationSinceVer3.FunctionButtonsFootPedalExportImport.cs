/*
 * Moves a recorder's function-button and foot-pedal settings between the program's setting objects
 * and the device settings interface, and also offers export, import, reset and basic e-mail reads
 * and writes. Getters read from dvrSettingsForGet. The shown public setters write to
 * dvrSettingsForSet, which several methods create from ioaDvr on first use. Before writing, each
 * setter reads the device's current values through the matching getter, writes only items the
 * device does not report as UnSupport, and checks each requested function against a per-mode allow
 * list built from ModelName. A failed item is logged and noted in an error flag while the
 * remaining items are still written; the public setters commit with UpdateDvrSettings unless
 * UpdateOption.Items is passed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using interop.SoltaRel;
using DSS;
namespace DSS.DeviceOperation
{
    public partial class SystemInformationSinceVer3 : IDisposable
    {
        #region Function Botton
        /// <summary>
        /// Returns true only if every item was written without error. The device's current values
        /// (_functionButton) decide which items are supported, while the values written come from
        /// functionButton. Each property write sits in its own try, so one failing property does
        /// not stop the others. Writes made before a failure are not undone here; they stay pending
        /// on settings for the caller to commit or discard.
        /// </summary>
        private bool SetFunctionButtonSettingData(IOADvrSettings3 settings, FunctionButtonSetting functionButton)
        {
            MethodBase logMethod = MethodBase.GetCurrentMethod();
            ResultCode rc;
            bool error = false;

            // Holds what the device reports now. It is only tested against UnSupport and is never
            // written back.
            FunctionButtonSetting _functionButton;
            rc = GetFunctionButtonSetting(out _functionButton);
            if (rc != ResultCode.SUCCESS)
            {
                Logger.LogError(logMethod, "Error GetFunctionButtonSetting()=[{0}]", rc.ToString());
                // If the current state cannot be read, nothing is written, because there is no way
                // to tell which items are supported.
                return false; 
            }
            try
            {
                // If the device reports the slider type as UnSupport, the requested value is
                // skipped silently and the error flag is not set.
                if ((_functionButton.slideButtonTypeSetting != SliderType.UnSupport))
                {
                    settings.Advanced_FunctionButton_SliderType = FunctionButtonSetting.ToOaSliderTypes(functionButton.slideButtonTypeSetting);
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }
            try
            {
                if ((_functionButton.slideButtonTypeLockSetting != LockSetting.UnSupport))
                {
                    // Lock values are cast directly, so the LockSetting numbering must match
                    // oaLock.
                    settings.Advanced_FunctionButton_SliderType_Lock = (oaLock)functionButton.slideButtonTypeLockSetting;
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }
            try
            {
                if ((_functionButton.recButtonModeSetting != RecButtonMode.UnSupport))
                {
                    settings.Advanced_FunctionButton_RecButtonMode = (oaRecButtonMode)functionButton.recButtonModeSetting;
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }
            try
            {
                if ((_functionButton.recButtonModeLockSetting != LockSetting.UnSupport))
                {
                    settings.Advanced_FunctionButton_RecButtonMode_Lock = (oaLock)functionButton.recButtonModeLockSetting;
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }

            // The capability button count caps every per-mode loop below, whatever the lengths of
            // the caller's lists.
            ushort buttonCount = this.dvrCapabilities.Advanced_FunctionButton_ButtonCount;

            try
            {
                if ((_functionButton.functionButtonListLockSetting != LockSetting.UnSupport))
                {
                    settings.Advanced_FunctionButton_Function_Lock = (oaLock)functionButton.functionButtonListLockSetting;
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }

            // An over-long list only sets the flag; the loops still write the first buttonCount
            // entries. For example, with buttonCount 3 and 5 buttons listed, error becomes true
            // and entries 0 to 2 are used.
            if(functionButton.buttonIDList.Length > buttonCount)
            {
                error = true;
            }

            if(functionButton.functionAtNewModeList.Length > buttonCount)
            {
                error = true;
            }

            //#New
            FunctionID[] enableFunctionIDListAtNewMode = null;
            // The New-mode allow list depends only on ModelName, so two models can accept
            // different functions for the same button.
            GetEnableFunctionIDListAtNewMode(out enableFunctionIDListAtNewMode, this.ModelName);

            try
            {
                // Runs up to the smaller of buttonCount and the list length, so a shorter list
                // leaves the later buttons untouched. Buttons and functions are paired by position
                // through buttonIDList. An exception from SetFunctionID leaves the whole loop, so
                // the remaining buttons of this mode are not written, unlike a disallowed
                // function, which skips only one button.
                for (ushort index = 0; (index < buttonCount) && (index < functionButton.functionAtNewModeList.Length); index++)
                {
                    // For example, with buttonCount 2 and a list whose entry 0 is not in the allow
                    // list, button 0 is skipped and error is set, and button 1 is still written.
                    if (!this.IsFunctionForList(functionButton.functionAtNewModeList[index], enableFunctionIDListAtNewMode))
                    {
                        // Items not allowed to Set are specified.
                        error = true;
                        // continue rather than break, so the remaining buttons of this mode are
                        // still written.
                        continue;
                    }

                    ButtonID button = functionButton.buttonIDList[index];
                    FunctionID function = functionButton.functionAtNewModeList[index];
                    // SetFunctionID converts both enums and returns without writing when the
                    // function is UnSupport.
                    this.SetFunctionID(settings, button, function, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_NEW);
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }
            //#Stop
            if (functionButton.functionAtStopModeList.Length > buttonCount)
            {
                error = true;
            }

            FunctionID[] enableFunctionIDListAtStopMode = null;
            // Stop mode has its own allow list, so a function accepted in New mode can be rejected
            // here.
            this.GetEnableFunctionIDListAtStopMode(out enableFunctionIDListAtStopMode, this.ModelName);
            try
            {
                // Same positional pairing and bounds as the New-mode loop, with the Stop-mode
                // list.
                for (ushort index = 0; (index < buttonCount) && (index < functionButton.functionAtStopModeList.Length); index++)
                {
                    if (!this.IsFunctionForList(functionButton.functionAtStopModeList[index], enableFunctionIDListAtStopMode))
                    {
                        // Items not allowed to Set are specified.
                        error = true;
                        continue;
                    }

                    ButtonID button = functionButton.buttonIDList[index];
                    FunctionID function = functionButton.functionAtStopModeList[index];
                    this.SetFunctionID(settings, button, function, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_STOP);
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }
            //#List
            if (functionButton.functionAtListModeList.Length > buttonCount)
            {
                // The length check still runs for models whose List mode is not written, so an
                // over-long list fails the whole call on every model.
                error = true;
            }

            // List mode is written only on a DS-9500 or a DS-9600. On other models
            // functionAtListModeList is checked for length but never written.
            if ((this.ModelName == "DS-9500") || (this.ModelName == "DS-9600"))
            {
                FunctionID[] enableFunctionIDListAtListMode = null;
                // The allow list is built only inside the model test, so other models never query
                // it here.
                this.GetEnableFunctionIDListAtListMode(out enableFunctionIDListAtListMode, this.ModelName);
                try
                {
                    // Same pattern as the other modes, with the List-mode allow list and mode
                    // constant.
                    for (ushort index = 0; (index < buttonCount) && (index < functionButton.functionAtListModeList.Length); index++)
                    {
                        if (!this.IsFunctionForList(functionButton.functionAtListModeList[index], enableFunctionIDListAtListMode))
                        {
                            // Items not allowed to Set are specified.
                            error = true;
                            continue;
                        }

                        ButtonID button = functionButton.buttonIDList[index];
                        FunctionID function = functionButton.functionAtListModeList[index];
                        this.SetFunctionID(settings, button, function, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_LIST);
                    }
                }
                catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }
            }
            //#Rec
            if (functionButton.functionAtRecModeList.Length > buttonCount)
            {
                // Rec mode follows the same length rule as the other modes.
                error = true;
            }

            FunctionID[] enableFunctionIDListAtRecMode = null;
            // The Rec-mode list is small: three base functions, plus one display function for a
            // few models.
            this.GetEnableFunctionIDListAtRecMode(out enableFunctionIDListAtRecMode, this.ModelName);
            try
            {
                // Writes Rec-mode assignments positionally, skipping disallowed entries.
                for (ushort index = 0; (index < buttonCount) && (index < functionButton.functionAtRecModeList.Length); index++)
                {
                    if (!this.IsFunctionForList(functionButton.functionAtRecModeList[index], enableFunctionIDListAtRecMode))
                    {
                        // Items not allowed to Set are specified.
                        error = true;
                        continue;
                    }

                    ButtonID button = functionButton.buttonIDList[index];
                    FunctionID function = functionButton.functionAtRecModeList[index];
                    this.SetFunctionID(settings, button, function, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_REC);
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }
            //#Play
            if (functionButton.functionAtPlayModeList.Length > buttonCount)
            {
                // Play mode follows the same length rule.
                error = true;
            }

            FunctionID[] enableFunctionIDListAtPlayMode = null;
            this.GetEnableFunctionIDListAtPlayMode(out enableFunctionIDListAtPlayMode, this.ModelName);
            try
            {
                // Writes Play-mode assignments; a disallowed entry skips only its own button.
                for (ushort index = 0; (index < buttonCount) && (index < functionButton.functionAtPlayModeList.Length); index++)
                {
                    if (!this.IsFunctionForList(functionButton.functionAtPlayModeList[index], enableFunctionIDListAtPlayMode))
                    {
                        // Items not allowed to Set are specified.
                        error = true;
                        continue;
                    }

                    ButtonID button = functionButton.buttonIDList[index];
                    FunctionID function = functionButton.functionAtPlayModeList[index];
                    this.SetFunctionID(settings, button, function, oaFunctionButtonMode.OA_FUNCBUTTON_MODE_PLAY);
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }

            // Any flagged item, including an over-long list or a single rejected function, makes
            // the whole call report failure even though the other items were written.
            if (error)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts the program's IDs to interop IDs: the button by a direct cast and the function
        /// through ToOaDvrFunctionID, then writes one button/mode assignment. Any exception is
        /// rethrown to the caller's try, where it is logged and marks the call as failed.
        /// </summary>
        private void SetFunctionID(IOADvrSettings3 settings, ButtonID button, FunctionID function, oaFunctionButtonMode mode)
        {
            try
            {
                // UnSupport means no assignment, so nothing is written for this button in this
                // mode.
                if (function == FunctionID.UnSupport)
                {
                    return;
                }

                oaButtonID buttonId = (oaButtonID)button;
                oaDvrFunctionID functionId = FunctionButtonSetting.ToOaDvrFunctionID(function);

                settings.set_Advanced_FunctionButton_Function(buttonId, mode, functionId);
            }
            catch
            {
                throw;
            }
        }

        #region IsFunctionForList
        /// <summary>
        /// Linear search that returns true on the first match. A null list and an empty list both
        /// return false, so every function is rejected when no list was built. Duplicate entries in
        /// the list do no harm.
        /// </summary>
        public bool IsFunctionForList(FunctionID id, FunctionID[] idList)
        {
            if (idList == null)
            {
                return false;
            }

            bool ret = false;
            for (uint index = 0; index < idList.Length; index++)
            {
                if (id == idList[index])
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }
        #endregion IsFunctionForList
        #region GetEnableFunctionIDListAtNewMode
        /// <summary>
        /// Public form that always uses this device's ModelName.
        /// </summary>
        public void GetEnableFunctionIDListAtNewMode(out FunctionID[] functionIDList)
        {
            GetEnableFunctionIDListAtNewMode(out functionIDList, this.ModelName);
        }

        /// <summary>
        /// Builds the functions allowed in New mode. The model string is matched with exact,
        /// case-sensitive Equals, so an unknown name gets only the base items. For example, a model
        /// named in no test gets Disable, FolderButton, PriorityMode, RecordingMode, MicSenceMode,
        /// VCVAMode and Information, which is seven items.
        /// </summary>
        private void GetEnableFunctionIDListAtNewMode(out FunctionID[] functionIDList, string deviceName)
        {
            List<FunctionID> list = new List<FunctionID>();

            list.Add(FunctionID.Disable);
            list.Add(FunctionID.FolderButton);
            list.Add(FunctionID.PriorityMode);

            // For the one model excluded here, RecordingMode, MicSenceMode and VCVAMode are all
            // left out, because the next test checks the same model.
            if (!deviceName.Equals("DS-9600"))
            {
                list.Add(FunctionID.RecordingMode);
            }

            if (!deviceName.Equals("DS-9600"))
            {
                list.Add(FunctionID.MicSenceMode);
                list.Add(FunctionID.VCVAMode);
            }

            list.Add(FunctionID.Information);

            if (deviceName.Equals("DS-3400"))
            {
                list.Add(FunctionID.Menu);
            }

            // Models in this group accept folder and whole-device copy in New mode; the later
            // groups add Wi-Fi, microphone mode and List in the same way.
            if ((deviceName.Equals("DS-5500")) ||
                (deviceName.Equals("DS-3500")) ||
                (deviceName.Equals("DS-9000")) ||
                (deviceName.Equals("DS-9100")) ||
                (deviceName.Equals("DS-9500")) ||
                (deviceName.Equals("DS-7000")))
            {
                list.Add(FunctionID.FolderCopy);
                list.Add(FunctionID.AllCopy);
            }

            if ((deviceName.Equals("DS-3500")) ||
                (deviceName.Equals("DS-9000")) ||
                (deviceName.Equals("DS-9100")) ||
                (deviceName.Equals("DS-9500")) ||
                (deviceName.Equals("DS-7000")))
            {
                list.Add(FunctionID.Wifi);
            }

            if ((deviceName.Equals("DS-9000")) ||
                (deviceName.Equals("DS-9100")) ||
                (deviceName.Equals("DS-9500")))
            {
                list.Add(FunctionID.MicMode);
            }

            if ((deviceName.Equals("DS-9500")) ||
                (deviceName.Equals("DS-9600")))
            {
                list.Add(FunctionID.List);
            }

            // ToArray gives the caller its own array, so changes to it do not reach the list built
            // here.
            functionIDList = list.ToArray();
        }
        #endregion GetEnableFunctionIDListAtNewMode
        #region GetEnableFunctionIDListAtStopMode
        /// <summary>
        /// Public form that always uses this device's ModelName.
        /// </summary>
        public void GetEnableFunctionIDListAtStopMode(out FunctionID[] functionIDList)
        {
            GetEnableFunctionIDListAtStopMode(out functionIDList, this.ModelName);
        }

        /// <summary>
        /// Builds the functions allowed in Stop mode, the largest list. For example, a model named
        /// in no test gets Disable, FolderButton, PriorityMode, MicSenceMode, VCVAMode, NewButton,
        /// InsertRecMode, FileLock, PendingButton and Information, which is ten items.
        /// </summary>
        private void GetEnableFunctionIDListAtStopMode(out FunctionID[] functionIDList, string deviceName)
        {
            List<FunctionID> list = new List<FunctionID>();

            list.Add(FunctionID.Disable);
            list.Add(FunctionID.FolderButton);
            list.Add(FunctionID.PriorityMode);
            // The model excluded here loses MicSenceMode, VCVAMode and NewButton.
            if (!deviceName.Equals("DS-9600"))
            {
                list.Add(FunctionID.MicSenceMode);
                list.Add(FunctionID.VCVAMode);
                list.Add(FunctionID.NewButton);
            }

            list.Add(FunctionID.InsertRecMode);
            list.Add(FunctionID.FileLock);
            list.Add(FunctionID.PendingButton);
            list.Add(FunctionID.Information);

            if (deviceName.Equals("DS-3400"))
            {
                list.Add(FunctionID.Menu);
            }

            if ((deviceName.Equals("DS-5500")) ||
                (deviceName.Equals("DS-3500")) ||
                (deviceName.Equals("DS-9000")) ||
                (deviceName.Equals("DS-9100")) ||
                (deviceName.Equals("DS-9500")) ||
                (deviceName.Equals("DS-9600")) ||
                (deviceName.Equals("DS-7000")))
            {
                list.Add(FunctionID.IndexButton);
                // Inside the group, the same excluded model gets IndexButton but none of the three
                // copy functions.
                if (!deviceName.Equals("DS-9600"))
                {
                    list.Add(FunctionID.FileCopy);
                    list.Add(FunctionID.FolderCopy);
                    list.Add(FunctionID.AllCopy);
                }
            }

            // Wi-Fi and voice recognition come together in Stop mode for this group of models.
            if ((deviceName.Equals("DS-3500")) ||
                (deviceName.Equals("DS-9000")) ||
                (deviceName.Equals("DS-9100")) ||
                (deviceName.Equals("DS-9500")) ||
                (deviceName.Equals("DS-7000")))
            {
                list.Add(FunctionID.Wifi);
                list.Add(FunctionID.VoiceRecognition);
            }

            if ((deviceName.Equals("DS-9000")) ||
                (deviceName.Equals("DS-9100")) ||
                (deviceName.Equals("DS-9500")))
            {
                list.Add(FunctionID.MicMode);
            }

            if ((deviceName.Equals("DS-9500")) ||
                (deviceName.Equals("DS-9600")))
            {
                list.Add(FunctionID.List);
                // Both models in this group get List, but only one of them also gets Send.
                if (!deviceName.Equals("DS-9600"))
                {
                    list.Add(FunctionID.Send);
                }
            }

            functionIDList = list.ToArray();
        }
        #endregion GetEnableFunctionIDListAtStopMode
        #region GetEnableFunctionIDListAtListMode
        /// <summary>
        /// Public form that always uses this device's ModelName.
        /// </summary>
        public void GetEnableFunctionIDListAtListMode(out FunctionID[] functionIDList)
        {
            GetEnableFunctionIDListAtListMode(out functionIDList, this.ModelName);
        }

        /// <summary>
        /// Builds the functions allowed in List mode. The DS-9600 branch swaps the send, copy and
        /// information functions for FolderButton. Note that SetFunctionButtonSettingData writes
        /// List mode only for a DS-9500 or a DS-9600.
        /// </summary>
        private void GetEnableFunctionIDListAtListMode(out FunctionID[] functionIDList, string deviceName)
        {
            List<FunctionID> list = new List<FunctionID>();

            list.Add(FunctionID.Disable);
            list.Add(FunctionID.List);
            list.Add(FunctionID.Filter);
            list.Add(FunctionID.PriorityMode);
            list.Add(FunctionID.PendingButton);

            // Every model except the one tested here gets seven more items, twelve in all; that
            // model gets six.
            if (!deviceName.Equals("DS-9600"))
            {
                list.Add(FunctionID.Send);
                list.Add(FunctionID.Information);
                list.Add(FunctionID.FileLock);
                list.Add(FunctionID.FileCopy);
                list.Add(FunctionID.FolderCopy);
                list.Add(FunctionID.AllCopy);
                list.Add(FunctionID.VoiceRecognition);
            }
            else
            {
                list.Add(FunctionID.FolderButton);
            }


            functionIDList = list.ToArray();
        }
        #endregion GetEnableFunctionIDListAtListMode
        #region GetEnableFunctionIDListAtRecMode
        /// <summary>
        /// Public form that always uses this device's ModelName.
        /// </summary>
        public void GetEnableFunctionIDListAtRecMode(out FunctionID[] functionIDList)
        {
            GetEnableFunctionIDListAtRecMode(out functionIDList, this.ModelName);
        }

        /// <summary>
        /// Builds the functions allowed in Rec mode: three for most models, four for the models
        /// listed in the test below.
        /// </summary>
        private void GetEnableFunctionIDListAtRecMode(out FunctionID[] functionIDList, string deviceName)
        {
            List<FunctionID> list = new List<FunctionID>();

            list.Add(FunctionID.Disable);
            list.Add(FunctionID.IndexButton);
            list.Add(FunctionID.VerbalButton);

            // Each model string is matched exactly as written here.
            if ((deviceName.Equals("DS-3400")) ||
                (deviceName.Equals("DS-5000")) ||
                (deviceName.Equals("DS5000ID")) ||
                (deviceName.Equals("DS-5500")))
            {
                list.Add(FunctionID.DisplayButton);
            }

            functionIDList = list.ToArray();
        }
        #endregion GetEnableFunctionIDListAtRecMode
        #region GetEnableFunctionIDListAtPlayMode
        /// <summary>
        /// Public form that always uses this device's ModelName.
        /// </summary>
        public void GetEnableFunctionIDListAtPlayMode(out FunctionID[] functionIDList)
        {
            GetEnableFunctionIDListAtPlayMode(out functionIDList, this.ModelName);
        }

        /// <summary>
        /// Builds the functions allowed in Play mode. For example, a model named in no test gets
        /// Disable, IndexButton, PriorityMode, InsertRecMode, FileLock, SpeedButton and
        /// PendingButton, which is seven items.
        /// </summary>
        private void GetEnableFunctionIDListAtPlayMode(out FunctionID[] functionIDList, string deviceName)
        {
            List<FunctionID> list = new List<FunctionID>();

            list.Add(FunctionID.Disable);
            list.Add(FunctionID.IndexButton);
            list.Add(FunctionID.PriorityMode);
            list.Add(FunctionID.InsertRecMode);
            // FileLock is the only Play-mode item that depends on this model test.
            if (!deviceName.Equals("DS-9600"))
            {
                list.Add(FunctionID.FileLock);
            }
            list.Add(FunctionID.SpeedButton);
            list.Add(FunctionID.PendingButton);

            if ((deviceName.Equals("DS-3500")) ||
                (deviceName.Equals("DS-9000")) ||
                (deviceName.Equals("DS-9100")) ||
                (deviceName.Equals("DS-9500")) ||
                (deviceName.Equals("DS-7000")))
            {
                list.Add(FunctionID.VoiceRecognition);
            }

            functionIDList = list.ToArray();
        }
        #endregion GetEnableFunctionIDListAtPlayMode

        #endregion Function Botton
        #region Footpedal
        /// <summary>
        /// Reads the hands-free settings into a new FootPedalSetting. footPedalInfo stays null when
        /// dvrSettingsForGet is missing. After that, the object is created before the reads, so if
        /// a read throws, the caller gets DEVICE_CONTROL together with a partly filled object.
        /// </summary>
        public ResultCode GetFootPedalSetting(out FootPedalSetting footPedalInfo)
        {
            footPedalInfo = null;
            MethodBase logMethod = MethodBase.GetCurrentMethod();
            // The error code returned here is passed on as it stands.
            if (this.dvrSettingsForGet == null)
            {
                Logger.LogError(logMethod, "dvrSettingsForGet == null");
                return ResultCode.DEVICE__0x0100_0014;
            }

            try
            {
                footPedalInfo = new FootPedalSetting();

                {
                    // Each property read goes through Device.CatchAudioSdkReturnCode inside a
                    // lambda, and the raw byte is then mapped by a FootPedalSetting helper. The
                    // lock and operation type below are cast directly instead.
                    Func<byte> func = () => { return (byte)this.dvrSettingsForGet.Advanced_HandsFree_FootPedalOperation; };
                    byte retValue = Device.CatchAudioSdkReturnCode(func);
                    footPedalInfo.footPedalModeSetting = FootPedalSetting.ToFootPedalModeFunctionID(retValue);
                }
                {
                    Func<byte> func = () => { return (byte)this.dvrSettingsForGet.Advanced_HandsFree_Lock; };
                    footPedalInfo.footPedalModeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(func);
                }
                {
                    Func<byte> func = () => { return (byte)this.dvrSettingsForGet.Advanced_HandsFree_OperationType; };
                    footPedalInfo.operationType = (FootSwitchOperationType)Device.CatchAudioSdkReturnCode(func);
                }
                {
                    Func<bool> func = () => { return this.dvrSettingsForGet.Advanced_HandsFree_EnableAutoMicMode; };
                    // The automatic microphone flag is read as a bool and then turned into an
                    // OnOffSetting.
                    footPedalInfo.microphoneMode = (OnOffSetting)Device.CatchAudioSdkReturnCode(func);
                }
                {
                    // The four pedal positions are read by one indexed getter, keyed by the
                    // foot-switch button IDs.
                    Func<byte> func = () => { return (byte)dvrSettingsForGet.get_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_FF); };
                    byte retValue = Device.CatchAudioSdkReturnCode(func);
                    footPedalInfo.functionAtFF = FootPedalSetting.ToHandsFreeFunctionID(retValue);
                }
                {
                    Func<byte> func = () => { return (byte)dvrSettingsForGet.get_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_LISTEN); };
                    byte retValue = Device.CatchAudioSdkReturnCode(func);
                    footPedalInfo.functionAtListen = FootPedalSetting.ToHandsFreeFunctionID(retValue);
                }
                {
                    Func<byte> func = () => { return (byte)dvrSettingsForGet.get_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_REW); };
                    byte retValue = Device.CatchAudioSdkReturnCode(func);
                    footPedalInfo.functionAtREW = FootPedalSetting.ToHandsFreeFunctionID(retValue);
                }
                {
                    Func<byte> func = () => { return (byte)dvrSettingsForGet.get_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_TOP); };
                    byte retValue = Device.CatchAudioSdkReturnCode(func);
                    footPedalInfo.functionAtTOP = FootPedalSetting.ToHandsFreeFunctionID(retValue);
                }
                {
                    // The destination is read from ioaDvr rather than from the settings object.
                    Func<byte> func = () => { return (byte)this.ioaDvr.Destination; };
                    byte retValue = Device.CatchAudioSdkReturnCode(func);
                    footPedalInfo.DeviceDestination = FootPedalSetting.ToFootPedalModeDestination(retValue);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logMethod, ex);
                return ResultCode.DEVICE_CONTROL;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Order: check the argument, create dvrSettingsForSet if needed, write the items, then
        /// either stop (UpdateOption.Items) or commit. With Items, nothing is committed and the
        /// result of the writes is not reported.
        /// </summary>
        public ResultCode SetFootPedalSetting(FootPedalSetting footPedalInfo, UpdateOption option)
        {
            MethodBase logMethod = MethodBase.GetCurrentMethod();
            if (footPedalInfo == null)
            {
                Logger.LogError(logMethod, "footPedalInfo == null");
                return ResultCode.INVALID_ARGUMENT;
            }
            if (this.dvrSettingsForSet == null)
            {
                // Created once and kept in the field, so later setters and imports reuse the same
                // settings object.
                this.dvrSettingsForSet = Device.GetIOADvrSettings(this.ioaDvr);
                if (this.dvrSettingsForSet == null)
                {
                    Logger.LogError(logMethod, "this.dvrSettingsForSet == null");
                    return ResultCode.DEVICE__0x0100_0014;
                }
            }

            // Called before the option check, so the values are staged on dvrSettingsForSet in
            // both cases.
            bool setData = this.SetFootPedalSettingData(this.dvrSettingsForSet, footPedalInfo);
            if (option == UpdateOption.Items)
            {
                return ResultCode.SUCCESS;
            }

            try
            {
                // The commit runs even when some writes failed, so the items that succeeded are
                // saved.
                this.UpdateDvrSettings();
            }
            catch (Exception ex)
            {
                Logger.LogError(logMethod, ex);
                // A commit failure is reported first, ahead of any item failure.
                return ResultCode.DIC_FILE_UPDATE;
            }

            if (!setData)
            {
                Logger.LogError(logMethod, "setData == false");
                // Reached only after a successful commit, to report that at least one item was not
                // written.
                return ResultCode.DEVICE_SETTING;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Same scheme as the function-button writer. Support is taken from GetFootPedalSetting,
        /// which reads dvrSettingsForGet, while writes go to settings. The operation type is
        /// written before the pedal functions because the allow list depends on whether that write
        /// succeeded. Returns true only when no item failed.
        /// </summary>
        private bool SetFootPedalSettingData(IOADvrSettings3 settings, FootPedalSetting footPedalInfo)
        {
            MethodBase logMethod = MethodBase.GetCurrentMethod();
            ResultCode rc;
            bool error = false;

            FootPedalSetting _footPedal;
            rc = this.GetFootPedalSetting(out _footPedal);
            if (rc != ResultCode.SUCCESS)
            {
                Logger.LogError(logMethod, "Error GetFootPedalSetting()=[{0}]", rc.ToString()); 
                return false; 
            }
            try
            {
                if ((_footPedal.footPedalModeSetting != FunctionID.UnSupport))
                {
                    settings.Advanced_HandsFree_FootPedalOperation = FootPedalSetting.ToOaFootPedalOperation(footPedalInfo.footPedalModeSetting);
                }
            }
            catch (Exception) {
                // This handler logs only a fixed message, so the exception details are not
                // recorded.
                Logger.LogError(logMethod, "setData == false");
                error = true; 
            }
            try
            {
                if ((_footPedal.footPedalModeLockSetting != LockSetting.UnSupport))
                {
                    settings.Advanced_HandsFree_Lock = (oaLock)footPedalInfo.footPedalModeLockSetting;
                }
            }
            catch 
            {
                Logger.LogError(logMethod, "setData == false");
                error = true; 
            }
            try
            {
                if ((_footPedal.microphoneMode != OnOffSetting.UnSupport))
                {
                    // Every requested value other than On, including UnSupport, writes false.
                    settings.Advanced_HandsFree_EnableAutoMicMode = (footPedalInfo.microphoneMode == OnOffSetting.On ? true : false);
                }
            }
            catch { Logger.LogError(logMethod, "setData == false"); error = true; }
            bool udpateFootswitchButton = false;
            try
            {
                // Unlike the other items, the support test for the operation type reads it from
                // the settings object being written, not from _footPedal.
                if (Device.CatchAudioSdkReturnCode(() => { return (byte)settings.Advanced_HandsFree_OperationType; }) != (byte)FootSwitchOperationType.UnSupport)
                {
                    //Set the operation type first
                    settings.Advanced_HandsFree_OperationType = (oaHandsFreeOperation)footPedalInfo.operationType;
                    // Set only after the write succeeds; if the write throws, the flag stays false
                    // and the shorter allow list is used.
                    udpateFootswitchButton = true;
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }


            FunctionID[] enableFunctionIDListForFootPedal = null;
            // For example, when the operation type was written, eleven pedal functions are
            // allowed; otherwise seven are.
            this.GetEnableFunctionIDListForFootPedal(out enableFunctionIDListForFootPedal, udpateFootswitchButton);
            try
            {
                // A position the device reports as UnSupport is skipped silently. A supported
                // position with a disallowed function sets the flag and leaves the device value
                // unchanged.
                if ((_footPedal.functionAtFF != FunctionID.UnSupport))
                {
                    if (!this.IsFunctionForList(footPedalInfo.functionAtFF, enableFunctionIDListForFootPedal))
                    {
                        // Items not allowed to Set are specified.
                        error = true;
                    }
                    else
                    {
                        settings.set_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_FF, FootPedalSetting.ToOaHandsFreeFunctionID(footPedalInfo.functionAtFF));
                    }
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }
            try
            {
                // Same rule for the listen position.
                if ((_footPedal.functionAtListen != FunctionID.UnSupport))
                {
                    if (!this.IsFunctionForList(footPedalInfo.functionAtListen, enableFunctionIDListForFootPedal))
                    {
                        // Items not allowed to Set are specified.
                        error = true;
                    }
                    else
                    {
                        settings.set_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_LISTEN, FootPedalSetting.ToOaHandsFreeFunctionID(footPedalInfo.functionAtListen));
                    }
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }
            try
            {
                // Same rule for the rewind position.
                if ((_footPedal.functionAtREW != FunctionID.UnSupport))
                {
                    if (!this.IsFunctionForList(footPedalInfo.functionAtREW, enableFunctionIDListForFootPedal))
                    {
                        // Items not allowed to Set are specified.
                        error = true;
                    }
                    else
                    {
                        settings.set_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_REW, FootPedalSetting.ToOaHandsFreeFunctionID(footPedalInfo.functionAtREW));
                    }
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }
            try
            {
                // Same rule for the top position.
                if ((_footPedal.functionAtTOP != FunctionID.UnSupport))
                {
                    if (!this.IsFunctionForList(footPedalInfo.functionAtTOP, enableFunctionIDListForFootPedal))
                    {
                        // Items not allowed to Set are specified.
                        error = true;
                    }
                    else
                    {
                        settings.set_Advanced_HandsFree_Function(oaButtonID.OA_BUTTONID_FS_TOP, FootPedalSetting.ToOaHandsFreeFunctionID(footPedalInfo.functionAtTOP));
                    }
                }
            }
            catch (Exception ex) { Logger.LogError(logMethod, ex); error = true; }

            // One rejected or failed item makes the whole call report failure, although the other
            // items stay written on settings.
            if (error)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Seven base foot-switch functions are always allowed. When the flag is true, insert,
        /// index, priority and EOF/BOF are added, for eleven in all.
        /// </summary>
        private void GetEnableFunctionIDListForFootPedal(out FunctionID[] functionIDList, bool isDS7000Series)
        {
            List<FunctionID> list = new List<FunctionID>();

            list.Add(FunctionID.FootSWRevButton);
            list.Add(FunctionID.FootSWPlayButton);
            list.Add(FunctionID.FootSWFfButton);
            list.Add(FunctionID.FootSWRecButton);
            list.Add(FunctionID.FootSWStopButton);
            list.Add(FunctionID.FootSWNewButton);
            list.Add(FunctionID.FootSWButtonDisable);

            if (isDS7000Series)
            {
                list.Add(FunctionID.FootSWInsertButton);
                list.Add(FunctionID.FootSWIndexButton);
                list.Add(FunctionID.FootSWPriorityButton);
                list.Add(FunctionID.FootSWEofBofButton);
            }

            functionIDList = list.ToArray();
        }
        #endregion Footpedal
        #region EnableSetting
        /// <summary>
        /// Maps a raw device byte to EnableSetting. Any value other than the two known oaEnable
        /// values becomes UnSupport rather than throwing.
        /// </summary>
        internal static EnableSetting ToEnableSetting(byte value)
        {
            switch (value)
            {
                case (byte)oaEnable.OA_ENABLE_DISABLE:
                    return EnableSetting.Disable;
                case (byte)oaEnable.OA_ENABLE_ENABLE:
                    return EnableSetting.Enable;
                default:
                    return EnableSetting.UnSupport;
            }
        }

        /// <summary>
        /// Reverse direction for writing a bool. UnSupport or any other value throws, so callers
        /// must filter unsupported items before calling it.
        /// </summary>
        internal static bool ToBoolean(EnableSetting value)
        {
            switch (value)
            {
                case EnableSetting.Enable:
                    return true;
                case EnableSetting.Disable:
                    return false;
                default:
                    throw new Exception(string.Format("Invalid value=[{0}]", value.ToString()));
            }
        }
        #endregion EnableSetting
        #region Export/Import
        /// <summary>
        /// Exports from dvrSettingsForSet, so pending, uncommitted writes are part of the output.
        /// Unlike ImportSet, it does not create the settings object and returns DEVICE_CONTROL when
        /// it is missing.
        /// </summary>
        public ResultCode ExportSet(string exportFileName)
        {
            MethodBase logMethod = MethodBase.GetCurrentMethod();
            if (this.dvrSettingsForSet == null)
            {
                Logger.LogError(logMethod, "this.dvrSettings == null");
                return ResultCode.DEVICE_CONTROL;
            }
            try
            {
                this.dvrSettingsForSet.Export(exportFileName);
                return ResultCode.SUCCESS;
            }
            catch (COMException ex)
            {
                Logger.LogError(logMethod, ex);
                return AudioDevice.ToResultCode(ex);
            }
            catch (Exception ex)
            {
                Logger.LogError(logMethod, ex);
                return ResultCode.DEVICE_CONTROL;
            }
        }

        /// <summary>
        /// Exports from dvrSettingsForGet, the object the getters read. Errors are mapped the same
        /// way as in ExportSet.
        /// </summary>
        public ResultCode Export(string exportFileName)
        {
            MethodBase logMethod = MethodBase.GetCurrentMethod();
            if (this.dvrSettingsForGet == null)
            {
                Logger.LogError(logMethod, "this.dvrSettings == null");
                return ResultCode.DEVICE_CONTROL;
            }
            try
            {
                this.dvrSettingsForGet.Export(exportFileName);
                return ResultCode.SUCCESS;
            }
            catch (COMException ex)
            {
                Logger.LogError(logMethod, ex);
                return AudioDevice.ToResultCode(ex);
            }
            catch (Exception ex)
            {
                Logger.LogError(logMethod, ex);
                return ResultCode.DEVICE_CONTROL;
            }
        }

        /// <summary>
        /// Imports into dvrSettingsForSet, creating it if needed the same way the setters do. No
        /// commit is made here.
        /// </summary>
        public ResultCode ImportSet(string importFileName)
        {
            MethodBase logMethod = MethodBase.GetCurrentMethod();
            if (this.dvrSettingsForSet == null)
            {
                this.dvrSettingsForSet = Device.GetIOADvrSettings(this.ioaDvr);
                if (this.dvrSettingsForSet == null)
                {
                    Logger.LogError(logMethod, "this.dvrSettingsForSet == null");
                    return ResultCode.DEVICE__0x0100_0014;
                }
            }
            try
            {
                this.dvrSettingsForSet.Import(importFileName);
                return ResultCode.SUCCESS;
            }
            catch (COMException ex)
            {
                Logger.LogError(logMethod, ex);
                return AudioDevice.ToResultCode(ex);
            }
            catch (Exception ex)
            {
                Logger.LogError(logMethod, ex);
                return ResultCode.DEVICE_CONTROL;
            }
        }

        /// <summary>
        /// Imports into dvrSettingsForGet, so later getters see the imported values;
        /// UpdateDvrSettings is not called here.
        /// </summary>
        public ResultCode Import(string importFileName)
        {
            MethodBase logMethod = MethodBase.GetCurrentMethod();
            if (this.dvrSettingsForGet == null)
            {
                Logger.LogError(logMethod, "this.dvrSettings == null");
                return ResultCode.DEVICE_CONTROL;
            }
            try
            {
                this.dvrSettingsForGet.Import(importFileName);
                return ResultCode.SUCCESS;
            }
            catch (COMException ex)
            {
                Logger.LogError(logMethod, ex);
                return AudioDevice.ToResultCode(ex);
            }
            catch (Exception ex)
            {
                Logger.LogError(logMethod, ex);
                return ResultCode.DEVICE_CONTROL;
            }
        }
        #endregion Export/Import

        #region Reset

        /// <summary>
        /// Resets dvrSettingsForGet and does not commit. Every exception, a COMException included,
        /// becomes DEVICE_CONTROL.
        /// </summary>
        public ResultCode Reset()
        {
            MethodBase logMethod = MethodBase.GetCurrentMethod();
            if (this.dvrSettingsForGet == null)
            {
                Logger.LogError(logMethod, "this.dvrSettings == null");
                return ResultCode.DEVICE_CONTROL;
            }
            try
            {
                this.dvrSettingsForGet.Reset();
                return ResultCode.SUCCESS;
            }
            catch (Exception ex)
            {
                Logger.LogError(logMethod, ex);
                return ResultCode.DEVICE_CONTROL;
            }
        }
        #endregion Reset
        #region Email
        #region BasicEmail
        /// <summary>
        /// Reads the mail lock, then the mail profile and address list for the detail slot keyed by
        /// ListOperationDetail, then one list for each author entry from 0 to CurrentEntryCount
        /// minus 1. For example, with two author entries, authorMailList ends up with three keys:
        /// the detail slot, 0 and 1.
        /// </summary>
        public ResultCode GetBasicEmailSetting(out BasicEmail basicEmail)
        {
            basicEmail = null;
            MethodBase logMethod = MethodBase.GetCurrentMethod();
            if (this.dvrSettingsForGet == null)
            {
                Logger.LogError(logMethod, "dvrSettingsForGet == null");
                return ResultCode.DEVICE__0x0100_0014;
            }

            try
            {
                basicEmail = new BasicEmail();
                {
                    Func<byte> func = () => { return (byte)this.dvrSettingsForGet.Menu_Mail_Lock; };
                    basicEmail.basicMailLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(func);
                }

                // default
                ushort currentEntryNo = dvrSettingsForGet.Advanced_AuthorList_ActiveEntryNo;
                AuthorMailList list = new AuthorMailList();

                // The detail slot is read first, through the same indexed getters as the author
                // entries, with ListOperationDetail cast to ushort as its index.
                list.activeMailProfileNo = dvrSettingsForGet.get_Menu_Mail_ActiveMailProfileNo((ushort)ListOperationForAuthor.ListOperationDetail);
                // The loop bound calls the device again on every pass rather than being read once.
                for (ushort index = 0; index < dvrSettingsForGet.get_Menu_Mail_AddressBookEntryCount((ushort)ListOperationForAuthor.ListOperationDetail); index++)
                {
                    list.MailAddress.Add(this.dvrSettingsForGet.get_Menu_Mail_MailAddress((ushort)ListOperationForAuthor.ListOperationDetail, index));
                }
                basicEmail.authorMailList.Add((ushort)ListOperationForAuthor.ListOperationDetail, list);

                // Author entries are keyed by their own index, so each author's addresses can be
                // found under its entry number.
                for (ushort currentEntryCount = 0; currentEntryCount < this.dvrSettingsForGet.Advanced_AuthorList_CurrentEntryCount; currentEntryCount++)
                {
                    AuthorMailList listNo = new AuthorMailList();

                    listNo.activeMailProfileNo = dvrSettingsForGet.get_Menu_Mail_ActiveMailProfileNo(currentEntryCount);
                    for (ushort index = 0; index < this.dvrSettingsForGet.get_Menu_Mail_AddressBookEntryCount(currentEntryCount); index++)
                    {
                        listNo.MailAddress.Add(this.dvrSettingsForGet.get_Menu_Mail_MailAddress(currentEntryCount, index));
                    }
                    basicEmail.authorMailList.Add(currentEntryCount, listNo);
                }
            }
            catch (Exception ex)
            {
                // Any failing read ends the method with DEVICE_CONTROL, and basicEmail is left
                // partly filled.
                Logger.LogError(logMethod, ex);
                return ResultCode.DEVICE_CONTROL;
            }
            return ResultCode.SUCCESS;
        }
        /// <summary>
        /// Same order as SetFootPedalSetting: check the argument, create dvrSettingsForSet if
        /// needed, stage the writes, then stop for UpdateOption.Items or commit and report.
        /// </summary>
        public ResultCode SetBasicEmailSetting(BasicEmail basicEmail, UpdateOption option)
        {
            MethodBase logMethod = MethodBase.GetCurrentMethod();
            if (basicEmail == null)
            {
                Logger.LogError(logMethod, "basicEmail == null");
                return ResultCode.INVALID_ARGUMENT;
            }
            if (this.dvrSettingsForSet == null)
            {
                this.dvrSettingsForSet = Device.GetIOADvrSettings(this.ioaDvr);
                if (this.dvrSettingsForSet == null)
                {
                    Logger.LogError(logMethod, "this.dvrSettingsForSet == null");
                    return ResultCode.DEVICE__0x0100_0014;
                }
            }

            // Staged before the option check, so the values reach dvrSettingsForSet whatever the
            // option.
            bool setBasicEmail = this.SetBasicEmailSettingData(this.dvrSettingsForSet, basicEmail);
            if (option == UpdateOption.Items)
            {
                return ResultCode.SUCCESS;
            }

            try
            {
                this.UpdateDvrSettings();
            }
            catch (Exception ex)
            {
                Logger.LogError(logMethod, ex);
                // A commit failure is reported ahead of a write failure.
                return ResultCode.DIC_FILE_UPDATE;
            }

            if (!setBasicEmail)
            {
                Logger.LogError(logMethod, "setData == false");
                // Reached only after a successful commit, to report that the e-mail writer
                // returned false.
                return ResultCode.DEVICE_SETTING;
            }

            return ResultCode.SUCCESS;
        }
        #endregion BasicEmail
        #endregion Email
    }
}
