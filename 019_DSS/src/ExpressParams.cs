/*
 * Parses the process's command line once into a lazily created single instance and exposes the
 * results through static properties. The first read of any property, or a write to IsReadOnly,
 * builds the instance, and its constructor reads Environment.GetCommandLineArgs. Each argument is
 * matched by case-insensitive prefix against the known switch names, and the text after each match
 * is collected. A second pass turns that text into the mode, paths, flags and job fields, cleaning
 * author, worktype, comment and option text through StringCheckForExpress. Option labels and
 * values are then paired by number into a queue of unique labels.
 */
using System;
using System.Collections.Generic;

namespace DSS
{
    /// <summary>
    /// Specified run mode.
    /// </summary>
    public enum ExpressMode
    {
        /// <summary>
        /// Not specified.
        /// </summary>
        None = 1,
        /// <summary>
        /// Rec Mode
        /// </summary>
        RecMode,
        /// <summary>
        /// Play Mode
        /// </summary>
        PlayMode,
        /// <summary>
        /// Invalid mode.
        /// </summary>
        InvalidMode,

        // The names the Express program gives the modes: /mode=rec records, /mode=play transcribes
        // (both into or from the file that /target_folder= and /file_name= name), no /mode= plays
        // only the file that the first argument names, another /mode= is undefined
        STARTUP_MODE_RECORD = RecMode,
        /// <summary>
        /// Each STARTUP_MODE_ name shares its value with the member it is set to, so code may test
        /// either name and get the same result; a switch cannot list both names of one value as
        /// separate cases.
        /// </summary>
        STARTUP_MODE_TRANSCRIPTION = PlayMode,
        STARTUP_MODE_PLAY_ONLY = None,
        STARTUP_MODE_UNDEFINED = InvalidMode,
    };

    /// <summary>
    /// Express execute parameters.
    /// </summary>
    public class ExpressParams
    {
        /// <summary>
        /// The one parsed instance; it is created on the first use of any static property below and
        /// only assigned while null, so the command line is read once per process.
        /// </summary>
        private static ExpressParams _onlyOneInstance;

        /// <summary>
        /// Switch names checked, in this order, as case-insensitive prefixes of each argument.
        /// Names ending in '=' carry the text after it as their value; the others act as flags, and
        /// because only the prefix is compared, an argument such as "/close_now" still counts as
        /// /close.
        /// </summary>
        private string[] cParamIdentifier = new string[]
        { 
        "/mode=",
        "/target_folder=",
        "/file_name=",
        "/recording_quality=",
        "/password=",
        "/encryption_standard",
        "/transcription_status",
        "/disable_messages",
        "/author=",
        "/worktype=",
        "/priority_level=",
        "/priority_high",
        "/comment=",
        "/option_label1=",
        "/option_label2=",
        "/option_label3=",
        "/option_label4=",
        "/option_label5=",
        "/option_label6=",
        "/option_label7=",
        "/option_label8=",
        "/option_label9=",
        "/option_label10=",
        "/option_value1=",
        "/option_value2=",
        "/option_value3=",
        "/option_value4=",
        "/option_value5=",
        "/option_value6=",
        "/option_value7=",
        "/option_value8=",
        "/option_value9=",
        "/option_value10=",
        "/priority_status=",
        "/close"
        };

        /// <summary>
        /// Flags start false and are set true only when their switch appears; parsing never resets
        /// one to false.
        /// </summary>
        private bool encryptionStandard;
        private bool transcriptionStatus;
        private bool disableMessages;
        /// <summary>
        /// Each isSet field records that its switch appeared, even when the value was rejected or
        /// cleaned to nothing, so callers can tell "not given" from "given but empty or invalid".
        /// </summary>
        private bool isSetAuthor;
        private bool isSetWorktype;
        private bool isSetPriorityLevel;
        private bool priorityHigh;
        private bool isSetPriorityHigh;
        private bool priorityStatus;
        private bool isSetPriorityStatus;
        private bool isSetComment;
        private bool isSetOptionItem;

