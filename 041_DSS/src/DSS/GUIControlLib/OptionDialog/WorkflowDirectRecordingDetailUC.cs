/*
 * Shows and edits the direct-recording workflow settings. LoadOptions reads a CfgWfDirectRecording
 * from CacheOptionManager, locks each group according to its group and user lock strings, and
 * fills the controls. Three buttons open modal dialogs that update the cached format, file-name
 * and folder fields together with their read-only text boxes. Every control change ends in
 * ApplySetting. WriteBackOptions copies the cached fields and the control states into the same
 * configuration object and stores it through SetCfgWfDirectRecording.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using OptionManagement;
using DSS.FolderLib;
using DSS.UtilityLib;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
  public class WorkflowDirectRecordingDetailUC : SettingDetailUC
  {
    /// <summary>
    /// These bounds become the track bar's Minimum and Maximum in SetControls. A stored uiVCVALevel
    /// outside 0..9 cannot be shown, because a TrackBar rejects a Value outside its range.
    /// </summary>
    private const int cVCVA_MIN = 0; // VCVAのレベルの最小値（小さい程高い）
    private const int cVCVA_MAX = 9; // VCVAのレベルの最大値（大きい程低い）
    /// <summary>
    /// Set by a successful LoadOptions and reused by WriteBackOptions. While it is null,
    /// WriteBackOptions writes nothing and returns false.
    /// </summary>
    private CfgWfDirectRecording _objCfgWfDirectRecording; 

    // 録音形式（コントロールの値を格納）
    private uint _uintRecordingFormat;

    // ファイル名形式（コントロールの値を格納）
    private ArrayList _arrFileNameFormat;

    // ファイル名の区切り方法
    private uint _uintFileNameFormatSeparator;
    
    // 保存先フォルダ
    private string _strDestinationFolder = "";

    // フォルダ情報（CfgFdFolder）のリスト
    private ArrayList _arrFolderList;

    //TopMost
    private bool topMost;

    //トップMostを設定します
    public bool TopMost
    {
        set { topMost = value; }
    }

    //指示コメント機能
    private bool instructComment;

   /// <summary>
   /// 指示コメント機能設定フラグを設定(true:機能が有効)
   /// </summary>
    public bool InstructComment
    {
        set { instructComment = value; }
    }
    
    /// <summary>
    /// Released in Dispose when disposing is true.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    // グループボックス：基本設定
    private System.Windows.Forms.GroupBox grpBasicSettings;
    // ボタン：録音形式
    private LockButton btnRecordingFormat;
    // テキストボックス：録音形式
    private System.Windows.Forms.TextBox txtRecordingFormat;
    // ラベル：録音形式
    private System.Windows.Forms.Label lblRecordingFormat;
    // ボタン：ファイル名形式
    private LockButton btnFileNameFormat;
    // テキストボックス：ファイル名形式
    private System.Windows.Forms.TextBox txtFileNameFormat;
    // ラベル：ファイル名形式
    private System.Windows.Forms.Label lblFileNameFormat;

    // グループボックス：プロンプトオプション
    private LockGroupBox grpPromptOption;
    // チェックボックス：DRの開始時に確認のプロンプトを再生する
    private System.Windows.Forms.CheckBox chkPromptStarted;

    // グループボックス：一時コメント
    private LockGroupBox grpVoiceComment;
    // チェックボックス : 指示コメント機能
    private System.Windows.Forms.CheckBox chkInstruction;
    // チェックボックス : 一時コメント機能
    private System.Windows.Forms.CheckBox chkVerbal;
    // ラベル：一時コメント
    private System.Windows.Forms.Label lblVoicecomment;

    // グループボックス：起動
    private LockGroupBox grpStartOption;
    // チェックボックス：開始時に新規レコードを開始する
    private System.Windows.Forms.CheckBox chkStartOption;

    // グループボックス：VCVA
    private LockGroupBox grpVCVA;
    // トラックバー：VCVAのレベル
    private System.Windows.Forms.TrackBar trbVCVA;
    // ラベル：VCVAのドラッグバーの意味
    private System.Windows.Forms.Label lblVCVA;
    // チェックボックス：VCVA
    private System.Windows.Forms.CheckBox chkActivateVCVA;

    // グループボックス：ボタン機能
    private LockGroupBox grpButtonfunc;
    // チェックボックス：音声のみ記録する
    private System.Windows.Forms.CheckBox chkButtonfunction;
    // ボタン：保存先フォルダ
    private LockButton btnDestinationBrowse;
    // テキストボックス：保存先フォルダ
    private System.Windows.Forms.TextBox txtDestinationFolder;
    // ラベル：保存先フォルダ
    private System.Windows.Forms.Label lblDestinationFolder;
    // チェックボックス：DRの終了時に確認のプロンプトを再生する
    private System.Windows.Forms.CheckBox chkPromptFinished;
    // ラベル　：基本設定
    private System.Windows.Forms.Label lblBasicSettings;

    // グループボックス：新しいボタン
    private LockGroupBox grpNewButtonOption;
    // ラジオボタン：音声のみ記録する
    private System.Windows.Forms.RadioButton rbtnVRE;
    // ラジオボタン：開く前に音声認識を実施する
    private System.Windows.Forms.RadioButton rbtnDRW;
    // ラベル：ラジオボタンの説明
    private System.Windows.Forms.Label lblNewButton;
    /// <summary>
    /// The designer places lblVCVAMax at the left end of the track bar (value 0) and lblVCVAMin at
    /// the right end, matching smaller values meaning a higher level. Both labels follow
    /// chkActivateVCVA's enabled state.
    /// </summary>
    private System.Windows.Forms.Label lblVCVAMin;
    // ラベル：マックス
    private System.Windows.Forms.Label lblVCVAMax;
    // チェックボックス:録音中にボタン切り替えを許可する
    private System.Windows.Forms.CheckBox chkRecWhileButtonPressed;

    /// <summary>
    /// InitializeComponent creates and wires all controls before any field is used.
    /// </summary>
    public WorkflowDirectRecordingDetailUC()
    {
      // この呼び出しはデザイナで必要です。
      InitializeComponent();

      _arrFileNameFormat = new ArrayList();
    }

    /// <summary>
    /// Replaces the designer placeholder texts with Glossary strings by id and sets the VCVA range.
    /// SetEachProfileSettings calls it.
    /// </summary>
    private void SetControls()
    {
      // This separator is appended to the captions of the two format labels.
      string strCoron = Glossary.GetString(3481);
      // 基本設定
      grpBasicSettings.Text = Glossary.GetString(2529);
      lblBasicSettings.Text = Glossary.GetString(2530);
      // 録音フォーマット
      lblRecordingFormat.Text = Glossary.GetString(1140) + strCoron;
      // Each button that opens a dialog gets a trailing ellipsis on its caption.
      this.btnRecordingFormat.Text = Glossary.GetString(1175) + "...";
      // ファイル名形式
      this.lblFileNameFormat.Text = Glossary.GetString(2534) + strCoron;
      this.btnFileNameFormat.Text = Glossary.GetString(2961) + "...";
      // 保存先フォルダ
      this.lblDestinationFolder.Text = Glossary.GetString(2547);
      this.btnDestinationBrowse.Text = Glossary.GetString(4178) + "...";

      // プロンプトオプション
      grpPromptOption.Text = Glossary.GetString(2533);
      chkPromptStarted.Text = Glossary.GetString(2242);
      chkPromptFinished.Text = Glossary.GetString(2532);
 
      // 一時コメント
      grpVoiceComment.Text = Glossary.GetString(2384);
      lblVoicecomment.Text = Glossary.GetString(2288);
      chkVerbal.Text = Glossary.GetString(2383);
      chkInstruction.Text = Glossary.GetString(1061);
      

      // 起動
      grpStartOption.Text = Glossary.GetString(2314);
      chkStartOption.Text = Glossary.GetString(2313);
            
      // VCVA    
      grpVCVA.Text = Glossary.GetString(2380);
      chkActivateVCVA.Text = Glossary.GetString(1999);
      lblVCVA.Text = Glossary.GetString(2381);
      trbVCVA.Maximum = cVCVA_MAX;
      trbVCVA.Minimum = cVCVA_MIN;
      lblVCVAMax.Text = Glossary.GetString(3915);
      lblVCVAMin.Text = Glossary.GetString(3916);

      // ボタン機能
      this.grpButtonfunc.Text   = Glossary.GetString(1176);
      this.chkButtonfunction.Text = Glossary.GetString(2035);
      this.chkRecWhileButtonPressed.Text = Glossary.GetString(3367);

      // 新しいボタンオプション
      this.grpNewButtonOption.Text = Glossary.GetString(3867);
      this.lblNewButton.Text = Glossary.GetString(3868);
      this.rbtnDRW.Text = Glossary.GetString(2095);
      this.rbtnVRE.Text = Glossary.GetString(3721);
    }

    /// <summary>
    /// OptionManagerに有効になっている項目だけを書き戻す
    /// </summary>
    public override bool WriteBackOptions()
    {
      // The result stays false unless the configuration was loaded, the base write succeeded and
      // the store call returned Normal.
      bool bReault = false;

      if( _objCfgWfDirectRecording != null )
      {
        // The base write runs first; if it fails, nothing here is copied or stored.
        bReault = base.WriteBackOptions();

        if (bReault)
        {
          _objCfgWfDirectRecording.uiAudioFormat = _uintRecordingFormat; 
          _objCfgWfDirectRecording.arrFileNameFomat = _arrFileNameFormat;
          _objCfgWfDirectRecording.uiFileNameFormatSeparator = _uintFileNameFormatSeparator;
          _objCfgWfDirectRecording.strDestinationFolder = _strDestinationFolder;
          // Convert.ToInt32 on a bool gives 1 for checked and 0 for unchecked, so every flag is
          // stored as 0 or 1.
          _objCfgWfDirectRecording.uiPromptOptionStarted = (uint)Convert.ToInt32(chkPromptStarted.Checked);
          _objCfgWfDirectRecording.uiPromptOptionFinished = (uint)Convert.ToInt32(chkPromptFinished.Checked);
          _objCfgWfDirectRecording.uiVoiceCommentVerbalComment = (uint)Convert.ToInt32(chkVerbal.Checked);
          _objCfgWfDirectRecording.uiVoiceCommentInstructionComment = (uint)Convert.ToInt32(chkInstruction.Checked);
          _objCfgWfDirectRecording.uiStartOption = (uint)Convert.ToInt32(chkStartOption.Checked);
          _objCfgWfDirectRecording.uiVCVAActivateVCVA = (uint)Convert.ToInt32(chkActivateVCVA.Checked);
          // The track bar position (0..9) is stored as the level unchanged.
          _objCfgWfDirectRecording.uiVCVALevel = (uint)trbVCVA.Value;
          _objCfgWfDirectRecording.uiButtonFunction = (uint)Convert.ToInt32(chkButtonfunction.Checked);
          _objCfgWfDirectRecording.uiRecWhileButtonPressed = (uint)Convert.ToInt32(chkRecWhileButtonPressed.Checked);
          // This is the reverse of the mapping in LoadOptions: rbtnDRW is stored as 0, otherwise
          // 1.
          _objCfgWfDirectRecording.uiNewButtonValue = rbtnDRW.Checked ? (uint)0 : (uint)1;
          // The store result replaces the base result as the return value.
          bReault = (this.CacheOptionManager.SetCfgWfDirectRecording(_objCfgWfDirectRecording) == OptionManagement.Return.Normal);
        }
      }
      
      return (bReault);
    }
    
    #region Overrideメソッド
    protected override void SetEachProfileSettings()
    {
      SetControls();
    }
    protected override void LoadOptions()
    {
      /////////////////////
      //データローディング//
      /////////////////////
      _blnDataLoading = true;

      // If the read fails, the controls keep their previous values and only an error is logged.
      if (this.CacheOptionManager.GetCfgWfDirectRecording(out _objCfgWfDirectRecording) == OptionManagement.Return.Normal && _objCfgWfDirectRecording != null)
      {
        // 録音形式
        this.btnRecordingFormat.ControlLocked = this.GetLockCondition(
            _objCfgWfDirectRecording.strAudioFormatGroup,
            _objCfgWfDirectRecording.strAudioFormatUser);
        // The stored format passes through ValidateAudioFormat, and the checked value is used for
        // both the text box and the later write-back.
        _uintRecordingFormat = (uint)AudioFormatInformationConverter.ValidateAudioFormat((AudioFormat)_objCfgWfDirectRecording.uiAudioFormat);
        
        //ファイル名形式
        this.btnFileNameFormat.ControlLocked = this.GetLockCondition(
            _objCfgWfDirectRecording.strFileNameGroup,
            _objCfgWfDirectRecording.strFileNameUser);
        _arrFileNameFormat = _objCfgWfDirectRecording.arrFileNameFomat;
        _uintFileNameFormatSeparator = _objCfgWfDirectRecording.uiFileNameFormatSeparator;

        // 保存先フォルダ
        this.btnDestinationBrowse.ControlLocked = this.GetLockCondition(
            _objCfgWfDirectRecording.strDestinationFolderGroup,
            _objCfgWfDirectRecording.strDestinationFolderUser);
        _strDestinationFolder = _objCfgWfDirectRecording.strDestinationFolder;

        //////////////////
        //コントロール類//
        //////////////////

        txtRecordingFormat.Text = AudioFormatInformationConverter.GetAudioFormatString((AudioFormat)_uintRecordingFormat);

        // A FileNameFormatDialog is created only to build the display string from the list and
        // separator. It is never shown and is disposed at once. The GetCfgWfWorktype result is not
        // checked.
        CfgWfWorktype objWfWorktype;
        CacheOptionManager.GetCfgWfWorktype(out objWfWorktype);
        FileNameFormatDialog objFileNameFormatDialog = new FileNameFormatDialog(objWfWorktype);
        objFileNameFormatDialog.FileNameFormat = _arrFileNameFormat;
        objFileNameFormatDialog.FileNameFormatSeparetor = (RenameFormatSeparator)_uintFileNameFormatSeparator;
        txtFileNameFormat.Text = objFileNameFormatDialog.FileNameFormatString;
        objFileNameFormatDialog.Dispose();

        // The stored folder string is turned into display text the same way as in the browse
        // handler.
        txtDestinationFolder.Text = OptionBaseForm.CreateFolderPath(_strDestinationFolder);
        
        //プロンプトオプション
        grpPromptOption.ControlLocked = this.GetLockCondition(
          _objCfgWfDirectRecording.strPromptOptionGroup,
          _objCfgWfDirectRecording.strPromptOptionUser);
        chkPromptStarted.Checked = UintToBool(_objCfgWfDirectRecording.uiPromptOptionStarted);
        chkPromptFinished.Checked = UintToBool(_objCfgWfDirectRecording.uiPromptOptionFinished);

        //一時コメント
        // ロック
        grpVoiceComment.ControlLocked = this.GetLockCondition(
          _objCfgWfDirectRecording.strVoiceCommentGroup,
          _objCfgWfDirectRecording.strVoiceCommentUser);
        chkVerbal.Checked = UintToBool(_objCfgWfDirectRecording.uiVoiceCommentVerbalComment);
        chkInstruction.Checked = UintToBool(_objCfgWfDirectRecording.uiVoiceCommentInstructionComment);
        // Only the enabled state depends on the flag; the loaded checked value is kept either way.
        if (instructComment)
        {
            chkInstruction.Enabled = false;
        }
        else
        {
            chkInstruction.Enabled = true;
        }

        //起動
        // ロック
        grpStartOption.ControlLocked = this.GetLockCondition(
          _objCfgWfDirectRecording.strStartOptionGroup,
          _objCfgWfDirectRecording.strStartOptionUser);
        // Each UintToBool call turns the stored uint into the checkbox state.
        chkStartOption.Checked = UintToBool(_objCfgWfDirectRecording.uiStartOption);
        
        // VCVAの設定
        // ロック
        grpVCVA.ControlLocked = this.GetLockCondition(
          _objCfgWfDirectRecording.strVCVAGroup,
          _objCfgWfDirectRecording.strVCVAUser);
        chkActivateVCVA.Checked  = UintToBool(_objCfgWfDirectRecording.uiVCVAActivateVCVA);
        // The stored uint is cast to int and must fall within the track bar's range.
        trbVCVA.Value   = (int)_objCfgWfDirectRecording.uiVCVALevel;
        
        //ボタン機能
        // ロック
        grpButtonfunc.ControlLocked = this.GetLockCondition(
          _objCfgWfDirectRecording.strButtonFunctionGroup,
          _objCfgWfDirectRecording.strButtonFunctionUser);
        chkButtonfunction.Checked = UintToBool(_objCfgWfDirectRecording.uiButtonFunction);
        chkRecWhileButtonPressed.Checked = UintToBool(_objCfgWfDirectRecording.uiRecWhileButtonPressed);
           
        //新しいボタン
        grpNewButtonOption.ControlLocked = this.GetLockCondition(
          _objCfgWfDirectRecording.strNewButtonGroup,
          _objCfgWfDirectRecording.strNewButtonUser);

        // 0 selects rbtnDRW; any other value, such as 1 or 7, selects rbtnVRE.
        if (_objCfgWfDirectRecording.uiNewButtonValue == 0)
        {
            rbtnDRW.Checked = true;
        }
        else
        {
            rbtnVRE.Checked = true;
        }

        //音声認識のみ利用不可時はguiVREngineをdisableにする
        bool useVRE = false;

        // The VRE option is allowed when EnablesVRSoftware is true. Otherwise it needs the VR
        // general settings to read successfully, uiEnableVR to be nonzero, and
        // DragonSpeech.IsValid to be true. A failed read leaves it unavailable.
        if (IntegrationSoftware.EnablesVRSoftware())
        {
            // DragonSpeech(IU)が選ばれている場合、強制的に表示する。
            useVRE = true;
        }
        else
        {
            // WordController.NETを使用しているか確認
            CfgWfVRGeneral objCfgWfVRGeneral = null;
            if (CacheOptionManager.GetCfgWfVRGeneral(out objCfgWfVRGeneral) == Return.Normal && objCfgWfVRGeneral != null)
            {
                //DragonSpeechのチェック
                useVRE = UintToBool(objCfgWfVRGeneral.uiEnableVR) && DragonSpeech.IsValid();
            }
        }

        this.rbtnVRE.Enabled = useVRE;

        // A stored VRE choice that is now unavailable falls back to rbtnDRW, so a later write-back
        // stores 0.
        if (!rbtnVRE.Enabled && rbtnVRE.Checked)
        {
            rbtnDRW.Checked = true;
        }
      }
      else
      {
        // Logged as an error. The panel still clears the loading flag and calls the base load
        // below.
        Log.Output(Log.LogType.Error
          , "WorkflowDirecRecordingDetailUC"
          , "LoadOptions"
          , "OptionManagerにWorkflow/DirectRecordingのXML情報がない");
      }

      // コントロール値セット -- ここまで

      _blnDataLoading = false;

      // The base load runs after the loading flag is cleared.
      base.LoadOptions();
    }
    /// <summary>
    /// A public entry point that reloads every control from the cached option manager.
    /// </summary>
    public override void CallLoadOptions()
    {
      LoadOptions();
    }
    /// <summary>
    /// This only delegates to the base check.
    /// </summary>
    protected override bool CheckForLack()
    {
      return base.CheckForLack();
    }
    /// <summary>
    /// This only delegates to the base check.
    /// </summary>
    protected override bool CheckValue()
    {
      return base.CheckValue();
    }
    
   
    #endregion
   
    /// <summary>
    /// Opens the converter dialog limited to audio format and preset with the current value. Only
    /// OK updates the text box and field and triggers ApplySetting. The dialog is disposed after
    /// either result.
    /// </summary>
    private void btnRecordingFormat_Click( object sender, EventArgs e )
    {
      ConvertDictationDialog objConvert = new ConvertDictationDialog();
      
      objConvert.TopMost = topMost;
      objConvert.StartPosition = FormStartPosition.CenterParent;
      objConvert.Setting = ConvertDictationDialog.SettingOption.AudioFormatOnly;
      objConvert.AudioFormat = (AudioFormat)_uintRecordingFormat;
      objConvert.DialogTitle = Glossary.GetString(1748);
      if( objConvert.ShowDialog() == DialogResult.OK )
      {
        txtRecordingFormat.Text = objConvert.AudioFormatString;
        _uintRecordingFormat = (uint)objConvert.AudioFormat;
        ApplySetting();
      }
      objConvert.Dispose();
    }
    /// <summary>
    /// Opens the file-name format dialog with the current list and separator. On OK the text, list
    /// and separator are updated together before ApplySetting. Cancel changes nothing.
    /// </summary>
    private void btnFileNameFormat_Click( object sender, EventArgs e )
    {
      CfgWfWorktype objWfWorktype;
      CacheOptionManager.GetCfgWfWorktype( out objWfWorktype );
    
      FileNameFormatDialog  objFileNameFormatDialog = new FileNameFormatDialog( objWfWorktype );

      objFileNameFormatDialog.TopMost = topMost;
      objFileNameFormatDialog.StartPosition = FormStartPosition.CenterParent;

      objFileNameFormatDialog.FileNameFormat = _arrFileNameFormat;
      objFileNameFormatDialog.FileNameFormatSeparetor = (RenameFormatSeparator)_uintFileNameFormatSeparator;

      if( objFileNameFormatDialog.ShowDialog() == DialogResult.OK )
      {
        txtFileNameFormat.Text = objFileNameFormatDialog.FileNameFormatString;            
        _arrFileNameFormat = objFileNameFormatDialog.FileNameFormat;            
        _uintFileNameFormatSeparator = (uint)objFileNameFormatDialog.FileNameFormatSeparetor;
        ApplySetting();
      }
      objFileNameFormatDialog.Dispose();
    }
    private void btnDestinationBrowse_Click( object sender, EventArgs e )
    {
      ArrayList selectableFolderTypes = new ArrayList();
      // The list is fetched only when it is still null, because && short-circuits. A non-Normal
      // result replaces it with an empty list.
      if (_arrFolderList == null && CacheOptionManager.GetCfgFdFolderList(out _arrFolderList) != OptionManagement.Return.Normal)
      {
          _arrFolderList = new ArrayList();
      }
      foreach (CfgFdFolder f in _arrFolderList)
      {
          // Folders with uiType 1000 or above are selectable. Below that, only 1..9 and 101..109
          // qualify: type 5 or 105 passes, while 10 or 110 is left out.
          if (f.uiType >= 1000)
          {
              selectableFolderTypes.Add(f);
              continue;
          }

          if ((1 <= f.uiType && f.uiType <= 9) || (101 <= f.uiType && f.uiType <= 109))
          {
              selectableFolderTypes.Add(f);
              continue;
          }
      }
      
      // 保存先フォルダの選択ダイアログ
      DSSFolderSelectDialog   objFolderSelectDialog = new  DSSFolderSelectDialog();
      // The tree shows all folders from GetFolders(false). ConstructFolderTree receives only the
      // filtered subset built above.
      objFolderSelectDialog.DisplayFolders = OptionBaseForm.GetFolders(false);
      objFolderSelectDialog.SettingType = DSSFolderSelectDialog.CalledSettingType.DirectRecording;
      objFolderSelectDialog.TopMost = topMost;  //folderselectdialogのトップモストを設定
      objFolderSelectDialog.ConstructFolderTree(selectableFolderTypes);
     
      if(objFolderSelectDialog.ShowDialog() == DialogResult.OK)
      {               
        // 作成した形式でテキスト表示する
        FolderReference objSelectedFolder = objFolderSelectDialog.SelectedFolder;
        FolderReference objSelectParentFolder = objFolderSelectDialog.SelectFolderParent;
        // The stored value is built from the selected folder and its parent. The text box then
        // shows it through CreateFolderPath, as LoadOptions does.
        _strDestinationFolder = OptionBaseForm.CreateFolderTypePath(objSelectParentFolder, objSelectedFolder);
        string strP512Path = OptionBaseForm.CreateFolderPath(_strDestinationFolder);
        txtDestinationFolder.Text = strP512Path;
        // The shared static DirectRecordingFolder is updated as soon as OK is pressed, before any
        // WriteBackOptions call.
        OptionBaseForm.DirectRecordingFolder = OptionBaseForm.GetFolderHashkey(objFolderSelectDialog.SelectedFolder); //APP共通変数　直接録音フォルダ取得
        ApplySetting();
      }
      objFolderSelectDialog.Dispose();
    }
    /// <summary>
    /// Every checkbox, radio button and the track bar share this handler.
    /// </summary>
    private void control_ValueChanged(object sender, EventArgs e)
    {
        ApplySetting();
    }
    /// <summary>
    /// Enablement is updated before ApplySetting, so the track bar's state follows the box.
    /// </summary>
    private void chkActivateVCVA_CheckedChanged(object sender, EventArgs e)
    {
      chkActivateVCVACheck();
      ApplySetting();
    }
  
    /// <summary>
    /// The designer creates the track bar and its three labels disabled. If a load sets the box to
    /// checked, the CheckedChanged event runs this method and enables them. An unchanged unchecked
    /// box raises no event, so they stay disabled.
    /// </summary>
    private void chkActivateVCVACheck()
    {
      bool ischeck = chkActivateVCVA.Checked ? true : false ;

      this.lblVCVA.Enabled = ischeck;
      this.trbVCVA.Enabled = ischeck;

      this.lblVCVAMax.Enabled = ischeck;
      this.lblVCVAMin.Enabled = ischeck;
    }

    #region Component Designer generated code
    /// <summary> 
    /// 使用されているリソースに後処理を実行します。
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Only the components container is released here; the child controls are left to the base
      // Dispose.
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    
    /// <summary> 
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.grpBasicSettings = new System.Windows.Forms.GroupBox();
        this.lblBasicSettings = new System.Windows.Forms.Label();
        this.btnDestinationBrowse = new DSS.GUIControlLib.LockButton();
        this.txtDestinationFolder = new System.Windows.Forms.TextBox();
        this.lblDestinationFolder = new System.Windows.Forms.Label();
        this.btnFileNameFormat = new DSS.GUIControlLib.LockButton();
        this.btnRecordingFormat = new DSS.GUIControlLib.LockButton();
        this.txtFileNameFormat = new System.Windows.Forms.TextBox();
        this.txtRecordingFormat = new System.Windows.Forms.TextBox();
        this.lblFileNameFormat = new System.Windows.Forms.Label();
        this.lblRecordingFormat = new System.Windows.Forms.Label();
        this.grpPromptOption = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
        this.chkPromptFinished = new System.Windows.Forms.CheckBox();
        this.chkPromptStarted = new System.Windows.Forms.CheckBox();
        this.grpVoiceComment = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
        this.chkInstruction = new System.Windows.Forms.CheckBox();
        this.chkVerbal = new System.Windows.Forms.CheckBox();
        this.lblVoicecomment = new System.Windows.Forms.Label();
        this.grpStartOption = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
        this.chkStartOption = new System.Windows.Forms.CheckBox();
        this.grpVCVA = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
        this.lblVCVAMin = new System.Windows.Forms.Label();
        this.lblVCVAMax = new System.Windows.Forms.Label();
        this.trbVCVA = new System.Windows.Forms.TrackBar();
        this.lblVCVA = new System.Windows.Forms.Label();
        this.chkActivateVCVA = new System.Windows.Forms.CheckBox();
        this.grpButtonfunc = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
        this.chkRecWhileButtonPressed = new System.Windows.Forms.CheckBox();
        this.chkButtonfunction = new System.Windows.Forms.CheckBox();
        this.grpNewButtonOption = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
        this.rbtnVRE = new System.Windows.Forms.RadioButton();
        this.rbtnDRW = new System.Windows.Forms.RadioButton();
        this.lblNewButton = new System.Windows.Forms.Label();
        this.grpBasicSettings.SuspendLayout();
        this.grpPromptOption.SuspendLayout();
        this.grpVoiceComment.SuspendLayout();
        this.grpStartOption.SuspendLayout();
        this.grpVCVA.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.trbVCVA)).BeginInit();
        this.grpButtonfunc.SuspendLayout();
        this.grpNewButtonOption.SuspendLayout();
        this.SuspendLayout();
        // 
        // grpBasicSettings
        // 
        this.grpBasicSettings.BackColor = System.Drawing.Color.Transparent;
        this.grpBasicSettings.Controls.Add(this.lblBasicSettings);
        this.grpBasicSettings.Controls.Add(this.btnDestinationBrowse);
        this.grpBasicSettings.Controls.Add(this.txtDestinationFolder);
        this.grpBasicSettings.Controls.Add(this.lblDestinationFolder);
        this.grpBasicSettings.Controls.Add(this.btnFileNameFormat);
        this.grpBasicSettings.Controls.Add(this.btnRecordingFormat);
        this.grpBasicSettings.Controls.Add(this.txtFileNameFormat);
        this.grpBasicSettings.Controls.Add(this.txtRecordingFormat);
        this.grpBasicSettings.Controls.Add(this.lblFileNameFormat);
        this.grpBasicSettings.Controls.Add(this.lblRecordingFormat);
        this.grpBasicSettings.Location = new System.Drawing.Point(16, 8);
        this.grpBasicSettings.Name = "grpBasicSettings";
        this.grpBasicSettings.Size = new System.Drawing.Size(600, 130);
        this.grpBasicSettings.TabIndex = 0;
        this.grpBasicSettings.TabStop = false;
        this.grpBasicSettings.Text = "grpBasicSettings";
        // 
        // lblBasicSettings
        // 
        this.lblBasicSettings.AutoSize = true;
        this.lblBasicSettings.Location = new System.Drawing.Point(15, 16);
        this.lblBasicSettings.Name = "lblBasicSettings";
        this.lblBasicSettings.Size = new System.Drawing.Size(96, 15);
        this.lblBasicSettings.TabIndex = 0;
        this.lblBasicSettings.Text = "lblBasicSettings";
        // 
        // btnDestinationBrowse
        // 
        this.btnDestinationBrowse.BackColor = System.Drawing.SystemColors.Control;
        this.btnDestinationBrowse.ControlLocked = false;
        this.btnDestinationBrowse.Location = new System.Drawing.Point(460, 99);
        this.btnDestinationBrowse.Name = "btnDestinationBrowse";
        this.btnDestinationBrowse.Size = new System.Drawing.Size(120, 23);
        this.btnDestinationBrowse.TabIndex = 9;
        this.btnDestinationBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btnDestinationBrowse.UseVisualStyleBackColor = true;
        this.btnDestinationBrowse.Click += new System.EventHandler(this.btnDestinationBrowse_Click);
        // 
        // txtDestinationFolder
        // 
        this.txtDestinationFolder.Location = new System.Drawing.Point(196, 100);
        this.txtDestinationFolder.Name = "txtDestinationFolder";
        this.txtDestinationFolder.ReadOnly = true;
        this.txtDestinationFolder.Size = new System.Drawing.Size(256, 21);
        this.txtDestinationFolder.TabIndex = 8;
        // 
        // lblDestinationFolder
        // 
        this.lblDestinationFolder.AutoEllipsis = true;
        this.lblDestinationFolder.Location = new System.Drawing.Point(11, 101);
        this.lblDestinationFolder.Name = "lblDestinationFolder";
        this.lblDestinationFolder.Size = new System.Drawing.Size(185, 18);
        this.lblDestinationFolder.TabIndex = 7;
        this.lblDestinationFolder.Text = "lblDestinationFolder";
        // 
        // btnFileNameFormat
        // 
        this.btnFileNameFormat.BackColor = System.Drawing.SystemColors.Control;
        this.btnFileNameFormat.ControlLocked = false;
        this.btnFileNameFormat.Location = new System.Drawing.Point(460, 69);
        this.btnFileNameFormat.Name = "btnFileNameFormat";
        this.btnFileNameFormat.Size = new System.Drawing.Size(120, 23);
        this.btnFileNameFormat.TabIndex = 6;
        this.btnFileNameFormat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btnFileNameFormat.UseVisualStyleBackColor = true;
        this.btnFileNameFormat.Click += new System.EventHandler(this.btnFileNameFormat_Click);
        // 
        // btnRecordingFormat
        // 
        this.btnRecordingFormat.BackColor = System.Drawing.SystemColors.Control;
        this.btnRecordingFormat.ControlLocked = false;
        this.btnRecordingFormat.Location = new System.Drawing.Point(460, 39);
        this.btnRecordingFormat.Name = "btnRecordingFormat";
        this.btnRecordingFormat.Size = new System.Drawing.Size(120, 23);
        this.btnRecordingFormat.TabIndex = 3;
        this.btnRecordingFormat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btnRecordingFormat.UseVisualStyleBackColor = true;
        this.btnRecordingFormat.Click += new System.EventHandler(this.btnRecordingFormat_Click);
        // 
        // txtFileNameFormat
        // 
        this.txtFileNameFormat.Location = new System.Drawing.Point(196, 70);
        this.txtFileNameFormat.Name = "txtFileNameFormat";
        this.txtFileNameFormat.ReadOnly = true;
        this.txtFileNameFormat.Size = new System.Drawing.Size(256, 21);
        this.txtFileNameFormat.TabIndex = 5;
        // 
        // txtRecordingFormat
        // 
        this.txtRecordingFormat.Location = new System.Drawing.Point(196, 40);
        this.txtRecordingFormat.Name = "txtRecordingFormat";
        this.txtRecordingFormat.ReadOnly = true;
        this.txtRecordingFormat.Size = new System.Drawing.Size(256, 21);
        this.txtRecordingFormat.TabIndex = 2;
        this.txtRecordingFormat.Text = "DSS Pro 16kH mono";
        // 
        // lblFileNameFormat
        // 
        this.lblFileNameFormat.AutoEllipsis = true;
        this.lblFileNameFormat.Location = new System.Drawing.Point(11, 71);
        this.lblFileNameFormat.Name = "lblFileNameFormat";
        this.lblFileNameFormat.Size = new System.Drawing.Size(185, 18);
        this.lblFileNameFormat.TabIndex = 4;
        this.lblFileNameFormat.Text = "lblFileNameFormat";
        // 
        // lblRecordingFormat
        // 
        this.lblRecordingFormat.AutoEllipsis = true;
        this.lblRecordingFormat.Location = new System.Drawing.Point(11, 41);
        this.lblRecordingFormat.Name = "lblRecordingFormat";
        this.lblRecordingFormat.Size = new System.Drawing.Size(185, 18);
        this.lblRecordingFormat.TabIndex = 1;
        this.lblRecordingFormat.Text = "lblRecordingFormat";
        // 
        // grpPromptOption
        // 
        this.grpPromptOption.BackColor = System.Drawing.Color.Transparent;
        this.grpPromptOption.Controls.Add(this.chkPromptFinished);
        this.grpPromptOption.Controls.Add(this.chkPromptStarted);
        this.grpPromptOption.ExecudeControls = new System.Collections.ArrayList();
        this.grpPromptOption.Location = new System.Drawing.Point(16, 144);
        this.grpPromptOption.Name = "grpPromptOption";
        this.grpPromptOption.Size = new System.Drawing.Size(600, 72);
        this.grpPromptOption.TabIndex = 1;
        this.grpPromptOption.TabStop = false;
        this.grpPromptOption.Text = "grpPromptOption";
        // 
        // chkPromptFinished
        // 
        this.chkPromptFinished.AutoSize = true;
        this.chkPromptFinished.Location = new System.Drawing.Point(24, 48);
        this.chkPromptFinished.Name = "chkPromptFinished";
        this.chkPromptFinished.Size = new System.Drawing.Size(121, 16);
        this.chkPromptFinished.TabIndex = 1;
        this.chkPromptFinished.Text = "chkPromptFinished";
        this.chkPromptFinished.UseVisualStyleBackColor = true;
        this.chkPromptFinished.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
        // 
        // chkPromptStarted
        // 
        this.chkPromptStarted.AutoSize = true;
        this.chkPromptStarted.Location = new System.Drawing.Point(24, 24);
        this.chkPromptStarted.Name = "chkPromptStarted";
        this.chkPromptStarted.Size = new System.Drawing.Size(115, 16);
        this.chkPromptStarted.TabIndex = 0;
        this.chkPromptStarted.Text = "chkPromptStarted";
        this.chkPromptStarted.UseVisualStyleBackColor = true;
        this.chkPromptStarted.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
        // 
        // grpVoiceComment
        // 
        this.grpVoiceComment.BackColor = System.Drawing.Color.Transparent;
        this.grpVoiceComment.Controls.Add(this.chkInstruction);
        this.grpVoiceComment.Controls.Add(this.chkVerbal);
        this.grpVoiceComment.Controls.Add(this.lblVoicecomment);
        this.grpVoiceComment.ExecudeControls = new System.Collections.ArrayList();
        this.grpVoiceComment.Location = new System.Drawing.Point(16, 440);
        this.grpVoiceComment.Name = "grpVoiceComment";
        this.grpVoiceComment.Size = new System.Drawing.Size(296, 104);
        this.grpVoiceComment.TabIndex = 5;
        this.grpVoiceComment.TabStop = false;
        this.grpVoiceComment.Text = "grpVoiceComment";
        // 
        // chkInstruction
        // 
        this.chkInstruction.AutoSize = true;
        this.chkInstruction.Location = new System.Drawing.Point(24, 81);
        this.chkInstruction.Name = "chkInstruction";
        this.chkInstruction.Size = new System.Drawing.Size(15, 14);
        this.chkInstruction.TabIndex = 2;
        this.chkInstruction.UseVisualStyleBackColor = true;
        this.chkInstruction.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
        // 
        // chkVerbal
        // 
        this.chkVerbal.AutoSize = true;
        this.chkVerbal.Location = new System.Drawing.Point(24, 59);
        this.chkVerbal.Name = "chkVerbal";
        this.chkVerbal.Size = new System.Drawing.Size(15, 14);
        this.chkVerbal.TabIndex = 1;
        this.chkVerbal.UseVisualStyleBackColor = true;
        this.chkVerbal.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
        // 
        // lblVoicecomment
        // 
        this.lblVoicecomment.Location = new System.Drawing.Point(16, 24);
        this.lblVoicecomment.Name = "lblVoicecomment";
        this.lblVoicecomment.Size = new System.Drawing.Size(258, 32);
        this.lblVoicecomment.TabIndex = 0;
        this.lblVoicecomment.Text = "lblVoicecomment";
        this.lblVoicecomment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // grpStartOption
        // 
        this.grpStartOption.BackColor = System.Drawing.Color.Transparent;
        this.grpStartOption.Controls.Add(this.chkStartOption);
        this.grpStartOption.ExecudeControls = new System.Collections.ArrayList();
        this.grpStartOption.Location = new System.Drawing.Point(16, 300);
        this.grpStartOption.Name = "grpStartOption";
        this.grpStartOption.Size = new System.Drawing.Size(600, 56);
        this.grpStartOption.TabIndex = 3;
        this.grpStartOption.TabStop = false;
        this.grpStartOption.Text = "grpStartOption";
        // 
        // chkStartOption
        // 
        this.chkStartOption.Location = new System.Drawing.Point(24, 16);
        this.chkStartOption.Name = "chkStartOption";
        this.chkStartOption.Size = new System.Drawing.Size(560, 40);
        this.chkStartOption.TabIndex = 0;
        this.chkStartOption.Text = "chkStartOption";
        this.chkStartOption.UseVisualStyleBackColor = true;
        this.chkStartOption.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
        // 
        // grpVCVA
        // 
        this.grpVCVA.BackColor = System.Drawing.Color.Transparent;
        this.grpVCVA.Controls.Add(this.lblVCVAMin);
        this.grpVCVA.Controls.Add(this.lblVCVAMax);
        this.grpVCVA.Controls.Add(this.trbVCVA);
        this.grpVCVA.Controls.Add(this.lblVCVA);
        this.grpVCVA.Controls.Add(this.chkActivateVCVA);
        this.grpVCVA.ExecudeControls = new System.Collections.ArrayList();
        this.grpVCVA.Location = new System.Drawing.Point(328, 440);
        this.grpVCVA.Name = "grpVCVA";
        this.grpVCVA.Size = new System.Drawing.Size(288, 104);
        this.grpVCVA.TabIndex = 6;
        this.grpVCVA.TabStop = false;
        this.grpVCVA.Text = "grpVCVA";
        // 
        // lblVCVAMin
        // 
        this.lblVCVAMin.AutoSize = true;
        this.lblVCVAMin.Enabled = false;
        this.lblVCVAMin.Location = new System.Drawing.Point(248, 80);
        this.lblVCVAMin.Name = "lblVCVAMin";
        this.lblVCVAMin.Size = new System.Drawing.Size(28, 15);
        this.lblVCVAMin.TabIndex = 4;
        this.lblVCVAMin.Text = "MIN";
        // 
        // lblVCVAMax
        // 
        this.lblVCVAMax.AutoSize = true;
        this.lblVCVAMax.Enabled = false;
        this.lblVCVAMax.Location = new System.Drawing.Point(128, 80);
        this.lblVCVAMax.Name = "lblVCVAMax";
        this.lblVCVAMax.Size = new System.Drawing.Size(30, 15);
        this.lblVCVAMax.TabIndex = 3;
        this.lblVCVAMax.Text = "MAX";
        // 
        // trbVCVA
        // 
        this.trbVCVA.AutoSize = false;
        this.trbVCVA.BackColor = System.Drawing.SystemColors.Control;
        this.trbVCVA.Enabled = false;
        this.trbVCVA.Location = new System.Drawing.Point(128, 48);
        this.trbVCVA.Name = "trbVCVA";
        this.trbVCVA.Size = new System.Drawing.Size(149, 30);
        this.trbVCVA.TabIndex = 2;
        this.trbVCVA.ValueChanged += new System.EventHandler(this.control_ValueChanged);
        // 
        // lblVCVA
        // 
        this.lblVCVA.AutoSize = true;
        this.lblVCVA.Enabled = false;
        this.lblVCVA.Location = new System.Drawing.Point(40, 56);
        this.lblVCVA.Name = "lblVCVA";
        this.lblVCVA.Size = new System.Drawing.Size(50, 15);
        this.lblVCVA.TabIndex = 1;
        this.lblVCVA.Text = "lblVCVA";
        // 
        // chkActivateVCVA
        // 
        this.chkActivateVCVA.AutoSize = true;
        this.chkActivateVCVA.Location = new System.Drawing.Point(24, 24);
        this.chkActivateVCVA.Name = "chkActivateVCVA";
        this.chkActivateVCVA.Size = new System.Drawing.Size(117, 16);
        this.chkActivateVCVA.TabIndex = 0;
        this.chkActivateVCVA.Text = "chkActivateVCVA";
        this.chkActivateVCVA.UseVisualStyleBackColor = true;
        this.chkActivateVCVA.CheckedChanged += new System.EventHandler(this.chkActivateVCVA_CheckedChanged);
        // 
        // grpButtonfunc
        // 
        this.grpButtonfunc.BackColor = System.Drawing.Color.Transparent;
        this.grpButtonfunc.Controls.Add(this.chkRecWhileButtonPressed);
        this.grpButtonfunc.Controls.Add(this.chkButtonfunction);
        this.grpButtonfunc.ExecudeControls = new System.Collections.ArrayList();
        this.grpButtonfunc.Location = new System.Drawing.Point(16, 222);
        this.grpButtonfunc.Name = "grpButtonfunc";
        this.grpButtonfunc.Size = new System.Drawing.Size(600, 72);
        this.grpButtonfunc.TabIndex = 2;
        this.grpButtonfunc.TabStop = false;
        this.grpButtonfunc.Text = "grpButtonfunc";
        // 
        // chkRecWhileButtonPressed
        // 
        this.chkRecWhileButtonPressed.AutoSize = true;
        this.chkRecWhileButtonPressed.Location = new System.Drawing.Point(24, 47);
        this.chkRecWhileButtonPressed.Name = "chkRecWhileButtonPressed";
        this.chkRecWhileButtonPressed.Size = new System.Drawing.Size(164, 16);
        this.chkRecWhileButtonPressed.TabIndex = 1;
        this.chkRecWhileButtonPressed.Text = "chkRecWhileButtonPressed";
        this.chkRecWhileButtonPressed.UseVisualStyleBackColor = true;
        this.chkRecWhileButtonPressed.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
        // 
        // chkButtonfunction
        // 
        this.chkButtonfunction.AutoSize = true;
        this.chkButtonfunction.Location = new System.Drawing.Point(24, 24);
        this.chkButtonfunction.Name = "chkButtonfunction";
        this.chkButtonfunction.Size = new System.Drawing.Size(117, 16);
        this.chkButtonfunction.TabIndex = 0;
        this.chkButtonfunction.Text = "chkButtonfunction";
        this.chkButtonfunction.UseVisualStyleBackColor = true;
        this.chkButtonfunction.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
        // 
        // grpNewButtonOption
        // 
        this.grpNewButtonOption.BackColor = System.Drawing.Color.Transparent;
        this.grpNewButtonOption.Controls.Add(this.rbtnVRE);
        this.grpNewButtonOption.Controls.Add(this.rbtnDRW);
        this.grpNewButtonOption.Controls.Add(this.lblNewButton);
        this.grpNewButtonOption.ExecudeControls = new System.Collections.ArrayList();
        this.grpNewButtonOption.Location = new System.Drawing.Point(16, 362);
        this.grpNewButtonOption.Name = "grpNewButtonOption";
        this.grpNewButtonOption.Size = new System.Drawing.Size(600, 72);
        this.grpNewButtonOption.TabIndex = 4;
        this.grpNewButtonOption.TabStop = false;
        this.grpNewButtonOption.Text = "grpNewButtonOption";
        // 
        // rbtnVRE
        // 
        this.rbtnVRE.AutoSize = true;
        this.rbtnVRE.Location = new System.Drawing.Point(296, 48);
        this.rbtnVRE.Name = "rbtnVRE";
        this.rbtnVRE.Size = new System.Drawing.Size(66, 16);
        this.rbtnVRE.TabIndex = 2;
        this.rbtnVRE.TabStop = true;
        this.rbtnVRE.Text = "rbtnVRE";
        this.rbtnVRE.UseVisualStyleBackColor = true;
        this.rbtnVRE.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
        // 
        // rbtnDRW
        // 
        this.rbtnDRW.AutoSize = true;
        this.rbtnDRW.Location = new System.Drawing.Point(42, 48);
        this.rbtnDRW.Name = "rbtnDRW";
        this.rbtnDRW.Size = new System.Drawing.Size(68, 16);
        this.rbtnDRW.TabIndex = 1;
        this.rbtnDRW.TabStop = true;
        this.rbtnDRW.Text = "rbtnDRW";
        this.rbtnDRW.UseVisualStyleBackColor = true;
        this.rbtnDRW.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
        // 
        // lblNewButton
        // 
        this.lblNewButton.AutoSize = true;
        this.lblNewButton.Location = new System.Drawing.Point(16, 24);
        this.lblNewButton.Name = "lblNewButton";
        this.lblNewButton.Size = new System.Drawing.Size(80, 15);
        this.lblNewButton.TabIndex = 0;
        this.lblNewButton.Text = "lblNewButton";
        this.lblNewButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // WorkflowDirectRecordingDetailUC
        // 
        this.Controls.Add(this.grpNewButtonOption);
        this.Controls.Add(this.grpButtonfunc);
        this.Controls.Add(this.grpVCVA);
        this.Controls.Add(this.grpStartOption);
        this.Controls.Add(this.grpVoiceComment);
        this.Controls.Add(this.grpPromptOption);
        this.Controls.Add(this.grpBasicSettings);
        this.Name = "WorkflowDirectRecordingDetailUC";
        this.grpBasicSettings.ResumeLayout(false);
        this.grpBasicSettings.PerformLayout();
        this.grpPromptOption.ResumeLayout(false);
        this.grpPromptOption.PerformLayout();
        this.grpVoiceComment.ResumeLayout(false);
        this.grpVoiceComment.PerformLayout();
        this.grpStartOption.ResumeLayout(false);
        this.grpVCVA.ResumeLayout(false);
        this.grpVCVA.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.trbVCVA)).EndInit();
        this.grpButtonfunc.ResumeLayout(false);
        this.grpButtonfunc.PerformLayout();
        this.grpNewButtonOption.ResumeLayout(false);
        this.grpNewButtonOption.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion
  }
}
