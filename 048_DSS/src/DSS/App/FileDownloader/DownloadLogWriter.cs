using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Linq;

namespace DSS.App.FileDownloader
{
    /// <summary>Class that writes a log file outputted at the time of the operation of FileDownloader</summary>
    public class DownloadLogWriter
    {
        #region Constants

        /// <summary>Separator for date</summary>
        private const string DateSeparator = "_";

        /// <summary>Extension of log file</summary>
        private const string Extention = ".log";

        /// <summary>Undefined Element</summary>
        private const string Unknown = "unknown";

        /// <summary>Normal download</summary>
        private const string NormalDownlaod = "Download";

        /// <summary>Temporarily save to Off-line folder</summary>
        private const string OfflineSaved = "Temporarily save to Off-line folder";

        /// <summary>Move from Off-line folder to Regular folder</summary>
        private const string RegularFolderMoved = "Move from Off-line folder to Regular folder";

        /// <summary>Start (Download) string</summary>
        private const string DownlaodStart = "DOWNLOAD";

        /// <summary>Start (Move) string</summary>
        private const string MoveStart = "MOVE";

        /// <summary>Success string</summary>
        private const string OperationSuccess = "SUCCESS";

        /// <summary>The same file exists string</summary>
        private const string SameFileExists = "THE SAME FILE EXISTS";

        /// <summary>Stay offline folder</summary>
        private const string StayOfflineFolder = "STAY IN OFF-LINE FOLDER";

        /// <summary>Start (Remove Original) string</summary>
        private const string RemoveStart = "REMOVE ORIGINAL";

        /// <summary>Read-Only mode is on</summary>
        private const string ReadOnlyModeIsOn = "ENABLE READ-ONLY MODE";

        /// <summary>String format for operation has failed</summary>
        private const string OperationFailedFormat = "FAILED \"{0}\"";

        /// <summary>String format for module version with patch</summary>
        private const string ModuleVersionWithPatchFormat = "{0} {1}";

        /// <summary>String format for module version</summary>
        private const string ModuleVersionFormat = "v{0}.{1}.{2}";

        /// <summary>Started to send WCs</summary>
        private const string WCSSendStart = "SEND TO WCS";

        /// <summary>Format for uploading dictated file</summary>
        private const string DictationFileFormat = "{0},\t{1},\t{2}";

        /// <summary>Format for firmware version</summary>
        private const string FirmwareVersionFormat = "v{0}.{1:D2}";

        /// <summary>The folder display name corresponding to the A type</summary>
        private const string FolderA = "Folder A";

        /// <summary>The folder display name corresponding to the B type</summary>
        private const string FolderB = "Folder B";

        /// <summary>The folder display name corresponding to the C type</summary>
        private const string FolderC = "Folder C";

        /// <summary>The folder display name corresponding to the D type</summary>
        private const string FolderD = "Folder D";

        /// <summary>The folder display name corresponding to the E type</summary>
        private const string FolderE = "Folder E";

        /// <summary>The folder display name corresponding to the F type</summary>
        private const string FolderF = "Folder F";

        /// <summary>The folder display name corresponding to the G type</summary>
        private const string FolderG = "Folder G";
        #endregion

        #region Variable 

        /// <summary>File access Synchronizer</summary>
        static private object accessSynchronizer = new object();

        /// <summary>File path where log is written out</summary>
        static private string filePath = null;

        /// <summary>Is it writing out?</summary>
        static private bool enablesLogOutputs = false;

        /// <summary>The callback to inform which the log is outputted if error occurs</summary>
        static private Action<string> informErrorOccurredCallback = null;

        #endregion

        #region Format of Output Log
        #region FileHeader format

        /// <summary>The format of header part of log file</summary>
        static private readonly string FileHeaderFormat = @"/*=======================================================*/" + Environment.NewLine +
                                                                  @"  {0} Download Log" + Environment.NewLine +
                                                                  @"  /*-----------------------------------*/" + Environment.NewLine +
                                                                  @"  @ User: {1}" + Environment.NewLine +
                                                                  @"  @ Date: {2}" + Environment.NewLine +
                                                                  @"  @ Module Version: {3}" + Environment.NewLine +
                                                                  @"  /*-----------------------------------*/" + Environment.NewLine +
                                                                  @"  {4}" + Environment.NewLine +
                                                                  @"/*=======================================================*/";
        #endregion

        #region DeviceHeader format

