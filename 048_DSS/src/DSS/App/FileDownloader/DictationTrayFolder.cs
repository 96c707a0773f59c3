using System;
using System.Collections.Generic;
using System.IO;

using DSS.DssFormat;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// PC上の音声ファイルの格納先フォルダ（ダウンロードトレイ、フォルダA～G、カスタムフォルダ、サブフォルダ、オフラインフォルダ）。
    /// 設定値はフォルダ情報（FolderInfoXml）から読み込み、変更はフォルダ情報にも書き込む。
    /// </summary>
    public class DictationTrayFolder : DictationFolder
    {
        #region プロパティ
        public FolderInfoXml FolderInfo { get; protected set; }

        public string FolderID { get; protected set; }

        public string ParentFolderID { get; protected set; }

        public string AliasFolderName { get; protected set; }

        public bool EnablesFolderNameSynchronized { get; protected set; }

        public bool EnablesFolder { get; protected set; }

        public bool EnablesAutoDownload { get; protected set; }

        public bool EnablesEncryption { get; protected set; }

        public string EncryptionPassword { get; protected set; }

        public Encrypter.DssProEncryptionFormat EncryptionFormat { get; protected set; }

        public bool EnablesFormatConvert { get; protected set; }

        public DssFileFormat TargetFormat { get; protected set; }

        public DictationFile.FormatAttribute TargetFormatAttribute { get; protected set; }

        public bool DeletesOriginalFileInFormatConversion { get; protected set; }

        /// <summary>
        /// 子フォルダ（ParentFolderIDがこのフォルダのIDであるフォルダ）
        /// </summary>
        public List<DictationTrayFolder> ChildFolderList { get; protected set; }
        #endregion

        #region コンストラクタ
        public DictationTrayFolder(FolderType type)
            : base(type, string.Empty)
        {
            this.EncryptionFormat = Encrypter.DssProEncryptionFormat.Standard;
            this.ChildFolderList = new List<DictationTrayFolder>();
        }

        /// <summary>
        /// フォルダ情報の種類に応じたフォルダを生成する。種類が不明な場合はnull。
        /// </summary>
        public static DictationTrayFolder CreateInstance(ConfigBase config, FolderInfoXml folderInfo)
        {
            FolderType type = folderInfo.GetFolderType();
            if (IsFolderAToG(type))
            {
                return new DownloadFolder(config, type);
            }
            switch (type)
            {
                case FolderType.DownloadTray:
                    return new DownloadTray(folderInfo);
                case FolderType.CustomFolder:
                    return new CustomFolder(folderInfo);
                case FolderType.SubFolder:
                    return new SubFolder(folderInfo);
                default:
                    return null;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// フォーマット変換の設定をフォルダ情報から読み込む。
        /// </summary>
        protected void SetFormatConversionInfo(FolderInfoXml folderInfo)
        {
            this.EnablesFormatConvert = folderInfo.EnablesFormatConvart();
            this.TargetFormat = folderInfo.GetConversionFomat();
            this.TargetFormatAttribute = folderInfo.GetConversionFomatAttribute();
            this.DeletesOriginalFileInFormatConversion = folderInfo.DeletesOriginalFileInFormatConversion();
        }

        /// <summary>
        /// フォルダ一覧からこのフォルダの子フォルダを設定する。
        /// </summary>
        public void SetChildFolder(List<DictationTrayFolder> folderList)
        {
            this.ChildFolderList = folderList.FindAll(folder => folder != this && folder.ParentFolderID == this.FolderID);
        }

        public void DeleteChildFolder(DictationTrayFolder folder)
        {
            this.ChildFolderList.Remove(folder);
        }

        public virtual bool IsOnNetwork()
        {
            return FolderAccessChecker.GetInstance().IsNetwork(this.FolderPath);
        }

        public void SetFolderPath(string folderPath)
        {
            this.FolderPath = folderPath;
            if (this.FolderInfo != null)
            {
                this.FolderInfo.SetFolderPath(folderPath);
            }
        }

        public void SetAliasFolderName(string name)
        {
            this.AliasFolderName = name;
            if (this.FolderInfo != null)
            {
                this.FolderInfo.SetAliasFolderName(name);
            }
        }

        public virtual void SetSynchronizeFolderName(bool enables)
        {
            this.EnablesFolderNameSynchronized = enables;
            if (this.FolderInfo != null)
            {
                this.FolderInfo.SetSynchronizeFolderName(enables);
            }
        }

        public void SetFolderFolderEnabled(bool enables)
        {
            this.EnablesFolder = enables;
            if (this.FolderInfo != null)
            {
                this.FolderInfo.SetFolderEnabled(enables);
            }
        }

        public virtual void SetAutoDownlaodEnabled(bool enables)
        {
            this.EnablesAutoDownload = enables;
            if (this.FolderInfo != null)
            {
                this.FolderInfo.SetAutoDownloadEnabled(enables);
            }
        }

        public void SetEncryptionEnabled(bool enables)
        {
            this.EnablesEncryption = enables;
            if (this.FolderInfo != null)
            {
                this.FolderInfo.SetEncryptionEnabled(enables);
            }
        }

        public void SetEncryptionPassword(string password)
        {
            this.EncryptionPassword = password;
            if (this.FolderInfo != null)
            {
                this.FolderInfo.SetEncryptionPassword(password);
            }
        }

        public void SetEncryptionFormat(Encrypter.DssProEncryptionFormat format)
        {
            this.EncryptionFormat = format;
            if (this.FolderInfo != null)
            {
                this.FolderInfo.SetEncryptionFormat(format);
            }
        }

        public void SetFormatConversionEnabled(bool enables)
        {
            this.EnablesFormatConvert = enables;
            if (this.FolderInfo != null)
            {
                this.FolderInfo.SetEnabledFormatConvart(enables);
            }
        }

        /// <summary>
        /// 変換後のファイル形式。フォルダ情報にはフォーマット属性（SetTargetFormatAttribute）で保存される。
        /// </summary>
        public void SetConversionFomat(DssFileFormat format)
        {
            this.TargetFormat = format;
        }

        public void SetTargetFormatAttribute(DictationFile.FormatAttribute formatAttribute)
        {
            this.TargetFormatAttribute = formatAttribute;
            if (this.FolderInfo != null)
            {
                this.FolderInfo.SetConversionFomatAttribute(formatAttribute);
            }
        }

        public void SetDeletedOriginalFileInFormatConversion(bool enables)
        {
            this.DeletesOriginalFileInFormatConversion = enables;
            if (this.FolderInfo != null)
            {
                this.FolderInfo.SetDeletedOriginalFileInFormatConversion(enables);
            }
        }

        /// <summary>
        /// フォルダ直下の音声ファイル（対応する拡張子のもの）のパス一覧。フォルダがなければ空。
        /// </summary>
        public List<string> GetDictationFilePathList(string folderPath)
        {
            List<string> pathList = new List<string>();
            if (!Directory.Exists(folderPath))
            {
                return pathList;
            }
            foreach (string filePath in Directory.GetFiles(folderPath))
            {
                string extension = Path.GetExtension(filePath).ToUpperInvariant();
                if (Array.IndexOf(DictationFile.SupportedAudioFileExtensions, extension) >= 0)
                {
                    pathList.Add(filePath);
                }
            }
            pathList.Sort(StringComparer.OrdinalIgnoreCase);
            return pathList;
        }

        /// <summary>
        /// フォルダ直下の音声ファイルの一覧
        /// </summary>
        public List<DictationPCFile> GetDictationFileList()
        {
            List<DictationPCFile> fileList = new List<DictationPCFile>();
            foreach (string filePath in GetDictationFilePathList(this.FolderPath))
            {
                fileList.Add(new DictationPCFile(Path.GetFileName(filePath), this));
            }
            return fileList;
        }
        #endregion
    }
}
