/*
 * Exposes a block of numeric settings held under an XmlNode as thirty uint properties, each bound
 * to its own relative XPath and read and written through the base class's getValue and setValue.
 * The paths fall under general, transcription, dictation, job_data and email_ftp child elements,
 * plus one direct child, display_of_explanation_domain. Every getter parses the stored text with
 * uint.TryParse and returns int.MaxValue (2147483647) when that fails. Every setter stores the
 * number as its decimal digits. Nothing is cached in the object, so each read reflects the node's
 * current text and the properties may be used in any order.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// 「文件一覧視窗的設定」的選項實作
    /// </summary>
    public class UsrWcDocumentListViewProperty : XmlRefData
    {
        #region "各項目的XML Path定義"

        /// <summary>
        /// None of these paths starts with a slash, so each is a relative XPath expression resolved
        /// from the lookup's context node rather than from the document root.
        /// </summary>
        private const string strGeneralFileNameXPath = "general/file_name";
        private const string strGeneralFileSizeXPath = "general/file_size";
        private const string strGeneralFileFormatXPath = "general/file_format";
        /// <summary>
        /// encrypted and locked are read as uint rather than bool, so text such as "true" or
        /// "false" fails to parse and reads as 2147483647.
        /// </summary>
        private const string strGeneralEncryptedXPath = "general/encrypted";
        private const string strGeneralLockedXPath = "general/locked";
        private const string strGeneralLocationXPath = "general/location";
        private const string strTranscriptionTranscriptionistXPath = "transcription/transcriptionist";
        private const string strTranscriptionTranscriptionStartedXPath = "transcription/transcription_started";
        private const string strTranscriptionTranscriptionCompletedXPath = "transcription/transcription_completed";
        /// <summary>
        /// The dictation group repeats its own name as a child, so the full path is
        /// dictation/dictation.
        /// </summary>
        private const string strDictationDictationXPath = "dictation/dictation";
        private const string strDictationProcessStatusXPath = "dictation/process_status";
        private const string strDictationInstructionCommentXPath = "dictation/instruction_comment";
        private const string strDictationVoiceRecognitionXPath = "dictation/voice_recognition";
        /// <summary>
        /// The job_data group holds fourteen of the thirty paths: four named fields plus
        /// option_item1 through option_item10.
        /// </summary>
        private const string strJobDataPriorityLevelXPath = "job_data/priority_level";
        private const string strJobDataPriorityXPath = "job_data/priority";
        private const string strJobDataAuthorXPath = "job_data/author";
        private const string strJobDataWorkTypeXPath = "job_data/work_type";
        /// <summary>
        /// option_item1 and option_item10 are different element names, and an XPath name test
        /// matches the whole name, so neither path selects the other.
        /// </summary>
        private const string strJobDataOptionItem1XPath = "job_data/option_item1";
        private const string strJobDataOptionItem2XPath = "job_data/option_item2";
        private const string strJobDataOptionItem3XPath = "job_data/option_item3";
        private const string strJobDataOptionItem4XPath = "job_data/option_item4";
        private const string strJobDataOptionItem5XPath = "job_data/option_item5";
        private const string strJobDataOptionItem6XPath = "job_data/option_item6";
        private const string strJobDataOptionItem7XPath = "job_data/option_item7";
        private const string strJobDataOptionItem8XPath = "job_data/option_item8";
        private const string strJobDataOptionItem9XPath = "job_data/option_item9";
        private const string strJobDataOptionItem10XPath = "job_data/option_item10";
        /// <summary>
        /// Only two paths sit under email_ftp, the smallest of the named groups.
        /// </summary>
        private const string strEmailFtpSenderXPath = "email_ftp/sender";
        private const string strEmailFtpReceivedDateXPath = "email_ftp/received_date";
        /// <summary>
        /// This is the only path without a group element; it names a direct child of the context
        /// node.
        /// </summary>
        private const string strDisplayOfExplanationDomainXPath = "display_of_explanation_domain";

        #endregion

        /// <summary>
        /// General情報>>FileName顯示欄<br></br>
        /// xPath: general/file_name
        /// </summary>
        public uint uiGeneralFileName
        {
            // Parses on every call: "1" reads as 1, while "" or null reads as 2147483647.
            get
            {
                // Placeholder only; TryParse always assigns the out value.
                uint uiVal = 0;
                // uint.TryParse reports failure by returning false rather than throwing, so
                // malformed text takes the branch below instead of raising an exception.
                if ( !uint.TryParse( getValue( strGeneralFileNameXPath ), out uiVal ) )
                {
                    // int.MaxValue converts to uint 2147483647, a number that can also be stored
                    // and read back normally, so both cases give the same result.
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                // Writes plain decimal digits, so 7 is stored as "7" and reads back as 7.
                setValue( strGeneralFileNameXPath, value.ToString() );
            }
        }

        /// <summary>
        /// General情報>>文件大小欄<br></br>
        /// xPath: general/file_size
        /// </summary>
        public uint uiGeneralFileSize
        {
            // A leading sign is allowed, so "+2" reads as 2, while "2.0" reads as 2147483647.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strGeneralFileSizeXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                // The value is converted once with ToString and passed on as a string, with no
                // padding or formatting added.
                setValue( strGeneralFileSizeXPath, value.ToString() );
            }
        }

        /// <summary>
        /// General情報>>Format欄<br></br>
        /// xPath: general/file_format
        /// </summary>
        public uint uiGeneralFileFormat
        {
            // Hex text such as "0x1" is not accepted by default integer parsing and reads as
            // 2147483647.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strGeneralFileFormatXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strGeneralFileFormatXPath, value.ToString() );
            }
        }

        /// <summary>
        /// General情報>>加密欄<br></br>
        /// xPath: general/encrypted
        /// </summary>
        public uint uiGeneralEncrypted
        {
            // "4294967295" is the largest text that parses; "4294967296" overflows and reads as
            // 2147483647.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strGeneralEncryptedXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strGeneralEncryptedXPath, value.ToString() );
            }
        }

        /// <summary>
        /// General情報>>被上錁欄<br></br>
        /// xPath: general/locked
        /// </summary>
        public uint uiGeneralLocked
        {
            // Leading and trailing spaces are skipped, but text with inner spaces, such as "1 0",
            // fails.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strGeneralLockedXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            // Setting uint.MaxValue stores "4294967295", which reads back unchanged.
            set
            {
                setValue( strGeneralLockedXPath, value.ToString() );
            }
        }

        /// <summary>
        /// General情報>>使用者進行存取的欄<br></br>
        /// xPath: general/location
        /// </summary>
        public uint uiGeneralLocation
        {
            // Like every getter here, reading never writes to the node; only the setter calls
            // setValue.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strGeneralLocationXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                // The converted digits go to setValue without any range check, so every uint is
                // accepted.
                setValue( strGeneralLocationXPath, value.ToString() );
            }
        }

        /// <summary>
        /// Transcription情報>>Transcriptionist欄<br></br>
        /// xPath: transcription/transcriptionist
        /// </summary>
        public uint uiTranscriptionTranscriptionist
        {
            // The first of the three transcription values; each has its own path and parses the
            // same way.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strTranscriptionTranscriptionistXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strTranscriptionTranscriptionistXPath, value.ToString() );
            }
        }

        /// <summary>
        /// Transcription情報>>Transcription started欄<br></br>
        /// xPath: transcription/transcription_started
        /// </summary>
        public uint uiTranscriptionTranscriptionStarted
        {
            // An empty string fails to parse and gives 2147483647, not 0.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strTranscriptionTranscriptionStartedXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strTranscriptionTranscriptionStartedXPath, value.ToString() );
            }
        }

        /// <summary>
        /// Transcription情報>>Transcription completed欄<br></br>
        /// xPath: transcription/transcription_completed
        /// </summary>
        public uint uiTranscriptionTranscriptionCompleted
        {
            // uiVal is left as 0 when parsing fails, but that 0 is never returned; this branch
            // returns 2147483647 instead.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strTranscriptionTranscriptionCompletedXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                // The setter does not read the old value first, so the previous text plays no part
                // in the write.
                setValue( strTranscriptionTranscriptionCompletedXPath, value.ToString() );
            }
        }

        /// <summary>
        /// Dictation情報>>Dictation欄<br></br>
        /// xPath: dictation/dictation
        /// </summary>
        public uint uiDictationDictation
        {
            // Bound to the nested dictation/dictation path, not to the dictation group element
            // itself.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strDictationDictationXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strDictationDictationXPath, value.ToString() );
            }
        }

        /// <summary>
        /// Dictation情報>>處理狀態欄<br></br>
        /// xPath: dictation/process_status
        /// </summary>
        public uint uiDictationProcessStatus
        {
            // Negative text such as "-1" fails for uint and reads as 2147483647.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strDictationProcessStatusXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strDictationProcessStatusXPath, value.ToString() );
            }
        }

        /// <summary>
        /// Dictation情報>>指示・注釋欄<br></br>
        /// xPath: dictation/instruction_comment
        /// </summary>
        public uint uiDictationInstructionComment
        {
            // Parsing depends only on the text, so a value stored by the setter, such as 3 written
            // as "3", reads back as 3.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strDictationInstructionCommentXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strDictationInstructionCommentXPath, value.ToString() );
            }
        }

        /// <summary>
        /// Dictation情報>>音声認識欄<br></br>
        /// xPath: dictation/voice_recognition
        /// </summary>
        public uint uiDictationVoiceRecognition
        {
            // The parsed number is returned unchanged; no range is checked beyond what uint can
            // hold.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strDictationVoiceRecognitionXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strDictationVoiceRecognitionXPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>Priority Level欄<br></br>
        /// xPath: job_data/priority_level
        /// </summary>
        public uint uiJobDataPriorityLevel
        {
            // priority_level and priority are separate elements with separate properties, and
            // neither value is derived from the other.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataPriorityLevelXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataPriorityLevelXPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>Priority欄<br></br>
        /// xPath: job_data/priority
        /// </summary>
        public uint uiJobDataPriority
        {
            // Leading zeros are accepted, so "05" reads as 5.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataPriorityXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataPriorityXPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>author欄<br></br>
        /// xPath: job_data/author
        /// </summary>
        public uint uiJobDataAuthor
        {
            // Handled as a number like every other value here; text that is not a whole number
            // reads as 2147483647.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataAuthorXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataAuthorXPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>WorkType欄<br></br>
        /// xPath: job_data/work_type
        /// </summary>
        public uint uiJobDataWorkType
        {
            // work_type follows the same rule: after setting 4, a get returns 4.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataWorkTypeXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataWorkTypeXPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>OptionItem1欄<br></br>
        /// xPath: job_data/option_item1
        /// </summary>
        public uint uiJobDataOptionItem1
        {
            // The ten option items differ only in their path suffix; their getters and setters are
            // otherwise identical.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataOptionItem1XPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataOptionItem1XPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>OptionItem2欄<br></br>
        /// xPath: job_data/option_item2
        /// </summary>
        public uint uiJobDataOptionItem2
        {
            // Each read parses afresh, so two reads with no change to the node's text in between
            // return the same number.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataOptionItem2XPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataOptionItem2XPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>OptionItem3欄<br></br>
        /// xPath: job_data/option_item3
        /// </summary>
        public uint uiJobDataOptionItem3
        {
            // The text "3" and the text " 3" both read as 3, so formatting in the stored text is
            // not kept in the number.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataOptionItem3XPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataOptionItem3XPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>OptionItem4欄<br></br>
        /// xPath: job_data/option_item4
        /// </summary>
        public uint uiJobDataOptionItem4
        {
            // Text "0" is a valid parse and returns 0, which is distinct from the 2147483647
            // fallback.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataOptionItem4XPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataOptionItem4XPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>OptionItem5欄<br></br>
        /// xPath: job_data/option_item5
        /// </summary>
        public uint uiJobDataOptionItem5
        {
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataOptionItem5XPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataOptionItem5XPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>OptionItem6欄<br></br>
        /// xPath: job_data/option_item6
        /// </summary>
        public uint uiJobDataOptionItem6
        {
            // A value above 4294967295 cannot be set, because the setter takes a uint; only text
            // placed there by other means can overflow on read.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataOptionItem6XPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataOptionItem6XPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>OptionItem7欄<br></br>
        /// xPath: job_data/option_item7
        /// </summary>
        public uint uiJobDataOptionItem7
        {
            // Leading zeros are lost on a round trip: "007" reads as 7, and setting 7 then stores
            // "7".
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataOptionItem7XPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataOptionItem7XPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>OptionItem8欄<br></br>
        /// xPath: job_data/option_item8
        /// </summary>
        public uint uiJobDataOptionItem8
        {
            // The fallback is not written back; the node keeps its unparsable text until a setter
            // replaces it.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataOptionItem8XPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataOptionItem8XPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>OptionItem9欄<br></br>
        /// xPath: job_data/option_item9
        /// </summary>
        public uint uiJobDataOptionItem9
        {
            // Reading and writing are symmetric only for text the setter produced; other text may
            // come back differently after a read and re-write.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataOptionItem9XPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataOptionItem9XPath, value.ToString() );
            }
        }

        /// <summary>
        /// job数据>>option item10欄<br></br>
        /// xPath: job_data/option_item10
        /// </summary>
        public uint uiJobDataOptionItem10
        {
            // option_item10 is the last of the ten; its path has a two-digit suffix but is
            // otherwise formed like the others.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strJobDataOptionItem10XPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strJobDataOptionItem10XPath, value.ToString() );
            }
        }

        /// <summary>
        /// 電子郵件/FTP數據>>sender欄<br></br>
        /// xPath: email_ftp/sender
        /// </summary>
        public uint uiEmailFtpSender
        {
            // The email_ftp values are read and written like the rest, and neither is checked
            // against the other.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strEmailFtpSenderXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strEmailFtpSenderXPath, value.ToString() );
            }
        }

        /// <summary>
        /// 電子郵件/FTP數據>>接收日期欄<br></br>
        /// xPath: email_ftp/received_date
        /// </summary>
        public uint uiEmailFtpReceivedDate
        {
            // Stored as a plain uint, not as a date, so date-formatted text fails to parse and
            // reads as 2147483647.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strEmailFtpReceivedDateXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                // Only a uint can be passed in, and it is written as digits.
                setValue( strEmailFtpReceivedDateXPath, value.ToString() );
            }
        }

        /// <summary>
        /// 說明文件配送功能關聯檔案附件狀態欄<br></br>
        /// xPath: display_of_explanation_domain
        /// </summary>
        public uint uiDisplayOfExplanationDomain
        {
            // Uses the one top-level path; the parse and fallback are the same as in every other
            // property here.
            get
            {
                uint uiVal = 0;
                if ( !uint.TryParse( getValue( strDisplayOfExplanationDomainXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strDisplayOfExplanationDomainXPath, value.ToString() );
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlNode"></param>
        /// XML節點参照<br></br>
        /// null 的場合 : 终了
        public UsrWcDocumentListViewProperty( XmlNode xmlNode ) : base( xmlNode )
        {
        }
    }
}
