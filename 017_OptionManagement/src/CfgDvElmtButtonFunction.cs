/*
 * Maps the button-function settings of three windows (main, direct recording and voice
 * recognition) onto fixed XPath locations in the XmlDocument handed to the constructor. All reads
 * and writes go through the getValue, getUintValue and setValue helpers of CfgDvElement. Each
 * window has a text group attribute, a text user value held in the fixed attribute, and an F1–F3
 * triple exposed as one CfgDvBtnCommand. The triple getters build a fresh object from the document
 * on every read, so an edited object reaches the XML only when it is assigned back through the
 * matching setter. The class keeps no state of its own; the document is the only store.
 */
namespace OptionManagement
{
    /// <summary>
    /// ボタン機能設定の保存オブジェクトクラスです。
    /// </summary>
    public class CfgDvElmtButtonFunction : CfgDvElement
    {
        /// <summary>
        /// The group and fixed values are attributes of ButtonList itself, while F1–F3 are child
        /// elements of it, so one ButtonList element carries both kinds of value for the main
        /// window.
        /// </summary>
        private const string strMainWindowGroupXPath = @"/Element/MainWindow/ButtonList/@group";
        private const string strMainWindowUserXPath = @"/Element/MainWindow/ButtonList/@fixed";
        /// <summary>
        /// The F1, F2 and F3 paths are always read and written together by clsMainWindow, so
        /// changing one of these paths changes both directions of that property.
        /// </summary>
        private const string strMainWindowF1XPath = @"/Element/MainWindow/ButtonList/F1";
        private const string strMainWindowF2XPath = @"/Element/MainWindow/ButtonList/F2";
        private const string strMainWindowF3XPath = @"/Element/MainWindow/ButtonList/F3";
        private const string strMainWindowMenuXPath = @"/Element/MainWindow/ButtonList/MENU";
        /// <summary>
        /// The direct recording block has the same layout as the main window block and differs only
        /// in the window element name under /Element.
        /// </summary>
        private const string strDirectRecordingWindowGroupXPath = @"/Element/DirectRecordingWindow/ButtonList/@group";
        private const string strDirectRecordingWindowUserXPath = @"/Element/DirectRecordingWindow/ButtonList/@fixed";
        private const string strDirectRecordingWindowF1XPath = @"/Element/DirectRecordingWindow/ButtonList/F1";
        private const string strDirectRecordingWindowF2XPath = @"/Element/DirectRecordingWindow/ButtonList/F2";
        private const string strDirectRecordingWindowF3XPath = @"/Element/DirectRecordingWindow/ButtonList/F3";
        private const string strDirectRecordingWindowMenuXPath = @"/Element/DirectRecordingWindow/ButtonList/MENU";
        // 音声認識対応
        private const string strVoiceRecognitionGroupXPath = @"/Element/VoiceRecognitionWindow/ButtonList/@group";
        /// <summary>
        /// The voice recognition entries follow the same attribute-plus-children layout under
        /// VoiceRecognitionWindow, so all three windows are handled the same way.
        /// </summary>
        private const string strVoiceRecognitionUserXPath = @"/Element/VoiceRecognitionWindow/ButtonList/@fixed";
        private const string strVoiceRecognitionF1XPath = @"/Element/VoiceRecognitionWindow/ButtonList/F1";
        private const string strVoiceRecognitionF2XPath = @"/Element/VoiceRecognitionWindow/ButtonList/F2";
        private const string strVoiceRecognitionF3XPath = @"/Element/VoiceRecognitionWindow/ButtonList/F3";
        private const string strVoiceRecognitionMenuXPath = @"/Element/VoiceRecognitionWindow/ButtonList/MENU";

        /// <summary>
        /// メインウインドウ割り当てのグループを返す／登録するプロパティです。
        /// </summary>
        /// <value>string</value>
        public string strMainWindowGroup
        {
            get
            {
                // The group attribute text is returned as getValue gives it; no parsing is done
                // here.
                return this.getValue(strMainWindowGroupXPath);
            }
            set
            {
                this.setValue(strMainWindowGroupXPath, value);
            }
        }

        /// <summary>
        /// メインウインドウ割り当てのユーザIDを返す／登録するプロパティです。
        /// </summary>
        /// <value>string</value>
        public string strMainWindowUser
        {
            get
            {
                // The user value comes from the fixed attribute, not from an element of its own.
                return this.getValue(strMainWindowUserXPath);
            }
            set
            {
                this.setValue(strMainWindowUserXPath, value);
            }
        }

        /// <summary>
        /// メインウインドウ割り当てを返す／登録するプロパティです。
        /// </summary>
        /// <value>CfgDvBtnCommandDRメインウインドウ割り当て</value>
        public CfgDvBtnCommand clsMainWindow
        {
            get
            {
                // A new CfgDvBtnCommand is filled on each read, so two reads give two separate
                // objects and changing either one does not touch the document.
                return new CfgDvBtnCommand()
                {
                    uiF1 = this.getUintValue(strMainWindowF1XPath),
                    uiF2 = this.getUintValue(strMainWindowF2XPath),
                    uiF3 = this.getUintValue(strMainWindowF3XPath),
                };
            }
            set
            {
                // All three keys are written in one assignment. To change only F2, read the
                // property, set uiF2 and assign the whole object back; otherwise F1 and F3 take
                // whatever the passed object holds.
                CfgDvBtnCommand clsCfgDvBtnCommand = value;
                // Each key value is stored as its decimal text; for example uiF1 = 12 is written
                // as "12".
                this.setValue(strMainWindowF1XPath, clsCfgDvBtnCommand.uiF1.ToString());
                this.setValue(strMainWindowF2XPath, clsCfgDvBtnCommand.uiF2.ToString());
                this.setValue(strMainWindowF3XPath, clsCfgDvBtnCommand.uiF3.ToString());
            }
        }

