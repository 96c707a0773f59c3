/*
 * Maps one recording-settings XML document, whose root element must be Element, onto typed
 * properties through fixed absolute XPath strings passed to the base class's getValue and
 * setValue. Numeric fields are read as text and parsed to uint on every get. When the text is not
 * a whole number from 0 to 4294967295, the getter returns int.MaxValue (2147483647). Setters write
 * numbers back as plain decimal digits. The group and fixed attributes stay raw strings and pass
 * through unchanged. The object keeps no state beyond the document handed to the base constructor,
 * so properties can be read and written in any order.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Derives from CfgDvElement, which holds the document and supplies the getValue and setValue
    /// calls that every property here relies on.
    /// </summary>
    public class CfgDvElmtCmnRecordingForDS2600 : CfgDvElement
    {
        #region "各項目的XML Path定義"

        /// <summary>
        /// Each path starts with /Element, so it matches only when the document's root element has
        /// that name; under any other root, none of these expressions selects a node.
        /// </summary>
        private const string strMicrophoneModeXPath  = "/Element/MicrophoneMode";
        private const string strMicrophoneModeGroupXPath  = "/Element/MicrophoneMode/@group";
        private const string strMicrophoneModeUserXPath  = "/Element/MicrophoneMode/@fixed";
        /// <summary>
        /// RecordingMode carries only the two attributes here; its numeric values live in the
        /// RecordingFormat and RecordingAttribute child elements below.
        /// </summary>
        private const string strRecordingModeGroupXPath   = "/Element/RecordingMode/@group";
        private const string strRecordingModeUserXPath    = "/Element/RecordingMode/@fixed";
        private const string strRecordingFormatXPath = "/Element/RecordingMode/RecordingFormat";
        private const string strRecordingAttributeXPath  = "/Element/RecordingMode/RecordingAttribute";
        private const string strMicrophoneSensitivityXPath  = "/Element/MicrophoneSensitivity";
        private const string strMicrophoneSensitivityGroupXPath  = "/Element/MicrophoneSensitivity/@group";
        private const string strMicrophoneSensitivityUserXPath  = "/Element/MicrophoneSensitivity/@fixed";
        private const string strVCVAModeXPath  = "/Element/VCVAMode";
        private const string strVCVAModeGroupXPath  = "/Element/VCVAMode/@group";
        private const string strVCVAModeUserXPath  = "/Element/VCVAMode/@fixed";

        #endregion "各項目的XML Path定義"

        /// <summary>
        /// Microphone Mode欄<br></br>
        /// xPath: /Element/MicrophoneMode
        /// </summary>
        public uint uiMicrophoneMode
        {
            get
            {
                // The 0 is only a placeholder: TryParse always assigns the out value, and sets it
                // to 0 when parsing fails.
                uint uiVal = 0;
                // Example: "3" gives 3, while "", null, "-1", "2.5" and "4294967296" all fail and
                // take the branch below.
                if ( !uint.TryParse( getValue( strMicrophoneModeXPath ), out uiVal ) )
                {
                    // The int constant converts to uint 2147483647, the same number that stored
                    // text "2147483647" parses to, so callers see the two cases alike.
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                // uint.ToString writes digits only, with no sign or separators, so a value set
                // here parses back unchanged: 12 becomes "12", which reads back as 12.
                setValue( strMicrophoneModeXPath, value.ToString() );
            }
        }

        /// <summary>
        /// Microphone Mode欄>>Group鎖<br></br>
        /// xPath : /Element/MicrophoneMode/@group
        /// </summary>
        public virtual string strMicrophoneModeGroup
        {
            // Attribute text is not parsed; whatever string getValue returns is passed on as is.
            // Being virtual, both accessors can be replaced by a derived class.
            get { return getValue( strMicrophoneModeGroupXPath ); }
            set { setValue( strMicrophoneModeGroupXPath, value ); }
        }

        /// <summary>
        /// Microphone Mode欄>>Fixed鎖<br></br>
        /// xPath : /Element/MicrophoneMode/@fixed
        /// </summary>
        public virtual string strMicrophoneModeUser
        {
            get { return getValue( strMicrophoneModeUserXPath ); }
            set { setValue( strMicrophoneModeUserXPath, value ); }
        }

        /// <summary>
        /// Recording Mode欄>>Group鎖<br></br>
        /// xPath : /Element/RecordingMode/@group
        /// </summary>
        public virtual string strRecordingModeGroup
        {
            // The same pass-through as the microphone attributes, but on the RecordingMode
            // element, which has no numeric value property of its own.
            get { return getValue( strRecordingModeGroupXPath ); }
            set { setValue( strRecordingModeGroupXPath, value ); }
        }

        /// <summary>
        /// Recording Mode欄>>Fixed鎖<br></br>
        /// xPath : /Element/RecordingMode/@fixed
        /// </summary>
        public virtual string strRecordingModeUser
        {
            get { return getValue( strRecordingModeUserXPath ); }
            set { setValue( strRecordingModeUserXPath, value ); }
        }

        /// <summary>
        /// Recording Format欄<br></br>
        /// xPath: /Element/RecordingMode/RecordingFormat
        /// </summary>
        public uint uiRecordingFormat
        {
            get
            {
                uint uiVal = 0;
                // Reads the RecordingFormat child with the same parse and 2147483647 fallback as
                // uiMicrophoneMode.
                if ( !uint.TryParse( getValue( strRecordingFormatXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strRecordingFormatXPath, value.ToString() );
            }
        }

        /// <summary>
        /// Recording Attribute欄<br></br>
        /// xPath: /Element/RecordingMode/RecordingAttribute
        /// </summary>
        public uint uiRecordingAttribute
        {
            get
            {
                uint uiVal = 0;
                // RecordingAttribute shares its RecordingMode parent with RecordingFormat but is
                // parsed and written independently.
                if ( !uint.TryParse( getValue( strRecordingAttributeXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strRecordingAttributeXPath, value.ToString() );
            }
        }

        /// <summary>
        /// Microphone Sensitivity欄<br></br>
        /// xPath: /Element/MicrophoneSensitivity
        /// </summary>
        public uint uiMicrophoneSensitivity
        {
            get
            {
                uint uiVal = 0;
                // Default integer parsing allows surrounding white space, so " 5 " reads as 5,
                // while "5dB" reads as 2147483647.
                if ( !uint.TryParse( getValue( strMicrophoneSensitivityXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strMicrophoneSensitivityXPath, value.ToString() );
            }
        }

        /// <summary>
        /// Microphone Sensitivity欄>>Group鎖<br></br>
        /// xPath : /Element/MicrophoneSensitivity/@group
        /// </summary>
        public virtual string strMicrophoneSensitivityGroup
        {
            get { return getValue( strMicrophoneSensitivityGroupXPath ); }
            set { setValue( strMicrophoneSensitivityGroupXPath, value ); }
        }

        /// <summary>
        /// Microphone Sensitivity欄>>Fixed鎖<br></br>
        /// xPath : /Element/MicrophoneSensitivity/@fixed
        /// </summary>
        public virtual string strMicrophoneSensitivityUser
        {
            get { return getValue( strMicrophoneSensitivityUserXPath ); }
            set { setValue( strMicrophoneSensitivityUserXPath, value ); }
        }

        /// <summary>
        /// VCVA Mode欄<br></br>
        /// xPath: /Element/VCVAMode
        /// </summary>
        public uint uiVCVAMode
        {
            get
            {
                uint uiVal = 0;
                // As with the other numeric fields, text that does not parse reads as 2147483647,
                // not as 0.
                if ( !uint.TryParse( getValue( strVCVAModeXPath ), out uiVal ) )
                {
                    return int.MaxValue;
                }
                return uiVal;
            }
            set
            {
                setValue( strVCVAModeXPath, value.ToString() );
            }
        }

        /// <summary>
        /// VCVA Mode欄>>Group鎖<br></br>
        /// xPath : /Element/VCVAMode/@group
        /// </summary>
        public virtual string strVCVAModeGroup
        {
            get { return getValue( strVCVAModeGroupXPath ); }
            set { setValue( strVCVAModeGroupXPath, value ); }
        }

        /// <summary>
        /// VCVA Mode欄>>Fixed鎖<br></br>
        /// xPath : /Element/VCVAMode/@fixed
        /// </summary>
        public virtual string strVCVAModeUser
        {
            // Both VCVAMode attributes sit on the same element whose text is uiVCVAMode, so these
            // paths differ from strVCVAModeXPath only by the final attribute step.
            get { return getValue( strVCVAModeUserXPath ); }
            set { setValue( strVCVAModeUserXPath, value ); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// XML文書參考<br></br>
        /// Null時 : 终了
        public CfgDvElmtCmnRecordingForDS2600( XmlDocument xmlDoc ) : base( xmlDoc )
        {
        }
    }
}
