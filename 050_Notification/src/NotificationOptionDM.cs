/*
 * Reads the workflow notification settings, the author ID settings, the general language setting
 * and the folder list from the option manager, and turns them into the values the notification
 * checker uses. GetLatestSetting is the entry point: it caches the two workflow setting objects,
 * then builds the ordered display column list and the download and sent-item folder lists, so
 * those later steps depend on the notification settings already being assigned. The overriding
 * properties read the cached objects on every access and fall back to false or the inherited
 * defaults while a setting object is null, as before the first successful GetLatestSetting. Folder
 * lists come from walking the file system under each configured base folder and keeping each
 * directory whose nearest enabled listed path is at least as deep as its nearest disabled one.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using DSS.UtilityLib;
namespace Notification
{
    /// <summary>
    /// オプション情報管理クラス(DM用)
    /// </summary>
    internal class NotificationOptionDM : NotificationOption
    {
        #region メンバ変数

        /// <summary>
        /// ワークフロー-自分宛通知設定
        /// </summary>
        private OptionManagement.CfgWfNotificationAuthor cfgWfNotificationAuthor;
        /// <summary>
        /// ワークフロー-作成者ID設定
        /// </summary>
        private OptionManagement.CfgWfAuthor cfgWfAuthor;
        /// <summary>
        /// 自分宛の通知タスクの有効／無効の取得
        /// </summary>
        /// <returns>　有効:true　/　無効:false </returns>
        internal override bool Enabled
        {
            get
            {
                // The enabled flag must equal 1 and the interval must also be positive, so an
                // enabled setting with interval 0 still reports disabled; this matches
                // CheckInterval, which also ignores a zero interval.
                bool result = false;
                // 通知が有効かつ間隔が指定されている場合のみ「有効」
                if (cfgWfNotificationAuthor != null && cfgWfNotificationAuthor.uiNotificationEnabled == 1 && cfgWfNotificationAuthor.uiNotificationInterval > 0)
                {
                    result = true;
                }
                return result;
            }
        }
        /// <summary>
        /// 自分宛の通知チェックを実行する間隔(単位:ミリ秒)の取得
        /// 　└[ワークフロー]→[通知]に指定された時間を基にミリ秒で返却
        /// </summary>
        internal override int CheckInterval
        {
            get
            {
                // The setting is in minutes and is converted to milliseconds; for example an
                // interval of 5 gives 5 * 60 * 1000 = 300000. With no settings loaded or an
                // interval of 0, the inherited default is returned.
                int result = DefaultCheckInterval;
                if (cfgWfNotificationAuthor != null && cfgWfNotificationAuthor.uiNotificationInterval > 0)
                {
                    result = (int)cfgWfNotificationAuthor.uiNotificationInterval * 60 * 1000;
                }
                return result;
            }
        }
        /// <summary>
        /// 対象作成者IDリストの取得
        /// 　・[ワークフロー]-[作成者ID]で通知対象に登録された値を基に作成
        /// 　・取得できない場合、OS のログオン名を基に作成
        /// </summary>
        internal List<string> AuthorIDs
        {
            get
            {
                // A new list is built on every read, so a caller may change the returned list
                // without affecting later reads.
                List<string> ids = new List<string>();
                // Only author IDs whose uiNotification equals 1 are collected; other entries in
                // the list are ignored.
                if (cfgWfAuthor != null && cfgWfAuthor.arrAuthorIDList != null)
                {
                    foreach (OptionManagement.CfgWfAuthorID authorID in cfgWfAuthor.arrAuthorIDList)
                    {
                        // 自分宛通知項目
                        if (authorID.uiNotification == 1)
                        {
                            ids.Add(authorID.strId);
                        }
                    }
                }
                // If no ID was flagged, or the author settings were not loaded, the OS logon name
                // after StringCheck.CheckVer3AuthorIDString is used instead, so the returned list
                // always holds at least one entry.
                if (ids.Count == 0)
                {
                    // OSのログオン名取得
                    StringCheck.CheckStringResult resultCheck = StringCheck.CheckVer3AuthorIDString(AppEnvironment.GetUserName(), 0);
                    ids.Add(resultCheck.resultCheckStr);
                }
                return ids;
            }
        }
        /// <summary>
        /// 高優先度口述のみ取得するかどうかの状態フラグ
        /// </summary>
        internal override bool HighPriority
        {
            get
            {
                // Only a stored value of exactly 1 counts as on; any other value reads as off. The
                // popup, sound, background and auto-close flags below follow the same rule.
                bool result = false;
                if (cfgWfNotificationAuthor != null && cfgWfNotificationAuthor.uiNotificationHighPriorityOnly == 1)
                {
                    result = true;
                }
                return result;
            }
        }
        /// <summary>
        /// 自分宛の通知機能のコントロールの表示状態
        /// </summary>
        internal override bool IsPopup
        {
            get
            {
                bool result = false;
                if (cfgWfNotificationAuthor != null && cfgWfNotificationAuthor.uiNotificationPopup == 1)
                {
                    result = true;
                }
                return result;
            }
        }
        /// <summary>
        /// 通知音再生状態
        /// </summary>
        internal override bool IsPlaySound
        {
            get
            {
                bool result = false;
                if (cfgWfNotificationAuthor != null && cfgWfNotificationAuthor.uiNotificationSound == 1)
                {
                    result = true;
                }
                return result;
            }
        }
        /// <summary>
        /// バックグラウンドの動作状態
        /// </summary>
        internal override bool SupportBackground
        {
            get
            {
                bool result = false;
                if (cfgWfNotificationAuthor != null && cfgWfNotificationAuthor.uiNotificationBackground == 1)
                {
                    result = true;
                }
                return result;
            }
        }
        /// <summary>
        /// 自動クローズ機能状態
        /// </summary>
        internal override bool AutoClosing
        {
            get
            {
                bool result = false;
                if (cfgWfNotificationAuthor != null && cfgWfNotificationAuthor.uiNotificationAutoClosing == 1)
                {
                    result = true;
                }
                return result;
            }
        }
        /// <summary>
        /// 自動クローズ時間
        /// </summary>
        internal override int AutoClosingTime
        {
            get
            {
                // The stored closing time is in seconds; for example 10 becomes 10000
                // milliseconds. A value of 0, or no loaded settings, gives the inherited default.
                int result = DefaultAutoClosingTime;
                if (cfgWfNotificationAuthor != null && cfgWfNotificationAuthor.uiNotificationClosingTime > 0)
                {
                    result = (int)cfgWfNotificationAuthor.uiNotificationClosingTime * 1000;      // [ミリ秒]で返却
                }
                return result;
            }
        }
        /// <summary>
        /// ダウンロードフォルダリストの取得
        /// </summary>
        internal List<NotifyFolder> DownloadFolder
        {
            get
            {
                // Returns the list held by this object, not a copy. It starts empty and is
                // replaced by a new list, not cleared, each time GetLatestSetting rebuilds the
                // folder lists.
                return downloadFolderList;
            }
        }
        /// <summary>
        /// 送信済みフォルダリスト取得
        /// </summary>
        internal List<NotifyFolder> SentItemsFolder
        {
            get
            {
                return sentItemFolderList;
            }
        }
        /// <summary>
        /// Both lists start empty so the folder properties never return null, even before
        /// GetLatestSetting runs or when it finds no notification settings.
        /// </summary>
        private List<NotifyFolder> downloadFolderList = new List<NotifyFolder>();
        private List<NotifyFolder> sentItemFolderList = new List<NotifyFolder>();
        #endregion // メンバ変数

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal NotificationOptionDM()
        {
        }

        /// <summary>
        /// 最新のOption設定の取得
        /// </summary>
        /// <returns> 更新可否　更新できない:false</returns>
        internal override bool GetLatestSetting()
        {
            OutLog.Debug(MethodBase.GetCurrentMethod(), string.Empty);
            // With no option manager the method returns false at once, and none of the cached
            // settings, folder lists, sound file or language are changed.
            OptionManagement.OptionManager optionManager = OptionManagerWrapperDM.GetOptionManager();
            if (optionManager == null)
            {
                return false;
            }
            bool result = false;
            // [ワークフロー]-[自分宛通知]オプションキーの取得
            cfgWfNotificationAuthor = null;
            ((OptionManagement.IOptionManager)optionManager).GetCfgWfNotificationAuthor(out cfgWfNotificationAuthor);
            // The field was set to null before the query, so a failed read leaves every dependent
            // property in its off or default state instead of keeping the previous settings.
            if (cfgWfNotificationAuthor != null)
            {
                // ExtractDisplayItem reads the field just assigned, so it must run after the
                // query. The display columns, folder lists and sound file are refreshed only when
                // the notification settings were read; otherwise the values from the last
                // successful call stay in place.
                DisplayItemList = ExtractDisplayItem();
                downloadFolderList = GetTargetFolder(CheckMode.DownloadFolder);
                sentItemFolderList = GetTargetFolder(CheckMode.SentItemsFolder);
                string path;
                // The sound file setting may be an alias. Alias2Dir turns it into a directory path
                // when it can; otherwise the stored string is used unchanged.
                if (optionManager.Alias2Dir(cfgWfNotificationAuthor.strNotificationSoundFile, out path))
                {
                    SoundFile = path;
                }
                else
                {
                    SoundFile = cfgWfNotificationAuthor.strNotificationSoundFile;

                }
                // The result becomes true if either the notification settings or the author
                // settings were read; it is false only when both queries give null.
                result = true;
            }
            // [ワークフロー]-[作成者ID]オプションキーの取得
            cfgWfAuthor = null;
            ((OptionManagement.IOptionManager)optionManager).GetCfgWfAuthor(out cfgWfAuthor);
            if (cfgWfAuthor != null)
            {
                result = true;
            }
            // This color is set to the same fixed values on every call, whatever options are
            // loaded.
            HighPriorityDictationColor = Color.FromArgb(255, 181, 128);


            // [総合-全般]オプションキーの取得
            OptionManagement.CfgUsGeneral general = null;
            ((OptionManagement.IOptionManager)optionManager).GetCfgUsGeneral(out general);
            // Language keeps its previous value when the general settings cannot be read.
            if(general != null)
            {
                Language = general.strLanguageSelectionLanguage;
            }

            // Terminate is called only after every option query, including those made inside
            // GetTargetFolder above, has finished.
            OptionManagerWrapperDM.Terminate();

            return result;
        }


        /// <summary>
        /// 表示項目の整列
        /// </summary>
        /// <returns>表示項目の設定</returns>
        protected override List<ColumnItem> ExtractDisplayItem()
        {
            OutLog.Debug(MethodBase.GetCurrentMethod(), string.Empty);
            // Returns an empty column list, not null, when the notification settings have not been
            // loaded.
            if (cfgWfNotificationAuthor == null)
            {
                OutLog.Warn(MethodBase.GetCurrentMethod(), "No Setting: Workflow-Notification");
                return new List<ColumnItem>();
            }
            // Each column whose display flag equals 1 is paired with its configured order number.
            // The checks below run in a fixed sequence, and that sequence is the starting order
            // before sorting.
            List<NotificationOption.ItemOrder> items = new List<NotificationOption.ItemOrder>();
            // 優先度
            if (cfgWfNotificationAuthor.uiDispPriorityLevel == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispPriorityLevelOrder, ColumnItem.PriorityLevel));
            }
            //ファイル名
            if (cfgWfNotificationAuthor.uiDispFileName == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispFileNameOrder, ColumnItem.FileName));
            }
            // フォルダー
            if (cfgWfNotificationAuthor.uiDispFolder == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispFolderOrder, ColumnItem.Folder));
            }
            // 転記者
            if (cfgWfNotificationAuthor.uiDispTranscriptionist == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispTranscriptionistOrder, ColumnItem.Transcriptionist));
            }
            // 転記完了
            if (cfgWfNotificationAuthor.uiDispTranscriptionCompleted == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispTranscriptionCompletedOrder, ColumnItem.TranscriptionCompleted));
            }
            // ドキュメント
            if (cfgWfNotificationAuthor.uiDispDocument == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispDocumentOrder, ColumnItem.Document));
            }
            // コメント
            if (cfgWfNotificationAuthor.uiDispComment == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispCommentOrder, ColumnItem.Comment));
            }
            // 送信日時
            if (cfgWfNotificationAuthor.uiDispSentDate == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispSentDateOrder, ColumnItem.SentDate));
            }
            // 作成者ID
            if (cfgWfNotificationAuthor.uiDispAuthorID == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispAuthorIDOrder, ColumnItem.AuthorID));
            }
            // ワークタイプID
            if (cfgWfNotificationAuthor.uiDispWorkTypeID == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispWorkTypeIDOrder, ColumnItem.WorkTypeID));
            }
            // オプションアイテム1
            if (cfgWfNotificationAuthor.uiDispOptionItem1 == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispOptionItem1Order, ColumnItem.OptionItem01));
            }
            // オプションアイテム2
            if (cfgWfNotificationAuthor.uiDispOptionItem2 == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispOptionItem2Order, ColumnItem.OptionItem02));
            }
            // オプションアイテム3
            if (cfgWfNotificationAuthor.uiDispOptionItem3 == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispOptionItem3Order, ColumnItem.OptionItem03));
            }
            // オプションアイテム4
            if (cfgWfNotificationAuthor.uiDispOptionItem4 == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispOptionItem4Order, ColumnItem.OptionItem04));
            }
            // オプションアイテム5
            if (cfgWfNotificationAuthor.uiDispOptionItem5 == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispOptionItem5Order, ColumnItem.OptionItem05));
            }
            // オプションアイテム6
            if (cfgWfNotificationAuthor.uiDispOptionItem6 == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispOptionItem6Order, ColumnItem.OptionItem06));
            }
            // オプションアイテム7
            if (cfgWfNotificationAuthor.uiDispOptionItem7 == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispOptionItem7Order, ColumnItem.OptionItem07));
            }
            // オプションアイテム8
            if (cfgWfNotificationAuthor.uiDispOptionItem8 == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispOptionItem8Order, ColumnItem.OptionItem08));
            }
            // オプションアイテム9
            if (cfgWfNotificationAuthor.uiDispOptionItem9 == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispOptionItem9Order, ColumnItem.OptionItem09));
            }
            // オプションアイテム10
            if (cfgWfNotificationAuthor.uiDispOptionItem10 == 1)
            {
                items.Add(new NotificationOption.ItemOrder(cfgWfNotificationAuthor.uiDispOptionItem10Order, ColumnItem.OptionItem10));
            }

            // 表示列を順序で並び替え
            for (int i = 0; i < items.Count - 1; i++)
            {
                // Exchange sort by ascending Order: each position i ends up with the smallest
                // Order from position i onward. For example FileName(3), PriorityLevel(1),
                // Folder(2) ends as PriorityLevel, Folder, FileName. Columns with equal Order may
                // not keep their check order, because a later swap can move one past the other.
                for (int j = i + 1; j < items.Count; j++)
                {
                    if (items[i].Order > items[j].Order)
                    {
                        NotificationOption.ItemOrder temp = items[j];
                        items[j] = items[i];
                        items[i] = temp;
                    }
                }
            }
            // Only the column identifiers are kept; the order numbers are dropped once sorting is
            // done.
            List<ColumnItem> displayItems = new List<ColumnItem>();
            for (int i = 0; i < items.Count; i++)
            {
                displayItems.Add(items[i].Item);
            }

            return displayItems;
        }

        /// <summary>
        /// フォルダリストの取得
        /// </summary>
        /// <param name="checkMode">対象フォルダ種別</param>
        /// <returns>フォルダリスト</returns>
        internal List<NotifyFolder> GetTargetFolder(CheckMode checkMode)
        {
            OutLog.Debug(MethodBase.GetCurrentMethod(), string.Empty);
            // Every early exit returns this empty list, never null.
            List<NotifyFolder> targetFolders = new List<NotifyFolder>();
            OptionManagement.OptionManager optionManager = OptionManagerWrapperDM.GetOptionManager();
            if (optionManager == null)
            {
                OutLog.Warn(MethodBase.GetCurrentMethod(), "No OptionManager");
                return targetFolders;
            }
            // [フォルダ設計]-[フォルダリスト]オプションキーの取得
            ArrayList folders = null;
            ((OptionManagement.IOptionManager)optionManager).GetCfgFdFolderList(out folders);
            if (folders == null)
            {
                OutLog.Warn(MethodBase.GetCurrentMethod(), "No Setting: FolderDesign-FolderList");
                return targetFolders;
            }
            // One pass over the folder list builds two things. The first is the base folders for
            // the requested mode. The second is the normalized enabled and disabled path lists,
            // taken from all qualifying folders whatever the mode, which GetTargetFolders later
            // uses to decide each directory's state.
            List<OptionManagement.CfgFdFolder> baseFolders = new List<OptionManagement.CfgFdFolder>();
            List<string> enbaleFolders = new List<string>();
            List<string> disableFolders = new List<string>();
            foreach (OptionManagement.CfgFdFolder folder in folders)
            {
                // Folders that IsPhysicalFolder rejects, that lack a name or path, or that have
                // type 20 are left out of both the base list and the enabled and disabled lists.
                if (IsPhysicalFolder(folder.uiType) == false
                    || string.IsNullOrEmpty(folder.strName) == true
                    || string.IsNullOrEmpty(folder.strPath) == true
                    || folder.uiType == 20)
                {
                    continue;
                }

                // In download mode a base folder is any folder with type 1000 or above or with
                // parent 2; in sent-items mode only type 14 qualifies. Base folders are picked
                // without regard to their enabled flag, which is decided per directory later.
                if (checkMode == CheckMode.DownloadFolder)
                {
                    if (folder.uiType >= 1000 || folder.uiParent == 2)
                    {
                        baseFolders.Add(folder);
                    }
                }
                else if (checkMode == CheckMode.SentItemsFolder)
                {
                    if (folder.uiType == 14)
                    {
                        baseFolders.Add(folder);
                    }
                }

                // フォルダパスの取得
                string folderPath = string.Empty;
                if (optionManager.Alias2Dir(folder.strPath, out folderPath) == false)
                {
                    folderPath = folder.strPath;
                }
                // 有効リストと無効リストに分けて取得
                if (folder.uiEnabled == 1)
                {
                    // Paths are lowercased and stripped of a trailing separator, so they compare
                    // equal to target paths normalized the same way in GetTargetFolders.
                    enbaleFolders.Add(folderPath.ToLower().TrimEnd(Path.DirectorySeparatorChar));
                }
                else
                {
                    disableFolders.Add(folderPath.ToLower().TrimEnd(Path.DirectorySeparatorChar));
                }
            }

            // Each base folder's path is resolved again here and the directory tree under it is
            // walked; the results for all base folders are appended into one list.
            foreach (OptionManagement.CfgFdFolder folder in baseFolders)
            {
                string baseFolderPath = string.Empty;
                if (optionManager.Alias2Dir(folder.strPath, out baseFolderPath) == false)
                {
                    baseFolderPath = folder.strPath;
                }

                targetFolders.AddRange(GetTargetFolders(baseFolderPath, folder, enbaleFolders, disableFolders));
            }
            return targetFolders;
        }

        /// <summary>
        /// 指定フォルダ配下にて有効フォルダを検索し対象フォルダリストの取得
        /// </summary>
        /// <param name="folderPath">対象フォルダ</param>
        /// <param name="baseFolder">検索開始となるベースフォルダ</param>
        /// <param name="enbaleFolders">有効フォルダリスト</param>
        /// <param name="disableFolders">無効フォルダリスト</param>
        /// <returns>対象フォルダリスト</returns>
        private List<NotifyFolder> GetTargetFolders(string folderPath, OptionManagement.CfgFdFolder baseFolder, List<string> enbaleFolders, List<string> disableFolders)
        {
            // Returns an empty list when any input is missing or the directory does not exist,
            // which also ends the recursion for a path that has gone away.
            if (string.IsNullOrEmpty(folderPath) == true ||    // パスが指定されていない
                baseFolder == null ||   // 開始フォルダ指定がない
                enbaleFolders == null ||    // 有効フォルダリストの指定がない
                disableFolders == null ||   // 無効フォルダリストの指定がない
                Directory.Exists(folderPath) == false)  // 指定パスが存在しない
            {
                return new List<NotifyFolder>();
            }
            // The option manager is fetched again on each recursive call, because it is needed
            // below to resolve the base folder path for the display name.
            OptionManagement.OptionManager optionManager = OptionManagerWrapperDM.GetOptionManager();
            if (optionManager == null)
            {
                OutLog.Warn(MethodBase.GetCurrentMethod(), "No OptionManager");
                return new List<NotifyFolder>();
            }
            List<NotifyFolder> retFolders = new List<NotifyFolder>();
            folderPath = folderPath.Trim();

            try
            {
                // Normalized the same way as the enabled and disabled lists, so the comparisons
                // ignore case and a trailing separator.
                string targetPath = folderPath.ToLower().TrimEnd(Path.DirectorySeparatorChar);

                string enableFolder = string.Empty;
                foreach (string path in enbaleFolders)
                {
                    // The longest listed path that equals the target path or is one of its
                    // ancestors counts as the closest match.
                    if ((targetPath == path || targetPath.StartsWith(path + Path.DirectorySeparatorChar, StringComparison.Ordinal)) && path.Length > enableFolder.Length)
                    {
                        enableFolder = path;
                    }
                }

                string disableFolder = string.Empty;
                foreach (string path in disableFolders)
                {
                    // Appending the separator to the listed path keeps a sibling such as c:\dm2
                    // from matching c:\dm; only the path itself or a true descendant matches.
                    if ((targetPath == path || targetPath.StartsWith(path + Path.DirectorySeparatorChar, StringComparison.Ordinal)) && path.Length > disableFolder.Length)
                    {
                        disableFolder = path;
                    }
                }

                // The directory is included when its closest enabled ancestor is at least as deep
                // as its closest disabled one. For example, with enabled c:\dm and disabled
                // c:\dm\old, c:\dm\new compares 5 with 0 and is included, while c:\dm\old\x
                // compares 5 with 9 and is not. When neither list matches, both lengths are 0 and
                // the directory is included.
                if (disableFolder.Length <= enableFolder.Length)
                {
                    string basePath = string.Empty;
                    if (optionManager.Alias2Dir(baseFolder.strPath, out basePath) == false)
                    {
                        basePath = baseFolder.strPath;
                    }
                    basePath = basePath.Trim();

                    // The display name is the base folder name plus the path relative to the base
                    // directory, with forward slashes. For example, base name Inbox at C:\DM\Inbox
                    // and folder C:\DM\Inbox\A\B give Inbox/A/B, while the base directory itself
                    // keeps just Inbox. This relies on folderPath starting with the base path,
                    // which holds for directories enumerated beneath it.
                    string folderDir = string.Empty;
                    if (folderPath.Length > basePath.Length)
                    {
                        folderDir = folderPath.Remove(0, basePath.Length);
                        folderDir = folderDir.Trim(Path.DirectorySeparatorChar);
                        folderDir = folderDir.Replace(Path.DirectorySeparatorChar, '/');
                    }

                    string folderName = baseFolder.strName;
                    if (folderDir.Length > 0)
                    {
                        folderName = folderName + '/' + folderDir;
                    }
                    retFolders.Add(new NotifyFolder(folderName, folderPath));
                }

                // Subdirectories are walked whether or not the current directory was included, so
                // an enabled folder beneath a disabled one is still found.
                foreach (string dirPath in System.IO.Directory.EnumerateDirectories(folderPath))
                {
                    retFolders.AddRange(GetTargetFolders(dirPath, baseFolder, enbaleFolders, disableFolders));
                }
            }
            catch (Exception)
            {
                // フォルダアクセス権限なし等の例外は何もしない
            }

            // If enumeration throws partway, for example on a directory that cannot be read, the
            // entries already collected for this directory are still returned, and the caller goes
            // on with its other subdirectories.
            return retFolders;
        }

        /// <summary>
        /// 物理フォルダの判定
        /// </summary>
        /// <param name="type">フォルダタイプ</param>
        /// <returns>物理フォルダ:true</returns>
        protected override bool IsPhysicalFolder(uint type)
        {
            // Types 1, 2, 11 and 18 count as non-physical; every other value, including unknown
            // ones, counts as physical.
            bool result = true;
            // 以下のタイプは非物理フォルダ
            switch (type)
            {
                case 1:
                case 2:
                case 11:
                case 18:
                    result = false;
                    break;
            }
            return result;
        }
    }
}
