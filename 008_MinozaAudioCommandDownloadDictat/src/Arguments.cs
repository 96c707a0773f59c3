/*
 * Carries the data for a dictation download. DownloadDictation holds the request parameters as
 * DataContract classes under a "params" key, and ResponseDownloadDictation returns a GUID.
 * DictationInfo keeps per-file metadata that RenameDictationFile turns into a file name. JobNumber
 * keeps a job counter in a shared file. The optional conversion and rename blocks stay null, and
 * are left out of serialization, until SetConversion or SetRename creates them. IsValid then
 * checks required fields and ranges, stopping at the first failure. For job numbers, JobNumberFile
 * opens the counter file under an exclusive lock, reads the stored value, advances it in memory
 * and writes it back on Dispose.
 */
namespace Minoza.Audio.Command.DownloadDictation
{
    using System;
    using System.Text;
    using System.Runtime.Serialization;

    using interop.SoltaRel;

    /// <summary>
    /// Name/Id pair for one option item. Because it is a struct, cloning an array of these copies
    /// each pair by value, so DictationInfo.Clone gives the copy independent elements.
    /// </summary>
    [Serializable]
    public struct OptionItem
    {
        public string Name;
        public string Id;

        public OptionItem(string name, string id)
        {
            this.Name = name;
            this.Id = id;
        }
    }

	/// <summary>
    /// ディクテーション情報クラス
    /// </summary>
    public class DictationInfo : ICloneable
    {
        /// <summary>
        /// ダウンロードファイルのパス
        /// </summary>
        public string fileFullPath = string.Empty;

        /// <summary>
        /// ダウンロードしたファイルの元のファイル名
        /// </summary>
        public string originalFileName = string.Empty;

        /// <summary>
        /// 指定されたダウンロード先フォルダのパス
        /// </summary>
        public string targetFolderPath = string.Empty;

        /// <summary>
        /// 変換・リネームまで行われたあとの最終的なファイル名
        /// </summary>
        public string targetFileName = string.Empty;

        /// <summary>
        /// 復号化パスワード
        /// </summary>
        public string filePassword = string.Empty;

        /// <summary>
        /// ファイルのUUID
        /// </summary>
        public string fileGUID = string.Empty;

        /// <summary>
        /// 暗号化の有無
        /// </summary>
        public bool fileEncrypted;

        /// <summary>
        /// 優先度状態
        /// </summary>
        public PriorityStatus priorityStatus;

        /// <summary>
        /// 優先度レベル(1~9、0ならば「未設定」)
        /// </summary>
        public uint priorityLevel;

        /// <summary>
        /// 作成者ID
        /// </summary>
        public string authorID = string.Empty;

        /// <summary>
        /// ワークタイプID
        /// </summary>
        public string worktypeID = string.Empty;

        /// <summary>
        /// ジョブ番号
        /// </summary>
        public string jobNumber = string.Empty;

        /// <summary>
        /// 作成日時
        /// </summary>
        public DateTime createdDate;

        /// <summary>
        /// 完了日時
        /// </summary>
        public DateTime completedDate;

        /// <summary>
        /// ダウンロード日時
        /// </summary>
        public DateTime downloadedDate = DateTime.Now;

        /// <summary>
        /// オプションアイテム
        /// </summary>
        public OptionItem[] optionItems = new OptionItem[10];

        /// <summary>
        /// ダウンロードファイルにアクセスするためのインターフェースクラス
        /// </summary>
        public OAFile oaFile = new OAFile();

        /// <summary>
        /// クローン情報
        /// </summary>
        /// <returns>クローンの情報</returns>
        public object Clone()
        {
            // MemberwiseClone copies every field shallowly. Strings are immutable and DateTime is
            // a value, so sharing them has no effect. The oaFile reference is copied too, so the
            // original and the clone point to the same OAFile.
            DictationInfo clone = (DictationInfo)this.MemberwiseClone();
            // If a caller set optionItems to null, the clone keeps null as well.
            if (this.optionItems != null)
            {
                // Array.Clone copies the ten struct elements, so editing an item in the clone does
                // not change the original. Without this line both objects would share one array.
                clone.optionItems = (OptionItem[])this.optionItems.Clone();
            }
            return clone;
        }
    }

