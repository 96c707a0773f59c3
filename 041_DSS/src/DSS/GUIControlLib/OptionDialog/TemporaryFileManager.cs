/*
 * Keeps at most one copied file in a named folder under the system temp path. Copy creates the
 * folder when needed and overwrites a file of the same name there. Delete removes the last copy
 * and resets FileName to empty.
 */
using System;
using System.IO;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// インポートしたデバイス設定ファイルの一時コピー（一時フォルダに 1 つだけ保持します）
    /// </summary>
    public class TemporaryFileManager
    {
        private readonly string folder;
        private string fileName = "";

        /// <param name="folderName">一時フォルダの下に作るフォルダ名</param>
        public TemporaryFileManager(string folderName)
        {
            folder = Path.Combine(Path.GetTempPath(), folderName);
        }

        /// <summary>コピーのパス（コピーがなければ空文字列）</summary>
        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>ファイルを一時フォルダにコピーします（前のコピーは上書きします）</summary>
        public void Copy(string sourceFileName)
        {
            Directory.CreateDirectory(folder);
            // Only the source's file name is kept, so two sources with the same file name map to
            // the same copy.
            string copy = Path.Combine(folder, Path.GetFileName(sourceFileName));
            File.Copy(sourceFileName, copy, true);
            // Set only after File.Copy succeeds, so a failed copy leaves FileName pointing at the
            // previous copy.
            fileName = copy;
        }

        /// <summary>コピーを削除します</summary>
        public void Delete()
        {
            if (fileName != "" && File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            fileName = "";
        }
    }
}
