/*
 * Shows a Windows Forms dialog where the user picks an audio conversion format in two steps: a
 * format family combo box, then an attribute combo box whose entries depend on that family. Three
 * index-aligned collections tie the steps together: the family combo items, a list of hashtables
 * mapping attribute text to AudioFormat, and a list of attribute texts in display order. The
 * constructor reads the saved format from shared user settings and captures three layouts. The
 * Load handler then builds the lookup tables and reapplies the format, and each attribute
 * selection writes the chosen format back to those settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIControlLib.OptionDialog;
using OptionManagement;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    #region Class ConvertDictationDialog
    /// <summary>
    /// 音声ファイル形式の変換ダイアログクラスです。
    /// </summary>
    public class ConvertDictationDialog : DialogForm
    {
        #region プロパティ
        /// <summary>
        /// Write-only; replaces the title that InitializeUserComponent loads from the glossary, so
        /// set it after construction.
        /// </summary>
        public string DialogTitle
        {
            set
            {
                Text = value;
            }
        }

        /// <summary>
        /// Setting this raises CheckedChanged only when the value actually changes; that handler
        /// then enables or disables the format group, combos and delete check box together.
        /// </summary>
        public bool AutoConvertCheck
        {
            get
            {
                return _chkEnableConverting.Checked;
            }

            set
            {
                _chkEnableConverting.Checked = value;
            }
        }

        /// <summary>
        /// Plain pass-through to the delete check box; the dialog itself never reads it, so callers
        /// read it after the dialog closes.
        /// </summary>
        public bool DeleteCheck
        {
            get
            {
                return _chkDelete.Checked;
            }

            set
            {
                _chkDelete.Checked = value;
            }
        }

        /// <summary>
        /// The getter returns the cached enum, not the combo contents. Before Load has filled the
        /// lookup tables, the setter only stores the value, because no hashtable contains it yet.
        /// </summary>
        public AudioFormat AudioFormat
        {
            get
            {
                return _enumAudioFormat;
            }

            // Order matters here. Setting the family index fires SelectedIndexChanged, which
            // refills the attribute list and selects entry 0; that in turn overwrites
            // _enumAudioFormat and the saved setting with the family's first entry. The inner loop
            // then compares against value, not the field, and selecting the matching key restores
            // the requested format through the same handler.
            set
            {
                _enumAudioFormat = value;

                int intCount = 0;
                // The position of a hashtable in _arrAudioFormatHashtables is the family's index
                // in _cboFormat, so intCount can be used directly as SelectedIndex.
                foreach (Hashtable hstTemp in _arrAudioFormatHashtables)
                {
                    if (hstTemp.ContainsValue(_enumAudioFormat))
                    {
                        _cboFormat.SelectedIndex = intCount;

                        foreach (DictionaryEntry dicResult in hstTemp)
                        {
                            if ((AudioFormat)dicResult.Value == value)
                            {
                                _cboAttribute.SelectedItem = dicResult.Key;
                                break;
                            }
                        }
                        // Returns after the first family that holds the format; a format found in
                        // no table leaves both combos unchanged.
                        return;
                    }
                    intCount++;
                }
            }
        }

        /// <summary>
        /// Reverse lookup from the cached enum to its display text. It returns an empty string when
        /// no table holds the value, for example before Load or for an LP format while supportLP is
        /// false.
        /// </summary>
        public string AudioFormatString
        {
            get
            {
                foreach (Hashtable hstTemp in _arrAudioFormatHashtables)
                {
                    if (hstTemp.ContainsValue(_enumAudioFormat))
                    {
                        foreach (DictionaryEntry dicResult in hstTemp)
                        {
                            if ((AudioFormat)dicResult.Value == _enumAudioFormat)
                            {
                                return (string)dicResult.Key;
                            }
                        }
                    }
                }
                return "";
            }

            // Looks the text up as a key in each family table and delegates to the AudioFormat
            // setter, so the combos move and the settings are written. Unknown text changes
            // nothing. The value must not be null, because Hashtable lookups reject null keys.
            set
            {
                foreach (Hashtable hstTemp in _arrAudioFormatHashtables)
                {
                    if (hstTemp[value] != null)
                    {
                        AudioFormat = (AudioFormat)hstTemp[value];      
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The setter relayouts at once from the coordinates captured in the constructor, so it
        /// works at any time after construction.
        /// </summary>
        public SettingOption Setting
        {
            get
            {
                return _enumSettingOption;
            }
            set
            {
                _enumSettingOption = value;
                RecalculationLayout();
            }
        }

        /// <summary>
        /// Write-only flag read by CreateFormatAttributeHashtable and CreateSortStringList, which
        /// both run in the Load handler; it must be set before the dialog is shown for the LP
        /// entries to appear.
        /// </summary>
        public bool SupportLP
        {
            set
            {
                supportLP = value;
            }
        }
        #endregion

        #region インスタンス変数
        //インスタンス変数
        private ArrayList _arrAudioFormatHashtables;
        /// <summary>
        /// Each of the four family tables maps glossary display text (key) to AudioFormat (value).
        /// They are filled in Load and stored in _arrAudioFormatHashtables in the same order as the
        /// _cboFormat items.
        /// </summary>
        private Hashtable _hstWaveFormatAttribute;
        private Hashtable _hstDSSFormatAttribute;
        private Hashtable _hstDSSProFormatAttribute;
        private Hashtable _hstWMAFormatAttribute;
        /// <summary>
        /// The currently chosen format. It is changed by the AudioFormat setter, by the attribute
        /// selection handler and by ChangeEnumtoStringforAudioFormat.
        /// </summary>
        private AudioFormat _enumAudioFormat;
        /// <summary>
        /// Defaults to FullSetting, the enum's first member, which the designer layout already
        /// matches; RecalculationLayout runs only when the Setting property is assigned.
        /// </summary>
        private SettingOption _enumSettingOption;
        /// <summary>
        /// These hold one Coordinates value each for the form size and for every movable control;
        /// they are filled by InitCoordinates and applied by the Coordinates* methods.
        /// </summary>
        private Coordinates _formSize;
        private Coordinates _chkEnableConvertingLocation;
        private Coordinates _grpAutoConvertLocation;
        private Coordinates _lblFormatLocation;
        private Coordinates _cboFormatLocation;
        private Coordinates _lblAttributeLocation;
        private Coordinates _cboAttributeLocation;
        private Coordinates _chkDeleteLocation;
        private Coordinates _btnOKLocation;
        private Coordinates _btnCancelLocation;
        /// <summary>
        /// Holds the four display-order string lists, indexed like _cboFormat; SetAttribute fills
        /// the attribute combo from the entry at the chosen family index.
        /// </summary>
        private ArrayList _arrFormatKey;
        private List<string> _lstWAVString;
        private List<string> _lstDSSProString;
        private List<string> _lstDSSString;
        private List<string> _lstWMAString;
        /// <summary>
        /// Shared settings object taken from the UtilDataManager singleton; the constructor reads
        /// the saved convert format from it and the attribute handler writes the choice back.
        /// </summary>
        private UsrOtherSettings otherSettings = UtilDataManager.GetInstance().UserOtherSettings;
        private bool supportLP = false;
        #endregion

        #region Coordinates
        /// <summary>
        /// システムで利用する座標値の構造体
        /// </summary>
        protected struct Coordinates
        {
            /// <summary>
            /// The full pair is the designer position, used by FullSetting.
            /// </summary>
            public int fullX;
            public int fullY;
            /// <summary>
            /// The option pair is the position used by OriginalFileDelete, derived from the full
            /// pair.
            /// </summary>
            public int optionX;
            public int optionY;
            /// <summary>
            /// The format pair is the position used by AudioFormatOnly, derived from the option
            /// pair.
            /// </summary>
            public int formatX;
            public int formatY;
        }
        #endregion

        #region SettingOption
        /// <summary>
        /// 下位システムが決定する設定項目
        /// </summary>
        public enum SettingOption
        {
            /// <summary>
            /// Keeps every control as designed, with the enable check box gating the other inputs.
            /// </summary>
            FullSetting,
            /// <summary>
            /// Hides the enable check box, its group and the delete check box, leaving only the two
            /// combos.
            /// </summary>
            AudioFormatOnly,
            /// <summary>
            /// Hides the enable check box and its group but keeps the delete check box.
            /// </summary>
            OriginalFileDelete
        }
        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ。インスタンスが初期化されます。
        /// </summary>
        public ConvertDictationDialog() : base()
        {
            //インスタンス変数のインスタンスを作成します
            _arrAudioFormatHashtables = new ArrayList();
            // The family tables are created empty here and filled only in the Load handler.
            _hstWaveFormatAttribute = new Hashtable();
            _hstDSSFormatAttribute = new Hashtable();
            _hstDSSProFormatAttribute = new Hashtable();
            _hstWMAFormatAttribute = new Hashtable();
            _formSize = new Coordinates();
            _chkEnableConvertingLocation = new Coordinates();
            _grpAutoConvertLocation = new Coordinates();
            _lblFormatLocation = new Coordinates();
            _cboFormatLocation = new Coordinates();
            _lblAttributeLocation = new Coordinates();
            _cboAttributeLocation = new Coordinates();
            _chkDeleteLocation = new Coordinates();
            _btnOKLocation = new Coordinates();
            _btnCancelLocation = new Coordinates();
            _arrFormatKey = new ArrayList();
            _lstWAVString = new List<string>();
            _lstDSSProString = new List<string>();
            _lstDSSString = new List<string>();
            _lstWMAString = new List<string>();
            // InitializeUserComponent must run after InitializeComponent, because it sets text on
            // controls that InitializeComponent creates and captures their designer positions.
            InitializeComponent();
            InitializeUserComponent();
        }
        #endregion


        #region private void InitializeUserComponent()
        /// <summary>
        /// 各コントロールの表示内容を初期化します
        /// </summary>
        private void InitializeUserComponent()
        {
            //リソースから文字列を取得し、各コントロールにセットします。
            Text = Glossary.GetString((int)DIALOG_STRING_ID.STR_CONVERT_DICTATION);
            // The designer starts the group, combos and delete check box disabled, so they stay
            // disabled until this check box is ticked.
            _chkEnableConverting.Text = Glossary.GetString((int)DIALOG_STRING_ID.STR_CONVERT_AUTOCONVERT);
            _lblFormat.Text = Glossary.GetString((int)OPTION_STRING_ID.STR_FORMAT) + ":";
            // The leading ampersand makes the next character an access key for the label in
            // Windows Forms.
            _lblAttribute.Text = "&" + Glossary.GetString((int)OPTION_STRING_ID.STR_ATTRIBUTE) + ":";
            _chkDelete.Text = Glossary.GetString((int)DIALOG_STRING_ID.STR_CONVERT_ORIGINALFILEDELETE);
            _btnCancel.Text = Glossary.GetString((int)WPF_CONTROL_ID.COMMON_COMMON_BTN_CANCEL_ID);
			// リソースからOKボタンのテキストを取得し、ボタンに反映
			_btnOK.Text = Glossary.GetString((int)WPF_CONTROL_ID.COMMON_COMMON_BTN_OK_ID);
            // These four items must stay in this order, because their indices select entries in
            // _arrAudioFormatHashtables and _arrFormatKey (WAVE, DSS Pro, DSS, WMA).
            _cboFormat.Items.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE));
			_cboFormat.Items.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_DSSPRO_AUDIO));
            _cboFormat.Items.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_ADV_DSS_AUDIO));
            _cboFormat.Items.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WINDOWS_MEDIA_AUDIO));

            // A saved value outside the enum, or INVALID, falls back to WAVE8le11025m. At this
            // point the tables are still empty, so the assignment only caches the value and Load
            // reapplies it later.
            if (Enum.IsDefined(typeof(AudioFormat), otherSettings.emConvertFormat)
                && (otherSettings.emConvertFormat != AudioFormat.INVALID))
            {
                AudioFormat = otherSettings.emConvertFormat;
            }
            else
            {
                AudioFormat = AudioFormat.WAVE8le11025m;
            }
            
            // Captures the designer positions now, before any Setting assignment moves the
            // controls.
            InitCoordinates();
        }
        #endregion

        #region private void CreateFormatAttributeHashtable()
        /// <summary>
        /// Rebuilds the four family tables from glossary text and appends them to
        /// _arrAudioFormatHashtables in combo order. Hashtable enumeration order is not insertion
        /// order, so the attribute combo takes its order from the separate lists built in
        /// CreateSortStringList. Hashtable.Add throws on a duplicate key; if any Add throws, the
        /// catch skips the appends at the end and the lookup list is left without these tables.
        /// </summary>
        private void CreateFormatAttributeHashtable()
        {
            try
            {
                // WAVE形式　ハッシュテーブル
                _hstWaveFormatAttribute.Clear();
                _hstWaveFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_11M8), AudioFormat.WAVE8le11025m);
                _hstWaveFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_11M16), AudioFormat.WAVE16le11025m);
                _hstWaveFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_16M8), AudioFormat.WAVE8le16000m);
                _hstWaveFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_16M16), AudioFormat.WAVE16le16000m);
                _hstWaveFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_22M8), AudioFormat.WAVE8le22050m);
                _hstWaveFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_22M16), AudioFormat.WAVE16le22050m);
                _hstWaveFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_44M8), AudioFormat.WAVE8le44100m);
                _hstWaveFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_44M16), AudioFormat.WAVE16le44100m);
                _hstWaveFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_48M16), AudioFormat.WAVE16le48000m);
                
                // 標準ディクテーションファイル形式　ハッシュテーブル
                _hstDSSFormatAttribute.Clear();
                // LP entries exist only when SupportLP was set true before Load; otherwise DSSLP
                // cannot be matched and its display text resolves to an empty string.
                if (supportLP)
                    _hstDSSFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_ADV_DSS_LP), AudioFormat.DSSLP);
                _hstDSSFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_ADV_DSS_SP), AudioFormat.DSSSP);

                // ライト編集用ファイル形式　ハッシュテーブル
                _hstDSSProFormatAttribute.Clear();
                if (supportLP)
                    _hstDSSProFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_DSSPRO_LP), AudioFormat.DSSPROLP);
                _hstDSSProFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_DSSPRO_SP), AudioFormat.DSSPROSP);
                _hstDSSProFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_DSSPRO_CP), AudioFormat.DSSPROCP);

                // WMA形式　ハッシュテーブル
                _hstWMAFormatAttribute.Clear();
                _hstWMAFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_32Kast), AudioFormat.WMA32);
                _hstWMAFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_48Kast), AudioFormat.WMA48);
                _hstWMAFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_64Kast), AudioFormat.WMA64);
                _hstWMAFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_80Kast), AudioFormat.WMA80);
                _hstWMAFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_96Kast), AudioFormat.WMA96);
                _hstWMAFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_128Kast), AudioFormat.WMA128);
                _hstWMAFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_256Kast), AudioFormat.WMA256);
                _hstWMAFormatAttribute.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_384Kast), AudioFormat.WMA384);

                // AudioFormat Hashtable コレクションに格納
                _arrAudioFormatHashtables.Add(_hstWaveFormatAttribute);
                _arrAudioFormatHashtables.Add(_hstDSSProFormatAttribute);
                _arrAudioFormatHashtables.Add(_hstDSSFormatAttribute);
                _arrAudioFormatHashtables.Add(_hstWMAFormatAttribute);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region private void InitCoordinates()
        /// <summary>
        /// オプションの設定に依存するため
        /// InitializeComponentメソッドから切り離しています
        /// </summary>
        private void InitCoordinates()
        {
            // The offsets below are subtracted in two stages: full to option, then option to
            // format. Each stage uses one pair for the form size, one for the format and delete
            // controls, and one for the OK and Cancel buttons.
            int intOffsetX = 0;
            int intOffsetY = 0;
            int intOffsetX2 = 0;
            int intOffsetY2 = 0;
            int intOffsetX3 = 0;
            int intOffsetY3 = 0;

            // Size is the outer form size as the designer set it; it is read here before any
            // relayout changes it.
            _formSize.fullX = Size.Width;
            _formSize.fullY = Size.Height;

            _chkEnableConvertingLocation.fullX = _chkEnableConverting.Location.X;
            _chkEnableConvertingLocation.fullY = _chkEnableConverting.Location.Y;
            _grpAutoConvertLocation.fullX = _grpAutoConvert.Location.X;
            _grpAutoConvertLocation.fullY = _grpAutoConvert.Location.Y;
            _lblFormatLocation.fullX = _lblFormat.Location.X;
            _lblFormatLocation.fullY = _lblFormat.Location.Y;
            _cboFormatLocation.fullX = _cboFormat.Location.X;
            _cboFormatLocation.fullY = _cboFormat.Location.Y;
            _lblAttributeLocation.fullX = _lblAttribute.Location.X;
            _lblAttributeLocation.fullY = _lblAttribute.Location.Y;
            _cboAttributeLocation.fullX = _cboAttribute.Location.X;
            _cboAttributeLocation.fullY = _cboAttribute.Location.Y;
            _chkDeleteLocation.fullX = _chkDelete.Location.X;
            _chkDeleteLocation.fullY = _chkDelete.Location.Y;
            _btnOKLocation.fullX = _btnOK.Location.X;
            _btnOKLocation.fullY = _btnOK.Location.Y;
            _btnCancelLocation.fullX = _btnCancel.Location.X;
            _btnCancelLocation.fullY = _btnCancel.Location.Y;

            // Worked example for the OK button, designed at (288,156): option = (288-40, 156-39) =
            // (248,117).
            intOffsetX = 40;
            intOffsetY = 36;
            intOffsetX2 = 15;
            intOffsetY2 = 20;
            intOffsetX3 = 40;
            intOffsetY3 = 39;

            // The form shrinks by 40 by 36 for the option layout. The enable check box and its
            // group keep their positions because that layout hides them anyway.
            _formSize.optionX = _formSize.fullX - intOffsetX;
            _formSize.optionY = _formSize.fullY - intOffsetY;
            
            _chkEnableConvertingLocation.optionX = _chkEnableConvertingLocation.fullX;
            _chkEnableConvertingLocation.optionY = _chkEnableConvertingLocation.fullY;
            _grpAutoConvertLocation.optionX = _grpAutoConvertLocation.fullX;
            _grpAutoConvertLocation.optionY = _grpAutoConvertLocation.fullY;
            // For example, the format label at (30,40) moves up and left by 15 by 20, to (15,20).
            _lblFormatLocation.optionX = _lblFormatLocation.fullX - intOffsetX2;
            _lblFormatLocation.optionY = _lblFormatLocation.fullY - intOffsetY2;
            _cboFormatLocation.optionX = _cboFormatLocation.fullX - intOffsetX2;
            _cboFormatLocation.optionY = _cboFormatLocation.fullY - intOffsetY2;
            _lblAttributeLocation.optionX = _lblAttributeLocation.fullX - intOffsetX2;
            _lblAttributeLocation.optionY = _lblAttributeLocation.fullY - intOffsetY2;
            _cboAttributeLocation.optionX = _cboAttributeLocation.fullX - intOffsetX2;
            _cboAttributeLocation.optionY = _cboAttributeLocation.fullY - intOffsetY2;
            _chkDeleteLocation.optionX = _chkDeleteLocation.fullX - intOffsetX2;
            _chkDeleteLocation.optionY = _chkDeleteLocation.fullY - intOffsetY2;
            _btnOKLocation.optionX = _btnOKLocation.fullX - intOffsetX3;
            _btnOKLocation.optionY = _btnOKLocation.fullY - intOffsetY3;
            _btnCancelLocation.optionX = _btnCancelLocation.fullX - intOffsetX3;
            _btnCancelLocation.optionY = _btnCancelLocation.fullY - intOffsetY3;


            // The second stage moves only vertically: the form loses another 25 and the buttons
            // rise another 20, because the delete check box row disappears. The OK button goes
            // from (248,117) to (248,97).
            intOffsetX = 0;
            intOffsetY = 25;
            intOffsetX2 = 0;
            intOffsetY2 = 0;
            intOffsetX3 = 0;
            intOffsetY3 = 20;

            _formSize.formatX = _formSize.optionX - intOffsetX;
            _formSize.formatY = _formSize.optionY - intOffsetY;
            
            // The second-stage offsets for the label, combo and check box are zero, so their
            // format positions equal their option positions.
            _chkEnableConvertingLocation.formatX = _chkEnableConvertingLocation.optionX;
            _chkEnableConvertingLocation.formatY = _chkEnableConvertingLocation.optionY;
            _grpAutoConvertLocation.formatX = _grpAutoConvertLocation.optionX;
            _grpAutoConvertLocation.formatY = _grpAutoConvertLocation.optionY;
            _lblFormatLocation.formatX = _lblFormatLocation.optionX - intOffsetX2;
            _lblFormatLocation.formatY = _lblFormatLocation.optionY - intOffsetY2;
            _cboFormatLocation.formatX = _cboFormatLocation.optionX - intOffsetX2;
            _cboFormatLocation.formatY = _cboFormatLocation.optionY - intOffsetY2;
            _lblAttributeLocation.formatX = _lblAttributeLocation.optionX - intOffsetX2;
            _lblAttributeLocation.formatY = _lblAttributeLocation.optionY - intOffsetY2;
            _cboAttributeLocation.formatX = _cboAttributeLocation.optionX - intOffsetX2;
            _cboAttributeLocation.formatY = _cboAttributeLocation.optionY - intOffsetY2;
            _chkDeleteLocation.formatX = _chkDeleteLocation.optionX - intOffsetX2;
            _chkDeleteLocation.formatY = _chkDeleteLocation.optionY - intOffsetY2;
            _btnOKLocation.formatX = _btnOKLocation.optionX - intOffsetX3;
            _btnOKLocation.formatY = _btnOKLocation.optionY - intOffsetY3;
            _btnCancelLocation.formatX = _btnCancelLocation.optionX - intOffsetX3;
            _btnCancelLocation.formatY = _btnCancelLocation.optionY - intOffsetY3;

        }
        #endregion

        #region private void CreateSortStringList()
        /// <summary>
        /// コンボボックス_CboAttibuteの日本語表記順でソートされた
        /// 日本語表記文字列のリストを作成します
        /// </summary>
        private void CreateSortStringList()
        {
            // WAV編集用　ソートされた日本語表記文字列の作成
            _lstWAVString.Clear();
            _lstWAVString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_11M8));
            _lstWAVString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_16M8));
            _lstWAVString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_22M8));
            _lstWAVString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_44M8));
            _lstWAVString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_11M16));
            _lstWAVString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_22M16));
            _lstWAVString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_44M16));
            _lstWAVString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE_FORMAT_48M16));
            
            // 標準ディクテーションファイル形式用　ソートされた日本語表記文字列の作成
            _lstDSSString.Clear();
            _lstDSSString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_ADV_DSS_SP));
            // These LP entries are gated by the same flag as in CreateFormatAttributeHashtable, so
            // that every listed string has a matching table key.
            if (supportLP)
                _lstDSSString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_ADV_DSS_LP));

            // ライト編集用ファイル形式用　ソートされた日本語表記文字列の作成
            _lstDSSProString.Clear();
            _lstDSSProString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_DSSPRO_CP));
            _lstDSSProString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_DSSPRO_SP));
            if (supportLP)
                _lstDSSProString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_DSSPRO_LP));

            // WMA用　ソートされた日本語表記文字列の作成
            _lstWMAString.Clear();
            _lstWMAString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_384Kast));
            _lstWMAString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_256Kast));
            _lstWMAString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_128Kast));
            _lstWMAString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_96Kast));
            _lstWMAString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_80Kast));
            _lstWMAString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_64Kast));
            _lstWMAString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_48Kast));
            _lstWMAString.Add(Glossary.GetString((int)DIALOG_STRING_ID.STR_WMA_FORMAT_32Kast));

            // The append order matches _cboFormat and _arrAudioFormatHashtables: WAV, DSS Pro,
            // DSS, WMA.
            _arrFormatKey.Add(_lstWAVString);
            _arrFormatKey.Add(_lstDSSProString);
            _arrFormatKey.Add( _lstDSSString);
            _arrFormatKey.Add(_lstWMAString);
        }
        #endregion

        #region private void RecalculationLayout()
        /// <summary>
        /// 各々のオプションの設定に依存する座標値を再計算し
        /// 座標値プロパティに再セットする
        /// </summary>
        private void RecalculationLayout()
        {
            switch (_enumSettingOption)
            {
                case SettingOption.FullSetting:
                {
                    CoordinatesFullSetting();
                    break;
                }
                case SettingOption.OriginalFileDelete:
                {
                    _grpAutoConvert.Visible = false;
                    _chkEnableConverting.Visible = false;
                    // Called before moving the controls; its effect does not depend on their
                    // positions.
                    EnabledSettingItems(true);
                    CoordinatesOriginalFileDelete();
                    break;
                }
                case SettingOption.AudioFormatOnly:
                {
                    _grpAutoConvert.Visible = false;
                    _chkEnableConverting.Visible = false;
                    _chkDelete.Visible = false;
                    EnabledSettingItems(true);
                    CoordinatesAudioFormatOnly();
                    break;
                }
                default:
                {
                    break;
                }
            }
        }
        #endregion

        #region private void SetAttribute(int intIndex)
        /// <summary>
        /// 変換形式の属性のコンボボックスに選択された変換形式に
        /// 対応した属性を読み込む
        /// </summary>
        /// <param name="intIndex">属性の情報を含むインデックス</param>
        private void SetAttribute(int intIndex)
        {
            if ((intIndex < 0) && (intIndex >= 4))
                return;

            // BeginUpdate and EndUpdate suppress repainting while the items are replaced.
            _cboAttribute.BeginUpdate();
            _cboAttribute.Items.Clear();

            foreach (string strValue in (List<string>)_arrFormatKey[intIndex])
            {
                _cboAttribute.Items.Add(strValue);
            }

            // Item 0 exists only if the list at this index is non-empty; the lists are filled in
            // Load, before the AudioFormat setter can select a family.
            _cboAttribute.SelectedIndex = 0;
            _cboAttribute.EndUpdate();
        }
        #endregion

        #region private void EnabledSettingItems(bool blnEnabled)
        /// <summary>
        /// 各々のUIの状態をプロパティの値に依存して変更する
        /// </summary>
        /// <param name="blnEnabled"></param>
        private void EnabledSettingItems(bool blnEnabled)
        {
            _grpAutoConvert.Enabled = blnEnabled;
            _chkDelete.Enabled = blnEnabled;
            _lblFormat.Enabled = blnEnabled;
            _cboFormat.Enabled = blnEnabled;
            _lblAttribute.Enabled = blnEnabled;
            _cboAttribute.Enabled = blnEnabled;
            _chkDelete.Enabled = blnEnabled;
        }
        #endregion

        #region 座標値を扱うメソッド
        /// <summary>
        /// フル設定のダイアログの座標値を設定します
        /// 呼び出し前 RecalculationLayout
        /// </summary>
        private void CoordinatesFullSetting()
        {
            // Restores the positions captured from the designer and the original form size.
            _chkEnableConverting.Location = new Point(_chkEnableConvertingLocation.fullX,
                                                      _chkEnableConvertingLocation.fullY);
            _lblFormat.Location = new Point(_lblFormatLocation.fullX, _lblFormatLocation.fullY);
            _cboFormat.Location = new Point(_cboFormatLocation.fullX, _cboFormatLocation.fullY);
            _lblAttribute.Location = new Point(_lblAttributeLocation.fullX, _lblAttributeLocation.fullY);
            _cboAttribute.Location = new Point(_cboAttributeLocation.fullX, _cboAttributeLocation.fullY);
            _chkDelete.Location = new Point(_chkDeleteLocation.fullX, _chkDeleteLocation.fullY);
            _btnOK.Location = new Point(_btnOKLocation.fullX, _btnOKLocation.fullY);
            _btnCancel.Location = new Point(_btnCancelLocation.fullX, _btnCancelLocation.fullY);

            _grpAutoConvert.Location = new Point(_grpAutoConvertLocation.fullX, _grpAutoConvertLocation.fullY);
            Size = new Size(_formSize.fullX, _formSize.fullY);
        }

        /// <summary>
        /// 音声形式のみの設定のダイアログの座標値を設定します
        /// 呼び出し前 RecalculationLayout
        /// </summary>
        private void CoordinatesAudioFormatOnly()
        {
            // Uses the format pair, the smallest layout, where the delete check box is hidden.
            _chkEnableConverting.Location = new Point(_chkEnableConvertingLocation.formatX,
                                                      _chkEnableConvertingLocation.formatY);
            _lblFormat.Location = new Point(_lblFormatLocation.formatX, _lblFormatLocation.formatY);
            _cboFormat.Location = new Point(_cboFormatLocation.formatX, _cboFormatLocation.formatY);
            _lblAttribute.Location = new Point(_lblAttributeLocation.formatX, _lblAttributeLocation.formatY);
            _cboAttribute.Location = new Point(_cboAttributeLocation.formatX, _cboAttributeLocation.formatY);
            _chkDelete.Location = new Point(_chkDeleteLocation.formatX, _chkDeleteLocation.formatY);
            _btnOK.Location = new Point(_btnOKLocation.formatX, _btnOKLocation.formatY);
            _btnCancel.Location = new Point(_btnCancelLocation.formatX, _btnCancelLocation.formatY);

            _grpAutoConvert.Location = new Point(_grpAutoConvertLocation.formatX, _grpAutoConvertLocation.formatY);
            Size = new Size(_formSize.formatX, _formSize.formatY);
        }

        /// <summary>
        /// 元ファイル削除のダイアログの座標値を設定します
        /// 呼び出し前 RecalculationLayout
        /// </summary>
        private void CoordinatesOriginalFileDelete()
        {
            // Uses the option pair, where only the enable check box and its group are removed.
            _chkEnableConverting.Location = new Point(_chkEnableConvertingLocation.optionX,
                                                      _chkEnableConvertingLocation.optionY);
            _lblFormat.Location = new Point(_lblFormatLocation.optionX, _lblFormatLocation.optionY);
            _cboFormat.Location = new Point(_cboFormatLocation.optionX, _cboFormatLocation.optionY);
            _lblAttribute.Location = new Point(_lblAttributeLocation.optionX, _lblAttributeLocation.optionY);
            _cboAttribute.Location = new Point(_cboAttributeLocation.optionX, _cboAttributeLocation.optionY);
            _chkDelete.Location = new Point(_chkDeleteLocation.optionX, _chkDeleteLocation.optionY);
            _btnOK.Location = new Point(_btnOKLocation.optionX, _btnOKLocation.optionY);
            _btnCancel.Location = new Point(_btnCancelLocation.optionX, _btnCancelLocation.optionY);
            _grpAutoConvert.Location = new Point(_grpAutoConvertLocation.optionX, _grpAutoConvertLocation.optionY);
            Size = new Size(_formSize.optionX, _formSize.optionY);
        }
        #endregion

        #region 列挙型⇔文字列
        #region ChangeEnumtoStringforFileFormat
        /// <summary>
        /// ファイル形式を表す列挙型を日本語表記の文字列に変更
        /// </summary>
        /// <param name="fileFormat">ファイル形式を表す列挙型</param>
        /// <returns>日本語表記のファイル形式を表す文字列</returns>
        public string ChangeEnumtoStringforFileFormat(FileFormat fileFormat)
        {
            string strConvertFileFormat = "";
            switch (fileFormat)
            {
                case FileFormat.TXT:
                {
                    strConvertFileFormat = Glossary.GetString((int)DIALOG_STRING_ID.STR_DSSPRO_AUDIO);
                    break;
                }
                case FileFormat.WORD:
                {
                    strConvertFileFormat = Glossary.GetString((int)DIALOG_STRING_ID.STR_ADV_DSS_AUDIO);
                    break;
                }
                case FileFormat.RTF:
                {
                    strConvertFileFormat = Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE);
                    break;
                }
                case FileFormat.OASIS:
                {
                    strConvertFileFormat = Glossary.GetString((int)DIALOG_STRING_ID.STR_WINDOWS_MEDIA_AUDIO);
                    break;
                }
            }
            return strConvertFileFormat;
        }
        #endregion

        #region ChangeStringtoEnumforFileFormat
        /// <summary>
        /// ファイル形式を表す日本語表記の文字列を列挙型に変更
        /// </summary>
        /// <param name="fileFormat">ファイル形式を表す文字列</param>
        /// <returns>ファイル形式を表す列挙型</returns>
        public FileFormat ChangeStringtoEnumforFileFormat(string fileFormat)
        {
            // Each comparison fetches the glossary string again. Text that matches none of the
            // first three falls through to OASIS, including an empty or unknown string.
            if (fileFormat == Glossary.GetString((int)DIALOG_STRING_ID.STR_DSSPRO_AUDIO))
                return FileFormat.TXT;
            else if (fileFormat == Glossary.GetString((int)DIALOG_STRING_ID.STR_ADV_DSS_AUDIO))
                return FileFormat.WORD;
            else if (fileFormat == Glossary.GetString((int)DIALOG_STRING_ID.STR_WAVE))
                return FileFormat.RTF;
            else
                return FileFormat.OASIS;
        }
        #endregion

        #region ChangeEnumtoStringforAudioFormat
        /// <summary>
        /// (AudioFormat Audio Format to string) 音声ファイル形式を表す列挙型を日本語表記の文字列に変更
        /// </summary>
        /// <param name="audioFormat">音声ファイル形式を表す列挙型</param>
        /// <returns>日本語表記の音声ファイル形式を表す文字列</returns>
        public string ChangeEnumtoStringforAudioFormat(AudioFormat audioFormat)
        {
            _enumAudioFormat = audioFormat;
            return AudioFormatString;
        }
        #endregion

        #region ChangeStringtoEnumforAudioFormat
        /// <summary>
        /// (AudioFormat String to enum) 音声ファイル形式を表す日本語表記の文字列を列挙型に変更
        /// </summary>
        /// <param name="audioFormat">音声ファイル形式を表す文字列</param>
        /// <returns>音声ファイル形式を表す列挙型</returns>
        public AudioFormat ChangeStringtoEnumforAudioFormat(string audioFormat)
        {
            AudioFormatString = audioFormat;
            return AudioFormat;
        }
        #endregion
        #endregion

        private void _chkEnableConverting_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the check state onto the format inputs; hidden layouts override this through
            // RecalculationLayout.
            bool blnCheck = _chkEnableConverting.Checked ;
            EnabledSettingItems(blnCheck);
        }

        private void _cboFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires when the user or the AudioFormat setter changes the family, and refills the
            // attribute list for it.
            SetAttribute(_cboFormat.SelectedIndex);
        }

        private void _cboAttribute_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The family index chooses the table, and the selected attribute text is the key; this
            // works because both come from the same glossary IDs.
            int intFormatIndex = _cboFormat.SelectedIndex;

            Hashtable htbTmp = (Hashtable)_arrAudioFormatHashtables[intFormatIndex];
            // The null check skips text that has no entry in the table, leaving the cached format
            // and the settings as they were.
            if(htbTmp[_cboAttribute.SelectedItem] != null)
            {
                _enumAudioFormat = (AudioFormat)htbTmp[_cboAttribute.SelectedItem];
                // Writes the choice straight into the shared settings on every selection, not just
                // on OK.
                otherSettings.emConvertFormat = _enumAudioFormat;
            }
        }

        /// <summary>
        /// Runs when the form is first shown. It builds the tables and the display lists, then
        /// reassigns the cached format so the combos finally show it; the constructor's earlier
        /// assignment could only store the value.
        /// </summary>
        private void ConvertDictationDialog_Load(object sender, EventArgs e)
        {
            CreateFormatAttributeHashtable();
            CreateSortStringList();
            AudioFormat = _enumAudioFormat;
        }

        #region Dispose メソッド
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the controls are released by the base
            // form's disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent メソッド
        /// <summary>
        /// デザイナにより作成されたメソッドは、以下の通りです。このメソッドのコードを変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._cboFormat = new System.Windows.Forms.ComboBox();
            this._cboAttribute = new System.Windows.Forms.ComboBox();
            this._lblAttribute = new System.Windows.Forms.Label();
            this._lblFormat = new System.Windows.Forms.Label();
            this._chkDelete = new System.Windows.Forms.CheckBox();
            this._grpAutoConvert = new System.Windows.Forms.GroupBox();
            this._chkEnableConverting = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(288, 156);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(84, 21);
            this._btnOK.TabIndex = 7;
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(378, 156);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 21);
            this._btnCancel.TabIndex = 8;
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _cboFormat
            // 
            this._cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboFormat.Enabled = false;
            this._cboFormat.FormattingEnabled = true;
            this._cboFormat.Location = new System.Drawing.Point(105, 36);
            this._cboFormat.Name = "_cboFormat";
            this._cboFormat.Size = new System.Drawing.Size(297, 23);
            this._cboFormat.TabIndex = 3;
            this._cboFormat.SelectedIndexChanged += new System.EventHandler(this._cboFormat_SelectedIndexChanged);
            // 
            // _cboAttribute
            // 
            this._cboAttribute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboAttribute.Enabled = false;
            this._cboAttribute.FormattingEnabled = true;
            this._cboAttribute.Location = new System.Drawing.Point(105, 71);
            this._cboAttribute.Name = "_cboAttribute";
            this._cboAttribute.Size = new System.Drawing.Size(297, 23);
            this._cboAttribute.TabIndex = 5;
            this._cboAttribute.SelectedIndexChanged += new System.EventHandler(this._cboAttribute_SelectedIndexChanged);
            // 
            // _lblAttribute
            // 
            this._lblAttribute.AutoSize = true;
            this._lblAttribute.Enabled = false;
            this._lblAttribute.Location = new System.Drawing.Point(30, 75);
            this._lblAttribute.Name = "_lblAttribute";
            this._lblAttribute.Size = new System.Drawing.Size(41, 15);
            this._lblAttribute.TabIndex = 4;
            this._lblAttribute.Text = "label1";
            // 
            // _lblFormat
            // 
            this._lblFormat.AutoSize = true;
            this._lblFormat.Enabled = false;
            this._lblFormat.Location = new System.Drawing.Point(30, 40);
            this._lblFormat.Name = "_lblFormat";
            this._lblFormat.Size = new System.Drawing.Size(41, 15);
            this._lblFormat.TabIndex = 2;
            this._lblFormat.Text = "label2";
            // 
            // _chkDelete
            // 
            this._chkDelete.AutoSize = true;
            this._chkDelete.Enabled = false;
            this._chkDelete.Location = new System.Drawing.Point(28, 100);
            this._chkDelete.Name = "_chkDelete";
            this._chkDelete.Size = new System.Drawing.Size(85, 19);
            this._chkDelete.TabIndex = 6;
            this._chkDelete.Text = "checkBox1";
            this._chkDelete.UseVisualStyleBackColor = true;
            // 
            // _grpAutoConvert
            // 
            this._grpAutoConvert.Location = new System.Drawing.Point(12, 12);
            this._grpAutoConvert.Name = "_grpAutoConvert";
            this._grpAutoConvert.Size = new System.Drawing.Size(450, 118);
            this._grpAutoConvert.TabIndex = 1;
            this._grpAutoConvert.TabStop = false;
            // 
            // _chkEnableConverting
            // 
            this._chkEnableConverting.AutoSize = true;
            this._chkEnableConverting.Location = new System.Drawing.Point(20, 10);
            this._chkEnableConverting.Name = "_chkEnableConverting";
            this._chkEnableConverting.Size = new System.Drawing.Size(85, 19);
            this._chkEnableConverting.TabIndex = 0;
            this._chkEnableConverting.Text = "checkBox2";
            this._chkEnableConverting.UseVisualStyleBackColor = true;
            this._chkEnableConverting.CheckedChanged += new System.EventHandler(this._chkEnableConverting_CheckedChanged);
            // 
            // ConvertDictationDialog
            // 
            this.AcceptButton = this._btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(486, 189);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._cboAttribute);
            this.Controls.Add(this._chkDelete);
            this.Controls.Add(this._lblAttribute);
            this.Controls.Add(this._lblFormat);
            this.Controls.Add(this._chkEnableConverting);
            this.Controls.Add(this._cboFormat);
            this.Controls.Add(this._grpAutoConvert);
            this.Name = "ConvertDictationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.ConvertDictationDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region デザイナ生成のインスタンス変数
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region デザイナ生成のコンポーネント変数
        /// <summary>
        /// Designer-created controls, instantiated in InitializeComponent; the layout code moves
        /// them but never replaces them.
        /// </summary>
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.ComboBox _cboFormat;
        private System.Windows.Forms.Label _lblAttribute;
        private System.Windows.Forms.Label _lblFormat;
        private System.Windows.Forms.ComboBox _cboAttribute;
        private System.Windows.Forms.CheckBox _chkDelete;
        private System.Windows.Forms.GroupBox _grpAutoConvert;
        private System.Windows.Forms.CheckBox _chkEnableConverting;
        #endregion
    }
    #endregion
}