        /// <summary>Header part of device info header</summary>
        static private readonly string DeviceHeaderFormat = Environment.NewLine +
                                                                   @"/*--------------------------------------------------*/" + Environment.NewLine +
                                                                   @"    Device Connected" + Environment.NewLine +
                                                                   @"    ----------------------------------------" + Environment.NewLine +
                                                                   @"    @ Model: {0}" + Environment.NewLine +
                                                                   @"    @ Serial ID: {1}" + Environment.NewLine +
                                                                   @"    @ Firmware version: {2}" + Environment.NewLine +
                                                                   @"/*--------------------------------------------------*/";
        #endregion

        #region MovedRegularFolderString format
        /// <summary>Header part when outputting "Move from Off-line folder to Regular folder"</summary>
        static private readonly string MovedRegularFolderString = Environment.NewLine +
                                                                   @"/*--------------------------------------------------*/" + Environment.NewLine +
                                                                   @"    "+ RegularFolderMoved + Environment.NewLine +
                                                                   @"/*--------------------------------------------------*/";
        #endregion

        #region FolderHeader format
        /// <summary>Header part of folder info header</summary>
        static private readonly string FolderHeaderFormat = Environment.NewLine +
                                                                   @"--------------------------------------------------" + Environment.NewLine +
                                                                   @"{0}" + Environment.NewLine +
                                                                   @"----------------------------------------" + Environment.NewLine +
                                                                   @"@ Destination Folder: {1}" + Environment.NewLine +
                                                                   @"@ Path: {2}" + Environment.NewLine +
                                                                   @"@ Start: {3}" + Environment.NewLine +
                                                                   @"--------------------------------------------------" + Environment.NewLine +
                                                                   Environment.NewLine +
                                                                   "Start,\tFileName,\tStatus";
        #endregion

        #region WCSFolderHeader format
        /// <summary>Header part of WCS folder info header</summary>
        static private readonly string WCSHeaderFormat = Environment.NewLine +
                                                                   @"--------------------------------------------------" + Environment.NewLine +
                                                                   @"Download(WCS)" + Environment.NewLine +
                                                                   @"----------------------------------------" + Environment.NewLine +
                                                                   @"@ WCS Address: {0}:{1}" + Environment.NewLine +
                                                                   @"@ Device Folder: {2}" + Environment.NewLine +
                                                                   @"@ Destination Path: {3}" + Environment.NewLine +
                                                                   @"@ Start: {4}" + Environment.NewLine +
                                                                   @"--------------------------------------------------" + Environment.NewLine +
                                                                   Environment.NewLine +
                                                                   "Start,\tFileName,\tStatus";
        #endregion

        #endregion

        #region Public Methods

        /// <summary>Adds the delegate of the method to be executed if the log output is disabled due to the cause of error.</summary>
        static public void AddInformErrorOccurredCallback(Action<string> action)
        {
            // Delegates are combined, not replaced. An action added twice runs twice, and all of
            // them run synchronously, in the order added, on the thread whose write failed.
            informErrorOccurredCallback += action;
        }

