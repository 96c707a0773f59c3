/*
 * Downloads one dictation file from a device to a local temporary folder and restores its
 * device-side state afterwards. The full constructor records the file's dictation status and
 * computes the temp path, and DownloadToTemp writes to that path through the file control
 * interface. ReadDownloadGUID and WriteDownloadGUID read and set a download GUID on the device
 * file, and RestoreStatus writes the recorded status back. CleanUp deletes the temp file and drops
 * every interface reference. Most operations log failures and report false or an empty string
 * instead of throwing.
 */
using System;
using System.Text;
using System.Reflection;
using interop.SoltaRel;
using IO = System.IO;
using UTF8Encoding = System.Text.UTF8Encoding; //UTF-8に変更
using OlyAudCom = interop.SoltaRel;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// WCSDownloadDictation
    /// </summary>
    public class WCSDownloadDictation : IWCSDownloadDictation
    {
        private IOAFileControl ioaFileControl = null;
        private IOADeviceFile ioaDeviceFile = null;
        private IOAFile ioaFile = null;
        /// <summary>
        /// Status captured at construction; RestoreStatus writes it back.
        /// </summary>
        private oaDssDictationStatus originalStatus = oaDssDictationStatus.OA_DSS_DICTATION_STATUS_UNKNOWN;
        /// <summary>
        /// Full local target path, made of the temp folder plus the device file name; CleanUp
        /// empties it.
        /// </summary>
        private string downloadTempFile = string.Empty;

        /// <summary>
        /// テストコードから使用する
        /// </summary>
        /// <param name="deviceFile"></param>
        internal WCSDownloadDictation(OlyAudCom.IOADeviceFile deviceFile)
        {
        }

        internal WCSDownloadDictation(OlyAudCom.IOADeviceFile deviceFile, OlyAudCom.IOAFileControl ioaFileControl)
        {
            this.ioaDeviceFile = deviceFile;
            // The same COM object is used as IOAFile for name, duration and status; the cast
            // throws InvalidCastException if it lacks that interface.
            this.ioaFile = (OlyAudCom.IOAFile)deviceFile;
            this.ioaFileControl = ioaFileControl;
            // GetDownloadTempPath also creates the temp folder when it is missing.
            this.downloadTempFile = IO.Path.Combine(this.GetDownloadTempPath(), this.ioaFile.FileName);
            // Captured before any download so RestoreStatus can undo status changes made later.
            this.originalStatus = this.ioaFile.DssDictationStatus;
        }

        #region パブリックメソッド
        /// <summary>
        /// ファイル名取得
        /// </summary>
        /// <returns></returns>
        public string GetFileName()
        {
            // Null after CleanUp or with the test constructor, which gives an empty name.
            if (this.ioaFile != null)
            {
                return this.ioaFile.FileName;
            }

            return string.Empty;
        }

        /// <summary>
        /// 収録時間取得（秒）
        /// </summary>
        /// <returns></returns>
        public int GetDuration()
        {
            if (this.ioaFile != null)
            {
                return (int)this.ioaFile.AudioDuration;
            }

            return 0;
        }

        /// <summary>
        /// フォルダ名取得
        /// </summary>
        /// <returns></returns>
        public DeviceVoiceFolderNo GetDeviceFolder()
        {
            // Folders A to G map one to one; any other device folder value gives NoSpecify.
            switch (this.ioaDeviceFile.DeviceFolder)
            {
                case oaDeviceFolder.OA_DEVICE_FOLDER_A:
                    return DeviceVoiceFolderNo.FolderA;
                case oaDeviceFolder.OA_DEVICE_FOLDER_B:
                    return DeviceVoiceFolderNo.FolderB;
                case oaDeviceFolder.OA_DEVICE_FOLDER_C:
                    return DeviceVoiceFolderNo.FolderC;
                case oaDeviceFolder.OA_DEVICE_FOLDER_D:
                    return DeviceVoiceFolderNo.FolderD;
                case oaDeviceFolder.OA_DEVICE_FOLDER_E:
                    return DeviceVoiceFolderNo.FolderE;
                case oaDeviceFolder.OA_DEVICE_FOLDER_F:
                    return DeviceVoiceFolderNo.FolderF;
                case oaDeviceFolder.OA_DEVICE_FOLDER_G:
                    return DeviceVoiceFolderNo.FolderG;
                default:
                    return DeviceVoiceFolderNo.NoSpecify;
            }
        }
        
        /// <summary>
        /// 指定したファイル一時フォルダのパスを返す
        /// </summary>
        /// <returns></returns>
        public string GetDownloadTempFilePath()
        {
            return this.downloadTempFile;
        }

        /// <summary>
        /// ファイルを一時フォルダにダウンロードする
        /// </summary>
        /// <returns></returns>
        public bool DownloadToTemp()
        {
            try
            {
                // Lets the download overwrite a leftover file at the same temp path instead of
                // failing.
                this.ioaFileControl.FailIfExists = false;
                // Synchronous mode, so a true result means the file is already on disk.
                this.ioaFileControl.Download((OlyAudCom.OADeviceFile)this.ioaDeviceFile,
                                                this.downloadTempFile,
                                                false,
                                                oaProcessingMode.OA_FILECONTROL_PROCESSING_MODE_SYNC,
                                                null);
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), ex);
                return false;
            }
        }

        /// <summary>
        /// 作業中インスタンス固有GUIDを取得
        /// </summary>
        /// <returns></returns>
        public string ReadDownloadGUID()
        {
            try
            {
                // The GUID is reached through IOAManufacturerFile2; if the object lacks that
                // interface or the read fails, an empty string is returned.
                return ((OlyAudCom.IOAManufacturerFile2)this.ioaFile).DssDownloadGUID;
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 作業中インスタンス固有GUIDを書き込む
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public bool WriteDownloadGUID(string guid)
        {
            try
            {
                ((OlyAudCom.IOAManufacturerFile2)this.ioaFile).DssDownloadGUID = guid;
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), ex);
                return false;
            }
        }

        /// <summary>
        /// ファイル取得前の状態に戻す
        /// </summary>
        /// <returns></returns>
        public bool RestoreStatus()
        {
            try
            {
                // Overwrites whatever status the device file took on since construction.
                this.ioaFile.DssDictationStatus = this.originalStatus;
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), ex);
                return false;
            }
        }

        /// <summary>
        /// ダウンロードに使用したリソースを解放する
        /// </summary>
        public void CleanUp()
        {
            // Deleted first, while downloadTempFile still holds the path.
            this.DeleteTempFile();

            this.ioaFileControl = null;
            this.ioaDeviceFile = null;
            this.ioaFile = null;
            this.downloadTempFile = string.Empty;
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// ダウンロードファイルの一時フォルダを取得します。
        /// </summary>
        /// <returns></returns>
        private string GetDownloadTempPath()
        {
            // A fixed subfolder of the user's temp directory, shared by every instance.
            string downloadTempPath = 
                IO.Path.Combine(IO.Path.GetTempPath(), @"Minoza\WCSDL\DL");
            try
            {
                if (!IO.Directory.Exists(downloadTempPath))
                {
                    IO.Directory.CreateDirectory(downloadTempPath);
                }
            }
            catch (Exception ex)
            {
                // A creation failure is only logged, and the path is returned anyway.
                Logger.LogError(MethodBase.GetCurrentMethod(), ex);
            }

            return downloadTempPath;
        }

        /// <summary>
        /// ダウンロードした一時ファイルを削除する
        /// </summary>
        private void DeleteTempFile()
        {
            try
            {
                if (IO.File.Exists(this.downloadTempFile))
                {
                    // 読み取り専用属性を付けるとファイルを削除できなくなる
                    if ((IO.File.GetAttributes(this.downloadTempFile) & IO.FileAttributes.ReadOnly) == IO.FileAttributes.ReadOnly)
                    {
                        // Setting Normal clears every attribute, not only read-only, before the
                        // delete.
                        IO.File.SetAttributes(this.downloadTempFile, IO.FileAttributes.Normal);
                    }
                    IO.File.Delete(this.downloadTempFile);
                }
            }
            catch (Exception ex)
            {
                // On any failure the file stays in place and the error is only logged.
                Logger.LogError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        #endregion
    }
}
