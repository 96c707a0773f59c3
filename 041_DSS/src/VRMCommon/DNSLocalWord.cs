/*
 * Declares three data-only classes whose constructors do nothing. Every string property starts as
 * null, every int at zero and every DateTime at DateTime.MinValue until a caller sets it. The
 * first groups identity and contact fields for a user at a workstation. The second carries a
 * file's job fields, timestamps and ten numbered option name and value slots. The third holds
 * recognition details with a completion date. No code here reads, checks or links these values.
 */
using System;

namespace VRMCommon
{
    public class DORVETROUser
    {
        public DORVETROUser()
        {
        }

        public string UserDomain { get; set; }
        public string Workstation { get; set; }
        public string UserName { get; set; }
        public string FullName { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string Company { get; set; }
        public string Department { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// The ten name slots and the ten value slots are separate properties, and nothing here checks
    /// that a value has a matching name or that the slots are filled in order.
    /// </summary>
    public class DORVETROFile
    {
        public DORVETROFile()
        {
        }

        public string FileName { get; set; }
        public string AuthorID { get; set; }
        public string WorkTypeID { get; set; }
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
        public string Priority { get; set; }
        /// <summary>
        /// Priority and PriorityLevel are set independently, so nothing keeps the text and the
        /// number in agreement.
        /// </summary>
        public int PriorityLevel { get; set; }
        public int JobNumber { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime CompletedDate { get; set; }
        public DateTime DownloadDate { get; set; }
        public string RecordingTime { get; set; }
        public string Sender { get; set; }
        public string Receiver { get; set; }
        public DateTime ReceiveDate { get; set; }
    }
    public class ODMSVRDetails
    {
        public ODMSVRDetails()
        {
        }

        public DateTime VRCompletedDate { get; set; }
        public string DNSVersion { get; set; }
        public string DNSUserName { get; set; }
        public string VRPerformedUser { get; set; }
        public string DNSVocabulary { get; set; }
        public string DNSDictationSource { get; set; }
        public string VRWorkstation { get; set; }
    }
}
