/*
 * Defines one dictation entry as it is stored in the JSON status file: a GUID, file name, folder
 * path, current process step, its status and the time of the last change. The DataMember names
 * (GUID, FN, FP, DP, DS, LU) are the keys written to and read from the file, so renaming them
 * stops existing files from loading. The two enums describe the process step and its status, and
 * each has Unknown at -1, which the constructor uses as the starting value.
 */
using System;
using System.Runtime.Serialization;

namespace Minoza.Audio.WCSDictStatusManager
{
    /// <summary>
    /// Enumを列挙します。
    /// </summary>
    public enum WCSDictationProcess
    {
        /// <summary>
        /// Unknown is -1, so the named steps count up from 0. The status file skips entries in this
        /// step when it looks for the active entry of a file name.
        /// </summary>
        Unknown = -1,
        Recording = 0,
        Playback,
        Export,
        Transcription,
        SpeechRecognition,
        Archiving,
        Sending,
        Delete,
    }

    /// <summary>
    /// Enumを列挙します。
    /// </summary>
    public enum WCSDictationStatus
    {
        /// <summary>
        /// Pending starts at 0. DataContractJsonSerializer writes enum values as numbers, so
        /// reordering these members changes the meaning of entries already stored.
        /// </summary>
        Unknown = -1,
        Pending = 0,
        Inprogress,
        Interrupted,
        Finished,
        Waiting,
        Failed,
    }

    /// <summary>
    /// クラスを宣言します。
    /// </summary>
    [DataContract]
    public class WCSDictStatus
    {
        private string guid;
        private string fileName;
        private string folderPath;
        private WCSDictationProcess dictationProcess;
        private WCSDictationStatus dictationStatus;
        private DateTime lastUpdate;

        /// <summary>
        /// プロパティを定義します。
        /// </summary>
        [DataMember(Name = "GUID", Order = 0)]
        public string GUID
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// プロパティを定義します。
        /// </summary>
        [DataMember(Name = "FN", Order = 1)]
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// プロパティを定義します。
        /// </summary>
        [DataMember(Name = "FP", Order = 2)]
        public string FolderPath
        {
            get { return folderPath; }
            set { folderPath = value; }
        }

        /// <summary>
        /// プロパティを定義します。
        /// </summary>
        [DataMember(Name = "DP", Order = 3)]
        public WCSDictationProcess DictationProcess
        {
            get { return dictationProcess; }
            set { dictationProcess = value; }
        }

        /// <summary>
        /// プロパティを定義します。
        /// </summary>
        [DataMember(Name = "DS", Order = 4)]
        public WCSDictationStatus DictationStatus
        {
            get { return dictationStatus; }
            set { dictationStatus = value; }
        }

        /// <summary>
        /// プロパティを定義します。
        /// </summary>
        [DataMember(Name = "LU", Order = 5)]
        public DateTime LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public WCSDictStatus()
        {
            // Starts with empty strings rather than null and both enums at Unknown, so a default
            // entry never counts as active. LastUpdate starts at DateTime.MinValue.
            GUID = string.Empty;
            FileName = string.Empty;
            FolderPath = string.Empty;
            DictationProcess = WCSDictationProcess.Unknown;
            DictationStatus = WCSDictationStatus.Unknown;
            LastUpdate = new DateTime();
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="dictStatus">辞書ステータスのクラス。</param>
        public WCSDictStatus(WCSDictStatus dictStatus)
        {
            // Copies each field into a new object, so callers can change the copy without touching
            // the entry held in the list. A null argument throws NullReferenceException.
            GUID = dictStatus.GUID;
            FileName = dictStatus.FileName;
            FolderPath = dictStatus.FolderPath;
            DictationProcess = dictStatus.DictationProcess;
            DictationStatus = dictStatus.DictationStatus;
            LastUpdate = dictStatus.LastUpdate;
        }
    }
}