        /// <summary>Shows the device information.</summary>
        static public void WriteDeviceInfo(string modelName, string serialID, int firmwareVersion)
        {
            // This method and WriteRegularFolderMovingInfo are the only places that set filePath
            // and re-read enablesLogOutputs. Every other Write method only checks the flag and
            // appends to the current filePath, so one of these two must be called first or nothing
            // is logged.
            try
            {
                ConfigBase config = ConfigBase.CreateInstance(true);

                // Reading the setting here also turns output back on after an earlier failure
                // switched it off. A failure therefore only silences the log until the next device
                // or move header.
                enablesLogOutputs = config.OutputsDownloadLog;
                if (!enablesLogOutputs)
                {
                    return;
                }

                // Each Windows user gets one folder under the configured log root.
                string folderPath = GetFolderPath(config);
                // The name is the current-culture short date with its separator replaced by "_",
                // e.g. "1/31/2008" under en-US gives "1_31_2008.log". The path is fixed here, so
                // entries from a session that runs past midnight stay in the earlier day's file.
                string fileName = GetFileName();
                filePath = Path.Combine(folderPath, fileName);

                // The existence check, the creation with header and the write share one lock.
                // Otherwise two threads could both find the file missing and write the header
                // twice.
                lock (accessSynchronizer)
                {
                    // An existing file for the same day is appended to. The file header is written
                    // only when the file is first created.
                    if (!File.Exists(filePath))
                    {
                        CreateLogFile();
                    }

                    WriteDeviceHeader(modelName, serialID, firmwareVersion);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged to the debug log and reported through the callbacks with
                // the best cause found, and only then is output turned off. The cause is looked up
                // while filePath still points at the failing file.
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        /// <summary>Shows the fact that the file was moved from the offline folder to the regular folder.</summary>
        static public void WriteRegularFolderMovingInfo()
        {
            try
            {
                // Same setup as WriteDeviceInfo: re-reads the setting and fixes today's file path
                // before writing the banner.
                ConfigBase config = ConfigBase.CreateInstance(true);

                enablesLogOutputs = config.OutputsDownloadLog;
                if (!enablesLogOutputs)
                {
                    return;
                }

                string folderPath = GetFolderPath(config);
                string fileName = GetFileName();
                filePath = Path.Combine(folderPath, fileName);

                lock (accessSynchronizer)
                {
                    if (!File.Exists(filePath))
                    {
                        CreateLogFile();
                    }

                    WriteLine(MovedRegularFolderString);
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        /// <summary>Shows the destination folder information.</summary>
        static private void WriteFolderInfo(string type, string folderName, string folderPath, DateTime startTime)
        {
            try
            {
                // No configuration is read here. Output stays off until WriteDeviceInfo or
                // WriteRegularFolderMovingInfo has enabled it and set filePath.
                if (!enablesLogOutputs)
                {
                    return;
                }

                // header part
                string startTimeString = startTime.ToLongTimeString();
                // The header starts with the operation label, e.g. "Download" or "Move from
                // Off-line folder to Regular folder". Then come the folder name, the path and the
                // start time in the current culture's long time format.
                string headerText = string.Format(FolderHeaderFormat,
                                                  type,
                                                  folderName,
                                                  folderPath,
                                                  startTimeString);

                lock (accessSynchronizer)
                {
                    if (!File.Exists(filePath))
                    {
                        CreateLogFile();
                    }

                    WriteLine(headerText);
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        /// <summary>Shows the download destination folder information sent to the device.</summary>
        static public void WriteFolderInfoForDownload(string folderName, string folderPath, DateTime startTime)
        {
            WriteFolderInfo(NormalDownlaod, folderName, folderPath, startTime);
        }

        /// <summary>Shows the Off-line folder information where it was sent to the device in temporarily.</summary>
        static public void WriteFolderInfoForOffline(DictationFolder.FolderType folderType, string folderPath, DateTime startTime)
        {
            // A folder type outside A to G leaves the name empty, so the header shows a blank
            // "Destination Folder" instead of failing.
            string folderName = string.Empty;
            switch (folderType)
            {
                case DictationFolder.FolderType.FolderA: folderName += FolderA; break;
                case DictationFolder.FolderType.FolderB: folderName += FolderB; break;
                case DictationFolder.FolderType.FolderC: folderName += FolderC; break;
                case DictationFolder.FolderType.FolderD: folderName += FolderD; break;
                case DictationFolder.FolderType.FolderE: folderName += FolderE; break;
                case DictationFolder.FolderType.FolderF: folderName += FolderF; break;
                case DictationFolder.FolderType.FolderG: folderName += FolderG; break;
            }

            WriteFolderInfo(OfflineSaved, folderName, folderPath, startTime);
        }

        /// <summary>Shows the Regular folder path where the file has moved from the Off-line folder.</summary>
        static public void WriteFolderInfoForMovedRegularFolder(string folderName, string folderPath, DateTime startTime)
        {
            WriteFolderInfo(RegularFolderMoved, folderName, folderPath, startTime);
        }

        /// <summary>Writes the operation start (Download to PC).</summary>
        static public void WriteDownlaodStart(DateTime startTime, string fileName)
        {
            try
            {
                if (!enablesLogOutputs)
                {
                    return;
                }

                WriteDictationFileWithLock(startTime, fileName, DownlaodStart);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        /// <summary>Writes the start of the move operation.</summary>
        static public void WriteMoveStart(DateTime startTime, string fileName)
        {
            try
            {
                if (!enablesLogOutputs)
                {
                    return;
                }

                WriteDictationFileWithLock(startTime, fileName, MoveStart);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        /// <summary>Writes the success of the operation.</summary>
        static public void WriteOperationSuccess(DateTime startTime, string fileName)
        {
            try
            {
                if (!enablesLogOutputs)
                {
                    return;
                }

                WriteDictationFileWithLock(startTime, fileName, OperationSuccess);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        /// <summary>Writes that the same file exists.</summary>
        static public void WriteSameFileExists(DateTime startTime, string fileName)
        {
            try
            {
                if (!enablesLogOutputs)
                {
                    return;
                }

                WriteDictationFileWithLock(startTime, fileName, SameFileExists);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        /// <summary>Writes to remain in the Offline folder under specified conditions.</summary>
        static public void WriteStayOfflineFolder(DateTime startTime, string fileName)
        {
            try
            {
                if (!enablesLogOutputs)
                {
                    return;
                }

                WriteDictationFileWithLock(startTime, fileName, StayOfflineFolder);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        /// <summary>Writes the start of deleting the original.</summary>
        static public void WriteStartOriginalFileDeletes(DateTime startTime, string fileName)
        {
            try
            {
                if (!enablesLogOutputs)
                {
                    return;
                }

                WriteDictationFileWithLock(startTime, fileName, RemoveStart);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        /// <summary>Writes that the read-only mode is ON.</summary>
        static public void WriteReadOnlyModeIsEnable(DateTime startTime, string fileName)
        {
            try
            {
                if (!enablesLogOutputs)
                {
                    return;
                }

                WriteDictationFileWithLock(startTime, fileName, ReadOnlyModeIsOn);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        /// <summary>Writes that the operation has failed.</summary>
        static public void WriteOperationFailed(DateTime startTime, string fileName, string message)
        {
            try
            {
                if (!enablesLogOutputs)
                {
                    return;
                }

                // The message goes in as a format argument, so braces in it are written unchanged.
                // For example, "Access denied" becomes: FAILED "Access denied".
                string failedMessage = string.Format(OperationFailedFormat, message);

                WriteDictationFileWithLock(startTime, fileName, failedMessage);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        /// <summary>Gets the folder path where log of the download is outputted.</summary>
        static public string GetFolderPath()
        {
            // Gets a copy of ConfigBase instance.
            return GetFolderPath(ConfigBase.CreateInstance(true));
        }

        /// <summary>Gets the name of recent log file in the number of entries has been specified</summary>
        static public string[] GetNewerLog(int maxCount)
        {
            try
            {
                // Uses the same per-user folder the writers use. A missing folder gives an empty
                // array, not an error.
                DirectoryInfo downloadLogDirectory = new DirectoryInfo(GetFolderPath(ConfigBase.CreateInstance(true)));
                if (!downloadLogDirectory.Exists)
                {
                    return new string[0];
                }

                // Only the top folder is searched, and every *.log file there is listed, not just
                // the dated ones.
                List<FileInfo> fileList = new List<FileInfo>(downloadLogDirectory.GetFiles("*" + Extention, SearchOption.TopDirectoryOnly));
                fileList.Sort(delegate(FileInfo x, FileInfo y)
                {
                    // The arguments are swapped so the list sorts by last write time, newest
                    // first.
                    return y.LastWriteTime.CompareTo(x.LastWriteTime);
                });

                // A maxCount of zero gives an empty array. A negative maxCount reaches the array
                // allocation, which throws OverflowException.
                int resultCount = maxCount;
                if (fileList.Count < maxCount)
                {
                    resultCount = fileList.Count;
                }

                string[] resultStrings = new string[resultCount];
                for (int i = 0; i < resultCount; i++)
                {
                    resultStrings[i] = fileList[i].Name;
                }

                return resultStrings;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Internal Methods

        /// <summary>Executes the WriteLine processing after exclusive control of the log file.</summary>
        static private void WriteDictationFileWithLock(DateTime startTime, string fileName, string operation)
        {
            // Only the time of day is written; the date comes from the file name.
            string timeString = startTime.ToLongTimeString();

            // Three tab-separated columns matching the "Start,\tFileName,\tStatus" heading, e.g.
            // "10:15:30 AM,\tfile1,\tDOWNLOAD".
            string resultString = string.Format(DictationFileFormat, timeString, fileName, operation);

            lock (accessSynchronizer)
            {
                // Checks the existence of log file.
                if (!File.Exists(filePath))
                {
                    CreateLogFile();
                }

                WriteLine(resultString);
            }
        }

        /// <summary>Creates the log file.</summary>
        static private void CreateLogFile()
        {
            // Checks the folder used for the log file.
            DirectoryInfo logDirectory = new DirectoryInfo(Path.GetDirectoryName(filePath));
            // Create also builds any missing parent folders, so a new user folder under the log
            // root needs no other setup.
            if (!logDirectory.Exists)
            {
                logDirectory.Create();
            }

            // The file is created empty and closed, so the header is appended to a zero-length
            // file. File.Create would truncate an existing file, which is why this runs only after
            // the existence check.
            using (FileStream fs = File.Create(filePath))
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            // Writes a header part.
            WriteFileHeader();
        }

        /// <summary>Writes the header part of file.</summary>
        static private void WriteFileHeader()
        {
            string dateString = DateTime.Now.ToString();
            string moduleVersion = GetModuleVersion();
            string copyright = ApplicationInfo.GetCopyright();

            WriteLine(string.Format(FileHeaderFormat,
                                    ApplicationInfo.GetApplicationShortName(),
                                    Environment.UserName,
                                    dateString,
                                    moduleVersion,
                                    copyright));
        }

        /// <summary>Writes the information of connected device.</summary>
        static private void WriteDeviceHeader(string modelName, string serialID, int firmwareVersion)
        {
            string modelNameString = modelName;
            // A null or empty model or serial is written as "unknown", so the header never has
            // blank fields.
            if (string.IsNullOrEmpty(modelNameString))
            {
                modelNameString = Unknown;
            }

            string serialIDString = serialID;
            if (string.IsNullOrEmpty(serialIDString))
            {
                serialIDString = Unknown;
            }

            // A firmware value of zero or less comes back empty and is also written as "unknown".
            string firmwareVersionString = GetFirmwareVersion(firmwareVersion);
            if (string.IsNullOrEmpty(firmwareVersionString))
            {
                firmwareVersionString = Unknown;
            }

            WriteLine(string.Format(DeviceHeaderFormat, modelNameString, serialIDString, firmwareVersionString));
        }

        /// <summary>Outputs one line text.</summary>
        static private void WriteLine(string text)
        {
            // Every line opens the file in append mode and closes it again, so nothing stays
            // buffered or locked between entries. With UTF-16 (Encoding.Unicode) the byte order
            // mark is written only when the stream starts at position zero, i.e. on the first
            // write into the newly created empty file. Appending with any other encoding would mix
            // encodings within one file.
            using (StreamWriter writer = new StreamWriter(filePath, true, System.Text.Encoding.Unicode))
            {
                writer.WriteLine(text);
                writer.Close();
            }
        }

        /// <summary>Gets the name of log file.</summary>
        static private string GetFileName()
        {
            //  e.g. 2008_01_31.log
            return DateTime.Now.ToShortDateString()
                              .Replace(DateTimeFormatInfo.CurrentInfo.DateSeparator, DateSeparator)
                   + Extention;
        }

        /// <summary>Gets the folder path where log of the download is outputted.</summary>
        /// <param name="config">Configuration instance</param>
        /// <returns>The folder path where log of the download is outputted.</returns>
        static private string GetFolderPath(ConfigBase config)
        {
            //  e.g. "<download log root>\<user name>"
            return Path.Combine(config.DownloadLogRootPath, Environment.UserName);
        }

        /// <summary>Gets the module version.</summary>
        /// <returns>The series of numbers and letters indicating a module version</returns>
        static private string GetModuleVersion()
        {
            Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

            string moduleVersion = string.Format(ModuleVersionFormat,
                                                     assemblyVersion.Major,
                                                     assemblyVersion.Minor,
                                                     assemblyVersion.Build);

            // Appends the patch information if there is.
            string moduleVersionWithPatch = PatchInfo.GetPatchInformationString();
            // With patches installed the result reads e.g. "v6.1.0 (Patch0012, Patch0013)";
            // without them it stays "v6.1.0".
            if (!string.IsNullOrEmpty(moduleVersionWithPatch))
            {
                moduleVersion = string.Format(ModuleVersionWithPatchFormat, moduleVersion, moduleVersionWithPatch);
            }

            return moduleVersion;
        }

        /// <summary>Gets the firmware version string.</summary>
        static private string GetFirmwareVersion(int firmwareVersion)
        {
            if (firmwareVersion <= 0)
            {
                return string.Empty;
            }

            // Major is packed in the high 16 bits and minor in the low 16, so 0x00010005 (65541)
            // gives "v1.05". Minor is padded to at least two digits: 0x0001000C gives "v1.12" and
            // minor 123 gives "v1.123". Values of zero or less return early, so the sign bit never
            // reaches the shift.
            int major = (firmwareVersion >> 16);
            int minor = (firmwareVersion & 0xFFFF);

            return string.Format(FirmwareVersionFormat, major, minor);
        }

        /// <summary>Informs the cause of error.</summary>
        static private void InformCauseOfError(Exception ex)
        {
            // A specific read-only or permission cause takes precedence. Otherwise message 83001
            // is formatted with the exception text.
            string causeOfError = GetCauseOfError();
            if (string.IsNullOrEmpty(causeOfError))
            {
                causeOfError = Glossary.GetFormatString(83001, ex.Message);
            }

            ExecuteInformErrorOccurredCallback(causeOfError);
        }

        /// <summary>Gets the cause of error after checking the log output.</summary>
        static private string GetCauseOfError()
        {
            try
            {
                // filePath is still null if the very first setup failed before assigning it, and
                // then only the generic message is possible.
                if (string.IsNullOrEmpty(filePath))
                {
                    return string.Empty;
                }

                string folderPath = Path.GetDirectoryName(filePath);
                DirectoryInfo folderInfo = new DirectoryInfo(folderPath);

                // Verifies the folder information.
                if (folderInfo.Exists)
                {
                    // Both folder problems (read-only attribute, no write right) map to message
                    // 80001; the same two file problems map to 80002. The folder is checked first,
                    // so a blocked folder hides any file problem.
                    if ((folderInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // Read-only mode
                        return Glossary.GetString(80001);
                    }

                    // Verify that we can write to from folder.
                    if(!CanWriteFolder(folderPath))
                    {
                        // Cannot write to folder.
                        return Glossary.GetString(80001);
                    }
                }

                // Verifies the file information.
                FileInfo fileInfo = new FileInfo(filePath);
                // When the file does not exist, no file cause is given and the generic message is
                // used.
                if (fileInfo.Exists)
                {
                    if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // Read-only mode
                        return Glossary.GetString(80002);
                    }

                    // Verify that we can write to the file.
                    if (!CanWriteFile(filePath))
                    {
                        // Cannot write to file.
                        return Glossary.GetString(80002);
                    }
                }

            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
            }

            return string.Empty;
        }

        /// <summary>Determines whether the specified folder is writable by the currently logged on user.</summary>
        /// <param name="path">The folder to test for writability.</param>
        /// <returns><c>true</c> if the folder is writable</returns>
        static private bool CanWriteFolder(string path)
        {
            // Get the "written on folder" access control information.
            FileSystemAccessRule folderAccessRule = GetFolderAccessRule(path);
            // Only the first access rule naming the current user or one of the user's groups is
            // considered, in the order the ACL returns them. No matching rule counts as not
            // writable.
            if (folderAccessRule == null)
            {
                // "Writing on folder" Unable to acquire access control information.
                return false;
            }

            // A Deny rule blocks only if it covers every Write bit. An Allow rule counts only if
            // it grants every Write bit: write data, append data, write attributes and extended
            // attributes.
            if (folderAccessRule.AccessControlType == AccessControlType.Deny)
            {
                if ((folderAccessRule.FileSystemRights & FileSystemRights.Write) == FileSystemRights.Write)
                {
                    return false;
                }
            }
            else
            {
                if ((folderAccessRule.FileSystemRights & FileSystemRights.Write) != FileSystemRights.Write)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>Determines whether the specified file can be written to by the currently logged on user.</summary>
        /// <param name="path">The file to test for writability.</param>
        /// <returns><c>true</c> if the file can be written.</returns>
        static private bool CanWriteFile(string path)
        {
            // Get the "written on file" access control information.
            FileSystemAccessRule fileAccessRule = GetFileAccessRule(path);
            if (fileAccessRule == null)
            {
                // "Writing on file" Unable to acquire access control information.
                return false;
            }

            if (fileAccessRule.AccessControlType == AccessControlType.Deny)
            {
                if ((fileAccessRule.FileSystemRights & FileSystemRights.Write) == FileSystemRights.Write)
                {
                    return false;
                }
            }
            else
            {
                if ((fileAccessRule.FileSystemRights & FileSystemRights.Write) != FileSystemRights.Write)
                {
                    return false;
                }
            }

            // Try writing to file.
            try
            {
                // The check ends with a real write that appends an empty line to the log. Only
                // UnauthorizedAccessException counts as not writable; any other exception, such as
                // a sharing violation, is treated as writable.
                WriteLine(string.Empty);
            }
            catch (Exception ex)
            {
                if (ex is UnauthorizedAccessException)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>Gets the access control information of the specified file.</summary>
        static private FileSystemAccessRule GetFileAccessRule(string path)
        {
            // Explicit and inherited rules are returned as SecurityIdentifier values, so they
            // compare directly with the SIDs of WindowsIdentity.User and its Groups.
            IEnumerable<FileSystemAccessRule> allAccessRules = File.GetAccessControl(path)
                                               .GetAccessRules(true, true, typeof(SecurityIdentifier))
                                               .OfType<FileSystemAccessRule>();
            WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent();
            IEnumerable<IdentityReference> userAndGroups = new IdentityReference[] { currentIdentity.User }.Concat(currentIdentity.Groups);

            return allAccessRules.FirstOrDefault(rule => userAndGroups.Contains(rule.IdentityReference));
        }

        /// <summary>Gets the access control information of the specified folder.</summary>
        static private FileSystemAccessRule GetFolderAccessRule(string path)
        {
            IEnumerable<FileSystemAccessRule> allAccessRules = Directory.GetAccessControl(path)
                                               .GetAccessRules(true, true, typeof(SecurityIdentifier))
                                               .OfType<FileSystemAccessRule>();
            WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent();
            IEnumerable<IdentityReference> userAndGroups = new IdentityReference[] { currentIdentity.User }.Concat(currentIdentity.Groups);

            return allAccessRules.FirstOrDefault(rule => userAndGroups.Contains(rule.IdentityReference));
        }

        /// <summary>Executes the callback that reports the error occrers.</summary>
        /// <param name="message">Error occrers</param>
        static private void ExecuteInformErrorOccurredCallback(string message)
        {
            // This stays null until a callback is added. Until then, errors are recorded only in
            // the debug log.
            if (informErrorOccurredCallback == null)
            {
                return;
            }

            informErrorOccurredCallback(message);
        }

        #endregion

        #region Technique for distribution via WCs V6.1.0

        /// <summary>Shows the destination folder information of WCS.</summary>
        static public void WriteWCSFolderInfo(string wcsAddress, string wcsPort, DictationFolder.FolderType deviceFolder, string destination, DateTime startTime)
        {
            try
            {
                // Like the other entry writers, this relies on the flag and filePath left by
                // WriteDeviceInfo or WriteRegularFolderMovingInfo.
                if (!enablesLogOutputs)
                {
                    return;
                }

                // header part
                string startTimeString = startTime.ToLongTimeString();
                // The port is taken as text and joined with a colon, e.g. "host" and "8080" give
                // "host:8080".
                string headerText = string.Format(WCSHeaderFormat,
                                                  wcsAddress,
                                                  wcsPort,
                                                  FolderTypeToFolderName(deviceFolder),
                                                  destination,
                                                  startTimeString);

                lock (accessSynchronizer)
                {
                    if (!File.Exists(filePath))
                    {
                        CreateLogFile();
                    }

                    WriteLine(headerText);
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        /// <summary>Writes the start of Sending for WCS.</summary>
        static public void WriteWCSSendStart(DateTime startTime, string fileName)
        {
            try
            {
                if (!enablesLogOutputs)
                {
                    return;
                }

                WriteDictationFileWithLock(startTime, fileName, WCSSendStart);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);

                InformCauseOfError(ex);
                enablesLogOutputs = false;
            }
        }

        static private string FolderTypeToFolderName(DictationFolder.FolderType folderType)
        {
            // Types other than A to G give an empty name.
            string folderName = string.Empty;
            switch (folderType)
            {
                case DictationFolder.FolderType.FolderA: folderName += FolderA; break;
                case DictationFolder.FolderType.FolderB: folderName += FolderB; break;
                case DictationFolder.FolderType.FolderC: folderName += FolderC; break;
                case DictationFolder.FolderType.FolderD: folderName += FolderD; break;
                case DictationFolder.FolderType.FolderE: folderName += FolderE; break;
                case DictationFolder.FolderType.FolderF: folderName += FolderF; break;
                case DictationFolder.FolderType.FolderG: folderName += FolderG; break;
            }

            return folderName;
        }

        #endregion
    }
}