    /// <summary>
    /// ジョブ番号クラス
    /// </summary>
    class JobNumber
    {
        /// <summary>
        /// ジョブ番号ファイルのパス
        /// </summary>
        /// <returns></returns>
        private static string GetPath()
        {
            // The path stays empty if the folder cannot be resolved or created. JobNumberFile then
            // opens no file and counts in memory only, so GetNewNumber returns 1 on every call and
            // nothing is stored.
            string path = "";
            try
            {
                // The counter sits in the machine-wide application data folder, so all users and
                // processes on the machine share one sequence.
                string dirPath = System.IO.Path.Combine(
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
                    @"Minoza\AudioCommon");
                // CreateDirectory succeeds without change when the folder already exists, so
                // calling it every time only matters on first use.
                System.IO.Directory.CreateDirectory(dirPath);
                path = System.IO.Path.Combine(dirPath, "DSSJobNo.Dat");
            }
            catch (Exception)
            { }
            return path;
        }

        /// <summary>
        /// ジョブ番号取得
        /// </summary>
        /// <param name="jobNo">ジョブ番号</param>
        /// <returns></returns>
        public static bool GetNewNumber(out int jobNo)
        {
            // The constructor locks and reads the file, IncremanetJobNo advances the value in
            // memory, and Dispose writes it back and releases the lock. When the file opens, the
            // whole read-modify-write happens under one lock. Example: stored 41 returns 42 and
            // leaves 42 in the file; stored 99999999 returns 1. The method returns true whenever
            // it does not throw.
            jobNo = 0;
            using (JobNumberFile jobFile = new JobNumberFile(GetPath()))
            {
                jobFile.IncremanetJobNo();
                // The cast to int cannot overflow, because jobNo is at most MaxJobNo (99999999)
                // here.
                jobNo = (int)jobFile.JobNo;
            }
            return true;
        }

        /// <summary>
        /// 次のジョブ番号取得 
        /// </summary>
        /// <param name="jobNo">ジョブ番号</param>
        /// <returns></returns>
        public static bool GetNextNumber(out int jobNo)
        {
            // Peeks at the number GetNewNumber would hand out next, without advancing it. Example:
            // stored 41 returns 42 and the file keeps 41, because Dispose rewrites the values as
            // they were read.
            jobNo = 0;
            using (JobNumberFile jobFile = new JobNumberFile(GetPath()))
            {
                jobNo = (int)jobFile.NextJobNo;
            }
            return true;
        }

        /// <summary>
        /// ジョブ番号ファイル管理クラス
        /// </summary>
        class JobNumberFile : IDisposable
        {
            /// <summary>
            /// 最小ジョブ番号
            /// </summary>
            public const uint MinJobNo = 1;

            /// <summary>
            /// 最大ジョブ番号
            /// </summary>
            public const uint MaxJobNo = 99999999;

            /// <summary>
            /// 最小シリアル番号
            /// </summary>
            public const uint MinSerialNo = 1;

            /// <summary>
            /// 最大シリアル番号
            /// </summary>
            public const uint MaxSerialNo = 9999;

            /// <summary>
            /// Open only between construction and Dispose. While it is held with FileShare.None,
            /// other instances cannot open the file and have to retry.
            /// </summary>
            private System.IO.FileStream stream;

            /// <summary>
            /// Job counter from bytes 0 to 3 of the file. It is 0 for a new file, or when no file
            /// could be opened.
            /// </summary>
            private uint jobNo;

            /// <summary>
            /// Serial counter from bytes 4 to 7. A stored value above MaxSerialNo is reset to
            /// MinSerialNo on read, and the value is written back at the same offset on close.
            /// </summary>
            private uint serialNo;

            private string filePath = string.Empty;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="path">ジョブ番号ファイルのパス</param>
            public JobNumberFile(string path)
            {
                // An empty path skips opening and leaves stream null, so every later read and
                // write of the counters happens only in memory.
                if (!string.IsNullOrEmpty(path))
                {
                    this.filePath = path;
                    // If opening fails, stream stays null and the counters keep their zero
                    // defaults, so the first increment yields 1.
                    this.OpenFile();
                }
            }

            /// <summary>
            /// Dispose
            /// </summary>
            public void Dispose()
            {
                // Disposal is what stores the counters and releases the exclusive lock. Callers
                // must therefore wrap the object in using, as JobNumber does.
                this.CloseFile();
            }

            /// <summary>
            /// ジョブ番号のインクリメント
            /// </summary>
            public void IncremanetJobNo()
            {
                // Wraps from MaxJobNo back to MinJobNo; a fresh counter of 0 becomes 1.
                this.jobNo = this.NextNumber(this.jobNo, MinJobNo, MaxJobNo);
            }

            /// <summary>
            /// ジョブ番号
            /// </summary>
            public uint JobNo
            {
                get { return this.jobNo; }
            }

