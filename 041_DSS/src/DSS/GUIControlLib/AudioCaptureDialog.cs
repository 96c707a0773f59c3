/*
 * Collects the file name, save folder, format and attribute for a new audio capture, and checks
 * them before closing with OK. The constructor fills parallel tables indexed in the order WAV, DSS
 * Pro, DSS, WMA: attribute-to-format hashtables, display-order lists and extensions. These must
 * stay in the same order as the format combo items. Choosing a format refills the attribute combo
 * and swaps the extension, and choosing an attribute writes the matching AudioFormat into the
 * shared field; the AudioFormat setter drives the same chain from code. The save folder comes from
 * the FolderTreeNodes setter, from the saved option folder type on Load, from the first enabled
 * list or room folder in the tree, or from the folder picker. A recording number is reserved at
 * construction for the default name, and it is handed back on any close other than OK while the
 * current number still equals it.
 */
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using OptionManagement;
using System.IO;
using DSS.FileOperationLib.FolderAttributes;
using DSS.PlayerLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// オーディオキャプチャーダイアログ
    /// </summary>
    public partial class AudioCaptureDialog : OptionDialog.DialogForm
    {
        #region 定数/変数

        /// <summary>
        /// パスの最大長
        /// </summary>
        private const int cMAX_PATH_OF_FINISH = 246;

        /// <summary>オーディオフォーマットHashtableのArrayList</summary>
        private ArrayList _arrAudioFormatHashtables;
        /// <summary>WAVEの属性</summary>
        private Hashtable _hstWaveFormatAttribute;
        /// <summary>DSS1の属性</summary>
        private Hashtable _hstDSSFormatAttribute;
        /// <summary>DSS Pro.の属性</summary>
        private Hashtable _hstDSSProFormatAttribute;
        /// <summary>WMAの属性</summary>
        private Hashtable _hstWMAFormatAttribute;
        /// <summary>拡張子</summary>
        private List<string> _extensionList;
        /// <summary>キー</summary>
        private ArrayList _arrFormatKey;
        /// <summary>WAVEの属性の表示順</summary>
        private List<string> _lstWAVString;
        /// <summary>DSS Pro.の属性の表示順</summary>
        private List<string> _lstDSSProString;
        /// <summary>DSS1の属性の表示順</summary>
        private List<string> _lstDSSString;
        /// <summary>WMAの属性の表示順</summary>
        private List<string> _lstWMAString;

        /// <summary>フォーマット</summary>
        OptionManagement.AudioFormat _enumAudioFormat;
        /// <summary>フォルダツリーのノード</summary>
        private System.Windows.Forms.TreeNodeCollection _objNodes;
        /// <summary>フォルダー</summary>
        private DSS.FolderLib.FolderReference _objFolder;
        /// <summary>カレントフォルダタイプ</summary>
        private uint _uintCurrentFolderType;
        /// <summary>ダイアログ表示時の新番号</summary>
        private int newRecordingNo;
        /// <summary>ダイアログ表示時のカレント番号</summary>
        private int curRecordingNo;
        /// <summary>チェック中パス入れるやつ</summary>
        private StringBuilder filePath;
        #endregion

        #region プロパティ

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get
            {
                // Reads the text box directly, so after a successful Start this is the name
                // normalized by btnStart_Click: the format's extension applied and spaces removed.
                return txtFileName.Text;
            }

            set
            {
                // Setting the text fires TextBox_TextChanged, which refreshes the Start button
                // once a folder is known.
                txtFileName.Text = value;
            }
        }

        /// <summary>
        /// 新番号
        /// </summary>
        public int NewRecordingNo
        {
            // Fixed in InitializeAudioCaptureDialog from RecordingNumber.GetNewNumber; it is also
            // the numeric part of the default file name.
            get { return newRecordingNo; }
        }

        /// <summary>
        /// ダイアログ表示時のカレント番号
        /// </summary>
        public int CurrentRecordingNo
        {
            // The number RecordingNumber reported as current before the new one was drawn;
            // FormClosed restores it when the dialog is not closed with OK.
            get { return curRecordingNo; }
        }

        /// <summary>
        /// オーディオフォーマット
        /// </summary>
        public OptionManagement.AudioFormat AudioFormat
        {
            get
            {
                return _enumAudioFormat;
            }
            set
            {
                // The field is stored first, so it keeps the value even when no hashtable contains
                // it and neither combo changes.
                _enumAudioFormat = value;

                int i = 0;
                // Position i in this list matches the cboFormat item index, because
                // CreateFormatAttributeHashtable adds the tables in the same WAV, DSS Pro, DSS,
                // WMA order as the combo items.
                foreach (Hashtable Hashtable1 in _arrAudioFormatHashtables)
                {
                    if (Hashtable1.ContainsValue(_enumAudioFormat))
                    {
                        // Setting the index fires cboFormat_SelectedIndexChanged, which refills
                        // the attribute list and selects its first entry, so the wanted attribute
                        // must be picked afterwards. If the index is already i, no event fires and
                        // the list already belongs to this format.
                        this.cboFormat.SelectedIndex = i;

                        foreach (DictionaryEntry objEnt in Hashtable1)
                        {
                            if ((OptionManagement.AudioFormat)objEnt.Value == value)
                            {
                                // Selecting by display string fires
                                // cboAttribute_SelectedIndexChanged, which maps the string back
                                // and leaves the field equal to value. Example with
                                // DSS_PRO_ROOM_IN: index 1 is selected, the refilled list first
                                // selects the room-out string and sets the field to
                                // DSS_PRO_ROOM_OUT, then this line selects the room-in string and
                                // the field returns to DSS_PRO_ROOM_IN.
                                cboAttribute.SelectedItem = (string)objEnt.Key;
                                return;
                            }
                        }
                    }

                    i += 1;
                }
            }
        }
        /// <summary>
        /// フォルダのノード設定
        /// </summary>
        public System.Windows.Forms.TreeNodeCollection FolderTreeNodes
        {
            set
            {
                // Stored before the early return, so GetVisibleFolderList and the folder picker
                // use the latest tree even when a folder is already chosen.
                _objNodes = value;

                // A folder that is already set is kept; only an assignment made while no folder is
                // set picks a default.
                if (_objFolder != null)
                {
                    return;
                }

                // 先頭のリストフォルダの取得
                TreeNode[] tnTreeNode = _objNodes.Find(
                    DSS.FileOperationLib.FolderType.FolderA.ToString(), true);

                // If the tree has no FolderA node, the folder stays null and Load searches for
                // another one.
                if (tnTreeNode.Length != 0)
                {
                    // Find searches every level for nodes named after FolderA and the first is
                    // used; the node must be a DSSTreeNode or the cast throws. Setting the folder
                    // text afterwards fires TextBox_TextChanged with the folder now present, which
                    // can enable Start.
                    _objFolder = ((DSSTreeNode)tnTreeNode[0]).TreeFolder;
                    txtSaveFolder.Text = _objFolder.TargetName.NameIs;
                }
            }
        }

        /// <summary>
        /// 選択中のフォルダ
        /// </summary>
        public DSS.FolderLib.FolderReference Folder
        {
            // Null until a folder is set by FolderTreeNodes, Load or the picker.
            get { return _objFolder; }
        }
        /// <summary>
        /// オプションで保存されていたフォルダタイプ
        /// </summary>
        public uint CurrentFolderType
        {
            // Load reads this to fetch the option folder, so it must be set before the dialog is
            // shown; the picker overwrites it with the type of the folder the user chose.
            get { return _uintCurrentFolderType; }
            set { _uintCurrentFolderType = value; }
        }
        #endregion
        #region メソッド

        /// <summary>
        /// コンストクラタ
        /// </summary>
        public AudioCaptureDialog()
        {
            // The designer controls must exist first, because InitializeAudioCaptureDialog writes
            // their texts and combo items.
            InitializeComponent();
            // The collections are created before InitializeAudioCaptureDialog because it, and the
            // combo events it triggers, read all of them.
            _arrAudioFormatHashtables = new ArrayList();
            _hstWaveFormatAttribute = new Hashtable();
            _hstDSSFormatAttribute = new Hashtable();
            _hstDSSProFormatAttribute = new Hashtable();
            _hstWMAFormatAttribute = new Hashtable();
            _extensionList = new List<string>();
            _arrFormatKey = new ArrayList();
            _lstDSSProString = new List<string>();
            _lstDSSString = new List<string>();
            _lstWAVString = new List<string>();
            _lstWMAString = new List<string>();

            // 初期化
            InitializeAudioCaptureDialog();
            filePath = new StringBuilder();

            Log.Output(Log.LogType.Info, "AudioCaptureDialog", "AudioCaptureDialog", "コンストラクタがコールされた");
        }

        /// <summary>
        /// AudioCaptureDialogの初期化
        /// </summary>
        private void InitializeAudioCaptureDialog()
        {

            // ダイアログのタイトルを設定
            this.Text = DSS.GUIResourceLib.Glossary.GetStringTrimAccesskey((int)Glossary.StringEnum.AUDIO_CAPTURE);

            // ファイル名ラベルの設定
            this.lblFileName.Text = Glossary.GetString((int)Glossary.StringEnum.FILE_NAME) + ":";
            // 保存先ラベルの設定
            this.lblSaveFolder.Text = Glossary.GetString((int)Glossary.StringEnum.SAVE_FOLDER) + ":";
            // フォーマットラベルの設定
            this.lblFormat.Text = Glossary.GetString((int)Glossary.StringEnum.FORMAT) + ":";
            // 属性ラベルの設定
            this.lblAttribute.Text = Glossary.GetString((int)Glossary.StringEnum.ATTRIBUTE) + ":";



            // 開始ボタン名の設定
            this.btnStart.Text = Glossary.GetString((int)Glossary.StringEnum.REC);
            // 閉じるボタン名の設定
            this.btnCancel.Text = Glossary.GetString((int)Glossary.StringEnum.CLOSE);

            // フォーマット属性Hashtableの作成のセット
            CreateFormatAttributeHashtable();

            // 拡張子リストの作成
            CreateExtensionList();

            // ソート用リストの作成
            CreateSortStringList();

            // フォーマット名をセット
            cboFormat.Items.Add(Glossary.GetString((int)Glossary.StringEnum.WAV_FILE));
            // The item order sets the index used by _arrAudioFormatHashtables, _arrFormatKey and
            // _extensionList, so a new format must sit at the same position in all four.
            cboFormat.Items.Add(Glossary.GetString((int)Glossary.StringEnum.DSSPRO_FILE));
            cboFormat.Items.Add(Glossary.GetString((int)Glossary.StringEnum.DSS_FILE));
            cboFormat.Items.Add(Glossary.GetString((int)Glossary.StringEnum.WINDOWS_MEDIA_FILE));


            // Runs the AudioFormat setter, which selects DSS Pro at index 1 and fills the
            // attribute list. Through the format handler it also sets the file name box, and the
            // full default name is written afterwards.
            AudioFormat = OptionManagement.AudioFormat.DSS_PRO_ROOM_IN; //フォーマットは、デフォルトでDSS ProのRoomInとする

            //ファイル名作成
            string strPre = Environment.UserName;
            // The login name goes through the author ID check, and only the result string is kept.
            strPre = StringCheck.CheckVer3AuthorIDString(strPre, 0).resultCheckStr;
            // Keeps at most four characters: a checked name "abcdef" becomes "abcd", while "ab"
            // stays "ab".
            strPre = strPre.Length > 4 ? strPre.Substring(0, 4) : strPre;

            //   指定録音番号の最新値を自動発番
            int _number = 0;
            // The current number is read before a new one is drawn, so FormClosed can restore it
            // if the dialog is cancelled.
            RecordingNumber.GetCurrentNumber(out _number);
            curRecordingNo = _number;
            RecordingNumber.GetNewNumber(out _number);
            newRecordingNo = _number;
            // Pads to at least four digits: new number 42 gives "abcd0042", while 12345 keeps all
            // five digits. The lower-cased extension of the selected format, index 1 after the
            // default above, is appended next.
            strPre += string.Format("{0:0000}", _number);

            //拡張子
            this.txtFileName.Text = strPre + _extensionList[cboFormat.SelectedIndex].ToLower();
        }

        /// <summary>
        /// オーディオフォーマット属性Hashtableの作成
        /// </summary>
        private void CreateFormatAttributeHashtable()
        {
            // WAVEの初期化
            _hstWaveFormatAttribute.Clear();

            // ハッシュテーブルのKeyはコンボボックス・リストボックスに表示する文字列
            // Value は オーディオフォーマットの定義(enum型)

            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.MONAURAL__8_BIT__8KHZ), OptionManagement.AudioFormat.WAVE_8K8B1C);
            // Keys are the localized display strings and values are the enum members. Two
            // StringEnum entries that return the same text would make Hashtable.Add throw
            // ArgumentException.
            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.STEREO__8_BIT__8KHZ), OptionManagement.AudioFormat.WAVE_8K8B2C);
            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.MONAURAL__16_BIT__32KHZ), OptionManagement.AudioFormat.WAVE_32K16B1C);
            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.STEREO__16_BIT__32KHZ), OptionManagement.AudioFormat.WAVE_32K16B2C);
            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.STEREO__16_BIT__44KHZ), OptionManagement.AudioFormat.WAVE_44K16B2C);

            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.STEREO__16_BIT__48KHZ), OptionManagement.AudioFormat.WAVE_48K16B2C);
            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.MONAURAL__8_BIT__48KHZ), OptionManagement.AudioFormat.WAVE_48K8B1C);
            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.STEREO__24_BIT__48KHZ), OptionManagement.AudioFormat.WAVE_48K24B2C);
            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.STEREO__8_BIT__48KHZ), OptionManagement.AudioFormat.WAVE_48K8B2C);
            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.STEREO__8_BIT__44KHZ), OptionManagement.AudioFormat.WAVE_44K8B2C);

            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.MONAURAL__16_BIT__44KHZ), OptionManagement.AudioFormat.WAVE_44K16B1C);
            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.STEREO__8_BIT__32KHZ), OptionManagement.AudioFormat.WAVE_32K8B2C);
            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.MONAURAL__8_BIT__44KHZ), OptionManagement.AudioFormat.WAVE_44K8B1C);
            _hstWaveFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.MONAURAL__8_BIT__32KHZ), OptionManagement.AudioFormat.WAVE_32K8B1C);

            
            // DSS1の初期化
            _hstDSSFormatAttribute.Clear();
            // DSS has a single attribute, so selecting it always resolves to DSC_44K16B2C.
            _hstDSSFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.DSS_1), OptionManagement.AudioFormat.DSC_44K16B2C);


            // DSS Proの初期化
            _hstDSSProFormatAttribute.Clear();

            // Both DSS Pro entries; DSS_PRO_ROOM_IN is the default chosen at construction.
            _hstDSSProFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.DSS_PRO_ROOM_IN), OptionManagement.AudioFormat.DSS_PRO_ROOM_IN);
            _hstDSSProFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.DSSPRO_ROOMOUT), OptionManagement.AudioFormat.DSS_PRO_ROOM_OUT);

            // WMAの初期化
            _hstWMAFormatAttribute.Clear();

            // Hashtable enumeration does not follow insertion order, so the order the user sees
            // comes from _lstWMAString and not from the order of these adds.
            _hstWMAFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.CD_QUALITY_VBR),OptionManagement.AudioFormat.WMA_VBR64_2);
            _hstWMAFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.DVD_QUALITY_VBR),OptionManagement.AudioFormat.WMA_VBR192_2);
            _hstWMAFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.PC_QUALITY_VBR), OptionManagement.AudioFormat.WMA_VBR256_2);
            _hstWMAFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.CD_QUALITY_CBR), OptionManagement.AudioFormat.WMA_CBR64_2);
            _hstWMAFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.FM_QUALITY_CBR), OptionManagement.AudioFormat.WMA_CBR96_2);
            _hstWMAFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.StandardAudio), OptionManagement.AudioFormat.WMA_CBR128_2);
            _hstWMAFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.CASSETTE_HIGH_CBR), OptionManagement.AudioFormat.WMA_CBR160_2); 
            _hstWMAFormatAttribute.Add(Glossary.GetString((int)Glossary.StringEnum.CASSETTE_NORMAL_CBR), OptionManagement.AudioFormat.WMA_CBR192_2);
            

            // Appended in the WAV, DSS Pro, DSS, WMA order used by cboFormat, so the combo index
            // selects the table here.
            _arrAudioFormatHashtables.Add(_hstWaveFormatAttribute);
            _arrAudioFormatHashtables.Add(_hstDSSProFormatAttribute);
            _arrAudioFormatHashtables.Add(_hstDSSFormatAttribute);
            _arrAudioFormatHashtables.Add(_hstWMAFormatAttribute);
            
        }

        /// <summary>
        /// ソート用リストの作成
        /// </summary>
        private void CreateSortStringList()
        {
            // The strings appear in the combo in this order. Only eight of the fourteen WAVE
            // strings are listed, so only those eight can be picked from the combo.
            _lstWAVString.Clear();
            _lstWAVString.Add(Glossary.GetString((int)Glossary.StringEnum.MONAURAL__8_BIT__8KHZ));
            _lstWAVString.Add(Glossary.GetString((int)Glossary.StringEnum.MONAURAL__16_BIT__32KHZ));
            _lstWAVString.Add(Glossary.GetString((int)Glossary.StringEnum.STEREO__16_BIT__44KHZ));
            _lstWAVString.Add(Glossary.GetString((int)Glossary.StringEnum.MONAURAL__8_BIT__48KHZ));

            _lstWAVString.Add(Glossary.GetString((int)Glossary.StringEnum.STEREO__8_BIT__8KHZ));
            _lstWAVString.Add(Glossary.GetString((int)Glossary.StringEnum.STEREO__16_BIT__48KHZ));
            _lstWAVString.Add(Glossary.GetString((int)Glossary.StringEnum.STEREO__8_BIT__44KHZ));
            _lstWAVString.Add(Glossary.GetString((int)Glossary.StringEnum.MONAURAL__8_BIT__32KHZ));

            _lstDSSString.Clear();
            _lstDSSString.Add(Glossary.GetString((int)Glossary.StringEnum.DSS_1));

            _lstDSSProString.Clear();
            // Room-out comes first, so choosing DSS Pro by hand selects DSS_PRO_ROOM_OUT until the
            // user changes the attribute.
            _lstDSSProString.Add(Glossary.GetString((int)Glossary.StringEnum.DSSPRO_ROOMOUT));
            _lstDSSProString.Add(Glossary.GetString((int)Glossary.StringEnum.DSS_PRO_ROOM_IN));

            _lstWMAString.Clear();
            // Choosing WMA by hand selects this first entry, which maps to WMA_CBR192_2.
            _lstWMAString.Add(Glossary.GetString((int)Glossary.StringEnum.CASSETTE_NORMAL_CBR));
            _lstWMAString.Add(Glossary.GetString((int)Glossary.StringEnum.CASSETTE_HIGH_CBR));
            _lstWMAString.Add(Glossary.GetString((int)Glossary.StringEnum.StandardAudio));
            _lstWMAString.Add(Glossary.GetString((int)Glossary.StringEnum.FM_QUALITY_CBR));

            _lstWMAString.Add(Glossary.GetString((int)Glossary.StringEnum.CD_QUALITY_CBR));
            _lstWMAString.Add(Glossary.GetString((int)Glossary.StringEnum.PC_QUALITY_VBR));
            _lstWMAString.Add(Glossary.GetString((int)Glossary.StringEnum.DVD_QUALITY_VBR));
            _lstWMAString.Add(Glossary.GetString((int)Glossary.StringEnum.CD_QUALITY_VBR));

            // Same index order as the hashtables and the combo items; SetAttribute reads this list
            // by cboFormat index.
            _arrFormatKey.Add(_lstWAVString);
            _arrFormatKey.Add(_lstDSSProString);
            _arrFormatKey.Add(_lstDSSString);
            _arrFormatKey.Add(_lstWMAString);

        }

        /// <summary>
        /// 拡張子リストの作成
        /// </summary>
        private void CreateExtensionList()
        {
            // Each extension gets a leading dot. The whole list is passed to
            // GetSelectedExtensionCombinedFileName together with the chosen extension.
            _extensionList.Clear();
            _extensionList.Add("." + Glossary.GetString((int)Glossary.StringEnum.EX_WAV));
            _extensionList.Add("." + Glossary.GetString((int)Glossary.StringEnum.EX_DD2));
            _extensionList.Add("." + Glossary.GetString((int)Glossary.StringEnum.EX_DSS));
            _extensionList.Add("." + Glossary.GetString((int)Glossary.StringEnum.EX_WMA));
        }

        /// <summary>
        /// フォルダ一覧の取得
        /// </summary>
        /// <param name="objFolders">フォルダ一覧</param>
        private void GetVisibleFolderList(out DSS.FolderLib.FolderReference[] objFolders)
        {
            // The out value stays null when no tree has been set, and Load treats that the same as
            // an empty list.
            objFolders = null;
            if (_objNodes == null)
            {
                return;
            }

            //フォルダツリーの全フォルダを取得する
            List<FolderLib.FolderReference> _lstFolderNode = new List<FolderLib.FolderReference>();
            // Collects folders parent before child, depth first, so element 0 is the topmost
            // enabled candidate.
            GetFolderList(this._objNodes, ref _lstFolderNode);

            objFolders = _lstFolderNode.ToArray();
        }

        /// <summary>
        /// フォルダ一覧の取得
        /// </summary>
        /// <param name="objTreeNodeCollection">ツリーノード</param>
        /// <param name="rlstFolderReference">保存用フォルダ一覧</param>
        private void GetFolderList(System.Windows.Forms.TreeNodeCollection objTreeNodeCollection, ref List<FolderLib.FolderReference> rlstFolderReference)
        {
            // Every node must be a DSSTreeNode, otherwise the cast throws.
            for (int i = 0; i < objTreeNodeCollection.Count; i++)
            {
                // フォルダ情報
                FolderLib.FolderReference objFld = ((DSSTreeNode)objTreeNodeCollection[i]).TreeFolder;
                // フォルダタイプ
                DSS.FileOperationLib.FolderType fldtype = objFld.FolderType;
                // 「リスト」か「ルーム」
                if ((fldtype >= FileOperationLib.FolderType.FolderA && fldtype <= FileOperationLib.FolderType.FolderG) ||
                    (fldtype == FileOperationLib.FolderType.RoomIn || fldtype == FileOperationLib.FolderType.RegularRoomIn))
                {
                    // Only FolderA through FolderG, by enum order, and the two room-in types are
                    // candidates, and only enabled ones among them are added.
                    AttrbuteStatus objAttrbuteStatus = objFld.Enabled;
                    if (objAttrbuteStatus.Enabled)
                    {
                        rlstFolderReference.Add(objFld);
                    }
                }

                // Children are visited whether or not the parent was added, so an enabled folder
                // under a disabled or other-type folder is still found.
                if (objTreeNodeCollection[i].Nodes.Count != 0)
                {// 子のノードがある場合は追加
                    GetFolderList(objTreeNodeCollection[i].Nodes, ref rlstFolderReference);
                }
            }
        }

        /// <summary>
        /// 属性の設定
        /// </summary>
        /// <param name="intIndex"></param>
        private void SetAttribute(int intIndex)
        {
            if (intIndex < 0 && intIndex >= 4)
            {
                return;
            }

            // BeginUpdate defers redrawing while the list is rebuilt, and EndUpdate below resumes
            // it.
            cboAttribute.BeginUpdate();
            cboAttribute.Items.Clear();

            // Picks the display-order list for the format index. The same strings are the
            // hashtable keys, which is how cboAttribute_SelectedIndexChanged maps a selection back
            // to an AudioFormat.
            List<string> _lstAttribute = (List<string>)_arrFormatKey[intIndex];
            foreach (string attribute in _lstAttribute)
            {
                cboAttribute.Items.Add(attribute);
            }

            // Every list has at least one entry, so index 0 exists. Selecting it fires
            // cboAttribute_SelectedIndexChanged and resets _enumAudioFormat to that entry's
            // format.
            cboAttribute.SelectedIndex = 0;
            cboAttribute.EndUpdate();

        }

        /// <summary>
        /// AudioCaptureDialog_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AudioCaptureDialog_Load(object sender, EventArgs e)
        {
            // The folder saved in options for _uintCurrentFolderType takes precedence over one
            // already set by FolderTreeNodes.
            DSS.FolderLib.FolderReference objFolder = null;
            // オプションから取得したフォルダをリファレンスで取得
            AppCoreModule.GetFileOperation().GetFolderReferenceFromOption(out objFolder, _uintCurrentFolderType);
            if (objFolder != null)
            {
                // 取得したフォルダが有効な場合のみ採用する
                AttrbuteStatus attrStatus = objFolder.Enabled;
                // A disabled option folder is ignored and any earlier choice stays.
                if (attrStatus.Enabled)
                {
                    _objFolder = objFolder;
                    txtSaveFolder.Text = _objFolder.TargetName.NameIs;
                }
            }

            // ここで適切なフォルダが見つからない場合は
            // ユーザーフォルダ(1)→(2)→(3)に検出して
            // 見つかった中で一番上のフォルダを採用する
            if (_objFolder == null)
            {
                DSS.FolderLib.FolderReference[] objFlds;

                // ユーザーフォルダ(1)→(2)→(3)　等のフォルダ一覧を取得する
                GetVisibleFolderList(out objFlds);

                // Falls back to the first enabled list or room folder in the tree. With no tree or
                // no match the save folder stays empty, and Start stays disabled because
                // TextBox_TextChanged needs a folder.
                if (objFlds != null && objFlds.Length > 0)
                {
                    _objFolder = objFlds[0];
                    txtSaveFolder.Text = _objFolder.TargetName.NameIs;
                }
            }

            // A name clash is checked only when both a folder and a name exist.
            if ((_objFolder != null) && (string.IsNullOrEmpty(this.txtFileName.Text) == false))
            {
                string strFullPathName = System.IO.Path.Combine(_objFolder.TargetPath.PathIs, this.txtFileName.Text);
                if (System.IO.File.Exists(strFullPathName))
                {
                    // 対象のファイルがあったら、通番で上書きしないファイル名を決める
                    String PathOut = "";
                    // When the default name already exists, GetSequentialName proposes another
                    // path and only its file name part is kept; a failure or an empty result
                    // leaves the name unchanged.
                    if (FilenameGenerater.GetSequentialName(out PathOut, strFullPathName) == ResultCode.Success)
                    {
                        if (String.IsNullOrEmpty(PathOut) == false)
                        {
                            this.txtFileName.Text = System.IO.Path.GetFileName(PathOut);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// TextBox_TextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Both text boxes share this handler. Until a folder with a path is known it returns
            // at once, so Start can only be enabled once a save folder is set; after that, Start
            // is enabled only while both boxes hold text.
            if ((_objFolder == null) || (_objFolder.TargetPath == null))
            {
                // 保存先フォルダが取得できていない場合は何もしない
                return;
            }

            // ファイル名の入力チェック
            CommonMethods.TextBoxChanged(txtFileName, true);

            // 開始ボタンの設定
            btnStart.Enabled = (this.txtFileName.Text != "" && this.txtSaveFolder.Text != "");
        }

        /// <summary>
        /// 保存先参照
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFolderSelect_Click(object sender, EventArgs e)
        {
            //ダイアログ作成
            DSSFolderSelect objFolderSelectDialog;

            // The picker shares this dialog's tree nodes, and with Owner set, CenterParent places
            // it over this dialog.
            objFolderSelectDialog = new DSS.GUIControlLib.DSSFolderSelect();
            objFolderSelectDialog.Text = DSS.GUIResourceLib.Glossary.GetStringTrimAccesskey((int)Glossary.StringEnum.AUDIO_CAPTURE);
            objFolderSelectDialog.Command = DSSFolderSelect.CallCommand.AudioCapture;
            objFolderSelectDialog.Nodes = _objNodes;
            objFolderSelectDialog.Owner = this;
            objFolderSelectDialog.StartPosition = FormStartPosition.CenterParent;

            if (objFolderSelectDialog.ShowDialog() == DialogResult.OK)
            {
                // On OK the picked folder replaces any earlier one, and setting its text fires
                // TextBox_TextChanged to refresh Start. Its folder type is then stored for
                // CurrentFolderType.
                _objFolder = objFolderSelectDialog.Folder;
                txtSaveFolder.Text = _objFolder.TargetName.NameIs;

                // 選択したフォルダをフォルダタイプで保存
                AppCoreModule.GetFileOperation().GetOptionFolderType(out _uintCurrentFolderType, _objFolder);
            }

            // A form shown with ShowDialog is not disposed on close, so it is disposed here on
            // both outcomes.
            objFolderSelectDialog.Dispose();
        }

        /// <summary>
        /// フォーマットが変更されたときのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every index change, including the one made by the AudioFormat setter.
            // SetAttribute resets the attribute to the first entry of the new list, then the
            // extension at the same index is combined with the name. Example: switching to index 3
            // selects the first WMA entry, WMA_CBR192_2, and uses the WMA extension.
            int iSelect = this.cboFormat.SelectedIndex;

            // 属性の設定
            SetAttribute(iSelect);
            
            //拡張子を表示
            txtFileName.Text = CommonMethods.GetSelectedExtensionCombinedFileName(this.txtFileName.Text, _extensionList[iSelect], _extensionList);
            
        }

        /// <summary>
        /// 属性が変更されたときのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboAttribute_SelectedIndexChanged(object sender, EventArgs e)
        {
            //選択した属性をAudioFormatに反映
            int iSelect = cboFormat.SelectedIndex;
            // Looks up the display string in the table for the current format index; a string
            // missing from that table yields null and the previous format is kept.
            Hashtable Hashtablehash = (Hashtable)_arrAudioFormatHashtables[iSelect]; ;
            if (Hashtablehash[this.cboAttribute.SelectedItem] != null)
            {
                _enumAudioFormat = (OptionManagement.AudioFormat)Hashtablehash[this.cboAttribute.SelectedItem];
            }
        }
        /// <summary>
        /// 開始ボタンが押下されたときのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Set first so that any check below can turn it back to None, which keeps the dialog
            // open for the user to correct the input.
            DialogResult = System.Windows.Forms.DialogResult.OK;

            if (_objFolder != null)
            {
                // 拡張子を修正する
                String strExtension = PlayerLib.AudioUtilities.GetAudioFormatExtension(_enumAudioFormat);
                // The extension comes from the chosen AudioFormat through AudioUtilities rather
                // than from the combo index, and is combined with the typed name by the same
                // helper the format handler uses.
                string strFile = CommonMethods.GetSelectedExtensionCombinedFileName(this.txtFileName.Text, strExtension, _extensionList);

                // ファイル名から空白を除去する
                strFile = NameAndPathCheck.RemoveSpace(strFile);

                // 入力されているファイル名でファイル・フォルダーの存在チェック
                string strFullName = _objFolder.TargetPath.PathIs + "\\" + strFile;

                //パスが最大長超えないかチェック
                if (NameAndPathCheck.IsFileNameTooLong(strFullName))
                {
                    // The length check uses the folder path, a backslash and the space-stripped
                    // name.
                    MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString((int)Glossary.StringEnum.FILE_NAME_IS_TOO_LONG),
                                    DSS.GUIResourceLib.Glossary.GetString((int)Glossary.StringEnum.CAUTION), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                // ファイル名として適切かどうかの判定
                if (NameAndPathCheck.IsValidName(strFile, true, true) == false)
                {
                    // An invalid name only blocks closing here; this method shows no message for
                    // it.
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                // An existing file at the full path blocks Start with an error message.
                if (NameAndPathCheck.IsSameFileName(strFullName) == true)
                {
                    // 同名ファイル存在時は録音開始できない。
                    MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString((int)Glossary.StringEnum.CAN_NOT_USE_THIS_FILE_NAME),
                                    DSS.GUIResourceLib.Glossary.GetString((int)Glossary.StringEnum.CAUTION), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                // Writes the normalized name back, so the FileName property returns exactly the
                // name that was checked.
                txtFileName.Text = strFile;
            }
        }
        /// <summary>
        /// AudioCaptureDialog_FormClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AudioCaptureDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // On OK the reserved number stays in use.
            if (this.DialogResult == DialogResult.OK)
            {
                return;
            }

            // キャンセルした場合でも、自動発番で取得した番号が、現在の内部番号と一緒で、かつ、
            // ダイアログ表示時のカレントの番号ナンバーと違えば、発行した番号をもとに戻す。
            int _number = 0;
            RecordingNumber.GetCurrentNumber(out _number);
            // Rolls back only if the current number is nonzero and still the one reserved at
            // construction. Example: current 41 and new 42 when opened; on cancel a current of 42
            // is reset to 41, while a current of 43 is left alone.
            if ((_number != 0) && (_number == newRecordingNo))
            {
                RecordingNumber.UpdateLastNumber(curRecordingNo);
            }
        }
        #endregion
    }
}
