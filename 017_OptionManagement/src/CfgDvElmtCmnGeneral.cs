/*
 * Maps the general device settings of a configuration element to properties: beep sound, power
 * save, USB class, card selection, SD card slot disabling, and cue/review sound and speed. Each
 * setting has a uint value and a uint transferValue attribute, read with getUintValue and written
 * as decimal text, plus group and fixed attributes exposed as raw strings. Several properties have
 * names that differ from their XML elements, so the XPath constants, not the property names, show
 * where each value lives. Nothing is cached; each access goes to the XML document passed to the
 * constructor.
 */
namespace OptionManagement
{

    /// <summary>
    /// Generalﾉ芦貸する哈峭僅蛍を親尖する勧檮穴
    /// </summary>
    /// <remarks>
    /// 斌窟
    /// </remarks>
    public class CfgDvElmtCmnGeneral : CfgDvElement
    {
        /// <summary>The values of USBClass as the device settings keep them</summary>
        public enum USBClass : uint
        {
            /// <summary>
            /// TRANSFER is 0 and MASS_STORAGE 1; uiUSBClass takes and returns the plain number, so
            /// callers cast, for example (uint)USBClass.MASS_STORAGE is 1.
            /// </summary>
            TRANSFER,
            MASS_STORAGE,
        }


        /// <summary>
        /// BeepSoundﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strBeepSoundXPath = "/Element/BeepSound";

        /// <summary>
        /// Group attribute on the BeepSound element, beside its transferValue.
        /// </summary>
        private const string strBeepSoundGroupXPath = "/Element/BeepSound/@group";

        /// <summary>
        /// The fixed attribute, even though the constant and its property say User.
        /// </summary>
        private const string strBeepSoundUserXPath = "/Element/BeepSound/@fixed";

        /// <summary>
        /// Sleepﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strSleepModeXPath = "/Element/PowerSave";

        /// <summary>
        /// The Sleep settings are stored under the PowerSave element; only the constant and
        /// property names say Sleep.
        /// </summary>
        private const string strSleepModeGroupXPath = "/Element/PowerSave/@group";

        private const string strSleepModeUserXPath = "/Element/PowerSave/@fixed";

        /// <summary>
        /// USB class属性のセヌパス
        /// </summary>
        private const string strUSBClassXPath = "/Element/USBClass";

        /// <summary>
        /// USBClass keeps group and fixed on the same element as its value.
        /// </summary>
        private const string strUSBClassGroupXPath = "/Element/USBClass/@group";

        private const string strUSBClassUserXPath = "/Element/USBClass/@fixed";

        /// <summary>
        /// s撹栖曝シセクタ
        /// </summary>
        private const string strCardSelectXPath = "/Element/CardSelect";

        /// <summary>
        /// CardSelect keeps group and fixed on the same element as its value.
        /// </summary>
        private const string strCardSelectGroupXPath = "/Element/CardSelect/@group";

        private const string strCardSelectUserXPath = "/Element/CardSelect/@fixed";

        /// <summary>
        /// DisableSDCardSlot撹栖曝シセクタ
        /// </summary>
        private const string strDisableSDCardXPath = "/Element/DisableSDCardSlot";

        /// <summary>
        /// The constants say DisableSDCard but point at the DisableSDCardSlot element, which the
        /// properties are named after.
        /// </summary>
        private const string strDisableSDCardGroupXPath = "/Element/DisableSDCardSlot/@group";

        private const string strDisableSDCardUserXPath = "/Element/DisableSDCardSlot/@fixed";

        /// <summary>
        /// CueReviewSound撹栖曝シセクタ
        /// </summary>
        private const string strCueReviewSoundXPath = "/Element/CueReviewSound";

        /// <summary>
        /// CueReviewSound keeps group and fixed on its own element.
        /// </summary>
        private const string strCueReviewSoundGroupXPath = "/Element/CueReviewSound/@group";

