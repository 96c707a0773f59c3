/*
 * Appends a text download log, one file per Windows user per day, and reports write failures to
 * registered listeners. All state is static. WriteDeviceInfo and WriteRegularFolderMovingInfo
 * reread the configuration and set enablesLogOutputs and filePath, so they must run before the
 * folder-header and per-file writers, which only check the flag and reuse that path. Every write
 * takes accessSynchronizer, creates the file and its header through CreateLogFile when needed, and
 * appends one block via WriteLine. Any exception is debug-logged and reported, and it clears the
 * flag until one of those two methods runs again.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security;
using System.Reflection;
using System.Threading;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Globalization;
using DSS.DeviceOperation;
using DSS.DictationManagement;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// このクラスはダウンロードログファイルを取り扱います。
    /// </summary>
    public class DownloadLogWriter
    {
        /// <summary>ダウンロードログファイルのヘッダ情報のフォーマット</summary>
        private static readonly string FileHeaderFormat =
            "/*=======================================================*/" + Environment.NewLine +
            "  {0} Download Log" + Environment.NewLine +
            "  /*-----------------------------------*/" + Environment.NewLine +
            "  @ User: {1}" + Environment.NewLine +
            "  @ Date: {2}" + Environment.NewLine +
            "  @ Module Version: {3}" + Environment.NewLine +
            "  /*-----------------------------------*/" + Environment.NewLine +
            "  {4}" + Environment.NewLine +
            "/*=======================================================*/";
        /// <summary>デバイス情報ヘッダのフォーマット</summary>
        private static readonly string DeviceHeaderFormat =
            Environment.NewLine + "/*--------------------------------------------------*/" + Environment.NewLine +
            "    Device Connected" + Environment.NewLine +
            "    ----------------------------------------" + Environment.NewLine +
            "    @ Model: {0}" + Environment.NewLine +
            "    @ Serial ID: {1}" + Environment.NewLine +
            "    @ Firmware version: {2}" + Environment.NewLine +
            "/*--------------------------------------------------*/";
        /// <summary>
        /// 日付とファイル拡張子を区切る文字列
        /// </summary>
        private const string DateSeparator = "_";
        /// <summary>
        /// ログファイル拡張子
        /// </summary>
        private const string Extention = ".log";
        /// <summary>
        /// デフォルト文字列
        /// </summary>
        private const string Unknown = "unknown";
        /// <summary>
        /// フォルダにアクセスする排他制御用の変数
        /// </summary>
        private static object accessSynchronizer = new object();
        /// <summary>
        /// ダウンロードログの保存先パス
        /// </summary>
        private static string filePath = null;
        /// <summary>
        /// ダウンロードログを保存するかどうか
        /// </summary>
        private static bool enablesLogOutputs = false;
        /// <summary>
        /// 常駐フォルダに移動したことを表す文字列
        /// </summary>
        private static readonly string MovedRegularFolderString =
            Environment.NewLine + "/*--------------------------------------------------*/" + Environment.NewLine +
            "    Move from Off-line folder to Regular folder" + Environment.NewLine +
            "/*--------------------------------------------------*/";
        /// <summary>通常ダウンロードを表す文字列</summary>
        private const string NormalDownlaod = "Download";
        /// <summary>オフラインフォルダに保存したことを表す文字列</summary>
        private const string OfflineSaved = "Temporarily save to Off-line folder";
        /// <summary>
        /// オフラインフォルダから常駐フォルダに移動したことを表す文字列
        /// </summary>
        private const string RegularFolderMoved = "Move from Off-line folder to Regular folder";
        /// <summary>音声ファイルヘッダ情報のフォーマット</summary>
        private static readonly string FolderHeaderFormat =
            Environment.NewLine + "--------------------------------------------------" + Environment.NewLine +
            "{0}" + Environment.NewLine +
            "----------------------------------------" + Environment.NewLine +
            "@ Destination Folder: {1}" + Environment.NewLine +
            "@ Path: {2}" + Environment.NewLine +
            "@ Start: {3}" + Environment.NewLine +
            "--------------------------------------------------" + Environment.NewLine + Environment.NewLine +
            "Start,\tFileName,\tStatus";
        /// <summary>ダウンロード開始を表す文字列</summary>
        private const string DownlaodStart = "DOWNLOAD";
        /// <summary>ファイル移動開始を表す文字列</summary>
        private const string MoveStart = "MOVE";
        /// <summary>操作成功を表す文字列</summary>
        private const string OperationSuccess = "SUCCESS";
        /// <summary>同一のファイルを表す文字列</summary>
        private const string SameFileExists = "THE SAME FILE EXISTS";
        /// <summary>オフラインフォルダ内にファイルを残したことを表す文字列</summary>
        private const string StayOfflineFolder = "STAY IN OFF-LINE FOLDER";
        /// <summary>元ファイル削除開始を表す文字列</summary>
        private const string RemoveStart = "REMOVE ORIGINAL";
        /// <summary>エラー発生を表す文字列フォーマット</summary>
        private const string OperationFailedFormat = "FAILED \"{0}\"";
        /// <summary>ダウンロードログのバージョン情報文字列フォーマット（パッチ適応版）</summary>
        private const string ModuleVersionWithPatchFormat = "{0} {1}";
        /// <summary>ダウンロードログのバージョン情報文字列フォーマット</summary>
        private const string ModuleVersionFormat = "v{0}.{1}.{2}";
        /// <summary>音声ファイル情報文字列のフォーマット</summary>
        private const string DictationFileFormat = "{0},\t{1},\t{2}";
        /// <summary>機器のファームウェアバージョンを表す文字列フォーマット</summary>
        private const string FirmwareVersionFormat = "v{0}.{1:D2}";
        /// <summary>デバイスの録音フォルダAを表す文字列</summary>
        private const string FolderA = "Folder A";
        /// <summary>
        /// デバイスの録音フォルダBを表す文字列
        /// </summary>
        private const string FolderB = "Folder B";
        /// <summary>
        /// デバイスの録音フォルダCを表す文字列
        /// </summary>
        private const string FolderC = "Folder C";
        /// <summary>
        /// デバイスの録音フォルダDを表す文字列
        /// </summary>
        private const string FolderD = "Folder D";
        /// <summary>
        /// デバイスの録音フォルダEを表す文字列
        /// </summary>
        private const string FolderE = "Folder E";
        /// <summary>
        /// デバイスの録音フォルダFを表す文字列
        /// </summary>
        private const string FolderF = "Folder F";
        /// <summary>
        /// デバイスの録音フォルダGを表す文字列
        /// </summary>
        private const string FolderG = "Folder G";
        /// <summary>
        /// ダウンロード時に起きたエラー原因を通知するためのコールバック
        /// </summary>
        private static Action<string> informErrorOccurredCallback = null;
        /// <summary>
        /// ダウンロード時に起きたエラー原因を通知するためのコールバックを設定します。
        /// </summary>
        /// <param name="action">エラー原因を通知するために呼ばれるコールバック</param>
        public static void AddInformErrorOccurredCallback(Action<string> action)
        {
            // Uses += so several callbacks can be registered; each one receives every error
            // message, and registering the same delegate twice makes it run twice.
            DownloadLogWriter.informErrorOccurredCallback +=  action;
        }
        /// <summary>
        /// ダウンロードログファイルにデバイスの情報を書き込みます。
        /// </summary>
        /// <param name="modelName">デバイスのモデル名</param>
        /// <param name="serialID">デバイスのシリアルID</param>
        /// <param name="firmwareVersion">デバイスのファームウェアバージョン</param>
        public static void WriteDeviceInfo(string modelName, string serialID, int firmwareVersion)
        {
            try
            {
                // A fresh ConfigXml is read on every call, so a change to the download-log switch
                // or root path takes effect at the next call of this method.
                var config = new ConfigXml(true);
                enablesLogOutputs = config.OutputsDownloadLog;
                if(enablesLogOutputs == false)
                {
                    return;
                }
                var folderpath = GetFolderPath(config);
                var fileName = GetFileName();
                var path = Path.Combine(folderpath, fileName);
                // The path is rebuilt as <DownloadLogRootPath>\<user name>\<date>.log; storing it
                // in filePath is what the later writers, which never read the configuration,
                // append to.
                filePath = path;

                // Monitor.Enter with a ref flag sets @lock only once the lock is really taken, so
                // the finally block releases only a lock this thread holds, even if Enter itself
                // is interrupted.
                bool @lock = false;
                try
                {
                    Monitor.Enter(accessSynchronizer, ref @lock);
                    // A missing file, on the first write of the day or after the file was removed,
                    // is created together with its file header before the device block is
                    // appended.
                    if(File.Exists(filePath) == false)
                    {
                        CreateLogFile();
                    }
                    WriteDeviceHeader(modelName, serialID, firmwareVersion);
                }
                finally
                {
                    if(@lock == true)
                    {
                        Monitor.Exit(accessSynchronizer);
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure, including a configuration read error, is logged and reported to the
                // callbacks. It also switches logging off so that the per-file writers stop
                // trying, and the exception does not reach the caller.
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }
        /// <summary>
        /// ダウンロードログファイルにオフラインフォルダから常駐フォルダに移動したことを書き込みます。
        /// </summary>
        public static void WriteRegularFolderMovingInfo()
        {
            try
            {
                // Repeats the configuration read of WriteDeviceInfo, so this method can also start
                // a logging session on its own.
                var config = new ConfigXml(true);
                enablesLogOutputs = config.OutputsDownloadLog;
                if(enablesLogOutputs == false)
                {
                    return;
                }
                var folderpath = GetFolderPath(config);
                var fileName = GetFileName();
                var path = Path.Combine(folderpath, fileName);
                filePath = path;

                bool @lock = false;
                try
                {
                    Monitor.Enter(accessSynchronizer, ref @lock);
                    if(File.Exists(filePath) == false)
                    {
                        CreateLogFile();
                    }
                    // Appends only the fixed separator block for the move; no time, folder or file
                    // details are added here.
                    WriteLine(MovedRegularFolderString);
                }
                finally
                {
                    if(@lock == true)
                    {
                        Monitor.Exit(accessSynchronizer);
                    }
                }
            }
            catch(Exception ex)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }
        /// <summary>
        /// ダウンロードログファイルに音声ファイルのヘッダを書き込みます。
        /// </summary>
        /// <param name="type">音声ファイル保存フォルダのタイプ</param>
        /// <param name="folderName">音声ファイル保存フォルダ名</param>
        /// <param name="folderPath">音声ファイル保存先パス</param>
        /// <param name="startTime">音声ファイルダウンロード/移動開始時間</param>
        private static void WriteFolderInfo(string type, string folderName, string folderPath, DateTime startTime)
        {
            try
            {
                // Depends on enablesLogOutputs and filePath set by WriteDeviceInfo or
                // WriteRegularFolderMovingInfo; before either has run, the flag is still false and
                // nothing is written.
                if(enablesLogOutputs == false)
                {
                    return;
                }
                // ToLongTimeString gives only the time of day in the current culture, so the block
                // holds no date. The type label fills the block's first line, followed by
                // destination folder, path and start time.
                var time = startTime.ToLongTimeString();
                var info = string.Format(FolderHeaderFormat, type, folderName, folderPath, time);

                bool @lock = false;
                try
                {
                    Monitor.Enter(accessSynchronizer, ref @lock);
                    if(File.Exists(filePath) == false)
                    {
                        CreateLogFile();
                    }
                    WriteLine(info);
                }
                finally
                {
                    if(@lock == true)
                    {
                        Monitor.Exit(accessSynchronizer);
                    }
                }
            }
            catch(Exception ex)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }
        /// <summary>
        /// ダウンロードログファイルに通常ダウンロード時の音声ファイルのヘッダを書き込みます。
        /// </summary>
        /// <param name="folderName">音声ファイル保存フォルダ名</param>
        /// <param name="folderPath">音声ファイル保存先パス</param>
        /// <param name="startTime">音声ファイルダウンロード開始時間</param>
        public static void WriteFolderInfoForDownload(string folderName, string folderPath, DateTime startTime)
        {
            // Labels the block with the normal-download text; the folder name is written exactly
            // as passed.
            WriteFolderInfo(NormalDownlaod, folderName, folderPath, startTime);
        }
        /// <summary>
        /// ダウンロードログファイルにオフラインフォルダへの保存時の音声ファイルのヘッダを書き込みます。
        /// </summary>
        /// <param name="folderType">音声ファイル保存フォルダのフォルダタイプ</param>
        /// <param name="folderPath">音声ファイル保存先パス</param>
        /// <param name="startTime">音声ファイルダウンロード開始時間</param>
        public static void WriteFolderInfoForOffline(DictationFolder.FolderType folderType, string folderPath, DateTime startTime)
        {
            // Only FolderA to FolderG have names here; any other folder type leaves folderName
            // empty, and the header then shows an empty destination folder.
            var folderName = string.Empty;
            var type = folderType;
            switch(type)
            {
                case DictationFolder.FolderType.FolderA:
                    folderName += FolderA;
                    break;
                case DictationFolder.FolderType.FolderB:
                    folderName += FolderB;
                    break;
                case DictationFolder.FolderType.FolderC:
                    folderName += FolderC;
                    break;
                case DictationFolder.FolderType.FolderD:
                    folderName += FolderD;
                    break;
                case DictationFolder.FolderType.FolderE:
                    folderName += FolderE;
                    break;
                case DictationFolder.FolderType.FolderF:
                    folderName += FolderF;
                    break;
                case DictationFolder.FolderType.FolderG:
                    folderName += FolderG;
                    break;
            }
            // The block is labelled as a temporary save to the off-line folder, with the device
            // folder name from the switch as destination.
            WriteFolderInfo(OfflineSaved, folderName, folderPath, startTime);
        }
        /// <summary>
        /// ダウンロードログファイルに常駐フォルダへの移動時の音声ファイルのヘッダを書き込みます。
        /// </summary>
        /// <param name="folderName">音声ファイル保存フォルダ名</param>
        /// <param name="folderPath">音声ファイル保存先パス</param>
        /// <param name="startTime">音声ファイル移動開始時間</param>
        public static void WriteFolderInfoForMovedRegularFolder(string folderName, string folderPath, DateTime startTime)
        {
            WriteFolderInfo(RegularFolderMoved, folderName, folderPath, startTime);
        }
        /// <summary>
        /// ダウンロードログファイルにダウンロードが開始したことを書き込みます。
        /// </summary>
        /// <param name="startTime">ファイルダウンロード開始時間</param>
        /// <param name="fileName">現在ダウンロードしているファイル名</param>
        public static void WriteDownlaodStart(DateTime startTime, string fileName)
        {
            try
            {
                // Like the other per-file writers, this does nothing while logging is off and
                // turns its own failures into a disabled log instead of an exception.
                if(enablesLogOutputs == false)
                {
                    return;
                }
                // Writes one row "time,\tfile name,\tDOWNLOAD" under the column header written by
                // WriteFolderInfo.
                WriteDictationFileWithLock(startTime, fileName, DownlaodStart);
            }
            catch(Exception ex)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }
        /// <summary>
        /// ダウンロードログファイルにファイルの移動が開始したことを書き込みます。
        /// </summary>
        /// <param name="startTime">ファイル移動/コピー開始時間</param>
        /// <param name="fileName">移動するファイル名</param>
        public static void WriteMoveStart(DateTime startTime, string fileName)
        {
            try
            {
                if(enablesLogOutputs == false)
                {
                    return;
                }
                // Same row layout as the download row, with MOVE as the status column.
                WriteDictationFileWithLock(startTime, fileName, MoveStart);
            }
            catch(Exception ex)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }
        /// <summary>
        /// ダウンロードログファイルにファイル操作が成功したことを書き込みます。
        /// </summary>
        /// <param name="startTime">ファイル操作開始時間</param>
        /// <param name="fileName">操作を成功したファイル名</param>
        public static void WriteOperationSuccess(DateTime startTime, string fileName)
        {
            try
            {
                if(enablesLogOutputs == false)
                {
                    return;
                }
                WriteDictationFileWithLock(startTime, fileName, OperationSuccess);
            }
            catch(Exception ex)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }
        /// <summary>
        /// ダウンロードログファイルにコピー先に同一のファイルがあったことを書き込みます。
        /// </summary>
        /// <param name="startTime">ファイル操作開始時間（移動/コピー）</param>
        /// <param name="fileName">移動/コピーしたファイル名</param>
        public static void WriteSameFileExists(DateTime startTime, string fileName)
        {
            try
            {
                if(enablesLogOutputs == false)
                {
                    return;
                }
                // Status column reads THE SAME FILE EXISTS; the row carries the start time passed
                // in, not the current time.
                WriteDictationFileWithLock(startTime, fileName, SameFileExists);
            }
            catch(Exception ex)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }
        /// <summary>
        /// ダウンロードログファイルにオフラインフォルダ内にファイルを残したことを書き込みます。
        /// </summary>
        /// <param name="startTime">ファイル作成時間</param>
        /// <param name="fileName">ファイル名</param>
        public static void WriteStayOfflineFolder(DateTime startTime, string fileName)
        {
            try
            {
                if(enablesLogOutputs == false)
                {
                    return;
                }
                // Status column reads STAY IN OFF-LINE FOLDER for a file left behind in the
                // off-line folder.
                WriteDictationFileWithLock(startTime, fileName, StayOfflineFolder);
            }
            catch(Exception ex)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }
        /// <summary>
        /// ダウンロードログファイルに元ファイルを削除開始したことを書き込みます。
        /// </summary>
        /// <param name="startTime">ファイル操作開始時間（移動）</param>
        /// <param name="fileName">移動したファイル名</param>
        public static void WriteStartOriginalFileDeletes(DateTime startTime, string fileName)
        {
            try
            {
                if(enablesLogOutputs == false)
                {
                    return;
                }
                // Status column reads REMOVE ORIGINAL; a later row for the same file name carries
                // the outcome.
                WriteDictationFileWithLock(startTime, fileName, RemoveStart);
            }
            catch(Exception ex)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }
        /// <summary>
        /// ダウンロードログファイルにファイル操作が失敗したことを書き込みます。
        /// </summary>
        /// <param name="startTime">ファイル操作開始時間</param>
        /// <param name="fileName">操作が失敗したファイル名</param>
        /// <param name="message">エラーメッセージ</param>
        public static void WriteOperationFailed(DateTime startTime, string fileName, string message)
        {
            try
            {
                if(enablesLogOutputs == false)
                {
                    return;
                }
                // The message is placed in quotes after FAILED, e.g. message Access denied gives
                // the status FAILED "Access denied".
                var status = string.Format(OperationFailedFormat, message);
                WriteDictationFileWithLock(startTime, fileName, status);
            }
            catch(Exception ex)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }
        /// <summary>
        /// ダウンロードログファイル保存先フォルダのパスを取得します。
        /// </summary>
        /// <returns>ダウンロードログファイル保存先フォルダのパス</returns>
        public static string GetFolderPath()
        {
            // Public entry that reads the configuration itself; unlike the writers it leaves
            // filePath and the logging flag untouched, and configuration errors propagate to the
            // caller.
            var config = new ConfigXml(true);
            return GetFolderPath(config);
        }
        /// <summary>
        /// 最新のダウンロードログを指定した最大数まで取得する。
        /// </summary>
        /// <param name="maxCount">取得するダウンロードログの最大数</param>
        /// <returns>最新のダウンロードログ</returns>
        public static string[] GetNewerLog(int maxCount)
        {
            try
            {
                var config = new ConfigXml(true);
                var folderpath = GetFolderPath(config);
                var info = new DirectoryInfo(folderpath);

                // ディレクトリが存在しない場合は空の配列を返す。
                if(info.Exists == false)
                {
                    return new string[0];
                }

                // Only *.log files directly inside the user's log folder are listed; subfolders
                // are ignored.
                var files = info.GetFiles("*.log", SearchOption.TopDirectoryOnly).ToList();
                // Comparing y with x sorts by last write time in descending order, so the most
                // recently written logs come first.
                files.Sort((x,y) => y.LastWriteTime.CompareTo(x.LastWriteTime));

                // count is the smaller of maxCount and the number of files, e.g. 3 files and
                // maxCount 5 give 3 names, and maxCount 0 gives an empty array.
                var count = maxCount;
                if(files.Count < maxCount)
                {
                    count = files.Count;
                }
                var results = new string[count];
                for(var i = 0; i < count; ++i)
                {
                    // Only bare file names are returned; the folder part is what GetFolderPath()
                    // returns.
                    results[i] = files[i].Name;
                }
                return results;
            }catch(Exception)
            {
                // Exceptions are rethrown unchanged, unlike the write methods, which swallow them.
                throw;
            }
        }
        /// <summary>
        /// ファイル作成に関する情報をダウンロードログファイルに書き込みます。
        /// </summary>
        /// <param name="startTime">ファイル作成開始時間</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="operation">作成中の状態</param>
        private static void WriteDictationFileWithLock(DateTime startTime, string fileName, string operation)
        {
            // Builds a row matching the column header "Start,\tFileName,\tStatus". Callers must
            // check enablesLogOutputs first, because this method does not. Exceptions propagate to
            // the calling writer, which handles them.
            var time = startTime.ToLongTimeString();
            var info = string.Format(DictationFileFormat, time, fileName, operation);

            bool @lock =false;
            try
            {
                Monitor.Enter(accessSynchronizer, ref @lock);
                // Recreates the file with a fresh header if it is missing at the moment of this
                // write.
                if(File.Exists(filePath) == false)
                {
                    CreateLogFile();
                }
                WriteLine(info);
            }
            finally
            {
                if(@lock == true)
                {
                    Monitor.Exit(accessSynchronizer);
                }
            }
        }
        /// <summary>
        /// ダウンロードログファイルを作成します。
        /// </summary>
        private static void CreateLogFile()
        {
            // フォルダを作成
            var directoryName = Path.GetDirectoryName(filePath);
            // Must run under accessSynchronizer with filePath already set; the directory is
            // created first because File.Create fails when the folder is missing.
            var folderInfo = new DirectoryInfo(directoryName);
            if(folderInfo.Exists == false)
            {
                folderInfo.Create();
            }
            // ファイルを作成し、ストリームを閉じる
            using(var fileStream=File.Create(filePath))
            {
                // File.Create leaves an empty file; closing the stream at once lets WriteLine
                // reopen the file for appending.
                if(fileStream!=null)
                {
                    fileStream.Close();
                }
            }

            // ファイルヘッダを記入する。
            WriteFileHeader();
        }
        /// <summary>
        /// ダウンロードログファイルにファイルヘッダに関する情報を書き込みます。
        /// </summary>
        private static void WriteFileHeader()
        {
            // DateTime.Now.ToString() follows the current culture, so the header date format
            // depends on the user's regional settings.
            var now = DateTime.Now;
            var time = now.ToString();
            var version = GetModuleVersion();
            var copyright = ApplicationInfo.GetCopyright();
            var header = string.Format(FileHeaderFormat, ApplicationInfo.GetApplicationShortName(), Environment.UserName, time, version, copyright);
            WriteLine(header);
        }
        /// <summary>
        /// ダウンロードログファイルにデバイスに関するヘッダを書き込みます。
        /// </summary>
        /// <param name="modelName">デバイスのモデル名</param>
        /// <param name="serialID">デバイスのシリアルNo.</param>
        /// <param name="firmwareVersion">デバイスのファームウェアバージョン</param>
        private static void WriteDeviceHeader(string modelName, string serialID, int firmwareVersion)
        {
            // Each missing value is written as "unknown". That covers a null or empty model or
            // serial, and a firmware value of zero or less, which GetFirmwareVersion turns into an
            // empty string.
            var model = modelName;
            if(string.IsNullOrEmpty(model))
            {
                model = Unknown;
            }

            var serial = serialID;
            if(string.IsNullOrEmpty(serial))
            {
                serial = Unknown;
            }

            var firmware = GetFirmwareVersion(firmwareVersion);
            if(string.IsNullOrEmpty(firmware))
            {
                firmware = Unknown;
            }

            var header = string.Format(DeviceHeaderFormat, model, serial, firmware);
            WriteLine(header);
        }
        /// <summary>
        /// ダウンロードログファイルに記入文字列を追記します。
        /// </summary>
        /// <param name="text">追記する記入文字列</param>
        private static void WriteLine(string text)
        {
            // Opens the file in append mode on every call and closes it again, so no handle stays
            // open between writes. Encoding.Unicode writes UTF-16 little-endian, and the
            // byte-order mark is added only at the start of an empty file.
            using(StreamWriter writer = new StreamWriter(filePath, true, Encoding.Unicode))
            {
                writer.WriteLine(text);
                writer.Close();
            }
        }
        /// <summary>
        /// ダウンロードログファイルの保存先ファイル名を取得します。
        /// </summary>
        /// <returns>ダウンロードログファイルの保存先ファイル名</returns>
        private static string GetFileName()
        {
            // Uses the short date of the current culture with its separator replaced by "_", e.g.
            // a yyyy/MM/dd culture gives yyyy_MM_dd.log. A new file therefore starts each day, and
            // the name pattern follows the regional settings.
            var dateString = DateTime.Now.ToShortDateString();
            dateString = dateString.Replace(DateTimeFormatInfo.CurrentInfo.DateSeparator, DateSeparator);
            return dateString + Extention;
        }
        /// <summary>
        /// ダウンロードログファイルの保存先フォルダパスを取得します。
        /// </summary>
        /// <param name="configXml">ダウンロード設定XMLのインスタンス</param>
        /// <returns>ダウンロードログファイルの保存先フォルダパス</returns>
        private static string GetFolderPath(ConfigXml configXml)
        {
            // Logs are kept per Windows user, in a subfolder named after the user under the
            // configured root.
            var rootPath = configXml.DownloadLogRootPath;
            return Path.Combine(rootPath, Environment.UserName);
        }
        /// <summary>
        /// ダウンロードログファイルに書き込むモジュールのバージョンを取得します。
        /// </summary>
        /// <returns>ダウンロードログファイルに書き込むモジュールのバージョン</returns>
        private static string GetModuleVersion()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var version = assembly.GetName().Version;
            var main = string.Format(ModuleVersionFormat, version.Major, version.Minor, version.Build);
            var patch = PatchInfo.GetPatchInformationString();
            // When patch information exists, it follows after a space, as "v2.1.3 <patch text>".
            if(!string.IsNullOrEmpty(patch))
            {
                main = string.Format(ModuleVersionWithPatchFormat, main, patch);
            }
            return main;
        }
        /// <summary>
        /// ダウンロードログファイルに書き込むファームウェアバージョンを取得します。
        /// </summary>
        /// <param name="firmwareVersion">デバイスのファームウェアバージョン</param>
        /// <returns>ダウンロードログファイルに書き込むファームウェアバージョン</returns>
        private static string GetFirmwareVersion(int firmwareVersion)
        {
            // Zero and negative values yield an empty string, which WriteDeviceHeader shows as
            // "unknown".
            if(firmwareVersion <= 0)
            {
                return string.Empty;
            }
            
            // The high 16 bits give the main version and the low 16 bits the sub version, printed
            // with at least two digits. For example, 0x00010005 (65541) gives v1.05 and 0x0002000C
            // gives v2.12.
            var mainVersion = firmwareVersion >> 16;
            var subVersion = firmwareVersion & 0x0000FFFF;
            return string.Format(FirmwareVersionFormat, mainVersion, subVersion);
        }
        /// <summary>
        /// エラー発生について利用者に通知します。
        /// </summary>
        /// <param name="ex">ログ書き込み中に発生した例外オブジェクト</param>
        private static void InformCauseOfError(Exception ex)
        {
            // A specific reason from the folder and file checks takes precedence; only when none
            // is found is the exception text inserted into format string 83001.
            var message = GetCauseOfError();
            if(string.IsNullOrEmpty(message))
            {
                message = Glossary.GetFormatString(83001, new object[]{ex.Message});
            }
            // Reaches only callbacks added through AddInformErrorOccurredCallback; with none
            // registered, the message is dropped.
            ExecuteInformErrorOccurredCallback(message);
        }
        /// <summary>
        /// ログファイル書き込み中に発生した原因で通知する文字列を取得します。
        /// </summary>
        /// <returns>ログファイル書き込み中に発生した原因で通知する文字列</returns>
        private static string GetCauseOfError()
        {
            try
            {
                // Without a filePath, when the error came before WriteDeviceInfo or
                // WriteRegularFolderMovingInfo built one, there is nothing to inspect and the
                // caller falls back to the exception text.
                if(string.IsNullOrEmpty(filePath))
                {
                    return string.Empty;
                }

                var message = string.Empty;
                var path = Path.GetDirectoryName(filePath);
                var folderInfo = new DirectoryInfo(path);
                // Folder checks come first and return string 80001 for a read-only attribute or a
                // failed ACL check; a missing folder skips straight to the file checks.
                if(folderInfo.Exists)
                {
                    if((folderInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        return Glossary.GetString(80001);
                    }
                    var isEnabledWrite = CanWriteFolder(path);
                    if(isEnabledWrite == false)
                    {
                        return Glossary.GetString(80001);
                    }
                }

                var fileInfo = new FileInfo(filePath);
                // The same two checks on the log file return string 80002; CanWriteFile may also
                // append an empty line to the file as a test.
                if(fileInfo.Exists)
                {
                    if((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        return Glossary.GetString(80002);
                    }
                    var isEnabledWrite = CanWriteFile(filePath);
                    if(isEnabledWrite == false)
                    {
                        return Glossary.GetString(80002);
                    }
                }
            }
            catch(Exception ex)
            {
                // Failures while diagnosing are only logged; the empty result makes
                // InformCauseOfError use the exception text instead.
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// ログファイル保存先フォルダに書き込みができるかどうかを判定します。
        /// </summary>
        /// <param name="path">ログファイルの保存先フォルダのパス</param>
        /// <returns>書き込みができる場合は「true」、できない場合は「false」 </returns>
        private static bool CanWriteFolder(string path)
        {
            // Judges access from a single ACL entry: the first one whose SID is the current user
            // or one of the user's groups. Finding no matching entry counts as not writable.
            var rule = GetFolderAccessRule(path);
            if(rule == null)
            {
                return false;
            }

            // A Deny entry blocks only if it covers all Write bits, and an Allow entry must cover
            // all of them. E.g. an Allow entry holding only WriteData is treated as not writable.
            if(rule.AccessControlType == AccessControlType.Deny)
            {
                if((rule.FileSystemRights & FileSystemRights.Write) == FileSystemRights.Write)
                {
                    return false;
                }
            }
            else if((rule.FileSystemRights & FileSystemRights.Write) != FileSystemRights.Write)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// ログファイルに書き込みができるかどうかを判定します。
        /// </summary> 
        /// <param name="path">ログファイルのパス</param>
        /// <returns>書き込みができる場合は「true」、できない場合は「false」 </returns>
        private static bool CanWriteFile(string path)
        {
            // Applies the same single-entry rule as CanWriteFolder to the file's ACL, then
            // confirms it with a real append.
            var rule = GetFileAccessRule(path);
            if (rule == null)
            {
                return false;
            }

            if(rule.AccessControlType == AccessControlType.Deny)
            {
                if((rule.FileSystemRights & FileSystemRights.Write) == FileSystemRights.Write)
                {
                    return false;
                }
            }
            else if((rule.FileSystemRights & FileSystemRights.Write) != FileSystemRights.Write)
            {
                return false;
            }
            try
            {
                // Appends an empty line to the log as a write probe. Only
                // UnauthorizedAccessException counts as not writable; any other exception still
                // returns true.
                WriteLine(string.Empty);
            }
            catch(Exception ex)
            {
                if(ex is UnauthorizedAccessException)
                {
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// ログファイルのアクセスルール情報を取得します。
        /// </summary>
        /// <param name="path">ログファイルのパス</param>
        /// <returns>ログファイルのアクセスルール情報</returns>
        private static FileSystemAccessRule GetFileAccessRule(string path)
        {
            // Reads explicit and inherited rules with identities as SecurityIdentifier values, so
            // they compare directly with the user's SID and group SIDs. The rules' order in the
            // ACL decides which one is returned.
            var info = File.GetAccessControl(path);
            var rules = info.GetAccessRules(true, true, typeof(SecurityIdentifier)).OfType<FileSystemAccessRule>();
            var user = WindowsIdentity.GetCurrent();
            var sids = new IdentityReference[] { user.User }.Concat(user.Groups);
            return rules.FirstOrDefault(r => sids.Contains(r.IdentityReference));
        }
        /// <summary>
        /// ログファイル保存先フォルダのアクセスルール情報を取得します。
        /// </summary>
        /// <param name="path">ログファイル保存先フォルダのパス</param>
        /// <returns>ログファイル保存先フォルダのアクセスルール情報</returns>
        private static FileSystemAccessRule GetFolderAccessRule(string path)
        {
            // Same lookup as GetFileAccessRule, applied to the directory's ACL instead of the
            // file's.
            var info = Directory.GetAccessControl(path);
            var rules = info.GetAccessRules(true, true, typeof(SecurityIdentifier)).OfType<FileSystemAccessRule>();
            var user = WindowsIdentity.GetCurrent();
            var sids = new IdentityReference[] { user.User }.Concat(user.Groups);
            return rules.FirstOrDefault(r => sids.Contains(r.IdentityReference));
        }
        /// <summary>
        /// ダウンロード時に起きたエラー原因を通知するコールバックを実行します。
        /// </summary>
        /// <param name="message">エラー原因を表した文字列</param>
        private static void ExecuteInformErrorOccurredCallback(string message)
        {
            // The field is null until a callback is added; otherwise every registered delegate
            // runs in order of registration on the thread that hit the error.
            if(DownloadLogWriter.informErrorOccurredCallback == null)
            {
                return;
            }
            DownloadLogWriter.informErrorOccurredCallback(message);
        }
    }
}
