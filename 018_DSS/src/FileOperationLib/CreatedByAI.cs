/*
 * Plain data carriers for the file-operation layer: a command descriptor that pairs a sync flag
 * with an async command code, a folder/dictation pair with a selection toggle, a record of a
 * copied or converted file, timer settings for refreshing folder information, a request that
 * collects subfolder add, remove and rename paths, and extension constants.
 * SubFolderCommandRequest trims and checks each path before queuing it and reports the outcome as
 * a ResultCode rather than throwing. Its copy constructor builds new lists and new RenameInfo
 * objects, so a copy can be edited without touching its source. RenameInfo also acts as a comparer
 * that orders renames by their old path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DSS.FolderLib;
using DSS.DictationLib;

namespace DSS.FileOperationLib
{    
    /// <summary>
    /// fileOperationLayerに渡すコマンドを表現するクラス
    /// </summary>
    public class CommandSpecification
    {
        /// <summary>
        /// Starts false, so the parameterless constructor leaves a descriptor marked asynchronous,
        /// with commandName at the AsyncCommand enum's default value.
        /// </summary>
        internal bool syncMethod = false;
        internal AsyncCommand commandName;

        internal CommandSpecification()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="syncMethod">同期メソッド指定</param>
        /// <param name="commandName">非同期メソッドコード</param>
        internal CommandSpecification(bool syncMethod, AsyncCommand commandName)
        {
            // Both values are set only here; the public properties are read-only, so a descriptor
            // cannot change once it is built.
            this.syncMethod = syncMethod;
            this.commandName = commandName;
        }

        /// <summary>
        /// 同期メソッド指定
        /// </summary>
        public bool IsSyncMethod { get { return this.syncMethod; } }

        /// <summary>
        /// 非同期メソッドコード
        /// </summary>
        public AsyncCommand CommandName { get { return this.commandName; } }
    }

    /// <summary>
    /// FolderRefenceに紐づいたDictationを選択するクラス
    /// </summary>
    public class DictationSelect
    {
        internal FolderReference folder = null;         // 対象Folder
        internal DictationReference dictation = null;   // 対象Dictation
        /// <summary>
        /// The initializer makes selection default to true; the two-argument constructor does not
        /// set it, so every new instance starts selected.
        /// </summary>
        internal bool select = true;                    // 選択フラグ

        internal DictationSelect()
        {
            select = true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="folder">対象Folder</param>
        /// <param name="dictation">対象Dictaion</param>
        internal DictationSelect(FolderReference folder, DictationReference dictation)
        {
            // Folder and dictation are stored as given, without a null check; only Select can be
            // changed through the public API.
            this.folder = folder;
            this.dictation = dictation;
        }

        /// <summary>
        /// 選択フラグ
        /// </summary>
        public bool Select
        {
            get
            {
                return this.select;
            }
            set
            {
                this.select = value;
            }
        }

        /// <summary>
        /// 対象Folder
        /// </summary>
        public FolderReference Folder
        {
            get
            {
                return this.folder;
            }
        }

        /// <summary>
        /// 対象Dictation
        /// </summary>
        public DictationReference Dictation
        {
            get
            {
                return this.dictation;
            }
        }
    }

    /// <summary>
    /// コピー / 置換えしたファイルを表すクラス。
    /// </summary>
    public class ChangedFile
    {
        /// <summary>
        /// コピー、変換を行ったファイルのパス
        /// </summary>
        public string SourceFilePath { get; set; }

        /// <summary>
        /// コピー、変換を行ったファイルのアプリフォーマット
        /// </summary>
        public WorkItemProperties DestFile { get; set; }

        /// <summary>
        /// The source path starts as an empty string rather than null, so callers can read it
        /// without a null check; DestFile stays unset until a converted item exists.
        /// </summary>
        public ChangedFile()
        {
            this.SourceFilePath = String.Empty;
            this.DestFile = null;
        }

        /// <summary>
        /// The source path is stored without any check, so a null passed here stays null; destFile
        /// may be left out and defaults to null.
        /// </summary>
        public ChangedFile(
            string sourceFilePath,
            WorkItemProperties destFile = null)
        {
            this.SourceFilePath = sourceFilePath;
            this.DestFile = destFile;
        }
    }

    /// <summary>
    /// FolderLib情報の自動更新用タイマーパラメータ格納クラス
    /// </summary>
    class AutoRefreshTimerParam
    {
        /// <summary>
        /// Uses TimeSpan(days, hours, minutes, seconds), so the default refresh interval is 10
        /// minutes; the setter accepts any value unchecked.
        /// </summary>
        private TimeSpan interval = new TimeSpan(0, 0, 10, 0);

        /// <summary>
        /// FolderLib情報の自動更新間隔を取得/設定する。
        /// </summary>
        public TimeSpan RefreshInterval
        {
            get { return this.interval; }
            set { this.interval = value; }
        }

        /// <summary>
        /// With the same argument order this is 10 seconds, the default delay before the first
        /// refresh.
        /// </summary>
        private TimeSpan firstWaitSec = new TimeSpan(0, 0, 0, 10);

        /// <summary>
        /// アプリケーション起動後、最初のFolderLib情報更新まで待つ時間を取得/設定する。
        /// </summary>
        public TimeSpan FirstWaitSeconds
        {
            get { return this.firstWaitSec; }
            set { this.firstWaitSec = value; }
        }
    }

    /// <summary>
    /// ノードパスリストクラス
    /// </summary>
    public class SubFolderCommandRequest
    {
        /// <summary>
        /// The lists are created once and never replaced; the public getters return these live
        /// lists, so entries added through them skip the trimming and checks in Add, Remove and
        /// Rename.
        /// </summary>
        List<string> addFolders = new List<string>();
        List<string> removeFolders = new List<string>();
        List<RenameInfo> renameFolders = new List<RenameInfo>();

        /// <summary>
        /// ノードパスリストクラスインスタンスを初期化する。
        /// </summary>
        public SubFolderCommandRequest()
        {
        }

        /// <summary>
        /// ノードパスリストクラスインスタンスを初期化する。
        /// </summary>
        /// <param name="from">パスリスト情報コピー元</param>
        public SubFolderCommandRequest(SubFolderCommandRequest from)
        {
            // A null source yields an empty request instead of an exception.
            if (from != null)
            {
                // ToArray takes a snapshot of the source list, and AddRange copies its strings
                // into this instance's own list.
                this.addFolders.AddRange(from.AddFolders.ToArray() as IEnumerable<string>);
                this.removeFolders.AddRange(from.RemoveFolders.ToArray() as IEnumerable<string>);

                // リストの列挙中にリストへの追加は不可になる
                foreach (var x in from.RenameFolders.ToArray())
                {
                    // Each entry is rebuilt as a new RenameInfo, so a later change to OldPath or
                    // NewPath on the copy does not reach the source.
                    this.renameFolders.Add(new RenameInfo(x.OldPath, x.NewPath));
                }
            }
        }

        /// <summary>
        /// パス情報を追加リストに登録する。
        /// </summary>
        /// <param name="folderPath">パス情報</param>
        /// <returns>処理結果</returns>
        public ResultCode Add(string folderPath)
        {
            // Null and "" are reported as ERR_NOPTR. A whitespace-only path such as "  " passes
            // this test, trims to "", and is reported as ERR_INVALID_FOLDERPATH. A valid path is
            // stored trimmed, so " /a/b " is stored as "/a/b". Duplicates are not detected.
            if (String.IsNullOrEmpty(folderPath))
            {
                return ResultCode.ERR_NOPTR;
            }

            folderPath = folderPath.Trim();

            if (String.IsNullOrEmpty(folderPath))
            {
                return ResultCode.ERR_INVALID_FOLDERPATH;
            }

            this.addFolders.Add(folderPath);
            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// パス情報を削除リストに登録する。
        /// </summary>
        /// <param name="folderPath">パス情報</param>
        /// <returns>処理結果</returns>
        public ResultCode Remove(string folderPath)
        {
            // This uses the same two-stage check as Add, but the path goes into the removal list.
            if (String.IsNullOrEmpty(folderPath))
            {
                return ResultCode.ERR_NOPTR;
            }

            folderPath = folderPath.Trim();

            if (String.IsNullOrEmpty(folderPath))
            {
                return ResultCode.ERR_INVALID_FOLDERPATH;
            }

            this.removeFolders.Add(folderPath);
            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// パス変更情報を名称変更リストに登録する。
        /// </summary>
        /// <param name="folderPath">パス情報</param>
        /// <param name="newPath">新パス情報</param>
        /// <returns>処理結果</returns>
        public ResultCode Rename(string folderPath, string newPath)
        {
            // If either argument is null or empty, the method returns ERR_NOPTR before any
            // trimming. For ("a", " "), this first check passes, newPath then trims to "", and the
            // method returns ERR_INVALID_FOLDERPATH.
            if (String.IsNullOrEmpty(folderPath) || String.IsNullOrEmpty(newPath))
            {
                return ResultCode.ERR_NOPTR;
            }

            folderPath = folderPath.Trim();
            newPath = newPath.Trim();

            if (String.IsNullOrEmpty(folderPath) || String.IsNullOrEmpty(newPath))
            {
                return ResultCode.ERR_INVALID_FOLDERPATH;
            }

            // Both paths are stored after trimming, as one pair, in the order the calls were made;
            // the list is not sorted here.
            this.renameFolders.Add(new RenameInfo(folderPath, newPath));
            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// 追加リスト
        /// </summary>
        public List<string> AddFolders { get { return this.addFolders; } }

        /// <summary>
        /// 削除リスト
        /// </summary>
        public List<string> RemoveFolders { get { return this.removeFolders; } }

        /// <summary>
        /// 名称変更リスト
        /// </summary>
        public List<RenameInfo> RenameFolders { get { return this.renameFolders; } }

        /// <summary>
        /// The class uses the non-generic IComparer interface, so it fits APIs that take an untyped
        /// comparer, such as ArrayList.Sort.
        /// </summary>
        public class RenameInfo : System.Collections.IComparer
        {
            /// <summary>
            /// The parameterless constructor leaves both fields null. The two-argument constructor
            /// also stores a null as given. Only the property setters replace null with an empty
            /// string.
            /// </summary>
            string oldPath;
            string newPath;

            /// <summary>
            /// 変更フォルダ情報クラスを初期化する。
            /// </summary>
            public RenameInfo()
            {
            }

            /// <summary>
            /// 変更フォルダ情報クラスを初期化する。
            /// </summary>
            /// <param name="oldPath">変更前フルパス情報</param>
            /// <param name="newPath">変更後フルパス情報</param>
            public RenameInfo(string oldPath, string newPath)
            {
                this.oldPath = oldPath;
                this.newPath = newPath;
            }

            /// <summary>
            /// 変更前フルパス情報を取得/設定する。	
            /// </summary>
            public string OldPath
            {
                get { return this.oldPath; }
                set { this.oldPath = (value == null) ? String.Empty : value; }
            }

            /// <summary>
            /// 変更後フルパス情報を取得/設定する。
            /// </summary>
            public string NewPath
            {
                get { return this.newPath; }
                set { this.newPath = (value == null) ? String.Empty : value; }
            }

            /// <summary>
            /// リストの要素の比較。Renameは連続して実行しなければならない。
            /// 変更前フルパスで並べてあれば順序通りとなる、すなわち並べている。
            /// </summary>
            /// <param name="x">比較対象</param>
            /// <param name="y">比較対象</param>
            /// <returns>比較結果</returns>
            public int Compare(object x, object y)
            {
                // Null entries sort ahead of everything else, and two nulls compare as equal.
                if (x == null)
                {
                    if (y == null)
                    {
                        return 0;
                    }
                    return -1;
                }
                {
                    if (y == null)
                    {
                        return 1;
                    }
                }
                // If either object is not a RenameInfo, the comparer reports them as equal, so
                // they keep no defined order against other entries.
                if (x is RenameInfo && y is RenameInfo)
                {
                    // The order comes from string.CompareTo on the old paths, a culture-sensitive
                    // comparison. For example, "/a" against "/b" gives a negative result, so the
                    // rename of "/a" is placed first.
                    return (x as RenameInfo).OldPath.CompareTo((y as RenameInfo).OldPath);
                }
                return 0;
            }
        }
    }
    
    /// <summary>
    /// 使用する拡張子を定義するクラス 
    /// </summary>
    public class EXT_EXTENTIONS
    {
        /// <summary>
        /// アダプテーション中の音声ファイルの拡張子(ピリオド無し)
        /// </summary>
        public const string ADAPTATION_VOICE_WITHOUT_PERIOD = "odmsavo";
        /// <summary>
        /// アダプテーション中の音声ファイルの拡張子
        /// </summary>
        public const string ADAPTATION_VOICE = ".odmsavo";
        /// <summary>
        /// アダプテーション中のドキュメントファイルの拡張子(ピリオド無し)
        /// </summary>
        public const string ADAPTATION_DOC_WITHOUT_PERIOD = "odmsdad";
        /// <summary>
        /// アダプテーション中のドキュメントファイルの拡張子
        /// </summary>
        public const string ADAPTATION_DOC = ".odmsdad";
        /// <summary>
        /// 認識操作中のテキストの正規化拡張子
        /// </summary>
        public const string VR_TMP_DOC = ".RTF";
    }
}
