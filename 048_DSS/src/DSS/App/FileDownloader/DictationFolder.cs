using System;
using System.Collections.Generic;
using System.IO;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// 音声ファイルを格納するフォルダ（PC上またはデバイス上）。
    /// </summary>
    public class DictationFolder
    {
        /// <summary>
        /// フォルダの種類
        /// </summary>
        public enum FolderType
        {
            None,
            Unspecified,
            All,
            DownloadTray,
            FolderA,
            FolderB,
            FolderC,
            FolderD,
            FolderE,
            FolderF,
            FolderG,
            CustomFolder,
            SubFolder,
        }

        /// <summary>
        /// フォルダA～Gの既定の格納先（Config.xmlのDictationRootFolderPathの既定値と同じ）
        /// </summary>
        private const string DefaultRootFolderPath = @"[MyDocument]\Dictations";

        /// <summary>
        /// ダウンロードトレイの既定のフォルダ名
        /// </summary>
        private const string DefaultDownloadTrayFolderName = "Download Tray";

        #region プロパティ
        public FolderType Type { get; protected set; }

        public string FolderPath { get; protected set; }
        #endregion

        #region コンストラクタ
        public DictationFolder(FolderType type, string folderPath)
        {
            this.Type = type;
            this.FolderPath = folderPath;
        }
        #endregion

        #region メソッド
        public string GetFolderPath()
        {
            return this.FolderPath;
        }

        /// <summary>
        /// フォルダA～Gの一覧（A→Gの順）
        /// </summary>
        public static List<FolderType> GetFolderAToGList()
        {
            return new List<FolderType>()
            {
                FolderType.FolderA, FolderType.FolderB, FolderType.FolderC, FolderType.FolderD,
                FolderType.FolderE, FolderType.FolderF, FolderType.FolderG,
            };
        }

        public static bool IsFolderAToG(FolderType type)
        {
            return (FolderType.FolderA <= type && type <= FolderType.FolderG);
        }

        /// <summary>
        /// フォルダの名称（"Folder A"～"Folder G"、"Download Tray"）。それ以外は空文字。
        /// </summary>
        public static string GetFolderName(FolderType type)
        {
            if (IsFolderAToG(type))
            {
                return "Folder " + (char)('A' + (type - FolderType.FolderA));
            }
            if (type == FolderType.DownloadTray)
            {
                return DefaultDownloadTrayFolderName;
            }
            return string.Empty;
        }

        /// <summary>
        /// 既定のフォルダパス（[MyDocument]を置き換える前）
        /// </summary>
        public static string GetRawDefaultFolderPath(FolderType type)
        {
            string folderName = GetFolderName(type);
            if (string.IsNullOrEmpty(folderName))
            {
                return string.Empty;
            }
            if (IsFolderAToG(type))
            {
                // フォルダA～Gはダウンロードトレイの中
                return Path.Combine(DefaultRootFolderPath, DefaultDownloadTrayFolderName, folderName);
            }
            return Path.Combine(DefaultRootFolderPath, folderName);
        }

        /// <summary>
        /// 既定のフォルダパス
        /// </summary>
        public static string GetDefaultFolderPath(FolderType type)
        {
            return ConfigBase.GetFolderPathWithMyDocumentReplacer(GetRawDefaultFolderPath(type));
        }
        #endregion
    }
}
