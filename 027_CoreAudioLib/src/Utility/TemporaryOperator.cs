/*
 * Builds the paths of the temporary recovery, web conference and top folders and of the recovery
 * info file, joining parts with a backslash. It also checks whether a folder tree holds no files
 * and deletes files and folders. Missing targets are ignored by the delete calls.
 */
using System.IO;

using DSS;
using DSS.FileOperationLib.Temporary;

namespace CoreAudioLib.Utility
{
    /// <summary>
    /// テンポラリ操作クラス
    /// </summary>
    public static class TemporaryOperator
    {
        /// <summary>
        /// 録音復帰処理用ディレクトリパス取得処理
        /// </summary>
        /// <returns>録音復帰処理用ディレクトリパス</returns>
        public static string GetTemporaryRecoveryFolderPath()
        {
            // The recovery folder path is the web conference folder path with the recovery folder
            // name added after a backslash.
            string retPath = string.Empty;

            //------ CoreAudio用Tempファイルのディレクトリのパスを作成 ------
            retPath = TemporaryFileDirectoryPath.WEB_CONFERENCE_FOLDER_PATH
                + @"\" + FileRecorder.Util.Defs.RECOVERY_FOLDER_NAME;

            return retPath;
        }

        /// <summary>
        /// 録音復帰処理用ファイルパス取得処理
        /// </summary>
        /// <returns>録音復帰処理用ファイルパス</returns>
        public static string GetRecoveryInfoFilePath()
        {
            // The recovery info file lies directly inside the recovery folder.
            return TemporaryOperator.GetTemporaryRecoveryFolderPath()
                + @"\" + FileRecorder.Util.Defs.RECOVERY_INFO_FILE_NAME;
        }

        /// <summary>
        /// Temp親階層パス取得
        /// </summary>
        /// <returns>Temp親フォルダパス</returns>
        public static string GetTemporaryTopFolderPath()
        {
            return TemporaryFileDirectoryPath.TOP_FOLDER_PATH;
        }

        /// <summary>
        /// WEB会議用フォルダパス取得処理
        /// </summary>
        /// <returns>WEB会議用フォルダパス</returns>
        public static string GetTemporaryWebConferenceFolderPath()
        {
            return TemporaryFileDirectoryPath.WEB_CONFERENCE_FOLDER_PATH;
        }


        /// <summary>
        /// 指定パスのフォルダが空かどうかを判定
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>true:空 / false:空ではない</returns>
        public static bool IsEmptyFolder(string path)
        {
            // True only if no file exists anywhere in the tree; a path that does not exist returns
            // false. Example: folder A with no files and an empty subfolder B gives true, but if B
            // holds one file, the recursive call for B returns false and so does A.
            bool retCode = false;

            //------ パスがディレクトリかを判定する ------
            if (Directory.Exists(path))
            {
                //------ ファイルが格納されているか確認 ------
                if (Directory.GetFiles(path).Length == 0)
                {
                    //------ 空ディレクトリであることを記憶 ------
                    retCode = true;

                    //------ フォルダが存在するか確認 ------
                    if (Directory.GetDirectories(path).Length > 0)
                    {
                        foreach (var childDir in Directory.GetDirectories(path))
                        {
                            //------ 空ディレクトリか確認 ------
                            if (!TemporaryOperator.IsEmptyFolder(childDir))
                            {
                                //------ 空ディレクトリでないことを記憶 ------
                                retCode = false;
                                break;
                            }
                        }
                    }
                }
            }

            return retCode;
        }

        /// <summary>
        /// テモラリファイル削除処理
        /// </summary>
        /// <param name="filePath">Tempファイルフルパス</param>
        public static void DeleteTemporaryFile(string filePath)
        {
            //------ ファイル存在チェック ------
            if (!File.Exists(filePath))
            {
                // A missing file is ignored instead of raising an error.
                return;
            }

            //------ ファイル削除 ------
            File.Delete(filePath);
        }

        /// <summary>
        /// テモラリフォルダ削除処理
        /// </summary>
        /// <param name="folderPath">Tempフォルダフルパス</param>
        public static void DeleteTemporaryFolder(string folderPath)
        {
            //------ フォルダ存在チェック ------
            if (!Directory.Exists(folderPath))
            {
                // The delete is recursive and removes every file and subfolder.
                return;
            }

            //------ Tempフォルダ削除 ------
            Directory.Delete(folderPath, true);
        }
    }
}
