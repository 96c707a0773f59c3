/*
 * Represents one dictation recording in a source folder and delivers it to its destination. The
 * constructor reads recording metadata from the file header, or from file system attributes when
 * no usable header exists. SetRoutingInformation picks the destination from advanced rules or the
 * folder type and redirects to an offline folder when the target is unreachable;
 * SetRenamedFileName can then build a new name from the metadata, and Copy performs the transfer.
 * Copy may place a plain copy in the destination plus a converted and/or encrypted copy made from
 * a temporary working file, and before each copy into the destination it checks for a recording
 * with the same start, end and length. All steps share routingInfo, so SetRoutingInformation must
 * run before SetRenamedFileName (it resets the destination name) and both before Copy; decryption
 * passwords come from callbacks registered with AddGetDecryptionPasswordCallback and
 * AddInformDecryptionFailedCallback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DSS;
using DSS.DssFormat;
using System.Reflection;
using System.Windows.Forms;


namespace DSS.App.FileDownloader
{
    public class DictationFile
    {
        /// <summary>
        /// Upper-case extensions, including the '$'-prefixed forms that ConvertFilePath gives
        /// encrypted non-DssPro files; DS2 has no '$' form here, matching ConvertFilePath keeping
        /// '.ds2' for encrypted DssPro.
        /// </summary>
        public static readonly string[] SupportedAudioFileExtensions =
            new string[] { ".DSS", ".DS2", ".WAV", ".WMA", ".MP3", ".$DSS", ".$WAV", ".$WMA", ".$MP3" };

        /// <summary>
        /// Buffer size for the chunked stream copy in Copy(string, string): 128 * 1024 = 131072
        /// bytes per read.
        /// </summary>
        private const int UnitCopySize = 128 * 1024;
        /// <summary>
        /// Evaluates to 300 and is used two ways: as the sleep in milliseconds between reachability
        /// checks in SetRoutesToOffline, and as the largest difference in recording length, in the
        /// millisecond units of RecTimeLength, that ExistsSameDictation still treats as the same
        /// dictation.
        /// </summary>
        private const int RecodingTimeThresholdMargin = (int)(1.0d * 300);


        public enum FileFormatKind
        {
            Wave = 0,
            Dss = 1,
            DssPro = 2,
            Wma = 3,
        }

        /// <summary>
        /// Outcome of Copy and its helpers. NotOperation also means a step produced nothing, such
        /// as a skipped plain copy or an impossible conversion; NotOccurredBecauseSameDictation
        /// means a matching recording already sits at the destination path; Cancel comes from the
        /// decryption password prompt returning null.
        /// </summary>
        public enum OperationResult
        {
            NotOperation,       // 変換されずにコピーされただけ
            Success,            // 保存成功
            NotOccurredBecauseSameDictation,
            Cancel,             // 中断処理
        }

        // Format type of VR320 recording
        public enum FormatAttribute
        {
            None = 0,		                                                        // 未設定
            PCM4410kHz16bitStereo = 1,	                                            // PCM 44.1 kHz 16 bit Stereo
            PCM4410kHz16bitMono = 2,	                                              // PCM 44.1 kHz 16 bit Mono
            PCM3200kHz16bitStereo = 3,	                                            // PCM 32.0 kHz 16 bit Stereo
            PCM3200kHz16bitMono = 4,	                                              // PCM 32.0 kHz 16 bit Mono
            PCM2205kHz16bitStereo = 5,	                                            // PCM 22.05 kHz 16 bit Stereo
            PCM2205kHz16bitMono = 6,	                                              // PCM 22.05 kHz 16 bit Mono
            PCM1600kHz16bitStereo = 7,	                                            // PCM 16.0 kHz 16 bit Stereo
            PCM1600kHz16bitMono = 8,	                                              // PCM 16.0 kHz 16 bit Mono
            PCM1200kHz16bitStereo = 9,	                                            // PCM 12.0 kHz 16 bit Stereo
            PCM1200kHz16bitMono = 10,	                                              // PCM 12.0 kHz 16 bit Mono
            PCM11025kHz16bitStereo = 11,	                                          // PCM 11.025 kHz 16 bit Stereo
            PCM11025kHz16bitMono = 12,	                                            // PCM 11.025 kHz 16 bit Mono
            PCM800kHz16bitStereo = 13,                                              // PCM 8000 Hz 16 bit Stereo
            PCM800kHz16bitMono = 14,	                                              // PCM 8000 Hz 16 bit Mono
            DSS63kbps8kHzMonoLP = 15,	                                              // DSS LP 63 kbps 8000 Hz Mono
            DSS137kbps12kHzMonoSP = 16,	                                            // DSS SP 137 kbps 12000 Hz Mono
            DSSPro63kbps8kHzMonoLP = 17,                                            // DSSPRO LP 63 kbps 8000 Hz Mono 
            DSSPro137kbps12kHzMonoSP = 18,	                                        // DSS Pro SP 137 kbps 12000 Hz Mono
            DSSPro28kbps16kHzMonoQP = 19,                                           // DSS Pro QP 28.8 kbps 16000 Hz Mono
            WMA8kbps800kHzMonoCBR = 20,	                                            // WMA 8kbps 8kHz Mono CBR
            WMA16kbps2205kHzMonoCBR = 21,	                                          // WMA 16kbps 22.05kHz Mono CBR
            WMA32kbps4410kHzMonoCBR = 22,	                                          // WMA 32kbps 44.1kHz Mono CBR
            WMA48kbps4410kHzMonoCBR = 23,	                                          // WMA 48kbps 44.1kHz Mono CBR
            WMA12kbps800kHzStereoCBR = 24,	                                        // WMA 12kbps 8kHz Stereo CBR
            WMA32kbps2250kHzStereoCBR = 25,	                                        // WMA 32kbps 22.05kHz Stereo CBR
            WMA64kbps4410kHzStereoCBR = 26,	                                        // WMA 64kbps 44.1kHz Stereo CBR
            WMA128kbps4410kHzStereoCBR = 27,	                                      // WMA 128kbps 44.1kHz Stereo CBR
            WMA64kbps4410kHzMonoCBR = 28,	                                          // WMA 64kbps 44.1kHz Mono CBR
        }

        /// <summary>
        /// Where and how the file is delivered. Being a struct field, routingInfo is changed in
        /// place by the routing methods, EnablesFileEdit and SetRenamedFileName, and read by the
        /// copy methods.
        /// </summary>
        private struct RoutingInformation
        {
            public string DestinationFolderPath;
            public string DestinationFileName;
            /// <summary>
            /// Set by Copy from EnablesFileEdit() before any copying; true means CopyWithEdit will
            /// run.
            /// </summary>
            public bool EnablesFileEdit;
            public bool EnablesEncryption;
            /// <summary>
            /// An empty password while EnablesEncryption is set makes EnablesFileEdit ask the user
            /// for one.
            /// </summary>
            public string EncryptionPassword;
            public Encrypter.DssProEncryptionFormat EncryptionFormat;
        }


        #region Properties
        public string FileName { get { return this.fileName; } }
        /// <summary>
        /// Rebuilt on each call from the source folder and the original name, not from the renamed
        /// destination name.
        /// </summary>
        public string FilePath { get { return Path.Combine(this.sourceFolder.FolderPath, this.fileName); } }
        public DssFileFormat FileFormat { get { return this.fileFormat; } }
        public DssQuality DssFormatQuality { get { return this.qualityDetail.Quality; } }
        public DictationFolder.FolderType SourceFolderType { get { return this.sourceFolder.Type; } }
        public DictationTrayFolder DestinationFolder { get { return this.destinationFolder; } }
        /// <summary>
        /// After SetRoutesToOffline has redirected the file, this is the offline folder path rather
        /// than the configured destination.
        /// </summary>
        public string DestinationFolderPath { get { return this.routingInfo.DestinationFolderPath; } }
        /// <summary>
        /// tempFolder is only assigned in CopyWithEdit, so reading this earlier dereferences null
        /// and throws.
        /// </summary>
        public string TempFolderPath { get { return this.tempFolder.FolderPath; } }
        /// <summary>
        /// Comes from the header lock flag, or from the read-only attribute when no usable header
        /// was read.
        /// </summary>
        public bool IsLocek { get { return this.isLocked; } }
        public bool EnablesEncryption { get { return this.routingInfo.EnablesEncryption; } }
        public string EncryptionPassword { get { return this.routingInfo.EncryptionPassword; } }        
        public Encrypter.DssProEncryptionFormat EncryptionVersion { get { return this.routingInfo.EncryptionFormat; } }
        /// <summary>
        /// Set to true when a specific folder ID could not be resolved to an existing folder;
        /// nothing in this class sets it back to false.
        /// </summary>
        public bool CanNotGetSpecificFolder { get { return this.canNotGetSpecificFolder; } }
        /// <summary>
        /// Recorded before the existence check, so it holds the looked-up path even when routing to
        /// it failed.
        /// </summary>
        public string DestinationSpecificFolderPath { get { return this.destinationSpecificFolderPath; } }
        /// <summary>
        /// Milliseconds, since the constructor passes the same header value to TimeSpan as
        /// milliseconds.
        /// </summary>
        public int RecordingTime { get { return this.recordingTime; } }

     
        #endregion


        #region Private Variables
        private string fileName;
        private DssFileFormat fileFormat;
        private DssQualityDetail qualityDetail;
        private bool isEncryped;
        /// <summary>
        /// Stays empty when no usable header was read; renaming then writes '#' for it.
        /// </summary>
        private string authorID = string.Empty;
        private bool isLocked;
        private string worktypeID = string.Empty;
        /// <summary>
        /// DateTime.MinValue marks an unknown time for renaming; the constructor replaces it unless
        /// header reading threw first.
        /// </summary>
        private DateTime recordingStartDateTime = DateTime.MinValue;
        private DateTime recordingEndDateTime = DateTime.MinValue;
        private int recordingTime;
        private int jobNumber;
        /// <summary>
        /// Kept at 7 when no usable header supplies a level.
        /// </summary>
        private int priorityLevel = 7;
        private DssPriorityStatus priorityStatus;
        /// <summary>
        /// Option items in header order; SetRenamedFileName reads them by position, so the order
        /// matters. The initial capacity of 10 is the same count as the OptionItem1 to OptionItem10
        /// rename formats.
        /// </summary>
        private Queue<DssOptionItem> optionItem = new Queue<DssOptionItem>(10);
        private string notes = string.Empty;

        private DictationFolder sourceFolder;
        private DictationTrayFolder destinationFolder;
        /// <summary>
        /// Created per edit in CopyWithEdit and emptied with Crean at its end.
        /// </summary>
        private TempFolder tempFolder;
        private RoutingInformation routingInfo;

        private bool canNotGetSpecificFolder;
        private string destinationSpecificFolderPath;

        /// <summary>
        /// Multicast delegates filled by AddGetDecryptionPasswordCallback and
        /// AddInformDecryptionFailedCallback; an empty password delegate is treated as a cancelled
        /// prompt.
        /// </summary>
        private Func<string, string> getDecryptionPasswordCallback;
        private Action<string> informDecryptionFailedCallback;
        #endregion


        /// <summary>
        /// Reads the source header once and caches all metadata later needed for routing, renaming
        /// and duplicate detection; the source metadata is not read again afterwards.
        /// </summary>
        public DictationFile(string fileName, DictationFolder sourceFolder)
        {
            this.fileName = fileName;
            // The destination name starts as the source name; SetRenamedFileName may replace it.
            this.routingInfo.DestinationFileName = fileName;
            this.sourceFolder = sourceFolder;
            string fullPath = Path.Combine(sourceFolder.FolderPath, fileName);


            // Makes header problems surface as DssHeaderException, which is caught below so
            // construction still completes.
            DssHeaderControl.EnableThrowException = true;
            try
            {
                using (var headerControl = DssHeaderControl.GetHeaderControl(fullPath, false))
                {
                    this.worktypeID = headerControl.WorkTypeID;
                    this.fileFormat = headerControl.FileFormat;
                    this.qualityDetail = headerControl.QualityDetail;
                    this.isEncryped = headerControl.EncryptionStatus == DssEncryptStatus.EncryptionFileLevel;
                    this.recordingTime = headerControl.RecTimeLength;

                    bool hasFileHeader = false;
                    if (headerControl.HasHeader)
                    {
                        DssHeaderInfo headerInfo;                        
                        DssHeaderResult headerResult = headerControl.GetHeaderInfo(out headerInfo);
                        // Header values are only taken when the result is HeaderNone; any other
                        // result is logged and the file system fallback below is used instead.
                        if (headerResult == DssHeaderResult.HeaderNone)
                        {
                            this.authorID = headerInfo.AuthorID;
                            this.isLocked = headerInfo.AttributeFlag == DssAttributeFlag.Lock;
                            this.recordingStartDateTime = headerInfo.RecStartDateTime;
                            this.recordingEndDateTime = headerInfo.RecEndDateTime;
                            this.jobNumber = headerInfo.JobNumber;
                            this.priorityLevel = headerInfo.PriorityLevel;

                            hasFileHeader = true;
                        }
                        else
                        {
                            DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "result=[{0}]", headerResult.ToString());
                        }                        
                    }
                    
                    // Fallback without a usable header: lock state from the read-only attribute
                    // and a recording window assumed to end RecTimeLength milliseconds after the
                    // last write time. E.g. a length of 90000 gives an end time 90 seconds after
                    // the last write.
                    if (!hasFileHeader)
                    {
                        FileInfo fileInfo = new FileInfo(fullPath);
                        this.isLocked = fileInfo.IsReadOnly;

                        var recordingTime = new System.TimeSpan(0, 0, 0, 0, headerControl.RecTimeLength);
                        this.recordingStartDateTime = fileInfo.LastWriteTime;
                        this.recordingEndDateTime = this.recordingStartDateTime + recordingTime;
                    }

                    // Priority status, notes and option items come from the header control whether
                    // or not header info was usable.
                    this.priorityStatus = headerControl.PriorityStatus;                    
                    this.notes = headerControl.Notes;

                    for (int optionItemIndex = 0; optionItemIndex < headerControl.OptionItems.Length; optionItemIndex++)
                    {
                        this.optionItem.Enqueue(headerControl.OptionItems[optionItemIndex]);
                    }                                                        
                }
            }
            catch (DssHeaderException exception)
            {
                // After a header exception, fields assigned before the failure keep their values
                // and the rest keep their defaults.
                DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "DssHeaderException", exception);
            }


            // When the header gave no known format the extension decides, e.g. 'x.$wma' becomes
            // Wma.
            if (this.fileFormat == DssFileFormat.Unknown)
            {
                this.fileFormat = GetFileFormatFromExtension(fullPath);
            }
        }


        /// <summary>
        /// Chooses the destination and returns false when none is found. In advanced mode with the
        /// Single rule, the configured folder is tried first and the folder-type match below is the
        /// fallback; with a rule list, a failure of SetRoutingInformationFromAdvancedDownloadRules,
        /// which already includes that fallback, ends here. SetRoutesToOffline may then redirect
        /// the chosen destination.
        /// </summary>
        public bool SetRoutingInformation(List<DownloadFolder> downloadFolderList, ConfigXml configXml)
        {     
            // Resets any earlier rename, so SetRenamedFileName has to be called after this method.
            this.routingInfo.DestinationFileName = this.fileName;

            bool hasSetFromSpecificRules = false;

            if (configXml.EnablesAdvancedDownload)
            {
                if(configXml.AdvancedDownloadRoutingRule == ConfigXml.AdvancedDownloadRoutingRules.Single)
                {
                    hasSetFromSpecificRules = SetRoutingInformation(configXml.AdvancedDownlaodSpecificFolderID);                    
                }
                else
                {
                    hasSetFromSpecificRules = SetRoutingInformationFromAdvancedDownloadRules(downloadFolderList, configXml.AdvancedDownlaodRoutingRuleList);                    
                    if(!hasSetFromSpecificRules)
                    {
                        return false;
                    }
                }
            }

            if (!hasSetFromSpecificRules)
            {
                hasSetFromSpecificRules = SetRoutingInformationFromDestinationFolder(downloadFolderList);
                if (!hasSetFromSpecificRules)
                {
                    return false;
                }
            }

            

            // Runs only once a destination is known, since it tests the reachability of
            // DestinationFolderPath.
            SetRoutesToOffline(configXml.OfflineFolderPath);

            return true;
        }


        /// <summary>
        /// Resolves a configured folder ID through a freshly loaded ConfigXml and routes there. A
        /// SubFolder whose directory is missing, or any exception while resolving, sets
        /// canNotGetSpecificFolder and returns false so the caller can fall back.
        /// </summary>
        private bool SetRoutingInformation(string folderID)
        {
            try
            {
                var configXml = new ConfigXml(true);
                var folderInfo = configXml.CreateFolderInfoXml(folderID);
                var folder = DictationTrayFolder.CreateInstance(configXml, folderInfo);
                this.destinationSpecificFolderPath = folder.FolderPath;

                // Only SubFolder types are checked for existence; other folder types are accepted
                // even when their path is missing.
                if(folder.Type == DictationFolder.FolderType.SubFolder && !Directory.Exists(folder.FolderPath))
                {
                    this.canNotGetSpecificFolder = true;
                    return false;
                }

                SetRoutingInformation(folder);

                return true;
            }
            catch (Exception exception)
            {
                DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", exception);
                this.canNotGetSpecificFolder = true;
                return false;
            }
        }


        /// <summary>
        /// Copies the destination and its encryption settings into routingInfo; the destination
        /// file name is left as it is.
        /// </summary>
        private void SetRoutingInformation(DictationTrayFolder folder)
        {
            if(folder == null)
            {
                throw new ArgumentNullException("folder"); 
            }

            this.destinationFolder = folder;
            this.routingInfo.DestinationFolderPath = this.destinationFolder.FolderPath;
            this.routingInfo.EnablesEncryption = this.destinationFolder.EnablesEncryption;
            this.routingInfo.EncryptionPassword = this.destinationFolder.EncryptionPassword;
            this.routingInfo.EncryptionFormat = this.destinationFolder.EncryptionFormat;         
        }

        /// <summary>
        /// Picks the first download folder whose Type equals the source folder's Type, so list
        /// order decides between several matches. The cast requires a matching entry to be a
        /// DictationTrayFolder, otherwise InvalidCastException is thrown.
        /// </summary>
        private bool SetRoutingInformationFromDestinationFolder(List<DownloadFolder> downlaodFolderList)
        {
            foreach (var folder in downlaodFolderList)
            {
                if (this.sourceFolder.Type == folder.Type)
                {
                    SetRoutingInformation((DictationTrayFolder)folder);
                    return true;
                }
            }

            return false;
        }


        private bool SetRoutingInformationFromAdvancedDownloadRules(List<DownloadFolder> downlaodFolderList, List<ConfigXml.RoutingRuleInfo> specificRuleList)
        {
            // Cleared so the check after the loop can tell whether a rule actually set a
            // destination.
            this.destinationFolder = null;

            // Sorts the caller's list in place, lowest Priority first; List.Sort is not stable, so
            // rules with equal Priority may be tried in either order.
            specificRuleList.Sort(delegate(ConfigXml.RoutingRuleInfo x, ConfigXml.RoutingRuleInfo y)
            {
                return x.Priority.CompareTo(y.Priority);
            });


            // An empty AuthorID or WorktypeID acts as a wildcard, while a set one must equal the
            // file's value exactly, case included. E.g. a rule with AuthorID 'AB' and no
            // WorktypeID matches every file recorded by author 'AB'.
            foreach (var specificRule in specificRuleList)
            {
                // A rule with neither ID would match every file, so it is skipped with a warning.
                if (string.IsNullOrEmpty(specificRule.AuthorID) && string.IsNullOrEmpty(specificRule.WorktypeID))
                {
                    DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "Author ID and Worktype ID are null or empty (Processing can not occur)", null);
                    continue;
                }

                if (!string.IsNullOrEmpty(specificRule.AuthorID) && specificRule.AuthorID != this.authorID)
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(specificRule.WorktypeID) && specificRule.WorktypeID != this.worktypeID)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(specificRule.SpecificFolderID))
                {
                    DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "SpecificFolderID is null or empty (Processing can not occur)", null);
                    continue;
                }

                // The first matching rule ends the search even if its folder cannot be resolved;
                // later rules are not tried, and the folder-type fallback below takes over.
                SetRoutingInformation(specificRule.SpecificFolderID);
                break;
            }


            if (this.destinationFolder == null)
            {
                if (!SetRoutingInformationFromDestinationFolder(downlaodFolderList))
                {
                    return false;
                }
            }         

            return true;
        }


        /// <summary>
        /// Tests reachability of the routed destination up to two times, sleeping 300 ms after each
        /// failed test, so an offline target costs about 600 ms. When unreachable, the destination
        /// becomes the source-type folder under the offline root, wrapped in an OfflineFolder that
        /// keeps the original destination as parent; encryption settings in routingInfo stay those
        /// of the original. Returns true only when redirected.
        /// </summary>
        private bool SetRoutesToOffline(string offlineFolderRootPath)
        {
            bool isOnline = false;

            for(int retryCounter = 0; retryCounter < 2; retryCounter++)
            {
                isOnline = FolderAccessChecker.GetInstance().IsOnline(this.routingInfo.DestinationFolderPath);

                if (isOnline)
                {
                    break;
                }

                System.Threading.Thread.Sleep(RecodingTimeThresholdMargin);
            }

            if (isOnline)
            {
                return false;
            }

            string folderName = DictationFolder.GetFolderName(this.sourceFolder.Type);
            string folderPath = Path.Combine(offlineFolderRootPath, folderName);

            this.routingInfo.DestinationFolderPath = folderPath;
            DictationTrayFolder parentFolder = this.destinationFolder;
            this.destinationFolder = new OfflineFolder(this.sourceFolder.Type, folderPath, parentFolder);            

            return true;
        }


        /// <summary>
        /// Builds a new destination name from the enabled rename formats in Priority order, joined
        /// by the separator, with '#' for each missing value. E.g. FileName, AuthorID and JobNumber
        /// with Hyphen, file 'REC01.DS2', author 'AB' and job 0 give 'REC01-AB-#.DS2'. With no
        /// enabled format the current destination name is kept.
        /// </summary>
        public void SetRenamedFileName(List<ConfigXml.RenameFormatInfo> formatList, ConfigXml.RenameSeparator separator)
        {
            string replecementString = string.Empty;

            // A separator value not listed here leaves the empty string, which joins the parts
            // directly.
            switch (separator)
            {
                case ConfigXml.RenameSeparator.None:
                    replecementString = string.Empty;
                    break;
                case ConfigXml.RenameSeparator.Space:
                    replecementString = " ";
                    break;
                case ConfigXml.RenameSeparator.Hyphen:
                    replecementString = "-";
                    break;
                case ConfigXml.RenameSeparator.Period:
                    replecementString = ".";
                    break;
                case ConfigXml.RenameSeparator.Underscore:
                    replecementString = "_";
                    break;
            }


            // Sorts the caller's list in place, lowest Priority first.
            formatList.Sort(delegate(ConfigXml.RenameFormatInfo x, ConfigXml.RenameFormatInfo y)
            {
                return x.Priority.CompareTo(y.Priority);
            });



            string filenamem = string.Empty;


            foreach (var formatInfo in formatList)
            {
                if (formatInfo.Enables)
                {
                    // The separator goes only between parts, never before the first one.
                    if(filenamem.Length > 0)
                    {
                        filenamem += replecementString;
                    }

                    switch (formatInfo.Format)
                    {
                        case ConfigXml.RenameFormat.FileName:
                            if (this.fileName != null && this.fileName.Length > 0)
                            {
                                filenamem += Path.GetFileNameWithoutExtension(this.fileName);
                            }
                            else
                            {
                                filenamem += "#";
                            }
                            break;
                        case ConfigXml.RenameFormat.AuthorID:
                            if (this.authorID != null && this.authorID.Length > 0)
                            {
                                filenamem += this.authorID;
                            }
                            else
                            {
                                filenamem += "#";
                            }
                            break;
                        case ConfigXml.RenameFormat.WorktypeID:
                            if (this.worktypeID != null && this.worktypeID.Length > 0)
                            {
                                filenamem += this.worktypeID;
                            }
                            else
                            {
                                filenamem += "#";
                            }
                            break;
                        case ConfigXml.RenameFormat.JobNumber:
                            if (this.jobNumber > 0)
                            {
                                filenamem += this.jobNumber.ToString();
                            }
                            else
                            {
                                filenamem += "#";
                            }
                            break;
                        case ConfigXml.RenameFormat.Priority:
                            // Only Dss, DssPro and Wave files get a priority text here; other
                            // formats get '#'.
                            if (this.fileFormat == DssFileFormat.Dss || this.fileFormat == DssFileFormat.DssPro || this.fileFormat == DssFileFormat.Wave)
                            {
                                if (this.priorityStatus == DssPriorityStatus.Flagged)
                                {
                                    filenamem += Glossary.GetString(Glossaries.Key.priorityFlag);
                                }
                                else
                                {
                                    filenamem += Glossary.GetString(Glossaries.Key.priorityStandard);
                                }
                            }
                            else
                            {
                                filenamem += "#";
                            }
                            break;
                        case ConfigXml.RenameFormat.PriorityLevel:
                            // A level of zero or below gives '#'; without a header the default of
                            // 7 is written.
                            if (this.priorityLevel > 0)
                            {
                                filenamem += this.priorityLevel.ToString();
                            }
                            else
                            {
                                filenamem += "#";
                            }
                            break;
                        case ConfigXml.RenameFormat.CreatedDate:
                            // DateTime.ToString() follows the current culture, so the digits and
                            // any AM/PM marker vary by machine; removing '/', '-', '.', ':' and
                            // spaces leaves one compact run of characters.
                            if (this.recordingStartDateTime != DateTime.MinValue)
                            {
                                var createdDate = this.recordingStartDateTime.ToString();
                                createdDate = createdDate.Replace("/", "");
                                createdDate = createdDate.Replace("-", "");
                                createdDate = createdDate.Replace(".", "");
                                createdDate = createdDate.Replace(":", "");
                                createdDate = createdDate.Replace(" ", "");
                                filenamem += createdDate;
                            }
                            else
                            {
                                filenamem += "#";
                            }
                            break;
                        case ConfigXml.RenameFormat.CompletedDate:
                            if (this.recordingEndDateTime != DateTime.MinValue)
                            {
                                var completedDate = this.recordingEndDateTime.ToString();
                                completedDate = completedDate.Replace("/", "");
                                completedDate = completedDate.Replace("-", "");
                                completedDate = completedDate.Replace(".", "");
                                completedDate = completedDate.Replace(":", "");
                                completedDate = completedDate.Replace(" ", "");
                                filenamem += completedDate;
                            }
                            else
                            {
                                filenamem += "#";
                            }
                            break;
                        case ConfigXml.RenameFormat.OptionItem1:
                        case ConfigXml.RenameFormat.OptionItem2:
                        case ConfigXml.RenameFormat.OptionItem3:
                        case ConfigXml.RenameFormat.OptionItem4:
                        case ConfigXml.RenameFormat.OptionItem5:
                        case ConfigXml.RenameFormat.OptionItem6:
                        case ConfigXml.RenameFormat.OptionItem7:
                        case ConfigXml.RenameFormat.OptionItem8:
                        case ConfigXml.RenameFormat.OptionItem9:
                        case ConfigXml.RenameFormat.OptionItem10:

                            if (this.optionItem == null)
                            {
                                filenamem += "#";
                                break;
                            }

                            // Position in the option item queue is the offset from OptionItem1, so
                            // OptionItem3 reads index 2 when the ten values are consecutive. A
                            // missing index, or an item with empty Name and Id, gives '#'.
                            int optionItemIndex = (int)formatInfo.Format - (int)ConfigXml.RenameFormat.OptionItem1;
                            var dssOptionItemArray = this.optionItem.ToArray();

                            var optionItemString = "";
                            if (optionItemIndex < dssOptionItemArray.Length)
                            {
                                // Name and Id are joined with no separator between them.
                                if (dssOptionItemArray[optionItemIndex].Name != null && dssOptionItemArray[optionItemIndex].Name.Length > 0)
                                {
                                    optionItemString += dssOptionItemArray[optionItemIndex].Name;
                                }
                                if (dssOptionItemArray[optionItemIndex].Id != null && dssOptionItemArray[optionItemIndex].Id.Length > 0)
                                {
                                    optionItemString += dssOptionItemArray[optionItemIndex].Id;
                                }
                            }

                            if (optionItemString.Length > 0)
                            {
                                filenamem += optionItemString;
                            }
                            else
                            {
                                filenamem += "#";
                            }

                            break;
                        case ConfigXml.RenameFormat.Comment:
                            if (this.notes != null && this.notes.Length > 0)
                            {
                                filenamem += this.notes;
                            }
                            else
                            {
                                filenamem += "#";
                            }
                            break;

                    }
                }
            }

            // Nothing enabled: the existing destination name stays.
            if (filenamem.Length == 0)
            {
                return;
            }


            // Characters that are invalid in a file name, such as ':' in notes, become '#'.
            var invalidChars = Path.GetInvalidFileNameChars();
            foreach (var invalidChar in invalidChars)
            {
                filenamem = filenamem.Replace(invalidChar.ToString(), "#");
            }
            
            // The cap applies before the extension is added, so the final name can be 200
            // characters plus the extension.
            if(filenamem.Length > 200)
            {
                filenamem = filenamem.Substring(0, 200);
            }

            // The extension of the source file is kept.
            filenamem += Path.GetExtension(this.fileName);
            this.routingInfo.DestinationFileName = filenamem;                        
        }

        #region File Copy

        /// <summary>
        /// Determines whether the file is editable by using encryption and / or conversion.
        /// </summary>
        /// <returns>true: Editable, false: Read Only.</returns>
        private bool EnablesFileEdit()
        {
            // An already encrypted file headed to an encrypting folder without conversion gets no
            // edit copy.
            if (this.isEncryped && !this.destinationFolder.EnablesFormatConvert && this.routingInfo.EnablesEncryption)
            {
                return false;
            }
            else if(!this.isEncryped && this.routingInfo.EnablesEncryption && (this.routingInfo.EncryptionPassword == string.Empty))
            {
                // Unencrypted file, encryption wanted, no stored password: a modal dialog asks for
                // one. Its result replaces password and format for this file only; Cancel switches
                // encryption off, which also sends Copy down the plain-copy path.
                using (var passwordForm = new EncryptionProPasswordDialog())
                {
                    passwordForm.FileName = this.fileName;
                    passwordForm.Password = this.routingInfo.EncryptionPassword;
                    passwordForm.EncryptionFormat = this.routingInfo.EncryptionFormat;
                    passwordForm.StartPosition = FormStartPosition.CenterScreen;
                    passwordForm.ShowInTaskbar = true;
                    passwordForm.ShowIcon = true;
                    passwordForm.Icon = Properties.Resources.Icon_FD;

                    if (passwordForm.ShowDialog() != DialogResult.Cancel)
                    {
                        this.routingInfo.EncryptionPassword = passwordForm.Password;
                        this.routingInfo.EncryptionFormat = passwordForm.EncryptionFormat;
                    }
                    else
                    {
                        this.routingInfo.EnablesEncryption = false;
                    }
                }
                
            }


            // An edit copy is needed whenever conversion or encryption is on, which includes an
            // already encrypted file headed to a converting folder.
            if (this.destinationFolder.EnablesFormatConvert || this.routingInfo.EnablesEncryption)
            {
                return true;
            }           

            return false;
        }


        /// <summary>
        /// Delivers up to two results: a plain copy for files that are already encrypted or need no
        /// encryption, and an edit copy through CopyWithEdit when conversion or encryption applies.
        /// E.g. an unencrypted file to an encrypting folder gets only the encrypted copy, while the
        /// same file to a converting, non-encrypting folder gets both the plain and the converted
        /// copy.
        /// </summary>
        public OperationResult Copy()
        {
            var result = OperationResult.NotOperation;

            // Must come first: it may prompt for a password and switch encryption off, which
            // changes the branch below.
            routingInfo.EnablesFileEdit = EnablesFileEdit();
            string copiedFilePath = string.Empty;


            if (this.isEncryped || !routingInfo.EnablesEncryption)
            {
                result = CopyWithoutEdit(out copiedFilePath);
                // A matching recording already at the destination stops everything, including
                // conversion and encryption.
                if (result == OperationResult.NotOccurredBecauseSameDictation)
                {
                    return result;
                }
            }

            try
            {
                if (routingInfo.EnablesFileEdit)
                {
                    var editResult = OperationResult.NotOperation;
                    editResult = CopyWithEdit();

                    // The plain copy is deleted only when it succeeded, the file could be converted
                    // and the folder asks to drop originals after conversion; copiedFilePath can
                    // differ from the planned name if Copy picked a numbered one.
                    if (this.destinationFolder.EnablesFormatConvert && this.destinationFolder.DeletesOriginalFileInFormatConversion && result == OperationResult.Success && editResult != OperationResult.NotOperation)
                    {
                        File.Delete(copiedFilePath);
                    }

                    // A successful plain copy decides the result; otherwise, e.g. NotOperation
                    // when no plain copy was made, the edit outcome is reported.
                    if (result != OperationResult.Success)
                    {
                        result = editResult;
                    }
                }
            }
            catch (Exception exception)
            {
                // An edit failure after a good plain copy is only logged, so the delivered copy
                // still counts as Success; otherwise the exception reaches the caller.
                if (result == OperationResult.Success)
                {                    
                    DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "Exception", exception);
                }
                else
                {
                    throw exception;
                }
            }            


            return result;
        }


        /// <summary>
        /// Copies the source unchanged into the destination folder under DestinationFileName. The
        /// duplicate check uses the planned path, while Copy may write a numbered name, which is
        /// handed back through copiedFilePath for a later delete in Copy().
        /// </summary>
        private OperationResult CopyWithoutEdit(out string copiedFilePath)
        {
            copiedFilePath = string.Empty;
            var sourceFilePath = Path.Combine(this.sourceFolder.FolderPath, this.fileName);
            var destinationFilePath = Path.Combine(this.routingInfo.DestinationFolderPath, this.routingInfo.DestinationFileName);

            if (ExistsSameDictation(destinationFilePath, RecodingTimeThresholdMargin))
            {
                return OperationResult.NotOccurredBecauseSameDictation;
            }

            // Creates the destination folder, such as a newly chosen offline folder, when it does
            // not exist yet.
            var destinationFolderInfo = new DirectoryInfo(Path.GetDirectoryName(destinationFilePath));
            if (!destinationFolderInfo.Exists)
            {
                destinationFolderInfo.Create();
            }

            copiedFilePath = Copy(sourceFilePath, destinationFilePath);
            return OperationResult.Success;
        }


        /// <summary>
        /// Works on a temporary copy: the source is copied into a temp folder under the destination
        /// name, converted and/or encrypted there, and each result is copied to the destination.
        /// Returns the conversion or encryption outcome.
        /// </summary>
        private OperationResult CopyWithEdit()
        {
            // The temp location comes from a fresh ConfigXml read, not from the instance given to
            // SetRoutingInformation.
            var configXml = new ConfigXml(true);
            this.tempFolder = new TempFolder(configXml.TempFolderPath);
            this.tempFolder.Initialize();

            var sourceFilePath = Path.Combine(this.sourceFolder.FolderPath, this.fileName);
            var destinationFilePath = Path.Combine(this.tempFolder.FolderPath, this.routingInfo.DestinationFileName);
            destinationFilePath = Copy(sourceFilePath, destinationFilePath);



            var dialogResult = OperationResult.NotOperation;

            if (this.destinationFolder.EnablesFormatConvert)
            {
                dialogResult = CopyWithConvertedFormat(destinationFilePath);
            }

            // The temp copy of the original is encrypted for unencrypted sources when conversion
            // is off, originals are kept, or conversion produced nothing. If the folder converts
            // and deletes originals and conversion returned Success, Cancel or
            // NotOccurredBecauseSameDictation, no encrypted copy is made.
            if (!this.isEncryped && this.routingInfo.EnablesEncryption)
            {
                if (!this.destinationFolder.EnablesFormatConvert || !this.destinationFolder.DeletesOriginalFileInFormatConversion || dialogResult == OperationResult.NotOperation)
                {
                    var result = CopyWithEncryption(destinationFilePath);

                    // Encryption's outcome replaces conversion's when it succeeded or conversion
                    // did nothing; e.g. conversion Success plus encryption
                    // NotOccurredBecauseSameDictation still reports Success.
                    if (result == OperationResult.Success || dialogResult == OperationResult.NotOperation)
                    {
                        dialogResult = result;
                    }                   
                }
            }
            

            // Empties the temp folder once both steps are done with the temp copy and their
            // outputs.
            this.tempFolder.Crean();

            return dialogResult;
        }


        /// <summary>
        /// For an encrypted source, first tries the destination folder's encryption password; if
        /// DecryptTest fails, keeps asking through the password callback until a password works or
        /// the callback returns null, which yields Cancel. Each wrong password triggers the failed
        /// callback before the next prompt.
        /// </summary>
        private OperationResult CopyWithConvertedFormat(string tempFilePath)
        {
            var decryptionPassword = string.Empty;
            if (this.isEncryped)
            {
                if(DecryptTest(tempFilePath, this.EncryptionPassword))
                {
                    decryptionPassword = this.EncryptionPassword;
                }
                else
                {
                    string inputPassword;

                    while (true)
                    {
                        inputPassword = ExecuteGetDecryptionPasswordCallback(this.fileName);

                        if (inputPassword == null)
                        {
                            return OperationResult.Cancel;
                        }

                        if (DecryptTest(tempFilePath, inputPassword))
                        {
                            decryptionPassword = inputPassword;
                            break;
                        }

                        ExecuteInformDecryptionFailedCallback(this.fileName);                        
                    }                    
                }
            }

            // ConvertFormat returns an empty string when conversion is not possible; nothing is
            // copied then.
            var convertedFormatFilePath = ConvertFormat(tempFilePath, decryptionPassword);
            if (string.IsNullOrEmpty(convertedFormatFilePath))
            {
                return OperationResult.NotOperation;
            }

            // The converted file keeps its own file name and is placed in the destination folder.
            var destinationFilePath = Path.Combine(this.routingInfo.DestinationFolderPath, Path.GetFileName(convertedFormatFilePath));
            var destinationFolderInfo = new DirectoryInfo(Path.GetDirectoryName(destinationFilePath));
            if (!destinationFolderInfo.Exists)
            {
                destinationFolderInfo.Create();
            }

            OperationResult result = OperationResult.NotOperation;

            // Same duplicate check as the plain copy; the numbered path Copy may choose is not
            // needed here.
            if (ExistsSameDictation(destinationFilePath, RecodingTimeThresholdMargin))
            {
                result = OperationResult.NotOccurredBecauseSameDictation;
            }
            else
            {
                Copy(convertedFormatFilePath, destinationFilePath);
                result = OperationResult.Success;
            }           


            return result;
        }


        /// <summary>
        /// Encrypts the temp copy and copies the encrypted file under its own name into the
        /// destination folder, with the same duplicate check as the other paths.
        /// </summary>
        private OperationResult CopyWithEncryption(string tempFilePath)
        {
            string encryptedFilePath = string.Empty;

            // DSSPro でサポートされる形式は Standard、Alternative           
            encryptedFilePath = Encrypt(tempFilePath, this.FileFormat, this.routingInfo.EncryptionPassword, this.routingInfo.EncryptionFormat);
            var destinationFilePath = Path.Combine(this.routingInfo.DestinationFolderPath, Path.GetFileName(encryptedFilePath));
            var destinationFolderInfo = new DirectoryInfo(Path.GetDirectoryName(destinationFilePath));
            if (!destinationFolderInfo.Exists)
            {
                destinationFolderInfo.Create();
            }

            OperationResult result = OperationResult.NotOperation;

            if (ExistsSameDictation(destinationFilePath, RecodingTimeThresholdMargin))
            {
                result = OperationResult.NotOccurredBecauseSameDictation;
            }
            else
            {
                Copy(encryptedFilePath, destinationFilePath);
                result = OperationResult.Success;
            }  

            return result;
        }


        /// <summary>
        /// Copies in 131072-byte chunks and returns the path actually written. If the destination
        /// exists, a free numbered name is used, e.g. 'rec.dss' becomes 'rec_1.dss'.
        /// FileShare.ReadWrite lets the source be read while another process still has it open for
        /// writing.
        /// </summary>
        private string Copy(string sourceFilePath, string destinationFilePath)
        {
            // 元のファイルを読み取り専用で開く
            // コピーが終わった後は Dispose() でファイルを閉じる
            using (var sourceFileStream = new FileStream(sourceFilePath,
                                                            System.IO.FileMode.Open,
                                                            System.IO.FileAccess.Read,
                                                            System.IO.FileShare.ReadWrite))
            {
                var workDestinationFilePath = destinationFilePath;
                while (true)
                {
                    if (File.Exists(workDestinationFilePath))
                    {
                        workDestinationFilePath = GetAvoidDuplicationFilePath(workDestinationFilePath);

                        // An empty result falls back to the original path, so the CreateNew below
                        // fails with an IOException instead of overwriting.
                        if(string.IsNullOrEmpty(workDestinationFilePath))
                        {
                            workDestinationFilePath = destinationFilePath;
                            break;
                        }

                        continue;
                    }

                    break;
                }

                
                try
                {
                    // FileMode.CreateNew makes the create fail rather than overwrite if a file
                    // appeared at this path after the existence check.
                    using (var destinationFileStream = new FileStream(workDestinationFilePath,
                                             System.IO.FileMode.CreateNew,
                                             System.IO.FileAccess.ReadWrite,
                                             System.IO.FileShare.None))
                    {
                        var buffer = new byte[UnitCopySize];
                        bool reachedEndOfFile = false;

                        while (!reachedEndOfFile)
                        {
                            var readByteSize = sourceFileStream.Read(buffer, 0, UnitCopySize);

                            // A short read is taken as the end of the file; e.g. a 307200-byte
                            // file is read as 131072, 131072 and 45056 bytes, and that last chunk
                            // is still written before the loop stops.
                            if (readByteSize < UnitCopySize)
                            {
                                reachedEndOfFile = true;
                            }

                            // A zero-byte read, as with an empty source or a size that is an exact
                            // multiple of the buffer, exits without writing.
                            if (readByteSize == 0)
                            {
                                break;
                            }

                            destinationFileStream.Write(buffer, 0, readByteSize);
                        }
                    }
                }
                catch (Exception)
                {
                    // A partially written destination is removed; errors while deleting are
                    // ignored so the original exception is rethrown with its stack trace.
                    try
                    {
                        if(File.Exists(workDestinationFilePath))
                        {
                            File.Delete(workDestinationFilePath);
                        }                        
                    }
                    catch (Exception)
                    {
                    }


                    throw;
                }


                return workDestinationFilePath;
            }
        }


        /// <summary>
        /// Decides whether filePath already holds this recording: start and end times must agree to
        /// the second, milliseconds ignored, and lengths may differ by at most the margin. E.g.
        /// lengths 61200 and 61400 with a margin of 300 differ by 200 and match. A missing file or
        /// a header exception counts as different, so the copy goes ahead under a numbered name.
        /// </summary>
        private bool ExistsSameDictation(string filePath, int recodingTimeThresholdMargin)
        {
            if(!File.Exists(filePath))
            {
                return false;
            }

            int fileRecordingTime = 0;
            DateTime fileRecordingStartDateTime = DateTime.MinValue;
            DateTime fileRecordingEndDateTime = DateTime.MinValue;

            
            // Set again before reading the destination header so that failures arrive as
            // DssHeaderException.
            DssHeaderControl.EnableThrowException = true;
            try
            {
                using (var headerControl = DssHeaderControl.GetHeaderControl(filePath, false))
                {
                    fileRecordingTime = headerControl.RecTimeLength;

                    bool hasFileHeader = false;
                    if (headerControl.HasHeader)
                    {
                        DssHeaderInfo headerInfo;
                        DssHeaderResult headerResult = headerControl.GetHeaderInfo(out headerInfo);
                        if (headerResult == DssHeaderResult.HeaderNone)
                        {
                            fileRecordingStartDateTime = headerInfo.RecStartDateTime;
                            fileRecordingEndDateTime = headerInfo.RecEndDateTime;

                            hasFileHeader = true;
                        }
                        else
                        {
                            DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "result=[{0}]", headerResult.ToString());
                        }
                    }

                    // Same file system fallback as the constructor, so a file without a usable
                    // header is compared by its last write time.
                    if (!hasFileHeader)
                    {
                        FileInfo fileInfo = new FileInfo(filePath);

                        var recordingTime = new System.TimeSpan(0, 0, 0, 0, headerControl.RecTimeLength);
                        fileRecordingStartDateTime = fileInfo.LastWriteTime;
                        fileRecordingEndDateTime = fileRecordingStartDateTime + recordingTime;
                    }
                }
            }
            catch (DssHeaderException exception)
            {
                DebugLogWritter.Warn(System.Reflection.MethodInfo.GetCurrentMethod(), "DssHeaderException", exception);
                return false;
            }


            if (this.recordingStartDateTime.Year == fileRecordingStartDateTime.Year
                && this.recordingStartDateTime.Month == fileRecordingStartDateTime.Month
                && this.recordingStartDateTime.Day == fileRecordingStartDateTime.Day
                && this.recordingStartDateTime.Hour == fileRecordingStartDateTime.Hour
                && this.recordingStartDateTime.Minute == fileRecordingStartDateTime.Minute
                && this.recordingStartDateTime.Second == fileRecordingStartDateTime.Second
                && this.recordingEndDateTime.Year == fileRecordingEndDateTime.Year
                && this.recordingEndDateTime.Month == fileRecordingEndDateTime.Month
                && this.recordingEndDateTime.Day == fileRecordingEndDateTime.Day
                && this.recordingEndDateTime.Hour == fileRecordingEndDateTime.Hour
                && this.recordingEndDateTime.Minute == fileRecordingEndDateTime.Minute
                && this.recordingEndDateTime.Second == fileRecordingEndDateTime.Second
                && Math.Abs(this.recordingTime - fileRecordingTime) <= recodingTimeThresholdMargin
                )
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Converts the format.
        /// </summary>
        /// <param name="sourceFilePath">The source file path.</param>
        /// <param name="decryptionPassword">The decryption password.</param>
        /// <returns>Path of converted file</returns>
        private string ConvertFormat(string sourceFilePath, string decryptionPassword)
        {
            // The converter receives this DictationFile and writes its output into the temp
            // folder, which Crean empties later.
            var formatConverter = new FormatConverter(this, sourceFilePath, decryptionPassword, this.tempFolder.FolderPath);

            var result = formatConverter.IsConvertPossible();
            if (!result)
            {
                return string.Empty;
            }

                      
            // The returned path is what CopyWithConvertedFormat copies to the destination.
            return formatConverter.StartConvert();
        }


        private bool DecryptTest(string filePath, string decryptionPassword)
        {
            var decrypter = new Decrypter();
            return decrypter.DecryptTest(filePath, decryptionPassword);
        }


        private string Encrypt(string sourceFilePath, DssFileFormat fileFormat, string encryptionPassword, Encrypter.DssProEncryptionFormat encryptionVersion = Encrypter.DssProEncryptionFormat.Standard)
        {
            var encrypter = new Encrypter();
            // The same path is passed as source and as destination argument; the returned path is
            // the file CopyWithEncryption copies.
            return encrypter.Encrypt(sourceFilePath, sourceFilePath, fileFormat, encryptionPassword, encryptionVersion);
        }


        #endregion


        /// <summary>
        /// Maps the lower-cased extension to a format; '.$dss', '.$wma', '.$wav' and '.$mp3' map
        /// like their plain forms, and anything else, '.$ds2' included, gives Unknown.
        /// </summary>
        private DssFileFormat GetFileFormatFromExtension(string filePath)
        {
            var extension = Path.GetExtension(filePath).ToLower();
            var format = DssFileFormat.Unknown;

            switch (extension)
            {
                case ".dss":
                case ".$dss":
                    format = DssFileFormat.Dss;
                    break;
                case ".ds2":
                    format = DssFileFormat.DssPro;
                    break;
                case ".wma":
                case ".$wma":
                    format = DssFileFormat.Wma;
                    break;
                case ".wav":
                case ".$wav":
                    format = DssFileFormat.Wav;
                    break;
                case ".mp3":
                case ".$mp3":
                    format = DssFileFormat.Mp3;
                    break;
                default:
                    format = DssFileFormat.Unknown;
                    break;
            }

            return format;
        }

        /// <summary>
        /// Builds the path for a format by changing only the extension; e.g. 'rec.wav' with Wav and
        /// encryption gives 'rec.$wav', while DssPro stays '.ds2' either way. An unmapped format
        /// returns an empty string instead of a path.
        /// </summary>
        public static string ConvertFilePath(string filePath, DssFileFormat fileFormat, bool enablesEncryption)
        {
            string extension = string.Empty;

            if (enablesEncryption)
            {
                switch (fileFormat)
                {
                    case DssFileFormat.Dss:
                        extension = ".$dss";
                        break;
                    case DssFileFormat.DssPro:
                        extension = ".ds2";
                        break;
                    case DssFileFormat.Wma:
                        extension = ".$wma";
                        break;
                    case DssFileFormat.Wav:
                        extension = ".$wav";
                        break;
                    case DssFileFormat.Mp3:
                        extension = ".$mp3";
                        break;
                    default:
                        extension = string.Empty;
                        break;
                }
            }
            else
            {
                switch (fileFormat)
                {
                    case DssFileFormat.Dss:
                        extension = ".dss";
                        break;
                    case DssFileFormat.DssPro:
                        extension = ".ds2";
                        break;
                    case DssFileFormat.Wma:
                        extension = ".wma";
                        break;
                    case DssFileFormat.Wav:
                        extension = ".wav";
                        break;
                    case DssFileFormat.Mp3:
                        extension = ".mp3";
                        break;
                    default:
                        extension = string.Empty;
                        break;
                }
            }



            if (string.IsNullOrEmpty(extension))
            {
                return string.Empty;
            }

            return Path.ChangeExtension(filePath, extension);
        }


        /// <summary>
        /// Finds the first free 'name_N.ext' path in the same folder, counting from 1; e.g. for
        /// 'rec.dss' with 'rec_1.dss' taken it returns 'rec_2.dss'. An already numbered path gets a
        /// further suffix, 'rec_1.dss' becoming 'rec_1_1.dss'.
        /// </summary>
        public static string GetAvoidDuplicationFilePath(string sourceFilePath)
        {
            var folderPath = Path.GetDirectoryName(sourceFilePath);
            var oldFileName = Path.GetFileNameWithoutExtension(sourceFilePath);
            var folderPathAndOldFileName = Path.Combine(folderPath, oldFileName);
            var extension = Path.GetExtension(sourceFilePath);

            StringBuilder filePath = new StringBuilder();
            for (ulong index = 1; index <= ulong.MaxValue; index++)
            {

                filePath.Append(folderPathAndOldFileName);
                filePath.Append("_");
                filePath.Append(index.ToString());
                filePath.Append(extension);

                if (File.Exists(filePath.ToString()) == false)
                {
                    break;
                }

                // Cleared so the next candidate is built from scratch.
                filePath.Clear();
            }
            
            return filePath.ToString();
        }



        /// <summary>
        /// Handlers are combined with +=; with several password handlers, invoking the delegate
        /// returns the last handler's result.
        /// </summary>
        public void AddGetDecryptionPasswordCallback(Func<string , string> function)
        {
            this.getDecryptionPasswordCallback += function;
        }

        public void AddInformDecryptionFailedCallback(Action<string> function)
        {
            this.informDecryptionFailedCallback += function;
        }

        /// <summary>
        /// With no handler, logs and returns null, which CopyWithConvertedFormat turns into Cancel.
        /// </summary>
        private string ExecuteGetDecryptionPasswordCallback(string fileName)
        {
            if(getDecryptionPasswordCallback == null)
            {
                DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "this.getDecryptionPasswordCallback = null", null);
                return null;
            }

            return getDecryptionPasswordCallback(fileName);
        }

        /// <summary>
        /// Without a handler the failure is only logged, and the password prompt loop carries on.
        /// </summary>
        private void ExecuteInformDecryptionFailedCallback(string fileName)
        {
            if (informDecryptionFailedCallback == null)
            {
                DebugLogWritter.Error(System.Reflection.MethodInfo.GetCurrentMethod(), "this.informDecryptionFailedCallback = null", null);
                return;
            }

            informDecryptionFailedCallback(fileName);
        }
    }
}