            /// <summary>
            /// 次のジョブ番号
            /// </summary>
            public uint NextJobNo
            {
                get
                {
                    return this.NextNumber(this.jobNo, MinJobNo, MaxJobNo);
                }
            }

            /// <summary>
            /// ファイルオープン。排他ロック。
            /// </summary>
            /// <returns></returns>
            private bool OpenFile()
            {
                bool OK = false;
                try
                {
                    // 約3秒間リトライ
                    for (int i = 3000; i >= 0; i -= 100)
                    {
                        // Makes up to 31 attempts, one for each i from 3000 down to 0, with a 100
                        // ms pause after each failure.
                        try
                        {
                            // OpenOrCreate creates the file on first use. FileShare.None makes the
                            // open throw IOException while another instance holds the file, and
                            // that is the signal to retry.
                            this.stream = System.IO.File.Open(this.filePath, System.IO.FileMode.OpenOrCreate,
                                System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
                        }
                        catch (System.IO.IOException)
                        {
                            // Only IOException is retried. Other failures, such as denied access,
                            // go to the outer catch and end all attempts.
                            this.stream = null;
                        }
                        if (this.stream != null)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(100);
                    }
                    if (this.stream != null)
                    {
                        if (this.stream.Length == 0)
                        {
                            // 初期化：先頭4バイト＝ジョブ番号、次の4バイト＝シリアル番号
                            byte[] whole = new byte[128];
                            // Writes 128 zero bytes, so both counters start at 0 and the first
                            // GetNewNumber returns 1. The position is then 128, which is why
                            // CloseFile seeks back to 0.
                            this.stream.Write(whole, 0, whole.Length);
                        }
                        else
                        {
                            // 読み出し：先頭4バイト＝ジョブ番号、次の4バイト＝シリアル番号
                            byte[] counterBytes = new byte[8];
                            this.stream.Read(counterBytes, 0, 8);
                            // BitConverter uses the machine's byte order, the same order CloseFile
                            // writes with.
                            this.jobNo = BitConverter.ToUInt32(counterBytes, 0);
                            this.serialNo = BitConverter.ToUInt32(counterBytes, 4);

                            // A stored value above the maximum restarts the sequence at the
                            // minimum. A stored 0 passes unchanged and becomes 1 on the next
                            // increment.
                            if (this.jobNo > MaxJobNo) { this.jobNo = MinJobNo; }
                            if (this.serialNo > MaxSerialNo) { this.serialNo = MinSerialNo; }
                        }

                        OK = true;
                    }
                }
                catch (Exception)
                {
                    // On any failure after opening, the stream is disposed so the lock is
                    // released. The counters keep whatever had been read so far.
                    if (this.stream != null)
                    {
                        this.stream.Dispose();
                        this.stream = null;
                    }
                }
                return OK;
            }

            /// <summary>
            /// ファイルクローズ。ジョブ番号の保存
            /// </summary>
            /// <returns></returns>
            private bool CloseFile()
            {
                bool OK = false;
                try
                {
                    if (this.stream != null)
                    {
                        byte[] jobno = BitConverter.GetBytes(this.jobNo);
                        byte[] serialno = BitConverter.GetBytes(this.serialNo);
                        // The seek is required. After the 8-byte read the position is 8, and after
                        // initialization it is 128. Writing there would leave the stored counters
                        // at bytes 0 to 7 unchanged.
                        this.stream.Seek(0, System.IO.SeekOrigin.Begin);
                        this.stream.Write(jobno, 0, jobno.Length);
                        this.stream.Write(serialno, 0, serialno.Length);

                        // Closing releases the exclusive lock, so an instance waiting in OpenFile
                        // can proceed.
                        this.stream.Close();
                        this.stream.Dispose();
                        this.stream = null;

                        OK = true;
                    }
                }
                catch (Exception)
                {
                    // If writing fails, the stream is still disposed so the lock is released, but
                    // the new counter is not stored.
                    if (this.stream != null)
                    {
                        this.stream.Dispose();
                        this.stream = null;
                    }
                }
                return OK;
            }

            /// <summary>
            /// 次の番号を返す
            /// </summary>
            /// <param name="value">番号</param>
            /// <param name="min">最小値</param>
            /// <param name="max">最大値</param>
            /// <returns>次の番号</returns>
            private uint NextNumber(uint value, uint min, uint max)
            {
                // For the shown calls, value is at most MaxJobNo here, so the increment cannot
                // wrap past uint.MaxValue. Example: 99999999 becomes 100000000, which exceeds max,
                // so 1 is returned.
                value++;
                if (value > max)
                { value = min; }
                return value;
            }
        }
    }

