/*
 * Builds a dictation record for a file in a PC tray folder by reading its DSS header. It then
 * copies that file to a routing destination, either directly or through a temporary folder where
 * format conversion and encryption are applied. The constructor fills the metadata from the
 * header. It falls back to file-system attributes and the file extension when the header is
 * missing or cannot be read. Both copy paths take the source from SourceFolder.GetFolderPath()
 * plus FileName, and both call ReplaceDownloadedDate before reading the destination name from
 * routingInfo.
 */
using System;
using System.IO;

namespace DSS.App.FileDownloader
{
    public class DictationPCFile : DictationFile
    {
        #region プロパティ
        /// <summary>
        /// Returns an empty string, rather than a bare file name, when the tray folder gives no
        /// folder path.
        /// </summary>
        public string FilePath
        {
            get
            {
                string folderPath = SourceFolder.GetFolderPath();
                if (string.IsNullOrEmpty(folderPath))
                {
                    return string.Empty;
                }
                return Path.Combine(folderPath, FileName);
            }
        }
        #endregion プロパティ

        public DictationPCFile(string fileName, DictationTrayFolder sourceFolder)
        {
            DebugLogWritter.Info(System.Reflection.MethodBase.GetCurrentMethod(), "IN");

            this.FileName = fileName;
            // The destination name starts out equal to the source name; both copy paths read it
            // back from routingInfo.
            this.routingInfo.DestinationFileName = fileName;
            this.SourceFolder = sourceFolder;

            // ファイル情報を取得
            string filepath = Path.Combine(sourceFolder.FolderPath, fileName);
            // プライバシー情報の判定処理で、ファイル内部情報取得エラー発生時例外発生するように修正
            DSS.DssFormat.DssHeaderControl.EnableThrowException = true;

            try
            {
                using (DSS.DssFormat.DssHeaderControl headerControl = DSS.DssFormat.DssHeaderControl.GetHeaderControl(filepath, false))
                {
                    this.WorktypeID = headerControl.WorkTypeID;
                    this.FileFormat = headerControl.FileFormat;
                    this.DssFormatQuality = headerControl.QualityDetail.Quality;
                    this.IsEncryped = (headerControl.EncryptionStatus == DSS.DssFormat.DssEncryptStatus.Encrypted) ? true : false;
                    this.RecordingTime = headerControl.RecTimeLength;

                    // onHeader becomes true only after every read in the block below succeeds. A
                    // header that throws part way through therefore falls back to file attributes
                    // for the lock state and recording times.
                    bool onHeader = false;
                    if (headerControl.HasHeader == true)
                    {
                        try
                        {
                            this.AuthorID = headerControl.AuthorID;
                            this.IsLocked = (headerControl.AttributeFlag == DSS.DssFormat.DssAttributeFlag.Lock);
                            this.RecordingStartDateTime = headerControl.RecStartDateTime;
                            this.RecordingEndDateTime = headerControl.RecEndDateTime;
                            this.JobNumber = headerControl.JobNumber;
                            this.PriorityLevel = headerControl.PriorityLevel;

                            onHeader = true;
                        }
                        catch (DSS.DssFormat.DssHeaderException xcp)
                        {
                            DebugLogWritter.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "DssHeaderException", xcp);
                            DebugLogWritter.Warn(System.Reflection.MethodBase.GetCurrentMethod(), "result=[{0}]", xcp.HeaderResult.ToString());
                        }
                    }

                    if (!onHeader)
                    {
                        // ヘッダーが無い場合はファイル情報から推測する
                        FileInfo fi = new FileInfo(filepath);
                        this.IsLocked = fi.IsReadOnly;
                        this.RecordingStartDateTime = fi.LastWriteTime;
                        // RecTimeLength is taken as milliseconds here. For 90000, the end time is
                        // the file's last write time plus 1 minute 30 seconds.
                        TimeSpan tm = new TimeSpan(0, 0, 0, 0, headerControl.RecTimeLength);
                        this.RecordingEndDateTime = this.RecordingStartDateTime + tm;
                    }

                    // These three are copied whether or not the header block was usable.
                    this.PriorityStatus = headerControl.PriorityStatus;
                    this.Notes = headerControl.Notes;
                    this.OptionItems = headerControl.OptionItems;
                }
            }
            catch (DSS.DssFormat.DssHeaderException xcp)
            {
                // A header failure from GetHeaderControl, or from a read outside the inner try, is
                // only logged. Construction goes on with the fields already set.
                DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "DssHeaderException", xcp);
            }

