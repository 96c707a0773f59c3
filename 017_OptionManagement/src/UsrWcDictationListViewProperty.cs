/*
 * Exposes each dictation list view item as a uint property whose getter and setter share one
 * relative XPath constant. Reads go through GetItem, which hands the path to the inherited
 * getValue and parses the text, so every getter returns a number even when the element is absent
 * or malformed. Writes format the uint as decimal text and pass it, with the same path, to the
 * inherited setValue. The class has no fields besides constants, so every get calls getValue again
 * rather than using a cached value.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Main window: properties of the dictation list view
    /// Each item is the display state of one dictation property, read relative to the list view property node as
    /// &lt;group&gt;/&lt;item&gt; (general, transcription, process_information, job_data, email_ftp).
    /// A missing or non-numeric value reads as int.MaxValue, as in UsrWcDocumentListViewProperty.
    /// </summary>
    public class UsrWcDictationListViewProperty : XmlRefData
    {
        /// <summary>
        /// Each path is relative to the node handed to the constructor, and both accessors of one
        /// property use it, so editing a string moves reads and writes together. Settings stored
        /// under the old element would then read back as the GetItem sentinel.
        /// </summary>
        private const string strEmailFtpForwardedDateXPath = "email_ftp/forwarded_date";
        private const string strEmailFtpReceivedDateXPath = "email_ftp/received_date";
        private const string strEmailFtpReceiverXPath = "email_ftp/receiver";
        private const string strEmailFtpSenderDateXPath = "email_ftp/sender_date";
        private const string strEmailFtpSentDateXPath = "email_ftp/sent_date";
        private const string strGeneralAudioFormatXPath = "general/audio_format";
        private const string strGeneralCompletedXPath = "general/completed";
        private const string strGeneralCreatedXPath = "general/created";
        private const string strGeneralDssLicenseXPath = "general/dss_license";
        private const string strGeneralEncryptedXPath = "general/encrypted";
        private const string strGeneralFileFormatXPath = "general/file_format";
        private const string strGeneralFileNameXPath = "general/file_name";
        private const string strGeneralFileSizeXPath = "general/file_size";
        private const string strGeneralInstructionCommentXPath = "general/instruction_comment";
        private const string strGeneralLengthXPath = "general/length";
        private const string strGeneralLocationXPath = "general/location";
        private const string strGeneralLockedXPath = "general/locked";
        private const string strJobDataAuthorXPath = "job_data/author";
        private const string strJobDataCommentXPath = "job_data/comment";
        private const string strJobDataJobNumberXPath = "job_data/job_number";
        /// <summary>
        /// The option item paths are ordered as strings, which places option_item10 between
        /// option_item1 and option_item2, while the elements themselves are numbered 1 to 10.
        /// </summary>
        private const string strJobDataOptionItem1XPath = "job_data/option_item1";
        private const string strJobDataOptionItem10XPath = "job_data/option_item10";
        private const string strJobDataOptionItem2XPath = "job_data/option_item2";
        private const string strJobDataOptionItem3XPath = "job_data/option_item3";
        private const string strJobDataOptionItem4XPath = "job_data/option_item4";
        private const string strJobDataOptionItem5XPath = "job_data/option_item5";
        private const string strJobDataOptionItem6XPath = "job_data/option_item6";
        private const string strJobDataOptionItem7XPath = "job_data/option_item7";
        private const string strJobDataOptionItem8XPath = "job_data/option_item8";
        private const string strJobDataOptionItem9XPath = "job_data/option_item9";
        private const string strJobDataPriorityXPath = "job_data/priority";
        private const string strJobDataPriorityLevelXPath = "job_data/priority_level";
        private const string strJobDataWorkTypeXPath = "job_data/work_type";
        private const string strProcessInformationBackupedDateXPath = "process_information/backuped_date";
        private const string strProcessInformationDeletedDateXPath = "process_information/deleted_date";
        private const string strProcessInformationDownloadedXPath = "process_information/downloaded";
        private const string strProcessInformationOriginalLocationXPath = "process_information/original_location";
        private const string strProcessInformationProcessStatusXPath = "process_information/process_status";
        private const string strProcessInformationVoiceRecognitionXPath = "process_information/voice_recognition";
        private const string strTranscriptionDocumentXPath = "transcription/document";
        private const string strTranscriptionTranscriptionCompletedXPath = "transcription/transcription_completed";
        private const string strTranscriptionTranscriptionStartedXPath = "transcription/transcription_started";
        private const string strTranscriptionTranscriptionistXPath = "transcription/transcriptionist";

        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcDictationListViewProperty(XmlNode xmlNode)
            : base(xmlNode)
        {
        }

        /// <summary>
        /// Shared read path for every property: it fetches the text at xpath and converts it, so a
        /// bad value in one element affects only that property. Because the return type is uint,
        /// the int.MaxValue sentinel arrives as 2147483647, not as uint.MaxValue, and a stored
        /// 2147483647 cannot be told apart from a missing or broken entry.
        /// </summary>
        private uint GetItem(string xpath)
        {
            uint value;
            // TryParse returns false instead of throwing for null or for text like "-1", "abc" or
            // "4294967296" (one past the uint range), so each of those takes the sentinel branch;
            // "42" parses and returns 42.
            if (!uint.TryParse(getValue(xpath), out value))
            {
                // int.MaxValue is implicitly converted to uint here, so callers detect an unset
                // item by comparing with (uint)int.MaxValue, that is 2147483647.
                return int.MaxValue;
            }
            // This is reached only when parsing succeeded, so any value from 0 to 4294967295 is
            // returned unchanged.
            return value;
        }

        /// <summary>
        /// Every property below repeats this shape: the getter reads through GetItem and the setter
        /// writes value.ToString(), both with the same constant. Setting 7 therefore stores the
        /// text "7", and a later get parses it back to 7.
        /// </summary>
        public uint uiEmailFtpForwardedDate
        {
            get { return GetItem(strEmailFtpForwardedDateXPath); }
            // No range check is made on write, and any uint is accepted, including 2147483647,
            // which reads back identical to the not-set sentinel.
            set { setValue(strEmailFtpForwardedDateXPath, value.ToString()); }
        }

        public uint uiEmailFtpReceivedDate
        {
            get { return GetItem(strEmailFtpReceivedDateXPath); }
            set { setValue(strEmailFtpReceivedDateXPath, value.ToString()); }
        }

        public uint uiEmailFtpReceiver
        {
            get { return GetItem(strEmailFtpReceiverXPath); }
            set { setValue(strEmailFtpReceiverXPath, value.ToString()); }
        }

        /// <summary>
        /// The email_ftp paths sit under one group element, but each property addresses its own
        /// child, so a missing or malformed child affects only its own getter.
        /// </summary>
        public uint uiEmailFtpSenderDate
        {
            get { return GetItem(strEmailFtpSenderDateXPath); }
            set { setValue(strEmailFtpSenderDateXPath, value.ToString()); }
        }

        public uint uiEmailFtpSentDate
        {
            get { return GetItem(strEmailFtpSentDateXPath); }
            set { setValue(strEmailFtpSentDateXPath, value.ToString()); }
        }

        public uint uiGeneralAudioFormat
        {
            get { return GetItem(strGeneralAudioFormatXPath); }
            set { setValue(strGeneralAudioFormatXPath, value.ToString()); }
        }

        /// <summary>
        /// Items are read and written one element at a time, so changing several of them means one
        /// setValue call per property, not a batch update.
        /// </summary>
        public uint uiGeneralCompleted
        {
            get { return GetItem(strGeneralCompletedXPath); }
            set { setValue(strGeneralCompletedXPath, value.ToString()); }
        }

        public uint uiGeneralCreated
        {
            get { return GetItem(strGeneralCreatedXPath); }
            set { setValue(strGeneralCreatedXPath, value.ToString()); }
        }

        public uint uiGeneralDssLicense
        {
            get { return GetItem(strGeneralDssLicenseXPath); }
            set { setValue(strGeneralDssLicenseXPath, value.ToString()); }
        }

        public uint uiGeneralEncrypted
        {
            get { return GetItem(strGeneralEncryptedXPath); }
            set { setValue(strGeneralEncryptedXPath, value.ToString()); }
        }

        public uint uiGeneralFileFormat
        {
            get { return GetItem(strGeneralFileFormatXPath); }
            set { setValue(strGeneralFileFormatXPath, value.ToString()); }
        }

        /// <summary>
        /// Like every other item, file_name holds a number for its display state, not the
        /// dictation's file name, which is why it is typed uint.
        /// </summary>
        public uint uiGeneralFileName
        {
            get { return GetItem(strGeneralFileNameXPath); }
            set { setValue(strGeneralFileNameXPath, value.ToString()); }
        }

        public uint uiGeneralFileSize
        {
            get { return GetItem(strGeneralFileSizeXPath); }
            set { setValue(strGeneralFileSizeXPath, value.ToString()); }
        }

        public uint uiGeneralInstructionComment
        {
            get { return GetItem(strGeneralInstructionCommentXPath); }
            set { setValue(strGeneralInstructionCommentXPath, value.ToString()); }
        }

        public uint uiGeneralLength
        {
            get { return GetItem(strGeneralLengthXPath); }
            set { setValue(strGeneralLengthXPath, value.ToString()); }
        }

        public uint uiGeneralLocation
        {
            get { return GetItem(strGeneralLocationXPath); }
            set { setValue(strGeneralLocationXPath, value.ToString()); }
        }

        public uint uiGeneralLocked
        {
            get { return GetItem(strGeneralLockedXPath); }
            set { setValue(strGeneralLockedXPath, value.ToString()); }
        }

        public uint uiJobDataAuthor
        {
            get { return GetItem(strJobDataAuthorXPath); }
            set { setValue(strJobDataAuthorXPath, value.ToString()); }
        }

        public uint uiJobDataComment
        {
            get { return GetItem(strJobDataCommentXPath); }
            set { setValue(strJobDataCommentXPath, value.ToString()); }
        }

        public uint uiJobDataJobNumber
        {
            get { return GetItem(strJobDataJobNumberXPath); }
            set { setValue(strJobDataJobNumberXPath, value.ToString()); }
        }

        /// <summary>
        /// The ten option items are independent elements with no indexer. Code that loops over them
        /// must name each property, and the order here follows the string ordering of the
        /// constants.
        /// </summary>
        public uint uiJobDataOptionItem1
        {
            get { return GetItem(strJobDataOptionItem1XPath); }
            set { setValue(strJobDataOptionItem1XPath, value.ToString()); }
        }

        public uint uiJobDataOptionItem10
        {
            get { return GetItem(strJobDataOptionItem10XPath); }
            set { setValue(strJobDataOptionItem10XPath, value.ToString()); }
        }

        public uint uiJobDataOptionItem2
        {
            get { return GetItem(strJobDataOptionItem2XPath); }
            set { setValue(strJobDataOptionItem2XPath, value.ToString()); }
        }

        public uint uiJobDataOptionItem3
        {
            get { return GetItem(strJobDataOptionItem3XPath); }
            set { setValue(strJobDataOptionItem3XPath, value.ToString()); }
        }

        public uint uiJobDataOptionItem4
        {
            get { return GetItem(strJobDataOptionItem4XPath); }
            set { setValue(strJobDataOptionItem4XPath, value.ToString()); }
        }

        public uint uiJobDataOptionItem5
        {
            get { return GetItem(strJobDataOptionItem5XPath); }
            set { setValue(strJobDataOptionItem5XPath, value.ToString()); }
        }

        public uint uiJobDataOptionItem6
        {
            get { return GetItem(strJobDataOptionItem6XPath); }
            set { setValue(strJobDataOptionItem6XPath, value.ToString()); }
        }

        public uint uiJobDataOptionItem7
        {
            get { return GetItem(strJobDataOptionItem7XPath); }
            set { setValue(strJobDataOptionItem7XPath, value.ToString()); }
        }

        public uint uiJobDataOptionItem8
        {
            get { return GetItem(strJobDataOptionItem8XPath); }
            set { setValue(strJobDataOptionItem8XPath, value.ToString()); }
        }

        public uint uiJobDataOptionItem9
        {
            get { return GetItem(strJobDataOptionItem9XPath); }
            set { setValue(strJobDataOptionItem9XPath, value.ToString()); }
        }

        /// <summary>
        /// priority and priority_level are separate elements with separate states, so changing one
        /// leaves the other untouched.
        /// </summary>
        public uint uiJobDataPriority
        {
            get { return GetItem(strJobDataPriorityXPath); }
            set { setValue(strJobDataPriorityXPath, value.ToString()); }
        }

        public uint uiJobDataPriorityLevel
        {
            get { return GetItem(strJobDataPriorityLevelXPath); }
            set { setValue(strJobDataPriorityLevelXPath, value.ToString()); }
        }

        public uint uiJobDataWorkType
        {
            get { return GetItem(strJobDataWorkTypeXPath); }
            set { setValue(strJobDataWorkTypeXPath, value.ToString()); }
        }

        /// <summary>
        /// Names ending in Date, such as backuped_date, still store a single uint state, not a
        /// date. A date string found at this path fails parsing and reads as 2147483647.
        /// </summary>
        public uint uiProcessInformationBackupedDate
        {
            get { return GetItem(strProcessInformationBackupedDateXPath); }
            set { setValue(strProcessInformationBackupedDateXPath, value.ToString()); }
        }

        public uint uiProcessInformationDeletedDate
        {
            get { return GetItem(strProcessInformationDeletedDateXPath); }
            set { setValue(strProcessInformationDeletedDateXPath, value.ToString()); }
        }

        /// <summary>
        /// downloaded is read again on each get through GetItem, and nothing in this class
        /// remembers the last value set.
        /// </summary>
        public uint uiProcessInformationDownloaded
        {
            get { return GetItem(strProcessInformationDownloadedXPath); }
            set { setValue(strProcessInformationDownloadedXPath, value.ToString()); }
        }

        public uint uiProcessInformationOriginalLocation
        {
            get { return GetItem(strProcessInformationOriginalLocationXPath); }
            set { setValue(strProcessInformationOriginalLocationXPath, value.ToString()); }
        }

        public uint uiProcessInformationProcessStatus
        {
            get { return GetItem(strProcessInformationProcessStatusXPath); }
            set { setValue(strProcessInformationProcessStatusXPath, value.ToString()); }
        }

        public uint uiProcessInformationVoiceRecognition
        {
            get { return GetItem(strProcessInformationVoiceRecognitionXPath); }
            set { setValue(strProcessInformationVoiceRecognitionXPath, value.ToString()); }
        }

        /// <summary>
        /// The transcription group follows the same pattern, and its four properties close the
        /// list.
        /// </summary>
        public uint uiTranscriptionDocument
        {
            get { return GetItem(strTranscriptionDocumentXPath); }
            set { setValue(strTranscriptionDocumentXPath, value.ToString()); }
        }

        public uint uiTranscriptionTranscriptionCompleted
        {
            get { return GetItem(strTranscriptionTranscriptionCompletedXPath); }
            set { setValue(strTranscriptionTranscriptionCompletedXPath, value.ToString()); }
        }

        public uint uiTranscriptionTranscriptionStarted
        {
            get { return GetItem(strTranscriptionTranscriptionStartedXPath); }
            set { setValue(strTranscriptionTranscriptionStartedXPath, value.ToString()); }
        }

        /// <summary>
        /// To add an item, add a relative path constant and a property that uses it in both GetItem
        /// and setValue, keeping both accessors on the same constant.
        /// </summary>
        public uint uiTranscriptionTranscriptionist
        {
            get { return GetItem(strTranscriptionTranscriptionistXPath); }
            set { setValue(strTranscriptionTranscriptionistXPath, value.ToString()); }
        }
    }
}