        /// <summary>
        /// Holds the full array from Environment.GetCommandLineArgs, whose first element is the
        /// program itself, including arguments that matched no switch.
        /// </summary>
        private string[] commandLines;
        /// <summary>
        /// Not touched by parsing; it starts false and changes only through the IsReadOnly setter.
        /// </summary>
        private bool isReadOnly;
        private bool close;

        /// <summary>
        /// Run mode.
        /// </summary>
        public static ExpressMode Mode
        {
            get
            {
                // Every static getter repeats this check, so whichever property is read first
                // triggers the parse; without it the getter would dereference a null instance.
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.mode;
            }
        }
        /// <summary>
        /// Target folder for file operation.
        /// </summary>
        public static string TargetFolder
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.targetFolder;
            }
        }
        /// <summary>
        /// File name for file operation.
        /// </summary>
        public static string FileName
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.fileName;
            }
        }
        /// <summary>
        /// Recording quality.
        /// </summary>
        public static string RecordingQuality
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.recordingQuality;
            }
        }
        /// <summary>
        /// Password for file operation.
        /// </summary>
        public static string Password
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.password;
            }
        }
        /// <summary>
        /// Use encryption standard.
        /// </summary>
        public static bool EncryptionStandard
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.encryptionStandard;
            }
        }
        /// <summary>
        /// Transcription status checked.
        /// flag 
        ///   true = ON
        ///   false = OFF
        /// </summary>
        public static bool TranscriptionStatus
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.transcriptionStatus;
            }
        }
        /// <summary>
        /// Not display MessageDialog.
        /// </summary>
        public static bool DisableMessages
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.disableMessages;
            }
        }
        /// <summary>
        /// AuthorID.
        /// </summary>
        public static string AuthorID
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                // Holds the cleaned author text, which can be empty even when IsSetAuthorID is
                // true, for example when the value held only characters the cleaning strips.
                return _onlyOneInstance.author;
            }
        }
        /// <summary>
        /// AuthorID is setting or not.
        /// flag
        ///   true = setting
        ///   false = not setting
        /// </summary>
        public static bool IsSetAuthorID
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.isSetAuthor;
            }
        }
        /// <summary>
        /// worktypeID.
        /// </summary>
        public static string WorktypeID
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.worktype;
            }
        }
        /// <summary>
        /// worktypeID is setting or not.
        /// flag
        ///   true = setting
        ///   false = not setting
        /// </summary>
        public static bool IsSetWorktypeID
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.isSetWorktype;
            }
        }
        /// <summary>
        /// priority level
        /// </summary>
        public static string PriorityLevel
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                // Returns the /priority_level= value exactly as typed (so "05" stays "05"), or "7"
                // when the switch was absent or its value was not a whole number from 0 to 15.
                return _onlyOneInstance.priorityLevel;
            }
        }
        /// <summary>
        /// priority level is setting or not.
        /// flag
        ///   true = setting
        ///   false = not setting
        /// </summary>
        public static bool IsSetPriorityLevel
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.isSetPriorityLevel;
            }
        }
        /// <summary>
        /// priority high.
        /// flag
        ///   true = 始業修時扱い
        ///   false = 通常
        /// </summary>
        public static bool PriorityHigh
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.priorityHigh;
            }
        }
        /// <summary>
        /// priority high is setting or not.
        /// flag priority is high
        ///   true = 始業修時扱い
        ///   false = 通常
        /// </summary>
        public static bool IsSetPriorityHigh
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.isSetPriorityHigh;
            }
        }
        /// <summary>
        /// priority status.
        /// flag
        ///   true = 高優先
        ///   false = 使用しない
        /// </summary>
        public static bool PriorityStatus
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.priorityStatus;
            }
        }
        /// <summary>
        /// priority status is setting or not.
        /// flag 
        ///   true = 高優先
        ///   false = 使用しない
        /// </summary>
        public static bool IsSetPriorityStatus
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.isSetPriorityStatus;
            }
        }
        /// <summary>
        /// work comment.
        /// </summary>
        public static string Comment
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.comment;
            }
        }
        /// <summary>
        /// work comment is setting or not.
        /// flag 
        ///   true = setting
        ///   false = not setting
        /// </summary>
        public static bool IsSetComment
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.isSetComment;
            }
        }
        /// <summary>
        /// Collection of option item.
        /// </summary>
        public static Queue<KeyValuePair<string, string>> OptionItems
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                // Returns the instance's own queue, not a copy, so a caller that dequeues from it
                // changes what every later reader sees.
                return _onlyOneInstance.optionItemQueue;
            }
        }
        /// <summary>
        /// Option item is setting or not.
        /// flag 
        ///   true = setting
        ///   false = not setting
        /// </summary>
        public static bool IsSetOptionItem
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.isSetOptionItem;
            }
        }
        /// <summary>
        /// Command line parameter.
        /// </summary>
        public static string[] CommandLines
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.commandLines;
            }
        }
        /// <summary>
        /// Read only.
        /// </summary>
        public static bool IsReadOnly
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.isReadOnly;
            }
            set
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                // Setting this also triggers the command-line parse if no property has been read
                // yet.
                _onlyOneInstance.isReadOnly = value;
            }
        }
        /// <summary>
        /// Close process.
        /// </summary>
        public static bool Close
        {
            get
            {
                if (_onlyOneInstance == null) _onlyOneInstance = new ExpressParams();
                return _onlyOneInstance.close;
            }
        }

        /// <summary>
        /// Stays None when no argument starts with /mode=; otherwise the parse replaces it with
        /// RecMode, PlayMode or InvalidMode.
        /// </summary>
        private ExpressMode mode = ExpressMode.None;
        /// <summary>
        /// String fields start empty rather than null, so reading an absent switch gives "".
        /// </summary>
        private string targetFolder = "";
        private string fileName = "";
        private string recordingQuality = "";
        private string password = "";
        private string author = "";
        private string worktype = "";
        /// <summary>
        /// Level used when /priority_level= is missing or its value is rejected.
        /// </summary>
        private string priorityLevel = "7";
        private string comment = "";
        /// <summary>
        /// Filled only at the end of AnalyzeParams, after every switch has been read, with one
        /// entry per distinct non-empty option label.
        /// </summary>
        private Queue<KeyValuePair<string, string>> optionItemQueue = new Queue<KeyValuePair<string, string>>();

        /// <summary>
        /// Express execute parameters.
        /// </summary>
        private ExpressParams()
        {
            // The whole parse runs here, so every property reflects the command line as it was
            // when the instance was first created.
            AnalyzeParams();
        }

        /// <summary>
        /// Works in stages: it maps each matching switch name to the text after it, converts those
        /// texts into fields, and last pairs option labels with values.
        /// </summary>
        private void AnalyzeParams()
        {
            // Any exception escaping the stages below is swallowed here, leaving every field not
            // yet assigned at its default, the option queue included since it is built last; the
            // constructor still completes.
            try
            {
                // コマンドラインパラメーターの取得
                commandLines = Environment.GetCommandLineArgs();

                // パラメータ格納用ディクショナリ
                Dictionary<string, string> paramsDic = new Dictionary<string, string>();

                // 既知のパラメータ識別子を基に、コマンドライン文字列から該当パラメータを抽出する。
                foreach (string commandParam in commandLines)
                {
                    // パラメーター項目毎に繰り返し
                    foreach (string paramName in cParamIdentifier)
                    {
                        // パラメーターリスト内のパラメーター一致判別
                        try
                        {
                            // Compares the first paramName.Length characters ignoring case, so an
                            // argument shorter than the name fails. For example "/MODE=Rec"
                            // matches "/mode=" and stores "Rec". A repeated switch makes Add throw
                            // on the duplicate key, which the catch turns into a skip, so the
                            // first occurrence wins.
                            if (string.Compare(paramName, 0, commandParam, 0, paramName.Length, true) == 0)
                            {
                                // パラメーター判定成功
                                paramsDic.Add(paramName.ToLower(), commandParam.Substring(paramName.Length));
                                // Stops at the first matching name so each argument yields at most
                                // one entry.
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            // インデックスエラーになった場合、該当パラメーター以外と判断し、繰り返し停止
                            break;
                        }
                    }
                }

                // オプションアイテムラベル一時格納用
                string[] optItemLabelArray = new string[10];
                // オプションアイテム一時格納用
                string[] optItemArray = new string[10];

                // パラメーターから設定変更を行う。
                foreach (KeyValuePair<string, string> param in paramsDic)
                {
                    // パラメーター毎に編集
                    switch (param.Key)
                    {
                        // /mode=パラメーター
                        case "/mode=":
                            // The value is lowered before comparing, so "REC" and "Rec" both
                            // select RecMode; an empty value or any other word gives InvalidMode,
                            // unlike an absent switch, which leaves None.
                            if (string.IsNullOrEmpty(param.Value) == false)
                            {
                                if (string.Compare(param.Value.ToLower(), "rec") == 0)
                                {
                                    mode = ExpressMode.RecMode;
                                }
                                else if (string.Compare(param.Value.ToLower(), "play") == 0)
                                {
                                    mode = ExpressMode.PlayMode;
                                }
                                else
                                {
                                    mode = ExpressMode.InvalidMode;
                                }
                            }
                            else
                            {
                                mode = ExpressMode.InvalidMode;
                            }
                            break;
                        // /target_folder=パラメーター
                        case "/target_folder=":
                            // Folder and file name are stored verbatim, with no trimming or
                            // character check.
                            targetFolder = param.Value;
                            break;
                        // /file_name=パラメーター
                        case "/file_name=":
                            fileName = param.Value;
                            break;
                        // /recording_quality=パラメーター
                        case "/recording_quality=":
                            // Only a value of exactly one character is kept, uppercased:
                            // "/recording_quality=x" gives "X", while "xp" or an empty value
                            // leaves recordingQuality at "".
                            if (string.IsNullOrEmpty(param.Value) == false && param.Value.Length == 1)
                            {
                                recordingQuality = param.Value.Substring(0, 1).ToUpper();
                            }
                            break;
                        // /password=パラメーター
                        case "/password=":
                            // The password is stored verbatim, case included.
                            password = param.Value;
                            break;
                        // /encryption_standardパラメーター
                        case "/encryption_standard":
                            // Flag switches ignore any text after their name; appearing once is
                            // enough.
                            encryptionStandard = true;
                            break;
                        // /transcription_statusパラメーター
                        case "/transcription_status":
                            transcriptionStatus = true;
                            break;
                        // /disable_messagesパラメーター
                        case "/disable_messages":
                            disableMessages = true;
                            break;
                        // /author=パラメーター
                        case "/author=":
                            isSetAuthor = true;
                            // Passing 0 as the caret makes the byte cap keep the start of the
                            // text; "/author=ab-c" ends up as "ABC".
                            author = StringCheckForExpress.CheckAuthorIDString(param.Value, 0).resultCheckStr;
                            break;
                        // /worktype=パラメーター
                        case "/worktype=":
                            isSetWorktype = true;
                            // Worktype text is uppercased, stripped of file-name symbols and
                            // multi-byte characters, and capped at 16 bytes; an empty value stays
                            // empty.
                            worktype = StringCheckForExpress.CheckWorktypeIDString(param.Value, 0).resultCheckStr;
                            break;
                        // /priority_level=パラメーター
                        case "/priority_level=":
                            isSetPriorityLevel = true;
                            try
                            {
                                // Int32.Parse throws on non-numeric text, caught below, and a
                                // value such as "20" parses but fails the range test; either way
                                // priorityLevel keeps "7" while IsSetPriorityLevel is still true.
                                int level = Int32.Parse(param.Value);
                                if ((0 <= level) && (level <= 15))
                                {
                                    priorityLevel = param.Value;
                                }
                            }
                            catch (Exception)
                            {
                                // 異常文字チェックエラー
                            }
                            break;
                        // /priority_highパラメーター
                        case "/priority_high":
                            isSetPriorityHigh = true;
                            priorityHigh = true; // コマンドが存在する場合は有効
                            break;
                        // /priority_status=パラメーター
                        case "/priority_status=":
                            isSetPriorityStatus = true;
                            // Only a single "H" or "h" turns priorityStatus on; any other value
                            // leaves it false but still marks the switch as set.
                            if (string.IsNullOrEmpty(param.Value) == false && param.Value.Length == 1 && string.Compare(param.Value, "H", true) == 0)
                            {
                                priorityStatus = true;
                            }
                            break;
                        // /comment=パラメーター
                        case "/comment=":
                            isSetComment = true;
                            // Comments keep their case and characters and are only trimmed to 100
                            // bytes.
                            comment = StringCheckForExpress.CheckNotesString(param.Value, 0).resultCheckStr;
                            break;
                        // /option_label1=パラメーター
                        case "/option_label1=":
                            isSetOptionItem = true;
                            // Labels are stored at their switch number minus one; they are
                            // uppercased, filtered and capped at 16 bytes, so a label made only of
                            // removed characters becomes empty and is dropped when the queue is
                            // built.
                            optItemLabelArray[0] = StringCheckForExpress.CheckOptionIDString(param.Value, 0, 16).resultCheckStr;
                            break;
                        // /option_label2=パラメーター
                        case "/option_label2=":
                            isSetOptionItem = true;
                            optItemLabelArray[1] = StringCheckForExpress.CheckOptionIDString(param.Value, 0, 16).resultCheckStr;
                            break;
                        // /option_label3=パラメーター
                        case "/option_label3=":
                            isSetOptionItem = true;
                            optItemLabelArray[2] = StringCheckForExpress.CheckOptionIDString(param.Value, 0, 16).resultCheckStr;
                            break;
                        // /option_label4=パラメーター
                        case "/option_label4=":
                            isSetOptionItem = true;
                            optItemLabelArray[3] = StringCheckForExpress.CheckOptionIDString(param.Value, 0, 16).resultCheckStr;
                            break;
                        // /option_label5=パラメーター
                        case "/option_label5=":
                            isSetOptionItem = true;
                            optItemLabelArray[4] = StringCheckForExpress.CheckOptionIDString(param.Value, 0, 16).resultCheckStr;
                            break;
                        // /option_label6=パラメーター
                        case "/option_label6=":
                            isSetOptionItem = true;
                            optItemLabelArray[5] = StringCheckForExpress.CheckOptionIDString(param.Value, 0, 16).resultCheckStr;
                            break;
                        // /option_label7=パラメーター
                        case "/option_label7=":
                            isSetOptionItem = true;
                            optItemLabelArray[6] = StringCheckForExpress.CheckOptionIDString(param.Value, 0, 16).resultCheckStr;
                            break;
                        // /option_label8=パラメーター
                        case "/option_label8=":
                            isSetOptionItem = true;
                            optItemLabelArray[7] = StringCheckForExpress.CheckOptionIDString(param.Value, 0, 16).resultCheckStr;
                            break;
                        // /option_label9=パラメーター
                        case "/option_label9=":
                            isSetOptionItem = true;
                            optItemLabelArray[8] = StringCheckForExpress.CheckOptionIDString(param.Value, 0, 16).resultCheckStr;
                            break;
                        // /option_label10=パラメーター
                        case "/option_label10=":
                            isSetOptionItem = true;
                            optItemLabelArray[9] = StringCheckForExpress.CheckOptionIDString(param.Value, 0, 16).resultCheckStr;
                            break;
                        // /option_value1=パラメーター
                        case "/option_value1=":
                            isSetOptionItem = true;
                            // Values go to the slot matching their label number and are filtered
                            // like labels, except that '/' is kept, then cut to 20 characters.
                            optItemArray[0] = StringCheckForExpress.CheckOptionItem(param.Value, 0, 20);
                            break;
                        // /option_value2=パラメーター
                        case "/option_value2=":
                            isSetOptionItem = true;
                            optItemArray[1] = StringCheckForExpress.CheckOptionItem(param.Value, 0, 20);
                            break;
                        // /option_value3=パラメーター
                        case "/option_value3=":
                            isSetOptionItem = true;
                            optItemArray[2] = StringCheckForExpress.CheckOptionItem(param.Value, 0, 20);
                            break;
                        // /option_value4=パラメーター
                        case "/option_value4=":
                            isSetOptionItem = true;
                            optItemArray[3] = StringCheckForExpress.CheckOptionItem(param.Value, 0, 20);
                            break;
                        // /option_value5=パラメーター
                        case "/option_value5=":
                            isSetOptionItem = true;
                            optItemArray[4] = StringCheckForExpress.CheckOptionItem(param.Value, 0, 20);
                            break;
                        // /option_value6=パラメーター
                        case "/option_value6=":
                            isSetOptionItem = true;
                            optItemArray[5] = StringCheckForExpress.CheckOptionItem(param.Value, 0, 20);
                            break;
                        // /option_value7=パラメーター
                        case "/option_value7=":
                            isSetOptionItem = true;
                            optItemArray[6] = StringCheckForExpress.CheckOptionItem(param.Value, 0, 20);
                            break;
                        // /option_value8=パラメーター
                        case "/option_value8=":
                            isSetOptionItem = true;
                            optItemArray[7] = StringCheckForExpress.CheckOptionItem(param.Value, 0, 20);
                            break;
                        // /option_value9=パラメーター
                        case "/option_value9=":
                            isSetOptionItem = true;
                            optItemArray[8] = StringCheckForExpress.CheckOptionItem(param.Value, 0, 20);
                            break;
                        // /option_value10=パラメーター
                        case "/option_value10=":
                            isSetOptionItem = true;
                            optItemArray[9] = StringCheckForExpress.CheckOptionItem(param.Value, 0, 20);
                            break;
                        // /closeパラメーター
                        case "/close":
                            close = true;
                            break;
                    }
                }

                // オプションアイテム情報の作成
                optionItemQueue.Clear();
                // Walks slots 1 to 10 in order, so queue order follows label numbers, not the
                // order the switches were typed.
                for (uint i = 0; i < optItemLabelArray.Length; i++)
                {
                    string optLabel = optItemLabelArray[i];
                    string optItem = optItemArray[i];

                    // 同一ラベルの重複チェック
                    foreach (KeyValuePair<string, string> pair in optionItemQueue)
                    {
                        // A label equal, ignoring case, to one already queued is blanked, so the
                        // lower-numbered label wins: with /option_label1=A and /option_label2=a
                        // both become "A" after cleaning and only slot 1 is queued.
                        if (string.IsNullOrEmpty(optLabel) == false)
                        {
                            if (string.Compare(pair.Key, optLabel, true) == 0)
                            {
                                optLabel = string.Empty;
                                break;
                            }
                        }
                    }

                    // ラベルが格納されているものだけ追加します。
                    if (string.IsNullOrEmpty(optLabel) == false)
                    {
                        // A label given without its matching /option_valueN= is queued with a null
                        // value; a value without a label is never queued.
                        optionItemQueue.Enqueue(new KeyValuePair<string, string>(optLabel, optItem));
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