            // When the format is still Unknown_Format after the header step, it is taken from the
            // file's extension instead.
            if (this.FileFormat == DSS.DssFormat.DssFileFormat.Unknown_Format)
            {
                this.FileFormat = GetFileFormatFromExtension(filepath);
            }

            DebugLogWritter.Info(System.Reflection.MethodBase.GetCurrentMethod(), "OUT");
        }
        #region コピー
        protected override OperationResult CopyWithoutEdit(out string copiedFilePath)
        {
            // Set first, so the out value is empty on the duplicate-dictation early return.
            copiedFilePath = string.Empty;

            string sourceFilePath = Path.Combine(SourceFolder.GetFolderPath(), FileName);

            this.ReplaceDownloadedDate();
            string destinationFilePath = Path.Combine(routingInfo.DestinationFolderPath, routingInfo.DestinationFileName);

            // A matching dictation already at the destination, judged with the
            // RecodingTimeThresholdMargin tolerance, stops the copy before any folder is created
            // or file written.
            if (this.ExistsSameDictation(destinationFilePath, RecodingTimeThresholdMargin))
            {               
                return OperationResult.NotOccurredBecauseSameDictation;
            }

            // コピー先のフォルダが存在しなかった場合は作成する
            DirectoryInfo diDestination = new DirectoryInfo(Path.GetDirectoryName(destinationFilePath));
            if (!diDestination.Exists)
            {
                diDestination.Create();
            }

            // The caller receives the path returned by Copy, not destinationFilePath.
            copiedFilePath = Copy(sourceFilePath, destinationFilePath);

            return OperationResult.Success;
        }

        protected override OperationResult CopyWithEdit()
        {
            // A temp folder is built from the configured path and initialized before the copy.
            // Conversion and encryption then work on the copy inside it, never on the tray file.
            this.TempFolder = new TempFolder(ConfigBase.CreateInstance(true).TempFolderPath);
            this.TempFolder.Initialize();


            string sourceFilePath = Path.Combine(SourceFolder.GetFolderPath(), FileName);

            this.ReplaceDownloadedDate();
            string destinationFilePath = Path.Combine(TempFolder.FolderPath, routingInfo.DestinationFileName);

            // The later edit steps act on the path returned by Copy.
            destinationFilePath = Copy(sourceFilePath, destinationFilePath);

            // NotOperation means no edit has run yet. It decides below whether the encryption
            // result may replace the conversion result.
            OperationResult result = OperationResult.NotOperation;
            if (this.DestinationFolder.EnablesFormatConvert)
            {
                result = CopyWithConvertedFormat(destinationFilePath);
            }
            if (this.IsEncryped == false && routingInfo.EnablesEncryption)
            {
                // Encryption is skipped when conversion is on and removes the original (unless the
                // file could not be converted), and also when the file is already encrypted.
                if (!(this.DestinationFolder.EnablesFormatConvert && this.DestinationFolder.DeletesOriginalFileInFormatConversion) || result == OperationResult.NotOperation)
                {
                    OperationResult encryptionResult = CopyWithEncryption(destinationFilePath);
                    // Example: conversion ran and returned a non-success result, then encryption
                    // succeeds, so Success is returned. If encryption fails after a conversion
                    // ran, the conversion result is kept.
                    if (encryptionResult == OperationResult.Success || result == OperationResult.NotOperation)
                    {
                        result = encryptionResult;
                    }
                }
            }

            // 一時保存フォルダ削除
            this.TempFolder.Crean();

            return result;
        }
        #endregion コピー
    }
}
