/*
 * Decides whether a dictation work item should appear in a list view by applying per-column
 * filters built from a list-view option object. Initialize looks up each known key in
 * opt.cntItems, builds a typed filter from that entry, and keeps it only when its type is not
 * Unfiltered, setting enableFilter as soon as one is kept. IsFiltering then runs every kept filter
 * against the matching property of the work item in a fixed order and returns false at the first
 * rejection, or true when all pass or none were kept. Delivery-based filters choose
 * send-reservation or last-sent info from the folderType given at construction. The
 * original-location filter maps directories to display names through folderPathToNameTable, and
 * two helpers split a received item's source folder path into recipient names for the destination
 * filter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using DSS.DictationLib;
using DSS.FolderLib;
using DSS.DssFormat;
using OptionManagement;

namespace DSS.FileOperationLib
{
    public partial class WorkItemFilter
    {
        #region * Fields
        /// <summary>
        /// Passed as the class tag when Initialize logs a caught exception.
        /// </summary>
        private const string className = "WorkItemFilter";
        /// <summary>
        /// Each key constant is looked up in opt.cntItems by Initialize; a key absent from the
        /// option object leaves its filter field null, and IsFiltering treats a null filter as no
        /// condition on that column.
        /// </summary>
        private const string keyLocationStatus = "location_status";
        private const string keyIconStatus = "Icon Status";
        private const string keyVoiceRecognition = "voice_recognition";
        private const string keyPriortyLevel = "priority_level";
        private const string keyPriorty = "priority";
        private const string keyEncrypted = "encrypted";
        private const string keyInstructionComment = "instruction_comment";
        private const string keyLocked = "locked";
        private const string keyFileName = "file_name";
        private const string keyJobNumber = "job_number";
        private const string keyOriginalLocation = "original_location";
        private const string keyDepartment = "Department";
        protected const string keyAuthor = "author";
        private const string keyWorkType = "work_type";
        private const string keyCreatedDate = "created";
        private const string keyCompletedDate = "completed";
        private const string keyDownloadedDate = "downloaded";
        private const string keyDeletedDate = "deleted_date";
        private const string keyBackupedDate = "backuped_date";
        private const string keyTranscriptionist = "transcriptionist";
        private const string keyTargeted = "targeted";
        private const string keyTranscriptionStart = "transcription_started";
        private const string keyTranscriptionCompleted = "transcription_completed";
        private const string keyProcessStatus = "process_status";
        private const string keyComment = "comment";
        private const string keyLength = "length";
        private const string keyFileSize = "file_size";
        /// <summary>
        /// Initialize fills {0} with the slot index plus one, so slot 0 reads
        /// "label_of_option_item1" and slot 9 reads "label_of_option_item10".
        /// </summary>
        private const string keyOptionItem_Format = "label_of_option_item{0}";
        private const string keyDocument = "document";
        /// <summary>
        /// This key feeds folderFilter, which IsFiltering compares against the work item's
        /// FolderPath.
        /// </summary>
        private const string keyDictation = "dictation";
        /// <summary>
        /// This key feeds extensionFilter, which IsFiltering compares against the file name's
        /// extension with its leading dot removed.
        /// </summary>
        private const string keyFileFormat = "file_format";
        private const string keyAudioFormat = "audio_format";
        private const string keySender = "sender";
        private const string keyReceiver = "receiver";
        private const string keySentDate = "sent_date";
        private const string keyReceivedDate = "received_date";
        private const string keyForwardedDate = "forworded";
        private const string keyLocation = "location";
        private const string keyDssLicense = "dss_license";
        private const string keyDestination = "destination";

        

        /// <summary>
        /// Each filter field stays null unless Initialize found its key and the built filter's type
        /// was not Unfiltered; IsFiltering skips every null field.
        /// </summary>
        private WorkItemNumericFilter priortyLevelFilter;
        private WorkItemPriorityFilter priortyFilter;
        private WorkItemBooleanFilter lockedFilter;
        private WorkItemBooleanFilter encryptedFilter;
        private WorkItemBooleanFilter voiceRecognitionFilter;
        private WorkItemBooleanFilter instructionCommentFilter;
        private WorkItemTextFilter2 fileNameFilter;
        private WorkItemTextFilter2 authorFilter;
        private WorkItemTextFilter2 workTypeFilter;
        private WorkItemDateTimeFilter createdDateFilter;
        private WorkItemDateTimeFilter completedDateFilter;
        private WorkItemDateTimeFilter downloadedDateFilter;
        private WorkItemDateTimeFilter deletedDateFilter;
        private WorkItemDateTimeFilter backupedDateFilter;
        private WorkItemTextFilter2 transcriptionistFilter;
        private WorkItemDateTimeFilter targetedDateFilter; //Not Enable
        private WorkItemDateTimeFilter transcriptionStartDateFilter;
        private WorkItemDateTimeFilter transcriptionCompletedDateFilter;
        private WorkItemProcessStatusFilter processStatusFilter;
        private WorkItemTextFilter2 commentFilter;
        private WorkItemNumericFilter lengthFilter;
        private WorkItemNumericFilter fileSizeFilter;
        private WorkItemDateTimeFilter forwardedDateFilter;
        private WorkItemBooleanFilter locationStatusFilter;
        private WorkItemTextFilter2 documentFilter;
        private WorkItemTextFilter2 folderFilter;
        private WorkItemTextFilter2 extensionFilter;
        private WorkItemAudioFormatFilter audioFormatFilter; 
        private WorkItemTextFilter2 originalFolderFilter;
        /// <summary>
        /// Receiver, sender and destination use WorkItemTextFilter instead of WorkItemTextFilter2
        /// and are applied to names taken from delivery info, where any one matching name is
        /// enough.
        /// </summary>
        private WorkItemTextFilter receiverFilter;
        private WorkItemDateTimeFilter sentDateFilter;
        private WorkItemLicenseFilter licenseFilter;
        private WorkItemTextFilter senderFilter;
        private WorkItemDateTimeFilter receivedDateFilter;
        private WorkItemNumericFilter jobNumberFilter;
        /// <summary>
        /// Selects which Delivery the receiver and sent-date filters read; the one-argument
        /// constructor passes FolderType.Unknown, which falls to the default branch and uses
        /// LastSentInfo.
        /// </summary>
        private FolderType folderType;
        /// <summary>
        /// Only Initialize sets this, and only when it stores a filter; while it is false
        /// IsFiltering shows every non-null work item without consulting any filter field.
        /// </summary>
        private bool enableFilter = false;
        private WorkItemTextFilter destinationFilter;

        /// <summary>
        /// Lets derived types read or replace the author filter; assigning it here does not touch
        /// enableFilter, so the new filter takes effect only when EnablesFilter is also true.
        /// </summary>
        protected WorkItemTextFilter2 FilterAuthor
        {
            get { return authorFilter; }
            set { authorFilter = value; }
        }

        /// <summary>
        /// Derived types that assign filters themselves must set this to true, otherwise
        /// IsFiltering returns before reaching their filters.
        /// </summary>
        protected bool EnablesFilter
        {
            get { return enableFilter; }
            set { enableFilter = value; }
        }

        /// <summary>
        /// 10件（最大の選択肢 5 件、 任意項目 5 件、）
        /// </summary>
        private WorkItemTextFilter2[] optionItemIdFilter = new WorkItemTextFilter2[10];

        
        /// <summary>
        /// Keys are directory paths compared after lowercasing, values are display names; empty
        /// unless the three-argument constructor supplies a table.
        /// </summary>
        Dictionary<string, string> folderPathToNameTable = new Dictionary<string, string>();
        #endregion

#region コンストラクタ
        //-------------------------------
        //コンストラクタ
        //-------------------------------
        /// <summary>
        /// 機能     ：コンストラクタ
        /// 引  数    ：なし
        /// 戻り値   ：なし
        /// </summary>
        protected WorkItemFilter()
        {
        }

        /// <summary>
        /// 機能     ：コンストラクタ
        /// 引  数    ：UsrWcMainWindowListView opt
        /// 戻り値   ：なし
        /// </summary>
        internal WorkItemFilter(UsrWcMainWindowListView opt)
        {
            // With FolderType.Unknown the receiver and sent-date filters read LastSentInfo.
            this.Initialize(opt, FolderType.Unknown);
        }

        /// <summary>
        /// 機能     ：コンストラクタ
        /// 引  数    ：UsrWcMainWindowListView opt
        /// 　　　　　：FolderType type
        /// 戻り値   ：なし
        /// </summary>
        internal WorkItemFilter(UsrWcMainWindowListView opt, FolderType type)
        {
            this.Initialize(opt, type);
        }

        internal WorkItemFilter(UsrWcMainWindowListView opt, FolderType type, Dictionary<string, string> folderPathToNameTable)
        {
            // Replaces the default empty table with the caller's dictionary reference; its keys
            // need to be lowercase to match, since GetOriginalLocationFolderName lowercases the
            // directory before the lookup.
            this.folderPathToNameTable = folderPathToNameTable;
            this.Initialize(opt, type);
        }

        

        #region GetNameForDestination
        /// <summary>
        /// Splits a mail destination string into recipient names by cutting sections off its end:
        /// first the part after the Bcc label, then Cc, then To, each label being a glossary string
        /// followed by ":". Within a section names are split on ", " from the right, so the list
        /// holds Bcc names first and each section's names in reverse order. Returns false for null
        /// or empty input or when a step throws; names gathered before an exception stay in
        /// nameList.
        /// </summary>
        private bool GetMailNameForDestination(string destinationString, out List<string> nameList)
        {
            // Allocated before any early return so a caller can always iterate nameList, even when
            // false comes back.
            nameList = new List<string>();
            if (string.IsNullOrEmpty(destinationString))
            {
                return false;
            }
            string sourceString = destinationString;
            bool boolean = true;
            try
            {
                string bccLabel = GUIResourceLib.Glossary.GetString(1700) + ":";
                // Searching from the end finds the Bcc label after the Cc and To sections that
                // precede it.
                int chosuChar = sourceString.LastIndexOf(bccLabel);
                if (chosuChar != -1)
                {
                    // Text after the colon is taken as is, so a space following the label stays at
                    // the start of the first name in the section.
                    string bcc = sourceString.Substring(chosuChar + bccLabel.Length);
                    // Removes the label together with the two characters just before it, the
                    // separator taken to sit between sections, so the remaining text ends at the
                    // previous section's last name; a label at index 0 or 1 gives a negative
                    // length, which throws and is turned into false by the catch.
                    sourceString = sourceString.Substring(0, chosuChar - 2);
                    do
                    {
                        // Example: for "X, Y" the last separator is at index 1, so "Y" is added
                        // and "X" kept; the next pass finds no separator, adds "X" and ends the
                        // loop, giving Y then X.
                        chosuChar = bcc.LastIndexOf(", ");
                        if (chosuChar == -1)
                        {
                            nameList.Add(bcc);
                        }
                        else
                        {
                            nameList.Add(bcc.Substring(chosuChar + ", ".Length));
                            bcc = bcc.Substring(0, chosuChar);
                        }
                    } while (chosuChar != -1);
                }

                string ccLabel = GUIResourceLib.Glossary.GetString(1699) + ":";
                chosuChar = sourceString.LastIndexOf(ccLabel);
                if (chosuChar != -1)
                {
                    string cc = sourceString.Substring(chosuChar + ccLabel.Length);
                    // Same trimming as the Bcc step, applied to the text left in front of the Bcc
                    // label.
                    sourceString = sourceString.Substring(0, chosuChar - 2);
                    do
                    {
                        chosuChar = cc.LastIndexOf(", ");
                        if (chosuChar == -1)
                        {
                            nameList.Add(cc);
                        }
                        else
                        {
                            nameList.Add(cc.Substring(chosuChar + ", ".Length));
                            cc = cc.Substring(0, chosuChar);
                        }
                    } while (chosuChar != -1);
                }

                // The To section is parsed last and sourceString is not trimmed afterwards; any
                // text before the To label is not added to the list.
                string toLabel = GUIResourceLib.Glossary.GetString(1691) + ":";
                chosuChar = sourceString.LastIndexOf(toLabel);
                if (chosuChar != -1)
                {
                    string to = sourceString.Substring(chosuChar + toLabel.Length);
                    do
                    {
                        chosuChar = to.LastIndexOf(", ");
                        if (chosuChar == -1)
                        {
                            nameList.Add(to);
                        }
                        else
                        {
                            nameList.Add(to.Substring(chosuChar + ", ".Length));
                            to = to.Substring(0, chosuChar);
                        }
                    } while (chosuChar != -1);
                }
            }
            catch (Exception)
            {
                boolean = false;
            }
            return boolean;
        }

        /// <summary>
        /// Splits an FTP destination string on ", " from the right, so "P1, P2, P3" yields P3, P2,
        /// P1, and text without a separator becomes one name. Returns false only for null or empty
        /// input or an exception.
        /// </summary>
        private bool GetFtpNameForDestination(string destinationString, out List<string> nameList)
        {
            nameList = new List<string>();
            if (string.IsNullOrEmpty(destinationString))
            {
                return false;
            }
            string sourceString = destinationString;
            bool boolean = true;
            try
            {
                int chosuChar = -1;
                do
                {
                    // The loop ends on the pass where no separator remains, after that last piece
                    // has been added.
                    chosuChar = sourceString.LastIndexOf(", ");
                    if (chosuChar == -1)
                    {
                        nameList.Add(sourceString);
                    }
                    else
                    {
                        nameList.Add(sourceString.Substring(chosuChar + ", ".Length));
                        sourceString = sourceString.Substring(0, chosuChar);
                    }
                } while (chosuChar != -1);
            }
            catch (Exception)
            {
                boolean = false;
            }
            return boolean;
        }
        #endregion
#endregion

        #region * 外部クラス専用メソッド
        /// <summary>
        /// Initialize
        /// </summary>
        internal void Initialize(UsrWcMainWindowListView opt, FolderType type)
        {
            // All three cases return before folderType is stored, so a new object keeps every
            // filter null, enableFilter false and folderType at the enum default.
            if (opt == null || opt.cntItems == null || opt.cntItems.Count == 0)
            {
                return;
            }

            // Stored first because IsFiltering's delivery choice depends on it, even if a later
            // block throws.
            this.folderType = type;

            // Every block below follows one pattern: look up the key, build the typed filter from
            // the list-view item, keep it only when active. An exception in any block skips the
            // remaining blocks; filters stored before it stay active.
            try
            {
                if (opt.cntItems.ContainsKey(keyPriortyLevel))
                {
                    // The cast expects the entry to be a UsrWcMainWindowListItem; any other type
                    // throws InvalidCastException, which the catch logs.
                    WorkItemNumericFilter numericFilter = new WorkItemNumericFilter((UsrWcMainWindowListItem)opt.cntItems[keyPriortyLevel]);
                    // Unfiltered filters are discarded so they neither cost a check in IsFiltering
                    // nor switch on enableFilter.
                    if (numericFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.priortyLevelFilter = numericFilter;
                        this.enableFilter = true;
                    }
                }
             

                if (opt.cntItems.ContainsKey(keyPriorty))
                {
                    WorkItemPriorityFilter intFilter = new WorkItemPriorityFilter((UsrWcMainWindowListItem)opt.cntItems[keyPriorty]);
                    if (intFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.priortyFilter = intFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyLocked))
                {
                    WorkItemBooleanFilter boolFilter = new WorkItemBooleanFilter((UsrWcMainWindowListItem)opt.cntItems[keyLocked]);
                    if (boolFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.lockedFilter = boolFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyEncrypted))
                {
                    WorkItemBooleanFilter boolFilter = new WorkItemBooleanFilter((UsrWcMainWindowListItem)opt.cntItems[keyEncrypted]);
                    if (boolFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.encryptedFilter = boolFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyVoiceRecognition))
                {
                    WorkItemBooleanFilter boolFilter = new WorkItemBooleanFilter((UsrWcMainWindowListItem)opt.cntItems[keyVoiceRecognition]);
                    if (boolFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.voiceRecognitionFilter = boolFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyInstructionComment))
                {
                    WorkItemBooleanFilter boolFilter = new WorkItemBooleanFilter((UsrWcMainWindowListItem)opt.cntItems[keyInstructionComment]);
                    if (boolFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.instructionCommentFilter = boolFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyFileName))
                {
                    WorkItemTextFilter2 stringFilter = new WorkItemTextFilter2((UsrWcMainWindowListItem)opt.cntItems[keyFileName]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.fileNameFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyAuthor))
                {
                    WorkItemTextFilter2 stringFilter = new WorkItemTextFilter2((UsrWcMainWindowListItem)opt.cntItems[keyAuthor]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.authorFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyWorkType))
                {
                    WorkItemTextFilter2 stringFilter = new WorkItemTextFilter2((UsrWcMainWindowListItem)opt.cntItems[keyWorkType]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.workTypeFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyCreatedDate))
                {
                    WorkItemDateTimeFilter dateFilter = new WorkItemDateTimeFilter((UsrWcMainWindowListItem)opt.cntItems[keyCreatedDate]);
                    if (dateFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.createdDateFilter = dateFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyCompletedDate))
                {
                    WorkItemDateTimeFilter dateFilter = new WorkItemDateTimeFilter((UsrWcMainWindowListItem)opt.cntItems[keyCompletedDate]);
                    if (dateFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.completedDateFilter = dateFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyDownloadedDate))
                {
                    WorkItemDateTimeFilter dateFilter = new WorkItemDateTimeFilter((UsrWcMainWindowListItem)opt.cntItems[keyDownloadedDate]);
                    if (dateFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.downloadedDateFilter = dateFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyDeletedDate))
                {
                    WorkItemDateTimeFilter dateFilter = new WorkItemDateTimeFilter((UsrWcMainWindowListItem)opt.cntItems[keyDeletedDate]);
                    if (dateFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.deletedDateFilter = dateFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyBackupedDate))
                {
                    WorkItemDateTimeFilter dateFilter = new WorkItemDateTimeFilter((UsrWcMainWindowListItem)opt.cntItems[keyBackupedDate]);
                    if (dateFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.backupedDateFilter = dateFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyTranscriptionist))
                {
                    WorkItemTextFilter2 stringFilter = new WorkItemTextFilter2((UsrWcMainWindowListItem)opt.cntItems[keyTranscriptionist]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.transcriptionistFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyTargeted))
                {
                    WorkItemDateTimeFilter dateFilter = new WorkItemDateTimeFilter((UsrWcMainWindowListItem)opt.cntItems[keyTargeted]);
                    if (dateFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.targetedDateFilter = dateFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyTranscriptionStart))
                {
                    WorkItemDateTimeFilter dateFilter = new WorkItemDateTimeFilter((UsrWcMainWindowListItem)opt.cntItems[keyTranscriptionStart]);
                    if (dateFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.transcriptionStartDateFilter = dateFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyTranscriptionCompleted))
                {
                    WorkItemDateTimeFilter dateFilter = new WorkItemDateTimeFilter((UsrWcMainWindowListItem)opt.cntItems[keyTranscriptionCompleted]);
                    if (dateFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.transcriptionCompletedDateFilter = dateFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyProcessStatus))
                {
                    WorkItemProcessStatusFilter processStatusFilter = new WorkItemProcessStatusFilter((UsrWcMainWindowListItem)opt.cntItems[keyProcessStatus]);
                    if (processStatusFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.processStatusFilter = processStatusFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyComment))
                {
                    WorkItemTextFilter2 stringFilter = new WorkItemTextFilter2((UsrWcMainWindowListItem)opt.cntItems[keyComment]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.commentFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyLength))
                {
                    WorkItemNumericFilter numericFilter = new WorkItemNumericFilter((UsrWcMainWindowListItem)opt.cntItems[keyLength]);
                    if (numericFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.lengthFilter = numericFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyFileSize))
                {
                    WorkItemNumericFilter numericFilter = new WorkItemNumericFilter((UsrWcMainWindowListItem)opt.cntItems[keyFileSize]);
                    if (numericFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.fileSizeFilter = numericFilter;
                        this.enableFilter = true;
                    }
                }

                // Slots 0 through 9 of optionItemIdFilter are read from keys label_of_option_item1
                // through label_of_option_item10; a slot whose key is missing or inactive stays
                // null.
                for (int cn = 0; cn < optionItemIdFilter.Length; cn++)
                {
                    string keyOptionItem = string.Format(keyOptionItem_Format, cn + 1);
                    if (opt.cntItems.ContainsKey(keyOptionItem))
                    {
                        WorkItemTextFilter2 stringFilter = new WorkItemTextFilter2((UsrWcMainWindowListItem)opt.cntItems[keyOptionItem]);
                        if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                        {
                            this.optionItemIdFilter[cn] = stringFilter;
                            this.enableFilter = true;
                        }
                    }
                }

                if (opt.cntItems.ContainsKey(keyForwardedDate))
                {
                    WorkItemDateTimeFilter dateFilter = new WorkItemDateTimeFilter((UsrWcMainWindowListItem)opt.cntItems[keyForwardedDate]);
                    if (dateFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.forwardedDateFilter = dateFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyLocationStatus))
                {
                    WorkItemBooleanFilter boolFilter = new WorkItemBooleanFilter((UsrWcMainWindowListItem)opt.cntItems[keyLocationStatus]);
                    if (boolFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.locationStatusFilter = boolFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyDocument))
                {
                    WorkItemTextFilter2 stringFilter = new WorkItemTextFilter2((UsrWcMainWindowListItem)opt.cntItems[keyDocument]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.documentFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                // The dictation key's filter is stored as folderFilter.
                if (opt.cntItems.ContainsKey(keyDictation))
                {
                    WorkItemTextFilter2 stringFilter = new WorkItemTextFilter2((UsrWcMainWindowListItem)opt.cntItems[keyDictation]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.folderFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                // The file-format key's filter is stored as extensionFilter.
                if (opt.cntItems.ContainsKey(keyFileFormat))
                {
                    WorkItemTextFilter2 stringFilter = new WorkItemTextFilter2((UsrWcMainWindowListItem)opt.cntItems[keyFileFormat]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.extensionFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyAudioFormat))
                {
                    // Audio format uses its own filter type, which IsFiltering feeds both the file
                    // format and the quality detail.
                    WorkItemAudioFormatFilter stringFilter = new WorkItemAudioFormatFilter((UsrWcMainWindowListItem)opt.cntItems[keyAudioFormat]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.audioFormatFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyOriginalLocation))
                {
                    WorkItemTextFilter2 stringFilter = new WorkItemTextFilter2((UsrWcMainWindowListItem)opt.cntItems[keyOriginalLocation]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.originalFolderFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyReceiver))
                {
                    WorkItemTextFilter stringFilter = new WorkItemTextFilter((UsrWcMainWindowListItem)opt.cntItems[keyReceiver]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.receiverFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keySentDate))
                {
                    WorkItemDateTimeFilter dateFilter = new WorkItemDateTimeFilter((UsrWcMainWindowListItem)opt.cntItems[keySentDate]);
                    if (dateFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.sentDateFilter = dateFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyDssLicense))
                {
                    // License uses WorkItemLicenseFilter, compared against the work item's
                    // LicenseID.
                    WorkItemLicenseFilter stringFilter = new WorkItemLicenseFilter((UsrWcMainWindowListItem)opt.cntItems[keyDssLicense]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.licenseFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keySender))
                {
                    WorkItemTextFilter stringFilter = new WorkItemTextFilter((UsrWcMainWindowListItem)opt.cntItems[keySender]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.senderFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyReceivedDate))
                {
                    WorkItemDateTimeFilter dateFilter = new WorkItemDateTimeFilter((UsrWcMainWindowListItem)opt.cntItems[keyReceivedDate]);
                    if (dateFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.receivedDateFilter = dateFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyJobNumber))
                {
                    WorkItemNumericFilter numericFilter = new WorkItemNumericFilter((UsrWcMainWindowListItem)opt.cntItems[keyJobNumber]);
                    if (numericFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.jobNumberFilter = numericFilter;
                        this.enableFilter = true;
                    }
                }

                if (opt.cntItems.ContainsKey(keyDestination))
                {
                    WorkItemTextFilter stringFilter = new WorkItemTextFilter((UsrWcMainWindowListItem)opt.cntItems[keyDestination]);
                    if (stringFilter.FilterType != WorkItemFilterType.Unfiltered)
                    {
                        this.destinationFilter = stringFilter;
                        this.enableFilter = true;
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged and not rethrown, so the object stays usable with whatever
                // filters were stored before the failure.
                Log.Logging.Error(className, "Initialize", string.Empty, e);
            }
        }
        /// <summary>
        /// 機能	：ワークアイテムをフィルタリングします。
        /// 引数	：workItem
        /// 戻り値	：true 表示、false 非表示
        /// </summary>
        internal bool IsFiltering(WorkItemProperties workitem)
        {
            // Returns true when the item should be shown; a null item is always hidden.
            if (workitem == null)
            {
                return false;
            }

            // With no active filter every item is shown.
            if(!enableFilter)
            {
                return true;
            }

            // The checks below combine as AND in this fixed order; the first filter that rejects
            // the item returns false and the rest are not evaluated.
            if (priortyLevelFilter != null)
            {
                if (!priortyLevelFilter.IsFiltering(workitem.PriorityLevel))
                {
                    return false;
                }
            }

            if (priortyFilter != null)
            {
                if (!priortyFilter.IsFiltering(workitem.PriorityStatus))
                {
                    return false;
                }
            }

            if (lockedFilter != null)
            {
                if (!lockedFilter.IsFiltering(workitem.IsLocked))
                {
                    return false;
                }
            }

            if (encryptedFilter != null)
            {
                if (!encryptedFilter.IsFiltering(workitem.IsEncrypted))
                {
                    return false;
                }
            }

            if (voiceRecognitionFilter != null)
            {
                if (!voiceRecognitionFilter.IsFiltering(workitem.VoiceRecognition))
                {
                    return false;
                }
            }

            if (instructionCommentFilter != null)
            {
                // The boolean compared is whether InstructionCommentName differs from the empty
                // string, so any other name value counts as having an instruction comment.
                if (!instructionCommentFilter.IsFiltering(workitem.InstructionCommentName != ""))
                {
                    return false;
                }
            }

            if (fileNameFilter != null)
            {
                if (!fileNameFilter.IsFiltering(workitem.FileName))
                {
                    return false;
                }
            }

            if (authorFilter != null)
            {
                if (!authorFilter.IsFiltering(workitem.AuthorID))
                {
                    return false;
                }
            }

            if (workTypeFilter != null)
            {
                if (!workTypeFilter.IsFiltering(workitem.WorkTypeID))
                {
                    return false;
                }
            }

            if (createdDateFilter != null)
            {
                if (!createdDateFilter.IsFiltering(workitem.CreatedDate))
                {
                    return false;
                }
            }

            if (completedDateFilter != null)
            {
                if (!completedDateFilter.IsFiltering(workitem.CompletedDate))
                {
                    return false;
                }
            }

            if (downloadedDateFilter != null)
            {
                if (!downloadedDateFilter.IsFiltering(workitem.DownloadDate))
                {
                    return false;
                }
            }

            if (deletedDateFilter != null)
            {
                if (!deletedDateFilter.IsFiltering(workitem.DeletedDate))
                {
                    return false;
                }
            }

            if (backupedDateFilter != null)
            {
                if (!backupedDateFilter.IsFiltering(workitem.BackupDate))
                {
                    return false;
                }
            }

            if (transcriptionistFilter != null)
            {
                if (!transcriptionistFilter.IsFiltering(workitem.TypistID))
                {
                    return false;
                }
            }

            if (transcriptionStartDateFilter != null)
            {
                if (!transcriptionStartDateFilter.IsFiltering(workitem.TranscriptionStartedDate))
                {
                    return false;
                }
            }

            if (transcriptionCompletedDateFilter != null)
            {
                if (!transcriptionCompletedDateFilter.IsFiltering(workitem.TranscriptionCompletedDate))
                {
                    return false;
                }
            }

            if (processStatusFilter != null)
            {
                // The process-status filter receives the dictation process and the dictation
                // status together and decides on the pair.
                if (!processStatusFilter.IsFiltering(workitem.DictationProcess, workitem.DictationStatus))
                {
                    return false;
                }
            }

            if (commentFilter != null)
            {
                if (!commentFilter.IsFiltering(workitem.Notes))
                {
                    return false;
                }
            }
            if (lengthFilter != null)
            {
                // Example: a RecordingTime of 90000 is compared as 90.
                if (!lengthFilter.IsFiltering(workitem.RecordingTime / 1000))//xml設定ファイル内の記述で、分で記述するのはかなりややこしいので、判定は秒数単位で行う。
                {
                    return false;
                }
            }

            if (fileSizeFilter != null)
            {
                if (!fileSizeFilter.IsFiltering(workitem.FileSize))
                {
                    return false;
                }
            }

            // Option items are matched by position: the item's cn-th option item is checked
            // against slot cn, comparing only its Id. An item whose OptionItemData is null skips
            // all option checks even when option filters are active.
            if (workitem.OptionItemData != null)
            {
                DssOptionItem[] items = workitem.OptionItemData.ToArray();
                for (int cn = 0; cn < items.Length; cn++)
                {
                    // Slots with no active filter are skipped, so only the positions the user
                    // filtered on are compared.
                    if (optionItemIdFilter[cn] != null)
                    {
                        if (!optionItemIdFilter[cn].IsFiltering(items[cn].Id))
                        {
                            return false;
                        }
                    }
                }
            }

            if (forwardedDateFilter != null)
            {
                if (!forwardedDateFilter.IsFiltering(workitem.ForwardDate))
                {
                    return false;
                }
            }

            if (locationStatusFilter != null)
            {
                // The boolean passed is true only when the item's Location is LINKED.
                if (!locationStatusFilter.IsFiltering(workitem.Location == LocationStatus.LINKED))
                {
                    return false;
                }
            }

            if (documentFilter != null)
            {
                // VRWorkDoc takes precedence; LinkFilePath is used when VRWorkDoc is null, empty
                // or whitespace.
                string linkPath = workitem.VRWorkDoc;
                if(string.IsNullOrWhiteSpace(workitem.VRWorkDoc))
                {
                    linkPath = workitem.LinkFilePath;
                }
                // With no document path the filter sees an empty string, so such an item passes
                // only if the document filter accepts "".
                if (linkPath == null)
                {
                    if (!documentFilter.IsFiltering(""))
                    {
                        return false;
                    }
                }
                else
                {
                    // Only the file name is compared, so a path ending in docs\letter.doc is
                    // matched as "letter.doc".
                    if (!documentFilter.IsFiltering(Path.GetFileName(linkPath)))
                    {
                        return false;
                    }
                }
            }

            if (folderFilter != null)
            {
                if (!folderFilter.IsFiltering(workitem.FolderPath))
                {
                    return false;
                }
            }

            if (extensionFilter != null)
            {
                // Example: "memo.DS2" gives ".DS2", then "DS2" after the dot is trimmed; a name
                // with no extension gives "".
                string extend = Path.GetExtension(workitem.FileName);
                extend = extend.TrimStart('.');
                if (!extensionFilter.IsFiltering(extend))
                {
                    return false;
                }
            }

            if (audioFormatFilter != null)
            {
                if (!audioFormatFilter.IsFiltering(workitem.FileFormat, workitem.QualityDetail))
                {
                    return false;
                }
            }

            if (originalFolderFilter != null)
            {
                // Compares the folder's display name when the item's directory is in
                // folderPathToNameTable, otherwise the original location path unchanged.
                string folderPath = GetOriginalLocationFolderName(workitem.OriginalLocation);
                if (!originalFolderFilter.IsFiltering(folderPath))
                {
                    return false;
                }
            }

            if (receiverFilter != null)
            {
                Delivery delivery = null;
                // Items in preparation, outbox, e-mail and FTP send folders are matched against
                // their pending send reservation; items in any other folder against the last
                // delivery sent.
                switch (this.folderType)
                {
                    case FolderType.AillfULPreparationFolder:
                    case FolderType.DownloadPreparationFolder:
                    case FolderType.DictationOutBox:
                    case FolderType.DictationEmail:
                    case FolderType.DictationFTP:
                    case FolderType.ServerPreparationFolder:
                        delivery = workitem.SendReservationInfo;
                        break;
                    default:
                        delivery = workitem.LastSentInfo;
                        break;
                }
                // One matching recipient is enough: To is searched first, then Cc, then Bcc, and
                // the search stops at the first match.
                bool Found = false;
                // Mail info takes precedence; FTP profiles are searched only when EMail is null. A
                // null delivery, or one with neither, leaves Found false and the item hidden.
                if (delivery != null && delivery.EMail != null)
                {
                    if (delivery.EMail.To != null)
                    {
                        foreach (EMailAddress to in delivery.EMail.To)
                        {
                            if (receiverFilter.IsFiltering(to.DispName))
                            {
                                Found = true;
                                break;
                            }
                        }
                    }
                    if (!Found)
                    {
                        if (delivery.EMail.Cc != null)
                        {
                            foreach (EMailAddress to in delivery.EMail.Cc)
                            {
                                if (receiverFilter.IsFiltering(to.DispName))
                                {
                                    Found = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (!Found)
                    {
                        if (delivery.EMail.Bcc != null)
                        {
                            foreach (EMailAddress to in delivery.EMail.Bcc)
                            {
                                if (receiverFilter.IsFiltering(to.DispName))
                                {
                                    Found = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (delivery != null && delivery.FTP != null)
                {
                    // For FTP deliveries each profile's Name is compared.
                    foreach (FTPProfile to in delivery.FTP.Profiles)
                    {
                        if (receiverFilter.IsFiltering(to.Name))
                        {
                            Found = true;
                            break;
                        }
                    }
                }

                if (!Found)
                {
                    return false;
                }
            }


            if (sentDateFilter != null)
            {
                // Same folder-type choice of delivery as the receiver filter above.
                Delivery delivery = null;
                switch (this.folderType)
                {
                    case FolderType.AillfULPreparationFolder:
                    case FolderType.DownloadPreparationFolder:
                    case FolderType.DictationOutBox:
                    case FolderType.DictationEmail:
                    case FolderType.DictationFTP:
                    case FolderType.ServerPreparationFolder:
                        delivery = workitem.SendReservationInfo;
                        break;
                    default:
                        delivery = workitem.LastSentInfo;
                        break;
                }
                // An item without the chosen delivery is hidden regardless of the date range.
                if (delivery == null || !sentDateFilter.IsFiltering(delivery.DelivDate))
                {
                    return false;
                }
            }

            if (licenseFilter != null)
            {
                if (!licenseFilter.IsFiltering(workitem.LicenseID))
                {
                    return false;
                }
            }

            if (senderFilter != null)
            {
                // Sender matching uses the received delivery: the From value for mail, the Profile
                // value for FTP; with neither, the item is hidden.
                Delivery delivery = workitem.ReceiveInfo;
                bool Found = false;
                if (delivery != null && delivery.EMail != null)
                {
                    if (delivery.EMail.From != null)
                    {
                        if (senderFilter.IsFiltering(delivery.EMail.From))
                        {
                            Found = true;
                        }
                    }
                }
                else if (delivery != null && delivery.FTP != null)
                {
                    if (senderFilter.IsFiltering(delivery.FTP.Profile))
                    {
                        Found = true;
                    }
                }
                if (!Found)
                {
                    return false;
                }
            }

            if (receivedDateFilter != null)
            {
                Delivery delivery = workitem.ReceiveInfo;
                // An item with no received info is hidden by an active received-date filter.
                if (delivery == null || !receivedDateFilter.IsFiltering(delivery.DelivDate))
                {
                    return false;
                }
            }

            if (jobNumberFilter != null)
            {
                if (!jobNumberFilter.IsFiltering(workitem.JobNumber))
                {
                    return false;
                }
            }

            if (destinationFilter != null)
            {
                // Items without received info, or with an empty source folder path, pass the
                // destination filter; as this is the final check, returning true here shows the
                // item.
                if (workitem.ReceiveInfo == null)
                {
                    return true;
                }

                if (string.IsNullOrEmpty(workitem.ReceiveInfo.SourceFolderPath))
                {
                    return true;
                }

                bool Found = false;
                if (workitem.ReceiveInfo.EMail != null)
                {
                    List<string> name = null;
                    // The helper's bool result is not checked; the loop runs over whatever names
                    // it split, and an empty list leaves Found false and hides the item.
                    GetMailNameForDestination(workitem.ReceiveInfo.SourceFolderPath, out name);
                    foreach (string destinationName in name)
                    {
                        if (destinationFilter.IsFiltering(destinationName))
                        {
                            Found = true;
                            break;
                        }
                    }
                }
                else if (workitem.ReceiveInfo.FTP != null)
                {
                    List<string> name = null;
                    // FTP source paths are split only on ", ", with no section labels.
                    GetFtpNameForDestination(workitem.ReceiveInfo.SourceFolderPath, out name);
                    foreach (string destinationName in name)
                    {
                        if (destinationFilter.IsFiltering(destinationName))
                        {
                            Found = true;
                            break;
                        }
                    }
                }
                else
                {
                    // Received info that is neither mail nor FTP is matched on the whole source
                    // folder path.
                    if (destinationFilter.IsFiltering(workitem.ReceiveInfo.SourceFolderPath))
                    {
                        Found = true;
                    }
                }
                if (!Found)
                {
                    return false;
                }
            }
            // Reached only when every active filter accepted the item.
            return true;
        }
        #endregion

        #region 内部クラス共通メソッド
        /// <summary>
        /// Turns a file path into the display name of its directory when folderPathToNameTable
        /// knows that directory, otherwise returns the path unchanged.
        /// </summary>
        private string GetOriginalLocationFolderName(string path)
        {
            // Null or empty input is returned as is.
            if(string.IsNullOrEmpty(path))
            {
                return path;
            }
            // Example: "C:\Work\Out\a.ds2" gives the key "c:\work\out"; the lookup succeeds only
            // if the table stores that lowercase form.
            string dirPath = Path.GetDirectoryName(path).ToLower();
            string name = path;
            // Without a table entry the full path, not just the directory, is returned.
            if (folderPathToNameTable.ContainsKey(dirPath))
            {
                name = folderPathToNameTable[dirPath];
            }
            return name;

        }
        #endregion
    }
}
