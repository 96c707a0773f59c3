/*
 * Static file-system helpers: locating and emptying a working temp folder, clearing read-only
 * attributes before deletion, moving directory trees, and building non-colliding file names. Other
 * helpers check whether the current user can create and delete files in a folder, and classify
 * paths as UNC, network or local. Most methods swallow exceptions and fall back to an empty path,
 * false or Unknown, so callers get a quiet default instead of an error. DeleteTempFile and
 * DeleteDirectory rely on ChangeDirectoryAttribute running first. CheckFolderAccessRight pairs an
 * ACL analysis in IsSubFolderDeletable with a real create-and-delete probe, and IsNetwork and
 * GetUNCPath share the same drive-letter normalization steps.
 */
namespace Minoza.Audio.WCSCore.Util
{
    using Minoza.Audio.WCSCore.Common;
    using Minoza.Audio.WCSCore.Common.Win32;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// ファイル操作に関する汎用メソッドを提供する
    /// </summary>
    public static class FileUtility
    {
        /// <summary>
        /// ディレクトリ内のすべてのファイルに対して FileSystemRights.FullControl 権が割り当てられているかをチェック
        /// </summary>
        private const uint cuintFileSystemRight = 1114559;
        /// <summary>
        /// Compared in IsSubFolderDeletable against a rule's whole rights value; an Allow rule
        /// whose rights equal it exactly is accepted as full access.
        /// </summary>
        private const FileSystemRights cGenericAll = (FileSystemRights)0x10000000;

        /// <summary>
        /// 処理用テンポラリフォルダのパスを取得する
        /// </summary>
        public static string GetTempFolderPath(bool isWcs)
        {
            // Stays empty if building the path throws. In the non-WCS branch the path is assigned
            // before the folder is created, so a failed CreateDirectory still returns a path that
            // may not exist.
            string tempFolderPath = string.Empty;

            try
            {
                // The WCS variant lives under the machine-wide application data folder and is
                // created on demand by Path2's data-folder helper; the other variant is a fixed
                // subfolder of the current user's temp path.
                if (isWcs)
                {
                    tempFolderPath = Path2.GetMinozaDataFolderPath(@"WCS\Temp", true, true);

                }
                else
                {
                    // DORVETRO → WDへの変更のため、Minozaの下にOdmsを作らない
                    tempFolderPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), @"Minoza\WD");

                    if (!Directory.Exists(tempFolderPath))
                    {
                        Directory.CreateDirectory(tempFolderPath);
                    }
                }
            }
            catch (Exception)
            {
            }

