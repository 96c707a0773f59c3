/*
 * Carries one dictation's values as settable properties for the template fields. It has no logic
 * of its own, and an instance left as constructed has null strings, zero ints and
 * DateTime.MinValue dates.
 */
using System;

namespace RichTextFormat
{
    /// <summary>
    /// The dictation's data that RichTextDocumentBuilder writes into the template fields
    /// ([FILE_NAME], [AUTHOR_ID], ...). A string left null or empty, a date left unset, a priority
    /// level outside 0 to 15 or a job number outside 1 to 99999999 leaves its field as it is.
    /// </summary>
    public class DORVETROTags
    {
        public string FileName { get; set; }
        public string AuthorID { get; set; }
        public string WorktypeID { get; set; }
        /// <summary>
        /// The option items are ten separate numbered name and value properties rather than a list,
        /// so an eleventh item would need new properties.
        /// </summary>
        public string OptionItemName1 { get; set; }
        public string OptionItemName2 { get; set; }
        public string OptionItemName3 { get; set; }
        public string OptionItemName4 { get; set; }
        public string OptionItemName5 { get; set; }
        public string OptionItemName6 { get; set; }
        public string OptionItemName7 { get; set; }
        public string OptionItemName8 { get; set; }
        public string OptionItemName9 { get; set; }
        public string OptionItemName10 { get; set; }
        public string OptionItemValue1 { get; set; }
        public string OptionItemValue2 { get; set; }
        public string OptionItemValue3 { get; set; }
        public string OptionItemValue4 { get; set; }
        public string OptionItemValue5 { get; set; }
        public string OptionItemValue6 { get; set; }
        public string OptionItemValue7 { get; set; }
        public string OptionItemValue8 { get; set; }
        public string OptionItemValue9 { get; set; }
        public string OptionItemValue10 { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Priority is a string and PriorityLevel an int, and nothing in this class links them, so
        /// setting one leaves the other unchanged.
        /// </summary>
        public string Priority { get; set; }
        /// <summary>
        /// An unset PriorityLevel is 0, which lies inside the 0 to 15 range named in the summary,
        /// while an unset JobNumber is 0, below the 1 to 99999999 range.
        /// </summary>
        public int PriorityLevel { get; set; }
        public int JobNumber { get; set; }
        /// <summary>
        /// Date properties that are never assigned hold DateTime.MinValue.
        /// </summary>
        public DateTime CreateDate { get; set; }
        public DateTime CompletedDate { get; set; }
        public DateTime DownloadDate { get; set; }
        /// <summary>
        /// RecordingTime is held as a string, so its format is whatever the caller supplies.
        /// </summary>
        public string RecordingTime { get; set; }
        public string Sender { get; set; }
        public string Receiver { get; set; }
        public DateTime ReceiveDate { get; set; }
        public DateTime VRCompleted { get; set; }
        public string DNSVersion { get; set; }
        public string DNSUserProfile { get; set; }
        public string VRPerformedBy { get; set; }
        public string DNSVocabulary { get; set; }
        public string DictationSource { get; set; }
        public string Workstation { get; set; }
    }
}
