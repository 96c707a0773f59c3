/*
 * Reads notification settings from an option manager and turns them into typed values: check and
 * display intervals in milliseconds, on/off flags, an ordered list of popup columns, a
 * high-priority colour, a language, a sound file and the folders to watch. The abstract base holds
 * defaults and shared storage, and its constructor calls GetLatestSetting, so a
 * NotificationOptionTM is loaded as soon as it is built and can be reloaded later by calling that
 * method again. GetLatestSetting caches the workflow-notification record, builds the column list
 * from it and builds the folder list through GetTargetFolder. GetTargetFolder sorts configured
 * folders into enabled and disabled path lists, then walks each base folder on disk, letting the
 * deepest matching setting decide each folder. The flag properties read the cached record on every
 * call and fall back to false or to the defaults when no record was loaded.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using OptionManagement;

namespace Notification
{
    /// <summary>
    /// NotificationOption
    /// </summary>
    abstract class NotificationOption
    {
        #region デフォルト値
        /// <summary>デフォルトチェック間隔(ms)</summary>
        protected const int DefaultCheckInterval = 10 * 60 * 1000;
        /// <summary>デフォルト表示時間</summary>
        protected const int DefaultAutoClosingTime = 10 * 1000;
        /// <summary>デフォルト言語</summary>
        protected const string DefaultLanguage = "ENU";
        #endregion

        #region 設定オプション
        /// <summary>
        /// 監視有効/無効
        /// </summary>
        internal abstract bool Enabled { get;}

        /// <summary>
        /// 監視間隔(ms)
        /// </summary>
        internal abstract int CheckInterval { get; }

        /// <summary>
        /// ハイプライオリティ表示の有無
        /// </summary>
        internal abstract bool HighPriority { get; }

        /// <summary>
        /// 通知ポップアップ表示の有無(有：true　無：false)
        /// </summary>
        internal abstract bool IsPopup { get; }

        /// <summary>
        /// 通知音を鳴らすか(有：true　無：false)
        /// </summary>
        internal abstract bool IsPlaySound { get; }

        /// <summary>
        /// バックグラウンド実行を有効にするか(有：true　無：false)
        /// </summary>
        internal abstract bool SupportBackground { get; }

        /// <summary>
        /// 自動表示終了（通知ポップアップを自動的に消えるようにする）機能の有無(有：true　無：false)
        /// </summary>
        internal abstract bool AutoClosing { get; }

        /// <summary>
        /// 表示時間(sec*1000)
        /// </summary>
        internal abstract int AutoClosingTime { get; }
        #endregion

        /// <summary>項目リスト</summary>
        internal List<ColumnItem> DisplayItemList
        {
            get
            {
                return this.displayItemList;
            }
            set
            {
                this.displayItemList = value;
            }
        }
        /// <summary>ハイプライオリティの背景色</summary>
        internal Color HighPriorityDictationColor
        {
            get
            {
                return this.highPriorityColor;
            }
            set
            {
                this.highPriorityColor = value;
            }
        }
        /// <summary>言語</summary>
        internal string Language
        {
            get
            {
                return this.language;
            }
            set
            {
                this.language = value;
            }
        }

        /// <summary>
        /// Set by GetLatestSetting to the alias-resolved path, or to the raw configured string when
        /// resolution fails; stays null until a load finds the workflow record.
        /// </summary>
        internal string SoundFile { get; set; }

        /// <summary>
        /// Starts empty, and GetLatestSetting replaces it only when the workflow record is found,
        /// so a failed reload keeps the previous columns.
        /// </summary>
        private List<ColumnItem> displayItemList = new List<ColumnItem>();
        /// <summary>
        /// Used until a load reads the general settings, which then overwrite it with the
        /// configured value.
        /// </summary>
        private Color highPriorityColor = Color.LightSalmon;
        /// <summary>言語</summary>
        private string language = DefaultLanguage;

        /// <summary>コンストラクタ</summary>
        internal NotificationOption()
        {
            // The abstract method runs inside the base constructor, so the derived override
            // executes before the derived constructor body. C# runs derived field initialisers
            // before the base constructor, so folderList already exists at this point. The bool
            // result is discarded, so a failed load just leaves the defaults in place.
            GetLatestSetting();
        }

        /// <summary>
        /// 最新の設定を取得
        /// </summary>
        /// <retrun>有効な設定ならtrue</retrun>
        internal abstract bool GetLatestSetting();

        /// <summary>
        /// 通知ポップアップ表示フィールドの解析
        /// </summary>
        /// <returns>変換後の通知ポップアップ表示フィールド</returns>
        protected abstract List<ColumnItem> ExtractDisplayItem();

        /// <summary>
        /// 整数型からColorに変換（ドライバーモード用）
        /// </summary>
        /// <param name="rgb">整数型で表された色</param>
        /// <returns>Color</returns>
        protected Color ConvertUintToColorCustom(uint rgb)
        {
            // The uint is reinterpreted bit for bit as 0xAARRGGBB, so the top byte becomes alpha:
            // 0xFF0000FF gives opaque blue, while 0x000000FF gives a fully transparent blue.
            return Color.FromArgb((int)rgb);
        }

        /// <summary>
        /// 実体フォルダであるか調査する
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        protected abstract bool IsPhysicalFolder(uint type);

        /// <summary>
        /// 表示項目
        /// </summary>
        protected struct ItemOrder
        {
            /// <summary>
            /// A sort key paired with a column, used only by ExtractDisplayItem to sort columns
            /// before the keys are dropped; it is read-only after construction.
            /// </summary>
            private uint order;
            private ColumnItem item;

            internal uint Order { get { return order; } }
            internal ColumnItem Item { get { return item; } }
            internal ItemOrder(uint order, ColumnItem item)
            {
                this.order = order;
                this.item = item;
            }
        }
    }

    /// <summary>
    /// Concrete option set backed by the IOptionManager obtained through OptionManagerWrapperTM;
    /// every override below reads the cached cfgWfNotification record.
    /// </summary>
    class NotificationOptionTM : NotificationOption
    {
        /// <summary>
        /// Null until a load succeeds. GetLatestSetting clears it before each fetch, so a failed
        /// fetch turns every flag below to false instead of keeping stale values.
        /// </summary>
        private CfgWfNotification cfgWfNotification;
        /// <summary>
        /// Needs both the new-dictation flag equal to 1 and a positive interval. For example, a
        /// flag of 1 with interval 0 gives false, and any flag value other than 1 counts as off.
        /// </summary>
        internal override bool Enabled
        {
            get
            {
                var enabled = false;
                if (cfgWfNotification != null && cfgWfNotification.uiNotificationNotifyNewDictation == 1  && cfgWfNotification.uiNotificationInterval > 0) 
                {
                    enabled = true;
                }
                return enabled;
            }
        }

        /// <summary>
        /// Converts minutes to milliseconds: 5 gives 300,000, while 0 or no record gives the
        /// 600,000 default. The product is computed as int, so it holds for intervals up to 35,791
        /// minutes.
        /// </summary>
        internal override int CheckInterval
        {
            get
            {
                var value = DefaultCheckInterval;
                if (cfgWfNotification != null && cfgWfNotification.uiNotificationInterval > 0)
                {
                    value = (int)cfgWfNotification.uiNotificationInterval * 60 * 1000;
                }
                return value;
            }
        }

        /// <summary>
        /// Exists only on this class, not on the base; true only when the remind flag is exactly 1.
        /// </summary>
        internal bool EveryTimeRecordingFinished
        {
            get
            {
                var remindsEveryTime = false;
                if (cfgWfNotification != null && cfgWfNotification.uiNotificationRemaindDictation == 1)
                {
                    remindsEveryTime = true;
                }
                return remindsEveryTime;
            }
        }

        internal override bool HighPriority
        {
            get
            {
                var highPriority = false;
                if (cfgWfNotification != null && cfgWfNotification.uiNotificationHighPriorityDictation == 1)
                {
                    highPriority = true;
                }
                return highPriority;
            }
        }

        internal override bool IsPopup
        {
            get
            {
                var isPopup = false;
                if (cfgWfNotification != null && cfgWfNotification.uiNotificationDialogNotification == 1)
                {
                    isPopup = true;
                }
                return isPopup;
            }
        }

        internal override bool IsPlaySound
        {
            get
            {
                var playsSound = false;
                if (cfgWfNotification != null && cfgWfNotification.uiNotificationSoundNotification == 1)
                {
                    playsSound = true;
                }
                return playsSound;
            }
        }


        /// <summary>
        /// Read from the uiNotificationClosing field; like the other flags, only the value 1 means
        /// on.
        /// </summary>
        internal override bool SupportBackground
        {
            get
            {
                var supportsBackground = false;
                if (cfgWfNotification != null && cfgWfNotification.uiNotificationClosing == 1)
                {
                    supportsBackground = true;
                }
                return supportsBackground;
            }
        }

        internal override bool AutoClosing
        {
            get
            {
                var autoCloses = false;
                if (cfgWfNotification != null && cfgWfNotification.uiNotificationAutoClosing == 1)
                {
                    autoCloses = true;
                }
                return autoCloses;
            }
        }

        /// <summary>
        /// Converts seconds to milliseconds: 15 gives 15,000, while 0 or no record gives the 10,000
        /// default.
        /// </summary>
        internal override int AutoClosingTime
        {
            get
            {
                var value = DefaultAutoClosingTime;
                if (cfgWfNotification != null && cfgWfNotification.uiNotificationClosingTime > 0)
                {
                    value = (int)cfgWfNotification.uiNotificationClosingTime * 1000;
                }
                return value;
            }
        }

        /// <summary>
        /// Returns the list object itself; a reload assigns a new list, so callers holding the old
        /// reference do not see the update.
        /// </summary>
        internal List<NotifyFolder> CheckFolder
        {
            get
            {
                return this.folderList;
            }
        }
        private List<NotifyFolder> folderList = new List<NotifyFolder>();

        /// <summary>
        /// Loading happens in the base constructor, so nothing is left to do here.
        /// </summary>
        internal NotificationOptionTM():base()
        {
        }

        /// <summary>
        /// Returns true only when the workflow record is obtained. General settings are applied
        /// separately, so colour and language can still change when this returns false, as long as
        /// a manager exists.
        /// </summary>
        internal override bool GetLatestSetting()
        {
            OutLog.Debug(MethodBase.GetCurrentMethod(), string.Empty);
            var option = OptionManagerWrapperTM.GetOptionManager();
            if (option == null)
            {
                // Returns before Terminate is reached, because no manager was obtained.
                return false;
            }
            var status = false;

            // Cleared first so that, if the out call yields nothing, no record from an earlier
            // load survives.
            cfgWfNotification = null;
            ((IOptionManager)option).GetCfgWfNotification(out cfgWfNotification);

            if (cfgWfNotification != null)
            {
                // Must follow the record assignment above, because ExtractDisplayItem reads
                // cfgWfNotification.
                this.DisplayItemList = ExtractDisplayItem();
                // GetTargetFolder obtains the option manager on its own, and this happens before
                // the Terminate call below.
                this.folderList = GetTargetFolder();

                string soundPath = string.Empty;
                // Alias2Dir turns a configured alias into a directory; when it reports false, the
                // raw configured string is used as the path.
                if (option.Alias2Dir(cfgWfNotification.strNotificationSoundFile, out soundPath))
                {
                    this.SoundFile = soundPath;
                } else
                {
                    this.SoundFile = cfgWfNotification.strNotificationSoundFile;
                }
                status = true;
            }

            CfgUsGeneral cfgUsGeneral = null;
            ((IOptionManager)option).GetCfgUsGeneral(out cfgUsGeneral);
            if(cfgUsGeneral != null)
            {
                var priorityColor = cfgUsGeneral.uiDictationColorHighPriorityValue;
                // See ConvertUintToColorCustom: the stored uint carries its own alpha byte.
                this.HighPriorityDictationColor = this.ConvertUintToColorCustom(priorityColor);

                // 言語 : 製品利用言語を取得（仕様変更）
                Language = cfgUsGeneral.strLanguageSelectionLanguage;
            }
            // Reached on both the success and failure paths once a manager was obtained.
            OptionManagerWrapperTM.Terminate();
            return status;
        }

        /// <summary>
        /// Adds one entry for each column whose display flag is 1, each with a sort key from the
        /// record. It then sorts by key and returns the columns alone. With no record it returns an
        /// empty list, never null.
        /// </summary>
        protected override List<ColumnItem> ExtractDisplayItem()
        {
            OutLog.Debug(MethodBase.GetCurrentMethod(), string.Empty);
            if(this.cfgWfNotification == null)
            {
                OutLog.Warn(MethodBase.GetCurrentMethod(), "No Setting: Workflow-Notification");
                return new List<ColumnItem>();
            }
            var orders = new List<NotificationOption.ItemOrder>();
            // Fetched whether or not the comment column is shown, because every other order getter
            // takes it as an argument.
            var commentOrder = this.cfgWfNotification.GetNotificationCommentOrder();
            if(this.cfgWfNotification.uiNotificationCommentDisplay == 1)
            {
                orders.Add(new NotificationOption.ItemOrder(commentOrder, ColumnItem.Comment));
            }
            if(this.cfgWfNotification.uiNotificationPriorityLevel == 1)
            {
                var levelOrder = this.cfgWfNotification.GetNotificationPriorityLevelOrder(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(levelOrder, ColumnItem.PriorityLevel));
            }
            if (this.cfgWfNotification.uiNotificationFileName == 1)
            {
                var fileOrder = this.cfgWfNotification.GetNotificationFileNameOrder(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(fileOrder, ColumnItem.FileName));
            }
            if (this.cfgWfNotification.uiNotificationAuthorID == 1)
            {
                var authorOrder = this.cfgWfNotification.GetNotificationAuthorIDOrder(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(authorOrder, ColumnItem.AuthorID));
            }
            if (this.cfgWfNotification.uiNotificationWorkTypeID == 1)
            {
                var wtOrder = this.cfgWfNotification.GetNotificationWorktypeIDOrder(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(wtOrder, ColumnItem.WorkTypeID));
            }
            if (this.cfgWfNotification.uiNotificationFolder == 1)
            {
                var folderOrder = this.cfgWfNotification.GetNotificationFolderOrder(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(folderOrder, ColumnItem.Folder));
            }
            if (this.cfgWfNotification.uiNotificationReceived == 1)
            {
                var recOrder = this.cfgWfNotification.GetNotificationReceivedOrder(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(recOrder, ColumnItem.Received));
            }
            if (this.cfgWfNotification.uiNotificationSender == 1)
            {
                var sendOrder = this.cfgWfNotification.GetNotificationSenderOrder(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(sendOrder, ColumnItem.Sender));
            }
            if (this.cfgWfNotification.uiNotificationOptionItem1 == 1)
            {
                var optionOrder = this.cfgWfNotification.GetNotificationOptionItem1Order(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(optionOrder, ColumnItem.OptionItem01));
            }
            if (this.cfgWfNotification.uiNotificationOptionItem2 == 1)
            {
                var optionOrder = this.cfgWfNotification.GetNotificationOptionItem2Order(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(optionOrder, ColumnItem.OptionItem02));
            }
            if (this.cfgWfNotification.uiNotificationOptionItem3 == 1)
            {
                var optionOrder = this.cfgWfNotification.GetNotificationOptionItem3Order(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(optionOrder, ColumnItem.OptionItem03));
            }
            if (this.cfgWfNotification.uiNotificationOptionItem4 == 1)
            {
                var optionOrder = this.cfgWfNotification.GetNotificationOptionItem4Order(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(optionOrder, ColumnItem.OptionItem04));
            }
            if (this.cfgWfNotification.uiNotificationOptionItem5 == 1)
            {
                var optionOrder = this.cfgWfNotification.GetNotificationOptionItem5Order(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(optionOrder, ColumnItem.OptionItem05));
            }
            if (this.cfgWfNotification.uiNotificationOptionItem6 == 1)
            {
                var optionOrder = this.cfgWfNotification.GetNotificationOptionItem6Order(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(optionOrder, ColumnItem.OptionItem06));
            }
            if (this.cfgWfNotification.uiNotificationOptionItem7 == 1)
            {
                var optionOrder = this.cfgWfNotification.GetNotificationOptionItem7Order(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(optionOrder, ColumnItem.OptionItem07));
            }
            if (this.cfgWfNotification.uiNotificationOptionItem8 == 1)
            {
                var optionOrder = this.cfgWfNotification.GetNotificationOptionItem8Order(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(optionOrder, ColumnItem.OptionItem08));
            }
            if (this.cfgWfNotification.uiNotificationOptionItem9 == 1)
            {
                var optionOrder = this.cfgWfNotification.GetNotificationOptionItem9Order(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(optionOrder, ColumnItem.OptionItem09));
            }
            if (this.cfgWfNotification.uiNotificationOptionItem10 == 1)
            {
                var optionOrder = this.cfgWfNotification.GetNotificationOptionItem10Order(commentOrder);
                orders.Add(new NotificationOption.ItemOrder(optionOrder, ColumnItem.OptionItem10));
            }
            #region 順序
            // Exchange sort into ascending key order: each outer pass leaves the smallest
            // remaining key at position index. For keys [3,1,2], the first pass swaps to [1,3,2]
            // and the second to [1,2,3]. At most 18 columns can be added, so the quadratic cost is
            // negligible.
            for (int index = 0; index < orders.Count - 1; index++)
            {
                for (int next = index + 1; next < orders.Count; next++)
                {
                    if(orders[index].Order > orders[next].Order)
                    {
                        var tmp = orders[next];
                        orders[next] = orders[index];
                        orders[index] = tmp;
                    }
                }
            }
            // Drops the sort keys and keeps only the columns, in sorted order.
            var returnItems = new List<ColumnItem>();
            for(int index = 0; index < orders.Count; index++)
            {
                returnItems.Add(orders[index].Item);
            }
            #endregion

            return returnItems;
        }

        /// <summary>
        /// 監視対象のフォルダを取得する
        /// </summary>
        /// <returns>フォルダリスト</returns>
        internal List<NotifyFolder> GetTargetFolder()
        {
            // Works in two passes: first it classifies every usable folder entry into enabled or
            // disabled path lists and collects base folders, then it walks each base folder on
            // disk. It returns an empty list when the manager or the folder list is missing.
            OutLog.Debug(MethodBase.GetCurrentMethod(), string.Empty);
            var items = new List<NotifyFolder>();
            var option = OptionManagerWrapperTM.GetOptionManager();
            if (option == null)
            {
                OutLog.Warn(MethodBase.GetCurrentMethod(), "No OptionManager");
                return items;
            }
            ArrayList selectedItems = null;
            ((IOptionManager)option).GetCfgFdFolderList(out selectedItems);
            if (selectedItems == null)
            {
                OutLog.Warn(MethodBase.GetCurrentMethod(), "No Setting: FolderDesign-FolderList");
                return items;
            }
            var basefolders = new List<CfgFdFolder>();

            var enabledFolers = new List<string>();
            var disabledFolders = new List<string>();
            foreach (CfgFdFolder item in selectedItems)
            {
                // An entry is skipped when IsPhysicalFolder rejects its type, when its type is 125
                // or 126, or when its name or path is empty.
                if (this.IsPhysicalFolder(item.uiType) 
                    && !string.IsNullOrEmpty(item.strName) 
                    && !string.IsNullOrEmpty(item.strPath) &&
                    item.uiType != 125 &&
                    item.uiType != 126)
                {
                    // Entries with type below 1000, or whose parent is 101, become roots for the
                    // disk walk; all accepted entries also take part in the enable/disable
                    // matching below.
                    if (item.uiType < 1000 || item.uiParent == 101)
                    {
                        basefolders.Add(item);
                    }
                    string folderPath = string.Empty;
                    if (!option.Alias2Dir(item.strPath, out folderPath))
                    {
                        folderPath = item.strPath;
                    }
                    // Counts as enabled only when notification is nonzero and enabled equals 1.
                    // Every other accepted entry, including one that is enabled but has
                    // notification 0, goes to the disabled list.
                    if (item.uiNotifiacation != 0 &&
                        item.uiEnabled == 1)
                    {
                        // Normalised to lower case without a trailing separator, so "C:\Dict\In\"
                        // is stored as "c:\dict\in"; GetTargetFolders normalises its target the
                        // same way before comparing.
                        enabledFolers.Add(folderPath.ToLower().TrimEnd(Path.DirectorySeparatorChar));
                    }
                    else
                    {
                        disabledFolders.Add(folderPath.ToLower().TrimEnd(Path.DirectorySeparatorChar));
                    }
                }
            }
            // Each base folder's path is resolved again and walked recursively, with both path
            // lists shared by every walk.
            foreach (CfgFdFolder folder in basefolders)
            {
                string basepath = string.Empty;
                if (!option.Alias2Dir(folder.strPath, out basepath))
                {
                    basepath = folder.strPath;
                }
                items.AddRange(this.GetTargetFolders(basepath, folder, enabledFolers, disabledFolders));
            }
            return items;
        }
        
        /// <summary>
        /// Recursive walk that returns this folder, if the deepest matching setting enables it,
        /// plus the results for all its subdirectories. It returns an empty list on empty or null
        /// arguments or when the directory does not exist.
        /// </summary>
        private List<NotifyFolder> GetTargetFolders(string folderPath, CfgFdFolder baseFolder, List<string> enbaleFolders, List<string> disableFolders)
        {
            if(string.IsNullOrEmpty(folderPath) || baseFolder == null || enbaleFolders == null || disableFolders == null || !Directory.Exists(folderPath))
            {
                return new List<NotifyFolder>();
            }
            // Each recursive call fetches the option manager again, because it is needed to
            // resolve the base folder's alias.
            var option = OptionManagerWrapperTM.GetOptionManager();
            if (option == null)
            {
                OutLog.Warn(MethodBase.GetCurrentMethod(), "No OptionManager");
                return new List<NotifyFolder>();
            }
            var items = new List<NotifyFolder>();
            // Only whitespace is trimmed here; the lower-cased form is built separately, and this
            // original form is kept for the returned physical path.
            folderPath = folderPath.Trim();
            try
            {
                // Lower-casing and trimming the trailing separator bring the target into the same
                // form as the entries in both lists, so the path test compares like with
                // like.
                string targetFolder = folderPath.ToLower().TrimEnd(Path.DirectorySeparatorChar);
                // Longest enabled path that equals the target or is an ancestor of it; it stays
                // empty when nothing matches.
                string targetEnd = string.Empty;
                string targetlast = string.Empty;
                // 監視設定されているフォルダ
                foreach (var enablePath in enbaleFolders)
                {
                    // A setting path counts when it equals the lower-cased target path or is one
                    // of its parent folders. Of all such matches the longest one is kept, so the
                    // deepest configured folder decides for this folder.
                    if ((targetFolder == enablePath || targetFolder.StartsWith(enablePath + Path.DirectorySeparatorChar, StringComparison.Ordinal)) && enablePath.Length > targetEnd.Length)
                    {
                        targetEnd = enablePath;
                    }
                }
                // 監視しないように設定されているフォルダ
                foreach (var disablePath in disableFolders)
                {
                    // Same rule as above for the disabled list: the longest disabled path that is
                    // the target or one of its ancestors.
                    if ((targetFolder == disablePath || targetFolder.StartsWith(disablePath + Path.DirectorySeparatorChar, StringComparison.Ordinal)) && disablePath.Length > targetlast.Length)
                    {
                        targetlast = disablePath;
                    }
                }
                // 文字列の長い方が正解
                if (targetlast.Length <= targetEnd.Length)
                {
                    // Ties go to enabled, and when neither list matches, both lengths are 0, so
                    // the folder is included. With enabled "c:\d" (length 4) and disabled "c:\d\x"
                    // (length 6), the target "c:\d\x\y" is excluded and "c:\d\z" is included.
                    string basefolder = string.Empty;
                    if (!option.Alias2Dir(baseFolder.strPath, out basefolder))
                    {
                        basefolder = baseFolder.strPath;
                    }
                    basefolder = basefolder.Trim();
                    string restPath = string.Empty;
                    // The relative part is cut by the base path's length, not by text comparison.
                    // For base "C:\Dict" and folder "C:\Dict\In\A", restPath becomes "In/A" and
                    // dictpath "Name/In/A" when strName is "Name"; the base folder itself gets
                    // just its name.
                    if (folderPath.Length > basefolder.Length)
                    {
                        restPath = folderPath.Remove(0, basefolder.Length);
                        restPath = restPath.Trim(Path.DirectorySeparatorChar);
                        restPath = restPath.Replace(Path.DirectorySeparatorChar, '/');
                    }
                    string dictpath = baseFolder.strName;
                    if (restPath.Length > 0)
                    {
                        dictpath += "/" + restPath;
                    }
                    // Pairs the display path built from the configured name with the physical
                    // directory path.
                    items.Add(new NotifyFolder(dictpath, folderPath));
                }
                // 再起
                foreach (string subFolder in Directory.EnumerateDirectories(folderPath))
                {
                    // Recursion happens whether or not this folder was included, so an enabled
                    // subfolder under a disabled parent is still found.
                    items.AddRange(this.GetTargetFolders(subFolder, baseFolder, enbaleFolders, disableFolders));
                }
            }
            catch (Exception)
            {
            }
            // Any exception in the try block is swallowed, and whatever this call had gathered
            // before it, including results from subfolders already walked, is returned.
            return items;
        }

        /// <summary>
        /// 実体フォルダであるか調査する
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override bool IsPhysicalFolder(uint type)
        {
            // Every type counts as physical except the codes listed below, which return false.
            var isPhysical = true;
            switch(type)
            {
                case 101:
                case 102:
                case 111:
                case 112:
                case 113:
                case 118:
                case 119:
                case 121:
                case 122:
                case 123:
                    isPhysical = false;
                    break;
            }
            return isPhysical;
        }
    }
}
