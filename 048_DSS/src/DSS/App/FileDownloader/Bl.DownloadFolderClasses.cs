/*
 * Models the folders the downloader works with and converts recorded files between audio formats.
 * DownloadFolder, DownloadTray and SubFolder copy their settings from a folder record into the
 * shared DictationTrayFolder base, once, in their constructors. OfflineFolder carries only a path
 * and an optional link to a regular folder. SubFolder also creates, moves and deletes its physical
 * directory, and it refuses to delete while dictation files remain anywhere under it. TempFolder
 * prepares an empty scratch directory, and FormatConverter uses such a directory while it starts
 * an asynchronous converter and polls it until it finishes.
 */
using System;
using System.IO;

using DSS.DssFormat;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// フォルダ設定ダイアログで表示するフォルダ。
    /// </summary>
    public class DownloadFolder : DictationTrayFolder
    {
        #region メソッド
        /// <summary>
        /// The folder ID is looked up from the folder type through the configuration, and
        /// FolderInfo cannot be created before that ID is known. Every other setting, including the
        /// three encryption settings, is then copied from that record.
        /// </summary>
        public DownloadFolder( ConfigBase config, DictationFolder.FolderType type )
            : base(type)
        {
            this.FolderID = config.GetFolderID( type );
            this.FolderInfo = config.CreateFolderInfo( this.FolderID );
            this.FolderPath = this.FolderInfo.GetFolderPathWithReplace();
            this.ParentFolderID = this.FolderInfo.GetParentFolderID();
            this.AliasFolderName = this.FolderInfo.GetAliasFolderName();
            this.EnablesFolderNameSynchronized = this.FolderInfo.EnablesFolderNameSynchronized();
            this.EnablesFolder = this.FolderInfo.EnablesFolder();
            this.EnablesAutoDownload = this.FolderInfo.EnablesAutoDownload();
            this.EnablesEncryption = this.FolderInfo.EnablesEncryption();
            this.EncryptionPassword = this.FolderInfo.GetEncryptionPassword();
            this.EncryptionFormat = this.FolderInfo.GetEncryptionFormat();

            // Format Conversion
            this.SetFormatConversionInfo( this.FolderInfo );
        }
        #endregion
    }

    /// <summary>
    /// Device内の認識するフォルダ
    /// </summary>
    public class DownloadTray : DictationTrayFolder
    {
        /// <summary>
        /// Builds a tray folder directly from an existing record. Unlike DownloadFolder and
        /// SubFolder, it does not copy the encryption settings.
        /// </summary>
        public DownloadTray( FolderInfoXml folderInfo )
            : base(DictationFolder.FolderType.DownloadTray)
        {
            this.FolderInfo = folderInfo;

            this.FolderID = FolderInfo.GetFolderID();
            this.ParentFolderID = FolderInfo.GetParentFolderID();
            this.AliasFolderName = FolderInfo.GetAliasFolderName();
            this.FolderPath = FolderInfo.GetFolderPathWithReplace();
            this.EnablesFolderNameSynchronized = FolderInfo.EnablesFolderNameSynchronized();
            this.EnablesFolder = FolderInfo.EnablesFolder();
            this.EnablesAutoDownload = FolderInfo.EnablesAutoDownload();

            // Format Conversion
            this.SetFormatConversionInfo(this.FolderInfo);
        }

        /// <summary>
        /// A download tray is always reported as not on the network, whatever its path is.
        /// </summary>
        public override bool IsOnNetwork()
        {
            return false;
        }
    }

    /// <summary>
    /// Buffer内の認識するフォルダ
    /// </summary>
    public class OfflineFolder : DictationTrayFolder
    {
        #region フィールド
        // 従来フォルダへの参照
        private DictationTrayFolder regularFolder = null;
        #endregion

        #region プロパティ
        /// <summary>
        /// Returns the regular folder passed at construction, or null when none was given. There is
        /// no setter, so the link is fixed for the object's life.
        /// </summary>
        public DictationTrayFolder RegularFolder
        {
            get { return this.regularFolder; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Only the type, the path and the optional regular folder are set here. No configuration
        /// record is read, so ID, alias and the enable flags are not filled from a record.
        /// </summary>
        public OfflineFolder( DictationFolder.FolderType type, String folderPath, DictationTrayFolder regularFolder = null )
            : base(type)
        {
            this.FolderPath = folderPath;
            this.regularFolder= regularFolder;
        }
        #endregion
    }

    /// <summary>
    /// フォルダ設定ダイアログで表示するフォルダ。
    /// </summary>
    public class SubFolder : DictationTrayFolder
    {
        #region 初期化
        /// <summary>
        /// Copies the ID, path, alias, enable flags and encryption settings from the record, but
        /// not the automatic download flag. The two setter overrides below then ignore any later
        /// change to name synchronisation or auto download.
        /// </summary>
        public SubFolder(FolderInfoXml folderInfo)
            : base(DictationFolder.FolderType.SubFolder)
        {
            this.FolderInfo = folderInfo;

            this.FolderID = FolderInfo.GetFolderID();
            this.FolderPath = FolderInfo.GetFolderPathWithReplace();
            this.ParentFolderID = FolderInfo.GetParentFolderID();
            this.AliasFolderName = FolderInfo.GetAliasFolderName();
            this.EnablesFolderNameSynchronized = FolderInfo.EnablesFolderNameSynchronized();
            this.EnablesFolder = FolderInfo.EnablesFolder();
            this.EnablesEncryption = FolderInfo.EnablesEncryption();
            this.EncryptionPassword = FolderInfo.GetEncryptionPassword();
            this.EncryptionFormat = FolderInfo.GetEncryptionFormat();

            // Format Conversion
            this.SetFormatConversionInfo( this.FolderInfo );
        }
        #endregion

        #region メソッド
        /// <summary>
        /// フォルダ名の設定を同期する。
        /// SubFolderでは常に無効にしておく。
        /// </summary>
        /// <param name="enables"></param>
        public override void SetSynchronizeFolderName(bool enables)
        {
        }

        /// <summary>
        /// 自動ダウンロード機能の設定を変更する。
        /// </summary>
        /// <param name="enables"></param>
        public override void SetAutoDownlaodEnabled(bool enables)
        {
            // SubFolderではダメ
        }

        /// <summary>
        /// このオブジェクトに対応する物理的なフォルダを生成する。
        /// </summary>
        public void CreatePhysicalFolder()
        {
            // Does nothing when the directory already exists. Otherwise DirectoryInfo.Create also
            // creates any missing parent directories.
            DirectoryInfo folder = new DirectoryInfo( this.FolderPath );
            if ( folder.Exists )
            {
                return;
            }

            folder.Create();
            return;
        }

        /// <summary>
        /// このオブジェクトに対応する物理的なフォルダを移動する。
        /// </summary>
        public void MovePhysicalFolder(String destinationFolderPath)
        {
            // A missing source directory is ignored without error. MoveTo throws if the
            // destination already exists.
            DirectoryInfo folder = new DirectoryInfo( this.FolderPath );
            if ( !folder.Exists )
            {
                return;
            }

            folder.MoveTo(destinationFolderPath);
            return;
        }

        /// <summary>
        /// このオブジェクトに対応する物理的なフォルダを削除する。
        /// </summary>
        public Boolean DeletePhysicalFolder()
        {
            // Returns true only when the directory was kept because a dictation file exists
            // somewhere beneath it. False covers both a missing directory and a completed
            // recursive delete, so a caller cannot tell those two cases apart from the result.
            DirectoryInfo folder = new DirectoryInfo( this.FolderPath );
            if ( !( folder.Exists ) )
            {
                return false;
            }

            if ( ExistsDictationFile(folder) )
            {
                // 物理フォルダの中に音声ファイルが
                // 存在する場合は削除しない。
                return true;
            }

            // 物理フォルダを再帰的に削除する。
            // 物理フォルダの中に音声ファイルが
            // 存在しない場合は実削除。
            folder.Delete(true);

            return false;
        }

        /// <summary>
        /// このオブジェクトに対応する物理的なフォルダに音声ファイルが存在するか確認する。
        /// </summary>
        public Boolean ExistsDictationFile()
        {
            // A missing directory counts as holding no dictation files.
            DirectoryInfo folder = new DirectoryInfo( this.FolderPath );
            if ( !( folder.Exists ) )
            {
                return false;
            }

            return ExistsDictationFile(folder);
        }
        /// <summary>
        /// 指定した物理的なフォルダに音声ファイルが存在するか確認する。
        /// </summary>
        private Boolean ExistsDictationFile(DirectoryInfo folder)
        {
            // Searches depth first and stops at the first directory whose own dictation file list
            // is non-empty. For example, in A\B\C where only C holds a file, A and then B find
            // nothing directly, C returns true, and true is passed back up the chain.
            var pathList = GetDictationFilePathList(folder.FullName);
            if (pathList.Count > 0)
            {
                return true;
            }

            DirectoryInfo[] subFolders = folder.GetDirectories();
            foreach ( DirectoryInfo subFolder in subFolders )
            {
                if ( ExistsDictationFile(subFolder) )
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }

    /// <summary>
    /// 一時ファイルの保存場所
    /// </summary>
    public class TempFolder
    {
        #region フィールド
        private String folderPath;
        #endregion

        #region プロパティ
        public String FolderPath
        {
            get { return folderPath; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Only stores the path. Nothing touches the disk until Initialize or Crean is called.
        /// </summary>
        public TempFolder(String folderPath)
        {
            this.folderPath = folderPath;
        }

        /// <summary>
        /// Always leaves an empty directory at the path. An existing directory is emptied in place
        /// rather than deleted and recreated, and a missing one is created together with any
        /// missing parents.
        /// </summary>
        public void Initialize()
        {
            DirectoryInfo folder = new DirectoryInfo(folderPath);
            if (folder.Exists)
            {
                Crean();
                return;
            }

            folder.Create();
        }

        /// <summary>
        /// Removes everything inside the directory but keeps the directory itself. A missing
        /// directory is not treated as an error.
        /// </summary>
        public void Crean()
        {
            DirectoryInfo folder = new DirectoryInfo(folderPath);
            if (!folder.Exists)
            {
                return;
            }

            DeleteAllFiles(folder);
            return;
        }

        /// <summary>
        /// Recursively deletes every file and subdirectory below folder, but never folder itself.
        /// </summary>
        private void DeleteAllFiles(DirectoryInfo folder)
        {
            FileInfo[] files = folder.GetFiles();
            foreach (FileInfo file in files)
            {
                // FileInfo.Delete fails on a read-only file, so the flag is cleared first.
                if (file.IsReadOnly)
                {
                    file.IsReadOnly = false;
                }

                file.Delete();
            }

            DirectoryInfo[] subFolders = folder.GetDirectories();
            foreach ( DirectoryInfo subFolder in subFolders )
            {
                // The subdirectory is emptied first because the parameterless Delete removes only
                // an empty directory.
                DeleteAllFiles( subFolder );
                subFolder.Delete();
            }

            return;
        }
        #endregion
    }

    /// <summary>
    /// 音声フォーマット変換機能
    /// </summary>
    public class FormatConverter
    {
        #region フィールド
        private String sourceFilePath;
        private DssFileFormat sourceFormat;
        private DssQuality sourceDssQuality;

        private DssFileFormat destinationFileFormat;
        private DictationFile.FormatAttribute destinationAtteribute;

        private String decryptionPassword;
        private Boolean enablesEncryption;
        private String encryptionPassword;
        /// <summary>
        /// Read only when enablesEncryption is true. It stays Standard unless the constructor
        /// copies the file's own encryption version.
        /// </summary>
        private Encrypter.DssProEncryptionFormat encryptionVersion
            = Encrypter.DssProEncryptionFormat.Standard;
        private String tempFolderPath;

        /// <summary>
        /// Caches the result of IsConvertPossible. It is only ever set to true, so a failed check
        /// is run again inside StartConvert.
        /// </summary>
        private Boolean isConvertPossible;
        private Boolean cancelsConvert;
        #endregion

        #region プロパティ
        /// <summary>
        /// Write-only flag that the polling loop in StartConvert reads on every pass.
        /// </summary>
        public Boolean CancelsConvert
        {
            set { this.cancelsConvert = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Output encryption is chosen by priority. A non-empty decryption password means the
        /// output is re-encrypted with that same password and the file's encryption version.
        /// Otherwise the file's own encryption flag and password are used, and if neither applies
        /// the output is not encrypted.
        /// </summary>
        public FormatConverter(DictationFile dictationFile, String sourceFilePath, String decryptionPassword, String tempFolderPath)
        {
            this.sourceFilePath = sourceFilePath;
            this.sourceFormat = dictationFile.FileFormat;
            this.sourceDssQuality = dictationFile.DssFormatQuality;
            this.destinationFileFormat = dictationFile.DestinationFolder.TargetFormat;
            this.destinationAtteribute = dictationFile.DestinationFolder.TargetFormatAttribute;
            this.decryptionPassword = decryptionPassword;
            this.tempFolderPath = tempFolderPath;

            if ( !String.IsNullOrEmpty( this.decryptionPassword ) )
            {
                this.enablesEncryption = true;
                this.encryptionPassword = this.decryptionPassword;
                this.encryptionVersion = dictationFile.EncryptionVersion;
            }
            else if (dictationFile.EnablesEncryption)
            {
                this.enablesEncryption = true;
                this.encryptionPassword = dictationFile.EncryptionPassword;
                this.encryptionVersion = dictationFile.EncryptionVersion;
            }
            else
            {
                this.enablesEncryption = false;
            }
        }

        /// <summary>
        /// Only the two 63kbps 8kHz mono LP target attributes are restricted, and every other
        /// target attribute returns true.
        /// </summary>
        public Boolean IsConvertPossible()
        {
            // Format Conversion
            // 63kbps8kHzMonoLPへ変換する場合、元ファイルの拡張子とDSS画質により決定
            if ( (this.destinationAtteribute == DictationFile.FormatAttribute.DSS63kbps8kHzMonoLP ) ||
                 (this.destinationAtteribute == DictationFile.FormatAttribute.DSSPro63kbps8kHzMonoLP ) )
            {
                // For those targets, the source must be DSS or DSS_PRO and recorded in QP or SP
                // quality. For example, a DSS_PRO file in DSS_SP passes, while any other source
                // format or quality returns false.
                if ((this.sourceFormat == DssFileFormat.DSS || this.sourceFormat == DssFileFormat.DSS_PRO) &&
                    (this.sourceDssQuality == DssQuality.DSS_QP || this.sourceDssQuality == DssQuality.DSS_SP))
                { }
                else
                {
                    return false;
                }
            }

            this.isConvertPossible = true;

            return true;
        }

        /// <summary>
        /// Blocks until the conversion ends and returns the path of the converted file. Throws
        /// ArgumentException when the formats cannot be converted, and ApplicationException when
        /// the converter reports any state other than Processing or Complete.
        /// </summary>
        public String StartConvert()
        {
            // 呼び出し元で変換可能か判断していない場合はチェックする。
            if ( !this.isConvertPossible )
            {
                this.isConvertPossible = IsConvertPossible();

                if ( !this.isConvertPossible )
                {
                    throw new ArgumentException("isConvertPossible = " + this.isConvertPossible.ToString());
                }
            }

            // The destination path is derived from the source path, the target format and the
            // encryption flag, so it can equal the source path. When the two match ignoring case,
            // the source file is first moved to a unique name and sourceFilePath follows it. The
            // rest of the method, including the read-only handling, then works on the renamed
            // file.
            String destinationFilePath = DictationFile.ConvertFilePath( this.sourceFilePath, this.destinationFileFormat, this.enablesEncryption );

            // 同じファイル名か判定
            if (this.sourceFilePath.Equals(destinationFilePath, StringComparison.CurrentCultureIgnoreCase))
            {
                // 元のファイル名を変更
                this.sourceFilePath = RenameAvoidDuplicationFilePath(this.sourceFilePath);
            }

            // An empty decryption password reaches the converter as null, not as an empty string.
            var dp = ""; //DSS decryption password
            {
                if (String.IsNullOrEmpty(this.decryptionPassword))
                    dp = null;
                else
                    dp = this.decryptionPassword;
            }

            // The using block disposes the converter on every exit path, including the exceptions
            // thrown from the polling loop.
            using (AudioProcFormatConverter conv = new AudioProcFormatConverter(this.sourceFilePath, destinationFilePath, dp, this.destinationAtteribute ))
            {
                if ( this.enablesEncryption )
                {
                    conv.SetEncryptionPassword( destinationFilePath, this.encryptionPassword );
                    conv.SetEncryptVersion(encryptionVersion);
                }

                // The temporary folder is created on demand, together with any missing parents,
                // before its path is handed to the converter.
                DirectoryInfo tempFolder = new DirectoryInfo( this.tempFolderPath );
                if ( !tempFolder.Exists )
                {
                    tempFolder.Create();
                }
                conv.SetTempFolderPath( this.tempFolderPath );

                Boolean isReadOnly = false;
                // The source file's read-only flag is remembered and then cleared for the
                // conversion. Afterwards it is restored and also copied onto the output, so a
                // read-only source gives a read-only result.
                FileInfo sourceFileInfo = new FileInfo( this.sourceFilePath );
                isReadOnly = sourceFileInfo.IsReadOnly;
                sourceFileInfo.IsReadOnly = false;

                conv.ConvertAsync();
                while ( true )
                {
                    // Cancelling does not leave the loop directly. StopConvert is called on every
                    // pass while the flag is set, and the loop ends only when GetState returns
                    // Complete or a state that triggers the exception below.
                    if ( this.cancelsConvert )
                    {
                        conv.StopConvert();
                    }

                    AudioProcFormatConverter.ConvertState state = conv.GetState();
                    if (state == AudioProcFormatConverter.ConvertState.Complete)
                    {
                        break;
                    }
                    else if (state != AudioProcFormatConverter.ConvertState.Processing) {
                        throw new ApplicationException("AudioProcFormatConverter.GetState = " + state.ToString());
                    }

                    // With a fixed 50 ms interval, the end of a conversion is noticed up to about
                    // 50 ms late.
                    System.Threading.Thread.Sleep(50);
                }

                // リードオンリーの原因が変わるので、元に戻す。
                sourceFileInfo.IsReadOnly = isReadOnly;

                if (isReadOnly)
                {
                    FileInfo destinationFildInfo = new FileInfo( destinationFilePath );
                    destinationFildInfo.IsReadOnly = isReadOnly;
                }
            }

            return destinationFilePath;
        }

        /// <summary>
        /// 指定したパスのファイル名と同じファイルがあったら、別のファイル名に変更する。
        /// </summary>
        /// <param name="sourceFilePath"></param>
        /// <returns></returns>
        private String RenameAvoidDuplicationFilePath(String sourceFilePath)
        {
            // Asks DictationFile for a path that does not clash and moves the file there. A null
            // or empty answer raises ApplicationException before anything is moved, and File.Move
            // throws if the new path already exists.
            String newFilePath = DictationFile.GetAvoidDuplicationFilePath(sourceFilePath);
            if (String.IsNullOrEmpty(newFilePath))
            {
                throw new ApplicationException("DictationFile.GetAvoidDuplicationFilePath is String.Empty");
            }

            System.IO.File.Move( sourceFilePath, newFilePath );
            return newFilePath;
        }
        #endregion
    }
}
