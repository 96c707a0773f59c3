using System;
using System.Collections.Generic;
using System.Text;
using DSS.DictationXMLLib;
using DSS.DssFormat;
#region function items
using DSS.FileOperationLib;
using DSS.UtilityLib;
#endregion

namespace DSS.DictationLib
{
    /// <summary>
    /// Document class
    /// </summary>
    public class Document : IWorkItem
    {
        protected string fileName;
        protected string filePath;
        protected Guid myGUID;
        protected int priorityLevel;
        protected DssPriorityStatus priorityStatus;
        protected Delivery sendReservationInfo;
        protected Delivery lastSentInfo;
        protected Delivery receiveInfo;
        protected DictationProcess dictationProcess = DictationProcess.Unknown;
        protected DictationStatus dictationStatus =  DictationStatus.Unknown;
        protected DssEncryptStatus encryptedStatus;
        protected string instructionCommentName;
        protected string workTypeID;
        protected DateTime completedDate;
        protected DateTime downloadDate;
        protected DateTime deletedDate;
        protected DateTime backupDate;
        protected int recordingTime;
        protected long fileSize;
        protected Queue<DssOptionItem> optioinItem;
        protected List<int> indexMark;
        protected DateTime transcriptionStartedDate;
        protected DateTime transcriptionCompletedDate;
        protected DateTime forwardDate;
        protected DateTime lastMovedDate;
        protected int jobNumber;
        public List<DssVerbalComment> verbalComment;
        /// <summary>
        /// Zero, the enum's default value.
        /// </summary>
        protected LocationStatus locationStatus = 0;
        protected string linkFilePath;
        protected UserInfo author;
        protected UserInfo transcriptionist;
        protected Queue<EditJobHistory> editHistory;
        protected DssLicenseID licenseID;
        protected string authorID;
        protected DssObjectWord objectWord;
        protected string originalLocation;
        protected bool readOnly;
        protected string typistID;
        protected DssQualityDetail qualityDetail;
        protected string notes;
        protected int playbackPosition;
        protected UserInfo offlineTranscriptionist;
        protected string vrWorkDoc;
        protected bool recognitionDone;
        protected bool isAdaptationData;
        protected uint transcriptionDuration;

        #region constructor

        /// <summary>
        ///　constructor
        /// </summary>
        public Document()
        {
        }

        /// <summary>
        ///　constructor
        /// </summary>
        /// <param name="srcDictation">information source</param>
        public Document(Dictation srcDictation)
        {
        }
        #endregion

        #region property

        /// <summary>
        /// an accessor of the work item kind
        /// </summary>
        public WorkItemKind ObjectKind
        {
            // Always Document, whatever the stored fields hold.
            get { return WorkItemKind.Document; }
        }

        /// <summary>
        /// an accessor of the document file name
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// an accessor of the document file full path name
        /// </summary>
        public string FilePath
        {
            get
            {
                // FolderPath always returns "", so a separator is appended only when it is not
                // empty.
                StringBuilder filePathName = new StringBuilder();

                filePathName.Append(FolderPath);
                if (FolderPath.Length > 0 && FolderPath[FolderPath.Length - 1] != '\\')
                {
                    filePathName.Append("\\");
                }

                filePathName.Append(FileName);

                return filePathName.ToString();
            }
        }

        /// <summary>
        /// an accessor of the document file path name
        /// </summary>
        public string FolderPath
        {
            // Always empty; the setter discards the value, and the filePath field is never read
            // here.
            get { return ""; }
            set { }
        }

        /// <summary>
        /// an accessor of the dictation file format
        /// </summary>
        public DssFileFormat FileFormat
        {
            get { return DssFileFormat.Unknown; }
            set { }
        }

        /// <summary>
        /// an accessor of the GUID
        /// </summary>
        public Guid GUID
        {
            // The setter discards the value, so GUID stays at myGUID, which is Guid.Empty unless
            // set elsewhere.
            get { return myGUID; }
            set { }
        }

        /// <summary>
        /// an accessor of the priority level
        /// </summary>
        public int PriorityLevel
        {
            get { return priorityLevel; }
            set { }
        }

