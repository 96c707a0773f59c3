/*
 * Gives typed access to the text correction window's settings in an XmlDocument. Position, size,
 * status bar, icon size, volume, speed and tone are uint attributes, and five tool bar sections
 * are returned as wrapper objects. Every path is absolute and starts at the /TextCorrectionWindow
 * document element, so these properties resolve only when that element is the root. Each tool bar
 * getter looks up its element with getXmlNode and hands the node it finds to the matching tool bar
 * class, or returns null when the element is missing.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the text correction window
    /// </summary>
    public class UsrWcTextCorrectionWindow : XmlData
    {
        /// <summary>
        /// 画面の表示位置（横の位置）XPath名
        /// </summary>
        private const string strPositionXXPath = "/TextCorrectionWindow/position/@x";
        /// <summary>
        /// 画面の表示位置（縦の位置）XPath名
        /// </summary>
        private const string strPositionYXPath = "/TextCorrectionWindow/position/@y";
        /// <summary>
        /// 画面サイズの横幅XPath名
        /// </summary>
        private const string strSizeWidthXPath = "/TextCorrectionWindow/size/@width";
        /// <summary>
        /// 画面サイズの縦幅XPath名
        /// </summary>
        private const string strSizeHeightXPath = "/TextCorrectionWindow/size/@height";
        /// <summary>
        /// ステータスバーの表示設定XPath名
        /// </summary>
        private const string strStatusBarXPath = "/TextCorrectionWindow/status_bar/@enabled";
        /// <summary>
        /// ツールバーのアイコンサイズ（0：大、1：小）XPath名
        /// </summary>
        private const string strIconSizeXPath = "/TextCorrectionWindow/icon_size/@value";
        /// <summary>
        /// 音量XPath名
        /// </summary>
        private const string strVolumeXPath = "/TextCorrectionWindow/volume/@value";
        /// <summary>
        /// 再生速度XPath名
        /// </summary>
        private const string strSpeedXPath = "/TextCorrectionWindow/speed/@value";
        /// <summary>
        /// 音質XPath名
        /// </summary>
        private const string strToneXPath = "/TextCorrectionWindow/tone/@value";
        /// <summary>
        /// ツールバー ファイルXPath名
        /// </summary>
        private const string strTbFileXPath = "/TextCorrectionWindow/tool_bar/file";
        /// <summary>
        /// ツールバー 編集XPath名
        /// </summary>
        private const string strTbEditXPath = "/TextCorrectionWindow/tool_bar/edit";
        /// <summary>
        /// ツールバー 書式XPath名
        /// </summary>
        private const string strTbFormattingXPath = "/TextCorrectionWindow/tool_bar/formatting";
        /// <summary>
        /// ツールバー ディクテーションXPath名
        /// </summary>
        private const string strTbDictationXPath = "/TextCorrectionWindow/tool_bar/dictation";
        /// <summary>
        /// ツールバー 音声情報XPath名
        /// </summary>
        private const string strTbVoiceInfoXPath = "/TextCorrectionWindow/tool_bar/voice_info";

        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcTextCorrectionWindow(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        /// <summary>
        /// 画面の表示位置（横の位置）
        /// </summary>
        public uint uiPositionX
        {
            // The path is absolute, so it is resolved from the document root, not from any current
            // node.
            get { return getUintValue(strPositionXXPath); }
            // The setter writes the decimal text of the uint. For example, 300 becomes "300" in
            // position/@x.
            set { setValue(strPositionXXPath, value.ToString()); }
        }

        /// <summary>
        /// 画面の表示位置（縦の位置）
        /// </summary>
        public uint uiPositionY
        {
            get { return getUintValue(strPositionYXPath); }
            set { setValue(strPositionYXPath, value.ToString()); }
        }

        /// <summary>
        /// 画面サイズの横幅
        /// </summary>
        public uint uiSizeWidth
        {
            // Width and height are two attributes of one size element. Setting one leaves the
            // other unchanged.
            get { return getUintValue(strSizeWidthXPath); }
            set { setValue(strSizeWidthXPath, value.ToString()); }
        }

        /// <summary>
        /// 画面サイズの縦幅
        /// </summary>
        public uint uiSizeHeight
        {
            get { return getUintValue(strSizeHeightXPath); }
            set { setValue(strSizeHeightXPath, value.ToString()); }
        }

        /// <summary>
        /// ステータスバーの表示設定
        /// </summary>
        public uint uiStatusBar
        {
            // status_bar/@enabled is read as a uint, not a bool, and is passed through as whatever
            // number the XML holds.
            get { return getUintValue(strStatusBarXPath); }
            set { setValue(strStatusBarXPath, value.ToString()); }
        }

        /// <summary>
        /// ツールバーのアイコンサイズ（0：大、1：小）
        /// </summary>
        public uint uiIconSize
        {
            // The setter does not limit the number to the documented values, so any uint passed in
            // is written as its decimal text.
            get { return getUintValue(strIconSizeXPath); }
            set { setValue(strIconSizeXPath, value.ToString()); }
        }

        /// <summary>
        /// 音量
        /// </summary>
        public uint uiVolume
        {
            // Volume, speed and tone each sit in the value attribute of their own element. No
            // range is enforced by this class.
            get { return getUintValue(strVolumeXPath); }
            set { setValue(strVolumeXPath, value.ToString()); }
        }

        /// <summary>
        /// 再生速度
        /// </summary>
        public uint uiSpeed
        {
            get { return getUintValue(strSpeedXPath); }
            set { setValue(strSpeedXPath, value.ToString()); }
        }

        /// <summary>
        /// 音質
        /// </summary>
        public uint uiTone
        {
            get { return getUintValue(strToneXPath); }
            set { setValue(strToneXPath, value.ToString()); }
        }

        /// <summary>
        /// ツールバー ファイル（ない場合は null）
        /// </summary>
        public UsrWcTextCorrectionWindowFileToolBar clsTbFile
        {
            get
            {
                // Each read runs a fresh lookup, so a tool bar element added to or removed from
                // the document after construction is picked up on the next access.
                XmlNode xmlNode = getXmlNode(strTbFileXPath);
                // A missing element gives null rather than an empty wrapper, so callers must check
                // for null before using the result.
                if (xmlNode == null) return null;
                // A new wrapper is built on every access, so two reads return different objects
                // over the same node.
                return new UsrWcTextCorrectionWindowFileToolBar(xmlNode);
            }
        }

        /// <summary>
        /// ツールバー 編集（ない場合は null）
        /// </summary>
        public UsrWcTextCorrectionWindowEditToolBar clsTbEdit
        {
            get
            {
                XmlNode xmlNode = getXmlNode(strTbEditXPath);
                if (xmlNode == null) return null;
                // Same null-or-wrap pattern as the file tool bar, using the edit element.
                return new UsrWcTextCorrectionWindowEditToolBar(xmlNode);
            }
        }

        /// <summary>
        /// ツールバー 書式（ない場合は null）
        /// </summary>
        public UsrWcVREditorFormattingToolBar clsTbFormatting
        {
            get
            {
                // The formatting section uses the UsrWcVREditorFormattingToolBar class, not a
                // text-correction-specific one. Its element therefore has to have the layout that
                // class works with.
                XmlNode xmlNode = getXmlNode(strTbFormattingXPath);
                if (xmlNode == null) return null;
                return new UsrWcVREditorFormattingToolBar(xmlNode);
            }
        }

        /// <summary>
        /// ツールバー ディクテーション（ない場合は null）
        /// </summary>
        public UsrWcTextCorrectionWindowDictationToolBar clsTbDictation
        {
            get
            {
                XmlNode xmlNode = getXmlNode(strTbDictationXPath);
                if (xmlNode == null) return null;
                // Returns a wrapper over the dictation element. A second read builds another
                // wrapper rather than reusing this one.
                return new UsrWcTextCorrectionWindowDictationToolBar(xmlNode);
            }
        }

        /// <summary>
        /// ツールバー 音声情報（ない場合は null）
        /// </summary>
        public UsrWcVREditorVoiceInfoToolBar clsTbVoiceInfo
        {
            get
            {
                // The voice info section likewise uses the UsrWcVREditorVoiceInfoToolBar class, so
                // its element must have the layout that class works with.
                XmlNode xmlNode = getXmlNode(strTbVoiceInfoXPath);
                if (xmlNode == null) return null;
                // The wrapper is built only after the null check, so the constructor is never
                // called with a null node.
                return new UsrWcVREditorVoiceInfoToolBar(xmlNode);
            }
        }
    }
}