    /// <summary>
    /// ダウンロードディクテーションクラス
    /// </summary>
    [DataContract]
    public class DownloadDictation
        : WCSCore.Plugin.RequestBasicInfo,
        WCSCore.Plugin.IWithSetting
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DownloadDictation()
        {
            // Command name, kept in the method member of the base request class.
            this.method = "DownloadDictation";
            // params exists from construction, so Set and IsValid can dereference it directly. Its
            // conversion and rename blocks start out null.
            this.downloadDictationParams = new DownloadDictationParams();
        }

        /// <summary>
        /// Serialized under the key "params". The setter is private, so callers change the contents
        /// instead of replacing the object.
        /// </summary>
        [DataMember(Name = "params")]
        public DownloadDictationParams downloadDictationParams { get; private set; }
        /// <summary>
        /// Overwrites destination, filename and statusmanagement. The version goes through
        /// SetParamVersion of the params base class.
        /// </summary>
        public void Set(string version, string pDestination, string pFilename, int pStatusmanagement)
        {
            this.downloadDictationParams.SetParamVersion(version);
            this.downloadDictationParams.destination = pDestination;
            this.downloadDictationParams.filename = pFilename;
            this.downloadDictationParams.statusmanagement = pStatusmanagement;
        }

        /// <summary>
        /// Creates the conversion block only on first use. While it is null, EmitDefaultValue =
        /// false leaves it out of the serialized output and IsValid skips the format check.
        /// </summary>
        public void SetConversion(int pFormat, string pPassword)
        {
            if (this.downloadDictationParams.conversion == null)
            {
                this.downloadDictationParams.conversion = new DownloadDictationParamsConversion();
            }
            this.downloadDictationParams.conversion.format = pFormat;
            this.downloadDictationParams.conversion.password = pPassword;
        }

        /// <summary>
        /// Creating the rename block makes IsValid require a non-null element array and a separator
        /// from 0 to 4. pElement is stored as a reference, not copied.
        /// </summary>
        public void SetRename(int[] pElement, int pSeparator)
        {
            if (this.downloadDictationParams.rename == null)
            {
                this.downloadDictationParams.rename = new DownloadDictationParamsRename();
            }
            this.downloadDictationParams.rename.element = pElement;
            this.downloadDictationParams.rename.separator = pSeparator;
        }

        /// <summary>
        /// ファイル配置先の設定オブジェクト
        /// </summary>
        public Minoza.Audio.WCSCore.Settings.IWCSSettings Settings { get; set; }

