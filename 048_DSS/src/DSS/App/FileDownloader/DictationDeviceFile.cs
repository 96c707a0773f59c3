/*
 * Represents an audio file stored on a dictation device as a DictationFile. The constructor reads
 * the file's metadata through the device interop interface and converts the device's quality,
 * priority and option values into DSS format types. CopyWithoutEdit downloads the file straight to
 * the routing destination. CopyWithEdit downloads it into a temporary folder and converts or
 * encrypts it from there. Delete and DeleteLockedFile remove the original from the device.
 */
using System.Reflection;

namespace DSS.App.FileDownloader
{
    using interop.SoltaRel;
    using System;
    using System.IO;

    /// <summary>
    /// 音声デバイスのフォルダにある音声ファイルを扱うクラス
    /// </summary>
    public class DictationDeviceFile : DictationFile
    {
        #region 定数

        /// <summary> 読み取り専用ファイル属性値 </summary>
        private const UInt32 FILE_ATTRIBUTE_READONLY = 0x00000001;

        #endregion //定数

        #region プロパティ

        /// <summary>
        /// 音声デバイスで扱う音声ファイル
        /// </summary>
        public OADeviceFile DeviceFile { get; set; }

        #endregion //プロパティ

        #region コンストラクタ

        /// <summary>
        /// 音声デバイスの音声ファイルを扱うオブジェクトを生成
        /// </summary>
        /// <param name="deviceFile">音声デバイスで扱う音声ファイル</param>
        /// <param name="deviceFolder">音声ファイルが格納されているValreRiaフォルダ設定</param>
        public DictationDeviceFile(IOADeviceFile deviceFile, DeviceDictationFolder deviceFolder)
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // The same device object is kept as the concrete OADeviceFile for later download and
            // delete calls, and is also read through IOAFile. Both casts sit outside the try
            // block, so a failed cast escapes the constructor.
            DeviceFile = (OADeviceFile)deviceFile;
            var file = (IOAFile)deviceFile;

            // ファイル情報を展開する前にFileNameを設定しておく
            this.FileName = file.FileName;
            // The routing destination name starts as the device file name, and both copy methods
            // build their target paths from it.
            routingInfo.DestinationFileName = file.FileName;

            this.SourceFolder = deviceFolder;
			
