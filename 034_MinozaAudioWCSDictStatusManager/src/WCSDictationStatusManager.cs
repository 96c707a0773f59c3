/*
 * Public entry point bound to one folder. It opens that folder's status file afresh for each call,
 * so the file lock is held only while one method runs. The constructor converts the folder to UNC
 * form when it names a mapped network drive, and throws unless the folder exists and lets it
 * create a file. Moving a dictation to another folder registers it in the destination's status
 * file and leaves a FolderPath pointer behind, which later queries and removals follow. The class
 * also holds helpers for path normalization and for checking write and delete rights on a folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;

namespace Minoza.Audio.WCSDictStatusManager
{
    /// <summary>
    /// WCSの音声一括ステータスを管理するクラスです。
    /// </summary>
    public class WCSDictationStatusManager
    {
        // フォルダのパス。
        private string targetFolderPath;
        // ファイルシステム権利を定義するビット。
        private const UInt32 cuintFileSystemRight = 0x1101BF;
        // ファイルシステム権利を定義するビット(GENERIC_ALL)。
        private const FileSystemRights cGenericAll = (FileSystemRights)(0x10000000);
        // ODMSで使用するかフラグ。
        private bool usedByDORVETRO = false;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="targetFolderPath">管理対象のフォルダパス。UNC形式が望ましい。</param>
        /// <param name="usedByDORVETRO">WCSDictStatusManagerをODMSが使用する場合は True、その他は False を指定すること。</param>
        public WCSDictationStatusManager(string targetFolderPath, bool usedByDORVETRO)
        {
            // Normalizes the path first, so the existence, write and UNC checks all see the
            // converted path. A path already in UNC form is kept as given; any other path gets a
            // trailing separator.
            this.targetFolderPath = GetUNCPath(targetFolderPath);
            this.usedByDORVETRO = usedByDORVETRO;

            if (!Directory.Exists(this.targetFolderPath))
            {
                throw new DirectoryNotFoundException();
            }

            // Tests write access by creating and then deleting a randomly named file in the
            // folder.
            if(!CheckFolderAccessRight(this.targetFolderPath))
            {
                throw new UnauthorizedAccessException();
            }

            // For DORVETRO a path that is not UNC empties the folder path, so every later call opens
            // no file and returns failure.
            if (usedByDORVETRO && CheckPathIsUnc(this.targetFolderPath) == false)
            {//UNC形式に変換できなかった場合。
                this.targetFolderPath = string.Empty;
            }
        }

        #region <ステータスの登録>
        /// <summary>
        /// 辞書ステータスを登録する。
        /// </summary>
        /// <param name="dictStatus">辞書ステータスのクラス。</param>
        /// <returns>true=正常。 false=異常。</returns>
        public bool RegisterDictStatus(WCSDictStatus dictStatus)
        {
            // 引数がnullの場合false.
            if (dictStatus == null)
            {
                return false;
            }

            // 戻り値。
            bool ret = false;

            // An entry without a GUID is rejected before the file is opened, so no lock is taken.
            if (string.IsNullOrEmpty(dictStatus.GUID))
            {
                return ret;
            }

            // Open, change, then dispose: changes reach disk only when Dispose runs at the end of
            // the using block.
            using (WCSDictStatusFile dictStatusFile = new WCSDictStatusFile(targetFolderPath))
            {
                ret = dictStatusFile.RegisterDictStatus(dictStatus);
            }

            return ret;
        }

        /// <summary>
        /// 辞書ステータスを削除する。
        /// </summary>
        /// <param name="targetGUIDs">対象のGUIDリスト。</param>
        /// <returns>true=正常。 false=異常。</returns>
        public bool UnregisterDictStatus(string[] targetGUIDs)
        {
            // 引数がnullの場合false.
            if (targetGUIDs == null)
            {
                return false;
            }

            // リストのレングス.
            int len = targetGUIDs.Length;

            // Only the result for the last GUID is returned, and an empty array returns false.
            bool ret = false;

            // One instance serves all GUIDs, so the file is read once and written once.
            using (WCSDictStatusFile dictStatusFile = new WCSDictStatusFile(targetFolderPath))
            {
                for (int i = 0; i < len; i++)
                {
                    ret = dictStatusFile.UnregisterDictStatus(targetGUIDs[i]);
                }
            }


            return ret;
        }

        /// <summary>
        /// GUIDを取得する。
        /// </summary>
        /// <param name="targetFileName">対象のファイル名。</param>
        /// <returns>GUID。</returns>
        public string GetGUID(string targetFileName)
        {
            string guID = string.Empty;

            // An empty name returns the empty string without opening the file.
            if (string.IsNullOrEmpty(targetFileName))
            {
                return guID;
            }

            using (WCSDictStatusFile dictStatusFile = new WCSDictStatusFile(targetFolderPath))
            {
                guID = dictStatusFile.GetGUID(targetFileName);
            }

            return guID;
        }

        /// <summary>
        /// 辞書ステータスを取得する。
        /// </summary>
        /// <param name="targetGUIDs">対象のGUIDリスト。</param>
        /// <param name="dictStatuses">辞書ステータスのクラスのリスト。</param>
        /// <returns>true=正常。 false=異常。</returns>
        public bool QueryDictStatus(string[] targetGUIDs, out WCSDictStatus[] dictStatuses)
        {
            // 引数がnullの場合false.
            if (targetGUIDs == null)
            {
                dictStatuses = new WCSDictStatus[0];
                return false;
            }

            // リストのレングス.
            int len = targetGUIDs.Length;

            // The array has one slot per GUID. Each slot is filled with a copy or a blank entry,
            // and ret again reflects only the last GUID.
            dictStatuses = new WCSDictStatus[len];

            bool ret = false;

            using (WCSDictStatusFile dictStatusFile = new WCSDictStatusFile(targetFolderPath))
            {
                for (int i = 0; i < len; i++)
                {
                    ret = dictStatusFile.QueryDictStatus(targetGUIDs[i], out dictStatuses[i]);
                }
            }



            return ret;
        }

        #endregion

        #region <データの更新>

        /// <summary>
        /// 作業ステータスを変更します。
        /// </summary>
        /// <param name="targetFileName">対象ファイル名。</param>
        /// <param name="dictationProcess">作業。</param>
        /// <param name="dictationStatus">ステータス。</param>
        /// <returns>true:正常、false:異常</returns>
        public bool ChangeProcessStatus(string targetFileName, WCSDictationProcess dictationProcess, WCSDictationStatus dictationStatus)
        {
            bool ret = false;

            // An empty name is refused before the lock is taken.
            if (string.IsNullOrEmpty(targetFileName))
            {
                return ret;
            }

            using (WCSDictStatusFile dictStatusFile = new WCSDictStatusFile(targetFolderPath))
            {
                ret = dictStatusFile.ChangeProcessStatus(targetFileName, dictationProcess, dictationStatus);
            }

            return ret;
        }

        /// <summary>
        /// ファイル名を変更します。
        /// </summary>
        /// <param name="targetFileName">対象ファイル名。</param>
        /// <param name="newFileName">新しいファイル名。</param>
        /// <returns>true:正常、false:異常</returns>
        public bool ChangeFileName(string targetFileName, string newFileName)
        {
            bool ret = false;

            // Both names must be non-empty; the file-level method then resets any active entry
            // already under the new name.
            if (string.IsNullOrEmpty(targetFileName) || string.IsNullOrEmpty(newFileName))
            {
                return ret;
            }

            using (WCSDictStatusFile dictStatusFile = new WCSDictStatusFile(targetFolderPath))
            {
                ret = dictStatusFile.ChangeFileName(targetFileName, newFileName);
            }

            return ret;
        }

        /// <summary>
        /// フォルダのパスとファイル名を変更します。
        /// </summary>
        /// <param name="targetFileName">対象ファイル名。</param>
        /// <param name="newFileName">新しいファイル名。</param>
        /// <param name="newFolderPath">新しいフォルダのパス。</param>
        /// <returns>true:正常、false:異常</returns>
        public bool ChangeFolderPath(string targetFileName, string newFileName, string newFolderPath)
        {
            bool ret = false;

            if (string.IsNullOrEmpty(targetFileName) || string.IsNullOrEmpty(newFileName) || string.IsNullOrEmpty(newFolderPath))
            {
                return ret;
            }

            // Normalizes the destination the same way as the constructor's folder, so it gets a
            // trailing separator unless it was already UNC.
            string uNCPath = GetUNCPath(newFolderPath);

            using (WCSDictStatusFile dictStatusFile = new WCSDictStatusFile(targetFolderPath))
            {
                // Fails when no active entry has this file name. The GUID links the source entry
                // to the record registered in the destination.
                string guID = dictStatusFile.GetGUID(targetFileName);
                if (string.IsNullOrEmpty(guID))
                {//同じ名前が無い場合。
                    return ret;
                }
                // If the destination cannot be used, because usedByDORVETRO is set and it is not
                // UNC or because it does not exist, the entry is reset to Unknown/Unknown instead.
                // This makes it inactive in the source, and the method can return true without
                // moving anything.
                if ((usedByDORVETRO && CheckPathIsUnc(uNCPath) == false) || !Directory.Exists(uNCPath))
                {
                    ret = dictStatusFile.ChangeProcessStatus(targetFileName, WCSDictationProcess.Unknown, WCSDictationStatus.Unknown);
                }
                else
                {
                    WCSDictStatus dictStatus;
                    // Reads the entry, following an earlier move if there was one, to build the
                    // record for the destination.
                    if (dictStatusFile.QueryDictStatus(guID, out dictStatus))
                    {
                        // Opens the destination file while the source file is still locked.
                        using (WCSDictStatusFile buf = new WCSDictStatusFile(uNCPath))
                        {
                            dictStatus.FileName = newFileName;
                            // Registration in the destination must succeed before the source
                            // records the pointer, so a failed copy leaves the source unchanged.
                            // The new file name is set only in the destination record.
                            if (buf.RegisterDictStatus(dictStatus))
                            {
                                ret = dictStatusFile.ChangeFolderPath(targetFileName, uNCPath);
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 古いデータを消去します。
        /// </summary>
        /// <param name="lastDate">データの最終更新日時がこの日時より前のものを消去する</param>
        /// <returns>消去したデータのGUIDリスト</returns>
        public List<string> PurgeDictStatus(DateTime lastDate)
        {
            List<string> ret = new List<string>();
            using (WCSDictStatusFile dictStatusFile = new WCSDictStatusFile(targetFolderPath))
            {
                // Loops over a snapshot, because each successful Unregister removes the entry from
                // the instance's own list during the loop.
                List<WCSDictStatus> dictStatusList = dictStatusFile.GetAllDictStatusList();
                foreach (WCSDictStatus dictStatus in dictStatusList)
                {
                    // Compares strictly, so an entry stamped exactly at lastDate stays. Entries
                    // still holding the default DateTime.MinValue are older than any later date.
                    if (dictStatus.LastUpdate < lastDate)
                    {
                        // Each removal also removes the GUID from any folder the entry points to.
                        // Only GUIDs whose removal returned true are reported.
                        if(dictStatusFile.UnregisterDictStatus(dictStatus.GUID))
                        {
                            ret.Add(dictStatus.GUID);
                        }
                    }
                } 
            }

            return ret;
        }

        #endregion

        #region <ネットワークパスの確認>

        /// <summary>
        /// UNCパス形式になっているか確認する。
        /// </summary>
        /// <param name="strDirPath">フォルダ名。</param>
        /// <returns>true=正常。 false=異常。</returns>
        private bool CheckPathIsUnc(string strDirPath)
        {
            if (string.IsNullOrEmpty(strDirPath))
            {
                return false;
            }

            try
            {
                // Uri accepts absolute paths only, so a relative path throws UriFormatException
                // and counts as not UNC. Example: \\server\share\dir gives true; C:\dir gives a
                // file URI with IsUnc false.
                Uri uri = new Uri(strDirPath);
                return uri.IsUnc;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (UriFormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// パスをUNC形式に変換する。
        /// </summary>
        /// <param name="NetworkPath">対象のパス</param>
        /// <returns>変換後のパス。</returns>
        private string GetUNCPath(string NetworkPath)
        {
            // UNCパス形式になっているか確認する。
            string networkPath = NetworkPath;
            // A path already in UNC form is returned untouched, without the trailing-separator
            // normalization below.
            if (CheckPathIsUnc(NetworkPath))
            {
                return networkPath;
            }

            try
            {
                //NetworkPathがネットワークパスか調べる
                if (NativeMethods.PathIsNetworkPath(networkPath))
                {
                    //変換後のUNC名を格納する変数を用意する
                    string drive = NetworkPath.Substring(0, 2);
                    // Takes the first two characters as the drive name, such as Z:, and passes the
                    // buffer length of 1024 to the API as its size.
                    StringBuilder share = new StringBuilder(1024);
                    UInt32 size = 1024;

                    //ネットワークパスからUNC名を取得する
                    NativeMethods.WNetGetConnection(drive, share, ref size);

                    // Success is judged from the buffer alone: an empty buffer keeps the local
                    // path.
                    if (share.Length != 0)
                    {
                        //↓↓↓を連結したものが戻り値(処理した入力値)
                        //   VVVVVVV
                        //\\UNCName\Directory\Directory\～
                        share.Append(Path.DirectorySeparatorChar);
                        // Drops the three-character prefix, such as Z:\, and appends the rest.
                        // Example: Z:\Data\Sub with Z: mapped to \\server\share gives
                        // \\server\share\Data\Sub, which the normalization below turns into
                        // \\server\share\Data\Sub\.
                        share.Append(NetworkPath.Remove(0, 3));
                        networkPath = share.ToString();
                    }
                }
            }
            catch (Exception)
            {
                // noop.
            }

            // Reached with the original path when the conversion fails or does not apply, so local
            // paths are only normalized.
            networkPath = FolderPathPlastic(networkPath, true);

            return networkPath;
        }

        /// <summary>
        /// フォルダパスをセパレータで終了する形式に整形します。
        /// </summary>
        /// <param name="folderPath">フォルダパス</param>
        /// <param name="lastSeparator">フォルダパスをセパレータで終了する形式に整形するかどうか。</param>
        /// <returns>整形後フォルダパス</returns>
        private string FolderPathPlastic(string folderPath, bool lastSeparator)
        {
            // Returns null or empty unchanged, which also keeps the last-character check below
            // from indexing an empty string.
            if (string.IsNullOrEmpty(folderPath))
            {
                return folderPath;
            }

            // Adds the missing separator after a drive letter: C: becomes C:\ and C:dir becomes
            // C:\dir.
            if (folderPath.Length == 2 && folderPath[1] == Path.VolumeSeparatorChar)
            {
                folderPath += Path.DirectorySeparatorChar;
            }
            else if (folderPath.Length >= 3 && folderPath[1] == Path.VolumeSeparatorChar && folderPath[2] != Path.DirectorySeparatorChar)
            {
                folderPath = folderPath.Insert(2, Path.DirectorySeparatorChar.ToString());
            }

            // Trims trailing separators only beyond a drive root, so C:\ keeps its own. C:\dir\\
            // becomes C:\dir before one separator is added back.
            if (folderPath.Length > 3)
            {
                folderPath = folderPath.TrimEnd(Path.DirectorySeparatorChar);
            }

            if (lastSeparator && folderPath[folderPath.Length - 1] != Path.DirectorySeparatorChar)
            {
                folderPath += Path.DirectorySeparatorChar;
            }

            // Turns forward slashes into the directory separator as the last step, after the
            // trailing-separator checks.
            folderPath = Regex.Replace(folderPath, "/", Path.DirectorySeparatorChar.ToString());

            return folderPath;
        }


        #endregion

        #region <フォルダのアクセス権限確認>

        /// <summary>
        /// フォルダに書き込み権限があるか確認します。
        /// </summary>
        /// <param name="strFolderPath">フォルダのパス</param>
        /// <returns>true=正常。 false=異常。</returns>
        private static bool CheckFolderAccessRight(String strFolderPath)
        {
            bool ret = true;
            try
            {
                // 末尾に『\』をセットし、フォルダパスを作る
                String sTempPath = strFolderPath;
                // An empty path throws here and, like any failure to create or delete the probe
                // file, gives false.
                if (strFolderPath[strFolderPath.Length - 1] != '\\')
                {
                    sTempPath += @"\";
                }
                // 適当な名称をセット
                sTempPath += Path.GetRandomFileName();

                // ファイルを作成して、閉じて、削除する
                File.CreateText(sTempPath).Close();
                File.Delete(sTempPath);
            }
            catch
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// サブフォルダを削除できるか確認します。
        /// </summary>
        /// <param name="strFolderPath">フォルダのパス</param>
        /// <returns>true=正常。 false=異常。</returns>
        private static bool IsSubFolderDeletable(String strFolderPath)
        {
            bool resultValue = false;
            if (string.IsNullOrEmpty(strFolderPath))
            {
                return false;
            }
            try
            {
                // Decides from the folder's access rules, read as NTAccount names and including
                // inherited ones, whether the current user may delete inside the folder. Any
                // exception gives false.
                System.Security.Principal.WindowsIdentity winIdentity = System.Security.Principal.WindowsIdentity.GetCurrent();
                // 機能：認証ユーザーの判別の実例
                System.Security.Principal.WindowsPrincipal winPrincipal = new System.Security.Principal.WindowsPrincipal(winIdentity);
                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(strFolderPath);

                // フォルダのアクセスコントロール操作クラスを生成
                System.Security.AccessControl.DirectorySecurity dirSecure = dirInfo.GetAccessControl();

                // フォルダのアクセスコントロールルールを取得
                System.Security.AccessControl.AuthorizationRuleCollection dirAuthRules = dirSecure.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount));

                // フォルダに対しての必要な権限生成　
                System.Security.AccessControl.FileSystemRights requiredAllow = System.Security.AccessControl.FileSystemRights.ReadData
                                                            | System.Security.AccessControl.FileSystemRights.WriteData
                                                            | System.Security.AccessControl.FileSystemRights.AppendData
                                                            | System.Security.AccessControl.FileSystemRights.ReadExtendedAttributes
                                                            | System.Security.AccessControl.FileSystemRights.WriteExtendedAttributes
                                                            | System.Security.AccessControl.FileSystemRights.ReadAttributes
                                                            | System.Security.AccessControl.FileSystemRights.WriteAttributes
                                                            | System.Security.AccessControl.FileSystemRights.ExecuteFile
                                                            | System.Security.AccessControl.FileSystemRights.Delete
                                                            | System.Security.AccessControl.FileSystemRights.Synchronize;

                // 認証ユーザー識別子
                System.Security.Principal.SecurityIdentifier currentUserId = new System.Security.Principal.SecurityIdentifier(
                    System.Security.Principal.WellKnownSidType.CreatorOwnerSid, null);

                // deniedRights and allowRights collect the Delete and DeleteSubdirectoriesAndFiles
                // bits (careRights) from deny and allow rules, in the order the rules are listed.
                // cusAllow stays true while no rule has decided the result.
                System.Security.AccessControl.FileSystemRights deniedRights = 0;
                System.Security.AccessControl.FileSystemRights allowRights = 0;
                bool cusAllow = true;

                System.Security.AccessControl.FileSystemRights careRights =  FileSystemRights.DeleteSubdirectoriesAndFiles
                                                                            | FileSystemRights.Delete;

                // 認証ユーザーの権限確認
                foreach (System.Security.AccessControl.FileSystemAccessRule nowRule in dirAuthRules)
                {
                    // A rule applies when the user is in the rule's role, or when the rule is for
                    // the creator-owner identity and the user's name matches the folder owner.
                    bool isCheckUser = false;
                    string strExistRuleID = nowRule.IdentityReference.Value;

                    // 許可する権限のあるユーザー名と一致しているか確認
                    if (winPrincipal.IsInRole(strExistRuleID) == true)
                    {
                        isCheckUser = true;   
                    }
                    else
                    {
                        // フォルダ所有者（認証ユーザーのみ）
                        System.Security.Principal.NTAccount folderOwner = (System.Security.Principal.NTAccount)dirSecure.GetOwner(typeof(System.Security.Principal.NTAccount));
                        // 認証ユーザーの判別機能
                        if ((nowRule.IdentityReference.Translate(typeof(System.Security.Principal.SecurityIdentifier)).Equals(currentUserId)) && (winIdentity.Name.ToString().Equals(folderOwner.Value.ToString())))
                        {
                            isCheckUser = true;
                        }
                    }

                    // ユーザーか確認
                    if (isCheckUser == true)
                    {
                        // 許可ルールか確認
                        if (nowRule.AccessControlType == System.Security.AccessControl.AccessControlType.Allow)
                        {
                            // クリエイトオーナーの権限確認
                            if ((nowRule.PropagationFlags != System.Security.AccessControl.PropagationFlags.None) 
                            || (nowRule.InheritanceFlags != System.Security.AccessControl.InheritanceFlags.ObjectInherit))
                            {
                                // Here the rule has propagation flags, or inheritance other than
                                // ObjectInherit alone. If no deny has been seen yet, a rule that
                                // grants the full requiredAllow set or exactly cGenericAll decides
                                // true at once; otherwise only its care bits are kept.
                                if (deniedRights == 0)
                                {
                                    if(((nowRule.FileSystemRights & requiredAllow) == requiredAllow) || (nowRule.FileSystemRights == cGenericAll))
                                    {//『フォルダ読み込み＆書き込み＆作成＆削除』?
                                        resultValue = true;
                                        cusAllow = false;
                                        break;
                                    }
                                    
                                    // 該当権利を集める
                                    allowRights = allowRights | (nowRule.FileSystemRights & careRights);
                                }
                                else
                                {
                                    // After a deny, an allow bit is collected only if no earlier
                                    // rule has denied that same bit.
                                    if ((deniedRights & FileSystemRights.Delete) == 0)
                                    {
                                        allowRights = allowRights | (nowRule.FileSystemRights & FileSystemRights.Delete);
                                    }
                                    if ((deniedRights & FileSystemRights.DeleteSubdirectoriesAndFiles) == 0)
                                    {
                                        allowRights = allowRights | (nowRule.FileSystemRights & FileSystemRights.DeleteSubdirectoriesAndFiles);
                                    }
                                }
                            }
                        }
                        else 
                        {
                            // 拒否ルール由来

                            System.Security.AccessControl.FileSystemRights cusRights = nowRule.FileSystemRights;
                            // 該当する権利以外を洗い流す
                            cusRights = cusRights & careRights;
                            // A deny rule covering a care bit loses to an earlier allow rule that
                            // already granted a care bit, and the result is true. Otherwise its
                            // bits join deniedRights, and once both care bits are denied the
                            // result is false.
                            if (cusRights > 0)
                            {
                                if ((allowRights & careRights) > 0)
                                {
                                    // 今まで集めてきた権利に含まれてたら操作可能と判定して抜ける
                                    resultValue = true;
                                    cusAllow = false;
                                    break;
                                }
                                // 得た権利を権利拒否と判定
                                deniedRights = deniedRights | cusRights;
                            }

                        }

                        // 権利拒否と判定しているか確認します
                        if ((deniedRights & careRights) == careRights)
                        {
                            // 権利拒否
                            resultValue = false;
                            cusAllow = false;

                            break;
                        }
                    }
                }

                // 明確な許可拒否の判定が出来なかったとき、集めた権利で
                // 判定します
                if (cusAllow == true)
                {
                    // 削除操作は可能として判定
                    resultValue = true;
                    // With no decisive rule, any collected care bit means true and none means
                    // false. Example: a single allow rule with Delete but without the full set
                    // gives true.
                    if (allowRights == 0)
                    {
                        // 集めた権利が無い場合は操作拒否
                        resultValue = false;
                    }
                }
            }
            catch (Exception)
            {

                resultValue = false;
            }
            return resultValue;
        }
        #endregion

    }
}
