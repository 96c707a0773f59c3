/*
 * An int enum whose 26 members run without gaps from 935000 (Desc_PriorityLv) to 935025
 * (Desc_ProcessStatus).
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the descriptions of the file property pages.
    /// </summary>
    public enum DescriptionsStrId
    {
        /// <summary>
        /// Every value is explicit, so reordering members keeps their numbers, and a new member
        /// would take 935026 to keep the run unbroken. default(DescriptionsStrId) is 0, which names
        /// no member.
        /// </summary>
        Desc_PriorityLv = 935000,
        Desc_Priority = 935001,
        Desc_Encrypted = 935002,
        Desc_FileName = 935003,
        Desc_Author = 935004,
        Desc_WorkType = 935005,
        Desc_Created = 935006,
        Desc_Completed = 935007,
        Desc_Downloaded = 935008,
        Desc_BackupDate = 935009,
        Desc_Comment = 935010,
        Desc_Length = 935011,
        Desc_FileSize = 935012,
        Desc_FileFormat = 935013,
        Desc_Location = 935014,
        Desc_Dsslicense = 935015,
        Desc_OriginalDirectry = 935016,
        Desc_AudioFormat = 935017,
        Desc_OptionItem = 935018,
        Desc_Locked = 935019,
        Desc_InstructionComment = 935020,
        Desc_Transcriptionist = 935021,
        Desc_TranscriptionStarted = 935022,
        Desc_TranscriptionCompleted = 935023,
        Desc_Dictation = 935024,
        Desc_ProcessStatus = 935025,
    }
}
