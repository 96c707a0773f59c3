/*
 * Reads and writes the general voice recognition settings of a configuration XML document: whether
 * recognition is on, whether adaptation runs, and four conflict confirmation flags. Each setting
 * block carries a group attribute and a fixed attribute beside its values, exposed as the Group
 * and User string properties. Numeric values go through getUintValue on read and are written as
 * decimal text. Each property reads or writes the XML directly, with no caching.
 */
using System.Xml;


namespace OptionManagement
{
    public class CfgWfVRGeneral : CfgElementBase
    {
        /// <summary>
        /// The Enable element sits inside EnableVoiceRecognition, whose group and fixed attributes
        /// the next two paths address.
        /// </summary>
        private const string strEnableVRXPath = "/General/EnableVoiceRecognition/Enable";
        private const string strEnableVRGroupXPath = "/General/EnableVoiceRecognition/@group";
        private const string strEnableVRUserXPath = "/General/EnableVoiceRecognition/@fixed";
        /// <summary>
        /// XPath matches the element name DoAdaptaion exactly as spelled here.
        /// </summary>
        private const string strDoAdaptationXPath = "/General/Adaptation/DoAdaptaion";
        private const string strAdaptationGroupXPath = "/General/Adaptation/@group";
        private const string strAdaptationUserXPath = "/General/Adaptation/@fixed";
        /// <summary>
        /// The four flags share one ConflictConfirmation block and so one group and fixed pair.
        /// BackgroundVR is the element name behind the BGVR property.
        /// </summary>
        private const string strConflictConfirmationTCW_XPath = "/General/ConflictConfirmation/TCW";
        private const string strConflictConfirmationVRE_XPath = "/General/ConflictConfirmation/VRE";
        private const string strConflictConfirmationBGVR_XPath = "/General/ConflictConfirmation/BackgroundVR";
        private const string strConflictConfirmationAdapt_XPath = "/General/ConflictConfirmation/Adaptation";
        private const string strConflictConfirmationGroupXPath = "/General/ConflictConfirmation/@group";
        private const string strConflictConfirmationUserXPath = "/General/ConflictConfirmation/@fixed";

        /// <summary>
        /// Every path in this class starts at /General, so the document's root element must be
        /// General for any of them to match.
        /// </summary>
        public CfgWfVRGeneral(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        public uint uiEnableVR
        {
            get
            {
                return getUintValue(strEnableVRXPath);
            }
            set
            {
                // Stored as decimal text, so 1 is written as "1".
                setValue(strEnableVRXPath, value.ToString());
            }
        }

        public string strEnableVRGroup
        {
            get
            {
                return getValue(strEnableVRGroupXPath);
            }
            set
            {
                setValue(strEnableVRGroupXPath, value);
            }
        }

        /// <summary>
        /// Reads the fixed attribute of EnableVoiceRecognition; there is no User element.
        /// </summary>
        public string strEnableVRUser
        {
            get
            {
                return getValue(strEnableVRUserXPath);
            }
            set
            {
                setValue(strEnableVRUserXPath, value);
            }
        }

        public uint uiDoAdaptation
        {
            get
            {
                return getUintValue(strDoAdaptationXPath);
            }
            set
            {
                setValue(strDoAdaptationXPath, value.ToString());
            }
        }

        public string strAdaptationGroup
        {
            get
            {
                return getValue(strAdaptationGroupXPath);
            }
            set
            {
                setValue(strAdaptationGroupXPath, value);
            }
        }

        public string strAdaptationUser
        {
            get
            {
                return getValue(strAdaptationUserXPath);
            }
            set
            {
                setValue(strAdaptationUserXPath, value);
            }
        }

        /// <summary>
        /// Each conflict flag is read and written on its own, and setting one leaves the others
        /// untouched.
        /// </summary>
        public uint uiConflictConfirmationTCW
        {
            get
            {
                return getUintValue(strConflictConfirmationTCW_XPath);
            }
            set
            {
                setValue(strConflictConfirmationTCW_XPath, value.ToString());
            }
        }
        public uint uiConflictConfirmationVRE
        {
            get
            {
                return getUintValue(strConflictConfirmationVRE_XPath);
            }
            set
            {
                setValue(strConflictConfirmationVRE_XPath, value.ToString());
            }
        }
        public uint uiConflictConfirmationBGVR
        {
            get
            {
                return getUintValue(strConflictConfirmationBGVR_XPath);
            }
            set
            {
                setValue(strConflictConfirmationBGVR_XPath, value.ToString());
            }
        }

        public uint uiConflictConfirmationAdapt
        {
            get
            {
                return getUintValue(strConflictConfirmationAdapt_XPath);
            }
            set
            {
                setValue(strConflictConfirmationAdapt_XPath, value.ToString());
            }
        }

        public string strConflictConfirmationGroup
        {
            get
            {
                return getValue(strConflictConfirmationGroupXPath);
            }
            set
            {
                setValue(strConflictConfirmationGroupXPath, value);
            }
        }

        public string strConflictConfirmationUser
        {
            get
            {
                return getValue(strConflictConfirmationUserXPath);
            }
            set
            {
                setValue(strConflictConfirmationUserXPath, value);
            }
        }
    }
}