        /// <summary>
        /// an accessor of the dictation priority status
        /// </summary>
        public DssPriorityStatus PriorityStatus
        {
            get { return priorityStatus; }
            set { }
        }

        /// <summary>
        /// an accessor of the voice recognition detail
        /// </summary>
        public bool VoiceRecognition
        {
            // Always false; the setter is ignored.
            get { return false; }
            set { }
        }

        /// <summary>
        /// an accessor of the schedule to send information
        /// </summary>
        public Delivery SendReservationInfo
        {
            get { return sendReservationInfo; }
            set { sendReservationInfo = value; }
        }

        /// <summary>
        /// an accessor of the last sent information
        /// </summary>
        public Delivery LastSentInfo
        {
            get { return lastSentInfo; }
            set { lastSentInfo = value; }
        }

        /// <summary>
        /// an accessor of the received information
        /// </summary>
        public Delivery ReceiveInfo
        {
            get { return receiveInfo; }
            set { receiveInfo = value; }
        }

        /// <summary>
        /// an accessor of the encrypt status
        /// </summary>
        public bool IsEncrypted
        {
            // True only for the Encrypted status; any other status reads as false.
            get
            {
                bool ret = false;

                if (encryptedStatus == DssEncryptStatus.Encrypted)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }

                return ret;
            }
            set
            {
                // false stores the enum's default value rather than a particular "not encrypted"
                // member, so the previous status is not kept.
                encryptedStatus = value ? DssEncryptStatus.Encrypted : default(DssEncryptStatus);
            }
        }

        /// <summary>
        /// an accessor of the instruction comment's name
        /// </summary>
        public string InstructionCommentName
        {
            get { return instructionCommentName; }
            set { }
        }

        /// <summary>
        /// an accessor of the work type ID
        /// </summary>
        public string WorkTypeID
        {
            get { return workTypeID; }
            set { }
        }

        /// <summary>
        /// an accessor of the created date
        /// </summary>
        public DateTime CreatedDate
        {
            // Returns a fixed date whatever is assigned; the setter does nothing.
            get { return new DateTime(2007, 10, 12); }
            set { }
        }

        /// <summary>
        /// an accessor of the deleted date
        /// </summary>
        public DateTime DeletedDate
        {
            get { return deletedDate; }
            set { }
        }

        /// <summary>
        /// an accessor of the dictation process
        /// </summary>
        public DictationProcess DictationProcess
        {
            get { return dictationProcess; }
            set { }
        }

        /// <summary>
        /// an accessor of the dictation status
        /// </summary>
        public DictationStatus DictationStatus
        {
            get { return dictationStatus; }
            set { }
        }

        /// <summary>
        /// an accessor of the file size
        /// </summary>
        public long FileSize
        {
            get { return fileSize; }
            set { }
        }

        /// <summary>
        /// an accessor of the option information
        /// </summary>
        public Queue<DssOptionItem> OptionItemData
        {
            get { return optioinItem; }
            set { }
        }

        /// <summary>
        /// an accessor of the job started date
        /// </summary>
        public DateTime TranscriptionStartedDate
        {
            get { return transcriptionStartedDate; }
            set { }
        }

        /// <summary>
        /// an accessor of the job completed date
        /// </summary>
        public DateTime TranscriptionCompletedDate
        {
            get { return transcriptionCompletedDate; }
            set { }
        }

        /// <summary>
        /// an accessor of the link file path
        /// </summary>
        public string LinkFilePath
        {
            get { return linkFilePath; }
            set { }
        }

        /// <summary>
        /// an accessor of the author information
        /// </summary>
        public UserInfo Author
        {
            get { return author; }
            set { }
        }

        /// <summary>
        /// an accessor of the transcriptionist infomation
        /// </summary>
        public UserInfo Transcriptionist
        {
            get { return transcriptionist; }
            set { }
        }

        /// <summary>
        /// an accessor of the author ID information
        /// </summary>
        public string AuthorID
        {
            get { return authorID; }
            set { }
        }

