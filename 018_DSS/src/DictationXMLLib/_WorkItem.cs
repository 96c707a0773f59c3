/*
 * Declares the kinds of work item and a read-only view of one item's file, routing, dates, audio
 * and transcription details. The interface has only getters, so code holding an IWorkItem can read
 * these values but cannot change them through it. How they are filled is left to the implementing
 * class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DSS.PlayerLib;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.DictationXMLLib;

namespace DSS.DictationXMLLib
{
    /// <summary>
    /// Unknown is first and so equals 0, the value an unassigned WorkItemKind field starts with.
    /// </summary>
    public enum WorkItemKind
    {
        Unknown,
        Dictation,
        Document,
        Log,
        SpeechRecognition
    }
    /// <summary>
    /// With no access modifier, the interface is internal and visible only within this assembly.
    /// </summary>
    interface IWorkItem
    {
        WorkItemKind ObjectKind { get; }
        string FileName { get; }
        string FolderPath { get; }
        DssFileFormat FileFormat { get; }
        Guid GUID { get; }
        int PriorityLevel { get; }
        DssPriorityStatus PriorityStatus { get; }
        bool VoiceRecognition { get; }
        Delivery SendReservationInfo { get; }
        Delivery LastSentInfo { get; }
        Delivery ReceiveInfo { get; }
        bool IsEncrypted { get; }
        string InstructionCommentName { get; }
        string WorkTypeID { get; }
        /// <summary>
        /// DateTime is a value type, so none of these dates can be null; an unset date still comes
        /// back as a DateTime.
        /// </summary>
        DateTime CreatedDate { get; }
        DateTime CompletedDate { get; }
        DateTime DownloadDate { get; }
        DateTime DeletedDate { get; }
        DateTime BackupDate { get; }
        DictationProcess DictationProcess { get; }
        DictationStatus DictationStatus { get; }
        int RecordingTime { get; }
        long FileSize { get; }
        Queue<DssOptionItem> OptionItemData { get; }
        List<int> IndexMark { get; }
        //recive
        DateTime TranscriptionStartedDate { get; }
        DateTime TranscriptionCompletedDate { get; }
        DateTime ForwardDate { get; }
        DateTime LastMovedDate { get; }
        int JobNumber { get; }
        List<DssVerbalComment> VerbalComment { get; }

        LocationStatus Location { get; }
        string LinkFilePath { get; }
        string VRWorkDoc { get; }
        UserInfo Author { get; }
        UserInfo Transcriptionist { get; }
        Queue<EditJobHistory> EditHistory { get; }

        DssLicenseID LicenseID { get; }

        //New in v501
        string AuthorID { get; }
        DssObjectWord ObjectWord { get; }
        string OriginalLocation { get; }
        bool IsLocked { get; }
        string TypistID { get; }

        //New in V700
        DssQualityDetail QualityDetail { get; }
        string Notes { get; }
        int PlaybackPosition { get; }

        //New in v801
        bool RecognitionDone { get; }

        //New in 8.1.0
        bool IsAdaptationData { get; }
        uint TranscriptionDuration { get; }
    }
}
