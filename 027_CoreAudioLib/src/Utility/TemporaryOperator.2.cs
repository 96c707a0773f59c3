/*
 * Builds and cleans up the temporary folder tree used for recording. FileUtil supplies the top
 * folder, with a WebConfRecord folder under it and Recovery and numbered rec folders under that.
 * Each path getter creates its folder on the way, so asking for a path also makes the folders.
 * Helpers pick collision-free random file names, delete folders and files while logging failures,
 * and test whether a folder is empty.
 */
using DSS.FileOperationLib.Log;
using DSS.PlayerLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;

namespace CoreAudioLib.Utility
{
    public static class TemporaryOperator
    {
        /// <summary>
        /// 一時フォルダの取得
        /// </summary>
        /// <returns>一時フォルダのパス</returns>
        public static string GetTemporaryTopFolderPath()
        {
            return FileUtil.GetTempFolderPath("OBVOZA");
        }

        /// <summary>
        /// Web会議録音一時フォルダの取得
        /// </summary>
        /// <returns>記録フォルダのパス</returns>
        public static string GetTemporaryWebConferenceFolderPath()
        {
            // CreateDirectory does nothing when the folder already exists, so callers can request
            // this path repeatedly.
            string folderPath = Path.Combine(GetTemporaryTopFolderPath(), "WebConfRecord");
            Directory.CreateDirectory(folderPath);
            return folderPath;
        }

        /// <summary>
        /// リカバリー一時フォルダの取得
        /// </summary>
        /// <returns>リカバリー一時フォルダのパス</returns>
        public static string GetTemporaryRecoveryFolderPath()
        {
            string folderPath = Path.Combine(GetTemporaryWebConferenceFolderPath(), "Recovery");
            Directory.CreateDirectory(folderPath);
            return folderPath;
        }

        /// <summary>
        /// 録音一時フォルダを取得
        /// </summary>
        /// <returns></returns>
        public static string GetTemporaryRecFolderPath()
        {
            string parentFolderPath = GetTemporaryWebConferenceFolderPath();

            // 一時フォルダに旧録音ファイルがないかチェック
            DirectoryInfo parentFolderInfo = new DirectoryInfo(parentFolderPath);

            // フォルダ
            List<string> folderNamesInTempFolder = parentFolderInfo.EnumerateDirectories().Select(e => e.Name).ToList();

            string newFolderName = string.Empty;
            // Takes the lowest free name from rec00 to rec99; for example, with rec00 and rec01
            // present it picks rec02. Names are compared case-sensitively.
            for (int i = 0; i <= 99; i++)
            {
                string fileName = string.Format(@"rec{0:D2}", i);
                if (folderNamesInTempFolder.Contains(fileName) == false)
                {
                    newFolderName = fileName;
                    break;
                }
            }

            // 番号確保ができなかった場合、異常とする
            if (string.IsNullOrEmpty(newFolderName))
            {
                // All 100 names are taken: the error is logged and an empty string is returned,
                // which callers must check for.
                Logging.Error(MethodBase.GetCurrentMethod(), "The file number could not be secured.");
                return string.Empty;
            }

            string newFolderPath = Path.Combine(parentFolderPath, newFolderName);
            Directory.CreateDirectory(newFolderPath);

            return newFolderPath;
        }

        /// <summary>
        /// 一時ファイル名を取得(拡張子付き)
        /// </summary>
        /// <param name="parentFolderPath"></param>
        /// <param name="fileExt"></param>
        /// <returns></returns>
        public static string GetRandomFilePath(string parentFolderPath, string fileExt)
        {
            string filePath;
            do
            {
                // Repeats until the name is non-empty after the extension change and no file with
                // it exists; the file itself is not created here.
                filePath = Path.Combine(parentFolderPath, Path.GetRandomFileName());
                filePath = FileUtil.ChangeExtension(filePath, fileExt);
            } while (string.IsNullOrEmpty(filePath) || File.Exists(filePath));

            return filePath;
        }

        /// <summary>
        /// 一時ファイル名を取得(拡張子付き)
        /// </summary>
        /// <param name="parentFolderPath"></param>
        /// <param name="fileType"></param>
        /// <returns></returns>
        public static string GetRandomFilePath(string parentFolderPath, FileType fileType)
        {
            // Maps the file type to its extension and reuses the string overload.
            string ext = FileUtil.GetExtension(fileType);
            return GetRandomFilePath(parentFolderPath, ext);
        }

        /// <summary>
        /// フォルダを削除
        /// </summary>
        /// <param name="targetPath"></param>
        public static void DeleteTemporaryFolder(string targetPath)
        {
            try
            {
                if (Directory.Exists(targetPath))
                {
                    Directory.Delete(targetPath, true);
                }
            }
            catch (Exception e)
            {
                // Failures are logged at info level and swallowed, so the caller gets no
                // indication.
                Logging.Info(MethodBase.GetCurrentMethod(), @"Delete folder failed.[" + targetPath + @"]", e);
            }
        }

        /// <summary>
        /// ファイルを削除
        /// </summary>
        /// <param name="targetPath"></param>
        public static bool DeleteTemporaryFile(string targetPath)
        {
            try
            {
                if (File.Exists(targetPath))
                {
                    File.Delete(targetPath);
                }
                // A file that is already absent counts as success; only an exception returns
                // false.
                return true;
            }
            catch (Exception e)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), @"Delete file failed.[" + targetPath + @"]", e);
                return false;
            }
        }

        /// <summary>
        /// 録音リカバリー情報ファイルのパスを取得
        /// </summary>
        /// <returns></returns>
        public static string GetRecoveryInfoFilePath()
        {
            // Getting this path also creates the whole recovery folder chain.
            return Path.Combine(GetTemporaryRecoveryFolderPath(), @"RecoveryInfo.xml");
        }

        /// <summary>
        /// 指定したフォルダが空かどうかチェックする。フォルダ配下を再帰的に検索する。
        /// </summary>
        /// <param name="checkPath"></param>
        /// <returns></returns>
        public static bool IsEmptyFolder(string checkPath)
        {
            DirectoryInfo parentFolderInfo = new DirectoryInfo(checkPath);
            // Checks only direct children, not deeper levels, so a folder holding only an empty
            // subfolder counts as not empty; a missing folder makes the enumeration throw.
            bool hasNoFolder = parentFolderInfo.EnumerateDirectories().Count() == 0;
            bool hasNoFile = parentFolderInfo.EnumerateFiles().Count() == 0;

            return hasNoFolder && hasNoFile;
        }
    }
}
