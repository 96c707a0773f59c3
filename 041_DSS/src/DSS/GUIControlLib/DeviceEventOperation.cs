/*
 * Runs recorder commands for the GUI: downloads from a recorder's folders into the PC folders of
 * the same type, switching a recorder's mode or storage side, clock sync, settings and wizard
 * entry, the foot switch status icon, and auto-download retries. Most commands follow the same
 * order. A check method runs first, then introStop is raised to halt playback (downloads also
 * raise CloseMP3). The device is then taken either from the argument or from
 * ContentList.CurrentView, an AutoCriticalSection is held around it, and the work goes to Device
 * or FileOperation. The download methods rebuild the shared source and destination folder lists on
 * every call. Progress handlers update the status bar, and the completion handler stops the
 * progress display for upload commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.FileOperationLib;
using DSS.DictationLib;
using DSS.DeviceOperation;
using System.Threading;
using DSS.GUIResourceLib;
using DSS.FolderLib;
using DSS.WorkflowLib;
using DSS;
using DSS.UtilityLib;
using DSS.CommonGUILib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// デバイスに対する処理を記述するクラスです。
    /// </summary>
    public class DeviceEventOperation : EventOperation
    {
        /// <summary>
        /// Taken from AppCoreModule once, in the constructor. When that returns null, the
        /// completion handler is never attached.
        /// </summary>
        private FileOperationLib.FileOperation fileoperation; //FileOperationライブラリクラス
        /// <summary>
        /// Recorder-side source folders for the next DownloadFromDevice call. DownloadFolder and
        /// DownloadAll replace this list on every call, so it only holds the folders of the latest
        /// request.
        /// </summary>
        private List<FolderReference> srcFolderList; // DL用追加プロパティ :社員フォルダ
        /// <summary>
        /// PC-side counterparts of srcFolderList, looked up by folder type through
        /// FileOperation.GetFolder. DownloadAll adds only non-null folders, so this list can be
        /// shorter than srcFolderList.
        /// </summary>
        private List<FolderReference> destFolderList; // DL用追加プロパティ :社員フォルダ
        /// <summary>
        /// Holds the single foot switch icon under FSConnectIconName in 32-bit colour, so its alpha
        /// channel is kept. SetStatusBarFootSwitch looks it up again by that key.
        /// </summary>
        private ImageList imageList;	// FootSwitch用ステータスバー 

        private Device uploadDevice;
        private FolderReference uploadFolder;

        /// <summary>
        /// Raised with true before most commands touch a recorder. It is null when nobody
        /// subscribed, so every raise is guarded.
        /// </summary>
        public event IntroScanStopEvent introStop;
        /// <summary>
        /// Raised only by the three download methods, before any folder is read, so a file playing
        /// from the recorder is closed first.
        /// </summary>
        public event CloseMP3InDeviceEvent CloseMP3;

        /// <summary>
        /// Together with cGET_DOWNLOAD_INTERVAL this gives 2000 / 100 = 20 passes of about 100 ms
        /// each in SynchronizeDateTime's wait branch.
        /// </summary>
        const int cGET_DOWNLOAD_WAIT = 2000;
        /// <summary>
        /// Also the pause between ExecuteAutoDownload retries: 20 tries with 100 ms sleeps make
        /// about two seconds of waiting at most.
        /// </summary>
        const int cGET_DOWNLOAD_INTERVAL = 100;

        /// <summary>
        /// Key of the foot switch icon. It is used both to load the image from GUIResourceLib and
        /// to find it in imageList, so both uses depend on this one string.
        /// </summary>
        string FSConnectIconName = "DM_TM_Icon_FootSwitchConnection_22";

        public DeviceEventOperation()
        {
            //FileOperationライブラリのオブジェクトを取得．
            fileoperation = AppCoreModule.GetFileOperation();

            // The image list is built before the fileoperation check, so the foot switch icon
            // exists even when no FileOperation object was obtained.
            imageList = new ImageList();
            imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imageList.Images.Add(this.FSConnectIconName, GUIResourceLib.Accessor.GetImage(this.FSConnectIconName));


            if (fileoperation == null)
            {
                return;
            }
            // The handler stops the progress display when an upload command finishes. With
            // fileoperation null, this line and the log line below are skipped.
            fileoperation.AsyncCommandConmpleted += new AsyncCommandCompletedEventHandler(fileoperation_AsyncCommandConmpleted);

            Log.Output(Log.LogType.Info, "DeviceEventOperation", "DeviceEventOperation", "コンストラクタがコールされた");
        }

        public Device UploadDevice
        {
            get { return uploadDevice; }
            set { uploadDevice = value; }
        }
        public FolderReference UploadFolder
        {
            get { return uploadFolder; }
            set { uploadFolder = value; }
        }

        /// <summary>
        /// フォルダタイプを指定してフォルダダウンロードを実行します。
        /// </summary>
        /// <param name="ID">folder type</param>
        public void DownloadFolder(FileOperationLib.FolderType ID, Device oneDevice = null)
        {
            bool enable = false;
            // Each of FolderA to FolderG is passed unchanged to DownloadFolderCheck, which returns
            // true. Any other folder type leaves enable false, so the method returns before
            // playback is stopped.
            switch (ID)
            {
                case FileOperationLib.FolderType.FolderA:
                    enable = DownloadFolderCheck(FileOperationLib.FolderType.FolderA);
                    break;
                case FileOperationLib.FolderType.FolderB:
                    enable = DownloadFolderCheck(FileOperationLib.FolderType.FolderB);
                    break;
                case FileOperationLib.FolderType.FolderC:
                    enable = DownloadFolderCheck(FileOperationLib.FolderType.FolderC);
                    break;
                case FileOperationLib.FolderType.FolderD:
                    enable = DownloadFolderCheck(FileOperationLib.FolderType.FolderD);
                    break;
                case FileOperationLib.FolderType.FolderE:
                    enable = DownloadFolderCheck(FileOperationLib.FolderType.FolderE);
                    break;
                case FileOperationLib.FolderType.FolderF:
                    enable = DownloadFolderCheck(FileOperationLib.FolderType.FolderF);
                    break;
                case FileOperationLib.FolderType.FolderG:
                    enable = DownloadFolderCheck(FileOperationLib.FolderType.FolderG);
                    break;
            }
            if (!enable) return;

            if (introStop != null) introStop(true);

            //MP3を閉じる処理を実行する
            if (CloseMP3 != null)
            {
                CloseMP3();
            }

            // DL用追加
            srcFolderList = new List<FolderReference>();
            destFolderList = new List<FolderReference>();

            ResultCode resultCode;

            Device selectDev = null;
            // A device passed by the caller is used as it is, without looking at the list view.
            if (oneDevice != null)
            {
                selectDev = oneDevice;
            }
            else
            {
                // The menu's: the recorder whose folder the list shows, as DownloadAll takes it.
                selectDev = ContentList.CurrentView.Device;
            }


            // selectDev stays null when no device is passed and the list shows no recorder. It is
            // handed to CheckFileExchange as it is, and then dereferenced below.
            if (!CommonMethods.CheckFileExchange(selectDev))
            {
                return;
            }


            //デバイス内のファイルのダウンロードを行う．

            // 追加
            FolderReference destFolder = null;

            //ダウンロード先のフォルダの取得
            fileoperation.GetFolder(out destFolder, ID);
            //オブジェクト参照をダウンロード先フォルダに追加
            destFolderList.Add(destFolder);
            // The source is the recorder's folder of that type.
            FolderReference deviceFolder = deviceTree.GetDeviceFolder(selectDev);
            // Find returns the first subfolder whose FolderType equals ID. If there is no such
            // subfolder, or no top folder for the recorder, the method returns without
            // downloading. Example: ID FolderB on a recorder with FolderA and FolderB subfolders
            // picks the FolderB one.
            FolderReference srcFolder = (deviceFolder == null) ? null : deviceFolder.SubFolders.Find(folder => folder.FolderType == ID);
            if (srcFolder == null) return;
            srcFolderList.Add(srcFolder);


            // DL用追加
            if (srcFolderList == null || destFolderList == null)
            {
                return;
            }
            // Read-only mode is read from the recorder itself here, while DownloadSelectedFiles
            // takes it from DataLossPrevention.Enables.
            bool isreadonly = selectDev.EnablesReadOnlyMode();

            CommandSpecification cmdspec;
            // Each list holds exactly one folder at this point: the PC folder and the recorder
            // folder of type ID.
            resultCode = fileoperation.DownloadFromDevice(srcFolderList, destFolderList, isreadonly, out cmdspec);

            // The download's result code goes to ErrorMessageShow under the FileOperation module
            // type. DownloadAll drops its result instead.
            CommonMethods.ErrorMessageShow(DSS.GUIControlLib.CommonMethods.CommandModuleType.FileOperation, resultCode);

            Log.Output(Log.LogType.Info, "DeviceEventOperation", "DownloadFolder", "メソッド終了");
        }

        /// <summary>
        /// 選択されているファイルをダウンロードする．出力フォルダはデバイフォルダである．
        /// </summary>
        public void DownloadSelectedFiles()
        {
            //コマンド実行の条件を満たしているか確認する．
            if (!DownloadSelectedFilesCheck())
            {
                return;
            }

            if (introStop != null) introStop(true);

            //MP3を閉じる処理を実行する
            if (CloseMP3 != null)
            {
                CloseMP3();
            }

            //コンテンツリストから，コマンド実行対象項目（ファイルが選択されている場合はファイル，フォルダが選択されている場合はそこに含まれる全てのファイル）を取得する．

            ResultCode resultCode;
            // The shown folder is the source, and its FolderType selects the PC destination of the
            // same type. Example: a view of a recorder's FolderC downloads into the PC's FolderC
            // folder.
            FolderReference inputFolder = ContentList.Folder;
            List<DictationReference> inputDictationList = ContentList.SelectedDictations;
            FolderReference outputFolder = null;

            //ダウンロード先のフォルダの取得
            if (inputFolder != null) fileoperation.GetFolder(out outputFolder, inputFolder.FolderType);

            //デバイス内のファイルのダウンロードを行う．

            if (outputFolder == null || inputFolder == null)
            {
                return;
            }
            // Read-only mode here follows the DataLossPrevention setting, not the recorder's own
            // mode.
            bool isreadonly = DataLossPrevention.Enables;

            CommandSpecification cmdspec = null;
            resultCode = fileoperation.DownloadFilesFromDevice(inputFolder, inputDictationList, outputFolder, isreadonly ,out cmdspec);

            CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, resultCode);

            Log.Output(Log.LogType.Info, "DeviceEventOperation", "DownloadSelectedFiles", "メソッド終了");
        }

        /// <summary>
        /// デバイス内の有効なファイルを全てダウンロードする．出力フォルダはデバイスフォルダである．
        /// </summary>
        /// <param name="oneDevice">選択したデバイス</param>
        public void DownloadAll(Device oneDevice = null)
        {
            // Playback is stopped before a device is chosen, so it stops even when the method then
            // returns for lack of a device.
            if (introStop != null) introStop(true);

            //MP3を閉じる処理を実行する
            if (CloseMP3 != null)
            {
                CloseMP3();
            }

            Device selectDev = null;

            //ダウンロードするフォルダ情報を取得
            srcFolderList = new List<FolderReference>();
            destFolderList = new List<FolderReference>();
            // The shown recorder is used if CheckFileExchange accepts it. The caller's device is
            // used only when the list shows neither a folder nor a device. Example: with a PC
            // folder shown (Folder set, Device null), neither case applies, selectDev stays null
            // and nothing is downloaded.
            if (ContentList.CurrentView.Device != null)
            {
                if (CommonMethods.CheckFileExchange(ContentList.CurrentView.Device))
                {
                    selectDev = ContentList.CurrentView.Device;
                }
            }
            if (ContentList.CurrentView.Folder == null && ContentList.CurrentView.Device == null)
            {
                selectDev = oneDevice;
            }

            if (selectDev == null)
            {
                return;
            }
            // The sources are the recorder's folders.
            FolderReference deviceFolder = deviceTree.GetDeviceFolder(selectDev);
            // Every subfolder of the recorder becomes a source, null entries included; the loop
            // below skips the null ones.
            if (deviceFolder != null) srcFolderList.AddRange(deviceFolder.SubFolders);

            //フォルダ参照の出力フォルダを取得し，音声及びメッセージファイルフォルダをコンテンツリストに追加する．
            foreach (FolderReference src in srcFolderList)
            {
                if (src != null)
                {

                    FolderReference destFolder = null;
                    fileoperation.GetFolder(out destFolder, src.FolderType);
                    // A source type with no PC folder gets no destination entry, which is how the
                    // two lists can differ in length.
                    if (destFolder != null)
                    {
                        destFolderList.Add(destFolder);
                    }
                }
            }

            //デバイス内のファイルのダウンロードを行う．
            bool isreadonly = selectDev.EnablesReadOnlyMode();

            CommandSpecification cmdspec;
            // The returned result code is discarded, so no error message is shown from this
            // method.
            fileoperation.DownloadFromDevice(srcFolderList, destFolderList,  isreadonly, out cmdspec);

            Log.Output(Log.LogType.Info, "DeviceEventOperation", "DownloadAll", "メソッド終了");
        }

        /// <summary>
        /// ファイルをアップロードする．
        /// </summary>
        /// 
        public void UploadFiles()
        {
            // UploadSelectedFiles logs and then stops at its check, which returns false for any
            // device.
            UploadSelectedFiles(null);
        }

        /// <summary>
        /// デバイスのモードを切り換える．
        /// </summary>
        /// 
        public void ChangeDevice()
        {
            // With null, ChangeDeviceMode can only use the recorder shown in the list.
            ChangeDeviceMode(null);
        }

        /// <summary>
        /// デバイスとコンピューターの時刻を同期する．
        /// </summary>
        ///
        public void Synchronize()
        {
            // With null, SynchronizeDateTime falls back to ContentList.CurrentView.Device.
            SynchronizeDateTime(null);
        }

        /// <summary>
        /// デバイス情報を表示する．
        /// </summary>
        /// 
        public void Deviceset()
        {
            // With null, the LAN device check in DeviceSettings is skipped and only the
            // communication check runs.
            DeviceSettings(null);
        }

        /// <summary>
        /// ウィザード機能
        /// </summary>
        ///
        public void Devicewizard()
        {
            // DeviceWizard does not read its device argument; the null only fills the parameter.
            DeviceWizard(null);
        }

        /// <summary>
        /// 表面と裏面を切り替える．
        /// </summary>
        /// 
        public void ChangeStorage()
        {
            // With null, ChangeStorageMedia has no device and passes null to AutoCriticalSection.
            ChangeStorageMedia(null);
        }

        /// <summary>
        /// アップロード項目の確認ダイアログを表示し，OKならアップロードを行う
        /// </summary>
        public void UploadSelectedFiles(Device device)
        {
            //Log
            Log.Output(Log.LogType.Info, "DeviceEventOperation", "UploadSelectedFiles", "メソッドがコールされた");

            //挿入可能かどうか確認
            if (!UploadSelectedFilesCheck(device)) return;

            if (introStop != null) introStop(true);
        }

        /// <summary>
        /// デバイスのモードを切り換える．
        /// </summary>
        /// <param name="device">操作対象のデバイス情報</param>
        public void ChangeDeviceMode(Device device)
        {
            Device selectDev = null;

            //コマンド実行の条件を満たしているか確認する．
            if (!ChangeDeviceModeCheck())
            {
                return;
            }

            if (introStop != null) introStop(true);

            // Same device choice as DownloadAll: the shown recorder if file exchange is allowed,
            // otherwise the argument only when the list shows nothing.
            if (ContentList.CurrentView.Device != null)
            {
                if (CommonMethods.CheckFileExchange(ContentList.CurrentView.Device))
                {
                    selectDev = ContentList.CurrentView.Device;
                }
            }
            if (ContentList.CurrentView.Folder == null && ContentList.CurrentView.Device == null)
            {
                selectDev = device;
            }

            // The using block disposes the section on every exit from it, including the two early
            // returns below.
            using (AutoCriticalSection acs = new AutoCriticalSection(selectDev))
            {
                // A section that cannot be entered is logged as a null device and ends the
                // command.
                if (!acs.IsEnable())
                {
                    Log.Output(Log.LogType.Info, "DeviceEventOperation", "ChangeDeviceMode", "選択したデバイス情報がNULL");
                    return;
                }

                if (!CommonMethods.GetCanChangeDeviceMode(selectDev))
                {
                    Log.Output(Log.LogType.Info, "DeviceEventOperation", "ChangeDeviceMode", "ModeChange不可");
                    return;
                }

                uint currentDevMode = 0;
                uint modeSetSup = 0;

                //現在のモードを取得する．
                selectDev.GetMode(out currentDevMode);
                selectDev.GetSupportSetMode(out modeSetSup);
                // The current mode is 039's SetModeKind code (the audio device mode has the
                // HIDAudio bit, as has the HID only mode), the modes it can change to are
                // SupportSetModeKind bits. A recorder that can be a composite device switches
                // between that and the drive; one that can't, from the drive to the audio device.
                if ((currentDevMode & (uint)SetModeKind.HIDAudio) == 0)
                {//ADMODE以外なら、HS->STD
                    // Example: a composite-capable recorder already in Composite mode goes back to
                    // Storage; in any other non-audio mode it goes to Composite.
                    if ((modeSetSup & (uint)SupportSetModeKind.Composite) != 0)
                    {
                        if (currentDevMode != (uint)SetModeKind.Composite)
                        {
                            selectDev.SetMode(SetModeKind.Composite);
                        }
                        else
                        {
                            selectDev.SetMode(SetModeKind.Storage);
                        }
                    }
                    else if ((currentDevMode & (uint)SetModeKind.Storage) != 0)
                    {
                        // Storage bit set and no composite support: the recorder is switched to
                        // audio device mode.
                        selectDev.SetMode(SetModeKind.HIDAudio);
                    }
                    else
                    {
                        // Neither the Storage bit nor composite support: Storage is set.
                        selectDev.SetMode(SetModeKind.Storage);
                    }
                }

                // A recorder whose mode has the HIDAudio bit arrives here without any SetMode
                // call.
                Log.Output(Log.LogType.Info, "DeviceEventOperation", "ChangeDeviceMode", "メソッド終了");
            }
        }

        /// <summary>
        /// デバイスとコンピューターの時刻を同期する．
        /// </summary>
        /// <param name="device">操作対象のデバイス情報</param>
        public void SynchronizeDateTime(Device device)
        {
            DeviceTypeKind deviceType = default(DeviceTypeKind);

            //コマンド実行の条件を満たしているか確認する．
            if (!SynchronizeDateTimeCheck())
            {
                return;
            }

            if (introStop != null) introStop(true);

            // The time is taken once, before any locking, so the recorder gets exactly the value
            // the dialog later shows.
            DateTime currentDateTime = DateTime.Now;

            //操作対象となるデバイスを取得する．
            // The menu's: the recorder whose folder the list shows, as DownloadAll takes it.
            if (device == null) device = ContentList.CurrentView.Device;
            // Holds at most one recorder, the one chosen above, and only if it passes both section
            // checks.
            List<Device> selectDevices = new List<Device>();
            if (device != null)
            {
                using (AutoCriticalSection acs = new AutoCriticalSection(device))
                {
                    if (!acs.IsEnable())
                    {
                        return;
                    }

                    device.GetType(out deviceType);

                    
                    // Only these two device types get their clock set. Any other type leaves the
                    // list empty, so neither the dialog nor the wait loop runs.
                    if (deviceType == DeviceTypeKind.MinozaGeneral || deviceType == DeviceTypeKind.MinozaDVR)
                    {
                        // The storage section is entered here only to test it. It is released
                        // before the loop below opens its own section on the same object.
                        using (AutoCriticalSection acs2 = new AutoCriticalSection(device.storageDev))
                        {
                            if (acs2.IsEnable())
                            {
                                selectDevices.Add(device);
                            }
                        }
                    }
                }
            }
            if (selectDevices == null)
            {
                Log.Output(Log.LogType.Warn, "DeviceEventOperation", "SynchronizeDateTime", "処理対象デバイスがない。リターン");
                return;
            }

            for (int devIndex = 0; devIndex < selectDevices.Count; devIndex++)
            {
                // A fresh section on storageDev guards the write. If it cannot be entered, that
                // recorder is skipped without a message.
                using (AutoCriticalSection acs = new AutoCriticalSection(selectDevices[devIndex].storageDev))
                {
                    if (acs.IsEnable())
                    {
                        //デバイスの時計とパソコンの時計を同期する．
                        selectDevices[devIndex].storageDev.SetDate(currentDateTime);
                    }
                }

            }

            // With this flag set to true, the dialog branch is taken whenever the list has a
            // recorder.
            bool isSuccessSetDate = true; 

            //同期できたら、時間をダイアログで表示する
            if (selectDevices.Count >= 1 && isSuccessSetDate == true)
            {
                //自動戻りのメッセージボックスに、設定時間を表示する。
                PopupDialog splashForm = new PopupDialog();
                // DateTime.ToString formats the time with the current culture's date and time
                // pattern.
                splashForm.SetText(currentDateTime.ToString(), 14.25f, true);
                
                //StartPositionがDLP-Dictationメインウィンドウの場合、メインウィンドウ表示中のみ自動戻り起動できる
                //メインウィンドウがNotfoundの場合は、フォームが表示されない。
                if (CommonMethods.ShowMainWindow)
                {
                    splashForm.StartPosition = FormStartPosition.CenterParent;
                }
                else
                {
                    splashForm.StartPosition = FormStartPosition.CenterScreen;
                }
                // ShowDialog blocks until the dialog closes. A form shown modally is not disposed
                // when it closes, hence the Dispose call.
                splashForm.ShowDialog();
                splashForm.Dispose();
            }
            else if (selectDevices.Count >= 1 && isSuccessSetDate == false)
            {
                // 20 passes of DoEvents and a 100 ms sleep keep the UI pumping messages for about
                // two seconds.
                for (uint i = 0; i < (uint)(cGET_DOWNLOAD_WAIT / cGET_DOWNLOAD_INTERVAL); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(cGET_DOWNLOAD_INTERVAL);
                }
            }
            Log.Output(Log.LogType.Info, "DeviceEventOperation", "SynchronizeDateTime", "メソッド終了");
        }

        /// <summary>
        /// 面の切り換えを行います．
        /// </summary>
        /// <param name="imputDevice">操作対象のデバイス情報</param>
        public void ChangeStorageMedia(Device imputDevice)
        {
            Device selectDev = null;

            //コマンド実行の条件を満たしているか確認する．
            if (!ChangeStorageMediaCheck())
            {
                return;
            }

            if (introStop != null) introStop(true);

            // Only the passed device is used; the list view's device is not considered here.
            if (imputDevice != null)
            {
                selectDev = imputDevice;
            }

            
            // The section is taken on the Storage object kind, with selectDev passed in as it is,
            // null included.
            using (AutoCriticalSection acs = new AutoCriticalSection(selectDev, DeviceObjectKind.Storage))
            {
                if (!acs.IsEnable())
                {
                    return;
                }

                // Non-DVR recorders return here with no change.
                if (!selectDev.IsDvrDevice())
                {
                    return;
                }

                DeviceTypeKind currentDeviceType = default(DeviceTypeKind);
                //操作対象となるデバイスのタイプを取得する．
                selectDev.GetType(out currentDeviceType);

                //現在の面を取得する．
                MediaSetting currentMedia = (MediaSetting)250;
                // Both device types swap the same way: Internal becomes Removal and Removal
                // becomes Internal. If GetActiveMedia leaves currentMedia at its initial value
                // 250, the method returns without logging. Any other value sets nothing but still
                // logs.
                if (currentDeviceType == DeviceTypeKind.MinozaGeneral)
                {
                    selectDev.storageDev.GetActiveMedia(out currentMedia);

                    //切り換え先の面を決定する．
                    if (currentMedia == MediaSetting.Internal)
                    {
                        selectDev.storageDev.SetActiveMedia(MediaSetting.Removal);
                    }
                    else if (currentMedia == MediaSetting.Removal)
                    {
                        selectDev.storageDev.SetActiveMedia(MediaSetting.Internal);
                    }
                    else if (currentMedia == (MediaSetting)250)
                    {
                        return;
                    }

                }
                else if (currentDeviceType == DeviceTypeKind.MinozaDVR)
                {
                    selectDev.storageDev.GetActiveMedia(out currentMedia);

                    //切り換え先の面を決定する．
                    if (currentMedia == MediaSetting.Internal)
                    {
                        selectDev.storageDev.SetActiveMedia(MediaSetting.Removal);
                    }
                    else if (currentMedia == MediaSetting.Removal)
                    {
                        selectDev.storageDev.SetActiveMedia(MediaSetting.Internal);
                    }
                    else if (currentMedia == (MediaSetting)250)
                    {
                        return;//noDev
                    }

                }

                // Device types other than the two above also reach this line with no side changed.
                Log.Output(Log.LogType.Info, "DeviceEventOperation", "ChangeStorageMedia", "メソッド終了");
            }
        }

        /// <summary>
        /// デバイス情報を表示する．
        /// </summary>
        /// <param name="device">操作対象のデバイス情報</param>
        public void DeviceSettings(Device device)
        {
            //コマンド実行の条件を満たしているか確認する．
            if (!DeviceSettingsCheck())
            {
                return;
            }

            //LAN型デバイスの場合
            Device selectDev = device;
            DeviceTypeKind deviceType = default(DeviceTypeKind);
            // Only a recorder passed in is checked; a null device skips straight to the
            // communication check.
            if (selectDev != null)
            {
                // Any exception from these queries is swallowed, so a failing query lets the
                // method go on as for a non-LAN recorder.
                try
                {
                    if (selectDev.IsLinuxDevice())
                    {
                        selectDev.GetType(out deviceType);

                        // A LAN-type device returns here before introStop, so playback is not
                        // stopped for it.
                        if (deviceType == DeviceTypeKind.LAN_DEV)
                        {
                            // このスコープではLAN型の拡張機能は存在せず、スキップ
                            return;
                        }
                    }
                }
                catch
                {
                }
            }

            if (introStop != null) introStop(true);

            //リモートの場合、以下の処理をスキップ
            if (RemoteSession.Session != RemoteMode.TcpIpClient)
            {
                // In a TCP/IP client remote session the whole communication check is skipped.
                DeviceController deviceCntl = DeviceController.GetInstance();
                if (deviceCntl != null)
                {
                    //通信エラーのデバイスをリストから削除する．
                    Device[] devices = { };
                    deviceCntl.GetDeviceList(out devices);
                    bool commErrorExist = false;
                    // Each recorder failing IsCommunicationEnable is disconnected through the
                    // controller using its handle and event device type. The loop keeps going, so
                    // several recorders can be removed in one pass.
                    foreach (Device iDevice in devices)
                    {
                        if (!iDevice.IsCommunicationEnable())
                        {
                            Log.Output(Log.LogType.Error, "DeviceEventOperation", "DeviceSettings", "デバイスとの通信エラー発生");
                            commErrorExist = true;
                            uint deviceTypeCode = iDevice.GetEventDeviceType();
                            deviceCntl.ProcessDisConnectDevice(iDevice.GetDeviceHandle(), deviceTypeCode);
                        }
                    }
                    // One message is shown however many recorders were removed; for example, two
                    // failing recorders still give a single error box.
                    if (commErrorExist)
                    {
                        MessageBox.Show(Glossary.GetString(2225), Glossary.GetString(1028), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            var optionManager = UtilDataManager.GetInstance().OptionManager;

            Log.Output(Log.LogType.Info, "DeviceEventOperation", "DeviceSettings", "メソッド終了");
        }

        /// <summary>
        /// デバイスセットアップウィザードを表示する．
        /// </summary>
        /// <param name="device">操作対象のデバイス情報</param>
        public void DeviceWizard(Device device)
        {
            //コマンド実行の条件を満たしているか確認する．
            if (!DeviceWizardCheck())
            {
                return;
            }

            if (introStop != null) introStop(true);


            if (RemoteSession.Session != RemoteMode.TcpIpClient)
            {
                // Same communication check and disconnect loop as DeviceSettings.
                DeviceController deviceCntl = DeviceController.GetInstance();
                if (deviceCntl != null)
                {
                    //通信エラーのデバイスをリストから削除する．
                    Device[] devices = { };
                    deviceCntl.GetDeviceList(out devices);
                    bool commErrorExist = false;
                    foreach (Device iDevice in devices)
                    {
                        if (!iDevice.IsCommunicationEnable())
                        {
                            Log.Output(Log.LogType.Error, "DeviceEventOperation", "DeviceWizard", "デバイスとの通信エラー発生");
                            commErrorExist = true;
                            uint deviceTypeCode = iDevice.GetEventDeviceType();
                            deviceCntl.ProcessDisConnectDevice(iDevice.GetDeviceHandle(), deviceTypeCode);
                        }
                    }
                    if (commErrorExist)
                    {
                        MessageBox.Show(Glossary.GetString(2225), Glossary.GetString(1028), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            var optionManager = UtilDataManager.GetInstance().OptionManager;
            Log.Output(Log.LogType.Info, "DeviceEventOperation", "DeviceWizard", "メソッド終了");
        }

        /// <summary>
        /// フットスイッチ設定を行います。
        /// </summary>
        public void FootSwitchSettings()
        {
            //コマンド実行の条件を満たしているか確認する．
            if (!FootSwitchSettingsCheck())
            {
                return;
            }

            if (introStop != null) introStop(true);
        }

        /// <summary>
        /// Returns true for every folder type, so DownloadFolder's switch alone decides which types
        /// go ahead.
        /// </summary>
        public bool DownloadFolderCheck(FileOperationLib.FolderType  ID)
        {
            return true;
        }
        public bool DownloadSelectedFilesCheck()
        {
            return true; 
        }

        public bool DownloadAllCheck()
        {
            return true;
        }

        /// <summary>
        /// ファイルアップロードのチェック
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool UploadSelectedFilesCheck(Device device = null)
        {
            // Returns false for every device, which ends UploadSelectedFiles right after its log
            // line.
            return false;
        }

        /// <summary>
        /// デバイスのモードを切り換えチェック．
        /// </summary>
        public bool ChangeDeviceModeCheck()
        {
            return true;
        }

        /// <summary>
        /// 面の切り替え確認
        /// </summary>
        public bool ChangeStorageMediaCheck()
        {
            return true;

        }

        /// <summary>
        /// デバイスとコンピューターの時刻を同期する実行条件のチェック
        /// </summary>
        public bool SynchronizeDateTimeCheck()
        {

            return true;
        }

        /// <summary>
        /// デバイス情報を表示するの実行条件のチェックを実行する．
        /// </summary>
        public bool DeviceSettingsCheck()
        {
            return true;
        }

        /// <summary>
        /// デバイスセットアップウィザードの実行条件をチェックする．
        /// </summary>
        public bool DeviceWizardCheck()
        {
            //ライセンスがDemo状態,-T,-L,-A,-N,-W -WL,-WA,-WNでは無効にする
            if (CommonMethods.IsOptionDisable())
            {
                return false;
            }

            // Refusals are checked in order: disabled-option license first, then a Local license
            // type, then the external wizard setting. The first match returns false.
            if (CommonMethods.LicenseType == CommonMethods.LicenseCheckType.Local)
            {
                return false;
            }

            //デバイスセットアップウィザード表示が禁止なオプション設定だったら        
            if (OptionManagement.ExternalSettings.IsDisabledDeviceSetupWizard())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// フットスイッチ設定の実行条件をチェックする．
        /// </summary>
        public bool FootSwitchSettingsCheck()
        {
            return true;
        }
        public void SetStatusBarFootSwitch()
        {
            Log.Output(Log.LogType.Info, "DeviceEventOperation", "SetStatusBarFootSwitch", "メソッドがコールされた(FootSwitch追加を検知)");
            // IndexOfKey returns -1 when no image has this key, and then the status bar is left
            // untouched.
            int iIndex = imageList.Images.IndexOfKey(this.FSConnectIconName);
            if (iIndex != -1)
            {
                Image image = imageList.Images[iIndex];
                //TypeMのみ対象
                if (StatusStripBar != null && UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.LocalMic)
                {
                    // Slot 3 holds the foot switch icon; DeleteStatusBarFootSwitch clears the same
                    // slot.
                    StatusStripBar.SetImage(3, image);
                    // Each call that reaches here adds the handler again. C# events keep duplicate
                    // subscriptions, so after two calls a click on the icon opens DeviceSettings
                    // twice.
                    StatusStripBar.FootSwitchShowEvent += StatusStripBar_FootSwitchShowEvent;
                }
            }
        }

        /// <summary>
        /// Opens DeviceSettings with no device, so its LAN check is skipped.
        /// </summary>
        private void StatusStripBar_FootSwitchShowEvent(object sender, EventArgs e)
        {
            DeviceSettings(null);
        }

        public void DeleteStatusBarFootSwitch()
        {
            //TypeMのみ対象
            if(UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.LocalMic)
            { 
                Log.Output(Log.LogType.Info, "DeviceEventOperation", "DeleteStatusBarFootSwitch", "メソッドがコールされた(FootSwitch削除を検知)");
                // A null image clears the icon set by SetStatusBarFootSwitch; other module types
                // leave the bar unchanged.
                StatusStripBar.SetImage(3, null);
            }
        }
        #region 親クラスのオーバーライドメソッド
        /// <summary>
        /// Does nothing when the option manager is uploaded.
        /// </summary>
        protected override void OptionManagerUploaded(object sender, EventArgs e)
        {
           
        }
        #endregion
        #region ファイルオペレーション通信のイベントハンドル

        /// <summary>
        /// ファイルオペレーション通信中にイベントが発生した場合実行されるイベントハンドラ(デバイス->PC)(  ダウンロード中にメッセージボックス表示急処理完了時再試行しない)
        /// </summary>
        /// <param name="sender">非同期コマンドを実行したインスタンス</param>
        /// <param name="e">進捗状況状態クラス</param>
        private void fileOperation_UpdateProgressDownloadFilesFromDevice(object sender, UpdateProgressEventArgs e)
        {
            //中断ボタンが押されていればexceptionを発生させ，プログレスバーを非表示にする．
            if (ProgressCancel)
            {
                // The cancel flag is cleared after one use, so the next transfer starts
                // uncancelled. Returning here skips the status and progress updates for this
                // event.
                e.Cancel = true;
                ProgressCancel = false;
                return;
            }


            // At 100 or more the status bar returns to its default. Below that, slot 1 shows the
            // device-to-PC text on every update.
            if (e.Progress >= 100)
            {
                StatusStripBar.SetDefaultStatus();
            }
            else
            {
                StatusStripBar.SetText(1, DSS.GUIResourceLib.Glossary.GetString(StringKindID.ID_FO_STATUS_DEV2COMPUTER));
                
            }

            //プログレスバーに進行状況を通知します．
            UpdateProgress(ProgressType.DownloadFilesFromDevice, sender, e);

        }

        /// <summary>
        /// Same steps as the handler above, but progress is reported as DownloadFromDevice.
        /// </summary>
        private void fileOperation_UpdateProgressDownloadFromDevice(object sender, UpdateProgressEventArgs e)
        {

            //中断ボタンが押されていればexceptionを発生させ，プログレスバーを非表示にする．
            if (ProgressCancel)
            {
                e.Cancel = true;
                ProgressCancel = false;
                return;
            }

            if (e.Progress >= 100)
            {
                StatusStripBar.SetDefaultStatus();
            }
            else
            {
                StatusStripBar.SetText(1, DSS.GUIResourceLib.Glossary.GetString(StringKindID.ID_FO_STATUS_DEV2COMPUTER));
                

            }
            //プログレスバーに進行状況を通知します．
            UpdateProgress(ProgressType.DownloadFromDevice, sender, e);

        }

        /// <summary>
        /// ファイルオペレーション通信中にイベントが発生した場合実行されるイベントハンドラ(PC->デバイス)
        /// </summary>
        /// <param name="sender">非同期コマンドを実行したインスタンス</param>
        /// <param name="e">進捗状況状態クラス</param>
        private void fileOperation_UpdateProgressUploadToDevice(object sender, UpdateProgressEventArgs e)
        {
            //中断ボタンが押されていればexceptionを発生させ，プログレスバーを非表示にする．
            if (ProgressCancel)
            {
                e.Cancel = true;
                ProgressCancel = false;
                return;
            }

            // Same pattern, with the PC-to-device text and the UpdateToDevice progress type.
            if (e.Progress >= 100)
            {
                StatusStripBar.SetDefaultStatus();
            }
            else
            {                
                StatusStripBar.SetText(1, DSS.GUIResourceLib.Glossary.GetString(StringKindID.ID_FO_STATUS_COMPUTER2DEV));
            }
            //プログレスバーに進行状況を通知します．
            UpdateProgress(ProgressType.UpdateToDevice, sender, e);
        }

        /// <summary>
        ///  非同期Commandの終了イベントを受け取り、プログレスダイアログを閉じる。
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント情報</param>
        private void fileoperation_AsyncCommandConmpleted(object sender, AsyncCommandCompletedEventArgs e)
        {
            AsyncCommand command = e.CommandKind;

            // Only upload and commit commands stop the progress display. Download completions and
            // other commands fall to default and do nothing here.
            switch (command)
            {
                case AsyncCommand.UploadToDevice:
                case AsyncCommand.UploadFilesAndCommitFromMediaCardToDevice:
                case AsyncCommand.UploadFilesAndCommitFromMediaCardToMediaCard:
                    ProgressStop();
                    break;
                case AsyncCommand.UploadFilesAndCommitFromDeviceToDevice:
                    ProgressStop();
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region 親クラスのオーバーライドメソッド

        public override void ExecuteAutoDownloadNotify()
        {
            if (parent != null)
            {
                // PostMessage queues the message for the parent window and returns at once, so the
                // work runs later on the thread that owns that window. Nothing is posted when
                // there is no parent.
                PostMessage(parent.Handle, (uint)ExecuteAutoDownLoadID, 0, 0);
            }
        }

        public void ExecuteAutoDownload()
        {
            Device device = null;

            // The section is built on a null device; its IsEnable result decides whether the
            // download goes ahead.
            using (AutoCriticalSection acs = new AutoCriticalSection(device))
            {
                if (!acs.IsEnable())
                {
                    // On failure the main window is closed instead of downloading.
                    CloseMainWindow();
                    return;
                }


                FileOperation fileOperation = AppCoreModule.GetFileOperation();
                if (fileOperation == null)
                {
                    CloseMainWindow();
                    return;
                }

                // Up to 20 tries, with 100 ms between them. Any result other than
                // ErrorModeChanging, success or another error, ends the method at once. After 20
                // ErrorModeChanging results the loop ends without closing the main window.
                // Example: a recorder that changes mode for 350 ms succeeds on the fifth try,
                // after four sleeps.
                int retryCount = 20;
                for (int i = 0; i < retryCount; i++)
                {
                    if (fileOperation.ExecuteAutoDownload(device) != ResultCode.ErrorModeChanging)
                    {//モードチェンジ中でない場合は即抜ける
                        return;
                    }
                    Thread.Sleep(cGET_DOWNLOAD_INTERVAL);
                }

            }
        }

        /// <summary>
        /// Does nothing when an upload finishes.
        /// </summary>
        public override void FinishUpload()
        {

        }
        #endregion

    }
}