        /// <summary>
        /// an accessor of the object category information
        /// </summary>
        public DssObjectWord ObjectWord
        {
            get { return objectWord; }
            set { }
        }

        /// <summary>
        /// an accessor of the lock status
        /// </summary>
        public bool IsLocked
        {
            // Backed by readOnly; this setter is one of the few that stores its value.
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>
        /// an accessor of the typist ID information
        /// </summary>
        public string TypistID
        {
            get { return typistID; }
            set { }
        }

        /// <summary>
        /// an accessor of the completed date
        /// </summary>
        public DateTime CompletedDate
        {
            get { return completedDate; }
            set { }
        }

        /// <summary>
        /// an accessor of the download date
        /// </summary>
        public DateTime DownloadDate
        {
            get { return downloadDate; }
            set { }
        }

        /// <summary>
        /// an accessor of the backup date
        /// </summary>
        public DateTime BackupDate
        {
            get { return backupDate; }
            set { }
        }

        /// <summary>
        /// an accessor of the record time
        /// </summary>
        public int RecordingTime
        {
            get { return recordingTime; }
            set { }
        }

        /// <summary>
        /// an accessor of the index mark
        /// </summary>
        public List<int> IndexMark
        {
            get { return indexMark; }
            set { }
        }

        /// <summary>
        /// an accessor of the edit history
        /// </summary>
        public Queue<EditJobHistory> EditHistory
        {
            get { return editHistory; }
            set { }
        }

        /// <summary>
        /// an accessor of the license ID
        /// </summary>
        public DssLicenseID LicenseID
        {
            get { return licenseID; }
            set { }
        }

        /// <summary>
        /// an accessor of the original location
        /// </summary>
        public string OriginalLocation
        {
            get { return originalLocation; }
            set { }
        }

        /// <summary>
        /// accessor of the quality detail information
        /// </summary>
        public DssQualityDetail QualityDetail
        {
            get { return qualityDetail; }
            set { }
        }

        /// <summary>
        /// an accessor of the note information
        /// </summary>
        public string Notes
        {
            get { return notes; }
            set { }
        }

        /// <summary>
        /// an accessor of the playback position
        /// </summary>
        public int PlaybackPosition
        {
            get { return playbackPosition; }
            set { }
        }

        /// <summary>
        /// an accessor of the forward date
        /// </summary>
        public DateTime ForwardDate
        {
            get { return forwardDate; }
            set { }
        }

        /// <summary>
        /// an accessor of the last moved date
        /// </summary>
        public DateTime LastMovedDate
        {
            get { return lastMovedDate; }
            // One of the few setters that stores its value; most others discard it.
            set { lastMovedDate = value; }
        }

        /// <summary>
        /// an accessor of the job number
        /// </summary>
        public int JobNumber
        {
            get { return jobNumber; }
            set { }
        }

        /// <summary>
        /// an accessor of the verbal comment
        /// </summary>
        public List<DssVerbalComment> VerbalComment
        {
            // Returns the list that is also exposed as the public verbalComment field, so both
            // refer to the same list.
            get { return verbalComment; }
            set { }
        }

        /// <summary>
        /// an accessor of the dss location
        /// </summary>
        public LocationStatus Location
        {
            get { return locationStatus; }
            set { }
        }

        /// <summary>
        /// an accessor of the working document of the speech recognition
        /// </summary>
        public string VRWorkDoc
        {
            get { return vrWorkDoc; }
            set { }
        }

        /// <summary>
        /// an accessor of whether the speech recognition is done
        /// </summary>
        public bool RecognitionDone
        {
            get { return recognitionDone; }
            set { }
        }

        /// <summary>
        /// an accessor of whether the document is adaptation data
        /// </summary>
        public bool IsAdaptationData
        {
            get { return isAdaptationData; }
            set { }
        }

        /// <summary>
        /// an accessor of the duration of the transcription
        /// </summary>
        public uint TranscriptionDuration
        {
            get { return transcriptionDuration; }
            set { }
        }
        #endregion
    }
}