        private const string strCueReviewSoundUserXPath = "/Element/CueReviewSound/@fixed";

        /// <summary>
        /// CueReviewSpeed撹栖曝シセクタ
        /// </summary>
        private const string strCueReviewSpeedXPath = "/Element/CueReviewSpeed";

        private const string strCueReviewSpeedGroupXPath = "/Element/CueReviewSpeed/@group";

        /// <summary>
        /// Spelled with a capital S, unlike the other path constants; only strCueReviewSpeedUser
        /// uses it.
        /// </summary>
        private const string StrCueReviewSpeedUserXPath = "/Element/CueReviewSpeed/@fixed";

        /// <summary>
        /// BeepSound TransferValueﾖﾐｸﾍｵセヌpス 
        /// </summary>
        private const string strBeepSoundTransferValueXPath = "/Element/BeepSound/@transferValue";

        /// <summary>
        /// Sleep TransferValueﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strSleepModeTransferValueXPath = "/Element/PowerSave/@transferValue";

        /// <summary>
        /// USB class TransferValueﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strUSBClassTransferValueXPath = "/Element/USBClass/@transferValue";

        /// <summary>
        ///  CardSelect TransferValueﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strCardSelectTransferValueXPath = "/Element/CardSelect/@transferValue";

        /// <summary>
        ///  DisableSDCardSlot TransferValueﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strDisableSDCardTransferValueXPath = "/Element/DisableSDCardSlot/@transferValue";

        /// <summary>
        ///  CueReviewSound TransferValueﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strCueReviewSoundTransferValueXPath = "/Element/CueReviewSound/@transferValue";

        /// <summary>
        ///  CueReviewSpeed TransferValueﾖﾐｸﾍｵセヌpス
        /// </summary>
        private const string strCueReviewSpeedTransferValueXPath = "/Element/CueReviewSpeed/@transferValue";

        /// <summary>
        /// BeepSoundA
        /// </summary>
        public uint uiBeepSound
        {

            get
            {
                // Reads the BeepSound element text as a uint through the base getUintValue;
                // missing or non-numeric text is handled there.
                return getUintValue(strBeepSoundXPath);
            }

            set
            {
                // Stored as decimal text, so 2 becomes "2"; no range check is made in this class.
                setValue(strBeepSoundXPath, value.ToString());
            }
        }

