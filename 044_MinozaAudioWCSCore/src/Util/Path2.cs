/*
 * String-level path helpers plus two folder lookups. The drive helpers return the root of a path
 * with or without a trailing separator, Combine joins two parts with exactly one separator between
 * them, and PlasticMaxPath shortens an over-long file name in place. A data-folder helper builds a
 * folder path under the roaming or machine-wide application data directory, optionally creates it,
 * and widens access on newly created shared folders. GetLocFilePath looks for a fixed .loc file
 * under an i18n language folder beside the executable.
 */
namespace Minoza.Audio.WCSCore.Util
{
    using Minoza.Audio.WCSCore.Common;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Security.AccessControl;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Text;

    /// <summary>
    /// ファイルパス操作に関するユーティリティメソッドを提供する。
    /// </summary>
    public static class Path2
    {
        /// <summary>
        /// 指定したファイルのパスから、ドライブ名称を取得する。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>指定したファイルに関するドライブ名称。取得できない場合は空文字。</returns>
        public static string GetDrivePath(string path)
        {
            string drive = string.Empty;

            if (!string.IsNullOrEmpty(path))
            {
                // Example: C:\rec\a.wav gives C:\. \\srv\share\a.wav gives \\srv\share, which gets
                // a separator appended to become \\srv\share\. A relative path has no root and
                // yields an empty string.
                drive = System.IO.Path.GetPathRoot(path);
            }
            if (drive.Length > 0)
            {
                string ldchar = drive.Substring(drive.Length - 1, 1);

                if (ldchar != System.IO.Path.DirectorySeparatorChar.ToString())
                {
                    drive = drive + System.IO.Path.DirectorySeparatorChar;
                }
            }

            return drive;
        }

        /// <summary>
        /// 指定して場所から、フォルダを含むドライブ名称を取得する。<para/>
        /// ただし、ドライブ名称の末尾にディレクトリセパレータ「\」を含まない
        /// </summary>
        /// <param name="path">探したい場所のパス</param>
        /// <returns>ドライブを含むフォルダ名称。</returns>
        public static string GetDrivePathNoSeparator(string path)
        {
            string drive = string.Empty;

            if (!string.IsNullOrEmpty(path))
            {
                drive = System.IO.Path.GetPathRoot(path);
            }

            if (drive.Length > 0)
            {
                // Example: C:\rec gives C:, and a UNC root such as \\srv\share has no trailing
                // separator to trim.
                drive = drive.TrimEnd(System.IO.Path.DirectorySeparatorChar);
            }

            return drive;
        }

        /// <summary>
        /// ファイルパスの連結。path2とpath1の間にディレクトリセパレータを挿入する。
        /// </summary>
        /// <param name="path1">パスの連結対象文字列1。</param>
        /// <param name="path2">パスの連結対象文字列2。</param>
        /// <returns>連結後文字列。</returns>
        public static string Combine(string path1, string path2)
        {
            string path = string.Empty;

            // A null part yields the other part unchanged, and two nulls yield an empty string.
            // When both are present, separators at the seam collapse to one: C:\a\ and \b give
            // C:\a\b, while two empty strings give a lone separator.
            if (path1 != null && path2 == null)
            {
                path = path1;
            }
            else if (path1 == null && path2 != null)
            {
                path = path2;
            }
            else if (path1 != null && path2 != null)
            {
                //ディレクトリセパレータの整形
                path = path1.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar + path2.TrimStart(System.IO.Path.DirectorySeparatorChar);
            }

            return path;
        }

        #region パスを整形するメソッド（260文字制限の対応）

        /// <summary>
        /// 指定されたパス長をOS上で扱えるパスに整形する。
        /// </summary>
        /// <param name="path">現在のパス長。</param>
        /// <returns>OS上扱えるパス長に整形が行われた場合はtrue。</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool PlasticMaxPath(ref string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            bool changeFlag = false;

            // パスを自動整形
            if (path.Length > 250)
            {
                // Only paths longer than 250 characters are touched, and only the file name
                // without its extension is cut, by exactly the excess.
                try
                {
                    string dir = string.Empty;
                    string fileName = string.Empty;
                    string ext = string.Empty;

                    int sepIndex = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);

                    if (sepIndex >= 0)
                    {
                        dir = path.Substring(0, sepIndex + 1);
                    }

                    fileName = (sepIndex >= 0) ? path.Substring(sepIndex + 1) : path;

                    // A dot at position 0 is not treated as an extension separator, so a name like
                    // .cfg keeps the dot as part of the name.
                    sepIndex = fileName.LastIndexOf('.'); // 拡張子のセパレータは固定で良い

                    if (sepIndex > 0)
                    {
                        ext = fileName.Substring(sepIndex);

                        fileName = fileName.Substring(0, sepIndex);
                    }

                    // Example: a 260-character path whose name part is 30 characters plus .wav has
                    // an excess of 10, so the name is cut to 20 characters and the result is 250
                    // characters long. If the name is not longer than the excess, nothing changes
                    // and false is returned, leaving the path over the limit.
                    int overlengthFolder = path.Length - 250;

                    if (fileName.Length > overlengthFolder)
                    {
                        fileName = fileName.Substring(0, fileName.Length - overlengthFolder);

                        changeFlag = true;
                    }

                    if (changeFlag)
                    {
                        path = dir + fileName + ext;
                    }
                }
                catch (Exception)
                {
                }
            }

