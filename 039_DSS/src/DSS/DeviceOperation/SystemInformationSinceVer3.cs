/*
 * Reads and writes a recorder's general, playback and recording settings through two copies of the
 * settings interface. Reads come from dvrSettingsForGet; writes go into dvrSettingsForSet, which
 * the first Set call creates through Device.GetIOADvrSettings. UpdateDvrSettings then pushes the
 * write copy with Transfer and rebuilds the read copy so that later reads see the new values. Each
 * Set…Data helper first re-reads current values with the matching Get method and skips any field
 * whose current value reports unsupported. UpdateOption.NoUpdate lets a caller stage several Set
 * calls and push them at once with TransferAllPages. One handler each for active-media and
 * author-ID changes can be attached, and they are raised after a successful transfer.
 */
using System;
using System.Linq;
using System.Reflection;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    #region [Class SystemInformation]

    public partial class SystemInformationSinceVer3 : IDisposable
    {
        #region [private variables]
        // IDisposable
        private bool disposed = false;

        /// <summary>
        /// Device handle used to rebuild the read copy, to create the write copy and to read and
        /// write the author ID; Dispose does not release it.
        /// </summary>
        private IOADvrDevice ioaDvr = null;
        /// <summary>
        /// Held only so that Dispose can release it through Device.ReleaseIOADvrCapabilities2.
        /// </summary>
        private IOADvrCapabilities2 dvrCapabilities = null;
        //IOADvrSettings for GET Setting
        private IOADvrSettings3 dvrSettingsForGet = null;
        //IOADvrSettings for SET Setting
        private IOADvrSettings3 dvrSettingsForSet = null;
        /// <summary>
        /// Stored by the constructor.
        /// </summary>
        private RecorderInformation recorderInformationClass = null;

        // --- Keep EVENT Subscribed Delegate Functions for UNSUBSCRIBE ---
        private StorageDevice.DelegateChangeActiveMedia keepActiveMediaChangeNotify;
        /// <summary>
        /// Each keep field holds the single handler attached to its private event, so the same
        /// delegate can be removed later; non-null means a handler is already attached.
        /// </summary>
        private Device.DelegateAuthorIDChangeNotify keepAuthorIDChangeNotify;
        #endregion

        #region [public Const Value]
        // Const Value
        public const UInt16 WORKTYPE_LIST_OPTIONITEM_COUNT = 10;
        private const UInt16 WORKTYPE_NAME_MAX_LEN = 16;//+1
        private const UInt16 WORKTYPE_LIST_OPTIONITEM_DEFAULT_MAX_LEN = 20;
        /// <summary>
        /// SetBasicGeneralSettingData passes this to Device.CheckAuthorID as the length limit for
        /// the author ID.
        /// </summary>
        public const UInt16 AUTHORID_MAX_LEN = 16;//+1
        /// <summary>
        /// The 0..15 range is not checked in this class; SetBasicGeneralSettingData writes
        /// priorityLevel as given.
        /// </summary>
        public const UInt16 PRIORITY_LEVEL_MIN = 0;
        public const UInt16 PRIORITY_LEVEL_MAX = 15;
        public const UInt16 FOLDER_PROPERTY_ENCRYPTION_PASSWARD_MAX_LEN = 16;//+1
        #endregion

        #region [public variables]
        // --- MODEL ---
        internal String ModelName { private get; set; }
        #endregion

        #region [Class Variables]
        private AdvancedGeneralSetting keepAdvancedGeneral = new AdvancedGeneralSetting();
        #endregion

        #region [Construction & Destruction]
        // Construction
        internal SystemInformationSinceVer3(IOADvrDevice ioaDvr,
            IOADvrCapabilities2 dvrCapabilities,
            IOADvrSettings3 dvrSettings,
            RecorderInformation recorderInformation)
        {
            this.ioaDvr = ioaDvr;
            this.dvrCapabilities = dvrCapabilities;
            // The passed settings object becomes the read copy; dvrSettingsForSet stays null until
            // a Set method creates it lazily.
            this.dvrSettingsForGet = dvrSettings;
            this.recorderInformationClass = recorderInformation;
        }

        // Destruction
        ~SystemInformationSinceVer3()
        {
            // The finalizer passes false, so the COM settings objects and handlers are not touched
            // from the finalizer thread; only the disposed flag is set.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool isDisposing)
        {
            // The disposed flag makes a repeated Dispose call a no-op.
            if (!disposed)
            {
                if (isDisposing)
                {
                    //--release unmanaged assets resource--
                    Device.ReleaseIOADvrCapabilities2(ref dvrCapabilities);
                    // Both settings copies are released; dvrSettingsForSet is still null here if
                    // no Set method ever ran.
                    Device.ReleaseIOADvrSettings(ref dvrSettingsForGet);
                    Device.ReleaseIOADvrSettings(ref dvrSettingsForSet);

                    // --- Unsubscribe Events ---
                    UnsubscribeAuthorIDChangeNotify();
                    // Handlers are detached after the interfaces are released, so no event can
                    // fire against this instance after disposal through these methods.
                    UnsubscribeActiveMediaChangeNotify();
                }
                // The flag is set on both paths, including the finalizer path that released
                // nothing.
                disposed = true;
            }
        }
        #endregion

        #region [Event]
        /// <summary>
        /// Private event; handlers are added only through SubscribeActiveMediaChangeNotify, so at
        /// most one delegate is attached.
        /// </summary>
        private event StorageDevice.DelegateChangeActiveMedia ActiveMediaChangeNotify;

        internal void SubscribeActiveMediaChangeNotify(StorageDevice.DelegateChangeActiveMedia function)
        {
            // A second subscribe while a handler is kept is ignored. Unsubscribe is private and
            // only Dispose calls it, so the first handler stays for the instance's lifetime.
            if (keepActiveMediaChangeNotify == null)
            {
                keepActiveMediaChangeNotify = function;
                ActiveMediaChangeNotify += keepActiveMediaChangeNotify;
            }
        }

        private void UnsubscribeActiveMediaChangeNotify()
        {
            if (keepActiveMediaChangeNotify != null)
            {
                // The kept reference is needed to remove the same delegate instance; it is then
                // cleared so a later subscribe would be accepted.
                ActiveMediaChangeNotify -= keepActiveMediaChangeNotify;
                keepActiveMediaChangeNotify = null;
            }
        }

        /// <summary>
        /// Private event with the same single-handler rule, fed only by
        /// SubscribeAuthorIDChangeNotify.
        /// </summary>
        private event Device.DelegateAuthorIDChangeNotify AuthorIDChangeNotify;

        internal void SubscribeAuthorIDChangeNotify(Device.DelegateAuthorIDChangeNotify function)
        {
            // Ignores a second subscription for the same reason as the active-media subscription.
            if (keepAuthorIDChangeNotify == null)
            {
                keepAuthorIDChangeNotify = function;
                AuthorIDChangeNotify += keepAuthorIDChangeNotify;
            }
        }

        private void UnsubscribeAuthorIDChangeNotify()
        {
            if (keepAuthorIDChangeNotify != null)
            {
                // Removes the exact delegate that was added, then clears the slot.
                AuthorIDChangeNotify -= keepAuthorIDChangeNotify;
                keepAuthorIDChangeNotify = null;
            }
        }
        #endregion

        #region [public Methods]

        /// <summary>
        /// Get Active Media Setting
        /// </summary>
        /// <param name="activeMedia"></param>
        /// <returns></returns>
        public ResultCode GetActiveMedia(out MediaSetting activeMedia)
        {
            // An out parameter must be assigned on every path; this default is always overwritten.
            activeMedia = MediaSetting.UnSupport;

            // Reads the read copy, so after a Set call it reflects the value refreshed by
            // UpdateDvrSettings.
            MediaSetting value = GetActiveMediaSetting();
            activeMedia = value;

            // Always returns SUCCESS; an unsupported medium shows up only in the value, not in the
            // code.
            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// transfer settings set to REC
        /// </summary>
        private void UpdateDvrSettings()
        {
            try
            {
                // Transfer pushes the staged write copy to the recorder before the read copy is
                // rebuilt; rebuilding first would re-read the old values.
                dvrSettingsForSet.Transfer();
                // Refreshes the read copy so Get methods and the change events after a transfer
                // report the device's new state.
                Device.ResetIOADvrSettings(ioaDvr, ref dvrSettingsForGet);
            }
            catch
            {
                // Rethrows unchanged; each caller catches and maps the failure to
                // PROCAMERROR_SET_SETTINGS.
                throw;
            }
        }

        #endregion

        #region [internal Methods]
        /// <summary>
        /// get newest setting from REC
        /// </summary>
        /// <returns></returns>
        public ResultCode LoadDvrSettings()
        {
            // The current MethodBase is passed to Logger as the context for every message in this
            // method.
            var logger = MethodBase.GetCurrentMethod();
            //--- Check Parameter ---
            try
            {
                // Both handles are needed by Device.ResetIOADvrSettings; a missing one gives
                // ERROR_UNDEFINED without touching the read copy.
                if (ioaDvr == null)
                {
                    Logger.LogError(logger, "this.ioaDvr == null");
                    return ResultCode.ERROR_UNDEFINED;
                }
                if (dvrSettingsForGet == null)
                {
                    Logger.LogError(logger, "this.dvrSettingsForGet == null");
                    return ResultCode.ERROR_UNDEFINED;
                }

                // Rebuilds the read copy from the device; any exception is logged and mapped to
                // ERROR_UNDEFINED.
                Device.ResetIOADvrSettings(ioaDvr, ref dvrSettingsForGet);
            }
            catch (Exception e)
            {
                Logger.LogError(logger, e);
                return ResultCode.ERROR_UNDEFINED;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// reset get-settings from REC
        /// </summary>
        internal void ResetDvrSettingsForGet()
        {
            // Unlike LoadDvrSettings, this has no null checks or exception handling, so failures
            // reach the caller.
            Device.ResetIOADvrSettings(ioaDvr, ref dvrSettingsForGet);
        }

        /// <summary>
        /// transfer settings set to REC
        /// </summary>
        /// <returns></returns>
        public ResultCode TransferAllPages()
        {
            var logger = MethodBase.GetCurrentMethod();

            // The write copy exists only after some Set method has run, so TransferAllPages
            // without a prior Set…(…, NoUpdate) returns ERROR_UNDEFINED.
            if (dvrSettingsForSet == null)
            {
                Logger.LogError(logger, "this.dvrSettingsForSet == null");
                return ResultCode.ERROR_UNDEFINED;
            }

            try
            {
                // Pushes everything staged by earlier NoUpdate calls at once; unlike the Set
                // methods, no change events are raised here.
                UpdateDvrSettings();
            }
            catch (Exception e)
            {
                Logger.LogError(logger, e);
                return ResultCode.PROCAMERROR_SET_SETTINGS;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// set active media of global
        /// </summary>
        /// <param name="activeMedia"></param>
        /// <returns></returns>
        internal ResultCode SetActiveMedia(MediaSetting activeMedia)
        {
            // Logging context for this method's error messages.
            var logger = MethodBase.GetCurrentMethod();

            if (dvrSettingsForSet == null)
            {
                // Lazily creates the write copy; the same pattern appears in every Set method, and
                // whichever runs first creates it.
                dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                if (dvrSettingsForSet == null)
                {
                    Logger.LogError(logger, "this.dvrSettingsForSet == null");
                    return ResultCode.ERROR_UNDEFINED;
                }
            }

            // The lock is read from the read copy, not from the staged write copy, so a lock that
            // is staged but not yet transferred does not block this call.
            var lockSetting = Device.CatchAudioSdkReturnCode(() => (byte)dvrSettingsForGet.Menu_General_MediaType_Lock);
            // A locked media type returns ERROR_FAIL before anything is written or transferred.
            if (lockSetting == (UInt32)LockSetting.Lock)
            {
                Logger.LogError(logger, "lockSetting == LockSetting.Lock");
                return ResultCode.ERROR_FAIL;
            }

            // The current medium acts as a capability probe: UnSupport on the device means the
            // requested medium is never written.
            MediaSetting activeMediaSetting = GetActiveMediaSetting();

            try
            {
                if (activeMediaSetting != MediaSetting.UnSupport)
                {
                    // SetActiveMediaSetting also ignores a requested UnSupport, so in that case
                    // nothing is staged here either.
                    SetActiveMediaSetting(dvrSettingsForSet, activeMedia);
                }
            }
            catch (Exception e)
            {
                Logger.LogError(logger, e);
                return ResultCode.ERROR_FAIL;
            }
            
            try
            {
                // Transfer runs even when nothing was staged, and it also pushes any fields left
                // pending by earlier NoUpdate calls.
                UpdateDvrSettings();
            }
            catch (Exception e)
            {
                Logger.LogError(logger, e);
                return ResultCode.PROCAMERROR_SET_SETTINGS;
            }

            if (ActiveMediaChangeNotify != null)
            {
                // The event carries the medium re-read from the refreshed read copy, not the
                // requested value, so it reports what the device accepted.
                var arg = new ActiveMediaChangeEventArgs(GetActiveMediaSetting());
                ActiveMediaChangeNotify(this, arg);
            }

            return ResultCode.SUCCESS;
        }
        #endregion

        #region [private Methods]

        private MediaSetting GetActiveMediaSetting()
        {
            // Reads the raw media byte from the read copy; BasicGeneralSetting.ToMediaSetting maps
            // it to the public enum.
            byte value = Device.CatchAudioSdkReturnCode(() => (byte)dvrSettingsForGet.Menu_General_MediaType);
            return BasicGeneralSetting.ToMediaSetting(value);
        }

        private void SetActiveMediaSetting(
            IOADvrSettings3 settings, MediaSetting setValue)
        {
            // A requested UnSupport leaves the property untouched instead of writing an unmapped
            // value.
            if (setValue != MediaSetting.UnSupport)
            {
                settings.Menu_General_MediaType = BasicGeneralSetting.ToOaMediaType(setValue);
            }
        }

        #endregion

        #region [Method]

        /// <summary>
        /// general basic
        /// </summary>
        /// <param name="basicGeneral">return value</param>
        /// <returns></returns>
        public ResultCode GetBasicGeneralSetting(out BasicGeneralSetting basicGeneral)
        {
            // Stays null when the read copy is missing and the method returns early.
            basicGeneral = null;
            var logger = MethodBase.GetCurrentMethod();

            //--- Check Parameter ---
            if (dvrSettingsForGet == null)
            {
                Logger.LogError(logger, "dvrSettingsForGet == null");
                return ResultCode.ERROR_UNDEFINED;
            }

            try
            {
                // The object is assigned to the out parameter before the reads, so if a read
                // throws, the caller gets a partly filled object together with
                // FUNCCTRL_UNEXPECTED_EXEPTION.
                basicGeneral = new BasicGeneralSetting();

                //200 priority level
                Func<Byte> f1 = () => dvrSettingsForGet.Advanced_General_PriorityLevel;
                // Each SDK property is read through a lambda so that
                // Device.CatchAudioSdkReturnCode wraps the call.
                basicGeneral.priorityLevel = Device.CatchAudioSdkReturnCode(f1);
                //201 author id
                basicGeneral.authorID = StorageDevice.GetAuthorID((IOADevice)ioaDvr);

                //202 usb mode
                Func<UInt32> f2 = () => (UInt32)dvrSettingsForGet.Menu_General_USBMode;
                // This is the only read here that passes an explicit second argument, 0u, to
                // CatchAudioSdkReturnCode.
                UInt32 temp = Device.CatchAudioSdkReturnCode(f2, 0u);
                // The raw USB mode number goes through Device.ToSetModeKind instead of a direct
                // enum cast.
                basicGeneral.usbModeSetting = Device.ToSetModeKind(temp);
                f1 = () => (Byte)dvrSettingsForGet.Menu_General_USBMode_Lock;
                // Lock values are converted by plain numeric cast, so LockSetting must share its
                // numbers with the SDK's lock values.
                basicGeneral.usbModeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(f1);

                //203 recordingMedia
                basicGeneral.activeMediaSetting = GetActiveMediaSetting();

                f1 = () => (Byte)dvrSettingsForGet.Menu_General_MediaType_Lock;
                //Media Type lock value
                basicGeneral.activeMediaLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(f1);

                //204 mute mode
                f2 = () => (UInt32)dvrSettingsForGet.Menu_General_BeepSound;
                //buzzer value
                UInt32 buzz = Device.CatchAudioSdkReturnCode(f2);
                // The raw beep value is cast straight to BeepSoundSetting;
                // SetBasicGeneralSettingData casts it back to oaBeepSounds the same way.
                basicGeneral.beepSoundSetting = (BeepSoundSetting)buzz;

                f1 = () => (Byte)dvrSettingsForGet.Menu_General_EnableBeep_Lock;
                //buzzer value lock value
                basicGeneral.beepLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(f1);

                //205 power save (auto power off)
                f1 = () => (Byte)dvrSettingsForGet.Menu_General_PowerSaveMode;
                //get auto power off value
                Byte po = Device.CatchAudioSdkReturnCode(f1);
                // The power-save byte is mapped through ToSleepMode; writing uses the inverse,
                // ToOaPowerSaveModes.
                basicGeneral.sleepModeSetting = BasicGeneralSetting.ToSleepMode(po);

                f1 = () => (Byte)dvrSettingsForGet.Menu_General_PowerSaveMode_Lock;
                //auto power off lock value
                basicGeneral.sleepModeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(f1);

                //206 review skip
                f1 = () => (Byte)dvrSettingsForGet.Menu_General_ReviewSkip;
                //get skip time value
                basicGeneral.reviewSkipSetting = (ReviewSkipSetting)Device.CatchAudioSdkReturnCode(f1);
                // The review skip is cast directly both ways, like the beep setting.
                f1 = () => (Byte)dvrSettingsForGet.Menu_General_ReviewSkip_Lock;
                //skip time lock value
                basicGeneral.ReviewSkipLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(f1);
            }
            catch (Exception e)
            {
                Logger.LogError(logger, e);
                return ResultCode.FUNCCTRL_UNEXPECTED_EXEPTION;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// set general basic
        /// </summary>
        /// <param name="basicGeneral"></param>
        /// <param name="option">if use TransferAllPages, it is NoUpdate</param>
        /// <returns></returns>
        public ResultCode SetBasicGeneralSetting(BasicGeneralSetting basicGeneral, UpdateOption option)
        {
            var logger = MethodBase.GetCurrentMethod();

            //--- Check Parameter ---
            if (basicGeneral == null)
            {
                Logger.LogError(logger, "basicGeneral == null");
                // A null input is rejected before the write copy is created.
                return ResultCode.ERROR_BADARG;
            }
            if (dvrSettingsForSet == null)
            {
                // Lazily creates the write copy, as in SetActiveMedia.
                dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                if (dvrSettingsForSet == null)
                {
                    Logger.LogError(logger, "this.dvrSettingsForSet == null");
                    return ResultCode.ERROR_UNDEFINED;
                }
            }
            //-----------------------


            bool setData = SetBasicGeneralSettingData(dvrSettingsForSet, basicGeneral);

            // With NoUpdate, SUCCESS is returned even when setData is false, so per-field failures
            // then show only in the log; the values stay staged for TransferAllPages.
            if (option == UpdateOption.NoUpdate)
            {
                return ResultCode.SUCCESS;
            }

            try
            {
                // A transfer failure returns before any event is raised.
                UpdateDvrSettings();
            }
            catch (Exception e)
            {
                Logger.LogError(logger, e);
                return ResultCode.PROCAMERROR_SET_SETTINGS;
            }

            if (AuthorIDChangeNotify != null)
            {
                // Raised after every successful transfer, whether or not the author ID changed,
                // and always with an empty string instead of the new ID.
                var arg = new AuthorIDChangeEventArgs("");
                AuthorIDChangeNotify(this, arg);
            }

            if (ActiveMediaChangeNotify != null)
            {
                // Carries the medium re-read after the refresh, as in SetActiveMedia.
                var arg = new ActiveMediaChangeEventArgs(GetActiveMediaSetting());
                ActiveMediaChangeNotify(this, arg);
            }

            //setData == false
            if (setData == false)
            {
                // Field failures are reported only after the transfer and the events, so the
                // fields that were staged successfully still reach the device.
                Logger.LogError(logger, "setData == false");
                return ResultCode.ERROR_SETSETTINGS;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Returns false if any field failed. Each field sits in its own try block, so one failing
        /// property does not stop the others; isCatchError collects all of them.
        /// </summary>
        private bool SetBasicGeneralSettingData(IOADvrSettings3 settings, BasicGeneralSetting basicGeneral)
        {
            MethodBase logger = MethodBase.GetCurrentMethod();

            BasicGeneralSetting oldBasicGeneral;
            // Reads current values only to learn which fields the device supports; a failed read
            // stops the method before anything is staged.
            ResultCode result = GetBasicGeneralSetting(out oldBasicGeneral);
            if (result != ResultCode.SUCCESS)
            {
                Logger.LogError(logger, "Error GetBasicGeneralSetting()=[{0}]", result.ToString());
                return false;
            }

            bool isCatchError = false;

            //200 priority level
            try
            {
                // The priority level is a plain byte, so it is compared with NOT_SUPPORTED cast to
                // byte instead of an UnSupport enum value.
                if (oldBasicGeneral.priorityLevel != (byte)SettingCapabilities.NOT_SUPPORTED)
                {
                    settings.Advanced_General_PriorityLevel = basicGeneral.priorityLevel;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }

            //201 author id
            if (Device.CheckAuthorID(basicGeneral.authorID, AUTHORID_MAX_LEN) == false)
            {
                isCatchError = true;
            }
            else
            {
                try
                {
                    // The author ID is assigned on the device object rather than on the staged
                    // write copy.
                    ioaDvr.UserID = basicGeneral.authorID;
                }
                catch (Exception ex)
                {
                    Logger.LogError(logger, ex);
                    isCatchError = true;
                }
            }

            //202 usb mode
            try
            {
                // Unlike the other fields, the USB mode is written without checking the old value
                // for an unsupported state.
                settings.Menu_General_USBMode =
                    Device.ToOaUSBModes(basicGeneral.usbModeSetting);
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }
            try
            {
                // Each lock is written only if the device reported a value for it, and the cast
                // relies on LockSetting matching oaLock numerically.
                if (oldBasicGeneral.usbModeLockSetting != LockSetting.UnSupport)
                {
                    settings.Menu_General_USBMode_Lock =
                        (oaLock)basicGeneral.usbModeLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }

            //203 recordingMedia
            try
            {
                // The check on the old value and the UnSupport check inside SetActiveMediaSetting
                // both have to pass before the media type is written.
                if (oldBasicGeneral.activeMediaSetting != MediaSetting.UnSupport)
                {
                    SetActiveMediaSetting(settings, basicGeneral.activeMediaSetting);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }
            try
            {
                if (oldBasicGeneral.activeMediaLockSetting != LockSetting.UnSupport)
                {
                    // The media-type lock written here is the one SetActiveMedia reads from the
                    // read copy after the next refresh.
                    settings.Menu_General_MediaType_Lock = (oaLock)basicGeneral.activeMediaLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }

            //204 mute mode
            try
            {
                if (oldBasicGeneral.beepSoundSetting != BeepSoundSetting.UnSupport)
                {
                    // Cast back to the SDK enum by number, mirroring the direct cast in
                    // GetBasicGeneralSetting.
                    settings.Menu_General_BeepSound = (oaBeepSounds)basicGeneral.beepSoundSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }
            try
            {
                if (oldBasicGeneral.beepLockSetting != LockSetting.UnSupport)
                {
                    settings.Menu_General_EnableBeep_Lock = (oaLock)basicGeneral.beepLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }
            //205 power save (auto power off)
            try
            {
                if (oldBasicGeneral.sleepModeSetting != SleepMode.UnSupport)
                {
                    // ToOaPowerSaveModes maps the public sleep mode back to the SDK's power-save
                    // value.
                    oaPowerSaveModes value = BasicGeneralSetting.ToOaPowerSaveModes(basicGeneral.sleepModeSetting);
                    settings.Menu_General_PowerSaveMode = value;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }
            try
            {
                if (oldBasicGeneral.sleepModeLockSetting != LockSetting.UnSupport)
                {
                    settings.Menu_General_PowerSaveMode_Lock = (oaLock)basicGeneral.sleepModeLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }
            //206 review skip
            try
            {
                if (oldBasicGeneral.reviewSkipSetting != ReviewSkipSetting.UnSupport)
                {
                    // Cast back to the SDK enum by number, mirroring the read.
                    settings.Menu_General_ReviewSkip = (oaReviewSkip)basicGeneral.reviewSkipSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }
            try
            {
                if (oldBasicGeneral.ReviewSkipLockSetting != LockSetting.UnSupport)
                {
                    settings.Menu_General_ReviewSkip_Lock = (oaLock)basicGeneral.ReviewSkipLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }

            // A single false stands for all failed fields; which ones failed is only in the log.
            if (isCatchError)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// playback basic
        /// </summary>
        /// <param name="basicPlayback">return value</param>
        /// <returns></returns>
        public ResultCode GetBasicPlaybackSetting(out BasicPlaybackSetting basicPlayback)
        {
            // Stays null when the read copy is missing.
            basicPlayback = null;
            MethodBase logger = MethodBase.GetCurrentMethod();

            //--- Check Parameter ---
            if (dvrSettingsForGet == null)
            {
                Logger.LogError(logger, "dvrSettingsForGet == null");
                return ResultCode.ERROR_UNDEFINED;
            }

            try
            {
                // As with the general settings, a read that throws leaves this partly filled while
                // the method returns FUNCCTRL_UNEXPECTED_EXEPTION.
                basicPlayback = new BasicPlaybackSetting();

                //300 volume
                Func<Byte> f1 = () => dvrSettingsForGet.Menu_General_Volume;
                // The volume is kept as a raw byte with no conversion.
                basicPlayback.volume = Device.CatchAudioSdkReturnCode(f1);

                //301 cue & review sound
                Func<bool> f2 = () => dvrSettingsForGet.Menu_General_CueReview_Sound;
                // The SDK exposes the cue/review sound as a bool, which is converted to
                // OnOffSetting here; the write maps it back by comparing with On.
                basicPlayback.cueReviewSoundSetting = (OnOffSetting)Device.CatchAudioSdkReturnCode(f2);
                f1 = () => (Byte)dvrSettingsForGet.Menu_General_CueReview_Lock;
                basicPlayback.cueReviewSoundLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(f1);

                //302 cue & review speed
                f1 = () => (Byte)dvrSettingsForGet.Menu_General_CueReview_Speed;
                // The speed is kept as a raw byte; the write casts it back to oaCueReviewSpeed.
                basicPlayback.cueReviewSpeedSetting = Device.CatchAudioSdkReturnCode(f1);
            }
            catch (Exception e)
            {
                Logger.LogError(logger, e);
                return ResultCode.FUNCCTRL_UNEXPECTED_EXEPTION;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// set playback basic
        /// </summary>
        /// <param name="basicPlayback"></param>
        /// <param name="option">if use TransferAllPages, it is NoUpdate</param>
        /// <returns></returns>
        public ResultCode SetBasicPlaybackSetting(BasicPlaybackSetting basicPlayback, UpdateOption option)
        {
            MethodBase logger = MethodBase.GetCurrentMethod();

            //--- Check Parameter ---
            if (basicPlayback == null)
            {
                Logger.LogError(logger, "basicPlayback == null");
                // A null input is rejected before any SDK call.
                return ResultCode.ERROR_BADARG;
            }
            if (dvrSettingsForSet == null)
            {
                // Lazily creates the write copy shared with the other Set methods.
                dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                if (dvrSettingsForSet == null)
                {
                    Logger.LogError(logger, "this.dvrSettingsForSet == null");
                    return ResultCode.ERROR_UNDEFINED;
                }
            }
            //-----------------------

            bool setData = SetBasicPlaybackSettingData(dvrSettingsForSet, basicPlayback);

            // As in SetBasicGeneralSetting, NoUpdate returns SUCCESS regardless of setData.
            if (option == UpdateOption.NoUpdate)
            {
                return ResultCode.SUCCESS;
            }

            try
            {
                // No change events follow this transfer; only the general and active-media setters
                // raise them.
                UpdateDvrSettings();
            }
            catch (Exception e)
            {
                Logger.LogError(logger, e);
                return ResultCode.PROCAMERROR_SET_SETTINGS;
            }

            //setData == false
            if (setData == false)
            {
                // Reported after the transfer, so the fields that were staged still reach the
                // device.
                Logger.LogError(logger, "setData == false");
                return ResultCode.ERROR_SETSETTINGS;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Returns false if any field failed; as in the general helper, each field is isolated in
        /// its own try block.
        /// </summary>
        private bool SetBasicPlaybackSettingData(IOADvrSettings3 settings, BasicPlaybackSetting basicPlayback)
        {
            MethodBase logger = MethodBase.GetCurrentMethod();

            BasicPlaybackSetting oldBasicPlayback;
            // Current values decide which fields are supported; a failed read returns false before
            // anything is staged.
            ResultCode result = GetBasicPlaybackSetting(out oldBasicPlayback);
            if (result != ResultCode.SUCCESS)
            {
                Logger.LogError(logger, "Error GetBasicPlaybackSetting()=[{0}]", result.ToString());
                return false;
            }

            bool isCatchError = false;

            //300 volume
            try
            {
                // Byte fields use NOT_SUPPORTED cast to byte as the unsupported marker.
                if (oldBasicPlayback.volume != (byte)SettingCapabilities.NOT_SUPPORTED)
                {
                    settings.Menu_General_Volume = basicPlayback.volume;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }

            //301 cue & review sound
            try
            {
                if (oldBasicPlayback.cueReviewSoundSetting != OnOffSetting.UnSupport)
                {
                    // Only On writes true; any other requested value, UnSupport included, writes
                    // false.
                    settings.Menu_General_CueReview_Sound = (basicPlayback.cueReviewSoundSetting == OnOffSetting.On);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }
            try
            {
                if (oldBasicPlayback.cueReviewSoundLockSetting != LockSetting.UnSupport)
                {
                    settings.Menu_General_CueReview_Lock =
                        (oaLock)basicPlayback.cueReviewSoundLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }

            //302 cue & review speed
            try
            {
                // The speed also uses the byte form of NOT_SUPPORTED.
                if (oldBasicPlayback.cueReviewSpeedSetting != (byte)SettingCapabilities.NOT_SUPPORTED)
                {
                    settings.Menu_General_CueReview_Speed =
                        (oaCueReviewSpeed)basicPlayback.cueReviewSpeedSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }

            if (isCatchError)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// recording basic
        /// </summary>
        /// <param name="basicRecording">return value</param>
        /// <returns></returns>
        public ResultCode GetBasicRecordingSetting(out BasicRecordingSetting basicRecording)
        {
            // Stays null when the read copy is missing.
            basicRecording = null;
            MethodBase logger = MethodBase.GetCurrentMethod();

            //--- Check Parameter ---
            if (dvrSettingsForGet == null)
            {
                Logger.LogError(logger, "dvrSettingsForGet == null");
                return ResultCode.ERROR_UNDEFINED;
            }

            try
            {
                basicRecording = new BasicRecordingSetting();

                //400 mic mode
                Func<Byte> f1 = () => (Byte)dvrSettingsForGet.Menu_Recording_MicrophoneMode;
                Byte value = Device.CatchAudioSdkReturnCode(f1);
                // The raw microphone mode byte is cast directly to MicrophoneMode, and the write
                // casts it back to oaMicrophoneMode.
                basicRecording.microphoneModeSetting = (MicrophoneMode)value;
                f1 = () => (Byte)dvrSettingsForGet.Menu_Recording_MicrophoneMode_Lock;
                basicRecording.microphoneModeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(f1);

                //403		recording format
                Func<bool> f2;
                
                // The lock reader is built here but invoked only after the format has been read
                // and converted.
                f1 = () => (Byte)dvrSettingsForGet.Menu_Recording_Format_Lock;
                ushort recordingFormat = Device.CatchAudioSdkReturnCode(() => (ushort)dvrSettingsForGet.Menu_Recording_Format);
                // ToRecMode maps the SDK format number to the public RecMode; the write uses
                // ToOaRecordingFormats.
                basicRecording.recordingFormatSetting = BasicRecordingSetting.ToRecMode(recordingFormat);
                basicRecording.recordingFormatLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(f1);

                // In Conference mode the sensitivity is read while the read copy is temporarily
                // switched to DICTATION1, then Conference is set back.
                if (basicRecording.microphoneModeSetting == MicrophoneMode.Conference)
                {
                    try
                    {
                        // This writes to the read copy, not the write copy, so nothing here is
                        // transferred to the recorder.
                        dvrSettingsForGet.Menu_Recording_MicrophoneMode = interop.SoltaRel
                            .oaMicrophoneMode.OA_MICROPHONEMODE_DICTATION1;

                        f1 = () => (Byte)dvrSettingsForGet.Menu_Recording_MicrophoneSensitivity;
                        value = Device.CatchAudioSdkReturnCode(f1);
                        basicRecording.microphoneSensitivitySetting = BasicRecordingSetting.ToRecSensitivity(value);
                        dvrSettingsForGet.Menu_Recording_MicrophoneMode = interop.SoltaRel
                            .oaMicrophoneMode.OA_MICROPHONEMODE_CONFERENCE;
                    }
                    catch (Exception ex)
                    {
                        // A failure here is only logged. The sensitivity then keeps the default
                        // from new BasicRecordingSetting, and if the failure came after the
                        // switch, the read copy can stay in DICTATION1 until it is next rebuilt.
                        Logger.LogError(logger, ex);
                    }
                }
                else
                {
                    // In other modes the sensitivity is read directly under the current mode.
                    f1 = () => (Byte)dvrSettingsForGet.Menu_Recording_MicrophoneSensitivity;
                    byte temp = Device.CatchAudioSdkReturnCode(f1);
                    basicRecording.microphoneSensitivitySetting = BasicRecordingSetting.ToRecSensitivity(temp);
                }
                f1 = () => (Byte)dvrSettingsForGet.Menu_Recording_MicrophoneSensitivity_Lock;
                // Lock and VCVA values are read the same way in every mode.
                basicRecording.microphoneSensitivityLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(f1);
                f2 = () => dvrSettingsForGet.Menu_Recording_VCVAMode;
                // VCVA is a bool in the SDK and becomes an OnOffSetting, as with the cue/review
                // sound.
                basicRecording.vcvaModeSetting = (OnOffSetting)Device.CatchAudioSdkReturnCode(f2);
                f1 = () => (Byte)dvrSettingsForGet.Menu_Recording_VCVAMode_Lock;
                basicRecording.vcvaModeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(f1);
            }
            catch (Exception e)
            {
                Logger.LogError(logger, e);
                return ResultCode.FUNCCTRL_UNEXPECTED_EXEPTION;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// set recording basic
        /// </summary>
        /// <param name="basicRecording"></param>
        /// <param name="option">if use TransferAllPages, it is NoUpdate</param>
        /// <returns></returns>
        public ResultCode SetBasicRecordingSetting(BasicRecordingSetting basicRecording,
									UpdateOption option)
        {
            MethodBase logger = MethodBase.GetCurrentMethod();

            //--- Check Parameter ---
            if (basicRecording == null)
            {
                // A null input is rejected before the write copy is created.
                Logger.LogError(logger, "basicGeneral == null");
                return ResultCode.ERROR_BADARG;
            }
            if (dvrSettingsForSet == null)
            {
                // Lazily creates the write copy shared with the other Set methods.
                dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                if (dvrSettingsForSet == null)
                {
                    Logger.LogError(logger, "this.dvrSettingsForSet == null");
                    return ResultCode.ERROR_UNDEFINED;
                }
            }
            //-----------------------

            bool setData = SetBasicRecordingSettingData(dvrSettingsForSet, basicRecording);

            // NoUpdate returns SUCCESS regardless of setData, leaving the values staged for
            // TransferAllPages.
            if (option == UpdateOption.NoUpdate)
            {
                return ResultCode.SUCCESS;
            }

            try
            {
                // A transfer failure is mapped to PROCAMERROR_SET_SETTINGS; no events follow.
                UpdateDvrSettings();
            }
            catch (Exception e)
            {
                Logger.LogError(logger, e);
                return ResultCode.PROCAMERROR_SET_SETTINGS;
            }
            //setData == false
            if (setData == false)
            {
                // Unlike the other setters, this path returns ERROR_SETSETTINGS without logging.
                return ResultCode.ERROR_SETSETTINGS;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// Returns false if any field failed. Fields are staged in a fixed order: format,
        /// sensitivity, VCVA, and the microphone mode last.
        /// </summary>
        private bool SetBasicRecordingSettingData(IOADvrSettings3 settings, BasicRecordingSetting basicRecording)
        {
            MethodBase logger = MethodBase.GetCurrentMethod();

            bool isCatchError = false;

            BasicRecordingSetting oldBasicRecording;
            // Calling GetBasicRecordingSetting can switch the read copy's microphone mode and back
            // when it reports Conference.
            ResultCode result = GetBasicRecordingSetting(out oldBasicRecording);
            if (result != ResultCode.SUCCESS)
            {
                Logger.LogError(logger, "Error GetBasicRecordingSetting()=[{0}]", result.ToString());
                return false;
            }

            //403 recording mode
            try
            {
                // The format is written only if the device reported a supported current format.
                if (oldBasicRecording.recordingFormatSetting != RecMode.UnSupport)
                {
                    settings.Menu_Recording_Format =
                        BasicRecordingSetting.ToOaRecordingFormats(basicRecording.recordingFormatSetting);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }
            try
            {
                if (oldBasicRecording.recordingFormatLockSetting != LockSetting.UnSupport)
                {
                    settings.Menu_Recording_Format_Lock = (oaLock)basicRecording.recordingFormatLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }

            //401 mic sensitivity
            try
            {
                // The sensitivity is skipped when the requested mode is Conference, and it is
                // staged before the new microphone mode, while the write copy still holds its
                // previous mode.
                if (oldBasicRecording.microphoneSensitivitySetting != RecSensitivity.UnSupport &&
                    basicRecording.microphoneModeSetting != MicrophoneMode.Conference)
                {
                    settings.Menu_Recording_MicrophoneSensitivity =
                        BasicRecordingSetting.ToOaMicrophoneSensitivity(basicRecording.microphoneSensitivitySetting);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }
            try
            {
                if (oldBasicRecording.microphoneSensitivityLockSetting != LockSetting.UnSupport)
                {
                    settings.Menu_Recording_MicrophoneSensitivity_Lock =
                        (oaLock)basicRecording.microphoneSensitivityLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }

            //VCVA mode
            try
            {
                if (oldBasicRecording.vcvaModeSetting != OnOffSetting.UnSupport)
                {
                    // Only On writes true; any other requested value writes false.
                    settings.Menu_Recording_VCVAMode = (basicRecording.vcvaModeSetting == OnOffSetting.On);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }
            try
            {
                if (oldBasicRecording.vcvaModeLockSetting != LockSetting.UnSupport)
                {
                    settings.Menu_Recording_VCVAMode_Lock =
                        (oaLock)basicRecording.vcvaModeLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }

            //402 mic mode
            try
            {
                if (oldBasicRecording.microphoneModeSetting != MicrophoneMode.UnSupport)
                {
                    // The microphone mode is cast by number, so MicrophoneMode must match
                    // oaMicrophoneMode's values.
                    settings.Menu_Recording_MicrophoneMode =
                        (oaMicrophoneMode)basicRecording.microphoneModeSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }
            try
            {
                if (oldBasicRecording.microphoneModeLockSetting != LockSetting.UnSupport)
                {
                    settings.Menu_Recording_MicrophoneMode_Lock =
                        (oaLock)basicRecording.microphoneModeLockSetting;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(logger, ex);
                isCatchError = true;
            }

            // A single false stands for all failed fields; the details are only in the log.
            if (isCatchError)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
    #endregion
}
