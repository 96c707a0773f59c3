/*
 * Wraps one file on a connected dictation device for a download step. It records the file's name,
 * duration and original dictation status, downloads the file into a fixed temporary folder, reads
 * or writes its download GUID, and can put the status back. The constructor captures all of these
 * values at once, so later calls see them as they were then. DownloadToTemp goes through the
 * shared device controller's file control, while the GUID and status methods act on the device
 * file directly and turn any exception into an empty string or false. CleanUp deletes the
 * temporary file and drops the device references, after which those methods can no longer reach
 * the device file.
 */
using DSS.DeviceOperation;
using interop.SoltaRel;
using System;
using System.IO;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// WCS Download専用 DictationFileクラス
    /// </summary>
    public class WCSDownloadTargetDictationFile
    {
        /// <summary>
        /// Both fields hold the same object seen through two interfaces: the folder lookup uses the
        /// device view, while name, duration, status and GUID use the file view.
        /// </summary>
        private IOADeviceFile ioaDeviceFile = null;
        private IOAFile ioaFile = null;
        /// <summary>
        /// Status as it was at construction; RestoreStatus writes this value back.
        /// </summary>
        private oaDssDictationStatus originalStatus;

        /// <summary> DL先テンポラリファイル </summary>
        public string downloadTempFile { get; private set; }
        /// <summary> ファイル名 </summary>
        public string FileName { get; protected set; }
        /// <summary> 録音時間[ms] </summary>
        public int RecordingTime { get; protected set; }

        /// <summary>
        /// ファイルオブジェクト取得コンストラクタ
        /// </summary>
        /// <param name="deviceFile">デバイスファイル</param>
        public WCSDownloadTargetDictationFile(IOADeviceFile deviceFile)
        {
            ioaDeviceFile = deviceFile;
            // The cast throws InvalidCastException when the device file does not also implement
            // IOAFile, so construction fails in that case.
            ioaFile = (IOAFile)deviceFile;

            // The temp path is the shared download folder plus the device file's own name, so two
            // files with the same name map to the same temp path; calling GetDownloadTempPath also
            // creates that folder if needed.
            downloadTempFile = Path.Combine(GetDownloadTempPath(), ioaFile.FileName);

            FileName = ioaFile.FileName;
            RecordingTime = (int)ioaFile.AudioDuration;

            //念のため
            originalStatus = ioaFile.DssDictationStatus;
        }

        /// <summary>
        /// 接続元フォルダ取得
        /// </summary>
        /// <returns></returns>
        public DictationFolder.FolderType GetOriginalFolderLocation()
        {
            // 接続元のフォルダを確認する
            oaDeviceFolder folderOriginal = ioaDeviceFile.DeviceFolder;
            // Both this starting value and the default branch map any device folder outside A to G
            // to None.
            DictationFolder.FolderType folderType = DictationFolder.FolderType.None;
            switch (folderOriginal)
            {
                case oaDeviceFolder.OA_DEVICE_FOLDER_A:
                    folderType = DictationFolder.FolderType.FolderA;
                    break;
                case oaDeviceFolder.OA_DEVICE_FOLDER_B:
                    folderType = DictationFolder.FolderType.FolderB;
                    break;
                case oaDeviceFolder.OA_DEVICE_FOLDER_C:
                    folderType = DictationFolder.FolderType.FolderC;
                    break;
                case oaDeviceFolder.OA_DEVICE_FOLDER_D:
                    folderType = DictationFolder.FolderType.FolderD;
                    break;
                case oaDeviceFolder.OA_DEVICE_FOLDER_E:
                    folderType = DictationFolder.FolderType.FolderE;
                    break;
                case oaDeviceFolder.OA_DEVICE_FOLDER_F:
                    folderType = DictationFolder.FolderType.FolderF;
                    break;
                case oaDeviceFolder.OA_DEVICE_FOLDER_G:
                    folderType = DictationFolder.FolderType.FolderG;
                    break;
                default:
                    folderType = DictationFolder.FolderType.None;
                    break;
            }
            return folderType;
        }

        /// <summary>
        /// テンポラリファイルにダウンロードする。
        /// </summary>
        /// <returns></returns>
        public bool DownloadToTemp()
        {
            try
            {
                IOAFileControl fileControl = DeviceController.GetInstance().getFileControl();
                fileControl.FailIfExists = false;
                // Runs in the synchronous processing mode, and true is returned once the call
                // comes back without an exception; any exception, including from getting the file
                // control, becomes false.
                fileControl.Download(
                    (OADeviceFile)ioaDeviceFile,
                    downloadTempFile,
                    false,
                    oaProcessingMode.OA_FILECONTROL_PROCESSING_MODE_SYNC,
                    null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// ダウンロードGUID読出し
        /// </summary>
        /// <returns></returns>
        public string ReadDownloadGUID()
        {
            try
            {
                // If the file does not support IOAManufacturerFile2, the InvalidCastException is
                // caught and an empty string is returned, the same as for any read failure.
                return ((IOAManufacturerFile2)ioaFile).DssDownloadGUID;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes the GUID to the device file; returns false when the cast or the write throws.
        /// </summary>
        public bool WriteDownloadGUID(string guid)
        {
            try
            {
                ((IOAManufacturerFile2)ioaFile).DssDownloadGUID = guid;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 元のオブジェクトが持っていたステータスに戻す。(デバイスのファイルにも反映)
        /// </summary>
        /// <returns></returns>
        public bool RestoreStatus()
        {
            try
            {
                // After CleanUp has cleared ioaFile, this assignment throws on the null reference
                // and the method reports false.
                ioaFile.DssDictationStatus = originalStatus;
                return true;
            }
            catch
            {
                return false;
            }
        }

        ///<summary>
        /// 後始末
        ///</summary>
        public void CleanUp()
        {
            // Deletion must come before downloadTempFile is cleared, because DeleteTempFile reads
            // that path.
            DeleteTempFile();
            ioaDeviceFile = null;
            ioaFile = null;
            downloadTempFile = string.Empty;
        }

        /// <summary>
        /// ダウンロードTempフォルダの取得
        /// </summary>
        /// <returns></returns>
        private string GetDownloadTempPath()
        {
            // A fixed subfolder of the user's temp path, shared by every instance.
            string downloadPath = Path.Combine(Path.GetTempPath(), @"Minoza\SCPClient\DL");
            if (!Directory.Exists(downloadPath))
            {
                Directory.CreateDirectory(downloadPath);
            }
            return downloadPath;
        }

        /// <summary>
        /// 一時ファイル削除
        /// </summary>
        private void DeleteTempFile()
        {
            try
            {
                // A missing file, including the empty path left by CleanUp, makes this false, so
                // repeated cleanup does nothing.
                if (File.Exists(downloadTempFile))
                {
                    // File.Delete throws on a read-only file, so the attribute is cleared first.
                    if ((File.GetAttributes(downloadTempFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(downloadTempFile, FileAttributes.Normal);
                    }
                    File.Delete(downloadTempFile);
                }
            }
            catch (Exception)
            {
                //何かあっても戻さない
            }
        }

    }
}