            return tempFolderPath;
        }
        #region 処理用テンポラリフォルダの削除
        /// <summary>
        /// 作業用テンポラリフォルダをクリアする
        /// </summary>
        public static void DeleteTempFile(bool isWcs)
        {
            // Resolving the path also creates the folder if needed, so the Exists check below
            // normally passes. An empty path from a failure makes the check fail, and nothing is
            // deleted.
            string TempFolderPath = FileUtility.GetTempFolderPath(isWcs);

            try
            {
                if (Directory.Exists(TempFolderPath))
                {
                    // 一時フォルダの中の、ファイルとフォルダを削除
                    DirectoryInfo di = new DirectoryInfo(TempFolderPath);

                    // Read-only flags are cleared throughout the tree first because
                    // FileInfo.Delete and a recursive DirectoryInfo.Delete fail on read-only
                    // entries.
                    FileUtility.ChangeDirectoryAttribute(di);

                    // Only the folder's contents are removed, never the folder itself. The first
                    // exception silently ends the whole clean-up and leaves the remaining entries
                    // in place.
                    foreach (FileInfo file in di.EnumerateFiles())
                    {
                        file.Delete();
                    }

                    foreach (DirectoryInfo dir in di.EnumerateDirectories())
                    {
                        dir.Delete(true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// ディレクトリを削除する
        /// </summary>
        /// <param name="targetPath">削除対象パス</param>
        public static void DeleteDirectory(string targetPath)
        {
            try
            {
                // Same attribute clearing as DeleteTempFile, but the target directory itself is
                // removed too; a missing path or any other failure is ignored.
                DirectoryInfo di = new DirectoryInfo(targetPath);
                FileUtility.ChangeDirectoryAttribute(di);
                di.Delete(true);
            }
            catch
            {
            }
        }
        #region ディレクトリ属性の変更
        /// <summary>
        /// ディレクトリ配下のファイル属性を「標準」に変更する。
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static void ChangeDirectoryAttribute(DirectoryInfo di)
        {
            // Assigning Normal replaces every attribute, so a read-only entry also loses flags
            // such as Hidden. Entries without the read-only flag are left untouched.
            if ((di.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                di.Attributes = FileAttributes.Normal;
            }

            foreach (FileInfo fi in di.EnumerateFiles())
            {
                if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    fi.Attributes = FileAttributes.Normal;
                }
            }

            // Recursion is depth-first over all subdirectories; a null argument throws before any
            // work is done.
            foreach (DirectoryInfo sdi in di.EnumerateDirectories())
            {
                ChangeDirectoryAttribute(sdi);
            }
        }
        #endregion

        #region パスが UNC パスか
        /// <summary>
        /// フォルダのUNCパスのチェック
        /// </summary>
        /// <param name="strDirPath">チェックするパス</param>
        /// <returns>UNC パスの場合はtrue</returns>
        public static bool CheckPathIsUnc(string strDirPath)
        {
            if (string.IsNullOrEmpty(strDirPath))
            {
                return false;
            }
            try
            {
                // Uri rejects relative paths with UriFormatException, which maps to false.
                // Example: \\srv\share\a gives true, while C:\a gives false because it is a local
                // file URI.
                Uri i = new Uri(strDirPath);
                return (i.IsUnc);
            }
            catch (System.ArgumentException)
            {
                return false;
            }
            catch (System.UriFormatException)
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// ファイル名重複回避パス名を取得する
        /// </summary>
        /// <param name="sourceFilePath">ソースファイルパス</param>
        /// <returns>ファイル名重複回避パス名</returns>
        public static string GetAvoidDuplicationFilePath(string sourceFilePath)
        {
            // The name is split so the counter can go between the base name and the extension.
            string dirPath = System.IO.Path.GetDirectoryName(sourceFilePath);
            string baseFileName = System.IO.Path.GetFileNameWithoutExtension(sourceFilePath);
            string basePath = System.IO.Path.Combine(dirPath, baseFileName);
            string extention = System.IO.Path.GetExtension(sourceFilePath);

            StringBuilder sb = new StringBuilder();

            // Candidates are tried from suffix 1 upward, and the first one with no existing file
            // is returned; the source path itself is never checked. Example: for C:\rec\a.wav,
            // with a_1.wav present and a_2.wav absent, the result is C:\rec\a_2.wav.
            for (ulong i = 1; i <= UInt64.MaxValue; i++)
            {
                sb.Append(basePath);
                sb.Append("_");
                sb.Append(i.ToString());
                sb.Append(extention);

                if (!File.Exists(sb.ToString()))
                {
                    break;
                }
                // The builder is cleared only after a miss, so after the break it still holds the
                // chosen candidate.
                sb.Clear();
            }

            return sb.ToString();
        }

        /// <summary>
        /// ディレクトリ以下のファイルとディレクトリをすべて移動する。
        /// </summary>
        /// <param name="sourceDirName">移動するファイルの入っているディレクトリパス</param>
        /// <param name="destDirName">移動先のディレクトリパス</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void MoveDirectory(string sourceDirName, string destDirName)
        {
            try
            {
                // The source directory's attributes are copied only when the destination is newly
                // created; an existing destination keeps its own attributes.
                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                    File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
                }

                // A trailing separator is forced so file and folder names can be appended by plain
                // concatenation.
                if (destDirName[destDirName.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                {
                    destDirName = destDirName + System.IO.Path.DirectorySeparatorChar;
                }
                foreach (string file in Directory.EnumerateFiles(sourceDirName))
                {
                    // Each file is copied with overwrite and then deleted from the source, which
                    // works as a move even across volumes. A file that fails is skipped and stays
                    // in the source.
                    try
                    {
                        File.Copy(file, destDirName + System.IO.Path.GetFileName(file), true);
                        File.Delete(file);
                    }
                    catch
                    {
                        // deviceが抜けた場合削除されてしまう場合のケア
                    }
                }
                foreach (string dir in Directory.EnumerateDirectories(sourceDirName))
                {
                    // Subdirectories are moved recursively and then removed with a non-recursive
                    // Directory.Delete, which throws if anything was left behind. That exception
                    // reaches the outer catch, which ends this call and leaves later
                    // subdirectories unprocessed.
                    MoveDirectory(dir, destDirName + System.IO.Path.GetFileName(dir));
                    Directory.Delete(dir);
                }
            }
            catch
            {
                // deviceが抜けた場合削除されてしまう場合のケア
            }
        }

        /// <summary>
        /// フォルダにフアイルを作成、削除できるかチェックを行います。<para/>
        /// フォルダが存在しない場合、またはUNCパスの場合はチェックしない
        /// </summary>
        /// <param name="strFolderPath">チェック対象のフォルダパス</param>
        /// <returns>書き込み可能ならtrue</returns>
        public static bool CheckFolderAccessRight(string strFolderPath)
        {
            //サブフォルダのアクセス権が存在するかの確認
            bool hasAccess = FileUtility.IsSubFolderDeletable(strFolderPath);

            //サブフォルダのアクセス権が存在する場合、実際にファイルの消去権限があるか確認する
            if (hasAccess)
            {
                try
                {
                    // Reached only when the ACL check passed, which also guarantees a non-empty
                    // path, so indexing the last character is valid.
                    string folder = strFolderPath;

                    //最後に\が無い場合は追加
                    if (strFolderPath[strFolderPath.Length - 1] != '\\')
                    {
                        folder += @"\";
                    }

                    string temp = string.Empty;

                    int i = 0;

                    // Probe names are tried from index 0 upward until one does not exist, so an
                    // existing file is never overwritten or deleted.
                    do
                    {
                        temp = string.Format("OlyAR7_{0}.dat", i++);
                    }
                    while (System.IO.File.Exists(folder + temp));

                    folder += temp;

                    // A real create followed by a delete confirms the ACL verdict; a failure in
                    // either step turns the result to false.
                    System.IO.File.CreateText(folder).Close();//テストファイル作成
                    System.IO.File.Delete(folder);          //テストファイル削除
                }
                catch
                {
                    hasAccess = false;
                }
            }

            return hasAccess;
        }

        /// <summary>
        /// 指定フォルダのサブフォルダが削除可能かを判定する。
        /// </summary>
        /// <param name="strFolderPath">サブフォルダが削除可能かを判定するフォルダ</param>
        /// <returns>削除可能な場合はtrue、削除不可能な場合はfalseを戻す。</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static bool IsSubFolderDeletable(string strFolderPath)
        {
            // 初期値としてfalseをセットしておく
            bool isDeletable = false;

            // Walks the directory's explicit and inherited ACL rules and considers only those that
            // apply to the current user, either by group membership or as the creator-owner entry
            // when the user owns the folder. Allow rules add delete rights to hasRight and Deny
            // rules add them to hasFileRight, and whichever settles the question first ends the
            // loop. An empty path, or any exception while reading security data, gives false.
            if (string.IsNullOrEmpty(strFolderPath))
            {
                return false;
            }

            try
            {
                // ログオンユーザのWindows Identity objectへの参照を取得する
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                // ログオンユーザのWindows Principal objectを作成する
                WindowsPrincipal currentPrincipal = new WindowsPrincipal(identity);

                // ディレクトリのインスタンスを作成する
                DirectoryInfo dirInfo = new DirectoryInfo(strFolderPath);
                // ディレクトリの属性情報を変数に格納する
                DirectorySecurity security = dirInfo.GetAccessControl();

                // 対象ディレクトリのアクセス制御情報を取得する
                AuthorizationRuleCollection acl = security.GetAccessRules(true, true, typeof(NTAccount));

                // 削除に必要なアクセス権の定義
                FileSystemRights dirRight =
                        FileSystemRights.ReadData |
                        FileSystemRights.WriteData |
                        FileSystemRights.AppendData |
                        FileSystemRights.ReadExtendedAttributes |
                        FileSystemRights.WriteExtendedAttributes |
                        FileSystemRights.ExecuteFile |
                        FileSystemRights.ReadAttributes |
                        FileSystemRights.WriteAttributes |
                        FileSystemRights.Delete |
                        FileSystemRights.Synchronize;

                // 所有者のSIDを作成する
                SecurityIdentifier identityCreatorOwner = new SecurityIdentifier(WellKnownSidType.CreatorOwnerSid, null);

                // 削除に必要なアクセス権、フォルダ削除権、ファイル削除権を保持する
                FileSystemRights hasRight = 0;
                // hasRight collects the Delete and DeleteSubdirectoriesAndFiles bits granted by
                // Allow rules; hasFileRight collects the same bits taken away by the Deny rules
                // seen so far.
                FileSystemRights hasFileRight = 0;

                // ループを継続するかどうかを扱うフラグを準備する。
                bool complete = true;

                // 一括削除に必要なアクセス権の定義
                FileSystemRights delFileRight = (FileSystemRights.DeleteSubdirectoriesAndFiles | FileSystemRights.Delete);

                //自分が所属するグループ、自分がフォルダの所有者であった場合はtrueにする

                //ターゲットフォルダのAccessControlCollectionを一つずつ問い合わせて(filter external)、
                //同時に現在のユーザが所属するグループ取得してAccessControlEntryと比較し、FileSystemRightsの組み合わせで判定する。
                //AllowとDenyのCheckDelFileRightは個別なので、最終的にDenyのCheckDelFileRightでfalseでループ終了
                foreach (FileSystemAccessRule rule in acl)
                {
                    // アクセス権の所有者がユーザかグループかを判別する
                    bool isOwner = false;

                    // 現在のユーザが所属するグループのチェック
                    string access = rule.IdentityReference.Value;
                    // IsInRole with the rule's account name matches groups the current user
                    // belongs to.
                    if (currentPrincipal.IsInRole(access))
                    {
                        isOwner = true;
                    }
                    else
                    {
                        // 現在のユーザがディレクトリの所有者であるかをチェック
                        NTAccount ntAccount = (NTAccount)security.GetOwner(typeof(NTAccount));
                        // The owner is compared by account name, while the rule identity is
                        // translated to a SID so it can be matched against the well-known
                        // creator-owner SID.
                        SecurityIdentifier sid = (SecurityIdentifier)rule.IdentityReference.Translate(typeof(SecurityIdentifier));

                        if (sid.Equals(identityCreatorOwner) &&
                            identity.Name.ToString().Equals(ntAccount.Value.ToString()))
                        {
                            isOwner = true;
                        }
                    }

                    if (isOwner)
                    {
                        // Allow rules with no propagation flags that inherit to files only
                        // describe child files, not the folder, and are skipped; every other Allow
                        // rule is examined.
                        if (rule.AccessControlType == AccessControlType.Allow)
                        {
                            // 伝播フラグなし、かつファイルのみに継承されるルールは、フォルダのルールではないためスキップする
                            if (rule.PropagationFlags != PropagationFlags.None || rule.InheritanceFlags != InheritanceFlags.ObjectInherit)
                            {
                                //既にAccessControlType.Denyでsubfilesまで全削除権限がない(初期値は0）場合で、
                                //AccessControlType.Allow & ( FileSystemRights.DeleteSubdirectoriesAndFiles | FileSystemRights.Delete )の場合、
                                if (hasFileRight == 0)
                                {
                                    //フォルダオブジェクト、及び配下のファイルオブジェクトに対する全てのフルコントロール権限があるか?
                                    if ((rule.FileSystemRights & dirRight) == dirRight || rule.FileSystemRights == cGenericAll)
                                    {
                                        // Before any Deny rule has been seen, an Allow rule
                                        // holding all of dirRight, or exactly cGenericAll, settles
                                        // the answer as deletable at once.
                                        isDeletable = true;
                                        complete = false;
                                        break;
                                    }
                                    else
                                    {
                                        //フォルダ・ファイルの削除権限があるかどうか
                                        hasRight |= rule.FileSystemRights & delFileRight;
                                    }
                                }
                                else
                                {
                                    //サブフォルダ削除権限がない場合
                                    if ((hasFileRight & FileSystemRights.Delete) != FileSystemRights.Delete)
                                    {
                                        // After a Deny rule has removed a delete bit, an Allow
                                        // rule may only add the bits that were not denied.
                                        hasRight |= rule.FileSystemRights & FileSystemRights.Delete;
                                    }

                                    //フォルダ削除権限がない場合
                                    if ((hasFileRight & FileSystemRights.DeleteSubdirectoriesAndFiles) != FileSystemRights.DeleteSubdirectoriesAndFiles)
                                    {
                                        hasRight |= rule.FileSystemRights & FileSystemRights.DeleteSubdirectoriesAndFiles;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //フォルダ・ファイルの削除権限の有無確認
                            FileSystemRights checkRight = (rule.FileSystemRights & delFileRight);

                            // A Deny rule touching either delete bit loses to an earlier Allow
                            // rule that already granted one, which settles the answer as
                            // deletable. Otherwise the denied bits are recorded.
                            if (checkRight > 0)
                            {
                                //hasRightに削除権限があればループ終了
                                if ((hasRight & delFileRight) > 0)
                                {
                                    isDeletable = true;
                                    complete = false;
                                    break;
                                }
                                else
                                {
                                    //AccessControlType.Deny & ( FileSystemRights.DeleteSubdirectoriesAndFiles | FileSystemRights.Delete )
                                    hasFileRight |= checkRight;
                                }
                            }
                        }

                        //AccessControlType.Deny & ( FileSystemRights.DeleteSubdirectoriesAndFiles | FileSystemRights.Delete )の場合、
                        if ((hasFileRight & delFileRight) == delFileRight)
                        {
                            // Once Deny rules have removed both delete bits with no earlier Allow
                            // rule, the folder is judged not deletable. Example: a first rule
                            // denying Delete and DeleteSubdirectoriesAndFiles to a group of the
                            // user stops here with false.
                            isDeletable = false;
                            complete = false;
                            break;
                        }
                    }
                }

                // ループが中断されていない場合
                if (complete)
                {
                    // CreatorOwnerのアクセス権を確認してフォルダ削除権限がある場合はOK
                    isDeletable = true;

                    // Without an early decision, a single delete bit from Allow rules is enough.
                    // Example: one Allow rule granting only Delete leaves hasRight equal to Delete
                    // and gives true. With no matching Allow rules, hasRight stays at zero and the
                    // result is false.
                    if (hasRight == 0)
                    {
                        isDeletable = false;
                    }
                }
            }
            catch (Exception)
            {
                // フォルダへのアクセス権限がないあるいはフォルダへのアクセスを
                // 取得する過程で問題が発生して削除権限をチェックしましたので削除不可にしておく
                isDeletable = false;
            }

            return isDeletable;
        }
        #region ネットワークドライブかどうかのチェック
        /// <summary>
        /// 指定パスがネットワークパスかどうかをチェック
        /// </summary>
        /// <param name="path">チェックするパス</param>
        /// <returns>ネットワークパスの場合はtrue</returns>
        internal static bool IsNetworkFolder(string path)
        {
            try
            {
                // Empty input and any exception from the drive lookup both report a non-network
                // folder.
                bool isNetwork = false;
                if (!string.IsNullOrEmpty(path))
                {
                    isNetwork = FileUtility.IsNetwork(path);
                }
                return isNetwork;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// フォルダがネットワークドライブかチェック
        /// </summary>
        /// <param name="path">チェックするフォルダパス</param>
        /// <returns>true ならネットワーク、false ならローカルまたはリムバブル</returns>
        public static bool IsNetwork(string path)
        {
            return FileUtility.GetDriveType(path) == System.IO.DriveType.Network;
        }


        /// <summary>
        /// 入力フォルダパスがネットワークドライブならDriveType.Network
        /// 入力フォルダパスがローカルドライブならディスクの種類（ハードディスク、CDROMなど）
        /// </summary>
        /// <param name="folderPath">チェックするフォルダパス</param>
        /// <returns>ドライブの種類</returns>
        private static System.IO.DriveType GetDriveType(string folderPath)
        {
            // Normalizes the path, then turns a drive letter into its UNC form when the letter has
            // no local root. For a share on this machine it asks NetShareGetInfo for the share's
            // local path, so the real drive type is reported; shares on other hosts are Network.
            // On any exception it returns whatever was found so far, starting from Unknown.
            if (string.IsNullOrEmpty(folderPath))
            {
                return System.IO.DriveType.Unknown;
            }

            // 戻り値の初期値は不明とする
            System.IO.DriveType driveType = System.IO.DriveType.Unknown;
            try
            {
                // ドライブ文字だけの場合（ルートフォルダ指定と解釈される）
                if (folderPath.Length == 2 && folderPath[1] == System.IO.Path.VolumeSeparatorChar)
                {
                    // Example: C: becomes C:\, and in the next branch C:dir1 becomes C:\dir1, so
                    // the Uri below always gets an absolute path.
                    folderPath += System.IO.Path.DirectorySeparatorChar;
                }
                else if (folderPath.Length >= 3
                            && folderPath[1] == System.IO.Path.VolumeSeparatorChar
                            && folderPath[2] != System.IO.Path.DirectorySeparatorChar)
                {
                    // C:dir1 などと指定された場合（カレントフォルダのdir1と解釈される）
                    folderPath = folderPath.Insert(2, System.IO.Path.DirectorySeparatorChar.ToString());
                }

                // 最後の'\\'は除外するための処理
                if (folderPath.Length > 3)
                {
                    // Trailing separators are trimmed only beyond the three-character drive root,
                    // so C:\ stays as is and C:\rec\ becomes C:\rec.
                    folderPath = folderPath.TrimEnd(System.IO.Path.DirectorySeparatorChar);
                }

                // A drive-letter path becomes a file URI with an empty Host; a UNC path becomes a
                // file URI whose Host is the server name.
                System.Uri folerUri = new System.Uri(folderPath);
                if (folerUri.IsFile)
                {
                    // ローカル、ネットワークドライブチェック用
                    if (string.IsNullOrEmpty(folerUri.Host))
                    {
                        // The first character of the local path is taken as the drive letter.
                        System.IO.DriveInfo drIn = new System.IO.DriveInfo(folerUri.LocalPath.Substring(0, 1));

                        // NoRootDirectoryかどうかを判定
                        if (drIn.DriveType == System.IO.DriveType.NoRootDirectory)
                        {
                            // to get UNC path for network drive
                            StringBuilder result = new StringBuilder(1024);
                            uint length = (uint)result.Capacity;
                            // WNetGetConnection receives the two-character drive, such as Z:, and
                            // writes the connected UNC root into result. The Uri is then rebuilt
                            // from that root so the host checks below apply. If nothing is
                            // written, the empty string makes the Uri constructor throw and the
                            // method returns Unknown.
                            NativeMethods.WNetGetConnection(folerUri.LocalPath.Substring(0, 2), result, ref length);

                            folerUri = new System.Uri(result.ToString());
                        }
                        else
                        {
                            // ネットワークドライブではないことが確定したので格納
                            driveType = drIn.DriveType;
                        }
                    }

                    // ネットワークドライブ、かつローカルコンピュータに対してのチェック
                    if (folerUri.Host.ToUpper() == System.Environment.MachineName.ToUpper())
                    {
                        // For a share on this machine the share name is isolated by stripping the
                        // leading backslashes and the host name from LocalPath. Example:
                        // \\host\rec\sub yields rec.
                        string local = folerUri.LocalPath;

                        local = local.TrimStart('\\');

                        if (folerUri.Host != string.Empty)
                        {
                            local = local.Remove(0, folerUri.Host.Length);
                            local = local.TrimStart('\\');
                        }
                        string macyName = local.TrimEnd('\\');
                        if (local.IndexOf('\\') >= 0)
                        {
                            macyName = local.Substring(0, local.IndexOf('\\'));
                        }

                        IntPtr bufferIntPtr = IntPtr.Zero;

                        // ここで アクセス(のようなもの)を起こすと NetShareGetInfo がタイムアウトする場合があるので、NULLを指定する
                        // DotNet に限らず Win32 API にもあるネットワークドライブの接続エラーの問題
                        // により、ネットワークドライブの状態によってはタイムアウトまで戻ってこない
                        // ドライブアクセスのようなことをエラーチェックを含め、何度も繰り返すとどんどん戻ってこなくなる
                        if (0 == NativeMethods.NetShareGetInfo(
                            null,
                            macyName, 
                            2, 
                            ref bufferIntPtr))
                        {
                            // Level 2 share info carries the share's local path, whose drive
                            // letter gives the real drive type. The buffer is freed right after
                            // the structure is copied out.
                            local = ((SHARE_INFO_2)Marshal.PtrToStructure(bufferIntPtr, typeof(SHARE_INFO_2))).shi2_path;
                            NativeMethods.NetApiBufferFree(bufferIntPtr);

                            System.IO.DriveInfo drive = new System.IO.DriveInfo(local.Substring(0, 1));
                            driveType = drive.DriveType;
                        }
                        else
                        {
                            // A share that this machine cannot describe is reported as Network.
                            driveType = System.IO.DriveType.Network;
                        }
                    }
                    else if (!string.IsNullOrEmpty(folerUri.Host))
                    {
                        // ネットワークダイブのドメインが異なる場合
                        driveType = System.IO.DriveType.Network;
                    }
                }
            }
            catch (Exception)
            {
                //例外が出ても処理は続行
            }

            return driveType;
        }
        #endregion

        /// <summary>
        /// ドライブレター類のネットワークパス表記をUNC形式に変更する
        /// </summary>
        /// <param name="NetworkPath">変換対象のパス</param>
        /// <returns>UNC形式のパス</returns>
        public static string GetUNCPath(string NetworkPath)
        {
            // Paths already in UNC form return unchanged, without the trailing separator that the
            // normalization below would add.
            string ret = NetworkPath;

            if (CheckPathIsUnc(NetworkPath))
            {
                return ret;
            }

            try
            {
                if (NativeMethods.PathIsNetworkPath(ret))
                {
                    // Assumes the drive-letter form X:\rest: the first two characters name the
                    // mapped drive, and the first three are dropped before the remainder is
                    // appended. Example: with Z: mapped to \\srv\share, Z:\rec\a becomes
                    // \\srv\share\rec\a.
                    string letter = NetworkPath.Substring(0, 2);
                    StringBuilder result = new StringBuilder(1024);
                    uint length = 1024;
                    // to get UNC path for network drive
                    NativeMethods.WNetGetConnection(letter, result, ref length);
                    
                    // An empty result means no UNC root was found, and the path is kept as given.
                    if (result.Length != 0)
                    {
						result.Append(Path.DirectorySeparatorChar);
						result.Append(NetworkPath.Remove(0, 3));
                        ret = result.ToString();

                    }
				}
			}
			catch (System.Exception)
			{
			}

			// Every non-UNC result, converted or not, leaves with exactly one trailing separator,
			// for example \\srv\share\rec\a\.
			ret = FolderPathPlastic(ret, true);

			return ret;
		}

        /// <summary>
        /// 指定したフォルダのパスを整形する。
        /// </summary>
        /// <param name="folderPath">変換対象のフォルダのパス。</param>
        /// <param name="lastSeparator">最後のセパレータを必要とするか。</param>
        /// <returns>変換後のフォルダのパス。</returns>
        private static string FolderPathPlastic(string folderPath, bool lastSeparator)
        {
            // Null or empty input is returned as is, which also keeps the last-character check
            // below in range.
            if (string.IsNullOrEmpty(folderPath))
            {
                return folderPath;
            }

            // ドライブ文字だけの場合（ルートフォルダ指定と解釈される）
            if (folderPath.Length == 2 && folderPath[1] == System.IO.Path.VolumeSeparatorChar)
            {
                folderPath += System.IO.Path.DirectorySeparatorChar;
            }
            else if (folderPath.Length >= 3
                        && folderPath[1] == System.IO.Path.VolumeSeparatorChar
                        && folderPath[2] != System.IO.Path.DirectorySeparatorChar)
            {
                // C:dir1 などと指定された場合（カレントフォルダのdir1と解釈される）
                folderPath = folderPath.Insert(2, System.IO.Path.DirectorySeparatorChar.ToString());
            }
            // 最後の'\\'は除外するための処理
            if (folderPath.Length > 3)
            {
                // Example: D:\work\\ is trimmed to D:\work, while a root such as D:\ is three
                // characters long and is left alone.
                folderPath = folderPath.TrimEnd(System.IO.Path.DirectorySeparatorChar);
            }

            // With lastSeparator true, a single backslash is appended, so D:\work becomes
            // D:\work\. Forward slashes are turned into backslashes only after this step.
            if (lastSeparator &&
                folderPath[folderPath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
            {
                folderPath += System.IO.Path.DirectorySeparatorChar;
            }

            // リモートからテロップで読み込んだときに/で配列が分割されて返ってくるため
            // RegularExpressionで\\に置き換えます
            folderPath = Regex.Replace(folderPath, "/", System.IO.Path.DirectorySeparatorChar + "");

            return folderPath;
        }
    }
}
