/*
 * Wraps one connected recorder or storage device behind methods that read and change its author
 * ID, volumes and drive paths, active media, folder names, date, job number and downloadable
 * dictation files. The constructor keeps the device's SDK interfaces and, for DVR devices only,
 * builds an ODIDevice. That device's author-ID and active-media notifications pass through
 * OnChangeAuthorID and OnChangeActiveMedia to at most one local subscriber each. Most methods
 * branch on ioaDevice.DeviceType, cast to the matching DVR, general or media interface, and log
 * failures as ResultCode values instead of throwing. Several DVR paths also need
 * odiDev.systemInfo.system3Info, and a hidden Control created on the constructing thread carries
 * cross-thread calls. The parent Device must be assigned before GetDeviceHandle or GetFolderName
 * run, and Dispose drops the subscriptions and the ODI device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DSS;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// Storage device class
    /// Correspond to General device, Removable media device or removable Flash media device
    /// Hold general DVR related functions
    /// </summary>
    public class StorageDevice : IDisposable
    {
        /// <summary>
        /// IOADevice instance
        /// </summary>
        private IOADevice ioaDevice;

        /// <summary>
        /// IOADvrCapabilities2 instance
        /// </summary>
        private IOADvrCapabilities2 dvrCapabilities;

        /// <summary>
        /// IOAManufacturerDvrDevice2 instance
        /// </summary>
        private IOAManufacturerDvrDevice2 manufacturerDvr;

        /// <summary>
        /// IOAFileControl instance
        /// </summary>
        private IOAFileControl ioaFileControl;

        /// <summary>
        /// ODIDevice instance
        /// </summary>
        private ODIDevice odiDevClass;

        /// <summary>
        /// Device instance
        /// </summary>
        private Device parentDeviceClass;

        /// <summary>
        /// Model name
        /// </summary>
        private string modelName;

        /// <summary>
        /// Model name setter
        /// </summary>
        internal string ModelName
        {
            private get
            {
                return modelName;
            }
            // Stores the name and, when an ODIDevice exists (DVR devices only), pushes the same
            // value to it; for other device types only the field changes.
            set
            {
                modelName = value;

                if (odiDevClass != null)
                {
                    odiDevClass.ModelName = modelName;
                }
            }
        }

        /// <summary>
        /// Get productID of DM10/20/30
        /// </summary>
        private const uint DM10_20_30ProductID = 0x0209;

        /// <summary>
        /// Get deviceHandle
        /// </summary>
        internal uint GetDeviceHandle()
        {
            // Delegates to the parent Device, so the parentDevice setter must have run first; with
            // no parent assigned this dereferences null.
            return this.parentDeviceClass.GetDeviceHandle();
        }

        /// <summary>
        /// Invoke control object
        /// </summary>
        private Control invokeControl;

        /// <summary>
        /// Dispose flag
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Object Exclusion
        /// </summary>
        private ObjectExclusion objectexclusion = new ObjectExclusion();

        /// <summary>
        /// Max Folder name size for ODI ver3 device
        /// </summary>
        internal const uint ODI_V3_FOLDER_NAME_LEN = 16;

        /// <summary>
        /// Max Folder name size for ODI device
        /// </summary>
        private const uint ODI_FOLDER_NAME_LEN = 12;

        /// <summary>
        /// Max Folder name size for DVR device
        /// </summary>
        private const uint DVR_FOLDER_NAME_LEN = 8;

        /// <summary>
        /// UNC path format of a drive on the remote client
        /// </summary>
        private const string UncPrefix = "\\\\{0}\\MinozaDevice_{1}$";

        /// <summary>
        /// Audio SDK error: invalid setting name
        /// </summary>
        private const int UWP_E_INVALID_SETTING_NAME = unchecked((int)0x80042702);

        /// <summary>
        /// Audio SDK error: not enumerated
        /// </summary>
        private const int UWP_E_NOT_ENUMERATED = unchecked((int)0x80042103);

        /// <summary>
        /// Native session query used by GetTerminalServerClientNameWTSAPI to read the remote
        /// desktop client's machine name, which is the server part of the UNC paths built in
        /// GetVolumeName.
        /// </summary>
        [DllImport("Wtsapi32.dll", EntryPoint = "WTSQuerySessionInformation")]
        private static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WtsInfoClass wtsInfoClass, out IntPtr sessionInfo, out uint sessionInfoSize);

        /// <summary>
        /// Determines if the device can be removed.
        /// 0 の場合削除可
        /// 1以上の場合削除不可
        /// </summary>
        internal bool CanRemove()
        {
            return this.objectexclusion.CanRemove();
        }

        /// <summary>
        /// The count lives in the shared ObjectExclusion instance, so each IncrementRef should be
        /// paired with a DecrementRef for the count that CanRemove checks to return to where it
        /// started.
        /// </summary>
        internal int IncrementRef()
        {
            return this.objectexclusion.IncrementRef();
        }

        internal int DecrementRef()
        {
            return this.objectexclusion.DecrementRef();
        }

        /// <summary>
        /// Takes the SDK interfaces for one device. dvrSettings is only handed on to the ODIDevice,
        /// and manufacturerDvr is kept for reading remote drive letters in GetVolumeName.
        /// </summary>
        internal StorageDevice(IOADevice ioaDevice, IOADvrCapabilities2 dvrCapabilities, IOADvrSettings3 dvrSettings, IOAManufacturerDvrDevice2 manufacturerDvr)
        {
            // The hidden control belongs to the thread that constructs this object, and
            // CreateControl forces its window handle now. Later BeginInvoke and Invoke calls from
            // other threads are then marshalled to this thread. Without the handle Created stays
            // false: SetAuthorID then skips its notification, and SetDownloadProgress runs on the
            // caller's thread.
            this.invokeControl = new Control();
            this.invokeControl.CreateControl();

            this.ioaDevice = ioaDevice;
            this.dvrCapabilities = dvrCapabilities;
            this.manufacturerDvr = manufacturerDvr;

            // One file-control object per device, shared by every WCSDownloadDictation that
            // GetWCSDownloadFiles returns.
            this.ioaFileControl = new OAFileControl();

            // Only DVR devices get an ODIDevice. For general and media devices odiDevClass stays
            // null, so the ODI-dependent paths below (folder-count check, name-length limits,
            // active media, job number) treat them differently.
            if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
            {
                this.odiDevClass = new ODIDevice(this.ioaDevice, dvrCapabilities, dvrSettings);
                // The ODI device's notifications go to this class's handlers first, which fill in
                // a missing author ID or volume index before passing them to the local subscriber.
                this.odiDevClass.SubscribeAuthorIDChangeNotify(this.OnChangeAuthorID);
                this.odiDevClass.SubscribeActiveMediaChangeNotify(this.OnChangeActiveMedia);
            }
        }

        /// <summary>
        /// Write-only link to the owning Device. GetDeviceHandle and GetFolderName's product-ID
        /// check read it, so it has to be set right after construction.
        /// </summary>
        internal Device parentDevice
        {
            set
            {
                this.parentDeviceClass = value;
            }
        }

        public ODIDevice odiDev
        {
            get
            {
                return this.odiDevClass;
            }
        }

        /// <summary>
        /// Finalizer path: passes false, so only the disposed flag is set and no managed object is
        /// touched.
        /// </summary>
        ~StorageDevice()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Runs the managed cleanup once, then suppresses the finalizer because nothing is left for
        /// it to do.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called when closing
        /// </summary>
        /// <param name="isDisposing">true:dispose managedobject</param>
        protected virtual void Dispose(bool isDisposing)
        {
            // A second Dispose finds disposed already true and does nothing; the flag is set on
            // the finalizer path as well.
            if (!this.disposed)
            {
                // Managed object clear
                if (isDisposing)
                {
                    MethodBase med = MethodBase.GetCurrentMethod();
                    Logger.LogDebug(med, "[000] Start");

                    // Subscribe解除
                    this.UnsubscribeAuthorIDChangeNotify();
                    // Both local subscriptions are dropped before the ODI device goes. After this,
                    // a late ODI callback finds AuthorIDChangeNotify or ActiveMediaChangeNotify
                    // null and returns without doing anything.
                    this.UnsubscribeActiveMediaChangeNotify();

                    Logger.LogDebug(med, "[001] odiDevClass");
                    if (this.odiDevClass != null)
                    {
                        // With odiDevClass nulled, later calls that need odiDev return
                        // InvalidHandle or UnsupportedDevice instead of touching the disposed
                        // object.
                        this.odiDevClass.Dispose();
                        this.odiDevClass = null;
                    }

                    Logger.LogDebug(med, "[999] End");
                }
            }

            this.disposed = true;
        }

        #region Active Media Change Notify

        /// <summary>
        /// Signature of the active-media subscriber; the args carry the media setting and the index
        /// of the active volume.
        /// </summary>
        public delegate void DelegateChangeActiveMedia(object sender, ActiveMediaChangeEventArgs e);

        /// <summary>
        /// Private event; outside code reaches it only through SubscribeActiveMediaChangeNotify.
        /// </summary>
        private event DelegateChangeActiveMedia ActiveMediaChangeNotify;

        /// <summary>
        /// Remembers the single subscribed handler so UnsubscribeActiveMediaChangeNotify can remove
        /// exactly that delegate.
        /// </summary>
        private DelegateChangeActiveMedia keepActiveMediaChangeNotify;

        /// <summary>
        /// Only the first handler is accepted. While one is kept, later calls are ignored silently
        /// rather than adding or replacing a handler. In this class only Dispose clears the kept
        /// one.
        /// </summary>
        public void SubscribeActiveMediaChangeNotify(DelegateChangeActiveMedia function)
        {
            if (this.keepActiveMediaChangeNotify == null)
            {
                this.keepActiveMediaChangeNotify = function;
                this.ActiveMediaChangeNotify += this.keepActiveMediaChangeNotify;
            }
        }

        private void UnsubscribeActiveMediaChangeNotify()
        {
            if (this.keepActiveMediaChangeNotify != null)
            {
                this.ActiveMediaChangeNotify -= this.keepActiveMediaChangeNotify;
                this.keepActiveMediaChangeNotify = null;
            }
        }

        /// <summary>
        /// Active media callback
        /// </summary>
        /// <param name="sender">callback source</param>
        /// <param name="e">ActiveMediaChangeEventArgs</param>
        private void OnChangeActiveMedia(object sender, ActiveMediaChangeEventArgs e)
        {
            // With no subscriber nothing is computed and the ODI notification is dropped.
            if (this.ActiveMediaChangeNotify != null)
            {
                // An index of -1 means the sender did not supply the active volume, so it is
                // looked up through GetActiveVolumeIndex and new args are built with the same
                // media setting. Only an InvalidHandle result suppresses the event. Any other
                // failure still notifies, with the index GetActiveVolumeIndex left at -1.
                if (e.activeMediaIndex == -1)
                {
                    int activeIndex = 0;
                    if (this.GetActiveVolumeIndex(out activeIndex) == ResultCode.InvalidHandle)
                    {
                        return;
                    }

                    ActiveMediaChangeEventArgs e2 = new ActiveMediaChangeEventArgs(e.activeMediaSetting, activeIndex);
                    this.ActiveMediaChangeNotify(this, e2);
                }
                else
                {
                    // A known index is forwarded untouched; only the sender becomes this object.
                    this.ActiveMediaChangeNotify(this, e);
                }
            }
        }

        /// <summary>
        /// Set active media change of all
        /// </summary>
        internal void AllSetChangeActiveMedia()
        {
            // Forces a refresh for the subscriber: the -1 index makes OnChangeActiveMedia compute
            // the active volume itself before raising the event.
            ActiveMediaChangeEventArgs e = new ActiveMediaChangeEventArgs(-1);
            this.OnChangeActiveMedia(this, e);
        }

        #endregion Active Media Change Notify

        #region Author ID Change Notify

        private event Device.DelegateAuthorIDChangeNotify AuthorIDChangeNotify;

        private Device.DelegateAuthorIDChangeNotify keepAuthorIDChangeNotify;

        /// <summary>
        /// Same single-subscriber rule as SubscribeActiveMediaChangeNotify: a second handler is
        /// ignored while one is kept.
        /// </summary>
        internal void SubscribeAuthorIDChangeNotify(Device.DelegateAuthorIDChangeNotify function)
        {
            if (this.keepAuthorIDChangeNotify == null)
            {
                this.keepAuthorIDChangeNotify = function;
                this.AuthorIDChangeNotify += this.keepAuthorIDChangeNotify;
            }
        }

        private void UnsubscribeAuthorIDChangeNotify()
        {
            if (this.keepAuthorIDChangeNotify != null)
            {
                this.AuthorIDChangeNotify -= this.keepAuthorIDChangeNotify;
                this.keepAuthorIDChangeNotify = null;
            }
        }

        /// <summary>
        /// Author ID callback
        /// </summary>
        /// <param name="sender">callback source</param>
        /// <param name="e">AuthorIDChangeEventArgs</param>
        private void OnChangeAuthorID(object sender, AuthorIDChangeEventArgs e)
        {
            // Runs only if someone subscribed; otherwise the ODI notification is dropped.
            if (this.AuthorIDChangeNotify != null)
            {
                if (this.ioaDevice == null)
                {
                    Logger.LogInfo(MethodBase.GetCurrentMethod(), "ioaDevice is null");
                    return;
                }

                // A non-DVR device only gets an info log entry and no event is raised.
                if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR)
                {
                    //取得できない場合がある為、情報出力のみ
                    Logger.LogInfo(MethodBase.GetCurrentMethod(), "Unsupported Device");
                    return;
                }

                // An empty ID from the ODI side is not passed on as is. The ID is re-read from the
                // device through the static GetAuthorID, which trims trailing spaces and uses
                // string.Empty as its fallback, and that value is sent instead.
                if (e.authorID == string.Empty)
                {
                    //(新規)USB 16GB で Author ID が多い動画と、Author ID のない動画 を取り込むと、Author ID のない動画のAuthor ID が空になる (共通原因)
                    AuthorIDChangeEventArgs e2 = new AuthorIDChangeEventArgs(GetAuthorID(this.ioaDevice));
                    this.AuthorIDChangeNotify(this, e2);
                }
                else
                {
                    this.AuthorIDChangeNotify(this, e);
                }
            }
        }

        /// <summary>
        /// Reads UserID from DVR or general devices through Device.CatchAudioSdkReturnCode with
        /// string.Empty as its fallback. Null or empty then becomes string.Empty, and anything else
        /// loses its trailing whitespace, so a stored "AB12  " comes back as "AB12". Any other
        /// device type is logged and gets string.Empty.
        /// </summary>
        internal static string GetAuthorID(IOADevice device)
        {
            string authorID = string.Empty;

            Func<string> func = null;
            if (device.DeviceType == oaDeviceType.OA_DEVICE_DVR)
            {
                IOADvrDevice dvr = (IOADvrDevice)device;
                func = () => { return dvr.UserID; };
            }
            else if (device.DeviceType == oaDeviceType.OA_DEVICE_GENERAL)
            {
                IOAGeneralDevice general = (IOAGeneralDevice)device;
                func = () => { return general.UserID; };
            }
            else
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), "Unsupported device");
                return string.Empty;
            }

            if (func != null)
            {
                authorID = Device.CatchAudioSdkReturnCode(func, string.Empty);
            }

            if (string.IsNullOrEmpty(authorID))
            {
                authorID = string.Empty;
            }
            else
            {
                authorID = authorID.TrimEnd();
            }

            return authorID;
        }

        /// <summary>
        /// Gets the Author ID.
        /// </summary>
        /// <param name="authorID">Author ID</param>
        /// <returns>ResultCode</returns>
        public ResultCode GetAuthorID(out string authorID)
        {
            // Only DVR and general devices are accepted. Any exception, including the one a null
            // ioaDevice causes, maps to InvalidHandle with authorID set to string.Empty.
            try
            {
                authorID = string.Empty;
                if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR && this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_GENERAL)
                {
                    Logger.LogError(MethodBase.GetCurrentMethod(), "Unsupported device");
                    return ResultCode.UnsupportedDevice;
                }
                authorID = GetAuthorID(this.ioaDevice);
                return ResultCode.Success;
            }
            catch (Exception exception)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), exception);
                authorID = string.Empty;
                return ResultCode.InvalidHandle;
            }
        }

        /// <summary>
        /// Sets the Author ID.
        /// </summary>
        /// <param name="authorID">Author ID</param>
        /// <returns>ResultCode</returns>
        public ResultCode SetAuthorID(string authorID)
        {
            MethodBase med = MethodBase.GetCurrentMethod();

            if (this.ioaDevice == null)
            {
                Logger.LogError(med, "this.ioaDevice == null");
                return ResultCode.InvalidHandle;
            }

            // The ID is validated by Device.CheckAuthorID before the device type is checked, so an
            // invalid ID on a non-DVR device reports InvalidParameter rather than
            // UnsupportedDevice.
            if (!Device.CheckAuthorID(authorID))
            {
                Logger.LogError(med, "!isValid");
                return ResultCode.InvalidParameter;
            }

            try
            {
                if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR)
                {
                    Logger.LogError(med, "Invalid DeviceType=[{0}]", this.ioaDevice.DeviceType.ToString());
                    return ResultCode.UnsupportedDevice;
                }

                // Only DVR devices are written here, although GetAuthorID can also read general
                // devices.
                IOADvrDevice dvrDevice = (IOADvrDevice)this.ioaDevice;
                dvrDevice.UserID = authorID;

                // Read-back check. The getter trims trailing whitespace, so the written value is
                // compared in trimmed form: writing "AB12 " reads back "AB12", which matches "AB12
                // ".TrimEnd(). Any other difference returns UnknownError and raises no event.
                string checkID = GetAuthorID(this.ioaDevice);
                if (checkID != authorID.TrimEnd())
                {
                    Logger.LogError(med, "UserID does not set correctly");
                    return ResultCode.UnknownError;
                }
                // The subscriber is notified from here rather than through the ODI device, and
                // only when the hidden control's handle exists. BeginInvoke runs the handler on
                // the thread that built this object. WaitOne then blocks for at most 2000 ms and
                // its result is ignored, so Success is returned whether or not the handler
                // finished. Handler exceptions are logged inside the lambda and never reach this
                // method.
                if (this.AuthorIDChangeNotify != null && this.invokeControl != null && this.invokeControl.Created)
                {
                    AuthorIDChangeEventArgs e = new AuthorIDChangeEventArgs(checkID);
                    try
                    {
                        this.invokeControl.BeginInvoke(new MethodInvoker(() =>
                        {
                            try
                            {
                                this.AuthorIDChangeNotify(this, e);
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError(med, ex);
                            }
                        })).AsyncWaitHandle.WaitOne(2000, false);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(med, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(med, ex);
                return ResultCode.UnknownError;
            }

            return ResultCode.Success;
        }

        #endregion Author ID Change Notify

        #region Volume

        /// <summary>
        /// Gets number of volume.
        /// </summary>
        /// <param name="volumeNum">volume count</param>
        /// <returns>ResultCode</returns>
        public ResultCode GetVolumeNum(out uint volumeNum)
        {
            // DVR and general devices report their SDK DriveCount, and a media device counts as
            // exactly one volume. Any exception maps to InvalidHandle with volumeNum left at 0.
            MethodBase med = MethodBase.GetCurrentMethod();

            volumeNum = 0;

            try
            {
                if (this.ioaDevice == null)
                {
                    Logger.LogError(med, "this.ioaDevice == null");
                    return ResultCode.InvalidHandle;
                }

                if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
                {
                    IOADvrDevice dvrDevice = (IOADvrDevice)this.ioaDevice;
                    volumeNum = dvrDevice.DriveCount;
                }
                else if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_GENERAL)
                {
                    IOAGeneralDevice generalDevice = (IOAGeneralDevice)this.ioaDevice;
                    volumeNum = generalDevice.DriveCount;
                }
                else if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_MEDIA)
                {
                    volumeNum = 1;
                }
                else
                {
                    Logger.LogError(MethodBase.GetCurrentMethod(), "Unsupported device");
                    return ResultCode.UnsupportedDevice;
                }

                return ResultCode.Success;
            }
            catch (Exception ex)
            {
                Logger.LogError(med, ex);
                return ResultCode.InvalidHandle;
            }
        }

        /// <summary>
        /// Gets Index-value of active volume.
        /// </summary>
        /// <param name="activeIndex">volume index</param>
        /// <returns>ResultCode</returns>
        public ResultCode GetActiveVolumeIndex(out int activeIndex)
        {
            // The numeric value of the active media setting is used directly as the volume index,
            // so this only succeeds when that value is below the volume count. With 2 volumes, a
            // setting whose value is 1 gives index 1, while a value of 2 fails the check below
            // with UnknownError. Every failure leaves activeIndex at -1.
            MethodBase med = MethodBase.GetCurrentMethod();

            // default target is invalid.
            activeIndex = -1;

            MediaSetting activeMedia = MediaSetting.UnSupport;
            ResultCode rc = this.GetActiveMedia(out activeMedia);
            if (rc != ResultCode.Success)
            {
                return rc;
            }

            if (activeMedia == MediaSetting.UnSupport)
            {
                Logger.LogError(med, "activeMedia == MediaSetting.UnSupport");
                return ResultCode.UnsupportedDevice;
            }

            uint volumeNum = 0;
            rc = this.GetVolumeNum(out volumeNum);
            if (rc != ResultCode.Success)
            {
                Logger.LogError(med, "Failed GetVolumeNum(out volumeNum)");
                return rc;
            }

            if (volumeNum <= (uint)activeMedia)
            {
                Logger.LogError(med, "volumeNum <= (uint)activeMedia");
                return ResultCode.UnknownError;
            }

            activeIndex = (int)activeMedia;
            return ResultCode.Success;
        }

        /// <summary>
        /// Gets an active media
        /// </summary>
        /// <param name="media">MediaSetting</param>
        public ResultCode GetActiveMedia(out MediaSetting media)
        {
            // Dispatches by type: a DVR reads through the ODI device's system3Info and a general
            // device reads the SDK property. Media devices and other types get UnsupportedDevice,
            // with media left as UnSupport.
            MethodBase med = MethodBase.GetCurrentMethod();

            // default target is invalid.
            media = MediaSetting.UnSupport;

            ResultCode retCode;
            if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
            {
                retCode = this.GetActiveMediaForDvr(out media);
            }
            else if (ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_GENERAL)
            {
                retCode = this.GetActiveMediaForGeneral(out media);
            }
            else
            {
                Logger.LogError(med, "Unsupported device");
                return ResultCode.UnsupportedDevice;
            }
            return retCode;
        }

        /// <summary>
        /// Each missing link in odiDev.systemInfo.system3Info returns InvalidHandle rather than
        /// UnsupportedDevice, so a DVR without system3Info looks to callers like a lost handle.
        /// </summary>
        private ResultCode GetActiveMediaForDvr(out MediaSetting media)
        {
            MethodBase med = MethodBase.GetCurrentMethod();

            // default target is invalid.
            media = MediaSetting.UnSupport;

            try
            {
                if (this.ioaDevice == null)
                {
                    Logger.LogError(med, "this.ioaDevice == null");
                    return ResultCode.InvalidHandle;
                }

                if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR)
                {
                    Logger.LogError(med, "Unsupported device");
                    return ResultCode.UnsupportedDevice;
                }

                if (this.odiDev == null)
                {
                    Logger.LogError(med, "odiDev == null");
                    return ResultCode.InvalidHandle;
                }

                if (this.odiDev.systemInfo == null)
                {
                    Logger.LogError(med, "odiDev.systemInfo == null");
                    return ResultCode.InvalidHandle;
                }

                if (this.odiDev.systemInfo.system3Info == null)
                {
                    Logger.LogError(med, "odiDev.systemInfo.system3Info == null");
                    return ResultCode.InvalidHandle;
                }

                // The system3Info object answers with its own result code, which is returned
                // unchanged.
                return this.odiDev.systemInfo.system3Info.GetActiveMedia(out media);
            }
            catch (Exception ex)
            {
                Logger.LogError(med, ex);
                return ResultCode.InvalidHandle;
            }
        }

        private ResultCode GetActiveMediaForGeneral(out MediaSetting media)
        {
            MethodBase med = MethodBase.GetCurrentMethod();
            // default target is invalid.
            media = MediaSetting.UnSupport;

            try
            {
                if (this.ioaDevice == null)
                {
                    Logger.LogError(med, "this.ioaDevice == null");
                    return ResultCode.InvalidHandle;
                }

                if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_GENERAL)
                {
                    Logger.LogError(med, "Unsupported device");
                    return ResultCode.UnsupportedDevice;
                }
                IOAGeneralDevice device = (IOAGeneralDevice)this.ioaDevice;

                // The SDK value is read as a byte through Device.CatchAudioSdkReturnCode and
                // mapped to a MediaSetting by BasicGeneralSetting.ToMediaSetting, which decides
                // what an unknown value becomes.
                byte mediaValue = Device.CatchAudioSdkReturnCode(() => { return (byte)device.ActiveMedia; });
                media = BasicGeneralSetting.ToMediaSetting(mediaValue);

                return ResultCode.Success;

            }
            catch (Exception ex)
            {
                Logger.LogError(med, ex);
                return ResultCode.InvalidHandle;
            }
        }

        /// <summary>
        /// Sets an active media
        /// </summary>
        /// <param name="media">MediaSetting</param>
        public ResultCode SetActiveMedia(MediaSetting media)
        {
            // Only DVR devices can change the active media. General and media devices get
            // UnsupportedDevice even though a general device can report its active media.
            MethodBase med = MethodBase.GetCurrentMethod();

            ResultCode retCode;
            if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
            {
                retCode = this.SetActiveMediaForDvr(media);
            }
            else
            {
                Logger.LogError(med, "Unsupported device");
                return ResultCode.UnsupportedDevice;
            }
            return retCode;
        }

        /// <summary>
        /// Sets an active media for DVR type
        /// </summary>
        /// <param name="media">active STORAGE</param>
        /// <returns>ResultCode</returns>
        private ResultCode SetActiveMediaForDvr(MediaSetting media)
        {
            // Uses the same checks as GetActiveMediaForDvr: a null device or a missing ODI link
            // returns InvalidHandle, and an exception from the ODI call is logged and also mapped
            // to InvalidHandle.
            MethodBase med = MethodBase.GetCurrentMethod();

            try
            {
                if (this.ioaDevice == null)
                {
                    Logger.LogError(med, "this.ioaDevice == null");
                    return ResultCode.InvalidHandle;
                }

                if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR)
                {
                    Logger.LogError(med, "Unsupported device");
                    return ResultCode.UnsupportedDevice;
                }

                if (this.odiDev == null)
                {
                    Logger.LogError(med, "odiDev == null");
                    return ResultCode.InvalidHandle;
                }

                if (this.odiDev.systemInfo == null)
                {
                    Logger.LogError(med, "odiDev.systemInfo == null");
                    return ResultCode.InvalidHandle;
                }

                if (this.odiDev.systemInfo.system3Info == null)
                {
                    Logger.LogError(med, "odiDev.systemInfo.system3Info == null");
                    return ResultCode.InvalidHandle;
                }

                return this.odiDev.systemInfo.system3Info.SetActiveMedia(media);
            }
            catch (Exception ex)
            {
                Logger.LogError(med, ex);
                return ResultCode.InvalidHandle;
            }
        }

        /// <summary>
        /// Gets Volume name
        /// </summary>
        /// <param name="name">Volume name</param>
        /// <returns>ResultCode</returns>
        public ResultCode GetVolumeName(out string[] name)
        {
            // Builds the list of drive roots for the device in the order built-in, removable,
            // current-active, leaving out any entry that was not read. A device with one drive
            // reports only its current-active drive; a device with more reports its removable and
            // built-in drives instead.
            MethodBase med = MethodBase.GetCurrentMethod();

            name = null;

            if (this.ioaDevice == null)
            {
                Logger.LogError(med, "this.ioaDevice == null");
                return ResultCode.InvalidHandle;
            }

            uint maxVolume = 0;
            if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
            {
                maxVolume = ((IOADvrDevice)this.ioaDevice).DriveCount;
            }
            else if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_GENERAL)
            {
                maxVolume = ((IOAGeneralDevice)this.ioaDevice).DriveCount;
            }
            else if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_MEDIA)
            {
                maxVolume = 1;
            }
            else
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), "Unsupported device");
                return ResultCode.UnsupportedDevice;
            }

            // A device reporting zero drives is treated as a lost handle; name stays null.
            if (maxVolume == 0)
            {
                Logger.LogError(med, "maxVolume == 0");
                return ResultCode.InvalidHandle;
            }

            List<string> volumeList = new List<string>();
            string builtinDrive = string.Empty;
            string removableDrive = string.Empty;
            string activeDrive = string.Empty;
            // isRemote is set when the SDK rejects a drive read with UWP_E_INVALID_SETTING_NAME.
            // The code then builds UNC share paths from the client machine name instead of local
            // drive letters.
            bool isRemote = false;
            try
            {
                if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
                {
                    try
                    {
                        IOADvrDevice dvr = (IOADvrDevice)this.ioaDevice;
                        if (maxVolume == 1)
                        {
                            activeDrive = dvr[oaMediaType.OA_MEDIATYPE_CURRENTACTIVE];
                        }
                        else
                        {
                            // The capability value is tested as a bit mask: bit 0x02 gates reading
                            // the removable drive and bit 0x01 the built-in drive. A drive whose
                            // bit is clear stays empty and is left out of the list.
                            var mediaTypes = this.dvrCapabilities.Menu_General_MediaTypes_Supported;
                            bool isMediaRemovableSupported = ((int)mediaTypes & 0x02) > 0;
                            bool isMediaBuiltinSupported = ((int)mediaTypes & 0x01) > 0;

                            if (isMediaRemovableSupported)
                            {
                                removableDrive = dvr[oaMediaType.OA_MEDIATYPE_REMOVABLE];
                            }
                            if (isMediaBuiltinSupported)
                            {
                                builtinDrive = dvr[oaMediaType.OA_MEDIATYPE_BUILTIN];
                            }
                        }
                    }
                    catch (COMException ex) when (ex.ErrorCode == UWP_E_INVALID_SETTING_NAME) 
                    {
                        // For a DVR, the invalid-setting error on any of these reads marks the
                        // device remote, and drives read before the error keep their values. Any
                        // other COM error reaches the outer catch and ends with
                        // GetFolderPathError.
                        isRemote = true;
                    }
                }
                else if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_GENERAL)
                {
                    IOAGeneralDevice general = (IOAGeneralDevice)this.ioaDevice;
                    // For a general device each read has its own handler. Only the invalid-setting
                    // COM error marks the device remote; other COM errors are rethrown to the
                    // outer catch and end the method with GetFolderPathError.
                    if (maxVolume == 1)
                    {
                        try
                        {
                            activeDrive = general[oaMediaType.OA_MEDIATYPE_CURRENTACTIVE];
                        }
                        // The drive does not physically exist.
                        // It may exist but have been set separately by SetDownloadDestinationMedia.
                        // Not recognized as a remote environment in the case of DAT-373
                        catch (COMException ex) when (ex.ErrorCode == UWP_E_INVALID_SETTING_NAME) 
                        {
                            isRemote = true;
                        }
                        catch
                        {
                            throw;
                        }
                    }
                    else
                    {
                        try
                        {
                            removableDrive = general[oaMediaType.OA_MEDIATYPE_REMOVABLE];
                        }
                        catch (COMException ex)
                        {
                            if (ex.ErrorCode == UWP_E_INVALID_SETTING_NAME)
                            {
                                isRemote = true;
                            }
                            else
                            {
                                throw;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A non-COM failure on the removable drive is only a warning: the
                            // method goes on to read the built-in drive, and the removable entry
                            // stays empty.
                            Logger.LogWarn(med, ex);
                        }

                        try
                        {
                            builtinDrive = general[oaMediaType.OA_MEDIATYPE_BUILTIN];
                        }
                        catch (COMException ex) when (ex.ErrorCode == UWP_E_INVALID_SETTING_NAME) 
                        {
                            isRemote = true;
                        }
                        catch
                        {
                            throw;
                        }
                    }
                }
                else if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_MEDIA)
                {
                    // A media device has a single drive letter. When the local letter is refused
                    // with the invalid-setting error, the manufacturer interface's
                    // RemoteDriveLetter is formatted into a UNC share with UncPrefix. Because
                    // isRemote is then set, the block below also runs when manufacturerDvr is not
                    // null and replaces this value with the one it reads.
                    IOAMediaDevice mediaDevice = (IOAMediaDevice)this.ioaDevice;
                    try
                    {
                        activeDrive = mediaDevice.DriveLetter;
                    }
                    catch (COMException ex) when (ex.ErrorCode == UWP_E_INVALID_SETTING_NAME)
                    {
                        activeDrive = ((IOAManufacturerMediaDevice)this.ioaDevice).RemoteDriveLetter;
                        isRemote = true;
                        string clientMachineName = GetTerminalServerClientNameWTSAPI();
                        Logger.LogInfo(med, "Client machine name : {0}", clientMachineName);
                        activeDrive = string.Format(UncPrefix, clientMachineName, activeDrive);
                    }
                    catch
                    {
                        throw;
                    }
                }

                // Not recognized as a remote environment in the case of DAT-373
                if (isRemote && this.manufacturerDvr != null)
                {
                    // The client name is queried once and shared by every path built here. With
                    // one drive only the current-active letter is re-read from manufacturerDvr.
                    // With more, removable is re-read first, and its failure is only a warning;
                    // built-in comes next, and its failure ends with GetFolderPathError. When
                    // manufacturerDvr is null this block is skipped and the values read above are
                    // kept.
                    string clientMachineName = GetTerminalServerClientNameWTSAPI();
                    Logger.LogInfo(med, "Client machine name : {0}", clientMachineName);
                    if (maxVolume == 1)
                    {
                        try
                        {
                            activeDrive = this.manufacturerDvr[oaMediaType.OA_MEDIATYPE_CURRENTACTIVE];
                            activeDrive = string.Format(UncPrefix, clientMachineName, activeDrive);
                        }
                        catch
                        {
                            throw;
                        }
                    }
                    else
                    {
                        try
                        {
                            removableDrive = this.manufacturerDvr[oaMediaType.OA_MEDIATYPE_REMOVABLE];
                            removableDrive = string.Format(UncPrefix, clientMachineName, removableDrive);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogWarn(med, ex);
                        }

                        try
                        {
                            builtinDrive = this.manufacturerDvr[oaMediaType.OA_MEDIATYPE_BUILTIN];
                            builtinDrive = string.Format(UncPrefix, clientMachineName, builtinDrive);
                        }
                        catch
                        {
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(med, ex);
                return ResultCode.GetFolderPathError;
            }
            finally
            {
                // This runs on every exit from the try, including the GetFolderPathError return,
                // so name is always filled with whatever drives were read before a failure.
                if (builtinDrive != string.Empty)
                {
                    volumeList.Add(builtinDrive);
                }
                if (removableDrive != string.Empty)
                {
                    volumeList.Add(removableDrive);
                }
                if (activeDrive != string.Empty)
                {
                    volumeList.Add(activeDrive);
                }

                // The built-in, removable, active order is kept: a local built-in "D" and
                // removable "E" end up as { "D:", "E:" } after the loop below.
                name = volumeList.ToArray();

                // Local entries are bare drive letters and need the colon appended, e.g. "E"
                // becomes "E:". Remote entries are already UNC shares, e.g. client "PC1" and drive
                // "E" give "\\PC1\MinozaDevice_E$", so they get nothing appended.
                string driveSeparator = ":";
                if (isRemote)
                {
                    driveSeparator = string.Empty;
                }
                for (int i = 0; i < name.Length; i++)
                {
                    // A drive the device names by its folder (a mount point, where there are no
                    // drive letters) is taken as it stands.
                    name[i] = System.IO.Path.IsPathRooted(name[i]) ? name[i] : $"{name[i]}{driveSeparator}";
                }
            }

            return ResultCode.Success;
        }

        //nallaの場合は「0」が来るので、Terminalserviceの知識なしでは判定できない
        private static string GetTerminalServerClientNameWTSAPI()
        {
            // Queries the current session on the local server (IntPtr.Zero as server handle) for
            // its client name. Any exception is logged and the empty string is returned.
            string clientMachineName = "";

            try
            {
                int sessionId = -1;// current session in Terminal Server
                IntPtr pointer = IntPtr.Zero;
                // The size output is discarded; PtrToStringAnsi reads up to the terminating zero.
                // If the call leaves the pointer at IntPtr.Zero, PtrToStringAnsi returns null,
                // which string.Format later renders as empty text.
                WTSQuerySessionInformation(IntPtr.Zero, sessionId, WtsInfoClass.WTSClientName, out pointer, out _);
                clientMachineName = Marshal.PtrToStringAnsi(pointer);
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), ex);
            }

            return clientMachineName;
        }

        #endregion Volume

        #region Folder Name

        /// <summary>
        /// Maps the seven folder numbers A–G one to one onto the SDK folder enum. Any other value
        /// is logged and throws, and each caller here runs it inside a try.
        /// </summary>
        private interop.SoltaRel.oaDeviceFolder DeviceVoiceFolderToAudiSDK(DeviceVoiceFolderNo folderNo)
        {
            MethodBase med = MethodBase.GetCurrentMethod();
            switch (folderNo)
            {
                case DeviceVoiceFolderNo.FolderA:
                    {
                        return oaDeviceFolder.OA_DEVICE_FOLDER_A;
                    }
                case DeviceVoiceFolderNo.FolderB:
                    {
                        return oaDeviceFolder.OA_DEVICE_FOLDER_B;
                    }
                case DeviceVoiceFolderNo.FolderC:
                    {
                        return oaDeviceFolder.OA_DEVICE_FOLDER_C;
                    }
                case DeviceVoiceFolderNo.FolderD:
                    {
                        return oaDeviceFolder.OA_DEVICE_FOLDER_D;
                    }
                case DeviceVoiceFolderNo.FolderE:
                    {
                        return oaDeviceFolder.OA_DEVICE_FOLDER_E;
                    }
                case DeviceVoiceFolderNo.FolderF:
                    {
                        return oaDeviceFolder.OA_DEVICE_FOLDER_F;
                    }
                case DeviceVoiceFolderNo.FolderG:
                    {
                        return oaDeviceFolder.OA_DEVICE_FOLDER_G;
                    }
            }

            Logger.LogError(med, "Folder number is not in valid range");
            throw (new Exception("Folder number is not in valid range"));
        }

        /// <summary>
        /// Gets Folder Name of a drive. The recorder SDK names a folder once for all of the
        /// device's drives, so the drive index does not change the name.
        /// </summary>
        public ResultCode GetFolderName(DeviceVoiceFolderNo folderNo, byte driveIndex, ref string name)
        {
            // name is overwritten only on Success, so on any failure the caller's previous value
            // stays in place; driveIndex is never read.
            string folderName;
            ResultCode result = this.GetFolderName(folderNo, out folderName);
            if (result == ResultCode.Success)
            {
                name = folderName;
            }
            return result;
        }

        /// <summary>
        /// Gets Folder Name.
        /// </summary>
        /// <param name="folderNo">Folder number</param>
        /// <param name="name">Folder name</param>
        /// <returns>ResultCode</returns>
        public ResultCode GetFolderName(DeviceVoiceFolderNo folderNo, out string name)
        {
            // The checks run in order: handle, device type, A–G range, ODI folder count, then the
            // product-ID limit. Only after all of them is the SDK read.
            name = string.Empty;

            MethodBase med = MethodBase.GetCurrentMethod();
            if (this.ioaDevice == null)
            {
                Logger.LogError(med, "this.ioaDevice == null");
                return ResultCode.InvalidHandle;
            }

            if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR &&
                this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_GENERAL &&
                this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_MEDIA)
            {
                Logger.LogError(med, "Invalid DeviceType=[{0}]", this.ioaDevice.DeviceType.ToString());
                return ResultCode.UnsupportedDevice;
            }

            if (folderNo < DeviceVoiceFolderNo.FolderA || folderNo > DeviceVoiceFolderNo.FolderG)
            {
                Logger.LogError(med, "Invalid folderNo=[{0}]", folderNo.ToString());
                return ResultCode.InvalidParameter;
            }

            if (odiDev != null)
            {
                if (odiDev.systemInfo != null)
                {
                    if (odiDev.systemInfo.system3Info != null)
                    {
                        // ODI Ver3 機器へのトランスファ時、フォルダ名取得に失敗してUIが落ちる
                        FolderPropertyList folderPropertyList = null;
                        // The entry count limits the folder only when the ODI property list was
                        // read successfully; a failed read skips this check. The count is compared
                        // with the folder number's enum value, so with 3 entries any folder whose
                        // value is above 3 is rejected.
                        if (odiDev.systemInfo.system3Info.GetFolderPropertyList(out folderPropertyList) == ResultCode.Success &&
                            folderPropertyList.numOfEntry < (ushort)folderNo)
                        {
                            Logger.LogError(med, "Invalid folderNo, folderNo=[{0}] numOfEntry=[{1}]", folderNo.ToString(), folderPropertyList.numOfEntry.ToString());
                            return ResultCode.InvalidParameter;
                        }
                    }
                }
            }

            // When the parent reports DM10_20_30ProductID, FolderF and FolderG are rejected. This
            // dereferences parentDeviceClass, so the parent must already be set.
            if (this.parentDeviceClass.GetProductID() == DM10_20_30ProductID)
            {
                if (folderNo >= DeviceVoiceFolderNo.FolderF)
                {
                    Logger.LogError(med, "folderNo (" + folderNo.ToString() + ") invalidArgument");
                    return ResultCode.InvalidParameter;
                }
            }

            try
            {
                // Cannot reach the throwing branch of the mapping, because the A–G range was
                // checked above.
                interop.SoltaRel.oaDeviceFolder folder = this.DeviceVoiceFolderToAudiSDK(folderNo);
                if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
                {
                    IOADvrDevice dvrDevice = (IOADvrDevice)this.ioaDevice;
                    name = dvrDevice.get_FolderName(folder);
                }
                else if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_GENERAL)
                {
                    IOAGeneralDevice general = (IOAGeneralDevice)this.ioaDevice;
                    name = general.get_FolderName(folder);
                }
                else if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_MEDIA)
                {
                    IOAMediaDevice media = (IOAMediaDevice)this.ioaDevice;
                    // Media devices expose folder names through the indexer rather than
                    // get_FolderName.
                    name = media[folder];
                }

                // A null name and a name that is empty after trimming both end in UnknownError,
                // the latter through the check after the try; name comes back as string.Empty in
                // either case.
                if (name == null)
                {
                    name = string.Empty;
                    return ResultCode.UnknownError;
                }

                name = name.TrimEnd();
            }
            catch (Exception ex)
            {
                Logger.LogError(med, ex);
                // media can hold com exception so we cannot recover the error here.
                // it should be recovered from ScannerWorking.
                return ResultCode.UnknownError;
            }

            if (string.IsNullOrEmpty(name))
            {
                return ResultCode.UnknownError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Sets the specified folder name
        /// 一部入力チェックは勝手に処理するのでファームニュートラルで実行した場合に入力チェックが云々となる可能性あり
        /// </summary>
        /// <param name="folderNo">Folder number</param>
        /// <param name="name">Folder name</param>
        /// <returns>ResultCode</returns>
        public ResultCode SetFolderName(DeviceVoiceFolderNo folderNo, string name)
        {
            // Only DVR devices can be renamed. An out-of-range folder gives OutOfRange here, where
            // GetFolderName returns InvalidParameter. The name is trimmed at both ends before it
            // is checked and written, so "  Legal " is stored as "Legal", and an all-blank name is
            // InvalidParameter.
            MethodBase med = MethodBase.GetCurrentMethod();

            if (name == null)
            {
                Logger.LogError(med, "name == null");
                return ResultCode.NullError;
            }

            if (this.ioaDevice == null)
            {
                Logger.LogError(med, "this.ioaDevice == null");
                return ResultCode.InvalidHandle;
            }

            if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR)
            {
                Logger.LogError(med, "Invalid DeviceType=[{0}]", this.ioaDevice.DeviceType.ToString());
                return ResultCode.UnsupportedDevice;
            }

            if (folderNo < DeviceVoiceFolderNo.FolderA || folderNo > DeviceVoiceFolderNo.FolderG)
            {
                Logger.LogError(med, "Invalid folderNo=[{0}]", folderNo.ToString());
                return ResultCode.OutOfRange;
            }

            string setName = name.Trim();
            if (string.IsNullOrEmpty(setName))
            {
                Logger.LogError(med, "Invalid setName=[{0}]", setName.ToString());
                return ResultCode.InvalidParameter;
            }

            // The length limit depends on the ODI objects present: 16 characters with system3Info,
            // 12 with an ODI device lacking it, and 8 with no ODI device at all. "Conference A"
            // has 12 characters, so it passes the first two limits and gets OutOfRange under the
            // last.
            if (this.odiDev != null)
            {
                if (this.odiDev.systemInfo != null && this.odiDev.systemInfo.system3Info != null)
                {
                    if (setName.Length > ODI_V3_FOLDER_NAME_LEN)
                    {
                        Logger.LogError(med, "Invalid setName.Length=[{0}]", setName.Length.ToString());
                        return ResultCode.OutOfRange;
                    }
                }
                else
                {
                    if (setName.Length > ODI_FOLDER_NAME_LEN)
                    {
                        Logger.LogError(med, "Invalid setName.Length=[{0}]", setName.Length.ToString());
                        return ResultCode.OutOfRange;
                    }
                }
            }
            else
            {
                if (setName.Length > DVR_FOLDER_NAME_LEN)
                {
                    Logger.LogError(med, "Invalid setName.Length=[{0}]", setName.Length.ToString());
                    return ResultCode.OutOfRange;
                }
            }

            try
            {
                // The device type was checked above, so this cast always targets a DVR.
                interop.SoltaRel.oaDeviceFolder folder = this.DeviceVoiceFolderToAudiSDK(folderNo);
                IOADvrDevice dvrDevice = (IOADvrDevice)this.ioaDevice;
                dvrDevice.set_FolderName(folder, setName);
            }
            catch (Exception ex)
            {
                Logger.LogError(med, ex);
                return ResultCode.UnknownError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// BULK - Sets folder name list.
        /// </summary>
        /// <param name="folderNameList">Folder name list</param>
        /// <param name="option">whether refresh</param>
        /// <returns>ResultCode</returns>
        public ResultCode SetFolderNames(List<string> folderNameList, UpdateOption option)
        {
            // Entry i goes to the folder i steps after FolderA, stopping at FolderG or at the end
            // of the list, so extra entries are ignored. Every entry is attempted even after a
            // failure, and the first non-Success code is the one returned.
            ResultCode res = ResultCode.Success;
            for (int i = 0, folderNo = (int)DeviceVoiceFolderNo.FolderA; i < folderNameList.Count && folderNo <= (int)DeviceVoiceFolderNo.FolderG; i++, folderNo++)
            {
                ResultCode ret = this.SetFolderName((DeviceVoiceFolderNo)folderNo, folderNameList[i]);
                if (res == ResultCode.Success && ret != ResultCode.Success)
                {
                    res = ret;
                }
            }

            // FRONT returns without touching the ODI device. Any other option calls
            // ResetDvrSettingsForGet on system3Info when it exists, and an exception there returns
            // UnchangeableModel even if every write succeeded.
            if (option == UpdateOption.FRONT)
            {
                return res;
            }

            // Update Inside ODI instance
            try
            {
                if (this.odiDevClass != null && this.odiDevClass.systemInfo != null && this.odiDevClass.systemInfo.system3Info != null)
                {
                    this.odiDevClass.systemInfo.system3Info.ResetDvrSettingsForGet();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), ex);
                return ResultCode.UnchangeableModel;
            }

            return res;
        }

        /// <summary>
        /// Sets PC date and time on the specified device.
        /// </summary>
        /// <returns>ResultCode</returns>
        public ResultCode SetDate(DateTime pcDateTime)
        {
            // Writes the given DateTime as is to DVR or general devices; no time-zone conversion
            // is done here. Media devices get UnsupportedDevice.
            MethodBase med = MethodBase.GetCurrentMethod();

            if (this.ioaDevice == null)
            {
                Logger.LogError(med, "this.ioaDevice == null");
                return ResultCode.InvalidHandle;
            }

            try
            {
                if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
                {
                    IOADvrDevice dvrDevice = (IOADvrDevice)this.ioaDevice;
                    dvrDevice.DateAndTime = pcDateTime;
                }
                else if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_GENERAL)
                {
                    IOAGeneralDevice generalDevice = (IOAGeneralDevice)this.ioaDevice;
                    generalDevice.DateAndTime = pcDateTime;
                }
                else
                {
                    Logger.LogError(MethodBase.GetCurrentMethod(), "Unsupported device");
                    return ResultCode.UnsupportedDevice;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(med, ex);
                return ResultCode.UnknownError;
            }

            return ResultCode.Success;
        }

        #endregion Folder Name

        #region Job

        /// <summary>
        /// Gets job Number
        /// (OFFICE_PART_NUMBER)
        /// </summary>
        /// <param name="jobNumber">Job number</param>
        /// <returns>ResultCode</returns>
        public ResultCode GetJobNumber(out uint jobNumber)
        {
            // jobNumber stays 0xFFFFFFFF on every failure path, so the result code decides whether
            // it is valid. Besides being a DVR, the device needs odiDev.systemInfo.system3Info; a
            // missing link reports UnsupportedDevice here, not InvalidHandle as in the
            // active-media methods.
            MethodBase med = MethodBase.GetCurrentMethod();
            jobNumber = 0xFFFFFFFF;

            if (this.ioaDevice == null)
            {
                Logger.LogError(med, "this.ioaDevice == null");
                return ResultCode.InvalidHandle;
            }

            if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR)
            {
                Logger.LogError(med, "Device not supported");
                return ResultCode.UnsupportedDevice;
            }

            if (this.odiDev == null)
            {
                Logger.LogError(med, "odiDev == null");
                return ResultCode.UnsupportedDevice;
            }

            if (this.odiDev.systemInfo == null)
            {
                Logger.LogError(med, "odiDev.systemInfo == null");
                return ResultCode.UnsupportedDevice;
            }

            if (this.odiDev.systemInfo.system3Info == null)
            {
                Logger.LogError(med, "odiDev.systemInfo.system3Info == null");
                return ResultCode.UnsupportedDevice;
            }

            try
            {
                IOADvrDevice dvrDevice = (IOADvrDevice)this.ioaDevice;
                jobNumber = dvrDevice.JobNumber;
            }
            catch (Exception ex)
            {
                Logger.LogError(med, ex);
                return ResultCode.UnknownError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Sets job Number
        /// (OFFICE_PART_NUMBER)
        /// </summary>
        /// <param name="jobNumber">Job number</param>
        /// <returns>ResultCode</returns>
        public ResultCode SetJobNumber(uint jobNumber)
        {
            // Same preconditions and result codes as GetJobNumber; the value is written as given,
            // with no range check here.
            MethodBase med = MethodBase.GetCurrentMethod();

            if (this.ioaDevice == null)
            {
                Logger.LogError(med, "ioaDevice == null");
                return ResultCode.InvalidHandle;
            }

            if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR)
            {
                Logger.LogError(med, "Device not supported");
                return ResultCode.UnsupportedDevice;
            }

            if (this.odiDev == null)
            {
                Logger.LogError(med, "odiDev == null");
                return ResultCode.UnsupportedDevice;
            }

            if (this.odiDev.systemInfo == null)
            {
                Logger.LogError(med, "odiDev.systemInfo == null");
                return ResultCode.UnsupportedDevice;
            }

            if (this.odiDev.systemInfo.system3Info == null)
            {
                Logger.LogError(med, "odiDev.systemInfo.system3Info == null");
                return ResultCode.UnsupportedDevice;
            }

            try
            {
                IOADvrDevice dvrDevice = (IOADvrDevice)this.ioaDevice;
                dvrDevice.JobNumber = jobNumber;
            }
            catch (Exception ex)
            {
                Logger.LogError(med, ex);
                return ResultCode.UnknownError;
            }

            return ResultCode.Success;
        }

        #endregion Job

        #region Others

        /// <summary>
        /// Lets SetDownloadProgress call itself again through Control.Invoke on the control's
        /// thread.
        /// </summary>
        private delegate ResultCode SetDownloadProgressDelegate(byte progress);

        /// <summary>
        /// Sets progress to 100.
        /// </summary>
        /// <param name="progress">progress</param>
        /// <returns>ResultCode</returns>
        public ResultCode SetDownloadProgress(byte progress)
        {
            // Only a value of 100 or more does anything; anything lower returns InvalidParameter
            // without touching the device. The value itself is never sent: reaching 100 makes the
            // device show download completion through DisplayDownloadCompleted.
            MethodBase med = MethodBase.GetCurrentMethod();

            if (progress < 100)
            {
                return ResultCode.InvalidParameter;
            }

            // From another thread the method re-runs itself synchronously on the thread that owns
            // the hidden control and returns that call's result. On the owning thread
            // InvokeRequired is false, so the checks below run directly.
            if (this.invokeControl != null && this.invokeControl.Created && this.invokeControl.InvokeRequired)
            {
                return (ResultCode)this.invokeControl.Invoke(new SetDownloadProgressDelegate(this.SetDownloadProgress), progress);
            }

            if (this.ioaDevice == null)
            {
                Logger.LogError(med, "this.ioaDevice == null");
                return ResultCode.InvalidHandle;
            }

            if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_DVR)
            {
                Logger.LogError(med, "Device not supported");
                return ResultCode.UnsupportedDevice;
            }

            if (this.odiDev == null)
            {
                Logger.LogError(med, "odiDev == null");
                return ResultCode.UnsupportedDevice;
            }

            if (this.odiDev.systemInfo == null)
            {
                Logger.LogError(med, "odiDev.systemInfo == null");
                return ResultCode.UnsupportedDevice;
            }

            if (this.odiDev.systemInfo.system3Info == null)
            {
                Logger.LogError(med, "odiDev.systemInfo.system3Info == null");
                return ResultCode.UnsupportedDevice;
            }

            try
            {
                IOADvrDevice dvrDevice = (IOADvrDevice)this.ioaDevice;
                dvrDevice.DisplayDownloadCompleted();
            }
            catch (Exception ex)
            {
                Logger.LogError(med, ex);
                return ResultCode.UnknownError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Gets the folder path list
        /// </summary>
        /// <param name="folderPathList"></param>
        /// <returns></returns>
        public ResultCode GetFolderPathList(out string[] folderPathList)
        {
            // General devices only. Paths are read for folders A through E in enum order; F and G
            // are never requested.
            MethodBase med = MethodBase.GetCurrentMethod();

            folderPathList = null;

            if (this.ioaDevice == null)
            {
                Logger.LogError(med, "this.ioaDevice == null");
                return ResultCode.InvalidHandle;
            }

            if (this.ioaDevice.DeviceType != oaDeviceType.OA_DEVICE_GENERAL)
            {
                Logger.LogError(med, "Unsupported device");
                return ResultCode.UnsupportedDevice;
            }

            List<string> folderPaths = new List<string>();
            try
            {
                IOAGeneralDevice generalDevice = (IOAGeneralDevice)this.ioaDevice;
                for (oaDeviceFolder folder = oaDeviceFolder.OA_DEVICE_FOLDER_A;
                    folder <= oaDeviceFolder.OA_DEVICE_FOLDER_E;
                    folder++)
                {
                    // Each returned path is added unchanged, without trimming or checking.
                    string path = generalDevice.get_FolderPath(folder);
                    folderPaths.Add(path);
                }
            }
            catch (Exception ex)
            {
                // UWP_E_NOT_ENUMERATED stops the loop early but still counts as Success, returning
                // the paths read before it. Any other error returns GetFolderPathError. In both
                // cases the finally block fills folderPathList with the partial list.
                COMException comException = ex as COMException;
                if (comException != null && comException.ErrorCode == UWP_E_NOT_ENUMERATED)
                {
                    // nothing to do
                    return ResultCode.Success;
                }
                Logger.LogError(med, ex);
                return ResultCode.GetFolderPathError;
            }
            finally
            {
                folderPathList = folderPaths.ToArray();
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Get WCS Download Files
        /// </summary>
        /// <param name="noGUIDList"></param>
        /// <param name="finishedOnly"></param>
        /// <param name="targetMedia"></param>
        /// <returns></returns>
        public List<IWCSDownloadDictation> GetWCSDownloadFiles(Dictionary<DeviceVoiceFolderNo, IReadOnlyList<string>> noGUIDList, bool finishedOnly, oaMediaType targetMedia)
        {
            // A file is returned when four conditions hold: its folder has a non-empty name list
            // in noGUIDList, its FileName matches one of those names ignoring case, it has
            // finished recording if finishedOnly is set, and its DssDownloadGUID is null or empty.
            // Each match is wrapped with the shared ioaFileControl. Any exception stops the scan
            // and returns the files found so far, so the result is never null.
            var result = new List<IWCSDownloadDictation>();
            try
            {
                foreach (DeviceVoiceFolderNo folderNo in Enum.GetValues(typeof(DeviceVoiceFolderNo)))
                {
                    if (noGUIDList.ContainsKey(folderNo))
                    {
                        var filenames = noGUIDList[folderNo];

                        if (filenames.Count > 0)
                        {
                            // Folders with no requested names are never enumerated on the device.
                            IOAEnumDvrFile enumDvr = this.GetFiles(this.DeviceVoiceFolderToAudiSDK(folderNo), targetMedia);

                            if (enumDvr != null && enumDvr.Count > 0)
                            {
                                // The enumerator is drained with Next() exactly Count times; the
                                // loop index only counts calls and does not address files.
                                for (int i = 0; i < enumDvr.Count; i++)
                                {
                                    IOADeviceFile file = enumDvr.Next();
                                    IOAFile audiFile = (IOAFile)file;

                                    if (filenames.Contains(audiFile.FileName, StringComparer.OrdinalIgnoreCase))
                                    {
                                        if (!finishedOnly ||
                                            audiFile.DssDictationStatus == oaDssDictationStatus.OA_DSS_DICTATION_STATUS_RECORDING_FINISHED)
                                        {
                                            var audiManuFile = (IOAManufacturerFile2)audiFile;
                                            if (audiManuFile != null && string.IsNullOrEmpty(audiManuFile.DssDownloadGUID))
                                            {
                                                result.Add(new WCSDownloadDictation(file, this.ioaFileControl));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), string.Empty, ex);
                return result;
            }
        }

        /// <summary>
        /// Returns the device's file enumerator for one folder; DVR and general devices filter by
        /// targetMedia, and media devices ignore it. A null device, another device type or any
        /// exception gives null, which is why GetWCSDownloadFiles checks for it.
        /// </summary>
        public IOAEnumDvrFile GetFiles(oaDeviceFolder folder, oaMediaType targetMedia)
        {
            IOAEnumDvrFile enumDvr = null;
            try
            {
                if (this.ioaDevice == null)
                {
                    return enumDvr;
                }

                if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_DVR)
                {
                    enumDvr = ((IOADvrDevice)this.ioaDevice).GetFileList(targetMedia, folder);
                }
                else if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_GENERAL)
                {
                    enumDvr = ((IOAGeneralDevice)this.ioaDevice).GetFileList(targetMedia, folder);
                }
                else if (this.ioaDevice.DeviceType == oaDeviceType.OA_DEVICE_MEDIA)
                {
                    enumDvr = ((IOAMediaDevice)this.ioaDevice).GetFileList(folder);
                }

                return enumDvr;
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), ex);
                return enumDvr;
            }
        }

        #endregion Others
    }
}