        /// <summary>
        /// ダイレクトレコーディングウインドウ割り当てのグループを返す／登録するプロパティです。
        /// </summary>
        /// <value>string</value>
        public string strDirectRecodingWindowGroup
        {
            get
            {
                // Same pattern as the main window group, at the DirectRecordingWindow path.
                return this.getValue(strDirectRecordingWindowGroupXPath);
            }
            set
            {
                this.setValue(strDirectRecordingWindowGroupXPath, value);
            }
        }

        /// <summary>
        /// ダイレクトレコーディングウインドウ割り当てのユーザIDを返す／登録するプロパティです。
        /// </summary>
        /// <value>string</value>
        public string strDirectRecodingWindowUser
        {
            get
            {
                // As with the main window, the user value is the fixed attribute of this window's
                // ButtonList.
                return this.getValue(strDirectRecordingWindowUserXPath);
            }
            set
            {
                this.setValue(strDirectRecordingWindowUserXPath, value);
            }
        }

        // 音声認識対応
        /// <summary>
        /// 音声認識ウインドウ割り当てのグループを返す／登録するプロパティです。
        /// </summary>
        /// <value>string</value>
        public string strVoiceRecognitionGroup
        {
            get
            {
                // Same pattern again under VoiceRecognitionWindow; the text is passed through
                // without conversion.
                return getValue(strVoiceRecognitionGroupXPath);
            }
            set
            {
                setValue(strVoiceRecognitionGroupXPath, value);
            }
        }

        // 音声認識対応
        /// <summary>
        /// 音声認識ウインドウ割り当てのユーザIDを返す／登録するプロパティです。
        /// </summary>
        /// <value>string</value>
        public string strVoiceRecognitionUser
        {
            get
            {
                // Reads the fixed attribute of the voice recognition ButtonList.
                return getValue(strVoiceRecognitionUserXPath);
            }
            set
            {
                setValue(strVoiceRecognitionUserXPath, value);
            }
        }

        /// <summary>
        /// ダイレクトレコーディングウインドウ割り当てを返す／登録するプロパティです。
        /// </summary>
        /// <value>CfgDvBtnCommand</value>
        public CfgDvBtnCommand clsDirectRecordingWindow
        {
            get
            {
                // As with clsMainWindow, a new object is built from the document at every read, so
                // changes must be assigned back to be saved.
                return new CfgDvBtnCommand()
                {
                    uiF1 = this.getUintValue(strDirectRecordingWindowF1XPath),
                    uiF2 = this.getUintValue(strDirectRecordingWindowF2XPath),
                    uiF3 = this.getUintValue(strDirectRecordingWindowF3XPath),
                };
            }
            set
            {
                // The passed object is only read for its three values and is not kept by this
                // class.
                CfgDvBtnCommand clsCfgDvBtnCommand = value;
                this.setValue(strDirectRecordingWindowF1XPath, clsCfgDvBtnCommand.uiF1.ToString());
                this.setValue(strDirectRecordingWindowF2XPath, clsCfgDvBtnCommand.uiF2.ToString());
                this.setValue(strDirectRecordingWindowF3XPath, clsCfgDvBtnCommand.uiF3.ToString());
            }
        }

        // 音声認識対応
        /// <summary>
        /// 音声認識ウインドウ割り当てを返す／登録するプロパティです。
        /// </summary>
        /// <value>CfgDvBtnCommand</value>
        public CfgDvBtnCommand clsVoiceRecognition
        {
            get
            {
                // Voice recognition F1–F3 are gathered into one new object per read, like the
                // other two windows.
                return new CfgDvBtnCommand()
                {
                    uiF1 = getUintValue(strVoiceRecognitionF1XPath),
                    uiF2 = getUintValue(strVoiceRecognitionF2XPath),
                    uiF3 = getUintValue(strVoiceRecognitionF3XPath),
                };
            }
            set
            {
                // All three voice recognition keys are overwritten together as decimal text, for
                // example uiF3 = 7 as "7".
                CfgDvBtnCommand clsCfgDvBtnCommand = value;
                this.setValue(strVoiceRecognitionF1XPath, clsCfgDvBtnCommand.uiF1.ToString());
                this.setValue(strVoiceRecognitionF2XPath, clsCfgDvBtnCommand.uiF2.ToString());
                this.setValue(strVoiceRecognitionF3XPath, clsCfgDvBtnCommand.uiF3.ToString());
            }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="xmlDoc">XmlDocument</param>
        public CfgDvElmtButtonFunction(System.Xml.XmlDocument xmlDoc) : base(xmlDoc) { }
    }
}
