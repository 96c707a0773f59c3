/*
 * Static helpers for placing downloaded files. They check whether an equal recording already sits
 * in a destination folder, pick a free file name, build the backup and temporary folder paths, and
 * create or delete folders and files. Duplicate detection walks the plain name and then sequential
 * names from FilenameGenerater. For each existing file it reads the header through
 * DssHeaderControl and compares recording start, end and length. Most helpers catch every
 * exception, log it through DebugLogWritter, and report failure through a return value instead of
 * throwing.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using DSS.DssFormat;

using DSS.UtilityLib;

namespace DSS.App.FileDownloader.DownloadUtils
{
    public class FileOperator
    {
        /// <summary>
        /// コピー先に同一ファイルが存在しているかどうかの確認
        /// </summary>
        /// <param name="srcFilePath">コピー元ファイルパス</param>
        /// <param name="dstFolderPath">コピー先フォルダパス</param>
        /// <returns>同一ファイル有無</returns>
        public static bool IsExistSameFile(string srcFilePath, string dstFolderPath, out string dstFilePath, out bool isError)
        {
            // Both a failure and a plain "no match" return false; isError is what tells them
            // apart. Failures are empty input, an unreadable header, or an exception.
            isError = false;
            dstFilePath = string.Empty;
            if (string.IsNullOrEmpty(srcFilePath) || string.IsNullOrEmpty(dstFolderPath))
            {
                isError = true;
                return false;
            }

            bool retVal = false;
            try
            {
                // 入力ファイル名
                string srcFileName = Path.GetFileName(srcFilePath);
                // Candidates are this path for index 0, then sequential names for 1 to 9998. The
                // walk stops at the first missing candidate, so a gap hides any higher-numbered
                // files. Example: if the plain name and index 1 exist and index 2 is missing, two
                // headers are compared and the loop ends at index 2.
                string existsFilePath = Path.Combine(dstFolderPath, srcFileName);

                // If the source header cannot be read, no destination candidate is examined.
                DssHeaderInfo? srcInfo = GetDssHeaderInfo(srcFilePath);
                if(srcInfo == null)
                {
                    isError = true;
                    return false;
                }
                // 通し番号付きファイルは[0 : 9999]で存在確認       
                for (int i = 0; i < 9999; i++)
                {
                    // 連番がゼロならパラメータファイルパス
                    string judgmentPath = (i == 0) ? existsFilePath 
                        : FilenameGenerater.CreateSequentialFormatName(existsFilePath, i);    // 連番付与

                    // 指定パスにファイルが存在すれば
                    if (File.Exists(judgmentPath))
                    {
                        // An existing candidate whose header cannot be read ends the whole search
                        // as an error, even if a later candidate would match.
                        DssHeaderInfo? dstInfo = GetDssHeaderInfo(judgmentPath);
                        if (dstInfo == null)
                        {
                            isError = true;
                            return false;
                        }
                        // 同一ファイル存在判定
                        retVal = IsSameHeaderInfo(srcInfo.Value, dstInfo.Value);
                        // The first matching candidate wins, and its path is returned through
                        // dstFilePath. Otherwise dstFilePath stays empty.
                        if (retVal)
                        {
                            dstFilePath = judgmentPath;
                            break;
                        }
                    }
                    else
                    {       // ファイルが存在しなければ
                        break;
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                isError = true;
                return false;
            }
        }

        /// <summary>
        /// Returns the first candidate path that does not exist yet, walking the same sequence as
        /// IsExistSameFile. An empty string means empty input, an exception, or all 9999 candidates
        /// already taken, so callers must test for it.
        /// </summary>
        public static string SearchSavePossibleFilePath(string srcFilePath, string dstFolderPath)
        {
            if (string.IsNullOrEmpty(srcFilePath) || string.IsNullOrEmpty(dstFolderPath))
            {
                return string.Empty;
            }

            try
            {
                // 入力ファイル名
                string srcFileName = Path.GetFileName(srcFilePath);
                string existsFilePath = Path.Combine(dstFolderPath, srcFileName);

                // 通し番号付きファイルは[0 : 9999]で存在確認
                string dstFilePath = string.Empty;
                for (int i = 0; i < 9999; i++)
                {
                    // 連番がゼロならパラメータファイルパス
                    string judgmentPath = (i == 0) ? existsFilePath
                        : FilenameGenerater.CreateSequentialFormatName(existsFilePath, i);    // 連番付与

                    // 指定パスにファイルが存在しなければ
                    if (!File.Exists(judgmentPath))
                    {
                        dstFilePath = judgmentPath;
                        break;
                    }
                }
                return dstFilePath;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens the header between DssHeaderInitialize and DssHeaderFinalize and copies only the
        /// start time, end time and length. Any exception is logged and yields null, which both
        /// callers treat as an error.
        /// </summary>
        private static DssHeaderInfo? GetDssHeaderInfo(string filePath)
        {
            DssHeaderInfo? retVal = null;
            try
            {
                DssHeaderInfo? buf = null;
                DssHeaderControl.DssHeaderInitialize();
                using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(filePath, false))
                {
                    buf = new DssHeaderInfo()
                    {
                        RecStartDateTime = header.RecStartDateTime,
                        RecEndDateTime = header.RecEndDateTime,
                        RecTimeLength = header.RecTimeLength
                    };
                }
                DssHeaderControl.DssHeaderFinalize();
                retVal = buf;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Compares start and end times field by field down to the second, so sub-second
        /// differences are ignored. Example: lengths 3600 and 3850 differ by 250 and pass, while
        /// 3600 and 3901 differ by 301 and fail. An exception is logged and counts as no match.
        /// </summary>
        private static bool IsSameHeaderInfo(DssHeaderInfo srcInfo, DssHeaderInfo dstInfo)
        {
            bool retVal = false;
            try
            {
                if (srcInfo.RecStartDateTime.Year == dstInfo.RecStartDateTime.Year &&
                    srcInfo.RecStartDateTime.Month == dstInfo.RecStartDateTime.Month &&
                    srcInfo.RecStartDateTime.Day == dstInfo.RecStartDateTime.Day &&
                    srcInfo.RecStartDateTime.Hour == dstInfo.RecStartDateTime.Hour &&
                    srcInfo.RecStartDateTime.Minute == dstInfo.RecStartDateTime.Minute &&
                    srcInfo.RecStartDateTime.Second == dstInfo.RecStartDateTime.Second &&
                    srcInfo.RecEndDateTime.Year == dstInfo.RecEndDateTime.Year &&
                    srcInfo.RecEndDateTime.Month == dstInfo.RecEndDateTime.Month &&
                    srcInfo.RecEndDateTime.Day == dstInfo.RecEndDateTime.Day &&
                    srcInfo.RecEndDateTime.Hour == dstInfo.RecEndDateTime.Hour &&
                    srcInfo.RecEndDateTime.Minute == dstInfo.RecEndDateTime.Minute &&
                    srcInfo.RecEndDateTime.Second == dstInfo.RecEndDateTime.Second &&
                    Math.Abs(srcInfo.RecTimeLength - dstInfo.RecTimeLength) <= 300) // 5min(300sec)以内の誤差ならOKとする
                {
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
            return retVal;
        }

        /// <summary>
        /// バックアップルートパスの取得
        /// </summary>
        /// <returns></returns>
        public static string GetBackupParentPath()
        {
            // Rooted in the user's Personal (Documents) folder. The folder is only named here, not
            // created; CreateFolder does that.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"OBVOZA\ODTD\Backup");
        }

        /// <summary>
        /// ダウンロード一時フォルダパスの取得
        /// </summary>
        /// <returns></returns>
        public static string GetDownloadTempPath()
        {
            // Rooted in the current user's temp path. Like the backup path, it is built but not
            // created.
            return Path.Combine(Path.GetTempPath(), @"OBVOZA\ODTD\Download\Temp");
        }

        /// <summary>
        /// フォルダ作成
        /// </summary>
        /// <param name="folderPath">フォルダ候補パス</param>
        /// <returns>作成結果</returns>
        public static bool CreateFolder(string folderPath)
        {
            try
            {
                // フォルダが無ければ
                if (!Directory.Exists(folderPath))
                {
                    // CreateDirectory also creates any missing parent folders. The Exists test
                    // only skips the call when the folder is already there.
                    Directory.CreateDirectory(folderPath);
                }

                return true;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                return false;
            }
        }

        /// <summary>
        /// Without isForce, a folder that still holds any file or subfolder is kept. An empty
        /// folder, or any folder when isForce is set, is deleted recursively. A missing folder
        /// makes the enumeration throw; this is logged as a warning and ignored, like every other
        /// failure here.
        /// </summary>
        public static void DeleteFiolder(string folderPath, bool isForce)
        {
            try
            {
                // ファイルが含まれる場合
                if (Directory.EnumerateFileSystemEntries(folderPath).Any()
                    && !isForce)
                {
                    // キャンセルの場合はファイルの整合性をとるため削除しない。
                    return;
                }

                Directory.Delete(folderPath, true);
            }
            catch (Exception ex)
            {
                // ファイル削除失敗。。。気にしないで処理継続
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }

        public static void DeleteFile(string filePath)
        {
            try
            {
                // File.Delete does not throw for a missing file. Other failures are logged as a
                // warning and not passed on.
                File.Delete(filePath);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
            }
        }
    }
}
