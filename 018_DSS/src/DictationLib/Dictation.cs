using System;
using System.Collections.Generic;
using System.Text;
using DSS.DictationXMLLib;
using DSS.DssFormat;
#region function items
using DSS.UtilityLib;
#endregion

namespace DSS.DictationLib
{
    /// <summary>
    /// Exposes a dictation's properties read-only by forwarding each one to a WorkItemProperties
    /// instance.
    /// </summary>
    public class Dictation : IWorkItem
    {
        /// <summary>
        /// Never assigned in the code shown, so every forwarding accessor reads through this field
        /// and depends on it being set before use.
        /// </summary>
        private WorkItemProperties myProperrties;

        /// <summary>
        /// constructor
        /// </summary>
        public Dictation()
        {
        }

        #region property

        /// <summary>
        /// Unlike Document, which always reports Document, the kind here comes from the stored
        /// properties.
        /// </summary>
        public WorkItemKind ObjectKind
        {
            get { return myProperrties.ObjectKind; }
        }

        /// <summary>
        /// an accessor of the file name
        /// </summary>
        public string FileName
        {
            get { return myProperrties.FileName; }
        }

        /// <summary>
        /// an accessor of the file full path name
        /// </summary>
        public string FilePath
        {
            // Joins FolderPath and FileName with exactly one backslash; for example "C:\Dict" and
            // "a.dss" give "C:\Dict\a.dss", and "C:\Dict\" gives the same.
            get
            {
                StringBuilder filePathName = new StringBuilder();
                filePathName.Append(FolderPath);
                // Reads the last character, so an empty FolderPath throws IndexOutOfRangeException
                // here rather than returning a bare file name.
                if (FolderPath[FolderPath.Length - 1] != '\\')
                {
                    filePathName.Append("\\");
                }
                filePathName.Append(FileName);

                return filePathName.ToString();
            }
        }

        /// <summary>
        /// an accessor of the file path name
        /// </summary>
        public string FolderPath
        {
            get { return myProperrties.FolderPath; }
        }
        /// <summary>
        /// an accessor of the dictation file format
        /// </summary>
        public DssFileFormat FileFormat
        {
            // Always Unknown; the stored properties are not consulted for the format.
            get { return DssFileFormat.Unknown; }
        }

        /// <summary>
        /// an accessor of the GUID
        /// </summary>
        public Guid GUID
        {
            get { return myProperrties.GUID; }
        }

        /// <summary>
        /// an accessor of the priority level
        /// </summary>
        public int PriorityLevel
        {
            get { return myProperrties.PriorityLevel; }
        }

        /// <summary>
        /// an accessor of the dictation priority status
        /// </summary>
        public DssPriorityStatus PriorityStatus
        {
            get { return myProperrties.PriorityStatus; }
        }

        /// <summary>
        /// an accessor of the voice recognition flag
        /// </summary>
        public bool VoiceRecognition
        {
            get { return myProperrties.VoiceRecognition; }
        }

        /// <summary>
        /// an accessor of the schedule to send information
        /// </summary>
        public Delivery SendReservationInfo
        {
            get { return myProperrties.SendReservationInfo; }
        }

        /// <summary>
        /// an accessor of the last sent information
        /// </summary>
        public Delivery LastSentInfo
        {
            get { return myProperrties.LastSentInfo; }
        }

        /// <summary>
        /// an accessor of the received information
        /// </summary>
        public Delivery ReceiveInfo
        {
            get { return myProperrties.ReceiveInfo; }
        }

        /// <summary>
        /// an accessor of the encrypt status
        /// </summary>
        public bool IsEncrypted
        {
            get { return myProperrties.IsEncrypted; }
        }

        /// <summary>
        /// an accessor of the instruction comment's name
        /// </summary>
        public string InstructionCommentName
        {
            get { return myProperrties.InstructionCommentName; }
        }

        /// <summary>
        /// an accessor of the work type ID
        /// </summary>
        public string WorkTypeID
        {
            get { return myProperrties.WorkTypeID; }
        }

        /// <summary>
        /// an accessor of the created date
        /// </summary>
        public DateTime CreatedDate
        {
            get { return myProperrties.CreatedDate; }
        }

        /// <summary>
        /// an accessor of the completed date
        /// </summary>
        public DateTime CompletedDate
        {
            get { return myProperrties.CompletedDate; }
        }

        /// <summary>
        /// an accessor of the download date
        /// </summary>
        public DateTime DownloadDate
        {
            get { return myProperrties.DownloadDate; }
        }

        /// <summary>
        /// an accessor of the deleted date
        /// </summary>
        public DateTime DeletedDate
        {
            get { return myProperrties.DeletedDate; }
        }

        /// <summary>
        /// an accessor of the backup date
        /// </summary>
        public DateTime BackupDate
        {
            get { return myProperrties.BackupDate; }
        }

        /// <summary>
        /// an accessor of the dictation process
        /// </summary>
        public DictationProcess DictationProcess
        {
            get { return myProperrties.DictationProcess; }
        }

