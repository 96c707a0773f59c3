/*
 * Maps the recording settings of a configuration element, namely recording format, microphone
 * sensitivity and VCVA mode, to properties over the XML document passed to the constructor. Each
 * setting has a uint value and a uint transferValue attribute, read through getUintValue and
 * written as decimal text, plus group and fixed attributes handled as raw strings. The enums list
 * the numeric codes, but the properties take and return plain uint, so callers cast.
 */
namespace OptionManagement
{

    /// <summary>
    /// Recordingﾉ芦貸する哈峭僅蛍を親尖する勧檮穴
    /// </summary>
    /// <remarks>
    /// 斌窟
    /// </remarks>
    public class CfgDvElmtCmnRecording : CfgDvElement
    {
        /// <summary>The values of RecordingFormat as the device settings keep them</summary>
        public enum RecordingFormat : uint
        {
            /// <summary>
            /// DSSPro is 0, SP 1, LP 2, QP 3 and MP 4, so (uint)RecordingFormat.QP is written as
            /// "3".
            /// </summary>
            DSSPro,
            SP,
            LP,
            QP,
            MP,
        }

        /// <summary>The values of MicrophoneSensitivity as the device settings keep them</summary>
        public enum MicrophoneSensitivity : uint
        {
            /// <summary>
            /// CH2 is 0 and CH4 is 1.
            /// </summary>
            CH2,
            CH4,
        }

        /// <summary>The values of VCVAMode as the device settings keep them</summary>
        public enum VCVAMode : uint
        {
            /// <summary>
            /// Off is 0 and On is 1.
            /// </summary>
            Off,
            On,
        }


        /// <summary>
        /// DSSRecordingModeﾖﾐｸﾍｵセヌパス
        /// </summary>
        private const string strRecordingFormatXPath = "/Element/DSSRecordingMode";

        /// <summary>
        /// The recording format is kept in the DSSRecordingMode element, so its group and fixed
        /// attributes are there too.
        /// </summary>
        private const string strRecordingFormatGroupXPath = "/Element/DSSRecordingMode/@group";

        /// <summary>
        /// The fixed attribute, even though the constant and its property say User.
        /// </summary>
        private const string strRecordingFormatUserXPath = "/Element/DSSRecordingMode/@fixed";

        /// <summary>
        /// MicrophoneSensitivityﾖﾐｸﾍｵセヌパス
        /// </summary>
        private const string strMicrophoneSensitivityXPath = "/Element/MicrophoneSensitivity";

        /// <summary>
        /// MicrophoneSensitivity keeps group and fixed on the same element as its value.
        /// </summary>
        private const string strMicrophoneSensitivityGroupXPath = "/Element/MicrophoneSensitivity/@group";

        private const string strMicrophoneSensitivityUserXPath = "/Element/MicrophoneSensitivity/@fixed";

        /// <summary>
        /// VCVAModeﾖﾐｸﾍｵセヌパス
        /// </summary>
        private const string strVCVAModeXPath = "/Element/VCVAMode";

        /// <summary>
        /// VCVAMode keeps group and fixed on the same element as its value.
        /// </summary>
        private const string strVCVAModeGroupXPath = "/Element/VCVAMode/@group";

        private const string strVCVAModeUserXPath = "/Element/VCVAMode/@fixed";

        /// <summary>
        /// DSSRecordingMode TransferValueﾖﾐｸﾍｵセヌパス
        /// </summary>
        private const string strRecordingFormatTransferValueXPath = "/Element/DSSRecordingMode/@transferValue";

        /// <summary>
        /// MicrophoneSensitivity TransferValueﾖﾐｸﾍｵセヌパス
        /// </summary>
        private const string strMicrophoneSensitivityTransferValueXPath = "/Element/MicrophoneSensitivity/@transferValue";

        /// <summary>
        /// VCVAMode TransferValueﾖﾐｸﾍｵセヌパス
        /// </summary>
        private const string strVCVAModeTransferValueXPath = "/Element/VCVAMode/@transferValue";


        /// <summary>
        /// DSSRecordingMode
        /// </summary>
        public uint uiRecordingFormat
        {
            get
            {
                // Reads DSSRecordingMode, not an element named RecordingFormat; a stored 0 casts
                // to DSSPro.
                return getUintValue(strRecordingFormatXPath);
            }

            set
            {
                // Written as decimal text, with no check that the value is one of the five enum
                // codes.
                setValue(strRecordingFormatXPath, value.ToString());
            }
        }