        /// <summary>
        /// Returns false at the first failing check and logs the reason. result is only passed to
        /// the base check; the checks below do not change it.
        /// </summary>
        public override bool IsValid(ref WCSCore.Common.CommandResult result)
        {
            // 基底クラスの確認
            if (!base.IsValid(ref result))
            {
                return false;
            }

            // version
            try
            {
                // version must parse as a number under en-US rules: "1.0" passes, while "abc"
                // fails. A null version makes double.Parse throw, so it fails too. The parsed
                // value itself is discarded.
                System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                double dummy = double.Parse(this.downloadDictationParams.version, culture);
            }
            catch
            {
                WCSCore.WCSLogger.Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(),
                    "Invalid command. version format error.");
                return false;
            }
            // destination
            if (this.downloadDictationParams.destination == null)
            {
                WCSCore.WCSLogger.Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(),
                    "Invalid command. destination=null");
                return false;
            }
            // When Settings is present and the module type is Remote, destination must pass
            // FileUtility.CheckPathIsUnc. Without Settings this check is skipped.
            if (this.Settings != null &&
                this.Settings.ModuleType == WCSCore.Settings.ModuleType.Remote
                && WCSCore.Util.FileUtility.CheckPathIsUnc(this.downloadDictationParams.destination) == false)
            {
                WCSCore.WCSLogger.Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(),
                    "Invalid command. destination={0}", this.downloadDictationParams.destination);
                return false;
            }
            // filename
            if (this.downloadDictationParams.filename == null)
            {
                WCSCore.WCSLogger.Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(),
                    "Invalid command. filename=null");
                return false;
            }
            // conversion
            if (this.downloadDictationParams.conversion != null)
            {
                int format = this.downloadDictationParams.conversion.format;
                // Accepts 0 to 3 inclusive, so -1 or 4 are rejected.
                if (format < 0 || 3 < format)
                {
                    WCSCore.WCSLogger.Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(),
                        "Invalid command. format={0}", format);
                    return false;
                }
            }
            // rename
            if (this.downloadDictationParams.rename != null)
            {
                int separator = this.downloadDictationParams.rename.separator;
                // 0 to 4 matches the five RenameSeparator values (None, Space, Hyphen, Period,
                // Underscore) that RenameDictationFile maps to characters.
                if (separator < 0 || 4 < separator)
                {
                    WCSCore.WCSLogger.Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(),
                        "Invalid command. separetor={0}", separator);
                    return false;
                }
                // The length of element is not checked here. RenameDictationFile reads at most 19
                // entries and leaves out any elements past the array's end.
                if (this.downloadDictationParams.rename.element == null)
                {
                    WCSCore.WCSLogger.Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(),
                        "Invalid command. element=null");
                    return false;
                }
            }
            // statusmanagement
            int statusmanagement = this.downloadDictationParams.statusmanagement;
            // Only 0 and 1 are accepted.
            if (statusmanagement < 0 || 1 < statusmanagement)
            {
                WCSCore.WCSLogger.Logger.LogError(System.Reflection.MethodBase.GetCurrentMethod(),
                    "Invalid command. statusmanagement={0}", statusmanagement);
                return false;
            }
            return true;
        }

        /// <summary>
        /// ダウンロードディクテーションのパラメータ
        /// </summary>
        [DataContract]
        public class DownloadDictationParams : WCSCore.Plugin.AbstractParams
        {
            /// <summary>
            /// ダウンロード先ディレクトリ
            /// </summary>
            [DataMember(Order = 0)]
            public string destination { get; set; }

            /// <summary>
            /// ファイル名
            /// </summary>
            [DataMember(Order = 1)]
            public string filename { get; set; }

            /// <summary>
            /// コンバージョン情報
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 2)]
            public DownloadDictationParamsConversion conversion { get; set; }

            /// <summary>
            /// リネーム情報
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 3)]
            public DownloadDictationParamsRename rename { get; set; }

            /// <summary>
            /// ステータス管理情報
            /// </summary>
            [DataMember(Order = 4)]
            public int statusmanagement { get; set; }

            /// <summary>
            /// オブジェクト生成時にプロパティの初期化情報
            /// </summary>
            /// <param name="sc"></param>
            [OnDeserializing]
            private void OnDeserializingObject(StreamingContext sc)
            {
                // Runs before the fields are filled. A missing statusmanagement key
                // therefore reads as 1, not 0.
                this.statusmanagement = 1;
            }
        }

        /// <summary>
        /// ダウンロードディクテーションのパラメータの
        /// コンバート情報
        /// </summary>
        [DataContract]
        public class DownloadDictationParamsConversion
        {
            /// <summary>
            /// フォーマット
            /// </summary>
            [DataMember(Order = 0)]
            public int format { get; set; }

            /// <summary>
            /// パスワード
            /// </summary>
            [DataMember(EmitDefaultValue = false, Order = 1)]
            public string password { get; set; }
        }

        /// <summary>
        /// ダウンロードディクテーションのパラメータの
        /// リネーム情報
        /// </summary>
        [DataContract]
        public class DownloadDictationParamsRename
        {
            /// <summary>
            /// リネーム情報
            /// </summary>
            [DataMember(Order = 0)]
            public int[] element { get; set; }

            /// <summary>
            /// セパレータ情報
            /// </summary>
            [DataMember(Order = 1)]
            public int separator { get; set; }
        }
    }

    /// <summary>
    /// ダウンロードディクテーションのレスポンスクラス
    /// </summary>
    [DataContract]
    public class ResponseDownloadDictation
        : WCSCore.Plugin.ResponseBasicInfo
    {
        /// <summary>
        /// ダウンロードディクテーションのreturnキー情報
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private MethodReturn methodreturn { get; set; }

        /// <summary>
        /// return情報の設定
        /// </summary>
        /// <param name="pGuid">リターン情報</param>
        public void SetMethodReturn(string version, string pGuid)
        {
            // methodreturn stays null, and is left out of the response, until this runs. Later
            // calls reuse the same object and overwrite version and guid.
            if (this.methodreturn == null)
            {
                this.methodreturn = new MethodReturn();
            }
            this.methodreturn.SetParamVersion(version);
            this.methodreturn.guid = pGuid;
        }

        /// <summary>
        /// ダウンロードディクテーションのreturnキー情報
        /// </summary>
        [DataContract]
        public class MethodReturn : WCSCore.Plugin.AbstractParams
        {
            /// <summary>
            /// guid
            /// </summary>
            [DataMember]
            public string guid { get; set; }
        }
    }
}