        /// <summary>
        /// an accessor of the dictation status
        /// </summary>
        public DictationStatus DictationStatus
        {
            get { return myProperrties.DictationStatus; }
        }

        /// <summary>
        /// an accessor of the recording time
        /// </summary>
        public int RecordingTime
        {
            get { return myProperrties.RecordingTime; }
        }

        /// <summary>
        /// an accessor of the file size
        /// </summary>
        public Int64 FileSize
        {
            get { return myProperrties.FileSize; }
        }

        /// <summary>
        /// an accessor of the option information
        /// </summary>
        public Queue<DssOptionItem> OptionItemData
        {
            // Returns the stored queue itself, so callers that dequeue or enqueue change the
            // dictation's data.
            get { return myProperrties.OptionItemData; }
        }

        /// <summary>
        /// an accessor of the index mark
        /// </summary>
        public List<int> IndexMark
        {
            // Returns the stored list, so edits by the caller are seen by every other reader.
            get { return myProperrties.IndexMark; }
        }

        /// <summary>
        /// an accessor of the job started date
        /// </summary>
        public DateTime TranscriptionStartedDate
        {
            get { return myProperrties.TranscriptionStartedDate; }
        }

        /// <summary>
        /// an accessor of the job completed date
        /// </summary>
        public DateTime TranscriptionCompletedDate
        {
            get { return myProperrties.TranscriptionCompletedDate; }
        }

        /// <summary>
        /// an accessor of the job forward date
        /// </summary>
        public DateTime ForwardDate
        {
            get { return myProperrties.ForwardDate; }
        }

        /// <summary>
        /// an accessor of the file's last moved date
        /// </summary>
        public DateTime LastMovedDate
        {
            get { return myProperrties.LastMovedDate; }
        }

        /// <summary>
        /// an accessor of the job number
        /// </summary>
        public int JobNumber
        {
            get { return myProperrties.JobNumber; }
        }

        /// <summary>
        /// an accessor of the verbal comment
        /// </summary>
        public List<DssVerbalComment> VerbalComment
        {
            get { return myProperrties.VerbalComment; }
        }

        /// <summary>
        /// an accessor of the dss location
        /// </summary>
        public LocationStatus Location
        {
            get { return myProperrties.Location; }
        }

        /// <summary>
        /// an accessor of the link file path
        /// </summary>
        public string LinkFilePath
        {
            get { return myProperrties.LinkFilePath; }
        }

        /// <summary>
        /// an accessor of the author information
        /// </summary>
        public UserInfo Author
        {
            get { return myProperrties.Author; }
        }

        /// <summary>
        /// an accessor of the transcriptionist infomation
        /// </summary>
        public UserInfo Transcriptionist
        {
            get { return myProperrties.Transcriptionist; }
        }

        /// <summary>
        /// an accessor of EditHistory
        /// </summary>
        public Queue<EditJobHistory> EditHistory
        {
            get { return myProperrties.EditHistory; }
        }

        /// <summary>
        /// an accessor of the license ID information
        /// </summary>
        public DssLicenseID LicenseID
        {
            get { return myProperrties.LicenseID; }
        }

        /// <summary>
        /// an accessor of the author ID information
        /// </summary>
        public string AuthorID
        {
            get { return myProperrties.AuthorID; }
        }

        /// <summary>
        /// an accessor of the object category information
        /// </summary>
        public DssObjectWord ObjectWord
        {
            get { return myProperrties.ObjectWord; }
        }

        /// <summary>
        /// original location
        /// </summary>
        public string OriginalLocation
        {
            get { return myProperrties.OriginalLocation; }
        }

        /// <summary>
        /// Offline Tag
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return myProperrties.IsLocked;
            }
        }

        /// <summary>
        /// typist ID
        /// </summary>
        public string TypistID
        {
            get { return myProperrties.TypistID; }
        }

        /// <summary>
        /// information quality detail
        /// </summary>
        public DssQualityDetail QualityDetail
        {
            get { return myProperrties.QualityDetail; }
        }

        /// <summary>
        /// information note
        /// </summary>
        public string Notes
        {
            get { return myProperrties.Notes; }
        }

        /// <summary>
        /// Forwarded like the other accessors; it has no setter, so the position can only change
        /// through the stored properties.
        /// </summary>
        public int PlaybackPosition
        {
            get
            {
                return myProperrties.PlaybackPosition;
            }
        }

        /// <summary>
        /// the working document of the speech recognition
        /// </summary>
        public string VRWorkDoc
        {
            get { return myProperrties.VRWorkDoc; }
        }

        /// <summary>
        /// whether the speech recognition is done
        /// </summary>
        public bool RecognitionDone
        {
            get { return myProperrties.RecognitionDone; }
        }

        /// <summary>
        /// whether the dictation is adaptation data
        /// </summary>
        public bool IsAdaptationData
        {
            get { return myProperrties.IsAdaptationData; }
        }

        /// <summary>
        /// the duration of the transcription
        /// </summary>
        public uint TranscriptionDuration
        {
            get { return myProperrties.TranscriptionDuration; }
        }
        #endregion
    }
}
