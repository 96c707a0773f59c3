/*
 * Exposes the general user settings of a configuration document as typed properties: language
 * selection, the colors used in the dictation list, and the system sound choice. Each property
 * maps to one fixed XPath and delegates to the CfgElementBase helpers getValue, getUintValue and
 * setValue. Values therefore live only in the XML document given to the constructor and are read
 * again on every get. Each settings block has a group attribute, a fixed attribute and its data
 * elements, and numeric settings are stored as decimal text.
 */
using System.Web;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// 同文字のものがTreeCtrlクラスに存在するので、布石でUsGeneralと定義。
    /// </summary>
    public class CfgUsGeneral : CfgElementBase
    {
        // for Language Selection // default
        private const string strLanguageSelectionGroupXPath = "/General/LanguageSelection/@group";
        /// <summary>
        /// Group and fixed are attributes of the LanguageSelection element, while Language is a
        /// child element, so one block mixes attribute paths and element paths.
        /// </summary>
        private const string strLanguageSelectionUserXPath = "/General/LanguageSelection/@fixed";
        private const string strLanguageSelectionLanguageXPath = "/General/LanguageSelection/Language";

        // for Dictation color // default
        private const string strTagColor = "Color";
        /// <summary>
        /// Each dictation status below has a Value element and a Custom element side by side, read
        /// and written by separate properties; this class never copies one into the other.
        /// </summary>
        private const string strDictationColorGroupXPath = "/General/DictationColor/@group";
        private const string strDictationColorUserXPath = "/General/DictationColor/@fixed";
        /// <summary>
        /// The five status nodes are HighPriority, NewDictation, Pending, InProgress and
        /// TranscriptionFinished; a new status needs its own pair of paths and its own pair of
        /// properties.
        /// </summary>
        private const string strHighPriorityValueXPath = "/General/DictationColor/HighPriority/Value";
        private const string strHighPriorityCustomXPath = "/General/DictationColor/HighPriority/Custom";
        private const string strNewDictationValueXPath = "/General/DictationColor/NewDictation/Value";
        private const string strNewDictationCustomXPath = "/General/DictationColor/NewDictation/Custom";
        private const string strPendingValueXPath = "/General/DictationColor/Pending/Value";
        private const string strPendingCustomXPath = "/General/DictationColor/Pending/Custom";
        private const string strInProgressValueXPath = "/General/DictationColor/InProgress/Value";
        private const string strInProgressCustomXPath = "/General/DictationColor/InProgress/Custom";
        private const string strTranscriptionFinishedValueXPath = "/General/DictationColor/TranscriptionFinished/Value";
        private const string strTranscriptionFinishedCustomXPath = "/General/DictationColor/TranscriptionFinished/Custom";

        // for User Interface // default 
        private const string strSystemSoundSettingGroupXPath = "/General/SystemSoundSetting/@group";
        /// <summary>
        /// SystemSound is a child element of SystemSoundSetting and is read as a number by
        /// uiSystemSound.
        /// </summary>
        private const string strSystemSoundSettingUserXPath = "/General/SystemSoundSetting/@fixed";
        private const string strSystemSoundSettingSystemSoundXPath = "/General/SystemSoundSetting/SystemSound";

        /// <summary>
        /// ★言語選択画面で表示する言語のグループを読み込み・更新します。
        /// </summary>
        public string strLanguageSelectionGroup
        {
            get
            {
                // Text is returned as getValue gives it; no parsing or default is applied here.
                return getValue(strLanguageSelectionGroupXPath);
            }
            set
            {
                // Writes the string unchanged to the group attribute; the other string properties
                // in this class follow the same pattern.
                setValue(strLanguageSelectionGroupXPath, value);
            }
        }

        /// <summary>
        /// ★言語選択画面で表示する言語のユーザを読み込み・更新します。
        /// </summary>
        public string strLanguageSelectionUser
        {
            get
            {
                return getValue(strLanguageSelectionUserXPath);
            }
            set
            {
                setValue(strLanguageSelectionUserXPath, value);
            }
        }

        /// <summary>
        /// ★言語選択画面で表示する言語を読み込み・更新します。
        /// </summary>
        public string strLanguageSelectionLanguage
        {
            get
            {
                return getValue(strLanguageSelectionLanguageXPath);
            }
            set
            {
                setValue(strLanguageSelectionLanguageXPath, value);
            }
        }

        #region DictationColor

        /// <summary>
        /// ★ディクテーション一覧の色を割当を行う定義のグループを読み込み・更新します。
        /// </summary>
        public string strDictationColorGroup
        {
            get
            {
                return getValue(strDictationColorGroupXPath);
            }
            set
            {
                setValue(strDictationColorGroupXPath, value);
            }
        }
        /// <summary>
        /// ★ディクテーション一覧の色を割当を行う定義のユーザを読み込み・更新します。
        /// </summary>
        public string strDictationColorUser
        {
            get
            {
                return getValue(strDictationColorUserXPath);
            }
            set
            {
                setValue(strDictationColorUserXPath, value);
            }
        }
        /// <summary>
        /// ★（定義）高優先度:表示色を読み込み・更新します。
        /// </summary>
        public uint uiDictationColorHighPriorityValue
        {
            get
            {
                // getUintValue turns the element text into a number; the setter writes the decimal
                // form back, e.g. 255 is stored as "255".
                return getUintValue(strHighPriorityValueXPath);
            }
            set
            {
                setValue(strHighPriorityValueXPath, value.ToString());
            }
        }
        /// <summary>
        /// ★（ユーザー定義）高優先度:表示色を読み込み・更新します。
        /// </summary>
        public uint uiDictationColorHighPriorityCustom
        {
            get
            {
                // The Custom element is independent of the Value element above; setting one leaves
                // the other as it was.
                return getUintValue(strHighPriorityCustomXPath);
            }
            set
            {
                setValue(strHighPriorityCustomXPath, value.ToString());
            }
        }
        /// <summary>
        /// ★（定義）未受信:表示色を読み込み・更新します。
        /// </summary>
        public uint uiDictationColorNewDictationValue
        {
            get
            {
                return getUintValue(strNewDictationValueXPath);
            }
            set
            {
                setValue(strNewDictationValueXPath, value.ToString());
            }
        }
        /// <summary>
        /// ★（ユーザー定義）未受信:表示色を読み込み・更新します。
        /// </summary>
        public uint uiDictationColorNewDictationCustom
        {
            get
            {
                return getUintValue(strNewDictationCustomXPath);
            }
            set
            {
                setValue(strNewDictationCustomXPath, value.ToString());
            }
        }
        /// <summary>
        /// ★（定義）書き起こし中待ち:表示色を読み込み・更新します。
        /// </summary>
        public uint uiDictationColorPendingValue
        {
            get
            {
                // The Pending pair has the same layout as HighPriority: Value and Custom are
                // separate elements under Pending.
                return getUintValue(strPendingValueXPath);
            }
            set
            {
                setValue(strPendingValueXPath, value.ToString());
            }
        }
        /// <summary>
        /// ★（ユーザー定義）書き起こし中待ち:表示色を読み込み・更新します。
        /// </summary>
        public uint uiDictationColorPendingCustom
        {
            get
            {
                return getUintValue(strPendingCustomXPath);
            }
            set
            {
                setValue(strPendingCustomXPath, value.ToString());
            }
        }
        /// <summary>
        /// ★（定義）書き起こし中:表示色を読み込み・更新します。
        /// </summary>
        public uint uiDictationInColorProgressValue
        {
            get
            {
                // Despite the word order in the property name, this reads the Value element under
                // InProgress.
                return getUintValue(strInProgressValueXPath);
            }
            set
            {
                setValue(strInProgressValueXPath, value.ToString());
            }
        }
        /// <summary>
        /// ★（ユーザー定義）書き起こし中:表示色を読み込み・更新します。
        /// </summary>
        public uint uiDictationColorInProgressCustom
        {
            get
            {
                return getUintValue(strInProgressCustomXPath);
            }
            set
            {
                setValue(strInProgressCustomXPath, value.ToString());
            }
        }

        /// <summary>
        /// ★（定義）完成原稿チェック済:表示色を読み込み・更新します。
        /// </summary>
        public uint uiDictationColorInTranscriptionFinishedValue
        {
            get
            {
                // Reads the Value element under TranscriptionFinished; its Custom counterpart
                // follows below.
                return getUintValue(strTranscriptionFinishedValueXPath);
            }
            set
            {
                setValue(strTranscriptionFinishedValueXPath, value.ToString());
            }
        }
        /// <summary>
        /// ★（ユーザー定義）完成原稿チェック済:表示色を読み込み・更新します。
        /// </summary>
        public uint uiDictationColorInTranscriptionFinishedCustom
        {
            get
            {
                return getUintValue(strTranscriptionFinishedCustomXPath);
            }
            set
            {
                setValue(strTranscriptionFinishedCustomXPath, value.ToString());
            }
        }
        #endregion DictationColor

        #region UserInterface
        /// <summary>
        /// ★アプリケーションが使用する効果音の種類を選択するかのグループを読み込み・更新します。
        /// </summary>
        public string strSystemSoundSettingGroup
        {
            get
            {
                return getValue(strSystemSoundSettingGroupXPath);
            }
            set
            {
                setValue(strSystemSoundSettingGroupXPath, value);
            }
        }
        /// <summary>
        /// ★アプリケーションが使用する効果音の種類を選択するかのユーザを読み込み・更新します。
        /// </summary>
        public string strSystemSoundSettingUser
        {
            get
            {
                return getValue(strSystemSoundSettingUserXPath);
            }
            set
            {
                setValue(strSystemSoundSettingUserXPath, value);
            }
        }
        /// <summary>
        /// ★アプリケーションが使用する効果音の種類を選択するかを読み込み・更新します。
        /// </summary>
        public uint uiSystemSound
        {
            get
            {
                // Read as an unsigned number from SystemSound; setting it writes decimal text,
                // e.g. 2 as "2".
                return getUintValue(strSystemSoundSettingSystemSoundXPath);
            }
            set
            {
                setValue(strSystemSoundSettingSystemSoundXPath, value.ToString());
            }
        }
        #endregion UserInterface
        /// <summary>
        /// All state sits in the XmlDocument passed on to CfgElementBase; the constructor adds no
        /// setup of its own.
        /// </summary>
        public CfgUsGeneral(XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }
}
