/*
 * Lets a user pick the interface language, a colour for each of five dictation states and a
 * system-sound switch, reading them from and writing them back to a CfgUsGeneral options object.
 * The expected call order is SetEachProfileSettings, then LoadOptions, then WriteBackOptions.
 * SetEachProfileSettings builds the language and colour lookup tables and fills and labels the
 * controls, LoadOptions selects the stored values, and WriteBackOptions copies the fields and
 * selections back and stores them. Each state keeps two colours: the current one, and a custom one
 * shown by that combo's "Other" entry; combo events, the picker buttons and the reset button keep
 * them in step with the selections. Author profiles see only the language group, and colour and
 * sound values are read and written only for transcriptionist profiles.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace DSS.GUIControlLib.OptionDialog
{
public partial class UserSettingsGeneralDetailUC : SettingDetailUC
{
    /// <summary>
    /// Set by LoadOptions; while it is null, WriteBackOptions writes nothing and returns false.
    /// </summary>
    private OptionManagement.CfgUsGeneral _objCfgUsGeneral = null;
    /// <summary>
    /// Turns true once the restart notice has been shown, so SetLanguage shows it at most once per
    /// control instance.
    /// </summary>
    private bool _blnChangeLanguage;
    /// <summary>
    /// Last combo index accepted by SetLanguage; comparing against it tells a real language change
    /// from a repeated event on the same item.
    /// </summary>
    private int _intSelectedLanguage;
    /// <summary>
    /// Maps language ID to display name; LoadOptions uses it ID→name to select an item,
    /// WriteBackOptions scans its values name→ID.
    /// </summary>
    private Hashtable _hstLanguage;
    /// <summary>
    /// Keyed by the Color.ToArgb() int, valued with the localized colour name; it supplies swatch
    /// keys and item texts, and maps a chosen item text back to a colour.
    /// </summary>
    private Hashtable _hstColorTable;
    private ArrayList _aryColorTable;
    /// <summary>
    /// Swatch images keyed by the decimal ARGB string, shared by all five colour combos; each combo
    /// item names its swatch by that key.
    /// </summary>
    private ImageList _imglstColors;
    /// <summary>
    /// Current colour per state; these fields are what WriteBackOptions stores as the "Value"
    /// settings.
    /// </summary>
    private Color _clrHighPriority;
    private Color _clrNew;
    private Color _clrInProgress;
    private Color _clrPending;
    private Color _clrFinished;

    /// <summary>
    /// Colour behind each combo's "Other" entry; ColorSelectComboBox copies it into the matching
    /// current colour whenever "Other" becomes selected.
    /// </summary>
    private Color _clrHighPriorityCustom = Color.Empty;
    private Color _clrNewCustom = Color.Empty;
    private Color _clrInProgressCustom = Color.Empty;
    private Color _clrPendingCustom = Color.Empty;
    private Color _clrFinishedCustom = Color.Empty;
    /// <summary>
    /// True while the language list is open; SetLanguage ignores changes then, and DropDownClosed
    /// runs it once after the list closes.
    /// </summary>
    private bool _blnShowLanguageDropDown;
    /// <summary>
    /// 初期処理
    /// </summary>
    public UserSettingsGeneralDetailUC() : base()
    {
        _hstLanguage = new Hashtable();
        _aryColorTable = new ArrayList();
        _hstColorTable = new Hashtable();
        InitializeComponent();
        _blnChangeLanguage = false;
        _blnShowLanguageDropDown = false;
    }
    /// <summary>
    /// コントロールの初期条件設定
    /// </summary>
    private void SetControls()
    {
        // Raised so that the language selection made below only records the index in SetLanguage
        // instead of showing the restart notice.
        _blnDataLoading = true;
        // Author profiles hide the colour and sound groups and get the author variant of the
        // restart notice; transcriptionist profiles get every label translated.
        if ((this.Profile == OptionBaseForm.ProfileType.Author) || (this.Profile == OptionBaseForm.ProfileType.AuthorGroup))
        {
            grpDictationColor.Visible = false;
            grpSystemSound.Visible = false;
            lblLanguageSelectionInformation.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.aw_must_restart);

        }
        else
        {
            lblLanguageSelectionInformation.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.tr_must_restart);
            grpDictationColor.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.DictationColorConf);
            lblHighPriority.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.HighPriority) + ":";
            lblNew.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.New) + ":";
            lblInProgress.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.InProgress) + ":";
            lblPending.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Pending) + ":";
            lblFinished.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Finished) + ":";
            btnHighPriority.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Other) + "...";
            btnNew.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Other) + "...";
            btnInProgress.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Other) + "...";
            btnPending.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Other) + "...";
            btnFinished.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Other) + "...";
            btnReset.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex._rDefalut);
            lblDictationColor.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.DictationColorInfo);
            grpSystemSound.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.SystemSound);
            chkSystemSound.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.ap_system_sound);
        }
        grpLanguageSelection.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.LanguageSelectionConf);
        lblLanguageSelect.Text = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.SelectingLanguages);
        //コンボボックスの言語の設定
        cboLanguage.Items.Clear();
        foreach (DSS.GUIResourceLib.LanguageXML objLgXml in DSS.GUIResourceLib.Glossary.GetLanguageList())
        {
            // Items are plain display names in GetLanguageList order; LoadOptions and
            // WriteBackOptions translate between these names and IDs through _hstLanguage.
            this.cboLanguage.Items.Add(objLgXml.Name);
        }
        // Placeholder selection; LoadOptions later selects the stored language.
        cboLanguage.SelectedIndex = 0;

        // Reads _hstColorTable, so CreateColorList must have run first, as SetEachProfileSettings
        // arranges.
        CreateColorImageList();
        ArrayList container = new ArrayList();
        container.Add(cboHighPriority);
        container.Add(cboNew);
        container.Add(cboInProgress);
        container.Add(cboPending);
        container.Add(cboFinished);

        // Same sixteen colours as the lookup table; every item text below is fetched from
        // _hstColorTable by ARGB, so a colour listed here must also be a key there.
        ArrayList aryDefaultColor = new ArrayList();
        aryDefaultColor.Add(Color.Black);
        aryDefaultColor.Add(Color.White);
        aryDefaultColor.Add(Color.Brown);
        aryDefaultColor.Add(Color.Green);
        aryDefaultColor.Add(Color.Olive);
        aryDefaultColor.Add(Color.DarkBlue);
        aryDefaultColor.Add(Color.Purple);
        aryDefaultColor.Add(Color.Teal);
        aryDefaultColor.Add(Color.Silver);
        aryDefaultColor.Add(Color.Gray);
        aryDefaultColor.Add(Color.Red);
        aryDefaultColor.Add(Color.Lime);
        aryDefaultColor.Add(Color.Yellow);
        aryDefaultColor.Add(Color.Blue);
        aryDefaultColor.Add(Color.Fuchsia);
        aryDefaultColor.Add(Color.Aqua);


        foreach (ImageComboBox objict in container)
        {
            objict.ImageList = _imglstColors;

            foreach (Color clr in aryDefaultColor)
            {
                // Text is the localized name, image key the ARGB as a string: Color.Red gives
                // ToArgb -65536 and key "-65536", the same key CreateColorImageList used for its
                // swatch.
                objict.Items.Add(new ImageComboBoxItem((String)_hstColorTable[clr.ToArgb()], clr.ToArgb().ToString()));
            }
        }

        // Selects the default colours; the resulting SelectedIndexChanged events run while
        // _blnDataLoading is still true.
        InitializeColorSetting();       // [設定>ユーザ設定＞環境設定] 色選択追加
        _blnDataLoading = false;
    }

    public void CreateLanguageHashtable()
    {
        // Cleared first so a second call does not make Hashtable.Add throw on an ID already
        // present; duplicate IDs within one list would still throw.
        _hstLanguage.Clear();
        foreach (DSS.GUIResourceLib.LanguageXML objLgXml in DSS.GUIResourceLib.Glossary.GetLanguageList())
        {
            _hstLanguage.Add(objLgXml.ID, objLgXml.Name);
        }
    }
    public void CreateColorList()
    {
        _aryColorTable.Clear();
        _aryColorTable.Add(Color.Black);
        _aryColorTable.Add(Color.White);
        _aryColorTable.Add(Color.Brown);
        _aryColorTable.Add(Color.Green);
        _aryColorTable.Add(Color.Olive);
        _aryColorTable.Add(Color.DarkBlue);
        _aryColorTable.Add(Color.Purple);
        _aryColorTable.Add(Color.Teal);
        _aryColorTable.Add(Color.Silver);
        _aryColorTable.Add(Color.Gray);
        _aryColorTable.Add(Color.Red);
        _aryColorTable.Add(Color.Lime);
        _aryColorTable.Add(Color.Yellow);
        _aryColorTable.Add(Color.Blue);
        _aryColorTable.Add(Color.Fuchsia);
        _aryColorTable.Add(Color.Aqua);

        // Sixteen distinct ARGB keys; clearing first lets the method run again without
        // duplicate-key exceptions from Add.
        _hstColorTable.Clear();
        _hstColorTable.Add(Color.Black.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Black));
        _hstColorTable.Add(Color.White.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.White));
        _hstColorTable.Add(Color.Brown.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Brown));
        _hstColorTable.Add(Color.Green.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Green));
        _hstColorTable.Add(Color.Olive.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Olive));
        _hstColorTable.Add(Color.DarkBlue.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.DarkBlue));
        _hstColorTable.Add(Color.Purple.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Purple));
        _hstColorTable.Add(Color.Teal.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Teal));
        _hstColorTable.Add(Color.Silver.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Silver));
        _hstColorTable.Add(Color.Gray.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Gray));
        _hstColorTable.Add(Color.Red.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Red));
        _hstColorTable.Add(Color.Lime.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Lime));
        _hstColorTable.Add(Color.Yellow.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Yellow));
        _hstColorTable.Add(Color.Blue.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Blue));
        _hstColorTable.Add(Color.Fuchsia.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Fuchsia));
        _hstColorTable.Add(Color.Aqua.ToArgb(), DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Aqua));
    }
    /// <summary>
    /// Draws a 16x16 swatch: the outline DrawRectangle(1,2,10,10) covers x 1–11, y 2–12, and the
    /// fill (2,3,9,9) covers x 2–10, y 3–11, so the black border stays visible on every side. The
    /// caller owns the returned bitmap; the GDI objects are disposed here.
    /// </summary>
    private void CreateSampleColorImage(Color clsTarget, out Bitmap bmpSampleColor)
    {
        bmpSampleColor = new Bitmap(16, 16);
        Graphics graObject = Graphics.FromImage(bmpSampleColor);
        SolidBrush sndBrush = new SolidBrush(Color.Black);
        Pen gridPen = new Pen(sndBrush);

        graObject.DrawRectangle(gridPen, (new Rectangle(1, 2, 10, 10)));
        SolidBrush gridBrush = new SolidBrush(clsTarget);
        graObject.FillRectangle(gridBrush, (new Rectangle(2, 3, 9, 9)));

        gridBrush.Dispose();
        sndBrush.Dispose();
        gridPen.Dispose();
        graObject.Dispose();
    }
    public void CreateColorImageList()
    {
        // Builds a new list on every call; SetControls hands it to the combos right after, and
        // AddCustomColor later adds custom swatches to that same instance.
        _imglstColors = new ImageList();
        _imglstColors.ColorDepth = ColorDepth.Depth32Bit;
        foreach (DictionaryEntry de in _hstColorTable)
        {
            Bitmap bmpSampleColor = null;
            CreateSampleColorImage(Color.FromArgb((int)de.Key), out bmpSampleColor);
            // Key is the decimal ARGB string, matching the image key given to each palette item.
            _imglstColors.Images.Add(de.Key.ToString(), bmpSampleColor);
        }

    }



    /// <summary>
    /// オプションマネージャへのデータの書き出し
    /// </summary>
    /// <returns>true:成功 false:失敗</returns>
    public override bool WriteBackOptions()
    {
        Boolean blnRes = false;

        // Without a config object from LoadOptions, nothing is written and the result stays false.
        if (_objCfgUsGeneral != null)
        {
            // 親クラスの処理
            blnRes = base.WriteBackOptions();
            if (blnRes)
            {
                //言語のキーを取得
                if (cboLanguage.SelectedItem != null)
                {
                    // Reverse lookup: the first ID whose display name equals the selected text
                    // wins; if no name matches, the stored language stays as loaded.
                    foreach (DictionaryEntry dicEntry in _hstLanguage)
                    {
                        //名前を比較してキーを取得
                        if ((string)dicEntry.Value == cboLanguage.SelectedItem.ToString())
                        {
                            _objCfgUsGeneral.strLanguageSelectionLanguage = (string)dicEntry.Key;
                            break;
                        }
                    }
                }
            }
            // The & 0xffffff drops alpha: Color.Red is 0xFFFF0000 and is stored as 0xFF0000. A
            // custom colour never loaded or picked is Color.Empty, whose ToArgb is 0, so it is
            // stored as 0. LoadOptions restores the alpha on reading.
            if ((Profile == OptionBaseForm.ProfileType.Transcriptionist) || (Profile == OptionBaseForm.ProfileType.TranscriptionistGroup))
            {
                _objCfgUsGeneral.uiDictationColorHighPriorityValue = (uint)_clrHighPriority.ToArgb() & 0xffffff;
                _objCfgUsGeneral.uiDictationColorHighPriorityCustom = (uint)_clrHighPriorityCustom.ToArgb() & 0xffffff;
                _objCfgUsGeneral.uiDictationColorNewDictationValue = (uint)_clrNew.ToArgb() & 0xffffff;
                _objCfgUsGeneral.uiDictationColorNewDictationCustom = (uint)_clrNewCustom.ToArgb() & 0xffffff;
                _objCfgUsGeneral.uiDictationInColorProgressValue = (uint)_clrInProgress.ToArgb() & 0xffffff;
                _objCfgUsGeneral.uiDictationColorInProgressCustom = (uint)_clrInProgressCustom.ToArgb() & 0xffffff;
                _objCfgUsGeneral.uiDictationColorPendingValue = (uint)_clrPending.ToArgb() & 0xffffff;
                _objCfgUsGeneral.uiDictationColorPendingCustom = (uint)_clrPendingCustom.ToArgb() & 0xffffff;
                _objCfgUsGeneral.uiDictationColorInTranscriptionFinishedValue = (uint)_clrFinished.ToArgb() & 0xffffff;
                _objCfgUsGeneral.uiDictationColorInTranscriptionFinishedCustom = (uint)_clrFinishedCustom.ToArgb() & 0xffffff;
                _objCfgUsGeneral.uiSystemSound = this.BoolToUint(chkSystemSound.Checked);
            }
            // The result reflects only this store call, which runs whenever the config object
            // exists, including after the base step returned false and the language key was not
            // written.
            blnRes = this.CacheOptionManager.SetCfgUsGeneral(_objCfgUsGeneral) == OptionManagement.Return.Success;
        }
        return blnRes;
    }

    /// <summary>
    /// 引数で渡されたProfileTypeに植え子枝１k行スルための設定
    /// 各Profileごとの表示を行うために、各種設定を切り替える
    /// </summary>
    protected override void SetEachProfileSettings()
    {
        // Order matters: SetControls builds swatches and item texts from the colour table filled
        // by CreateColorList.
        CreateLanguageHashtable();
        CreateColorList();
        SetControls();
    }
    /// <summary>
    /// オプションマネージャからのデータの取得
    /// </summary>
    protected override void LoadOptions()
    {
        // Suppresses the restart notice in SetLanguage while the stored language is restored.
        _blnDataLoading = true;

        if (this.CacheOptionManager.GetCfgUsGeneral(out _objCfgUsGeneral) == OptionManagement.Return.Success)
        {
            if (_objCfgUsGeneral != null)
            {
                this.grpLanguageSelection.ControlLocked = GetLockCondition(_objCfgUsGeneral.strLanguageSelectionGroup, _objCfgUsGeneral.strLanguageSelectionUser);
                // Stored value is an ID; the combo holds names, so it is translated through
                // _hstLanguage.
                cboLanguage.SelectedItem = _hstLanguage[_objCfgUsGeneral.strLanguageSelectionLanguage];

                if ((Profile == OptionBaseForm.ProfileType.Transcriptionist) || (Profile == OptionBaseForm.ProfileType.TranscriptionistGroup))
                {
                    this.grpDictationColor.ControlLocked = GetLockCondition(_objCfgUsGeneral.strDictationColorGroup, _objCfgUsGeneral.strDictationColorUser);
                    // Stored colours are 24-bit RGB; FromArgb(int) yields alpha 0 and
                    // FromArgb(255, …) makes them opaque so ToArgb matches the palette keys:
                    // 0xFF0000 → 0x00FF0000 → 0xFFFF0000, equal to Color.Red.
                    _clrHighPriority = Color.FromArgb(255, Color.FromArgb((int)_objCfgUsGeneral.uiDictationColorHighPriorityValue));
                    _clrHighPriorityCustom = Color.FromArgb(255, Color.FromArgb((int)_objCfgUsGeneral.uiDictationColorHighPriorityCustom));
                    _clrNew = Color.FromArgb(255, Color.FromArgb((int)_objCfgUsGeneral.uiDictationColorNewDictationValue));
                    _clrNewCustom = Color.FromArgb(255, Color.FromArgb((int)_objCfgUsGeneral.uiDictationColorNewDictationCustom));
                    _clrInProgress = Color.FromArgb(255, Color.FromArgb((int)_objCfgUsGeneral.uiDictationInColorProgressValue));
                    _clrInProgressCustom = Color.FromArgb(255, Color.FromArgb((int)_objCfgUsGeneral.uiDictationColorInProgressCustom));
                    _clrPending = Color.FromArgb(255, Color.FromArgb((int)_objCfgUsGeneral.uiDictationColorPendingValue));
                    _clrPendingCustom = Color.FromArgb(255, Color.FromArgb((int)_objCfgUsGeneral.uiDictationColorPendingCustom));
                    _clrFinished = Color.FromArgb(255, Color.FromArgb((int)_objCfgUsGeneral.uiDictationColorInTranscriptionFinishedValue));
                    _clrFinishedCustom = Color.FromArgb(255, Color.FromArgb((int)_objCfgUsGeneral.uiDictationColorInTranscriptionFinishedCustom));

                    // Custom colours go first so each combo's "Other" entry carries its stored
                    // custom swatch before current colours are selected; palette colours are
                    // skipped inside AddCustomColor.
                    AddCustomColor(_clrHighPriorityCustom, cboHighPriority);
                    AddCustomColor(_clrNewCustom, cboNew);
                    AddCustomColor(_clrInProgressCustom, cboInProgress);
                    AddCustomColor(_clrPendingCustom, cboPending);
                    AddCustomColor(_clrFinishedCustom, cboFinished);

                    // A current colour outside the palette repoints the "Other" swatch to itself
                    // and selects "Other".
                    SelectComboBox(_clrHighPriority, cboHighPriority);
                    SelectComboBox(_clrNew, cboNew);
                    SelectComboBox(_clrInProgress, cboInProgress);
                    SelectComboBox(_clrPending, cboPending);
                    SelectComboBox(_clrFinished, cboFinished);

                    // システムサウンド
                    chkSystemSound.Checked = this.UintToBool(_objCfgUsGeneral.uiSystemSound);
                    this.grpSystemSound.ControlLocked = GetLockCondition(_objCfgUsGeneral.strSystemSoundSettingGroup,
                        _objCfgUsGeneral.strSystemSoundSettingUser);
                }
            }
        }
        else
        {
            // With no stored data, the controls keep the defaults set by SetControls.
            Log.Output(Log.LogType.Error, "UserSettingsGeneralDetailUC", "LoadOptions", "OptionManagerにUserSettings/GeneralのXML情報がない");
        }
        _blnDataLoading = false;

        // Called after the loading flag is cleared and all values are in place.
        base.LoadOptions();      //各Profileチェック用のために呼び出し   
    }



    /// <summary>
    /// 必修項目に値が入っているかチェックする
    /// </summary>
    /// <returns>true:入力あり　false:入力無し</returns>
    protected override Boolean CheckForLack()
    {
        // No checks of its own; defers entirely to the base class.
        return base.CheckForLack();
    }
    /// <summary>
    /// データ値に値に不正がないかチェックする
    /// </summary>
    /// <returns>true:正常　false:不正の場所あり</returns>
    protected override Boolean CheckValue()
    {
        return base.CheckValue();
    }

    /// <summary>
    /// Restores defaults. LightSalmon is not in the palette, so high priority goes through the
    /// "Other" entry; its custom colour is set to the same value so the "Other" selection event
    /// yields LightSalmon. The custom colours of the other four states are left as they are.
    /// </summary>
    private void InitializeColorSetting()
    {
        _clrHighPriority = Color.LightSalmon;
        _clrHighPriorityCustom = Color.LightSalmon;
        _clrNew = Color.Black;
        _clrInProgress = Color.Black;
        _clrPending = Color.Olive;
        _clrFinished = Color.Silver;

        string othersColorItem = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Other);
        AddCustomColor(_clrHighPriority, cboHighPriority);
        // FindString returns the first item whose text starts with the given string, or -1.
        cboHighPriority.SelectedIndex = cboHighPriority.FindString(othersColorItem);
        // Palette colours are selected by name: ARGB → localized name in _hstColorTable → item
        // index.
        cboNew.SelectedIndex = cboNew.FindString((string)_hstColorTable[_clrNew.ToArgb()]);
        cboInProgress.SelectedIndex = cboInProgress.FindString((string)_hstColorTable[_clrInProgress.ToArgb()]);
        cboPending.SelectedIndex = cboPending.FindString((string)_hstColorTable[_clrPending.ToArgb()]);
        cboFinished.SelectedIndex = cboFinished.FindString((string)_hstColorTable[_clrFinished.ToArgb()]);


    }

    /// <summary>
    /// Selects the colour's named palette item when the combo has one; otherwise shows it through
    /// the "Other" entry and selects that. Then reports the change through ApplySetting.
    /// </summary>
    private void SelectComboBox(Color clrTarget, ImageComboBox cboTarget)
    {
        if (cboTarget.FindString((string)_hstColorTable[clrTarget.ToArgb()]) != -1)
        {
            cboTarget.SelectedIndex = cboTarget.FindString((string)_hstColorTable[clrTarget.ToArgb()]);
        }
        else
        {
            AddCustomColor(clrTarget, cboTarget);
            string othersColorItem = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Other);
            cboTarget.SelectedIndex = cboTarget.FindString(othersColorItem);
        }
        ApplySetting();
    }
    /// <summary>
    /// Palette colours need no entry and return at once. Otherwise the colour's swatch is created
    /// once per ARGB key, and the combo's "Other" item is either appended with that key or, if it
    /// exists, repointed to it, so repeated calls reuse one "Other" item.
    /// </summary>
    private void AddCustomColor(Color clrTarget, ImageComboBox cboTarget)
    {
        if (_hstColorTable.ContainsKey(clrTarget.ToArgb()))
        {
            return;
        }

        string othersColorItem = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Other);
        int intIndex = cboTarget.FindString(othersColorItem);

        if (intIndex == -1)
        {
            if (!_imglstColors.Images.ContainsKey(clrTarget.ToArgb().ToString()))
            {
                Bitmap bmpSampleColor = null;
                CreateSampleColorImage(clrTarget, out bmpSampleColor);
                _imglstColors.Images.Add(clrTarget.ToArgb().ToString(), bmpSampleColor);
            }
            cboTarget.Items.Add(new ImageComboBoxItem(othersColorItem, clrTarget.ToArgb().ToString()));
        }
        else
        {
            if (!_imglstColors.Images.ContainsKey(clrTarget.ToArgb().ToString()))
            {
                Bitmap bmpSampleColor = null;
                CreateSampleColorImage(clrTarget, out bmpSampleColor);
                _imglstColors.Images.Add(clrTarget.ToArgb().ToString(), bmpSampleColor);
            }
            ((ImageComboBoxItem)cboTarget.Items[intIndex]).ImageKey = clrTarget.ToArgb().ToString();
            // The combo is owner-drawn, so it must repaint to show the changed swatch image.
            cboTarget.Refresh();
        }
    }
    /// <summary>
    /// Opens the system colour dialog seeded with the passed colour. Returns true only on OK; on
    /// cancel the ref holds Transparent, which the callers ignore because they act only on true.
    /// </summary>
    private bool SelectColor(ref Color clrSelectedColor)
    {
        ColorDialog SelectColor = new ColorDialog();
        SelectColor.FullOpen = true;    //When needed we can create Custom color
        SelectColor.Color = clrSelectedColor;
        clrSelectedColor = Color.Transparent;
        bool blRes = false;

        if (SelectColor.ShowDialog() == DialogResult.OK)
        {
            clrSelectedColor = SelectColor.Color;
            blRes = true;
        }
        SelectColor.Dispose();

        return blRes;
    }

    /// <summary>
    /// Maps the selected item back to a colour: "Other" takes the custom colour, any other text is
    /// matched against the localized names; if no name matches, the target keeps its value. Runs
    /// for programmatic selections too, and always calls ApplySetting.
    /// </summary>
    private void ColorSelectComboBox(ref Color clrTarget, ImageComboBox cboTarget, Color clrCustum)
    {
        ImageComboBoxItem cbiColor = (ImageComboBoxItem)cboTarget.SelectedItem;
        if (cbiColor.Text == DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.Other))
        {
            clrTarget = clrCustum;
        }
        else
        {
            foreach (DictionaryEntry dicEntry in _hstColorTable)
            {
                if ((string)dicEntry.Value == cbiColor.Text)
                {
                    clrTarget = Color.FromArgb((int)dicEntry.Key);
                    break;
                }
            }
        }
        ApplySetting();
    }

    /// <summary>
    /// Copies the source into the destination only when a swatch keyed by its ARGB string exists in
    /// the image list.
    /// </summary>
    private void SetCustomColor(Color clrSourceColor, ref Color clrDestinationColor)
    {
        if (_imglstColors.Images.ContainsKey(clrSourceColor.ToArgb().ToString()))
        {
            clrDestinationColor = clrSourceColor;
        }
    }
    private void SetLanguage()
    {
        // While loading, the checks are skipped and the index is simply recorded and applied.
        if (!_blnDataLoading)
        {
            // Changes made while the list is open are left to DropDownClosed, which calls back
            // here once.
            if (_blnShowLanguageDropDown)
            {
                return;
            }
            // Before the notice has been shown, an unchanged index returns early without
            // ApplySetting; once it has been shown, every call falls through and applies.
            if (!_blnChangeLanguage)
            {
                if (_intSelectedLanguage != cboLanguage.SelectedIndex)
                {
                    // The message text is picked by uiModelType: 1 selects one resource string,
                    // any other value the other.
                    MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(CacheOptionManager.uiModelType == 1u ? 3047 : 3048),
                    DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.Glossary.StringItemIndex.CaptionConf), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // 選択が無い場合はここから抜ける
                    return;
                }
                _blnChangeLanguage = true;
            }
        }
        // Reached during loading, right after the notice, and on every later call once the notice
        // has been shown.
        _intSelectedLanguage = cboLanguage.SelectedIndex;
        ApplySetting();
    }

    private void btnReset_Click(object sender, EventArgs e)
    {
        // Runs outside the loading flag, so each selection it makes fires the combo handler and
        // ApplySetting.
        InitializeColorSetting();
    }
    private void cboLanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetLanguage();
    }
    /// <summary>
    /// All five picker buttons work alike. The custom field is set before SelectComboBox because
    /// selecting "Other" makes the combo's event copy the custom colour into the current one, so
    /// both must already hold the picked colour. A picked palette colour is selected by its name
    /// instead.
    /// </summary>
    private void btnHighPriority_Click(object sender, EventArgs e)
    {
        Color clrHighPriority = _clrHighPriority;

        if (SelectColor(ref clrHighPriority))
        {
            _clrHighPriority = clrHighPriority;
            _clrHighPriorityCustom = clrHighPriority;
            SelectComboBox(_clrHighPriority, cboHighPriority);
            // Copies the picked colour into the custom field again when its swatch exists; it
            // already holds that value from above.
            SetCustomColor(clrHighPriority, ref _clrHighPriorityCustom);
        }
    }
    private void btnNew_Click(object sender, EventArgs e)
    {
        Color clrNew = _clrNew;

        if (SelectColor(ref clrNew))
        {
            _clrNew = clrNew;
            _clrNewCustom = clrNew;
            SelectComboBox(_clrNew, cboNew);
            SetCustomColor(clrNew, ref _clrNewCustom);
        }
    }
    private void btnInProgress_Click(object sender, EventArgs e)
    {
        Color clrInProgress = _clrInProgress;

        if (SelectColor(ref clrInProgress))
        {
            _clrInProgress = clrInProgress;
            _clrInProgressCustom = clrInProgress;
            SelectComboBox(_clrInProgress, cboInProgress);
            SetCustomColor(clrInProgress, ref _clrInProgressCustom);
        }
    }
    private void btnPending_Click(object sender, EventArgs e)
    {
        Color clrPending = _clrPending;

        if (SelectColor(ref clrPending))
        {
            _clrPending = clrPending;
            _clrPendingCustom = clrPending;
            SelectComboBox(_clrPending, cboPending);
            SetCustomColor(clrPending, ref _clrPendingCustom);
        }
    }

    private void btnFinished_Click(object sender, EventArgs e)
    {
        Color clrFinished = _clrFinished;

        if (SelectColor(ref clrFinished))
        {
            _clrFinished = clrFinished;
            _clrFinishedCustom = clrFinished;
            SelectComboBox(_clrFinished, cboFinished);
            SetCustomColor(clrFinished, ref _clrFinishedCustom);
        }
    }

    /// <summary>
    /// チェック変更イベントハンドラ
    /// </summary>
    /// <param name="sender">シエンダーイベント</param>
    /// <param name="e">イベント引数</param>
    private void CheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // Only reports the change; chkSystemSound is read back in WriteBackOptions.
        ApplySetting();
    }

    /// <summary>
    /// Each combo handler passes its current colour by ref and its custom colour by value, so only
    /// the current colour can change here.
    /// </summary>
    private void cboHighPriority_SelectedIndexChanged(object sender, EventArgs e)
    {
        ColorSelectComboBox(ref _clrHighPriority, cboHighPriority, _clrHighPriorityCustom);
    }

    private void cboNew_SelectedIndexChanged(object sender, EventArgs e)
    {
        ColorSelectComboBox(ref _clrNew, cboNew, _clrNewCustom);
    }

    private void cboInProgress_SelectedIndexChanged(object sender, EventArgs e)
    {
       ColorSelectComboBox(ref _clrInProgress, cboInProgress, _clrInProgressCustom);
    }

    private void cboPending_SelectedIndexChanged(object sender, EventArgs e)
    {
        ColorSelectComboBox(ref _clrPending, cboPending, _clrPendingCustom);
    }

    private void cboFinished_SelectedIndexChanged(object sender, EventArgs e)
    {
        ColorSelectComboBox(ref _clrFinished, cboFinished, _clrFinishedCustom);
    }

    private void cboLanguage_DropDown(object sender, EventArgs e)
    {
        // Marks the list as open so SetLanguage ignores selection changes until it closes.
        _blnShowLanguageDropDown = true;
    }

    private void cboLanguage_DropDownClosed(object sender, EventArgs e)
    {
        _blnShowLanguageDropDown = false;
        // Evaluates the final choice once after the list closes, showing the restart notice at
        // most once.
        SetLanguage();
    }
}
}