        /// <summary>
        /// DSSRecordingMode(TransferValue)
        /// </summary>
        public uint uiRecordingFormatTransferValue
        {
            get
            {
                // transferValue attribute of DSSRecordingMode.
                return getUintValue(strRecordingFormatTransferValueXPath);
            }

            set
            {
                setValue(strRecordingFormatTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// MicrophoneSensitivity
        /// </summary>
        public uint uiMicrophoneSensitivity
        {
            get
            {
                // Sensitivity code, 0 for CH2 and 1 for CH4.
                return getUintValue(strMicrophoneSensitivityXPath);
            }

            set
            {
                setValue(strMicrophoneSensitivityXPath, value.ToString());
            }
        }

        /// <summary>
        /// MicrophoneSensitivity(TransferValue)
        /// </summary>
        public uint uiMicrophoneSensitivityTransferValue
        {
            get
            {
                // transferValue attribute of MicrophoneSensitivity.
                return getUintValue(strMicrophoneSensitivityTransferValueXPath);
            }

            set
            {
                setValue(strMicrophoneSensitivityTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// VCVAMode
        /// </summary>
        public uint uiVCVAMode
        {
            get
            {
                // VCVA mode code, 0 for Off and 1 for On.
                return getUintValue(strVCVAModeXPath);
            }

            set
            {
                setValue(strVCVAModeXPath, value.ToString());
            }
        }

        /// <summary>
        /// VCVAMode(TransferValue)
        /// </summary>
        public uint uiVCVAModeTransferValue
        {
            get
            {
                // transferValue attribute of VCVAMode.
                return getUintValue(strVCVAModeTransferValueXPath);
            }

            set
            {
                setValue(strVCVAModeTransferValueXPath, value.ToString());
            }
        }


        /// <summary>
        /// DSSRecordingModegroup属性
        /// </summary>
        public string strRecordingFormatGroup
        {
            get
            {
                // The group and fixed properties are strings passed to and from getValue and
                // setValue without parsing; this one is the group of DSSRecordingMode.
                return getValue(strRecordingFormatGroupXPath);
            }

            set
            {
                setValue(strRecordingFormatGroupXPath, value);
            }
        }

        /// <summary>
        /// DSSRecordingModeuser属性
        /// </summary>
        public string strRecordingFormatUser
        {
            get
            {
                // Fixed attribute of DSSRecordingMode.
                return getValue(strRecordingFormatUserXPath);
            }

            set
            {
                setValue(strRecordingFormatUserXPath, value);
            }
        }

        /// <summary>
        /// MicrophoneSensitivitygroup属性
        /// </summary>
        public string strMicrophoneSensitivityGroup
        {
            get
            {
                // Group attribute of MicrophoneSensitivity.
                return getValue(strMicrophoneSensitivityGroupXPath);
            }

            set
            {
                setValue(strMicrophoneSensitivityGroupXPath, value);
            }
        }

        /// <summary>
        /// MicrophoneSensitivityuser属性
        /// </summary>
        public string strMicrophoneSensitivityUser
        {
            get
            {
                // Fixed attribute of MicrophoneSensitivity.
                return getValue(strMicrophoneSensitivityUserXPath);
            }

            set
            {
                setValue(strMicrophoneSensitivityUserXPath, value);
            }
        }

        /// <summary>
        /// VCVAModegroup属性
        /// </summary>
        public string strVCVAModeGroup
        {
            get
            {
                // Group attribute of VCVAMode.
                return getValue(strVCVAModeGroupXPath);
            }

            set
            {
                setValue(strVCVAModeGroupXPath, value);
            }
        }

        /// <summary>
        /// VCVAModeuser属性
        /// </summary>
        public string strVCVAModeUser
        {
            get
            {
                // Fixed attribute of VCVAMode.
                return getValue(strVCVAModeUserXPath);
            }

            set
            {
                setValue(strVCVAModeUserXPath, value);
            }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">
        /// 毳
        /// </param>
        public CfgDvElmtCmnRecording(System.Xml.XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
