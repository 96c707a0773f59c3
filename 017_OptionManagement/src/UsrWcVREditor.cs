/*
 * Reads and writes the voice recognition editor's window settings in an XML document and hands out
 * wrapper objects for its toolbars. Plain settings such as position, size, status bar, icon size
 * and volume are uint properties. They pass absolute XPaths under /VREditor to the getUintValue
 * and setValue inherited from XmlData, and numbers are written as decimal text. Each toolbar
 * property finds its element with getXmlNode and, when it exists, wraps that node in the matching
 * toolbar class, whose relative paths then resolve beneath it. A missing toolbar element gives
 * null instead of a wrapper, so callers must check before use.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the voice recognition editor
    /// </summary>
    public class UsrWcVREditor : XmlData
    {
        /// <summary>
        /// 画面の表示位置（横の位置）XPath名
        /// </summary>
        private const string strPositionXXPath = "/VREditor/position/@x";
        /// <summary>
        /// 画面の表示位置（縦の位置）XPath名
        /// </summary>
        private const string strPositionYXPath = "/VREditor/position/@y";
        /// <summary>
        /// 画面サイズの横幅XPath名
        /// </summary>
        private const string strSizeWidthXPath = "/VREditor/size/@width";
        /// <summary>
        /// 画面サイズの縦幅XPath名
        /// </summary>
        private const string strSizeHeightXPath = "/VREditor/size/@height";
        /// <summary>
        /// ステータスバーの表示設定XPath名
        /// </summary>
        private const string strStatusBarXPath = "/VREditor/status_bar/@enabled";
        /// <summary>
        /// ツールバーのアイコンサイズ（0：大、1：小）XPath名
        /// </summary>
        private const string strIconSizeXPath = "/VREditor/icon_size/@value";
        /// <summary>
        /// 音量XPath名
        /// </summary>
        private const string strVolumeXPath = "/VREditor/volume/@value";
        /// <summary>
        /// ツールバー ファイルXPath名
        /// </summary>
        private const string strTbFileXPath = "/VREditor/tool_bar/file";
        /// <summary>
        /// ツールバー 編集XPath名
        /// </summary>
        private const string strTbEditXPath = "/VREditor/tool_bar/edit";
        /// <summary>
        /// ツールバー 書式XPath名
        /// </summary>
        private const string strTbFormattingXPath = "/VREditor/tool_bar/formatting";
        /// <summary>
        /// ツールバー ディクテーションXPath名
        /// </summary>
        private const string strTbDictationXPath = "/VREditor/tool_bar/dictation";
        /// <summary>
        /// ツールバー 音声認識コマンドXPath名
        /// </summary>
        private const string strTbDragonCommandsXPath = "/VREditor/tool_bar/dragon_commands";
        /// <summary>
        /// ツールバー テンプレートXPath名
        /// </summary>
        private const string strTbTemplateXPath = "/VREditor/tool_bar/template";
        /// <summary>
        /// ツールバー 音声情報XPath名
        /// </summary>
        private const string strTbVoiceInfoXPath = "/VREditor/tool_bar/voice_info";
        /// <summary>
        /// ツールバー デバイスボタンXPath名
        /// </summary>
        private const string strTbDeviceButtonsXPath = "/VREditor/tool_bar/device_buttons";

        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcVREditor(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        /// <summary>
        /// 画面の表示位置（横の位置）
        /// </summary>
        public uint uiPositionX
        {
            // A uint can't hold a negative position, so this property can't store the window at a
            // coordinate left of or above zero.
            get { return getUintValue(strPositionXXPath); }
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
            // Size is stored as two separate attributes. Setting the width writes only
            // size/@width, so a caller changing both dimensions must set both properties.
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
            get { return getUintValue(strStatusBarXPath); }
            set { setValue(strStatusBarXPath, value.ToString()); }
        }

        /// <summary>
        /// ツールバーのアイコンサイズ（0：大、1：小）
        /// </summary>
        public uint uiIconSize
        {
            get { return getUintValue(strIconSizeXPath); }
            set { setValue(strIconSizeXPath, value.ToString()); }
        }

        /// <summary>
        /// 音量
        /// </summary>
        public uint uiVolume
        {
            // This is a level stored on the editor itself. It is separate from the volume button's
            // items/volume/@enabled flag in the dictation toolbar classes.
            get { return getUintValue(strVolumeXPath); }
            set { setValue(strVolumeXPath, value.ToString()); }
        }

        /// <summary>
        /// ツールバー ファイル（ない場合は null）
        /// </summary>
        public UsrWcVREditorFileToolBar clsTbFile
        {
            // There is only a getter: the toolbar element can be changed through the wrapper's
            // setters, but it can't be created or replaced here.
            get
            {
                // The lookup runs on every read and a new wrapper is built each time, so two reads
                // give two separate objects over the element found; no wrapper is cached.
                XmlNode xmlNode = getXmlNode(strTbFileXPath);
                // Returning null here means no wrapper is built around a missing node. A caller
                // reading clsTbFile.uiEnabled without checking for null would get a
                // NullReferenceException when the element is absent.
                if (xmlNode == null) return null;
                return new UsrWcVREditorFileToolBar(xmlNode);
            }
        }

        /// <summary>
        /// ツールバー 編集（ない場合は null）
        /// </summary>
        public UsrWcVREditorEditToolBar clsTbEdit
        {
            get
            {
                XmlNode xmlNode = getXmlNode(strTbEditXPath);
                if (xmlNode == null) return null;
                return new UsrWcVREditorEditToolBar(xmlNode);
            }
        }

        /// <summary>
        /// ツールバー 書式（ない場合は null）
        /// </summary>
        public UsrWcVREditorFormattingToolBar clsTbFormatting
        {
            get
            {
                XmlNode xmlNode = getXmlNode(strTbFormattingXPath);
                if (xmlNode == null) return null;
                return new UsrWcVREditorFormattingToolBar(xmlNode);
            }
        }

        /// <summary>
        /// ツールバー ディクテーション（ない場合は null）
        /// </summary>
        public UsrWcVREditorDictationToolBar clsTbDictation
        {
            get
            {
                XmlNode xmlNode = getXmlNode(strTbDictationXPath);
                if (xmlNode == null) return null;
                return new UsrWcVREditorDictationToolBar(xmlNode);
            }
        }

        /// <summary>
        /// ツールバー 音声認識コマンド（ない場合は null）
        /// </summary>
        public UsrWcVREditorDragonToolBar clsTbDragonCommands
        {
            // Uses the same lookup, null check and new wrapper as clsTbFile, here for the voice
            // recognition commands toolbar.
            get
            {
                XmlNode xmlNode = getXmlNode(strTbDragonCommandsXPath);
                if (xmlNode == null) return null;
                return new UsrWcVREditorDragonToolBar(xmlNode);
            }
        }

        /// <summary>
        /// ツールバー テンプレート（ない場合は null）
        /// </summary>
        public UsrWcVREditorTemplateToolBar clsTbTemplate
        {
            get
            {
                XmlNode xmlNode = getXmlNode(strTbTemplateXPath);
                if (xmlNode == null) return null;
                return new UsrWcVREditorTemplateToolBar(xmlNode);
            }
        }

        /// <summary>
        /// ツールバー 音声情報（ない場合は null）
        /// </summary>
        public UsrWcVREditorVoiceInfoToolBar clsTbVoiceInfo
        {
            get
            {
                XmlNode xmlNode = getXmlNode(strTbVoiceInfoXPath);
                if (xmlNode == null) return null;
                return new UsrWcVREditorVoiceInfoToolBar(xmlNode);
            }
        }

        /// <summary>
        /// ツールバー デバイスボタン（ない場合は null）
        /// </summary>
        public UsrWcVREditorDeviceButtonsToolBar clsTbDeviceButtons
        {
            get
            {
                // The wrapper for this toolbar exposes only the toolbar's flag and position, not
                // individual buttons.
                XmlNode xmlNode = getXmlNode(strTbDeviceButtonsXPath);
                if (xmlNode == null) return null;
                return new UsrWcVREditorDeviceButtonsToolBar(xmlNode);
            }
        }
    }
}