        /// <summary>
        /// BeepSound(TransferValue)
        /// </summary>
        public uint uiBeepSoundTransferValue
        {

            get
            {
                // transferValue attribute of BeepSound, with its own path separate from the value.
                return getUintValue(strBeepSoundTransferValueXPath);
            }

            set
            {
                setValue(strBeepSoundTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// Sleep
        /// </summary>
        public uint uiSleepMode
        {

            get
            {
                // Reads the PowerSave element, not an element named Sleep.
                return getUintValue(strSleepModeXPath);
            }

            set
            {
                setValue(strSleepModeXPath, value.ToString());
            }
        }

        /// <summary>
        /// Sleep(TransferValue)
        /// </summary>
        public uint uiSleepModeTransferValue
        {

            get
            {
                // transferValue attribute of PowerSave.
                return getUintValue(strSleepModeTransferValueXPath);
            }

            set
            {
                setValue(strSleepModeTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// USB class
        /// </summary>
        public uint uiUSBClass
        {
            get
            {
                // USB class code; cast to the USBClass enum to name it.
                return getUintValue(strUSBClassXPath);
            }

            set
            {
                // For example (uint)USBClass.TRANSFER writes "0".
                setValue(strUSBClassXPath, value.ToString());
            }
        }

        /// <summary>
        /// USB class(TransferValue)
        /// </summary>
        public uint uiUSBClassTransferValue
        {
            get
            {
                // transferValue attribute of USBClass.
                return getUintValue(strUSBClassTransferValueXPath);
            }

            set
            {
                setValue(strUSBClassTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// s撹栖曝シセクタ
        /// </summary>
        public uint uiCardSerect
        {
            get
            {
                // The CardSerect properties read and write the CardSelect element, whatever the
                // spelling of their names.
                return getUintValue(strCardSelectXPath);
            }

            set
            {
                setValue(strCardSelectXPath, value.ToString());
            }
        }

        /// <summary>
        /// CardSelect(TransferValue)
        /// </summary>
        public uint uiCardSerectTransferValue
        {
            get
            {
                // transferValue attribute of CardSelect.
                return getUintValue(strCardSelectTransferValueXPath);
            }

            set
            {
                setValue(strCardSelectTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// DisableSDCardSlot
        /// </summary>
        public uint uiDisableSDCardSlot
        {
            get
            {
                // Reads the DisableSDCardSlot element as a uint; this class defines no codes for
                // it.
                return getUintValue(strDisableSDCardXPath);
            }

            set
            {
                setValue(strDisableSDCardXPath, value.ToString());
            }
        }

        /// <summary>
        /// DisableSDCardSlot(TransferValue)
        /// </summary>
        public uint uiDisableSDCardSlotTransferValue
        {
            get
            {
                // transferValue attribute of DisableSDCardSlot.
                return getUintValue(strDisableSDCardTransferValueXPath);
            }

            set
            {
                setValue(strDisableSDCardTransferValueXPath, value.ToString());
            }
        }


        /// <summary>
        /// CueReviewSound
        /// </summary>
        public uint uiCueReviewSound
        {
            get
            {
                // Reads the CueReviewSound element as a uint.
                return getUintValue(strCueReviewSoundXPath);
            }

            set
            {
                setValue(strCueReviewSoundXPath, value.ToString());
            }
        }

        /// <summary>
        /// CueReviewSound(TransferValue)
        /// </summary>
        public uint uiCueReviewSoundTransferValue
        {
            get
            {
                // transferValue attribute of CueReviewSound.
                return getUintValue(strCueReviewSoundTransferValueXPath);
            }

            set
            {
                setValue(strCueReviewSoundTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// CueReviewSpeed
        /// </summary>
        public uint uiCueReviewSpeed
        {
            get
            {
                // Reads the CueReviewSpeed element as a uint.
                return getUintValue(strCueReviewSpeedXPath);
            }

            set
            {
                setValue(strCueReviewSpeedXPath, value.ToString());
            }
        }

        /// <summary>
        /// CueReviewSpeed(TransferValue)
        /// </summary>
        public uint uiCueReviewSpeedTransferValue
        {
            get
            {
                // transferValue attribute of CueReviewSpeed.
                return getUintValue(strCueReviewSpeedTransferValueXPath);
            }

            set
            {
                // Stored as decimal text like the other transfer values.
                setValue(strCueReviewSpeedTransferValueXPath, value.ToString());
            }
        }


        /// <summary>
        /// strBeepSoundgroup属性
        /// </summary>
        public string strBeepSoundGroup
        {
            get
            {
                // The group and fixed properties are strings, passed to and from getValue and
                // setValue without parsing.
                return getValue(strBeepSoundGroupXPath);
            }

            set
            {
                setValue(strBeepSoundGroupXPath, value);
            }
        }

        /// <summary>
        /// strBeepSounduser属性
        /// </summary>
        public string strBeepSoundUser
        {
            get
            {
                // Reads the fixed attribute of BeepSound.
                return getValue(strBeepSoundUserXPath);
            }

            set
            {
                setValue(strBeepSoundUserXPath, value);
            }
        }

        /// <summary>
        /// Sleep属性のグル`プ
        /// </summary>
        public string strSleepModeGroup
        {
            get
            {
                // Group attribute of the PowerSave element.
                return getValue(strSleepModeGroupXPath);
            }

            set
            {
                setValue(strSleepModeGroupXPath, value);
            }
        }

        /// <summary>
        /// Sleep属性のユ`ザ
        /// </summary>
        public string strSleepModeUser
        {
            get
            {
                // Fixed attribute of PowerSave.
                return getValue(strSleepModeUserXPath);
            }

            set
            {
                setValue(strSleepModeUserXPath, value);
            }
        }

        /// <summary>
        /// USB class属性のnグル`プ
        /// </summary>
        public string strUSBClassGroup
        {
            get
            {
                // Group attribute of USBClass.
                return getValue(strUSBClassGroupXPath);
            }

            set
            {
                setValue(strUSBClassGroupXPath, value);
            }
        }

        /// <summary>
        /// USB class属性のnユ`ザ
        /// </summary>
        public string strUSBClassUser
        {
            get
            {
                // Fixed attribute of USBClass.
                return getValue(strUSBClassUserXPath);
            }

            set
            {
                setValue(strUSBClassUserXPath, value);
            }
        }

        /// <summary>
        /// CardSelect o枝のグル`プ
        /// </summary>
        public string strCardSelectGroup
        {
            get
            {
                // Group attribute of CardSelect.
                return getValue(strCardSelectGroupXPath);
            }

            set
            {
                setValue(strCardSelectGroupXPath, value);
            }
        }

        /// <summary>
        /// CardSelect aのユ`ザ
        /// </summary>
        public string strCardSelectUser
        {
            get
            {
                // Fixed attribute of CardSelect.
                return getValue(strCardSelectUserXPath);
            }

            set
            {
                setValue(strCardSelectUserXPath, value);
            }
        }

        /// <summary>
        /// DisableSDCardSlot のグル`プ
        /// </summary>
        public string strDisableSDCardSlotGroup
        {
            get
            {
                // Group attribute of the DisableSDCardSlot element.
                return getValue(strDisableSDCardGroupXPath);
            }

            set
            {
                setValue(strDisableSDCardGroupXPath, value);
            }
        }

        /// <summary>
        /// DisableSDCardSlot のユ`ザ
        /// </summary>
        public string strDisableSDCardSlotUser
        {
            get
            {
                // Fixed attribute of DisableSDCardSlot.
                return getValue(strDisableSDCardUserXPath);
            }

            set
            {
                setValue(strDisableSDCardUserXPath, value);
            }
        }

        /// <summary>
        /// CueReviewSound属性のグル`プ
        /// </summary>
        public string strCueReviewSoundGroup
        {
            get
            {
                // Group attribute of CueReviewSound.
                return getValue(strCueReviewSoundGroupXPath);
            }

            set
            {
                setValue(strCueReviewSoundGroupXPath, value);
            }
        }

        /// <summary>
        /// CueReviewSound属性のユ`ザ
        /// </summary>
        public string strCueReviewSoundUser
        {
            get
            {
                // Fixed attribute of CueReviewSound.
                return getValue(strCueReviewSoundUserXPath);
            }

            set
            {
                setValue(strCueReviewSoundUserXPath, value);
            }
        }

        /// <summary>
        /// CueReviewSpeed属性のグル`プ
        /// </summary>
        public string strCueReviewSpeedGroup
        {
            get
            {
                // Group attribute of CueReviewSpeed.
                return getValue(strCueReviewSpeedGroupXPath);
            }

            set
            {
                setValue(strCueReviewSpeedGroupXPath, value);
            }
        }

        /// <summary>
        /// CueReviewSpeed属性のユ`ザ
        /// </summary>
        public string strCueReviewSpeedUser
        {
            get
            {
                // Goes through StrCueReviewSpeedUserXPath, the fixed attribute of CueReviewSpeed.
                return getValue(StrCueReviewSpeedUserXPath);
            }

            set
            {
                // Written as the given string with no parsing.
                setValue(StrCueReviewSpeedUserXPath, value);
            }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">
        /// 毳
        /// </param>
        public CfgDvElmtCmnGeneral(System.Xml.XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