            return changeFlag;
        }

        #endregion

        /// <summary>
        /// AppData（オリンパスの下）を取得する
        /// </summary>
        /// <param name="subFolderName">AppData以下のパス</param>
        /// <param name="create">フォルダを作成するかどうか</param>
        /// <param name="common">CommonApplicationDataとApplicationDataのどちらを採用するか。true:CommonApplicationData</param>
        /// <returns>フォルダのパス</returns>
        public static string GetMinozaDataFolderPath(string subFolderName, bool create, bool common)
        {
            StringBuilder folderPath = new StringBuilder();

            //C:\Documents and Settings\Administrator\Local Settings\Application Data（オリンパスの下）を生成する
            if (common)
            {
                // The machine-wide folder is used when common is true and the roaming per-user
                // folder otherwise. A fixed folder name and the subfolder follow, and the path
                // always ends with a separator.
                folderPath.Append(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));	// where I want it put
            }
            else
            {
                folderPath.Append(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));	// where I want it put
            }
            folderPath.Append(System.IO.Path.DirectorySeparatorChar);
            folderPath.Append("Minoza");
            folderPath.Append(System.IO.Path.DirectorySeparatorChar);

            string path = string.Empty;

            //オリンパス製品のルート（オリンパスの下）を生成する
            folderPath.Append(subFolderName);
            folderPath.Append(System.IO.Path.DirectorySeparatorChar);
            path = folderPath.ToString();

            // The non-short-circuit & still gives true only when the folder is missing and create
            // is set. Permissions are changed only on this creation path, so a folder that already
            // exists keeps its current access rules.
            if (!Directory.Exists(path) & create)
            {
                Directory.CreateDirectory(path);

                // create all need directories
                // 作ったフォルダのAccessRightを追加（共有フォルダのみ）
                if (common)
                try
                {
                    // ディレクトリのInfoを取得・設定する
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    DirectorySecurity dSecurity = dirInfo.GetAccessControl();

                    // ルールをAuthorizationRuleCollection型で取得する
                    AuthorizationRuleCollection rules = dSecurity.GetAccessRules(true, true, typeof(NTAccount));

                    // ルールの中にEveryone権のものが含まれているか
                    bool find = false;
                    FileSystemAccessRule keyRule = null;
                    // Only the first rule whose identity reads exactly Everyone is removed before
                    // the new rule is added.
                    foreach (FileSystemAccessRule rule in rules)
                    {
                        // 全員に変更の権限持たせてます Authenticated Users の権限群を削除してから設定
                        if (rule.IdentityReference.Value == "Everyone")
                        {
                            find = true;
                            keyRule = rule;
                            break;
                        }
                    }

                    // The new rule grants Everyone Modify, inherited by subfolders and files. Any
                    // failure here is ignored, and the path is still returned.
                    if (find)
                    {
                        // 見つかった場合は削除
                        dSecurity.RemoveAccessRule(keyRule);
                    }

                    // 指定されたアカウントのアクセス権を作成
                    FileSystemAccessRule _dSecurity = new FileSystemAccessRule(
                        "Everyone",
                        FileSystemRights.Modify,
                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                        PropagationFlags.None,
                        AccessControlType.Allow
                    );

                    // ディレクトリからAccessRuleCollectionを取得
                    dSecurity.AddAccessRule(_dSecurity);

                    // フォルダに権限を設定
                    dirInfo.SetAccessControl(dSecurity);
                }
                catch (Exception)
                {
                    //どんな例外でも無視して処理を続ける
                }
            }

            return path;
        }

        /// <summary>
        /// 指定された言語設定でのファイルパスを生成、ファイルの存在確認を行う。<para/>
        /// </summary>
        /// <param name="lang">UI言語</param>
        /// <param name="path">取得したファイルのフルパス</param>
        /// <returns>ファイルが存在していたらtrue、それ以外はfalse。</returns>
        public static bool GetLocFilePath(string lang, ref string path)
        {
            // Cleared first so that a false return always comes with an empty path.
            path = string.Empty;

            bool getSiteFullPath = false;

            // The executable's directory comes from the first command-line argument. Example: lang
            // en gives <exe dir>\i18n\en\GlossaryID.loc.
            string rootPath = System.IO.Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]);

            rootPath += @"\i18n\";

            rootPath += lang + @"\";

            string baseFileName = "GlossaryID";

            rootPath += baseFileName + ".loc";

            // ファイルが存在したら
            if (System.IO.File.Exists(rootPath))
            {
                getSiteFullPath = true;

                path = rootPath;
            }

            return getSiteFullPath;
        }
    }
}
