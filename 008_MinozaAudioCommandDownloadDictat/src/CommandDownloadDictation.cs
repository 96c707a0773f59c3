/*
 * Implements the DownloadDictation command as a plug-in exported under its method name. Execute
 * handles a request. It rejects newer request versions, validates the received audio file, reads
 * its header and picks the destination folder. It then renames and backs up the file, registers a
 * download record under a new GUID and returns that GUID. ExecutePostprocess does its work only
 * when Execute left Result at Success: it converts the file if asked, copies it under a unique
 * name, registers its status if asked and updates the record. It always removes the received file.
 * The dictationInfo field carries all state between the two phases.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using Minoza.Audio.WCSCore.Util;
using Minoza.Audio.WCSCore.Settings;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Plugin;
using Minoza.Audio.WCSCore.WCSLogger;
using System.ComponentModel.Composition;
using System.Linq;
using Minoza.Audio.WCSDictStatusManager;

namespace Minoza.Audio.Command.DownloadDictation
{
    /// <summary>
    /// Defines plug-in that uses to download the dictation file.
    /// </summary>
    [Export(typeof(IWCSCommandPlugin))]
    [ExportMetadata("MethodName", "DownloadDictation")]
    internal class WCSCommandPlugin : IWCSCommandPlugin
    {
        /// <summary>
        /// Returns the plug-in function instance.
        /// </summary>
        public IWCSCommand CreateCommand()
        {
            // A new command object is created on every call, so each request has its own
            // dictationInfo, backup and progress state.
            return new CommandDownloadDictation();
        }
    }

    /// <summary>
    /// Defines plug-in function that uses to download the dictation file.
    /// </summary>
    internal class CommandDownloadDictation : AbstractWCSCommand<DownloadDictation, ResponseDownloadDictation>
    {
        /// <summary>
        /// Filled step by step in Execute and read again in ExecutePostprocess, including the
        /// destination, target name, GUID and opened OA file.
        /// </summary>
        private DictationInfo dictationInfo = new DictationInfo();
        /// <summary>
        /// Name of the lock taken in ExecutePostprocess while a destination file name is chosen and
        /// reserved, so concurrent downloads pick names one at a time.
        /// </summary>
        private static string DownloadDictationMutexName = "Oly_WCS_CommandDownloadDictation_MutexName";
        /// <summary>
        /// Remembers the backup made in Execute so ExecutePostprocess can delete it when the
        /// download does not succeed.
        /// </summary>
        private BackupDictation backupDictaion = new BackupDictation();
        /// <summary>
        /// One object shared by CancelRequest and ConvertToWav, so a cancel can reach a conversion
        /// that is already running.
        /// </summary>
        private ProgressNotificationConvertToWav notifyConvertToWavInstance = new ProgressNotificationConvertToWav();

        /// <summary>
        /// Returns a service application that have a function version.
        /// </summary>
        public override string CommandVersion
        {
            get
            {
                // Compared with the request's version in Execute. A request that asks for a higher
                // version is refused with VersionError.
                return "1.0";
            }
        }

        /// <summary>
        /// The main process from request calle to return value.
        /// </summary>
        protected override void Execute()
        {
            DownloadDictation downloadDicatationData = DataContract;
            // Both values are parsed with the en-US culture so "." is the decimal point on every
            // machine. A request version of "1.1" exceeds 1.0 and is refused, while "1.0" passes.
            if (double.Parse(downloadDicatationData.downloadDictationParams.version, CultureInfo.GetCultureInfo("en-US")) > double.Parse(CommandVersion, CultureInfo.GetCultureInfo("en-US")))
            {
                ErrorReportIns.Info.Message = IsWCS() ? "The function is not supported in this version of Wireless Communication Service." : "The function is not supported in this version of Wireless Downloader.";
                ErrorReportIns.Info.Countermeasure = IsWCS() ? "Upgrade to the latest version of Wireless Communication Service." : "Upgrade to the latest version of Wireless Downloader.";
                ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod());
                Result = CommandResult.VersionError;
                return;
            }

            string originalFileName = downloadDicatationData.downloadDictationParams.filename;
            string tempFileName = Path.Combine(FileUtility.GetTempFolderPath(IsWCS()), Path.GetRandomFileName() + Path.GetExtension(originalFileName));
            List<TempWCSBinary> binaryList = commandData.BinaryList;
            // Success is set only here, when the first received binary exists. Later steps
            // overwrite Result on failure.
            if ((binaryList != null) && (binaryList[0] != null))
            {
                Result = CommandResult.Success;
            }
            #region Step 1 Store received file information to dictationInfo
            // This is the received temporary file. It is the file that gets checked, converted,
            // backed up and copied, and it is deleted at the end of ExecutePostprocess.
            dictationInfo.fileFullPath = binaryList[0].TargetFullPathFileName;
            dictationInfo.originalFileName = downloadDicatationData.downloadDictationParams.filename;
            // The requested destination becomes a UNC path. The rule step below may replace it.
            dictationInfo.targetFolderPath = FileUtility.GetUNCPath(downloadDicatationData.downloadDictationParams.destination);
            // Only the name part of the requested file name is kept, so any folder in it is
            // dropped.
            dictationInfo.targetFileName = Path.GetFileName(downloadDicatationData.downloadDictationParams.filename);
            if (downloadDicatationData.downloadDictationParams.conversion != null &&
                !string.IsNullOrEmpty(downloadDicatationData.downloadDictationParams.conversion.password))
            {
                dictationInfo.filePassword = downloadDicatationData.downloadDictationParams.conversion.password;
            }
            dictationInfo.downloadedDate = DateTime.Now;
            #endregion

            #region Step 2 Check an audio file header and then gets an OA file information about audio.
            // The checker writes into this command's ErrorReportIns, so its message becomes the
            // command's error when it fails.
            AudioFileHeader checkInfo = new AudioFileHeader(ErrorReportIns, dictationInfo.originalFileName);
            if (!checkInfo.CheckAudioFile(dictationInfo.fileFullPath))
            {
                Result = CommandResult.UnknownAudioFormat;
                return;
            }
            #endregion

            #region Step4 Gets an OA file information about audio
            // Gives dictationInfo the opened OA file that ConvertToWav later needs. This relies on
            // CheckAudioFile having succeeded just above.
            checkInfo.setOaFile(ref dictationInfo.oaFile);
            #endregion

            #region Step5 Update a job number of OA file.
            // Runs before SetDictationInfoByAudioFileHeader so that the job number copied into
            // dictationInfo is the new one. Its return value is ignored.
            checkInfo.UpdateJobNumber();
            #endregion

            #region Step7 Set the Dictation Information
            // Set the Audio File Header Information.
            checkInfo.SetDictationInfoByAudioFileHeader(ref dictationInfo);
            #endregion

            #region Step8 Transfer
            // With advanced download on, the first rule whose CompareTo accepts the header's
            // author and work type decides the folder. Otherwise the specific folder is used if
            // enabled. If neither applies, the requested destination stays.
            if (settings.EnableAdvancedDownload)
            {
                RuleData ruleData = settings.RuleList.FirstOrDefault(x => x.CompareTo(dictationInfo.authorID, dictationInfo.worktypeID));
                if (ruleData != null)
                {
                    dictationInfo.targetFolderPath = FileUtility.GetUNCPath(ruleData.Destination);
                }
                else if (settings.DownloadToSpecificFolder)
                {
                    dictationInfo.targetFolderPath = FileUtility.GetUNCPath(settings.SpecificFolderPath);
                }
            }
            #endregion

            #region Step9 Check a folder existence of transport destination
            // Checked before any record is registered, so a missing folder fails the request at
            // once with NoFolder.
            if (!Directory.Exists(dictationInfo.targetFolderPath))
            {
                ErrorReportIns.Info.Message = "The destination folder cannot be found.";
                ErrorReportIns.Info.Remarks = dictationInfo.targetFolderPath;
                ErrorReportIns.Info.Countermeasure = "Ensure that the folder exists.";
                ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod());
                Result = CommandResult.NoFolder;
                return;
            }
            #endregion

            #region Step10 Changes FileName
            // A null or empty rename result keeps the current target name.
            if (downloadDicatationData.downloadDictationParams.rename != null)
            {
                RenameDictationFile renameIns = new RenameDictationFile();
                string renameDictationFile = renameIns.GetRenamedDictationFile(dictationInfo, downloadDicatationData.downloadDictationParams.rename.element, downloadDicatationData.downloadDictationParams.rename.separator);
                if (!string.IsNullOrEmpty(renameDictationFile))
                {
                    dictationInfo.targetFileName = renameDictationFile;
                }
            }
            #endregion

            #region Step11 Backup
            if (settings.BackupFlag)
            {
                // The backup takes the sender's serial number and the final target name, so it
                // must come after the rename step.
                backupDictaion.ExecuteBackup(downloadDicatationData.sender.serialno, dictationInfo.fileFullPath, dictationInfo.targetFileName);
            }
            #endregion

            #region Regist downloaded file information
            // This GUID is the value returned to the caller and the key used to update the record
            // in ExecutePostprocess.
            string fileGUID = Guid.NewGuid().ToString();
            dictationInfo.fileGUID = fileGUID;
            // The record starts as Downloading. ExecutePostprocess later sets it to Success or
            // Error.
            if (!DownloadFileInfoManager.RegisterDownloadFileInfo(dictationInfo.fileGUID, dictationInfo.targetFolderPath, WebSendingStatus.Downloading, downloadDicatationData.downloadDictationParams.statusmanagement, IsWCS()))
            {
                ErrorReportIns.Info.Message = "An unexpected error occurred.";
                ErrorReportIns.Info.Countermeasure = "Check the application log for more information.";
                ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod());
                Result = CommandResult.Failure;
                return;
            }
            #endregion

            #region Creates a return value
            ResponseDownloadDictation response = ResponseContract;
            // The GUID is returned only while Result is still Success, so a request whose first
            // binary was missing returns no value here.
            if (Result == CommandResult.Success)
            {
                response.SetMethodReturn(this.CommandVersion, fileGUID);
            }
            #endregion
        }
        public override void ExecutePostprocess()
        {
            // All work depends on Execute having ended with Success. Any other result only removes
            // the backup before the cleanup below.
            if (Result == CommandResult.Success)
            {
                DownloadDictation downloadDicatationData = DataContract;

                try
                {
                    // A cancel that arrived before this phase began is reported, then thrown into
                    // the catch below, which treats it like any other failure.
                    if (IsCanceled())
                    {
                        ErrorReportIns.Info.Message = IsWCS() ? "Wireless Communication Service stopped while processing the file." : "Wireless Downloader stopped while processing the file.";
                        ErrorReportIns.Info.Countermeasure = IsWCS() ? "Please start Wireless Communication Service and try again." : "Please start Wireless Downloader and try again.";
                        ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod());
                        throw new Exception("Canceled");
                    }

                    #region Step6 Convert
                    // Conversion is attempted only when the request carried conversion settings.
                    // When a DSS file is converted, fileFullPath and targetFileName then point at
                    // the .wav.
                    if (downloadDicatationData.downloadDictationParams.conversion != null)
                    {
                        ConvertFile convertIns = new ConvertFile(ErrorReportIns, IsWCS());
                        var flg2 = convertIns.ConvertToWav(ref dictationInfo, downloadDicatationData.downloadDictationParams.conversion.format, downloadDicatationData.downloadDictationParams.conversion.password, notifyConvertToWavInstance);
                        // Cancel and error are both turned into exceptions so the outer catch
                        // marks the record Error and removes the backup.
                        if (flg2 == ConvertFile.convertStatus.CONVERT_TO_CANCEL_END)
                        {
                            throw new Exception("Canceled");
                        }
                        else if (flg2 == ConvertFile.convertStatus.CONVERT_TO_ERROR)
                        {
                            throw new Exception("Convert Error");
                        }
                    }
                    #endregion

                    string filePath = string.Empty;

                    #region Step12 Transfer
                    // Inside the lock the final name is chosen and a one-byte placeholder is
                    // written, so two downloads to one folder cannot take the same name. The slow
                    // copy runs after the lock is released.
                    using (ExclusiveLock exLock = new ExclusiveLock(DownloadDictationMutexName))
                    {
                        // Path.GetFileName drops any folder part a rename may have produced, so
                        // the file stays inside targetFolderPath.
                        dictationInfo.targetFileName = Path.GetFileName(dictationInfo.targetFileName);
                        filePath = Path.Combine(dictationInfo.targetFolderPath, dictationInfo.targetFileName);
                        if (File.Exists(filePath))
                        {
                            // When the name is taken, FileUtility supplies another path and
                            // targetFileName follows it. The status entry and record then use the
                            // name actually written.
                            filePath = FileUtility.GetAvoidDuplicationFilePath(filePath);
                            dictationInfo.targetFileName = Path.GetFileName(filePath);
                        }

                        // Make sure that target file is exist
                        CopyFile(string.Empty, filePath, true);
                    }

                    // Copy file without lock
                    CopyFile(dictationInfo.fileFullPath, filePath, false);

                    #endregion

                    // The value 1 asks for a status entry. It is added only after the file is in
                    // place, as Transcription/Pending under the same GUID.
                    if (downloadDicatationData.downloadDictationParams.statusmanagement == 1)
                    {
                        #region Register new dictation status file
                        WCSDictStatus newStatus = new WCSDictStatus();
                        newStatus.GUID = dictationInfo.fileGUID;
                        newStatus.FileName = dictationInfo.targetFileName;
                        newStatus.DictationProcess = WCSDictationProcess.Transcription;
                        newStatus.DictationStatus = WCSDictationStatus.Pending;

                        try
                        {
                            WCSDictationStatusManager manager = new WCSDictationStatusManager(dictationInfo.targetFolderPath, false);
                            if (!manager.RegisterDictStatus(newStatus))
                            {
                                ErrorReportIns.Info.Message = "An unexpected error occurred.";
                                ErrorReportIns.Info.Countermeasure = "Check the application log for more information.";
                                ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod());
                                Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(), "RegisterDictStatus error. {0}", dictationInfo.targetFolderPath);
                                // This exception is caught by the outer catch, which marks the
                                // record Error.
                                throw new Exception();
                            }
                        }
                        catch (DirectoryNotFoundException ex)
                        {
                            ErrorReportIns.Info.Message = "The destination folder cannot be found.";
                            ErrorReportIns.Info.Remarks = dictationInfo.targetFolderPath;
                            ErrorReportIns.Info.Countermeasure = "Ensure that the folder exists.";
                            ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                            // Rethrown after reporting so the outer catch still marks the record
                            // Error.
                            throw;
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            ErrorReportIns.Info.Message = "An unexpected error occurred.";
                            ErrorReportIns.Info.Countermeasure = "Check the application log for more information.";
                            ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                            Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(), "Access to the path '{0}' is denied.", dictationInfo.targetFolderPath);
                            throw;
                        }
                        #endregion
                    }

                    // Marks the record Success. A failed update becomes an exception, so the outer
                    // catch records Error instead.
                    if (!DownloadFileInfoManager.UpdateDownloadFileInfo(dictationInfo.fileGUID, dictationInfo.targetFolderPath, WebSendingStatus.Success, IsWCS()))
                    {
                        ErrorReportIns.Info.Message = "An unexpected error occurred.";
                        ErrorReportIns.Info.Countermeasure = "Check the application log for more information.";
                        ErrorReportIns.Error(System.Reflection.MethodBase.GetCurrentMethod());
                        throw new Exception();
                    }
                }
                catch (Exception)
                {
                    // Every failure in this phase ends here, including a cancel: the record is set
                    // to Error and the backup is deleted. The exception is not rethrown.
                    DownloadFileInfoManager.UpdateDownloadFileInfo(dictationInfo.fileGUID, dictationInfo.targetFolderPath, WebSendingStatus.Error, IsWCS());
                    backupDictaion.DeleteBackupFile(settings.BackupPath);
                }
            }
            else
            {
                backupDictaion.DeleteBackupFile(settings.BackupPath);
            }

            // Runs on every path. After a conversion this is the .wav, because ConvertToWav
            // already deleted the original. Delete errors are ignored.
            if (File.Exists(dictationInfo.fileFullPath))
            {
                try
                {
                    File.Delete(dictationInfo.fileFullPath);
                }
                catch (Exception)
                {

                }
            }
        }

        public override void CancelRequest()
        {
            base.CancelRequest();

            // Besides the base cancel, sets the flag on the object ConvertToWav was given, so a
            // running conversion can be stopped.
            notifyConvertToWavInstance.canceled = true;
        }

        /// <summary>
        /// Wraps the copy so that a failed reservation or copy leaves no placeholder or partial
        /// file at the target. The original exception is rethrown after the cleanup, and a failed
        /// cleanup is ignored.
        /// </summary>
        private void CopyFile(string sourceFileFullPath, string targetFileFullPath, bool reservation)
        {
            try
            {
                CopyFile(sourceFileFullPath, targetFileFullPath, reservation, this.ErrorReportIns);
            }
            catch (Exception)
            {
                try
                {
                    if (File.Exists(targetFileFullPath))
                    {
                        File.Delete(targetFileFullPath);
                    }
                }
                catch (Exception)
                {

                }

                throw;
            }
        }

        /// <summary>
        /// With reservation true the source is ignored and a one-byte file claims the name. With
        /// false the source is copied over that placeholder, which is why overwrite is passed as
        /// true.
        /// </summary>
        private void CopyFile(string sourceFileFullPath, string targetFileFullPath, bool reservation, ErrorReport instance)
        {
            try
            {
                if (reservation)
                {
                    //  Reserve the target file name
                    //  Write a single byte as 0x00
                    File.WriteAllBytes(targetFileFullPath, new byte[] { 0 });
                }
                else
                {
                    File.Copy(sourceFileFullPath, targetFileFullPath, true);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // Each known I/O failure gets its own message and hint and is then rethrown to the
                // wrapper's cleanup.
                instance.Info.Message = ex.Message;
                instance.Info.Countermeasure = "Confirm that the account used to run this service has access to the destination folder.";
                instance.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            catch (PathTooLongException ex)
            {
                instance.Info.Message = ex.Message;
                instance.Info.Remarks = targetFileFullPath;
                instance.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            catch (DirectoryNotFoundException ex)
            {
                instance.Info.Message = ex.Message;
                instance.Info.Countermeasure = "Ensure that the folder exists.";
                instance.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            catch (System.Security.SecurityException ex)
            {
                instance.Info.Message = ex.Message;
                instance.Info.Remarks = targetFileFullPath;
                instance.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception gets the generic message with the target path in Remarks and
                // is rethrown as well.
                instance.Info.Message = "An unexpected error occurred.";
                instance.Info.Remarks = targetFileFullPath;
                instance.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

    }
}
