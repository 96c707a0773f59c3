using System;
using System.Runtime.Serialization;

namespace Minoza.Audio.WCSCore.Common
{
    /// <summary>
    /// One download record: the dictation's GUID, the folder it was downloaded to, its state and
    /// whether its status is managed (1) in that folder's status file.
    /// </summary>
    [DataContract]
    public class WebSendingStatusData
    {
        [DataMember(Order = 0)]
        public string GUID { get; set; }

        [DataMember(Order = 1)]
        public string DownloadPath { get; set; }

        [DataMember(Order = 2)]
        public WebSendingStatus Status { get; set; }

        [DataMember(Order = 3)]
        public int StatusManagement { get; set; }

        /// <summary>When the record was last written; purge removes old records by it.</summary>
        [DataMember(Order = 4)]
        public DateTime LastUpdate { get; set; }
    }
}