            // An exception while reading metadata is logged and swallowed. Properties assigned
            // before the failure keep their values, the rest stay at their defaults, and the
            // object is still constructed.
            try
            {
                this.WorktypeID = file.DssWorkTypeID;

                this.FileFormat = GetFileFormatFromExtension(file.FileName);

                // 音声デバイスの音質をDSSの音質形式に変換する
                this.DssFormatQuality = ToDssQuality(file.AudioQuality);

                this.IsEncryped = file.FileEncrypted;
                // The cast to int drops any fractional part of the duration.
                this.RecordingTime = (int)file.AudioDuration;
                this.AuthorID = file.DssAuthorID;
                // Only the read-only bit is tested. For example, attributes 0x21 give 0x21 & 0x1 =
                // 0x1, so the file is locked, while 0x20 gives 0, so it is not.
                this.IsLocked = ((file.FileProperty.fileAttributes & FILE_ATTRIBUTE_READONLY) == FILE_ATTRIBUTE_READONLY);
                this.RecordingStartDateTime = file.DssRecStartDateTime;
                this.RecordingEndDateTime = file.DssRecEndDateTime;
                this.JobNumber = (int)file.DssJobNumber;
                this.PriorityLevel = (int)file.DssPriorityLevel;
                this.PriorityStatus = ToDssPriorityStatus(file.DssPriority);
                this.Notes = file.DssNotes;
                // Reading option items uses the file indexer, so a failure here is also caught
                // below.
                this.OptionItems = ToDssOptionItems(file);
            }
            catch (Exception exception)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), string.Empty, exception);
            }

            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// 音声デバイスと、ValreRiaの品質・速度設定の対応関係考慮
        /// 
        /// DssLibとの違いは、ADPCM品質がないことと、WMAが増えていること
        /// WMAはValreRiaの品質が、"HSP, LSP, LP, HLP, HQ, XHQ"
        /// </summary>
        private static DSS.DssFormat.DssQuality ToDssQuality(oaAudioQuality value)
        {
            // Each SCVA variant maps to the matching "2" quality, except SP_SCVA, which maps to
            // plain SP just like SP. Any value not listed, including ADPCM qualities, becomes NA.
            switch (value)
            {
                case oaAudioQuality.OA_AUDIO_QUALITY_DSS_LP: return DSS.DssFormat.DssQuality.LPSQ;
                case oaAudioQuality.OA_AUDIO_QUALITY_DSS_LP_SCVA: return DSS.DssFormat.DssQuality.LPSQ2;
                case oaAudioQuality.OA_AUDIO_QUALITY_DSS_QP: return DSS.DssFormat.DssQuality.QP;
                case oaAudioQuality.OA_AUDIO_QUALITY_DSS_QP_SCVA: return DSS.DssFormat.DssQuality.QP2;
                case oaAudioQuality.OA_AUDIO_QUALITY_DSS_SP: return DSS.DssFormat.DssQuality.SP;
                case oaAudioQuality.OA_AUDIO_QUALITY_DSS_SP_SCVA: return DSS.DssFormat.DssQuality.SP;
                case oaAudioQuality.OA_AUDIO_QUALITY_WMA_LP: return DSS.DssFormat.DssQuality.Wma_LP;
                case oaAudioQuality.OA_AUDIO_QUALITY_WMA_SP: return DSS.DssFormat.DssQuality.Wma_SP;
                case oaAudioQuality.OA_AUDIO_QUALITY_WMA_XQ: return DSS.DssFormat.DssQuality.Wma_XQ;
                case oaAudioQuality.OA_AUDIO_QUALITY_WMA_HQ: return DSS.DssFormat.DssQuality.Wma_HQ;
                case oaAudioQuality.OA_AUDIO_QUALITY_WMA_SLP: return DSS.DssFormat.DssQuality.Wma_SLP;
                case oaAudioQuality.OA_AUDIO_QUALITY_WMA_SSP: return DSS.DssFormat.DssQuality.Wma_SSP;
                case oaAudioQuality.OA_AUDIO_QUALITY_WMA_SHQ: return DSS.DssFormat.DssQuality.Wma_SHQ;
                case oaAudioQuality.OA_AUDIO_QUALITY_WMA_SXQ: return DSS.DssFormat.DssQuality.Wma_SXQ;
                default: return DSS.DssFormat.DssQuality.NA;
            }
        }

        /// <summary>
        /// 優先状態の規格変換
        /// </summary>
        private static DSS.DssFormat.DssPriorityStatus ToDssPriorityStatus(oaDssPriorityStatus value)
        {
            // Only HIGH maps to High; every other value, including unknown ones, becomes Normal.
            return value == oaDssPriorityStatus.OA_DSS_PRIORITYSTATUS_HIGH ? DSS.DssFormat.DssPriorityStatus.High : DSS.DssFormat.DssPriorityStatus.Normal;
        }

        /// <summary>
        /// オプション項目情報の規格変換
        /// </summary>
        private static DSS.DssFormat.DssOptionItem[] ToDssOptionItems(IOAFile file)
        {
            // The array length equals the file's maximum option item count, and slot i is filled
            // from the file indexer at the same i. A count of zero yields an empty array.
            DSS.DssFormat.DssOptionItem[] optionItems = new DSS.DssFormat.DssOptionItem[file.DssOptionItemMaxCount];
            for (uint i = 0; i < file.DssOptionItemMaxCount; i++)
            {
                optionItems[i].Id = file[i].id;
                optionItems[i].Name = (string)file[i].name;
            }
            return optionItems;
        }

        #endregion //コンストラクタ

        /// <summary>
        /// ファイルコピー処理（編集しない）
        /// </summary>
        /// <param name="copiedFilePath">コピーしたファイルのパス</param>
        protected override OperationResult CopyWithoutEdit(out string copiedFilePath)
        {
            // The out path stays empty when the method returns early because the same dictation
            // already exists.
            copiedFilePath = string.Empty;
            ReplaceDownloadedDate();

            var destFileName = Path.Combine(this.routingInfo.DestinationFolderPath, this.routingInfo.DestinationFileName);

            // 同じ音声があればダウンロードしない
            if (ExistsSameDictation(destFileName, RecodingTimeThresholdMargin))
            {
                return OperationResult.NotOccurredBecauseSameDictation;
            }
            // The download writes to a full path, so a missing destination directory is created
            // first.
            var destinationFolder = new DirectoryInfo(Path.GetDirectoryName(destFileName));
            if (!destinationFolder.Exists)
            {
                destinationFolder.Create();
            }

            // 内部メモリーからファイルをダウンロード
            copiedFilePath = Download(this.DeviceFile, destFileName);

            return OperationResult.Success;
        }

        /// <summary>
        /// ファイルコピー処理（編集する）
        /// </summary>
        protected override OperationResult CopyWithEdit()
        {
            // テンポラリーフォルダを初期化
            this.TempFolder = new TempFolder(ConfigBase.CreateInstance(true).TempFolderPath);
            // The temporary folder is set up before the download, because the device file is
            // written into it.
            this.TempFolder.Initialize();

            ReplaceDownloadedDate();

            // The temporary copy keeps the destination file name, so conversion and encryption
            // work on a file with the final name.
            var tempFileName = Path.Combine(this.TempFolder.FolderPath, this.routingInfo.DestinationFileName);

            // 内部メモリーからファイルをダウンロード
            tempFileName = Download(this.DeviceFile, tempFileName);

            // NotOperation means no step has run yet. It is still the result when conversion is
            // disabled and encryption is skipped.
            OperationResult result = OperationResult.NotOperation;

            // フォーマット変換
            if (this.DestinationFolder.EnablesFormatConvert)
            {
                result = CopyWithConvertedFormat(tempFileName);
            }

            // 暗号化
            if (!this.IsEncryped && this.routingInfo.EnablesEncryption)
            {
                // The downloaded copy is encrypted only when conversion is off, conversion keeps
                // the original file or the file could not be converted.
                if (!this.DestinationFolder.EnablesFormatConvert || !this.DestinationFolder.DeletesOriginalFileInFormatConversion || result == OperationResult.NotOperation)
                {
                    var encryptedResult = CopyWithEncryption(tempFileName);

                    // Encryption's result replaces the current one only when it succeeded or
                    // nothing ran before it. For example, if conversion returns Success and
                    // encryption fails, the result stays Success; if conversion fails and
                    // encryption succeeds, the result becomes Success.
                    if (encryptedResult == OperationResult.Success || result == OperationResult.NotOperation)
                    {
                        result = encryptedResult;
                    }
                }
            }
            
            // The temporary folder is handled only after both conversion and encryption have read
            // the temporary copy.
            this.TempFolder.Crean();

            return result;
        }

        /// <summary>
        /// 音声デバイスのファイルを指定したパスにダウンロードする
        /// </summary>
        /// <returns>ダウンロードしたファイルのパス</returns>
        private string Download(OADeviceFile deviceFile, string destinationFilePath)
        {
            // A new FileControl is created for each call, and the path passed in is returned
            // unchanged as the downloaded file path.
            new DSS.DeviceOperation.FileControl().Download(deviceFile, destinationFilePath);
            return destinationFilePath;
        }

        /// <summary>
        /// 音声デバイスのファイルを削除する
        /// </summary>
        public void Delete()
        {
            // This uses the plain delete operation, in contrast to DeleteLockedFile below.
            new DSS.DeviceOperation.FileControl().Delete(this.DeviceFile);
        }

        /// <summary>
        /// 音声デバイスのファイルを、ロックされていても削除する
        /// </summary>
        public void DeleteLockedFile()
        {
            // This is the variant meant for files whose read-only attribute marks them as locked
            // (see IsLocked).
            new DSS.DeviceOperation.FileControl().DeleteLockedFile(this.DeviceFile);
        }
    }
}
