/*
 * Provides an options page user control that loads the voice-recognition engine settings from
 * CacheOptionManager into its controls. It lets the user edit a profile-map grid and choose a
 * local or roaming profile location, and WriteBackOptions stores the edits again. The grid rows
 * and _arrProfileMapList are kept index-aligned, so row i always shows rule i, and most actions
 * that need the engine only enqueue a dnsmessage on DragonQueue and then show a modal waiting
 * dialog. StartDNS runs a background STA thread whose stop requests travel through
 * ManualResetEvents that IsAborted and IsCancelled test and reset. Methods that receive a
 * ZalmeroEngineControl reach the UI only through Control.Invoke on delegate fields bound in the
 * constructor. Opening a speaker takes two steps: a first handler call opens it and returns, and
 * the flags isSpeakerChanged, trainingMode and createNewCommandMode route the later
 * speaker-changed notification back into a queued command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Security.Principal;

using DSS.GUIResourceLib;
using DSS.UtilityLib;
using OptionManagement;

using DSS.GUIControlLib.Utility;
using System.Diagnostics;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Option Dialog for Dragon Speech NaturallySpeaking
    /// </summary>
    public partial class WorkflowVRDragonDMDeatailUC : SettingDetailUC
    {
        #region Event Predefines

        /// <summary>
        /// The delegate types below give code outside the UI thread a typed way to call back into
        /// this control through Control.Invoke. The constructor binds most of the matching public
        /// fields to private methods of this class.
        /// </summary>
        public delegate void DNSEnentFnc();
        public delegate void RefreshOptions();
        /// <summary>
        /// Bound to OpenDragonProfileToCreateNewCommand. It returns the profile-map rule the user
        /// picked, or null when the picker is cancelled, no listed speaker exists or the lookup
        /// throws.
        /// </summary>
        public delegate OptionManagement.CfgWfVRUserMapRule SelectDragonProfile(DNSTools.ZalmeroEngineControl zalmeroEngine, string speakerDir);
        public delegate void UptdateComboListForUser(string speaker, string topic, uint rtSource, uint bkSource);
        public delegate void UptdateComboListItems(DNSList Type, ArrayList list);
        public delegate void BoolDelegate(bool pBool);
        /// <summary>
        /// The parameters are by-ref to match the engine's dialog-closed event shape.
        /// DrogonDialogClosed is bound to an empty handler.
        /// </summary>
        public delegate void ZalmeroDialogClosed(ref DNSTools.ZalmeroDialogConstants Dialog, ref int ExitCode);
        public delegate void ChangeLocationDel(string location, bool pBool);
        public delegate void ShowErrMsg(string msg);
        /// <summary>
        /// Bound to OptionDlgMessageBox, whose parameters are (msg, iscloseUser, isOKButtonOnly).
        /// The first bool therefore decides whether a CloseUser or training command can follow the
        /// box, and the second decides between OK and OK/Cancel.
        /// </summary>
        public delegate void MessageShow(string location, bool pBool1, bool pBool2);
        /// <summary>
        /// Bound to ShowTrainingDialog. The IntPtr is the owner window handle passed on to the
        /// engine's DlgShow, and the object must be a trainingObj.
        /// </summary>
        public delegate bool ShowTrainingDlg(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1, IntPtr pHandler, object obj);
        public delegate void SetControlsEnabled(bool enabled);
        public delegate void ShowWarnMsg(string msg);
        public delegate void SetCurrentSpeaker(string speaker);

        public delegate bool ShowMyCommandsDlg(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1, System.IntPtr pHandler, object obj);

        /// <summary>
        /// Returns the parent form's window handle as an int, or 0 when the control has no parent
        /// form. Worker code invokes it so the handle is read on the UI thread.
        /// </summary>
        public delegate int GetParentWindowInt();

        /// <summary>
        /// Receives one dnsprofile per speaker found in the profile directory, plus the author IDs
        /// loaded in LoadOptions, so the add/modify dialog can offer them as choices.
        /// </summary>
        public delegate void ShowProfileMapDlg(List<dnsprofile> profiles, List<string> authorIDList);

        /// <summary>
        /// Identifies which list an UptdateComboListItems call refills. Numbering starts at 0.
        /// </summary>
        public enum DNSList
        {
            SpeakerList = 0,
            VocabularyLst,
            DictationSourceList,
            BackDiactationSourceList,
            DicSourceIDList,
        }

        /// <summary>
        /// Command IDs carried by dnsmessage. Numbering starts at 1, so a zero-initialised
        /// dnsmessage has a commandID that matches no member.
        /// </summary>
        public enum DNSCommandList
        {
            SpeakerChanged = 1,
            TrainingUser,
            TrainingModeUserChanged,
            ChangedToLocalMode,
            CloseUser,
            UpdateProfileLocation,
            CreateNewCommand,
            CreateNewCommandModeUserChanged,
            AddToMapList,
            ModifyMapList,
            CheckCellIsTrained,
            UpdateDictationSource,
            SetAsDefault
        }
        /// <summary>
        /// One queued request for the engine side. parms depends on the command: a trainingObj for
        /// TrainingUser, CreateNewCommand and TrainingModeUserChanged, a CellTrainingCheckObj for
        /// CheckCellIsTrained, a cloned CfgWfVRUserMapRule (or null) for SetAsDefault, and null for
        /// the other commands enqueued here.
        /// </summary>
        public struct dnsmessage
        {
            public DNSCommandList commandID;
            public object parms;
            public IntPtr Handler;

            /// <summary>
            /// Used when no owner window is needed. Handler gets the fixed value 0x0FFFFFFF rather
            /// than a real window handle.
            /// </summary>
            public dnsmessage(DNSCommandList pCommandID, Object Parametaers)
            {
                commandID = pCommandID;
                parms = Parametaers;
                Handler = (IntPtr)0x0FFFFFFF;
            }

            /// <summary>
            /// Used when the engine dialog needs an owner. Callers in this class pass
            /// ParentForm.Handle.
            /// </summary>
            public dnsmessage(DNSCommandList pCommandID, Object Parametaers, IntPtr pHandler)
            {
                commandID = pCommandID;
                parms = Parametaers;
                Handler = pHandler;
            }

        }

        /// <summary>
        /// Describes which speaker to open and which dialog to show. user is the profile name,
        /// topic the vocabulary, and dicSource the rule's uiDicSourceRT. In ShowTrainingDialog a
        /// dialogtype of 1 selects dgndlgGeneralTraining_Obsolete and any other value selects
        /// dgndlgAudioSetupWizard. For example, a train-link click passes 0 and gets the audio
        /// setup wizard, while confirming OptionDlgMessageBox passes 1.
        /// </summary>
        public struct trainingObj
        {

            public string user;
            public string topic;
            public uint dicSource;
            public uint dialogtype;

            public trainingObj(string pUser, string pTopic, uint pDicSource, uint pDlgtype)
            {
                user = pUser;
                topic = pTopic;
                dicSource = pDicSource;
                dialogtype = pDlgtype;
            }
        }

        /// <summary>
        /// Payload for CheckCellIsTrained. cell refers to the grid cell in the clmHdrRealtime
        /// column, and UpdateCellTrainLink writes a training-state error text into it through
        /// Invoke.
        /// </summary>
        public struct CellTrainingCheckObj
        {

            public string user;
            public uint dicSource;
            public DataGridViewCell cell;

            public CellTrainingCheckObj(string pUser, uint pDicSource, DataGridViewCell pCell)
            {
                user = pUser;
                dicSource = pDicSource;
                cell = pCell;
            }
        }

        /// <summary>
        /// Per-speaker choices handed to the profile-map dialog. Each uint list is index-aligned
        /// with its string list, so element i of dicSourceRTList and dicSourceRTStrList describe
        /// the same dictation source. showAddDialog and showModifyDialog fill the RT and BK pairs
        /// from the same enumeration, so both pairs end up with identical contents.
        /// </summary>
        public struct dnsprofile
        {
            public string speakername;
            public List<string> vocabularyList;
            public List<uint> dicSourceRTList;
            public List<string> dicSourceRTStrList;
            public List<uint> dicSourceBKList;
            public List<string> dicSourceBKStrList;
            
            public dnsprofile(string speaker,
                              List<string> vocabulary,
                              List<uint> dicSourceRT,
                              List<string> dicSourceRTStr,
                              List<uint> dicSourceBK,
                              List<string> dicSourceBKStr)
            {
                speakername = speaker;
                vocabularyList = vocabulary;
                dicSourceRTList = dicSourceRT;
                dicSourceRTStrList = dicSourceRTStr;
                dicSourceBKList = dicSourceBK;
                dicSourceBKStrList = dicSourceBKStr;
            }

            
        }



        #endregion

        #region Variables Definition

        #region Constant

        //最大ユーザ数
        private const int MaxProfileMapListCount = 10;

        #endregion

        #region Delegate Function and Controls
        public BoolDelegate DNSAccessDialog;
        public BoolDelegate UpdateTrainlink;
        /// <summary>
        /// Bound to EnableProfileLocation. checkUserOpen invokes it with false while the engine
        /// reports an open speaker and with true otherwise.
        /// </summary>
        public BoolDelegate UpdateProfileLocation;
        public BoolDelegate EnableTrainlink;
  
        public UptdateComboListItems myDelUpdateCombo;

        /// <summary>
        /// Bound to DNSMessageBox, which shows an error-icon box owned by the parent form.
        /// Worker-side code calls it through Invoke after closing the waiting dialog.
        /// </summary>
        public ShowErrMsg DNSErrorMessage;
        public MessageShow OptionMessage;

        /// <summary>
        /// Bound to SpeakerChanged. ZalmeroEngine_SpeakerChanged invokes it only when trainingMode
        /// or createNewCommandMode is set.
        /// </summary>
        public DNSEnentFnc SpeakerChange;
        public ZalmeroDialogClosed DrogonDialogClosed;
        public ChangeLocationDel locationchange;
        /// <summary>
        /// Bound to ShowTrainingDialog. The field exists so the training dialog can be called with
        /// an engine instance and an owner handle through a delegate.
        /// </summary>
        public ShowTrainingDlg showTrnDialog;
        public SelectDragonProfile openDragonProfileDialog;
        public SetCurrentSpeaker setUser;

        /// <summary>
        /// Bound to SetControlsEnabledFunc. The speaker-list refresh methods invoke it with true
        /// after a successful listing and with false after an engine error.
        /// </summary>
        public SetControlsEnabled setControlsEnabled;
        public SetControlsEnabled setComboEnabled;
        public ShowWarnMsg DNSWarningMessage;

        /// <summary>
        /// Bound to ShowMyCommandsEditor, the two-step handler that opens a speaker and then shows
        /// the new-command wizard.
        /// </summary>
        public ShowMyCommandsDlg showMyCommandsEditor;
        /// <summary>
        /// Invoked from engine-side code so the window handle is read on the UI thread. The int
        /// result is what DlgShow and set_CompatibilityModule take as an owner.
        /// </summary>
        public GetParentWindowInt getParentWindow;

        /// <summary>
        /// showAddDialog gathers the speaker data away from the UI and then invokes this field, so
        /// the dialog and the grid edits run on the UI thread.
        /// </summary>
        public ShowProfileMapDlg ShowProfileMapDialogAdd;
        public ShowProfileMapDlg ShowProfileMapDialogModify;

        /// <summary>
        /// Bound to RefreshMapProfileListView. SetProfileAsDefault invokes it after reordering
        /// _arrProfileMapList so the grid is rebuilt to match the new order.
        /// </summary>
        public RefreshOptions RefreshDNSOption;


        #endregion

        /// <summary>
        /// Synchronized queue of dnsmessage commands. Every enqueue in this class also locks
        /// SyncRoot, so a reader that locks the same object sees each enqueue as one step.
        /// </summary>
        private Queue DragonQueue;
        /// <summary>
        /// Speaker names found in the current profile directory. ChangeToLocalMode, setRoamingUsers
        /// and UpdateRoamingUsers replace its contents with Clear followed by AddRange.
        /// </summary>
        private ArrayList _arrSpeakerList;
        /// <summary>
        /// Created unset by every StartDNS. AbortDNSThread sets it under waitSync, and IsAborted
        /// reports it once and then resets it.
        /// </summary>
        protected ManualResetEvent waitAbortHandle;
        /// <summary>
        /// Created unset by every StartDNS. cancelThread sets it under waitSync, and IsCancelled
        /// reports it once and then resets it.
        /// </summary>
        protected ManualResetEvent waitCancelHandle;
        /// <summary>
        /// Set by NotifyVRManagerCleanUpFinish, which the waiting and restart dialogs call back. It
        /// is recreated unset on each StartDNS.
        /// </summary>
        private ManualResetEvent waitVRManagerCleanUpHandle;

        /// <summary>
        /// The waiting dialog currently on screen, or null. closeDnsProgressDlg uses it to close
        /// the dialog from another thread, and the show methods clear it once their using block
        /// ends.
        /// </summary>
        private DNSAccessDialog dnsAccessDlg;
        /// <summary>
        /// Becomes true after LoadOptions first starts the engine thread, so later loads of the
        /// same control do not start another one.
        /// </summary>
        private bool initDNS;
        /// <summary>
        /// User changes to the roaming radio button, the local radio button and the CPU checkbox
        /// take effect only while this is true.
        /// </summary>
        private bool initDragon;

        /// <summary>
        /// Set when the roaming wizard is cancelled or finishes without a mode change, after the
        /// radio buttons are set back to local.
        /// </summary>
        private bool roamingCanelled;
        /// <summary>
        /// Raised just before control_ValueChanged checks rbtLocal itself. localModeChanged then
        /// skips enqueuing ChangedToLocalMode for that one event and clears the flag.
        /// </summary>
        private bool roamingCanelledForChangeEvent;
        private bool changedToRoamingMode;
        private bool updateRoamingUsers;
        /// <summary>
        /// Reset at the start of OpenSpeakerCommand and OpenSpeakerForMyCommandsEditor, and set
        /// when their OpenSpeaker call throws. ShowTrainingDialog and ShowMyCommandsEditor return
        /// early without reopening a speaker while it is true.
        /// </summary>
        private bool profileOpenError;
        
        #region discribe train
        /// <summary>
        /// True from a click on a train link until the engine reports the speaker change or the
        /// dialog is shown. ZalmeroEngine_SpeakerChanged uses it to route the event.
        /// </summary>
        private bool trainingMode;
        private bool trainingModeCancelled;
        /// <summary>
        /// Set by btnCreateNewCommand_Click and cleared once the new-command flow shows its wizard
        /// or routes a speaker change. It makes SpeakerChanged use createNewCommandProfile and
        /// enqueue CreateNewCommand.
        /// </summary>
        private bool createNewCommandMode;
        /// <summary>
        /// Set when the waiting dialog returns OK during create-new-command mode.
        /// ShowMyCommandsEditor then skips opening the speaker, or unloads the modules and closes
        /// the speaker instead of showing the wizard.
        /// </summary>
        private bool createNewCommandModeCancelled;
        /// <summary>
        /// The rule chosen in OpenSpeakerForMyCommandsEditor. SpeakerChanged prefers it over row 0
        /// while createNewCommandMode is set.
        /// </summary>
        private CfgWfVRUserMapRule createNewCommandProfile;
        
        /// <summary>
        /// Whether the chosen profile's uiDicSourceRT dictation source is trained, read in
        /// OpenSpeakerForMyCommandsEditor. ShowMyCommandsEditor refuses to show the wizard while it
        /// is false.
        /// </summary>
        private bool isTrainedProfile;
        /// <summary>
        /// True only after a successful LoadCompatibilityModules. It makes repeat loads return at
        /// once and makes UnloadCompatibilityModules do nothing while false. closeDNS clears it.
        /// </summary>
        private bool loadCompatibilityModules;
        private bool openSpeakerByMyCommandsEditor;
        /// <summary>
        /// Set on every successful module load. After the first wizard DlgShow,
        /// ShowWindowForeground runs once and this flag is cleared.
        /// </summary>
        private bool firstTimeShowMyCommandsEditor;

        /// <summary>
        /// Element i is the rule shown in grid row i. Code that indexes both first checks Count
        /// against dgvProfileMap.RowCount, and every add, remove or reorder updates both sides.
        /// </summary>
        private OptionManagement.ProfileMapListWithDefault _arrProfileMapList;
        /// <summary>
        /// Filled by LoadOptions through an out argument. WriteBackOptions and
        /// WriteProfileLocOptions copy control values into it before saving it through
        /// CacheOptionManager.
        /// </summary>
        private CfgWfVRDragonDM _objCfgWfVRDragonDM;
        /// <summary>
        /// CLMNAME_HDRDRAGONID and CLMNAME_DHRDRAGONID below hold the same string, so both name the
        /// clmhdrDragonID column.
        /// </summary>
        private const string CLMNAME_HDRREALTIME = "clmHdrRealtime";
        private const string CLMNAME_HDRDRAGONID = "clmhdrDragonID";


        private const string CLMNAME_HDRBACKGROUND = "clmBackground";
        private const string CLMNAME_DHRDRAGONID = "clmhdrDragonID";

        private const string CLMNAME_HDRAUTHORID = "clmhdrAuthorID";

        /// <summary>
        /// Author IDs read from CfgWfAuthor in LoadOptions. They are passed to both profile-map
        /// dialogs as selectable values.
        /// </summary>
        private List<string> _authorIDList;

        private List<ZalmeroHelper.ZalmeroProfile> zalmeroProfileList_;

        #endregion

        #endregion

        /// <summary>
        /// Dragon Speech NaturalySpeaking Work Flow's SetControls Command Option Dialog User Interface Element Class.
        /// </summary>
        public WorkflowVRDragonDMDeatailUC()
        {
            // Binds the delegate fields to their private handlers and creates the synchronized
            // queue before anything else can enqueue on it.
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "WorkflowVRDragonDMDeatailUC()", "In");
            InitializeComponent();
            SpeakerChange = new DNSEnentFnc(SpeakerChanged);
            RefreshDNSOption = new RefreshOptions(RefreshMapProfileListView);
            
            DrogonDialogClosed = new ZalmeroDialogClosed(ZalmeroEngineControl_DialogClosed);

            UpdateProfileLocation = new BoolDelegate(EnableProfileLocation);
            DNSErrorMessage = new ShowErrMsg(DNSMessageBox);
            OptionMessage = new MessageShow(OptionDlgMessageBox);
            locationchange = new ChangeLocationDel(enableProfileLoc);
            showTrnDialog = new ShowTrainingDlg(ShowTrainingDialog);
            openDragonProfileDialog = new SelectDragonProfile(OpenDragonProfileToCreateNewCommand);

            setControlsEnabled = new SetControlsEnabled(SetControlsEnabledFunc);
            DNSWarningMessage = new ShowWarnMsg(DNSWarnMessageBox);
            // Queue.Synchronized wraps a plain queue. Callers still lock SyncRoot around Enqueue.
            DragonQueue = Queue.Synchronized(new Queue());
            this._arrSpeakerList = new ArrayList();
            _authorIDList = new List<string>();

            showMyCommandsEditor = new ShowMyCommandsDlg(ShowMyCommandsEditor);
            getParentWindow = new GetParentWindowInt(GetParentWindowHandle);
            this.ShowProfileMapDialogAdd = new ShowProfileMapDlg(ShowProfileMapDialogForADD);
            this.ShowProfileMapDialogModify = new ShowProfileMapDlg(ShowProfileMapDialogForModify);  


            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "WorkflowVRDragonDMDeatailUC()", "Out");
        }

        /// <summary>
        /// Dragon Speech NaturalySpeaking Work Flow's Value Setting Function.
        /// </summary>
        private void SetControls()
        {
            // Fills every caption, header and tooltip text from the glossary, and then builds the
            // grid's two-row header.
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "SetControls", "In");

            //===================================================
            //VR設定		
            //-----------------------------

            //DNSプロファイル		
            this.grpDNSProfile.Text = Glossary.GetString(3763);

            //ユーザー		
            this.grpUserMode.Text = Glossary.GetString(3764);
            //ローカル		
            this.rbtLocal.Text = Glossary.GetString(3765);
            //ローミング		
            this.rbtRoaming.Text = Glossary.GetString(3766);
            //（ローミング）フォルダー		
            this.lblPath.Text = Glossary.GetString(3767);
            //DNSプロファイルのエクスポート		
            this.btnExportProfiles.Text = Glossary.GetString(3768) + "...";

            //プロファイルマッピング		
            this.grpProfileMap.Text = Glossary.GetString(3786);
            //　下記の設定でグループ設定されているDNS Professionalプロファイルの詳細を
            //　設定することが出来ます。
            //　プロファイル名の”すべてのグループ(*)”はグループの無い授権の全てに
            //　使われます。　	
            this.lblNote.Text = Glossary.GetString(4577);
            //追加…		
            this.btnAdd.Text = Glossary.GetString(3790) + "...";
            //修正…		
            this.btnModify.Text = Glossary.GetString(3791) + "...";
            //削除する		
            this.btnRemove.Text = Glossary.GetString(3792);
            //デフォルトにする(D)		
            this.btnSetAsDefault.Text = Glossary.GetString(4579);
            //複数のプロファイルが VR に対し設定され、ランダムな選択を行う際に	
            //選択ダイアログを表示する。	
            this.chkPromptFor.Text = Glossary.GetString(4578);
            //作成者 ID　　	
            this.clmhdrAuthorID.HeaderText = Glossary.GetString(3788);
            //DNS プロファイル名
            this.clmhdrDragonID.HeaderText = Glossary.GetString(3789);
            this.clmHdrVocabulary.HeaderText = Glossary.GetString(4574);
            this.clmHdrRealtime.HeaderText = Glossary.GetString(4575);
            this.clmBackground.HeaderText = Glossary.GetString(4576);

            //トレーニングする(L)		
            this.trainProfileToolTipText = Glossary.GetString(3773);
            this.trainProfileToolTipTrainErrorText = Glossary.GetString(4017);
            this.trainProfileToolTipProfileNotFoundErrorText = Glossary.GetString(4583);
            // dgvProfileMap_CellFormatting casts cells of this column to DataGridViewIconTextCell2
            // to set IconImage. DataGridView gives the new template only to rows created after
            // this line, so rows must be added afterwards.
            this.clmhdrDragonID.CellTemplate = new DataGridViewIconTextCell2();

            //DNS認識エンジン		
            this.grpDNSConfig.Text = Glossary.GetString(3775);
            //ワークフロー毎に再起動（パフォーマンス低下）		
            this.chkRestartAlways.Text = Glossary.GetString(3776);
            //マルチプロセッサーコンピューターに於いて、同じCPUコアで実行する（オプション）		
            this.chkSameCPU.Text = Glossary.GetString(3778);
            //　VRの場所や VR 挿入モードを変更した後など、UIを表示するには	
            //　DNS認識エンジンの再起動が必要です。一般的にシステムには起こりません。	
            this.btnRestart.Text = Glossary.GetString(3777);

            //===================================================

            jumpBtn.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_BackToOriginalPage");

            exportPic.Image = DSS.GUIResourceLib.Accessor.GetImage("DM_TM_Icon_DG_Infomation_16");

            grpDragonUseCommands.Text = Glossary.GetString(4449);
            lblDragonUserCommands.Text = Glossary.GetString(4450);
            btnCreateNewCommand.Text = Glossary.GetString(4451);
            btnAssignUserCommands.Text = Glossary.GetString(4452);

            dgvProfileMap.ColumnHeaderBorderStyle = CustomHeaderDataGridView.HeaderCellBorderStyle.DoubleLine;

            // 2 row
            HeaderCell hc = new HeaderCell();
            // The header cells form two rows. Columns 0, 1 and 4 span both rows; row 0 holds one
            // header spanning columns 2 and 3, and row 1 holds their separate headers. This layout
            // matches ColumnHeaderRowCount = 2 set in InitializeComponent.
            hc.Column = 0;
            hc.Row = 0;
            hc.ColumnSpan = 1;
            hc.RowSpan = 2;
            hc.SortVisible = false;
            hc.Text = Glossary.GetString(3789); // #DNSプロファイル
            hc.TextAlign = DataGridViewContentAlignment.MiddleCenter;
            dgvProfileMap.HeaderCells.Add(hc);
            hc = new HeaderCell();
            hc.Column = 1;
            hc.Row = 0;
            hc.ColumnSpan = 1;
            hc.RowSpan = 2;
            hc.SortVisible = false;
            hc.Text = Glossary.GetString(4574); //ジャーゴン
            hc.TextAlign = DataGridViewContentAlignment.MiddleCenter;
            dgvProfileMap.HeaderCells.Add(hc);
            hc = new HeaderCell();
            hc.Column = 2;
            hc.Row = 0;
            hc.ColumnSpan = 2;
            hc.RowSpan = 1;
            hc.SortVisible = false;
            hc.Text = Glossary.GetString(4001); // 口述ジャンル
            hc.TextAlign = DataGridViewContentAlignment.MiddleCenter;
            dgvProfileMap.HeaderCells.Add(hc);
            hc = new HeaderCell();
            hc.Column = 2;
            hc.Row = 1;
            hc.ColumnSpan = 1;
            hc.RowSpan = 1;
            hc.SortVisible = false;
            hc.Text = Glossary.GetString(4575); // リアルタイム用
            hc.TextAlign = DataGridViewContentAlignment.MiddleCenter;
            dgvProfileMap.HeaderCells.Add(hc);
            hc = new HeaderCell();
            hc.Column = 3;
            hc.Row = 1;
            hc.ColumnSpan = 1;
            hc.RowSpan = 1;
            hc.SortVisible = true;
            hc.Text = Glossary.GetString(4576); // バックグランド用
            hc.TextAlign = DataGridViewContentAlignment.MiddleCenter;
            dgvProfileMap.HeaderCells.Add(hc);
            hc = new HeaderCell();
            hc.Column = 4;
            hc.Row = 0;
            hc.ColumnSpan = 1;
            hc.RowSpan = 2;
            hc.SortVisible = false;
            hc.Text = Glossary.GetString(3788); // 作成者 ID
            hc.TextAlign = DataGridViewContentAlignment.MiddleCenter;
            dgvProfileMap.HeaderCells.Add(hc);

            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "SetControls", "Out");
        }

        /// <summary>
        /// Set Dragon Speech NaturalySpeaking Work Flow's XML value to member variable.
        /// </summary>
        public override bool WriteBackOptions()
        {
            // Saves only when LoadOptions has produced a config object, base.WriteBackOptions
            // succeeds and DragonSpeech.IsValid() holds. Otherwise it returns false and nothing is
            // stored.
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "WriteBackOptions", "In");
            bool blnResult = false;

            if (this._objCfgWfVRDragonDM != null)
            {
                blnResult = base.WriteBackOptions();

                if (blnResult && DragonSpeech.IsValid())
                {
                    // Mode is stored as 1 for local and 2 for roaming. LoadOptions reads 1 as
                    // local and any other value as roaming.
                    this._objCfgWfVRDragonDM.uiRoamingMode = (uint)(this.rbtLocal.Checked ? 1 : 2);


                    this._objCfgWfVRDragonDM.strRoamingPath = this.txtBoxRoamingDir.Text;

                    // Puts the edited profile-map list, including its current order and the
                    // default moved to index 0, into the config object.
                    this._objCfgWfVRDragonDM.cntMappingList = this._arrProfileMapList;

                    this._objCfgWfVRDragonDM.uiPromptOpenDragonProfile = BoolToUint(this.chkPromptFor.Checked);

                    CfgWfVRDragonDM objCfgWfVRDragonDM;
                    CacheOptionManager.GetCfgWfVRDragonDM(out objCfgWfVRDragonDM);

                    this._objCfgWfVRDragonDM.uiAlwaysRestart = BoolToUint(this.chkRestartAlways.Checked);
                    this._objCfgWfVRDragonDM.uiSameCPUCore = BoolToUint(this.chkSameCPU.Checked);


                    // The result is true only when the cache manager accepts the updated object
                    // with Return.OK.
                    blnResult = CacheOptionManager.SetCfgWfVRDragonDM(this._objCfgWfVRDragonDM) == Return.OK;
                }
            }
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "WriteBackOptions", "Out: blnResult " + blnResult.ToString());
            return blnResult;
        }

        /// <summary>
        /// Specifically write user profile location items
        /// </summary>
        /// <returns></returns>
        private bool WriteProfileLocOptions()
        {
            // Saves only the location mode and roaming path, without the DragonSpeech.IsValid()
            // check. The roaming wizard and enableProfileLoc use it to keep the stored location in
            // step with the radio buttons at once.
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "WriteProfileLocOptions", "In");
            bool blnResult = false;

            if (this._objCfgWfVRDragonDM != null)
            {
                blnResult = base.WriteBackOptions();

                if (blnResult)
                {
                    this._objCfgWfVRDragonDM.uiRoamingMode = (uint)(this.rbtLocal.Checked ? 1 : 2);


                    this._objCfgWfVRDragonDM.strRoamingPath = this.txtBoxRoamingDir.Text;

                    blnResult = CacheOptionManager.SetCfgWfVRDragonDM(this._objCfgWfVRDragonDM) == Return.OK;
                }
            }
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "WriteProfileLocOptions", "Out: blnResult " + blnResult.ToString());
            return blnResult;
        }

        /// <summary>
        /// Name of the speaker to reselect after a roaming list refresh. btnExportProfiles_Click
        /// clears it, and UpdateRoamingUsers compares the new speaker list against it.
        /// </summary>
        private string userBeforeExport = "";


        /// <summary>
        /// The three tooltip and error texts are filled in SetControls. CellFormatting applies the
        /// first one, and UpdateCellTrainLink writes the two error texts into the clmHdrRealtime
        /// cells.
        /// </summary>
        private string trainProfileToolTipText = "";

        private string trainProfileToolTipTrainErrorText = "";

        private string trainProfileToolTipProfileNotFoundErrorText = "";
        /// <summary>
        /// Per-profile setup here only applies the localized texts and header layout through
        /// SetControls.
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "SetEachProfileSettings", "In");
            SetControls();
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "SetEachProfileSettings", "Out");
        }

        /// <summary>
        /// 表示中の ProfileMap をを表示　
        /// </summary>
        private void RefreshMapProfileListView()
        {
            // Rebuilds every row from _arrProfileMapList to restore index alignment. It then
            // clears the current cell, so SetEnabledButton sees no current row and leaves
            // btnSetAsDefault disabled until the user selects a row.
            dgvProfileMap.Rows.Clear();

            foreach (OptionManagement.CfgWfVRUserMapRule wk in this._arrProfileMapList)
            {
                AddRowToDataGrid(dgvProfileMap,
                                 wk.strDnsProfile,
                                 wk.strVocabulary,
                                 wk.strDicSourceRT,
                                 wk.strDicSourceBG,
                                 wk.strAuthorID);
            }
            dgvProfileMap.CurrentCell = null;
            SetEnabledButton();
        }

        /// <summary>
        /// Public entry point that lets other code reload the page through the protected override.
        /// </summary>
        public void LoadOptionsEx()
        {
            LoadOptions();
        }

        /// <summary>
        /// Dragon Speech NaturalySpeaking Work Flow's Option Load Function.
        /// </summary>
        protected override void LoadOptions()
        {
            // Order matters: VR enablement, then the config and grid, then base.LoadOptions, then
            // the running-state checks, and only then can the engine thread start.
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "LoadOptions", "In");

            // _blnDataLoading stays raised while controls are filled and is lowered before
            // base.LoadOptions runs.
            _blnDataLoading = true;

            var localSpeaker = false;
            var roaming = false;
            OptionManagement.CfgWfVRGeneral cfg;

            if (this.CacheOptionManager.GetCfgWfVRGeneral(out cfg) == Return.OK)
            {
                if (cfg != null)
                {
                    // The page is enabled only when VR is switched on in the general config and
                    // DragonSpeech.IsValid() holds. The same condition sets localSpeaker, which
                    // later decides whether the engine thread starts.
                    this.SetVREnabled(UintToBool(cfg.uiEnableVR) & DragonSpeech.IsValid());

                    if (UintToBool(cfg.uiEnableVR) & DragonSpeech.IsValid())
                        localSpeaker = true;
                }
            }

            // The out argument writes the field directly, so a failed read can leave
            // _objCfgWfVRDragonDM null. Later code such as WriteBackOptions checks it for null.
            if (this.CacheOptionManager.GetCfgWfVRDragonDM(out this._objCfgWfVRDragonDM) == Return.OK)
            {
                if (this._objCfgWfVRDragonDM != null)
                {
                    this.grpUserMode.ControlLocked = GetLockCondition(this._objCfgWfVRDragonDM.strUserModeGroup, this._objCfgWfVRDragonDM.strUserModeUser);

                    // 1 means local, so the path label, both path buttons and the text box are
                    // disabled. Any other stored value is treated as roaming and enables them.
                    if (this._objCfgWfVRDragonDM.uiRoamingMode == 1)
                    {
                        this.rbtLocal.Checked = true;
                        this.lblPath.Enabled = false;
                        this.btnExportProfiles.Enabled = false;
                        this.button1.Enabled = false;
                        this.txtBoxRoamingDir.Enabled = false;
                    }
                    else
                    {
                        roaming = true;
                        this.rbtRoaming.Checked = true;
                        this.lblPath.Enabled = true;
                        this.btnExportProfiles.Enabled = true;
                        this.button1.Enabled = true;
                        this.txtBoxRoamingDir.Enabled = true;
                    }
                    this.txtBoxRoamingDir.Text = this._objCfgWfVRDragonDM.strRoamingPath;
                    this.grpProfileMap.ControlLocked = GetLockCondition(this._objCfgWfVRDragonDM.strProfileMapGroup, this._objCfgWfVRDragonDM.strProfileMapUser);

                    // The grid is rebuilt from this list. Any rule whose realtime or background
                    // source name is empty causes one UpdateDictationSource request after the
                    // loop, not one per rule.
                    this._arrProfileMapList = (OptionManagement.ProfileMapListWithDefault)this._objCfgWfVRDragonDM.cntMappingList;

                    this.dgvProfileMap.Rows.Clear();
                    bool isNeedProfileMapSourceUpdate = false;
                    foreach (OptionManagement.CfgWfVRUserMapRule wk in this._arrProfileMapList)
                    {
                        if (wk.strDicSourceRT == String.Empty ||
                            wk.strDicSourceBG == String.Empty)
                            isNeedProfileMapSourceUpdate = true;

                        AddRowToDataGrid(dgvProfileMap,
                                         wk.strDnsProfile,
                                         wk.strVocabulary,
                                         wk.strDicSourceRT,
                                         wk.strDicSourceBG,
                                         wk.strAuthorID);
                    }

                    if (isNeedProfileMapSourceUpdate)
                    {
                        // because some dictation source's name at profile map is missing, update them.
                        EnqueueForDictationSourceUpdate();
                    }


                    this.dgvProfileMap.CurrentCell = null;
                    this.SetEnabledButton();

                    // The author list is replaced only when both the author config and its ID list
                    // are present. Otherwise the IDs from an earlier load stay in place.
                    OptionManagement.CfgWfAuthor aa;
                    this.CacheOptionManager.GetCfgWfAuthor(out aa);
                    if (aa != null)
                    {
                        if (aa.arrAuthorIDList != null)
                        {
                            _authorIDList.Clear();
                            foreach (CfgWfAuthorID ab in aa.arrAuthorIDList)
                            {
                                _authorIDList.Add(ab.strId);
                            }
                        }
                    }

                    this.chkPromptFor.Checked = UintToBool(this._objCfgWfVRDragonDM.uiPromptOpenDragonProfile);

                    this.grpDNSConfig.ControlLocked = GetLockCondition(this._objCfgWfVRDragonDM.strDNSConfigGroup, this._objCfgWfVRDragonDM.strDNSConfigUser);
                    this.chkRestartAlways.Checked = UintToBool(this._objCfgWfVRDragonDM.uiAlwaysRestart);
                    this.chkSameCPU.Checked = UintToBool(this._objCfgWfVRDragonDM.uiSameCPUCore);
                }
            }
            else
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "LoadOptions", "OptionManagerにWorkflow/VoiceRecognition/DNSのXML情報がない");
            }
            // _blnDataLoading is lowered before base.LoadOptions, and base.LoadOptions runs before
            // the running-state checks below.
            _blnDataLoading = false;
            base.LoadOptions();

            // While VR is running, the location and engine controls are disabled and the method
            // returns early. In that case no engine thread starts and no training checks are
            // queued.
            if (DragonSpeech.IsVRRunning())
            {
                this.SetVRRunning(false, roaming, true);
                return;
            }
            else if (roaming && !Directory.Exists(this._objCfgWfVRDragonDM.strRoamingPath))
            {
                this.SetVRRunning(true, roaming, false);
            }
            else
            {
                this.SetVRRunning(true, roaming, true);
            }

            //Set user profile location options
            isUserProfileLocationEnabled = IsEnableUserProfileLocation();
            EnableProfileLocation(this.isUserProfileLocationEnabled);

            // The engine thread starts at most once per control, and only when VR is usable. The
            // waiting dialog is modal, so initDNS is set only after that dialog has closed.
            if (!this.initDNS && localSpeaker == true)
            {
                this.StartDNS();
                string waitingMessage = Glossary.GetString(4002); // waiting for responce from dragon...			
                ShowMessageBoxOnLoadOptions(waitingMessage);
                this.initDNS = true;
            }
            // Queues one trained-state check per grid row, so the realtime link cells get their
            // error texts.
            SetTrainProfile();
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "LoadOptions", "Out");
        }

        /// <summary>
        /// Queues a request, with no parameter, to refresh the dictation source names. Enqueue
        /// failures are only logged.
        /// </summary>
        private void EnqueueForDictationSourceUpdate()
        {
            try
            {
                dnsmessage message = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.UpdateDictationSource, null);
                lock (DragonQueue.SyncRoot)
                {
                    DragonQueue.Enqueue(message);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), "couldn't enqueue for dictation source update", ex.Message);
            }
        }

        private void SetTrainProfile()
        {
            // Walks grid rows. EnqueueTrainingCheck itself skips any index beyond the list.
            for (int i = 0; i < this.dgvProfileMap.RowCount; i++)
            {
                EnqueueTrainingCheck(i);
            }
        }

        /// <summary>
        /// Queues a CheckCellIsTrained request for one row, carrying the profile name,
        /// uiDicSourceRT and the row's clmHdrRealtime cell. For example, with 3 rules a call for
        /// index 3 returns without queuing anything.
        /// </summary>
        private void EnqueueTrainingCheck(int rowIndex)
        {
            if (rowIndex >= this._arrProfileMapList.Count ||
                rowIndex >= this.dgvProfileMap.RowCount)
                return;

            DataGridViewCell Linkview = dgvProfileMap[CLMNAME_HDRREALTIME, rowIndex];

            try
            {
                CfgWfVRUserMapRule wk = (CfgWfVRUserMapRule)this._arrProfileMapList[rowIndex];
                uint dicSrc = wk.uiDicSourceRT;
                string user = wk.strDnsProfile;
                CellTrainingCheckObj cellTrainingCheckObj = new CellTrainingCheckObj(user, dicSrc, Linkview);
                dnsmessage message = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.CheckCellIsTrained, cellTrainingCheckObj);
                lock (DragonQueue.SyncRoot)
                {
                    DragonQueue.Enqueue(message);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), ex.Message);
                return;
            }

        }


        /// <summary>
        /// Set Dragon Speech NaturalySpeaking Work Flow's Active Control by Logic.
        /// </summary>
        /// <param name="vrEnabled">VR Enabled True/False</param>
        private void SetVREnabled(bool vrEnabled)
        {
            // The page is enabled only when both the argument and DragonSpeech.IsValid() are true.
            // LoadOptions already passes the two ANDed together.
            bool valid = DragonSpeech.IsValid();
            this.Enabled = vrEnabled && valid;
            return;
        }

        /// <summary>
        /// enable drives the location radios and both engine checkboxes. When enabled in roaming
        /// mode the path controls are turned on; when enabled in local mode they keep their current
        /// state; when disabled they are always turned off.
        /// </summary>
        private void SetVRRunning(bool enable, bool isRoamingMode, bool isDirectoryExist)
        {
            this.rbtLocal.Enabled = enable;
            this.rbtRoaming.Enabled = enable;

            this.chkRestartAlways.Enabled = enable;


            this.chkSameCPU.Enabled = enable;

            if (enable)
            {
                if (isRoamingMode)
                {
                    this.lblPath.Enabled = true;
                    this.btnExportProfiles.Enabled = true;
                    this.button1.Enabled = true;
                    this.txtBoxRoamingDir.Enabled = true;
                }
                return;
            }

            this.lblPath.Enabled = false;
            this.btnExportProfiles.Enabled = false;
            this.button1.Enabled = false;
            this.txtBoxRoamingDir.Enabled = false;
        }

        //start DNS
        // return Ture:OK  False:Fail
        private bool StartDNS()
        {
            // Refuses to start while a thread reference exists, so a thread must be joined or
            // cleared before a restart. Each start gets fresh, unset abort, cancel and cleanup
            // events.
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "StartDNS", "In");

            if (this.myDNSThread != null)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "StartDNS", "myDNSThread != null");
                return false;
            }

            waitAbortHandle = new ManualResetEvent(false);
            waitCancelHandle = new ManualResetEvent(false);
            waitVRManagerCleanUpHandle = new ManualResetEvent(false);
            myDNSThread = new System.Threading.Thread(new ThreadStart(ThreadFunc));
            myDNSThread.Name = "DNSForOptionDialog - ThreadFunc";
            // A background thread does not keep the process alive on exit.
            myDNSThread.IsBackground = true;
            myDNSThread.SetApartmentState(ApartmentState.STA);

            try
            {
                myDNSThread.Start();
            }
            catch (Exception)
            {
                // If Start throws, Terminate drops the references so a later StartDNS can try
                // again.
                Terminate();

                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "StartDNS", "myDNSThread.Start Failed");
                return false;
            }

            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "StartDNS", "return true");
            return true;
        }

        //stop DNS
        internal void Terminate()
        {
            // Only drops references; it neither signals nor joins the thread. After it runs,
            // IsAborted and IsCancelled catch the resulting exception and return false.
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "Terminate", "In");

            myDNSThread = null;

            this.waitAbortHandle = null;
            this.waitCancelHandle = null;

            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "Terminate", "Out");
        }

        /// <summary>
        /// Walks the rule list and grid rows together by index. Only rows whose author ID cell text
        /// equals the rule's strAuthorID are updated: names are resolved through
        /// DictationSourceNameGet, stored in the rule, and written to the grid through a blocking
        /// Invoke. Because Invoke waits, the delegate reads i before ++i runs. Any exception stops
        /// the loop, and rows already updated keep their new names.
        /// </summary>
        private void UpdateDictationSourceByID(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1)
        {
            try
            {
                int i = 0;
                foreach (CfgWfVRUserMapRule wk in this._arrProfileMapList)
                {
                    if (this.dgvProfileMap[CLMNAME_HDRAUTHORID, i].Value.ToString() == wk.strAuthorID)
                    {
                        string dicSourceRT = ZalmeroEngineControl1.DictationSourceNameGet((DNSTools.ZalmeroDictationSourceConstants)wk.uiDicSourceRT);
                        string dicSourceBG = ZalmeroEngineControl1.DictationSourceNameGet((DNSTools.ZalmeroDictationSourceConstants)wk.uiDicSourceBG);
                        wk.strDicSourceBG = dicSourceBG;
                        wk.strDicSourceRT = dicSourceRT;
                        this.Invoke(new MethodInvoker(delegate
                        {
                            this.dgvProfileMap[CLMNAME_HDRBACKGROUND, i].Value = dicSourceBG;
                            this.dgvProfileMap[CLMNAME_HDRREALTIME, i].Value = dicSourceRT;
                        }));
                    }

                    ++i;
                }
            }
            catch(Exception ex)
            {
                VRLog.Output(VRLog.LogType.Warn, MethodInfo.GetCurrentMethod(), "Coudn't update profile map dictation sourceName",ex.ToString());
            }
        }

        /// <summary>
        /// param is the cloned rule that btnSetAsDefault_Click enqueued; it is only used to check
        /// that its speaker exists in the effective profile directory. If the directory is missing,
        /// nothing happens and no message is shown.
        /// </summary>
        private void SetProfileAsDefault(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1, object param)
        {
            try
            {
                CfgWfVRUserMapRule wk = (CfgWfVRUserMapRule)param;
                
                string effectiveDir = this.GetSpeakerDirectory(ZalmeroEngineControl1);

                if (Directory.Exists(effectiveDir))
                {
                    if (this.IsSpeakerAvailable(ZalmeroEngineControl1, effectiveDir, wk.strDnsProfile))
                    {

                        DataGridView map = this.dgvProfileMap;

                        if (this._arrProfileMapList != null &&
                            map.CurrentCell != null)
                        {
                            // The row actually moved is the grid's current row at run time. Its
                            // rule is cloned with uiDefault = 1 and moved to index 0. For example,
                            // [A, B, C] with row 2 current becomes [C', A, B], and the grid is
                            // then rebuilt on the UI thread.
                            int rowIndex = this.dgvProfileMap.CurrentCell.RowIndex;
                            //đưa profile được chọn lên đầu tiên trong map list
                            CfgWfVRUserMapRule wk2 = ((CfgWfVRUserMapRule)this._arrProfileMapList[rowIndex]).Clone();
                            wk2.uiDefault = 1;
                            this._arrProfileMapList.RemoveAt(rowIndex);
                            this._arrProfileMapList.Insert(0, wk2);
                            this.Invoke(this.RefreshDNSOption);

                        }
                    }
                    else
                    {
                        // The speaker exists in neither list, so a warning box is shown from the
                        // calling thread.
                        MessageBox.Show(Glossary.GetString(4009),
                        Glossary.GetString(1028), 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), "Failed", ex);
                return;
            }

        }

        #region DNS Control



        /// <summary>
        /// All speaker paths in this class are built as this directory + "\" + profile name, so
        /// every lookup uses the same effective location.
        /// </summary>
        private string GetSpeakerDirectory(DNSTools.ZalmeroEngineControl zalmeroEngineControl)
        {
            return ZalmeroHelper.GetEffectiveProfileDirectory(zalmeroEngineControl);
        }

        /// <summary>
        /// Shows the modal waiting dialog and stores it in dnsAccessDlg, so closeDnsProgressDlg can
        /// close it from another thread. A DialogResult.OK from this dialog is treated as the user
        /// cancelling whichever of training mode or create-new-command mode is active.
        /// </summary>
        private void showDNSMessage(bool isCancelBtn, string str)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "showDNSMessage", str);
            using (DNSAccessDialog dnsDlg = dnsAccessDlg = new DNSAccessDialog(isCancelBtn))
            {
                if (dnsAccessDlg != null && dnsAccessDlg.IsDisposed == false)
                {
                    dnsAccessDlg.setMessage(str);
                    dnsAccessDlg.NotifyDNSCleanUpFinishDelegate = new DNSAccessDialog.NotifyCleanUp(this.NotifyVRManagerCleanUpFinish);
                    try
                    {
                        DialogResult rst = dnsAccessDlg.ShowDialog(this.ParentForm);

                        if (trainingMode && rst == DialogResult.OK)
                        {
                            VRLog.Output(VRLog.LogType.Warn, "WorkflowVRDRagonDMDetailUC", "showDNSMessage", "training Mode Cancelled");
                            trainingModeCancelled = true;
                        }

                        if (createNewCommandMode && rst == DialogResult.OK)
                        {
                            VRLog.Output(VRLog.LogType.Warn, "WorkflowVRDRagonDMDetailUC", "showDNSMessage", "createNewCommandMode Cancelled");
                            createNewCommandModeCancelled = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        VRLog.Output(VRLog.LogType.Warn, "WorkflowVRDRagonDMDetailUC", "showDNSMessage", ex.ToString());
                    }
                }
            }
            // Cleared after disposal so closeDnsProgressDlg no longer tries to close it.
            dnsAccessDlg = null;
        }


        /// <summary>
        /// Same waiting dialog as showDNSMessage, always with its cancel option, but without the
        /// mode-cancel handling. It is used for the first engine start in LoadOptions.
        /// </summary>
        private void ShowMessageBoxOnLoadOptions(string message)
        {
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            try
            {
                using (DNSAccessDialog dnsDlg = dnsAccessDlg = new DNSAccessDialog(true))
                {
                    dnsAccessDlg.setMessage(message);
                    dnsAccessDlg.NotifyDNSCleanUpFinishDelegate = new DNSAccessDialog.NotifyCleanUp(this.NotifyVRManagerCleanUpFinish);
                    VRLog.Output(VRLog.LogType.Info, methodInfo, "DNS Access Message box");
                    DialogResult rst = dnsAccessDlg.ShowDialog(this.ParentForm);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, methodInfo, ex.Message);
            }
            dnsAccessDlg = null;
        }


        /// <summary>
        /// A speaker opened in the engine blocks location changes. The location controls are
        /// disabled, and an info box is shown when asked; OptionMessage with (false, true) produces
        /// a plain OK box with no follow-up command.
        /// </summary>
        private void checkUserOpen(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1, bool isShowMessage)
        {
            if (ZalmeroEngineControl1 == null)
            {
                VRLog.Output(VRLog.LogType.Warn, "WorkflowVRDRagonDMDetailUC", "checkUserOpen", "ZalmeroEngineControl1 == null");
                return;
            }

            try
            {
                if (!String.IsNullOrEmpty(ZalmeroEngineControl1.Speaker))
                {
                    this.Invoke(this.UpdateProfileLocation, new object[] { false });
                    if (isShowMessage)
                    {
                        string message = "Dragon user is opened in another application. Close the user to enable the User Profile Location Options.";
                        this.Invoke(this.OptionMessage, new object[] { message, false,true });
                    }


                }
                else
                {
                    this.Invoke(this.UpdateProfileLocation, new object[] { true });
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Warn, "WorkflowVRDRagonDMDetailUC", "checkUserOpen", ex.Message); 
            }
        }

        /// <summary>
        /// Used as the owner handle for engine dialogs. 0 is returned when the control has no
        /// parent form.
        /// </summary>
        private int GetParentWindowHandle()
        {
            if (this.ParentForm == null)
            {
                return 0;
            }
            else
            {
                return this.ParentForm.Handle.ToInt32();
            }

        }

        /// <summary>
        /// Handles two steps. With no open speaker it opens the chosen one, unless an earlier open
        /// failed or the user cancelled, and returns true. The wizard work runs on a later call,
        /// once Speaker is set.
        /// </summary>
        private bool ShowMyCommandsEditor(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1, IntPtr pHandler, object cmdParams)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", "In");

            if (ZalmeroEngineControl1 == null)
            {
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", "ZalmeroEngineControl1 == null");
                return false;
            }
            if (cmdParams == null)
            {
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", "cmdParams == null");
                return false;
            }

            trainingObj wk = (trainingObj)cmdParams;

            try
            {
                string effectiveDir = GetSpeakerDirectory(ZalmeroEngineControl1);

                if (String.IsNullOrEmpty(ZalmeroEngineControl1.Speaker)) //i.e., Dragon user profile has not been opened yet
                {

                    if (this.profileOpenError)
                    {
                        return true;
                    }
                    else if (!this.createNewCommandModeCancelled)
                    {
                        // The flag is set only when OpenSpeaker returns without throwing.
                        this.OpenSpeaker(ZalmeroEngineControl1, effectiveDir, wk.user, wk.topic, wk.dicSource);
                        this.openSpeakerByMyCommandsEditor = true;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                this.closeDnsProgressDlg();
                this.Invoke(this.DNSErrorMessage, new object[] { ex.Message });
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", ex.Message);

                return false;
            }

            try
            {
                // Training state comes from OpenSpeakerForMyCommandsEditor. An untrained source
                // stops here with an informational box and returns false.
                if (this.isTrainedProfile == false)
                {
                    string message = Glossary.GetString(4462);
                    VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", message);
                    this.closeDnsProgressDlg();
                    this.Invoke(this.OptionMessage, new object[] { message, false,true });
                    return false;
                }

                // The MyCommands compatibility module must be loaded before the new-command
                // wizard's status is queried.
                if (!LoadCompatibilityModules(ZalmeroEngineControl1))
                {
                    VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", "LoadCompatibilityModules returned false.");
                    return false;
                }

                DNSTools.ZalmeroDlgStatusConstants status;

                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor:ZalmeroEngineControl1.DlgStatusGet", DNSTools.ZalmeroDialogConstants.dgndlgNewCommandWizard.ToString());
                status = ZalmeroEngineControl1.DlgStatusGet(DNSTools.ZalmeroDialogConstants.dgndlgNewCommandWizard);
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor:ZalmeroEngineControl1.DlgStatusGet", "After DlgStatusGet");

                // Each unavailable status closes the waiting dialog and reports the reason, and
                // every one of them makes the method return false. An unknown status is only
                // logged, so the waiting dialog stays open.
                if (status != DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusAvailable)
                {
                    string statusString = "";

                    switch (status)
                    {
                        case DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusNotAvailable:
                            statusString = Glossary.GetString(4160);
                            VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", statusString);
                            this.closeDnsProgressDlg();
                            this.Invoke(this.OptionMessage, new object[] { statusString, false, true });

                            break;
                        case DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusDisabledForSpeaker:
                            statusString = Glossary.GetString(4462);
                            VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", statusString);
                            this.closeDnsProgressDlg();
                            this.Invoke(this.OptionMessage, new object[] { statusString, false, true });
                            break;

                        case DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusNotSupported:
                            statusString = Glossary.GetString(4016);
                            VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", statusString);
                            this.closeDnsProgressDlg();
                            this.Invoke(this.DNSErrorMessage, new object[] { statusString });
                            break;

                        default:
                            VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", "Unknown Dragon dialog status");
                            break;
                    }
                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", "return false");
                    return false;
                }

                this.closeDnsProgressDlg();

                // A cancel made during the wait is honoured only now, after the status check: the
                // modules are unloaded and the speaker is closed instead of showing the wizard.
                if (createNewCommandModeCancelled)
                {
                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", "Close user(createNewCommandModeCancelled is true)");
                    this.UnloadCompatibilityModules(ZalmeroEngineControl1);
                    this.speakerClose(ZalmeroEngineControl1);
                    return true;
                }

                // Cleared before DlgShow so a later speaker-changed notification is not routed as
                // a create-new-command request again.
                this.createNewCommandMode = false;

                int windowhandle = (int)this.Invoke(this.getParentWindow);

                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor:ZalmeroEngineControl1.DlgShow", DNSTools.ZalmeroDialogConstants.dgndlgNewCommandWizard.ToString());
                ZalmeroEngineControl1.DlgShow(DNSTools.ZalmeroDialogConstants.dgndlgNewCommandWizard, windowhandle, null, null);
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor:ZalmeroEngineControl1.DlgShow", "After Zalmero dialog show");

                // The first wizard shown after each module load is pulled to the front.
                // ShowWindowForeground can block this thread for up to about 12.5 seconds.
                if (firstTimeShowMyCommandsEditor)
                {
                    ShowWindowForeground(Glossary.GetString(4532));
                    firstTimeShowMyCommandsEditor = false;
                }

                string message2 = Glossary.GetString(4463);
                // Arguments (true, true) make OptionDlgMessageBox show an OK-only box and then
                // enqueue CloseUser.
                this.Invoke(this.OptionMessage, new object[] { message2, true, true });
            }
            catch (Exception ex)
            {
                // On failure the modules are unloaded first, so no compatibility module stays
                // loaded after an error.
                UnloadCompatibilityModules(ZalmeroEngineControl1);
                this.closeDnsProgressDlg();
                this.Invoke(this.DNSErrorMessage, new object[] { ex.Message });
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowMyCommandsEditor", ex.Message);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Polls for a window whose title is the given text or one of the fixed English, French,
        /// German and Spanish titles, sleeping 250 ms before each of at most 50 rounds. A null
        /// class name matches windows of any class. It returns true only when a window was found
        /// and passed to SetForegroundWindow, and false for an empty title or after the rounds run
        /// out.
        /// </summary>
        private bool ShowWindowForeground(string windowTitle)
        {
            if (String.IsNullOrEmpty(windowTitle))
            {
                return false;
            }

            bool retVal = false;
            IntPtr clientHandle = IntPtr.Zero;

            for (int idx = 0; idx < 50; idx++)
            {
                System.Threading.Thread.Sleep(250);

                clientHandle = FindWindow(null, windowTitle);
                if (clientHandle != IntPtr.Zero)
                {
                    break;
                }

                // English 
                clientHandle = FindWindow(null, "MyCommands Editor");
                if (clientHandle != IntPtr.Zero)
                {
                    break;
                }

                // French
                clientHandle = FindWindow(null, "Éditeur de commandes personnalisées");
                if (clientHandle != IntPtr.Zero)
                {
                    break;
                }

                // German
                clientHandle = FindWindow(null, "Befehlseditor");
                if (clientHandle != IntPtr.Zero)
                {
                    break;
                }

                // Spanish
                clientHandle = FindWindow(null, "Editor de comandos personales");
                if (clientHandle != IntPtr.Zero)
                {
                    break;
                }
            }
            if (clientHandle != IntPtr.Zero)
            {
                SetForegroundWindow(clientHandle);
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Does nothing unless modules are loaded. The flag is cleared only after a successful
        /// unload, so a failed unload leaves it true and a later call tries again.
        /// </summary>
        private void UnloadCompatibilityModules(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1)
        {

            if (loadCompatibilityModules)
            {
                if (ZalmeroEngineControl1 == null)
                {
                    VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "UnloadCompatibilityModules", "ZalmeroEngineControl1 is null.");
                    return;
                }

                try
                {
                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "UnloadCompatibilityModules", "UnloadCompatibilityModules");

                    ZalmeroEngineControl1.UnloadCompatibilityModules();
                    loadCompatibilityModules = false;

                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "UnloadCompatibilityModules", "After UnloadCompatibilityModules");
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "UnloadCompatibilityModules", ex.Message);
                }
            }

        }

        /// <summary>
        /// Loading is idempotent through the loadCompatibilityModules flag. Of the listed modules
        /// only MyCommands is switched on before LoadCompatibilityModules is called. The method
        /// returns false only for a null engine; a load exception is logged, yields true, and
        /// leaves the flag false.
        /// </summary>
        private bool LoadCompatibilityModules(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1)
        {
            if (loadCompatibilityModules)
            {
                return true;
            }

            if (ZalmeroEngineControl1 == null)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "LoadCompatibilityModules", "ZalmeroEngineControl1 is null.");
                return false;
            }
            try
            {
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "LoadCompatibilityModules", "LoadCompatibilityModules");

                int windowhandle = (int)this.Invoke(this.getParentWindow);

                ZalmeroEngineControl1.set_CompatibilityModule(DNSTools.ZalmeroCompatibilityModuleConstants.dgncompmoduleEditControlSupport, windowhandle, false);

                ZalmeroEngineControl1.set_CompatibilityModule(DNSTools.ZalmeroCompatibilityModuleConstants.dgncompmoduleNatText, windowhandle, false);

                ZalmeroEngineControl1.set_CompatibilityModule(DNSTools.ZalmeroCompatibilityModuleConstants.dgncompmoduleMyCommands, windowhandle, true);
                ZalmeroEngineControl1.set_CompatibilityModule(DNSTools.ZalmeroCompatibilityModuleConstants.dgncompmoduleExcel, windowhandle, false);
                ZalmeroEngineControl1.set_CompatibilityModule(DNSTools.ZalmeroCompatibilityModuleConstants.dgncompmoduleInternetExplorer, windowhandle, false);
                ZalmeroEngineControl1.set_CompatibilityModule(DNSTools.ZalmeroCompatibilityModuleConstants.dgncompmoduleWord, windowhandle, false);
                ZalmeroEngineControl1.set_CompatibilityModule(DNSTools.ZalmeroCompatibilityModuleConstants.dgncompmoduleWordPerfect, windowhandle, false);

                ZalmeroEngineControl1.LoadCompatibilityModules();

                loadCompatibilityModules = true;
                firstTimeShowMyCommandsEditor = true;
                try
                {


                    // The active state is read only for the log. If reading it throws, the thread
                    // sleeps 2000 ms before carrying on.
                    string active = ZalmeroEngineControl1.MyCommandsActiveState;

                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "LoadCompatibilityModules", "After LoadCompatibilityModules:{0}", active);

                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "LoadCompatibilityModules.MyCommandsActiveState", ex.Message);
                    System.Threading.Thread.Sleep(2000);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "LoadCompatibilityModules", ex.Message);
            }
            return true;
        }

        /// <summary>
        /// isSpeakerChanged is raised before SpeakerClose so the next ZalmeroEngine_SpeakerChanged
        /// call is processed rather than ignored. If SpeakerClose throws, the flag is lowered again
        /// and the exception is rethrown to the caller.
        /// </summary>
        private void speakerClose(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1)
        {
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            if (ZalmeroEngineControl1 == null)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "speakerClose", "ZalmeroEngineControl1 is null.");
                return;

            }
            try
            {
                this.isSpeakerChanged = true;
                ZalmeroEngineControl1.SpeakerClose();
                VRLog.Output(VRLog.LogType.Info, methodInfo, "isDragonSpeakerChanged set to true");

            }
            catch
            {
                this.isSpeakerChanged = false;
                VRLog.Output(VRLog.LogType.Error, methodInfo, "isDragonSpeakerChanged set to false");
                throw;
            }
        }

        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        private bool IsCreateNewCommandButtonEnable(bool enabled)
        {
            if (!enabled)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Order matters: cancelThread blocks until the engine thread has ended, then the module
        /// and speaker flags are reset, and only then is the engine process killed.
        /// </summary>
        private void closeDNS()
        {
            cancelThread();
            loadCompatibilityModules = false;
            openSpeakerByMyCommandsEditor = false;
            KillNatSpeakProc();
        }

        /// <summary>
        /// Axプロセス取得するメソッドです。
        /// </summary>
        /// <param name="strProcessName">プロセス名</param>
        private System.Diagnostics.Process GetProcessByName(string strProcessName)
        {
            // Returns the first process with that name, or null when none is running. Any further
            // matching processes are ignored.
            System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName(strProcessName);
            if (ps.Length > 0)
                return ps[0];
            return null;
        }

        /// <summary>
        /// Acts only when rbtRoaming becomes checked after initialisation. It first stops the
        /// engine thread through SafeAbort and then shows the roaming wizard. Setting
        /// rbtLocal.Checked here raises localModeChanged right away, which is why
        /// roamingCanelledForChangeEvent is raised just before it.
        /// </summary>
        private void control_ValueChanged(object sender, EventArgs e)
        {
            if ((sender == this.rbtRoaming) && this.rbtRoaming.Checked)
            {
                if (this.initDragon)
                {
                    SafeAbort();
                    RoamingWizard rw = new RoamingWizard(this.txtBoxRoamingDir.Text, false, false);
                    if (rw.ShowDialog() == DialogResult.OK)
                    {
                        if (rw.isModechanged)
                        {
                            // On a real mode change, the folder and mode 2 are stored and saved
                            // right away, and the trained-state checks are queued before the
                            // thread restarts.
                            this.txtBoxRoamingDir.Text = rw.RomingFolder;
                            this._objCfgWfVRDragonDM.strRoamingPath = this.txtBoxRoamingDir.Text;
                            this._objCfgWfVRDragonDM.uiRoamingMode = 2;
                            changedToRoamingMode = true;
                            WriteProfileLocOptions();
                            this.ApplySetting();
                            GetTrainingDetatils();
                        }
                        else
                        {
                            roamingCanelledForChangeEvent = true;
                            this.rbtLocal.Checked = true;
                            this.rbtRoaming.Checked = false; 
                            roamingCanelled = true;
                        }

                    }
                    else
                    {
                        roamingCanelledForChangeEvent = true;
                        this.rbtLocal.Checked = true;
                        this.rbtRoaming.Checked = false;
                        roamingCanelled = true;
                    }
                    // Whatever the wizard result, location rules are re-applied and the engine
                    // thread is restarted with a waiting dialog, because SafeAbort stopped it
                    // above.
                    this.EnableProfileLocation(this.isUserProfileLocationEnabled);
                    this.StartDNS();
                    string waitingMessage = Glossary.GetString(4002); // waiting for responce from dragon...
                    showDNSMessage(true, waitingMessage);
                }
            }
        }

        /// <summary>
        /// Shows a modal abort dialog that drives AbortDNSThread and blocks until the dialog
        /// closes. Exceptions are only logged. Dispose calls it as well.
        /// </summary>
        public void SafeAbort()
        {
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            string waitStr = Glossary.GetString(4184);
            VRLog.Output(VRLog.LogType.Info, methodInfo, waitStr);

            try
            {
                using (DNSAccessAbortDialog dnsDlg = new DNSAccessAbortDialog())
                {
                    dnsDlg.AbortDNSDelegate = new DNSAccessAbortDialog.ManageDNSThread(this.AbortDNSThread);
                    DialogResult rst = dnsDlg.ShowDialog(this.ParentForm);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, methodInfo, ex.ToString());
            }
        }

        /// <summary>
        /// Signals abort under waitSync and then waits without a timeout for the engine thread to
        /// exit. The field is cleared even when no thread was running.
        /// </summary>
        private void AbortDNSThread()
        {
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            try
            {
                if (myDNSThread != null)
                {
                    VRLog.Output(VRLog.LogType.Info, methodInfo, "Notify to Abort");
                    lock (waitSync)
                    {
                        if (this.waitAbortHandle != null)
                            this.waitAbortHandle.Set();
                    }
                    VRLog.Output(VRLog.LogType.Info, methodInfo, "Before DNS thread join");
                    this.myDNSThread.Join();
                    VRLog.Output(VRLog.LogType.Info, methodInfo, "After DNS thread join");
                }
                this.myDNSThread = null;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, methodInfo, ex.ToString());
            }
        }

        /// <summary>
        /// Signals cancellation under waitSync and then joins the thread with no timeout. It always
        /// returns true and always clears the thread field.
        /// </summary>
        public bool cancelThread()
        {
            lock (waitSync)
            {
                if (this.waitCancelHandle != null)
                    this.waitCancelHandle.Set();
            }

            if (this.myDNSThread != null)
            {
                myDNSThread.Join();
            }
            myDNSThread = null;
            return true;
        }

        /// <summary>
        /// Polls the abort event with a zero timeout and resets it when set, so one Set gives
        /// exactly one true. For example, after AbortDNSThread sets it, the first call returns true
        /// and the next returns false. A null handle is caught and reported as false.
        /// </summary>
        internal bool IsAborted()
        {
            bool rst = false;
            lock (waitSync)
            {
                try
                {
                    rst = waitAbortHandle.WaitOne(0, false);
                    if (rst)
                    {
                        VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "IsAborted", "Abort true");
                        waitAbortHandle.Reset();
                    }
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "IsAborted", ex.Message);
                }
            }

            return rst;
        }

        /// <summary>
        /// Same one-shot polling as IsAborted, applied to the cancel event set by cancelThread.
        /// </summary>
        internal bool IsCancelled()
        {
            bool rst = false;
            lock (waitSync)
            {
                try
                {
                    rst = waitCancelHandle.WaitOne(0, false);
                    if (rst)
                    {
                        VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "IsCancelled", "Cancel true");
                        waitCancelHandle.Reset();
                    }
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "IsCancelled", ex.Message);
                }
            }

            return rst;
        }

        /// <summary>
        /// Sets the cleanup event under vrEditorCleanUpSync. Dialogs call it back; before the first
        /// StartDNS the handle is null, and the resulting exception is only logged.
        /// </summary>
        public void NotifyVRManagerCleanUpFinish()
        {
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, methodInfo, "Notify VRManager CleanUp Finish");
            lock (vrEditorCleanUpSync)
            {
                try
                {
                    this.waitVRManagerCleanUpHandle.Set();
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, methodInfo, ex.Message);
                }
            }
        }
        /// <summary>
        /// Speaker を Open する　/ SpeakerTopicDictationSourceSelect を呼び出す
        /// </summary>
        private void OpenSpeaker(
            DNSTools.ZalmeroEngineControl zalmeroEngine,
            string effectiveDir,
            string speakerName,
            string speakerTopic,
            uint bkDicSrc
            )
        {

            // The speaker path is effectiveDir + "\" + speakerName. Callers pass the rule's
            // uiDicSourceRT as bkDicSrc. isSpeakerChanged is raised before the engine call so the
            // speaker-changed notification it triggers is handled, and lowered again before
            // rethrowing on failure.
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            try
            {
                VRLog.Output(VRLog.LogType.Info, methodInfo, "SpeakerTopicDictationSourceSelect speaker: " + effectiveDir + "\\" + speakerName);
                VRLog.Output(VRLog.LogType.Info, methodInfo, "SpeakerTopicDictationSourceSelect topic : " + speakerTopic);
                VRLog.Output(VRLog.LogType.Info, methodInfo, "SpeakerTopicDictationSourceSelect dicSrc: " + bkDicSrc.ToString());


                this.isSpeakerChanged = true;
                zalmeroEngine.SpeakerTopicDictationSourceSelect(effectiveDir + "\\" + speakerName,
                                                         speakerTopic,
                                                         (DNSTools.ZalmeroDictationSourceConstants)bkDicSrc);
                VRLog.Output(VRLog.LogType.Info, methodInfo, "isDragonSpeakerChanged set to true");

            }
            catch
            {
                this.isSpeakerChanged = false;
                VRLog.Output(VRLog.LogType.Error, methodInfo, "isDragonSpeakerChanged set to false");
                throw;
            }
        }

        /// <summary>
        /// Ignores notifications that this class did not start, and consumes the flag so each start
        /// handles only one notification. It always queues UpdateProfileLocation, then routes to
        /// SpeakerChanged for training first and create-new-command second, never both in one call.
        /// </summary>
        private void ZalmeroEngine_SpeakerChanged()
        {
            if (!this.isSpeakerChanged)
            {
                return;
            }
            this.isSpeakerChanged = false;

            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ZalmeroEngine_SpeakerChanged", "In");

            {
                dnsmessage par = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.UpdateProfileLocation, null);

                lock (DragonQueue.SyncRoot)
                {
                    DragonQueue.Enqueue(par);

                }
            }

            if (this.trainingMode)
            {
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ZalmeroEngine_SpeakerChanged", "trainingMode");
                this.Invoke(this.SpeakerChange);
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ZalmeroEngine_SpeakerChanged", "After trainingMode");
                // The mode is cleared only after Invoke returns, because SpeakerChanged reads
                // trainingMode and createNewCommandMode to choose its command.
                this.trainingMode = false;
            }
            else if (this.createNewCommandMode)
            {
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ZalmeroEngine_SpeakerChanged", "createNewCommandMode");
                this.Invoke(this.SpeakerChange);
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ZalmeroEngine_SpeakerChanged", "After createNewCommandMode");
                this.createNewCommandMode = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. It picks the rule, wraps it in a trainingObj with
        /// dialogtype 0, and queues CreateNewCommand or TrainingUser with the parent form's handle
        /// as owner.
        /// </summary>
        private void SpeakerChanged()
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "SpeakerChanged", "In");
            CfgWfVRUserMapRule wk = null;
            int idx = 0;
            if (!createNewCommandMode)
            {
                // In create-new-command mode, the profile chosen for the command is used instead
                // of the selected row.
                idx = this.dgvProfileMap.CurrentCell.RowIndex;
            }

            // A current cell with no row index gives up without queuing anything.
            if (idx < 0)
            {
                return;
            }
            uint dicSource = 0;
            try
            {
                // If the lookup throws, wk stays null. The exception from the second block is then
                // logged and nothing is queued.
                wk = (createNewCommandMode && this.createNewCommandProfile != null) ? this.createNewCommandProfile : (CfgWfVRUserMapRule)this._arrProfileMapList[idx];
                dicSource = wk.uiDicSourceRT;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "lnkTrain_LinkClicked_1", ex.Message);
            }

            try
            {
                if (createNewCommandMode || trainingMode)
                {
                    trainingObj dlgObj = new trainingObj(wk.strDnsProfile, wk.strVocabulary, dicSource, 0);

                    dnsmessage message;

                    if (createNewCommandMode)
                        message = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.CreateNewCommand, dlgObj, this.ParentForm.Handle);
                    else
                        message = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.TrainingUser, dlgObj, this.ParentForm.Handle);

                    lock (DragonQueue.SyncRoot)
                    {
                        DragonQueue.Enqueue(message);
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "SpeakerChanged", ex.Message);
            }
        }

        private void ZalmeroEngineControl_DialogClosed(ref DNSTools.ZalmeroDialogConstants Dialog, ref int ExitCode)
        {

        }

        /// <summary>
        /// Always closes the restart dialog first. While a restart is running it consumes
        /// IsDnsRetarating and leaves the waiting dialog open. For example, after btnRestart_Click
        /// the first call only clears the flag, and the next call closes the waiting dialog.
        /// </summary>
        internal void closeDnsProgressDlg()
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "closeDnsProgressDlg", "In");

            CloseDnsRestartDialog();

            if (this.IsDnsRetarating)
            {
                this.IsDnsRetarating = false;
                return;
            }
            else if (this.dnsAccessDlg != null && this.dnsAccessDlg.IsDisposed == false)
            {
                try
                {
                    // The dialog may belong to the UI thread while this runs on the engine thread,
                    // so Close is marshalled with Invoke when required.
                    if (dnsAccessDlg.InvokeRequired)
                    {
                        dnsAccessDlg.Invoke(new MethodInvoker(dnsAccessDlg.Close));
                    }
                    else
                    {
                        dnsAccessDlg.Close();
                    }
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "closeDnsProgressDlg", ex.Message);
                }
            }
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "closeDnsProgressDlg", "Out");
        }

        /// <summary>
        /// Closes the restart dialog from any thread, marshalling Close when required. Nothing
        /// happens when none is open or it is already disposed.
        /// </summary>
        private void CloseDnsRestartDialog()
        {
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, methodInfo, "In");

            if (this.dnsRestartDialog != null && this.dnsRestartDialog.IsDisposed == false)
            {
                try
                {
                    if (dnsRestartDialog.InvokeRequired)
                    {
                        dnsRestartDialog.Invoke(new MethodInvoker(dnsRestartDialog.Close));
                    }
                    else
                    {
                        dnsRestartDialog.Close();
                    }
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, methodInfo, ex.Message);
                }
            }

            VRLog.Output(VRLog.LogType.Info, methodInfo, "Out");
        }

        /// <summary>
        /// Enabling turns on the radios, path label and text box, then hands over to
        /// EnableProfileLocation. That call disables everything again without permission, and is
        /// the only way button1 and btnExportProfiles are re-enabled here. Disabling turns off
        /// every location control.
        /// </summary>
        private void SetControlsEnabledFunc(bool enabled)
        {
            if (enabled)
            {
                this.rbtLocal.Enabled = enabled;
                this.rbtRoaming.Enabled = enabled;
                this.lblPath.Enabled = enabled;
                this.txtBoxRoamingDir.Enabled = enabled;
                this.EnableProfileLocation(this.isUserProfileLocationEnabled);
            }
            else
            {
                this.rbtLocal.Enabled = enabled;
                this.rbtRoaming.Enabled = enabled;
                this.lblPath.Enabled = enabled;
                this.txtBoxRoamingDir.Enabled = enabled;
                this.button1.Enabled = enabled;
                this.btnExportProfiles.Enabled = enabled;
                this.lblPath.Enabled = enabled;
            }
        }

        /// <summary>
        /// Shuts the engine down in a fixed order: unload the compatibility modules, close any open
        /// speaker, then UnRegister(false). The first exception is logged and skips the remaining
        /// steps.
        /// </summary>
        private void ExitDNS(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ExitDNS", "In");
            if (ZalmeroEngineControl1 == null)
            {
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ExitDNS", "ZalmeroEngineControl1 == null");
                return;
            }
            try
            {
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ExitDNS", ZalmeroEngineControl1.Speaker);

                UnloadCompatibilityModules(ZalmeroEngineControl1);

                if (!String.IsNullOrEmpty(ZalmeroEngineControl1.Speaker))
                {
                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ExitDNS", "ZalmeroEngineControl1.SpeakerClose()");
                    this.speakerClose(ZalmeroEngineControl1);
                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ExitDNS", "After ZalmeroEngineControl1.SpeakerClose()");
                }

                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ExitDNS", "ZalmeroEngineControl1.UnRegister(false)");
                ZalmeroEngineControl1.UnRegister(false);
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ExitDNS", "After ZalmeroEngineControl1.UnRegister(false)");
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ExitDNS", ex.Message);
            }
        }

        /// <summary>
        /// Reads the topics and dictation sources of the speaker named by cmdParams.ToString() in
        /// the effective directory. The waiting dialog is closed on both success and failure, and a
        /// failure also shows the error and returns false.
        /// </summary>
        private bool SpeakeChangeCommand(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1, object cmdParams)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "SpeakeChangeCommand", "In");
            if (null == ZalmeroEngineControl1)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "SpeakeChangeCommand", "ZalmeroEngineControl1 == null");
                return false;
            }

            ArrayList Toplst = new ArrayList();
            ArrayList DictationSourceNameLst = new ArrayList();
            ArrayList DictationSourceLst = new ArrayList();

            try
            {
                string speakerDir = GetSpeakerDirectory(ZalmeroEngineControl1);

                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "SpeakeChangeCommand", "ZalmeroEngineControl1.get_Topics " + cmdParams.ToString());

                foreach (object objTopic in ZalmeroEngineControl1[speakerDir + "\\" + cmdParams.ToString()])
                {
                    Toplst.Add(objTopic.ToString());
                }
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "SpeakeChangeCommand", "After ZalmeroEngineControl1.get_Topics");

                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "SpeakeChangeCommand", "ZalmeroEngineControl1.get_DictationSources " + cmdParams.ToString());

                foreach (DNSTools.ZalmeroDictationSourceConstants source in ZalmeroEngineControl1.get_DictationSources(speakerDir + "\\" + cmdParams.ToString()))
                {
                    DictationSourceLst.Add((uint)source);

                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "SpeakeChangeCommand", "ZalmeroEngineControl1.DictationSourceNameGet " + source.ToString());
                    string strDictationSource = ZalmeroEngineControl1.DictationSourceNameGet(source);
                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "SpeakeChangeCommand", "After ZalmeroEngineControl1.DictationSourceNameGet");
                    DictationSourceNameLst.Add(strDictationSource);
                }
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "SpeakeChangeCommand", "After ZalmeroEngineControl1.get_DictationSources");

            }
            catch (Exception ex)
            {
                this.closeDnsProgressDlg();
                this.Invoke(this.DNSErrorMessage, new object[] { ex.Message });
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "SpeakeChangeCommand", ex.Message);

                return false;
            }

            this.closeDnsProgressDlg();

            return true;
        }

        /// <summary>
        /// Handles a training-open request from a trainingObj. If the speaker is missing it warns
        /// and stops. If another speaker is open it unloads the modules, closes that speaker and
        /// returns without opening, so opening happens in a later step once Speaker is empty. Every
        /// path, including a null cmdParams, returns true.
        /// </summary>
        private bool OpenSpeakerCommand(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1, object cmdParams)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "OpenSpeakerCommand", "In");
            this.profileOpenError = false;
            bool speakerVerDifference = false;
            if (cmdParams != null)
            {
                trainingObj wk = (WorkflowVRDragonDMDeatailUC.trainingObj)cmdParams;
                string effectiveDir = GetSpeakerDirectory(ZalmeroEngineControl1);

                if (IsSpeakerAvailable(ZalmeroEngineControl1, effectiveDir, wk.user) == false)
                {

                    // there is no such profile directory. Show Error Message then return. 	
                    MessageBox.Show(Glossary.GetString(4009),
                    Glossary.GetString(1028), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    closeDnsProgressDlg();
                    return true;
                }
                try
                {
                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "OpenSpeakerCommand", ZalmeroEngineControl1.Speaker);
                    if (!String.IsNullOrEmpty(ZalmeroEngineControl1.Speaker))
                    {
                        UnloadCompatibilityModules(ZalmeroEngineControl1);
                        VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "OpenSpeakerCommand", "ZalmeroEngineControl1.SpeakerClose()");
                        this.speakerClose(ZalmeroEngineControl1);
                        VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "OpenSpeakerCommand", "After ZalmeroEngineControl1.SpeakerClose()");
                        return true;
                    }

                    // checkSpeakerVersion returns true when the engine and speaker major/minor
                    // versions match, despite the variable's name.
                    speakerVerDifference = this.checkSpeakerVersion(ZalmeroEngineControl1, effectiveDir, wk.user);
                }
                catch (Exception ex)
                {
                    closeDnsProgressDlg();
                    VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "OpenSpeakerCommand", ex.Message);
                    this.Invoke(this.DNSErrorMessage, new object[] { ex.Message });
                    return true;
                }
                try
                {
                    this.OpenSpeaker(ZalmeroEngineControl1, effectiveDir, wk.user, wk.topic, wk.dicSource);
                }
                catch (Exception ex)
                {
                    this.profileOpenError = true;
                    closeDnsProgressDlg();
                    string errorMessage = "";
                    // The extra glossary line is appended only when the versions did not match or
                    // could not be read.
                    if (speakerVerDifference)
                    {
                        errorMessage = Glossary.GetString(4189) + " : " + ex.Message;
                    }
                    else
                    {
                        errorMessage = Glossary.GetString(4189) + " : " + ex.Message + Environment.NewLine + Glossary.GetString(4196);
                    }
                    VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "OpenSpeakerCommand", errorMessage);
                    this.Invoke(this.DNSErrorMessage, new object[] { errorMessage });
                }
            }
            return true;
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. Only rows whose speaker exists in speakerDir are
        /// offered. A row counts as trained when its realtime cell has no ErrorText, as set by
        /// UpdateCellTrainLink. idx points to the last default rule among the offered ones, or
        /// stays -1. For example, with A (default, missing), B and C (default), the list is [B, C]
        /// and idx is 1.
        /// </summary>
        private CfgWfVRUserMapRule OpenDragonProfileToCreateNewCommand(DNSTools.ZalmeroEngineControl zalmeroEngine, string speakerDir)
        {
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, methodInfo, "Event Occured");
            CfgWfVRUserMapRule selectedProfileMap = null;

            try
            {
                string speaker;
                List<OpenDragonProfile.Profile> profileList = new List<OpenDragonProfile.Profile>();
                int idx = -1;
                for (int i = 0; i < this._arrProfileMapList.Count; i++)
                {
                    speaker = this.dgvProfileMap.Rows[i].Cells[CLMNAME_HDRDRAGONID].Value.ToString();

                    if (IsSpeakerAvailable(zalmeroEngine,speakerDir,speaker))
                    {
                        bool isTrain;
                        if (String.IsNullOrEmpty(this.dgvProfileMap.Rows[i].Cells[CLMNAME_HDRREALTIME].ErrorText))
                        {
                            isTrain = true;
                        }
                        else
                        {
                            isTrain = false;
                        }

                        OpenDragonProfile.Profile profile = new OpenDragonProfile.Profile((CfgWfVRUserMapRule)this._arrProfileMapList[i], isTrain);
                        profileList.Add(profile);
                        if (profile.IsDefault)
                        {
                            idx = profileList.Count - 1;
                        }
                    }
                }
    

                if (profileList.Count > 0)
                {
                    using (OpenDragonProfile openDragonPro = new OpenDragonProfile(profileList, idx, false))
                    {
                        if (openDragonPro.ShowDialog() != DialogResult.OK)
                        {
                            VRLog.Output(VRLog.LogType.Info, methodInfo, "Out, Open Dragon ProfileでCancel");
                            return null;
                        }
                        selectedProfileMap = openDragonPro.SelectedProfile.CfgProfileMap;
                    }
                }
                else
                {
                    MessageBox.Show(Glossary.GetString(4584),
                    Glossary.GetString(1028), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, methodInfo, ex.ToString());
            }
            VRLog.Output(VRLog.LogType.Info, methodInfo, "Out");
            return selectedProfileMap;
        }

        /// <summary>
        /// Picks the profile for a new command. With more than one rule the user chooses on the UI
        /// thread and a cancel ends here. With exactly one rule, index 0 is used after checking
        /// that its speaker exists. The same close-then-reopen two-step flow as OpenSpeakerCommand
        /// follows.
        /// </summary>
        private bool OpenSpeakerForMyCommandsEditor(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1, object cmdParams)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "OpenSpeakerForMyCommandsEditor", "In");
            this.profileOpenError = false;
            bool speakerVerDifference = false;
            string effectiveDir = GetSpeakerDirectory(ZalmeroEngineControl1);

            CfgWfVRUserMapRule wk; 
            if (this._arrProfileMapList.Count > 1)
            {
                wk = (CfgWfVRUserMapRule)this.Invoke(this.openDragonProfileDialog, new object[] { ZalmeroEngineControl1, effectiveDir });
                if (wk == null) // canceled
                {
                    closeDnsProgressDlg();
                    return true;
                }

            }
            else
            {
                wk = (CfgWfVRUserMapRule)this._arrProfileMapList[0];
                if (IsSpeakerAvailable(ZalmeroEngineControl1, effectiveDir, wk.strDnsProfile) == false)
                {
                    
                    // there is no such profile directory. Show Error Message then return. 	
                    MessageBox.Show(Glossary.GetString(4584),
                    Glossary.GetString(1028), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    closeDnsProgressDlg();
                    return true;
                }
            }

            this.createNewCommandProfile = wk;
            try
            {
                // Training state is read before any speaker is opened or closed, so
                // ShowMyCommandsEditor can refuse untrained profiles later.
                this.isTrainedProfile = ZalmeroEngineControl1.get_SpeakerDictationSourceTrained(effectiveDir + "\\" + wk.strDnsProfile, (DNSTools.ZalmeroDictationSourceConstants)wk.uiDicSourceRT);

                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "OpenSpeakerForMyCommandsEditor", ZalmeroEngineControl1.Speaker);
                if (!String.IsNullOrEmpty(ZalmeroEngineControl1.Speaker))
                {
                    UnloadCompatibilityModules(ZalmeroEngineControl1);
                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "OpenSpeakerForMyCommandsEditor", "ZalmeroEngineControl1.SpeakerClose()");
                    this.speakerClose(ZalmeroEngineControl1);
                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "OpenSpeakerForMyCommandsEditor", "After ZalmeroEngineControl1.SpeakerClose()");
                    return true;
                }

                speakerVerDifference = this.checkSpeakerVersion(ZalmeroEngineControl1, effectiveDir, wk.strDnsProfile);
            }
            catch (Exception ex)
            {
                closeDnsProgressDlg();
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "OpenSpeakerForMyCommandsEditor", ex.Message);
                this.Invoke(this.DNSErrorMessage, new object[] { ex.Message });
                return true;
            }

            try
            {
                this.OpenSpeaker(ZalmeroEngineControl1, effectiveDir, wk.strDnsProfile, wk.strVocabulary, wk.uiDicSourceRT);
                this.openSpeakerByMyCommandsEditor = true;
            }
            catch (Exception ex)
            {
                this.profileOpenError = true;
                closeDnsProgressDlg();
                string errorMessage = "";
                if (speakerVerDifference)
                {
                    errorMessage = Glossary.GetString(4189) + " : " + ex.Message;
                }
                else
                {
                    errorMessage = Glossary.GetString(4189) + " : " + ex.Message + Environment.NewLine + Glossary.GetString(4196);
                }
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "OpenSpeakerForMyCommandsEditor", errorMessage);
                this.Invoke(this.DNSErrorMessage, new object[] { errorMessage });
            }

            return true;
        }

        /// <summary>
        /// Compares only major and minor versions; build and engine class are read but not
        /// compared. For example, engine 10.2 against speaker 10.2 of another build returns true,
        /// while 10.2 against 10.1 returns false. A null engine, empty arguments or any exception
        /// give false.
        /// </summary>
        private bool checkSpeakerVersion(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1, string speakerDirectory, string speaker)
        {
            if (ZalmeroEngineControl1 == null)
                return false;
            if (String.IsNullOrEmpty(speakerDirectory) || String.IsNullOrEmpty(speaker))
                return false;
            try
            {
                short vmmajor = 0;
                short vmminor = 0;
                short vmbuild = 0;

                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "checkSpeakerVersion", "ZalmeroEngineControl1.GetEngineVersion");
                ZalmeroEngineControl1.GetEngineVersion(ref vmmajor, ref vmminor, ref vmbuild);

                short smajor = 0;
                short sminor = 0;
                short sbuild = 0;
                short engineClass = 0;

                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "checkSpeakerVersion", "ZalmeroEngineControl1.SpeakerGetVersion");
                ZalmeroEngineControl1.SpeakerGetVersion(speakerDirectory + "\\" + speaker, ref smajor, ref sminor, ref sbuild, ref engineClass);

                string debugMsg = "Major:" + smajor.ToString() + " Minor:" + sminor.ToString();
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "checkSpeakerVersion", debugMsg);

                if (vmmajor == smajor && vmminor == sminor)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "checkSpeakerVersion", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Turns the roaming user option off, lists speakers in the default speaker directory and
        /// replaces _arrSpeakerList. An empty list only warns. On failure it warns, disables the
        /// location controls and returns false, and errors from those Invoke calls are swallowed.
        /// </summary>
        private bool ChangeToLocalMode(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1)
        {

            ArrayList _newUserlst = new ArrayList();

            ArrayList Tmplst = new ArrayList();

            Tmplst.Clear();
            try
            {
                ZalmeroEngineControl1.set_RoamingUserOption(DNSTools.ZalmeroRoamingUserOptionConstants.dgnruoptionRoamingUserOn, false);
                foreach (object spk in ZalmeroEngineControl1.get_SpeakersInDirectory(OptionManagement.VRDragonUtil.DefaultSpeakerDirectoryEx(ZalmeroEngineControl1)))
                {
                    _newUserlst.Add(spk.ToString());
                }
                this._arrSpeakerList.Clear();
                this._arrSpeakerList.AddRange(_newUserlst);

                if (this._arrSpeakerList.Count == 0)
                {
                    this.Invoke(this.DNSWarningMessage, new object[] { Glossary.GetString(4183) });
                }

                this.Invoke(this.setControlsEnabled, new object[] { true });
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ChangeToLocalMode", ex.Message);
                try
                {
                    this.Invoke(this.DNSWarningMessage, new object[] { Glossary.GetString(4180) });
                    this.Invoke(this.setControlsEnabled, new object[] { false });
                }
                catch
                {
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the training state into the queued cell through Invoke. It clears ErrorText when
        /// the source is trained, sets the train-error text when it is not, and sets the not-found
        /// text when the directory or speaker is missing. It always returns true, and a null
        /// cmdParams does nothing.
        /// </summary>
        private bool UpdateCellTrainLink(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1, object cmdParams)
        {
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, methodInfo, "In");
            bool istrainedSpeakerTopicDictation = false;
            if (cmdParams != null)
            {
                CellTrainingCheckObj wk = (CellTrainingCheckObj)cmdParams;
                try
                {
                    string effectiveDir = GetSpeakerDirectory(ZalmeroEngineControl1);
                    
                    if (Directory.Exists(effectiveDir) && IsSpeakerAvailable(ZalmeroEngineControl1,effectiveDir,wk.user))
                    {
                        istrainedSpeakerTopicDictation = ZalmeroEngineControl1.get_SpeakerDictationSourceTrained(effectiveDir + "\\" + wk.user, (DNSTools.ZalmeroDictationSourceConstants)wk.dicSource);

                        string errorText = (istrainedSpeakerTopicDictation == false) ? this.trainProfileToolTipTrainErrorText : string.Empty;
                        this.Invoke(new MethodInvoker(delegate { wk.cell.ErrorText = errorText; }));

                        return true;
                    }
                    else
                    {
                        istrainedSpeakerTopicDictation = false;
                        this.Invoke(new MethodInvoker(delegate { wk.cell.ErrorText = this.trainProfileToolTipProfileNotFoundErrorText; }));
                    }

                    VRLog.Output(VRLog.LogType.Info, methodInfo, "After call ");

                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, methodInfo, ex.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Uses an exact, case-sensitive ordinal match, so "UserA" does not match "usera". Any
        /// engine or cast exception is logged and reported as not available.
        /// </summary>
        private bool IsSpeakerAvailable(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1, string speakerDirectory, string dnsProfileName)
        {
            try
            {
                foreach (object oneName in ZalmeroEngineControl1.get_SpeakersInDirectory(speakerDirectory))
                {
                    if (string.Equals((string)oneName, dnsProfileName, StringComparison.Ordinal))
                        return true;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), "Check speaker availability", ex);
            }

            return false;
        }

        /// <summary>
        /// Handles two steps like ShowMyCommandsEditor. With no open speaker it opens the requested
        /// one, unless an earlier open failed or training was cancelled, and returns true. The
        /// dialog is shown on a later call, once Speaker is set.
        /// </summary>
        private bool ShowTrainingDialog(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1, IntPtr pHandler, object cmdParams)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowTrainingDialog", "In");

            if (ZalmeroEngineControl1 == null)
            {
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowTrainingDialog", "ZalmeroEngineControl1 == null");
                return false;
            }
            if (cmdParams == null)
            {
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowTrainingDialog", "cmdParams == null");
                return false;
            }
            trainingObj wk = (trainingObj)cmdParams;

            try
            {
                if (String.IsNullOrEmpty(ZalmeroEngineControl1.Speaker)) //i.e., Dragon user profile has not been opened yet
                {
                    if (this.profileOpenError)
                    {
                        return true;
                    }
                    else
                    {
                        string effectiveDir = GetSpeakerDirectory(ZalmeroEngineControl1);
                        if (!this.trainingModeCancelled)
                        {
                            this.OpenSpeaker(ZalmeroEngineControl1, effectiveDir, wk.user, wk.topic, wk.dicSource);
                        }
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                this.closeDnsProgressDlg();
                this.Invoke(this.DNSErrorMessage, new object[] { ex.Message });
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowTrainingDialog", ex.Message);

                return false;
            }

            try
            {
                IntPtr Handler = pHandler;
                DNSTools.ZalmeroDlgStatusConstants status;
                DNSTools.ZalmeroDialogConstants dlgtype = DNSTools.ZalmeroDialogConstants.dgndlgAudioSetupWizard;

                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "dialogtype", wk.dialogtype.ToString());
                // 1 selects the general training dialog; every other value, including the 0 from a
                // link click, selects the audio setup wizard.
                if (wk.dialogtype == 1)
                {
                    dlgtype = DNSTools.ZalmeroDialogConstants.dgndlgGeneralTraining_Obsolete;
                }
                else
                {
                    dlgtype = DNSTools.ZalmeroDialogConstants.dgndlgAudioSetupWizard;
                }


                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ZalmeroEngineControl1.DlgStatusGet", dlgtype.ToString());
                status = ZalmeroEngineControl1.DlgStatusGet(dlgtype);
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ZalmeroEngineControl1.DlgStatusGet", "After DlgStatusGet");

                // Each unavailable status closes the waiting dialog and shows an error, and all of
                // them make the method return false. An unknown status is only logged and leaves
                // the waiting dialog open.
                if (status != DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusAvailable)
                {
                    string statusString = "";

                    switch (status)
                    {
                        case DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusNotAvailable:
                            statusString = Glossary.GetString(4014);
                            VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowTrainingDialog", statusString);
                            this.closeDnsProgressDlg();
                            this.Invoke(this.DNSErrorMessage, new object[] { statusString });

                            break;
                        case DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusDisabledForSpeaker:
                            statusString = Glossary.GetString(4015);
                            VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowTrainingDialog", statusString);
                            this.closeDnsProgressDlg();
                            this.Invoke(this.DNSErrorMessage, new object[] { statusString });
                            break;

                        case DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusNotSupported:
                            statusString = Glossary.GetString(4016);
                            VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowTrainingDialog", statusString);
                            this.closeDnsProgressDlg();
                            this.Invoke(this.DNSErrorMessage, new object[] { statusString });
                            break;

                        default:
                            VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowTrainingDialog", "Unknown Dragon dialog status");
                            break;
                    }
                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowTrainingDialog", "return false");
                    return false;
                }

                this.closeDnsProgressDlg();

                // A cancel from the waiting dialog is honoured only here, after the status check:
                // the speaker is closed and no dialog is shown.
                if (this.trainingModeCancelled)
                {
                    VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ZalmeroEngineControl1.DlgShow", "Close user(trainingModeCancelled is true)");
                    this.speakerClose(ZalmeroEngineControl1);
                    this.trainingMode = false;
                    return true;
                }

                this.trainingMode = false;

                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ZalmeroEngineControl1.DlgShow", dlgtype.ToString());
                ZalmeroEngineControl1.DlgShow(dlgtype, (int)Handler, null, null);
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ZalmeroEngineControl1.DlgShow", "After Zalmero dialog show");


                if (dlgtype == DNSTools.ZalmeroDialogConstants.dgndlgGeneralTraining_Obsolete)
                {
                    // After general training, OptionMessage with (true, true) shows an OK box and
                    // then queues CloseUser.
                    string message = string.Format(Glossary.GetString(4060), Glossary.GetString(3705) + Glossary.GetString(4063));
                    this.Invoke(this.OptionMessage, new object[] { message, true, true });
                }
                else
                {
                    string message = "";
                    bool iscloseUser = false;

                    // After the audio wizard, the arguments are passed by position, so the local
                    // isOKButtonOnly (true) lands in OptionDlgMessageBox's iscloseUser parameter.
                    // When general training is available the result is an OK/Cancel box, where OK
                    // queues general training and Cancel queues CloseUser. Otherwise an OK box is
                    // shown and CloseUser is queued.
                    if ((ZalmeroEngineControl1.DlgStatusGet(DNSTools.ZalmeroDialogConstants.dgndlgGeneralTraining_Obsolete) == DNSTools.ZalmeroDlgStatusConstants.dgndlgstatusAvailable))
                    {
                        iscloseUser = false;
                        message = string.Format(Glossary.GetString(4060), Glossary.GetString(4062)) + Environment.NewLine + Environment.NewLine + Glossary.GetString(4059);
                    }
                    else
                    {
                        iscloseUser = true;
                        message = string.Format(Glossary.GetString(4060), Glossary.GetString(3705) + Glossary.GetString(4063));
                    }
                    bool isOKButtonOnly = true;
                    this.Invoke(this.OptionMessage, new object[] { message, isOKButtonOnly, iscloseUser });
                }


            }
            catch (Exception ex)
            {
                this.closeDnsProgressDlg();
                this.Invoke(this.DNSErrorMessage, new object[] { ex.Message });
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "ShowTrainingDialog", ex.Message);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the engine object and registers it with dgnregNoTrayMic. It returns false when
        /// either step fails; the out value is null if creation failed and an unregistered instance
        /// if Register failed.
        /// </summary>
        private bool InitDNSThread(out DNSTools.ZalmeroEngineControl ZalmeroEngineControl1)
        {
            ZalmeroEngineControl1 = null;
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "InitDNSThread", "In");

            // Create DNS Object.
            try
            {
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "InitDNSThread", " new DNSTools.ZalmeroEngineControl()");
                ZalmeroEngineControl1 = new DNSTools.ZalmeroEngineControl();
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "InitDNSThread", " After new DNSTools.ZalmeroEngineControl()");
            }
            catch
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "InitDNSThread", "Cannot initialize Dragon objects");
                return false;
            }

            try
            {
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "InitDNSThread", " ZalmeroEngineControl1.Register");
                ZalmeroEngineControl1.Register(DNSTools.ZalmeroRegisterConstants.dgnregNoTrayMic);
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "InitDNSThread", " After ZalmeroEngineControl1.Register");
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "InitDNSThread", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces _arrSpeakerList with the speakers in the effective profile directory. An empty
        /// result only warns. On failure it warns, disables the location controls and returns
        /// false.
        /// </summary>
        private bool setRoamingUsers(DNSTools.ZalmeroEngineControl zalmeroEngineControl)
        {
            string speakerDirectory = "";

            ArrayList _newUserlst = new ArrayList();
            ArrayList Tmplst = new ArrayList();
            Tmplst.Clear();
            try
            {
                speakerDirectory = ZalmeroHelper.GetEffectiveProfileDirectory(zalmeroEngineControl);
                foreach (object spk in zalmeroEngineControl.get_SpeakersInDirectory(speakerDirectory))
                {
                    _newUserlst.Add(spk.ToString());
                }
                this._arrSpeakerList.Clear();
                this._arrSpeakerList.AddRange(_newUserlst);
                if (this._arrSpeakerList.Count == 0)
                {
                    this.Invoke(this.DNSWarningMessage, new object[] { Glossary.GetString(4183) });
                }

                this.Invoke(this.setControlsEnabled, new object[] { true });
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "setRoamingUsers", ex.Message);
                try
                {
                    this.Invoke(this.DNSWarningMessage, new object[] { Glossary.GetString(4180) });
                    this.Invoke(this.setControlsEnabled, new object[] { false });
                }
                catch
                {
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same listing as setRoamingUsers, followed by reconciliation with userBeforeExport. When
        /// that speaker is gone, the train link is disabled and refreshed; when it is still
        /// present, setUser reselects it on the UI thread, and failures there are only logged.
        /// </summary>
        private bool UpdateRoamingUsers(DNSTools.ZalmeroEngineControl zalmeroEngineControl)
        {
            string speakerDirectory = "";

            ArrayList _newUserlst = new ArrayList();
            ArrayList Tmplst = new ArrayList();
            Tmplst.Clear();
            try
            {
                speakerDirectory = ZalmeroHelper.GetEffectiveProfileDirectory(zalmeroEngineControl);
                foreach (object spk in zalmeroEngineControl.get_SpeakersInDirectory(speakerDirectory))
                {
                    _newUserlst.Add(spk.ToString());
                }
                this._arrSpeakerList.Clear();
                this._arrSpeakerList.AddRange(_newUserlst);

                if (this._arrSpeakerList.Count == 0)
                {
                    this.Invoke(this.DNSWarningMessage, new object[] { Glossary.GetString(4183) });
                }
                this.Invoke(this.setControlsEnabled, new object[] { true });

                if (!this._arrSpeakerList.Contains(userBeforeExport))
                {
                    //Avoid a cross thread error when a user is open and roaming user list has been updated.
                    try
                    {
                        this.Invoke(this.EnableTrainlink, new object[] { false });
                        this.Invoke(this.UpdateTrainlink, new object[] { true });
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "UpdateRoamingUsers", ex.Message);
                try
                {
                    this.Invoke(this.DNSWarningMessage, new object[] { Glossary.GetString(4180) });
                    this.Invoke(this.setControlsEnabled, new object[] { false });
                }
                catch
                {
                }
                return false;
            }
            try
            {
                if (this._arrSpeakerList.Contains(userBeforeExport))
                {
                    this.Invoke(this.setUser, new object[] { userBeforeExport });
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "SpeakeChangeCommand", ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Without permission every location control is disabled, whatever the argument. With
        /// permission the radios follow the argument, and the path controls follow it only while
        /// roaming is checked; in local mode they keep their state.
        /// </summary>
        private void EnableProfileLocation(bool enable)
        {
            if (!this.isUserProfileLocationEnabled)
            {
                this.rbtLocal.Enabled = false;
                this.rbtRoaming.Enabled = false;
                this.btnExportProfiles.Enabled = false;
                this.button1.Enabled = false;
                this.lblPath.Enabled = false;
                this.txtBoxRoamingDir.Enabled = false;
            }
            else
            {
                this.rbtLocal.Enabled = enable;
                this.rbtRoaming.Enabled = enable;
                if (rbtRoaming.Checked)
                {
                    this.btnExportProfiles.Enabled = enable;
                    this.button1.Enabled = enable;
                    this.lblPath.Enabled = enable;
                    this.txtBoxRoamingDir.Enabled = enable;
                }
            }
        }

        /// <summary>
        /// Location changes are allowed only for an administrator whose current Windows identity
        /// name equals the logon user name, compared case-insensitively.
        /// </summary>
        private bool IsEnableUserProfileLocation()
        {
            if (!CommonMethods.IsAnAdministrator())
            {
                return false;
            }

            //Check if the current Windows user is the logged on user
            string curUserName = CommonMethods.GetLogonUserName();
            if (String.Compare(WindowsIdentity.GetCurrent().Name, curUserName, true) != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Bound to locationchange. Checking the radio buttons raises their CheckedChanged
        /// handlers, so control_ValueChanged and localModeChanged run under the same initDragon
        /// rules as a user click. In roaming mode the location is saved twice, once after the path
        /// is set and once below.
        /// </summary>
        private void enableProfileLoc(string roamDir, bool isRoaming)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "enableProfileLoc", "In : isRoaming " + isRoaming.ToString());
            if (isRoaming)
            {
                //Change location setting to roaming
                this.rbtLocal.Checked = false;
                this.rbtRoaming.Checked = true;
                this.txtBoxRoamingDir.Text = roamDir;

                WriteProfileLocOptions();
            }
            else
            {
                this.rbtRoaming.Checked = false;
                this.rbtLocal.Checked = true;
            }
            WriteProfileLocOptions();

            this.EnableProfileLocation(this.isUserProfileLocationEnabled);

            ApplySetting();
        }

        /// <summary>
        /// Error box owned by the parent form, captioned with a glossary string.
        /// </summary>
        private void DNSMessageBox(string msg)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "DNSMessageBox", msg);
            MessageBox.Show(this.ParentForm, msg, Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void DNSWarnMessageBox(string msg)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "DNSWarnMessageBox", msg);
            MessageBox.Show(this.ParentForm, msg, Glossary.GetString(1028), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// With iscloseUser false it only shows an info box. With iscloseUser true and OK-only, it
        /// shows the box and then queues CloseUser. With OK/Cancel, Cancel queues CloseUser and OK
        /// queues general training (dialogtype 1) for the current row with trainingMode raised.
        /// With no current row, nothing is queued.
        /// </summary>
        private void OptionDlgMessageBox(string msg, bool iscloseUser, bool isOKButtonOnly)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "OptionDlgMessageBox", msg);
            if (iscloseUser == true)
            {
                if (isOKButtonOnly == true)
                {

                    MessageBox.Show(this.ParentForm, msg, Glossary.GetString(3971), MessageBoxButtons.OK, MessageBoxIcon.None);

                    dnsmessage message = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.CloseUser, null);
                    lock (DragonQueue.SyncRoot)
                    {
                        DragonQueue.Enqueue(message);
                    }
                }
                else
                {
                    if (MessageBox.Show(this.ParentForm, msg, Glossary.GetString(3971), MessageBoxButtons.OKCancel, MessageBoxIcon.None) == DialogResult.Cancel)
                    {
                        dnsmessage message = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.CloseUser, null);
                        lock (DragonQueue.SyncRoot)
                        {
                            DragonQueue.Enqueue(message);
                        }
                    }
                    else
                    {
                        CfgWfVRUserMapRule wk = null;
                        uint dicSource = 0;

                        if (this._arrProfileMapList != null &&
                            this.dgvProfileMap.CurrentCell != null)
                        {
                            int idx = this.dgvProfileMap.CurrentCell.RowIndex;
                            if (idx < 0)
                            {
                                return;
                            }

                            try
                            {
                                wk = (CfgWfVRUserMapRule)this._arrProfileMapList[idx];
                                dicSource = wk.uiDicSourceRT;
                            }
                            catch (Exception ex)
                            {
                                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "OptionDlgMessageBox", ex.Message);
                            }
                        }
                        else
                        {
                            return;
                        }

                        this.trainingMode = true;
                        WorkflowVRDragonDMDeatailUC.trainingObj wk2 = new WorkflowVRDragonDMDeatailUC.trainingObj(wk.strDnsProfile, wk.strVocabulary, dicSource, 1);
                        dnsmessage message2 = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.TrainingUser, wk2, this.ParentForm.Handle);
                        lock (DragonQueue.SyncRoot)
                        {
                            DragonQueue.Enqueue(message2);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this.ParentForm, msg, Glossary.GetString(3971), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Queues ChangedToLocalMode only for a user-driven switch after initialisation. The
        /// waiting dialog appears only while the engine thread is alive. The suppression flag is
        /// cleared on any rbtLocal change event, so it silences exactly one event.
        /// </summary>
        private void localModeChanged(object sender, EventArgs e)
        {
            if (sender == this.rbtLocal)
            {
                if (this.rbtLocal.Checked && this.initDragon && !this.roamingCanelledForChangeEvent)
                {
                    dnsmessage message = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.ChangedToLocalMode, null);
                    lock (DragonQueue.SyncRoot)
                    {
                        DragonQueue.Enqueue(message);
                    }

                    if (this.myDNSThread != null && this.myDNSThread.IsAlive)
                    {
                        string waitingMessage = Glossary.GetString(4002); // waiting for responce from dragon...			
                        showDNSMessage(false, waitingMessage);
                    }
                }

                if (this.roamingCanelledForChangeEvent)
                {
                    this.roamingCanelledForChangeEvent = false;
                }
            }
        }

        /// <summary>
        /// Stops the engine thread and runs the roaming wizard in export mode. A mode change stores
        /// the new folder; an OK without a mode change clears userBeforeExport and raises
        /// updateRoamingUsers. The thread is restarted with a waiting dialog even if the wizard was
        /// cancelled.
        /// </summary>
        private void btnExportProfiles_Click(object sender, EventArgs e)
        {
            this.SafeAbort();
            RoamingWizard rw = new RoamingWizard(this.txtBoxRoamingDir.Text, true, false);
            if (rw.ShowDialog() == DialogResult.OK)
            {
                if (rw.isModechanged)
                {
                    this.txtBoxRoamingDir.Text = rw.RomingFolder;
                    changedToRoamingMode = true;
                }
                else
                {
                    this.userBeforeExport = "";
                    this.updateRoamingUsers = true;

                }
            }
            this.StartDNS();
            string waitingMessage = Glossary.GetString(4002); // waiting for responce from dragon...
            showDNSMessage(true, waitingMessage);
        }

        /// <summary>
        /// Runs the roaming wizard in folder-browse mode and stores the folder only on a mode
        /// change. As with export, the engine thread is always restarted afterwards.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.SafeAbort();
            RoamingWizard rw = new RoamingWizard(this.txtBoxRoamingDir.Text, false, true);
            if (rw.ShowDialog() == DialogResult.OK)
            {
                if (rw.isModechanged)
                {
                    this.txtBoxRoamingDir.Text = rw.RomingFolder;
                    changedToRoamingMode = true;
                }
            }
            this.StartDNS();
            string waitingMessage = Glossary.GetString(4002); // waiting for responce from dragon...
            showDNSMessage(true, waitingMessage);
        }

        /// <summary>
        /// IsDnsRetarating is raised before the restart dialog opens so closeDnsProgressDlg leaves
        /// the waiting dialog alone during the restart. The dialog drives closeDNS, StartDNS and
        /// the cleanup notification through its delegates. The flag is lowered here only on an
        /// exception; otherwise closeDnsProgressDlg clears it.
        /// </summary>
        private void btnRestart_Click(object sender, EventArgs e)
        {
            IsDnsRetarating = true;
            try
            {
                using (DNSAccessRestartDialog dnsDlg = dnsRestartDialog = new DNSAccessRestartDialog())
                {
                    dnsRestartDialog.CloseDNSDelegate = new DNSAccessRestartDialog.ManageDNSThread(this.closeDNS);
                    dnsRestartDialog.StartDNSDelegate = new DNSAccessRestartDialog.StartDNSThread(this.StartDNS);
                    dnsRestartDialog.NotifyDNSCleanUpFinishDelegate = new DNSAccessRestartDialog.ManageDNSThread(this.NotifyVRManagerCleanUpFinish);

                    dnsRestartDialog.ShowDialog(this.ParentForm);
                }
            }
            catch (Exception ex)
            {
                IsDnsRetarating = false;
                MethodBase methodInfo = MethodInfo.GetCurrentMethod();
                VRLog.Output(VRLog.LogType.Error, methodInfo, ex.ToString());
            }
            dnsRestartDialog = null;
        }

        /// <summary>
        /// Kills the first process found with that name. If it cannot be killed, the exception is
        /// swallowed.
        /// </summary>
        public void KillNatSpeakProc()
        {
            //processが存在しない場合、該当処理をしない。
            System.Diagnostics.Process psKillTarget = GetProcessByName("natspeak");
            if (psKillTarget != null)
            {
                try
                {
                    psKillTarget.Kill();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The export info icon is visible exactly while btnExportProfiles is enabled.
        /// </summary>
        private void EnableChanged(object sender, EventArgs e)
        {
            if (this.btnExportProfiles.Enabled)
            {
                this.exportPic.Visible = true;
            }
            else
            {
                this.exportPic.Visible = false;
            }
        }

        /// <summary>
        /// Turning on chkSameCPU after initialisation shows an informational box. Both engine
        /// checkboxes then mark the page as changed.
        /// </summary>
        private void OncheckedChanged(object sender, EventArgs e)
        {
            if (sender == this.chkSameCPU)
            {
                if (this.chkSameCPU.Checked && this.initDragon)
                {
                    string msg = Glossary.GetString(4190);
                    msg = string.Format(msg, Glossary.GetString(1028));
                    MessageBox.Show(this.ParentForm, msg, Glossary.GetString(3971), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            this.ApplySetting();
        }

        private void onJumpBtnClicked(object sender, EventArgs e)
        {
            this.OnChangeCategory(null, null, this._strReturnCategory, this._strReturnSubCategory, null);
        }

        private void exportToolTip_MouseEnter(object sender, EventArgs e)
        {
            this.toolTipDns.SetToolTip(this.exportPic, Glossary.GetString(4004));
        }

        private void exportToolTip_MouseLeave(object sender, EventArgs e)
        {
            this.toolTipDns.RemoveAll();
        }

        /// <summary>
        /// Requires at least one rule and an aligned grid. createNewCommandMode is raised before
        /// the request is queued, so the speaker change it causes is routed as a new-command flow.
        /// A cancel-capable waiting dialog is shown only while the engine thread is alive.
        /// </summary>
        private void btnCreateNewCommand_Click(object sender, EventArgs e)
        {
            MethodBase methodInfo = MethodInfo.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Info, methodInfo, "Event Occured");

            if (this._arrProfileMapList.Count == 0)
            {
                VRLog.Output(VRLog.LogType.Error, methodInfo, "Out, this._arrProfileMapList.Count == 0");
                return;
            }
            if (this._arrProfileMapList.Count != this.dgvProfileMap.RowCount)
            {
                VRLog.Output(VRLog.LogType.Error, methodInfo, "Out, this._arrProfileMapList.Count != this.dgvProfileMap.RowCount");
                return;
            }

            this.createNewCommandMode = true;
            try
            {
                dnsmessage message = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.CreateNewCommandModeUserChanged, null);
                lock (DragonQueue.SyncRoot)
                {
                    DragonQueue.Enqueue(message);
                }

                if (this.myDNSThread != null && this.myDNSThread.IsAlive)
                {
                    string waitingMessage = Glossary.GetString(4002); // waiting for responce from dragon...			
                    showDNSMessage(true, waitingMessage);
                }

            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, methodInfo, "Enqueue to dragon queue", ex.Message);
            }
        }

        /// <summary>
        /// Requires at least one rule and an aligned grid. The dialog is seeded with the profile
        /// name of rule 0, the position SetProfileAsDefault moves the default to.
        /// </summary>
        private void btnAssignUserCommands_Click(object sender, EventArgs e)
        {
            if (this._arrProfileMapList.Count == 0)
            {
                VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), "Out, this._arrProfileMapList.Count == 0");
                return;
            }
            if (this._arrProfileMapList.Count != this.dgvProfileMap.RowCount)
            {
                VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), "Out, this._arrProfileMapList.Count != this.dgvProfileMap.RowCount");
                return;
            }

            VRLog.Output(VRLog.LogType.Info, MethodInfo.GetCurrentMethod(), "WorkflowVRDRagonDMDetailUC", "Event Occured");
            try
            {
                if (this._objCfgWfVRDragonDM != null)
                {
                    string DnsProfileName = ((CfgWfVRUserMapRule)this._arrProfileMapList[0]).strDnsProfile;

                    using (WorkflowVRUserCommandSetting vrUserCommandSettingDLG = new WorkflowVRUserCommandSetting(
                        this._objCfgWfVRDragonDM, this._arrProfileMapList, DnsProfileName))
                    {
                        if (vrUserCommandSettingDLG.ShowDialog() == DialogResult.OK)
                        {
                            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "btnAssignUserCommands_Click", "vrUserCommandSettingDLG.ShowDialog() returned OK.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Info, MethodInfo.GetCurrentMethod(), ex.Message);
            }

            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "btnAssignUserCommands_Click", "Out");
        }

        /// <summary>
        /// The return-link button is shown or hidden on request of the option dialog through these
        /// overrides.
        /// </summary>
        public override void ShowLinkReturnButton()
        {
            this.jumpBtn.Show();
        }

        public override void HideLinkReturnButton()
        {
            this.jumpBtn.Hide();
        }

        /// <summary>
        /// Appends an empty row and fills it through SetRowToDataGrid, so the new row index equals
        /// the list index of a rule appended at the same time.
        /// </summary>
        private static void AddRowToDataGrid(DataGridView dt, string DragonID, string Vocabulary,
            string DicSourceRT, string DicSourceBG, string AuthorID)
        {
            int rowIndex = dt.Rows.Add();

            SetRowToDataGrid(dt, rowIndex, DragonID, Vocabulary,
            DicSourceRT, DicSourceBG, AuthorID);
        }

        /// <summary>
        /// Writes the five values by position. That order matches the column order set in
        /// InitializeComponent: profile, vocabulary, realtime source, background source, author ID.
        /// A negative index is ignored.
        /// </summary>
        private static void SetRowToDataGrid(DataGridView dt, int idx, string DragonID, string Vocabulary,
            string DicSourceRT, string DicSourceBG, string AuthorID)
        {
            if (idx < 0) return;
            int c = 0;

            dt.Rows[idx].Cells[c++].Value = DragonID;
            dt.Rows[idx].Cells[c++].Value = Vocabulary;
            dt.Rows[idx].Cells[c++].Value = DicSourceRT;
            dt.Rows[idx].Cells[c++].Value = DicSourceBG;
            dt.Rows[idx].Cells[c++].Value = AuthorID;
        }

        /// <summary>
        /// While VR is running, isNodda is false and the grid and every button are disabled.
        /// Otherwise Add stays enabled below MaxProfileMapListCount entries (9 rules enabled, 10
        /// disabled), and Modify and Remove need a selected row.
        /// </summary>
        private void SetEnabledButton()
        {
            bool isNodda = true;

            if (DragonSpeech.IsVRRunning())
            {
                isNodda = false;
            }

            this.dgvProfileMap.Enabled = isNodda;

            bool addEnabled = false;

            if (isNodda && this._arrProfileMapList != null)
            {
                if (this._arrProfileMapList.Count >= MaxProfileMapListCount)
                {
                    addEnabled = false;
                }
                else
                {
                    addEnabled = true;
                }

            }
            this.btnAdd.Enabled = addEnabled;

            bool isRowSelected = false;
            isRowSelected = this.dgvProfileMap.SelectedRows.Count > 0 ? true : false;
            this.btnModify.Enabled = isNodda && isRowSelected;
            this.btnRemove.Enabled = isNodda && isRowSelected;

            bool setDefaultEnabled = false;

            int rowIndex;

            if (isNodda &&
                this._arrProfileMapList != null &&
                this.dgvProfileMap.CurrentCell != null &&
                this._arrProfileMapList.Count > 0)
            {
                rowIndex = this.dgvProfileMap.CurrentCell.RowIndex;
                // Set-as-default is offered only when the current row's rule is not already marked
                // uiDefault == 1.
                setDefaultEnabled = ((((CfgWfVRUserMapRule)this._arrProfileMapList[rowIndex]).uiDefault == 1) ? false : true);
            }

            this.btnSetAsDefault.Enabled = setDefaultEnabled;


            bool setPromptForEnabled = false;

            if (isNodda && this._arrProfileMapList != null)
            {
                // The prompt option needs more than one rule; the two command buttons need at
                // least one.
                setPromptForEnabled = this._arrProfileMapList.Count > 1 ? true : false;
            }

            this.chkPromptFor.Enabled = setPromptForEnabled;


            bool CreateNewCommandEnabled = false;

            if (isNodda && this._arrProfileMapList != null)
            {
                CreateNewCommandEnabled = this._arrProfileMapList.Count >0 ? true : false;
            }
            this.btnCreateNewCommand.Enabled = CreateNewCommandEnabled;

            bool AssignUserCommandsEnabled = false;

            if (isNodda && this._arrProfileMapList != null)
            {
                AssignUserCommandsEnabled = this._arrProfileMapList.Count > 0 ? true : false;
            }
            this.btnAssignUserCommands.Enabled = AssignUserCommandsEnabled;


        }

        /// <summary>
        /// Runs on the UI thread through Invoke. A select index of -1 tells the dialog no existing
        /// rule is being edited. On OK the new rule is appended to the list and the grid together,
        /// so both stay aligned, and the page is marked as changed.
        /// </summary>
        private void ShowProfileMapDialogForADD(List<dnsprofile> speakerList, List<string> authorIDList)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "ShowProfileMapDialogForADD", "In");
            
            using(ProfileMapDialogDM dlg = new ProfileMapDialogDM(speakerList, authorIDList) )
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ProfileMapList = this._arrProfileMapList;
                dlg.ProfileMapListSelectIndex = -1;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    OptionManagement.CfgWfVRUserMapRule wk = new OptionManagement.CfgWfVRUserMapRule();

                    wk.strAuthorID = dlg.AuthorID;
                    wk.strDnsProfile = dlg.DragonID;
                    wk.strVocabulary = dlg.Vocabulary;
                    wk.uiDicSourceRT = dlg.uiDicSourceRT;
                    wk.strDicSourceRT = dlg.DicSourceRTStr;
                    wk.uiDicSourceBG = dlg.uiDicSourceBK;
                    wk.strDicSourceBG = dlg.DicSourceBKStr;

                    this._arrProfileMapList.Add(wk);

                    AddRowToDataGrid(this.dgvProfileMap,
                            dlg.DragonID,
                            dlg.Vocabulary,
                            dlg.DicSourceRTStr,
                            dlg.DicSourceBKStr,
                            dlg.AuthorID);

                    SetEnabledButton();
                    ApplySetting();
                }
            }
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDragonDMDeatailUC", "ShowProfileMapDialogForADD", "End");
        }


        /// <summary>
        /// Edits the rule under the current cell. If its profile no longer exists in the speaker
        /// list, a warning is shown and nothing changes. On OK the grid row and the same rule
        /// object are updated in place and stored back at the same index.
        /// </summary>
        private void ShowProfileMapDialogForModify(List<dnsprofile> speakerList, List<string> authorIDList)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDragonDMDeatailUC", "ShowProfileMapDialogForModify", "In");
            
            using(ProfileMapDialogDM dlg = new ProfileMapDialogDM(speakerList,authorIDList))
            {
                OptionManagement.CfgWfVRUserMapRule wk = null;
                int idx = this.dgvProfileMap.CurrentCell.RowIndex;

                wk = (CfgWfVRUserMapRule)this._arrProfileMapList[idx];

                bool isFound = false;

                foreach (dnsprofile speakerInf in speakerList)
                {
                    if (String.Equals(wk.strDnsProfile, speakerInf.speakername, StringComparison.Ordinal))
                    {
                        isFound = true;
                        break;
                    }
                }

                if (!isFound)
                {
                    MessageBox.Show(Glossary.GetString(4009),
                    Glossary.GetString(1028), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                dlg.DragonID = wk.strDnsProfile;
                dlg.Vocabulary = wk.strVocabulary;
                dlg.DicSourceRTStr = wk.strDicSourceRT;
                dlg.DicSourceBKStr = wk.strDicSourceBG;
                dlg.AuthorID = wk.strAuthorID;
                dlg.ProfileMapList = _arrProfileMapList;
                dlg.ProfileMapListSelectIndex = idx;
                if (dlg.ShowDialog() == DialogResult.OK)
                {

                    SetRowToDataGrid(this.dgvProfileMap,
                                     idx,
                                     dlg.DragonID,
                                     dlg.Vocabulary,
                                     dlg.DicSourceRTStr,
                                     dlg.DicSourceBKStr,
                                     dlg.AuthorID);

                    if (wk != null)
                    {
                        wk.strAuthorID = dlg.AuthorID;
                        wk.strDnsProfile = dlg.DragonID;
                        wk.uiDicSourceRT = dlg.uiDicSourceRT;
                        wk.strDicSourceRT = dlg.DicSourceRTStr;
                        wk.uiDicSourceBG = dlg.uiDicSourceBK;
                        wk.strDicSourceBG = dlg.DicSourceBKStr;
                        wk.strVocabulary = dlg.Vocabulary;
                        this._arrProfileMapList[idx] = wk;
                    }
                    ApplySetting();
                }
            }
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDragonDMDeatailUC", "ShowProfileMapDialogForModify", "End");
        }

        /// <summary>
        /// Builds one dnsprofile per speaker from its dictation sources and topics, then opens the
        /// add dialog on the UI thread. Any engine failure shows a warning from the calling thread
        /// and returns false.
        /// </summary>
        private bool showAddDialog(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1)
        {
            List<dnsprofile> speakerList = new List<dnsprofile>();
            string effectiveDir;
            try
            {
                effectiveDir = GetSpeakerDirectory(ZalmeroEngineControl1);

                foreach (object speaker in ZalmeroEngineControl1.get_SpeakersInDirectory(effectiveDir))
                {
                    List<string> DicSourceList = new List<string>();
                    List<string> DicSourceRTList = new List<string>();

                    List<uint> uiDicSourceList = new List<uint>();
                    List<uint> uiDicSourceRTList = new List<uint>();

                    foreach (DNSTools.ZalmeroDictationSourceConstants source in ZalmeroEngineControl1.get_DictationSources(effectiveDir + "\\" + speaker.ToString()))
                    {
                        uiDicSourceList.Add((uint)source);
                        uiDicSourceRTList.Add((uint)source);
                        string strDictationSource = ZalmeroEngineControl1.DictationSourceNameGet(source);
                        DicSourceList.Add(strDictationSource);
                        DicSourceRTList.Add(strDictationSource);
                    }

                    List<string> lstVocabulary = new List<string>();

                    foreach (object objTopic in ZalmeroEngineControl1[effectiveDir + "\\" + speaker.ToString()])
                    {
                        lstVocabulary.Add(objTopic.ToString());
                    }
                    dnsprofile dnsProfile = new dnsprofile(speaker.ToString(), lstVocabulary, uiDicSourceList, DicSourceList, uiDicSourceRTList, DicSourceRTList);
                    speakerList.Add(dnsProfile);
                }

                this.Invoke(this.ShowProfileMapDialogAdd, new object[] { speakerList, this._authorIDList });

            }
            catch (Exception)
            {
                // プロファイルの情報を読み込めませんでした
                MessageBox.Show(Glossary.GetString(4008),
                Glossary.GetString(1159),
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same data gathering as showAddDialog, opening the modify dialog instead. Failures are
        /// logged under the name showAddDialog and reported with the same warning.
        /// </summary>
        private bool showModifyDialog(DNSTools.ZalmeroEngineControl ZalmeroEngineControl1)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDragonDMDeatailUC", "showModifyDialog", "In");
            List<dnsprofile> speakerList = new List<dnsprofile>();
            string effectiveDir;
            try
            {
                effectiveDir = GetSpeakerDirectory(ZalmeroEngineControl1);

                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDragonDMDeatailUC", "ZalmeroEngineControl1.get_SpeakersInDirectory", effectiveDir);
                DNSTools.ZalmeroStrings allSpeakers = ZalmeroEngineControl1.get_SpeakersInDirectory(effectiveDir);
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDragonDMDeatailUC", "ZalmeroEngineControl1.get_SpeakersInDirectory", "After get_SpeakersInDirectory");

                foreach (object speaker in allSpeakers)
                {
                    List<string> DicSourceList = new List<string>();
                    List<string> DicSourceRTList = new List<string>();

                    List<uint> uiDicSourceList = new List<uint>();
                    List<uint> uiDicSourceRTList = new List<uint>();

                    foreach (DNSTools.ZalmeroDictationSourceConstants source in ZalmeroEngineControl1.get_DictationSources(effectiveDir + "\\" + speaker.ToString()))
                    {
                        uiDicSourceList.Add((uint)source);
                        uiDicSourceRTList.Add((uint)source);
                        string strDictationSource = ZalmeroEngineControl1.DictationSourceNameGet(source);
                        DicSourceList.Add(strDictationSource);
                        DicSourceRTList.Add(strDictationSource);
                    }
                    List<string> lstVocabulary = new List<string>();

                    foreach (object objTopic in ZalmeroEngineControl1[effectiveDir + "\\" + speaker.ToString()])
                    {
                        lstVocabulary.Add(objTopic.ToString());
                    }


                    dnsprofile dnsProfile = new dnsprofile(speaker.ToString(), lstVocabulary, uiDicSourceList, DicSourceList, uiDicSourceRTList, DicSourceRTList);
                    speakerList.Add(dnsProfile);
                }

                this.Invoke(this.ShowProfileMapDialogModify, new object[] { speakerList, this._authorIDList });
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDragonDMDeatailUC", "showAddDialog", ex.Message);

                // プロファイルの情報を読み込めませんでした
                MessageBox.Show(Glossary.GetString(4008),
                Glossary.GetString(1159), 
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Button states depend on the selection, so they are recomputed on every selection change.
        /// </summary>
        private void dgvProfileMap_SelectionChanged(object sender, EventArgs e)
        {
            SetEnabledButton();
        }

        /// <summary>
        /// Queues AddToMapList and shows a waiting dialog without a cancel option while the engine
        /// thread is alive. With no live thread the request simply stays queued.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "btnAdd_Click", "Event occured");
            try
            {
                dnsmessage message = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.AddToMapList, null);
                lock (DragonQueue.SyncRoot)
                {
                    DragonQueue.Enqueue(message);
                }
                if (this.myDNSThread != null && this.myDNSThread.IsAlive)
                {
                    string waitingMessage = Glossary.GetString(4002); // waiting for responce from dragon...			
                    showDNSMessage(false, waitingMessage);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "btnAdd_Click", ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as btnAdd_Click, with ModifyMapList.
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDragonDMDeatailUC", "btnModify_Click", "Event occured");
            try
            {
                dnsmessage message = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.ModifyMapList, null);
                lock (DragonQueue.SyncRoot)
                {
                    DragonQueue.Enqueue(message);
                }
                if (this.myDNSThread != null && this.myDNSThread.IsAlive)
                {
                    string waitingMessage = Glossary.GetString(4002); // waiting for responce from dragon...			
                    showDNSMessage(false, waitingMessage);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "WorkflowVRDragonDMDeatailUC", "btnModify_Click", ex.Message);
            }
        }

        /// <summary>
        /// After the user confirms, the row and the rule at the same index are removed together to
        /// keep them aligned, and the page is marked as changed.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDragonDMDeatailUC", "btnRemove_Click", "Event occured");
            if (MessageBox.Show(Glossary.GetString(3795),
            Glossary.GetString(1169), 
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDragonDMDeatailUC", "btnRemove_Click", "Cancelled");
                return;
            }

            int idx = this.dgvProfileMap.CurrentCell.RowIndex;
            this.dgvProfileMap.Rows.RemoveAt(idx);
            this._arrProfileMapList.RemoveAt(idx);

            SetEnabledButton();

            ApplySetting();

            // Once the list is empty, Modify and Remove are disabled explicitly as well.
            if (this._arrProfileMapList.Count == 0)
            {
                this.btnModify.Enabled = false;
                this.btnRemove.Enabled = false;
            }
        }

        /// <summary>
        /// Button states are recomputed whenever the page is shown or hidden.
        /// </summary>
        private void WorkflowVRDragonDMDeatailUC_VisibleChanged(object sender, EventArgs e)
        {
            SetEnabledButton();
        }

        /// <summary>
        /// Only clicks on the clmHdrRealtime link column start training, and the row comes from the
        /// current cell. Training mode is raised and the cancel and new-command flags are reset
        /// before TrainingModeUserChanged is queued with dialogtype 0, which selects the audio
        /// setup wizard.
        /// </summary>
        private void dgvProfileMap_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (((DataGridView)sender).Columns[e.ColumnIndex].Name == CLMNAME_HDRREALTIME)
            {
                uint dicSrc = 0;
                CfgWfVRUserMapRule wk = null;
                if (this._arrProfileMapList != null && this.dgvProfileMap.CurrentCell != null)
                {
                    int idx = this.dgvProfileMap.CurrentCell.RowIndex;
                    if (idx < 0)
                    {
                        return;
                    }

                    try
                    {
                        wk = (CfgWfVRUserMapRule)this._arrProfileMapList[idx];
                        dicSrc = wk.uiDicSourceRT;
                    }

                    catch (Exception ex)
                    {
                        VRLog.Output(VRLog.LogType.Error, "WorkflowVRDRagonDMDetailUC", "lnkTrain_LinkClicked_1", ex.Message);
                    }
                }
                else
                {
                    return;
                }

                this.trainingMode = true;
                this.trainingModeCancelled = false;
                this.createNewCommandMode = false;
                trainingObj wk2 = new trainingObj(wk.strDnsProfile, wk.strVocabulary, dicSrc, 0);
                dnsmessage message = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.TrainingModeUserChanged, wk2);

                lock (DragonQueue.SyncRoot)
                {
                    DragonQueue.Enqueue(message);
                }
                if (this.myDNSThread != null && this.myDNSThread.IsAlive)
                {
                    string waitingMessage = Glossary.GetString(4002); // waiting for responce from dragon...			
                    showDNSMessage(true, waitingMessage);
                }
                VRLog.Output(VRLog.LogType.Info, "WorkflowVRDRagonDMDetailUC", "lnkTrain_LinkClicked_1", "Out");
            }
        }

        /// <summary>
        /// Queues a clone of the current rule, or null when no row is current, so the original rule
        /// is not changed while the request waits. SetProfileAsDefault then reorders the list. No
        /// waiting dialog is shown.
        /// </summary>
        private void btnSetAsDefault_Click(object sender, EventArgs e)
        {
            VRLog.Output(VRLog.LogType.Info, "WorkflowVRDragonDMDeatailUC", "btnSetAsDefault_Click", "Event occured");

            DataGridView map = this.dgvProfileMap;

            CfgWfVRUserMapRule wk = null;
            if (this._arrProfileMapList != null && map.CurrentCell != null)
            {
                int rowIndex = this.dgvProfileMap.CurrentCell.RowIndex;
                wk = (CfgWfVRUserMapRule)this._arrProfileMapList[rowIndex];
                wk = wk.Clone();
            }

            try
            {
                dnsmessage message = new dnsmessage(WorkflowVRDragonDMDeatailUC.DNSCommandList.SetAsDefault, wk);

                lock (DragonQueue.SyncRoot)
                {
                    DragonQueue.Enqueue(message);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), "failed", ex);
                return;
            }
        }

        /// <summary>
        /// Queues a trained-state check for every rule, but only when the list is non-empty and
        /// aligned with the grid.
        /// </summary>
        private void GetTrainingDetatils()
        {

            if (this._arrProfileMapList.Count == 0)
            {
                VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), "Out, this._arrProfileMapList.Count == 0");
                return;
            }
            if (this._arrProfileMapList.Count != this.dgvProfileMap.RowCount)
            {
                VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), "Out, this._arrProfileMapList.Count != this.dgvProfileMap.RowCount");
                return;
            }
            for (int i = 0; i < this._arrProfileMapList.Count; i++)
            {
                EnqueueTrainingCheck(i);
            }
        }

        /// <summary>
        /// Runs for every cell paint, so it bails out early on an empty or misaligned list. It sets
        /// the train tooltip on realtime link cells and shows the default icon on the profile cell
        /// of the rule with uiDefault == 1. The icon is updated only while the grid has a current
        /// cell.
        /// </summary>
        private void dgvProfileMap_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView sendGrid = (DataGridView)sender;
            {
                if (this._arrProfileMapList.Count == 0)
                {
                    VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), "Out, this._arrProfileMapList.Count == 0");
                    return;
                }
                if (this._arrProfileMapList.Count != dgvProfileMap.RowCount)
                {
                    VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), "Out, this._arrProfileMapList.Count != this.dgvProfileMap.RowCount");
                    return;
                }

                if (e.ColumnIndex == sendGrid.Columns[CLMNAME_HDRREALTIME].Index)
                {
                    if (e.Value != null)
                    {
                        DataGridViewLinkCell cell = (DataGridViewLinkCell)sendGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        cell.ToolTipText = this.trainProfileToolTipText;
                    }
                }

                if (e.ColumnIndex == sendGrid.Columns[CLMNAME_HDRDRAGONID].Index)
                {
                    if (e.Value != null)
                    {
                        if (this._arrProfileMapList != null && sendGrid.CurrentCell != null)
                        {
                            DataGridViewCell cell = sendGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            int rowInd = e.RowIndex;
                            try
                            {
                                if (((CfgWfVRUserMapRule)this._arrProfileMapList[rowInd]).uiDefault == 1)
                                {
                                    ((DataGridViewIconTextCell2)cell).IconImage = GUIResourceLib.Accessor.GetImage("Index_on_Customize");
                                }
                                else
                                {
                                    ((DataGridViewIconTextCell2)cell).IconImage = null;
                                }
                            }
                            catch (Exception ex)
                            {
                                VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), ex.Message);
                                return;
                            }
                        }
                    }
                }


            }
        }

        /// <summary>
        /// Changing the prompt option only marks the page as changed; the value is stored by
        /// WriteBackOptions.
        /// </summary>
        private void chkPromptFor_CheckedChanged(object sender, EventArgs e)
        {
            this.ApplySetting();
        }

        /// <summary>
        /// SafeAbort runs for both disposing and finalizing calls. It shows the modal abort dialog
        /// and waits for the engine thread before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            SafeAbort();
            base.Dispose(disposing);
        }

        #endregion

        #region 画面デザイン

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer layout. The Columns.AddRange order fixes the positional indexes used by
        /// SetRowToDataGrid, and ColumnHeaderRowCount = 2 matches the two-row header built in
        /// SetControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpDNSProfile = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.grpProfileMap = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.btnSetAsDefault = new System.Windows.Forms.Button();
            this.chkPromptFor = new System.Windows.Forms.CheckBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.dgvProfileMap = new DSS.GUIControlLib.OptionDialog.CustomHeaderDataGridView();
            this.clmhdrDragonID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmHdrVocabulary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmHdrRealtime = new System.Windows.Forms.DataGridViewLinkColumn();
            this.clmBackground = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmhdrAuthorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpDragonUseCommands = new System.Windows.Forms.GroupBox();
            this.btnAssignUserCommands = new System.Windows.Forms.Button();
            this.btnCreateNewCommand = new System.Windows.Forms.Button();
            this.lblDragonUserCommands = new System.Windows.Forms.Label();
            this.grpUserMode = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.exportPic = new System.Windows.Forms.PictureBox();
            this.btnExportProfiles = new System.Windows.Forms.Button();
            this.jumpBtn = new System.Windows.Forms.PictureBox();
            this.rbtRoaming = new System.Windows.Forms.RadioButton();
            this.rbtLocal = new System.Windows.Forms.RadioButton();
            this.txtBoxRoamingDir = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.lblPath = new System.Windows.Forms.Label();
            this.grpDNSConfig = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.btnRestart = new System.Windows.Forms.Button();
            this.chkSameCPU = new System.Windows.Forms.CheckBox();
            this.chkRestartAlways = new System.Windows.Forms.CheckBox();
            this.infoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTipDns = new System.Windows.Forms.ToolTip(this.components);
            this.grpDNSProfile.SuspendLayout();
            this.grpProfileMap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfileMap)).BeginInit();
            this.grpDragonUseCommands.SuspendLayout();
            this.grpUserMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jumpBtn)).BeginInit();
            this.grpDNSConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDNSProfile
            // 
            this.grpDNSProfile.Controls.Add(this.grpProfileMap);
            this.grpDNSProfile.Controls.Add(this.grpDragonUseCommands);
            this.grpDNSProfile.Controls.Add(this.grpUserMode);
            this.grpDNSProfile.ExecudeControls = new System.Collections.ArrayList();
            this.grpDNSProfile.Location = new System.Drawing.Point(16, 8);
            this.grpDNSProfile.Name = "grpDNSProfile";
            this.grpDNSProfile.Size = new System.Drawing.Size(585, 563);
            this.grpDNSProfile.TabIndex = 0;
            this.grpDNSProfile.TabStop = false;
            // 
            // grpProfileMap
            // 
            this.grpProfileMap.Controls.Add(this.btnSetAsDefault);
            this.grpProfileMap.Controls.Add(this.chkPromptFor);
            this.grpProfileMap.Controls.Add(this.btnAdd);
            this.grpProfileMap.Controls.Add(this.lblNote);
            this.grpProfileMap.Controls.Add(this.btnRemove);
            this.grpProfileMap.Controls.Add(this.btnModify);
            this.grpProfileMap.Controls.Add(this.dgvProfileMap);
            this.grpProfileMap.ExecudeControls = new System.Collections.ArrayList();
            this.grpProfileMap.Location = new System.Drawing.Point(8, 163);
            this.grpProfileMap.Name = "grpProfileMap";
            this.grpProfileMap.Size = new System.Drawing.Size(567, 294);
            this.grpProfileMap.TabIndex = 1;
            this.grpProfileMap.TabStop = false;
            this.grpProfileMap.Text = "grpProfileMap";
            // 
            // btnSetAsDefault
            // 
            this.btnSetAsDefault.Location = new System.Drawing.Point(15, 220);
            this.btnSetAsDefault.Name = "btnSetAsDefault";
            this.btnSetAsDefault.Size = new System.Drawing.Size(179, 23);
            this.btnSetAsDefault.TabIndex = 2;
            this.btnSetAsDefault.Text = "btnSetAsDefault";
            this.btnSetAsDefault.UseVisualStyleBackColor = true;
            this.btnSetAsDefault.Click += new System.EventHandler(this.btnSetAsDefault_Click);
            // 
            // chkPromptFor
            // 
            this.chkPromptFor.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkPromptFor.Enabled = false;
            this.chkPromptFor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkPromptFor.Location = new System.Drawing.Point(19, 252);
            this.chkPromptFor.Name = "chkPromptFor";
            this.chkPromptFor.Size = new System.Drawing.Size(538, 35);
            this.chkPromptFor.TabIndex = 6;
            this.chkPromptFor.Text = "chkPromptFor\r\n2";
            this.chkPromptFor.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkPromptFor.UseVisualStyleBackColor = true;
            this.chkPromptFor.CheckedChanged += new System.EventHandler(this.chkPromptFor_CheckedChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(215, 220);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(110, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(9, 21);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(548, 47);
            this.lblNote.TabIndex = 0;
            this.lblNote.Text = "lblNote\r\n@\r\n@";
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(447, 220);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(110, 23);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnModify
            // 
            this.btnModify.Enabled = false;
            this.btnModify.Location = new System.Drawing.Point(331, 220);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(110, 23);
            this.btnModify.TabIndex = 4;
            this.btnModify.Text = "btnModify";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // dgvProfileMap
            // 
            this.dgvProfileMap.AllowUserToAddRows = false;
            this.dgvProfileMap.AllowUserToDeleteRows = false;
            this.dgvProfileMap.AllowUserToResizeRows = false;
            this.dgvProfileMap.BackgroundColor = System.Drawing.Color.White;
            this.dgvProfileMap.ColumnHeaderBorderStyle = DSS.GUIControlLib.OptionDialog.CustomHeaderDataGridView.HeaderCellBorderStyle.DoubleLine;
            this.dgvProfileMap.ColumnHeaderRowCount = 2;
            this.dgvProfileMap.ColumnHeaderRowHeight = 17;
            this.dgvProfileMap.ColumnHeadersHeight = 36;
            this.dgvProfileMap.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvProfileMap.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmhdrDragonID,
            this.clmHdrVocabulary,
            this.clmHdrRealtime,
            this.clmBackground,
            this.clmhdrAuthorID});
            this.dgvProfileMap.Location = new System.Drawing.Point(15, 71);
            this.dgvProfileMap.MultiSelect = false;
            this.dgvProfileMap.Name = "dgvProfileMap";
            this.dgvProfileMap.RowHeadersVisible = false;
            this.dgvProfileMap.RowTemplate.Height = 21;
            this.dgvProfileMap.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProfileMap.Size = new System.Drawing.Size(542, 143);
            this.dgvProfileMap.StandardTab = true;
            this.dgvProfileMap.TabIndex = 1;
            this.dgvProfileMap.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProfileMap_CellContentClick);
            this.dgvProfileMap.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvProfileMap_CellFormatting);
            this.dgvProfileMap.SelectionChanged += new System.EventHandler(this.dgvProfileMap_SelectionChanged);
            // 
            // clmhdrDragonID
            // 
            cellStyle.ForeColor = System.Drawing.Color.Black;
            this.clmhdrDragonID.DefaultCellStyle = cellStyle;
            this.clmhdrDragonID.Frozen = true;
            this.clmhdrDragonID.HeaderText = "clmhdrDragonID";
            this.clmhdrDragonID.Name = "clmhdrDragonID";
            this.clmhdrDragonID.ReadOnly = true;
            this.clmhdrDragonID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmhdrDragonID.Width = 108;
            // 
            // clmHdrVocabulary
            // 
            this.clmHdrVocabulary.Frozen = true;
            this.clmHdrVocabulary.HeaderText = "clmHdrVocabulary";
            this.clmHdrVocabulary.Name = "clmHdrVocabulary";
            this.clmHdrVocabulary.ReadOnly = true;
            this.clmHdrVocabulary.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmHdrVocabulary.Width = 108;
            // 
            // clmHdrRealtime
            // 
            this.clmHdrRealtime.Frozen = true;
            this.clmHdrRealtime.HeaderText = "clmHdrRealtime";
            this.clmHdrRealtime.Name = "clmHdrRealtime";
            this.clmHdrRealtime.ReadOnly = true;
            this.clmHdrRealtime.Width = 108;
            // 
            // clmBackground
            // 
            this.clmBackground.Frozen = true;
            this.clmBackground.HeaderText = "clmBackground";
            this.clmBackground.Name = "clmBackground";
            this.clmBackground.ReadOnly = true;
            this.clmBackground.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmBackground.Width = 108;
            // 
            // clmhdrAuthorID
            // 
            this.clmhdrAuthorID.Frozen = true;
            this.clmhdrAuthorID.HeaderText = "clmhdrAuthorID";
            this.clmhdrAuthorID.Name = "clmhdrAuthorID";
            this.clmhdrAuthorID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmhdrAuthorID.Width = 108;
            // 
            // grpDragonUseCommands
            // 
            this.grpDragonUseCommands.Controls.Add(this.btnAssignUserCommands);
            this.grpDragonUseCommands.Controls.Add(this.btnCreateNewCommand);
            this.grpDragonUseCommands.Controls.Add(this.lblDragonUserCommands);
            this.grpDragonUseCommands.Location = new System.Drawing.Point(9, 463);
            this.grpDragonUseCommands.Name = "grpDragonUseCommands";
            this.grpDragonUseCommands.Size = new System.Drawing.Size(566, 90);
            this.grpDragonUseCommands.TabIndex = 2;
            this.grpDragonUseCommands.TabStop = false;
            this.grpDragonUseCommands.Text = "grpDragonUseCommands";
            // 
            // btnAssignUserCommands
            // 
            this.btnAssignUserCommands.Enabled = false;
            this.btnAssignUserCommands.Location = new System.Drawing.Point(204, 62);
            this.btnAssignUserCommands.Name = "btnAssignUserCommands";
            this.btnAssignUserCommands.Size = new System.Drawing.Size(250, 23);
            this.btnAssignUserCommands.TabIndex = 2;
            this.btnAssignUserCommands.Text = "btnAssignUserCommands";
            this.btnAssignUserCommands.UseVisualStyleBackColor = true;
            this.btnAssignUserCommands.Click += new System.EventHandler(this.btnAssignUserCommands_Click);
            // 
            // btnCreateNewCommand
            // 
            this.btnCreateNewCommand.Enabled = false;
            this.btnCreateNewCommand.Location = new System.Drawing.Point(13, 62);
            this.btnCreateNewCommand.Name = "btnCreateNewCommand";
            this.btnCreateNewCommand.Size = new System.Drawing.Size(180, 23);
            this.btnCreateNewCommand.TabIndex = 1;
            this.btnCreateNewCommand.Text = "btnCreateNewCommand";
            this.btnCreateNewCommand.UseVisualStyleBackColor = true;
            this.btnCreateNewCommand.Click += new System.EventHandler(this.btnCreateNewCommand_Click);
            // 
            // lblDragonUserCommands
            // 
            this.lblDragonUserCommands.Location = new System.Drawing.Point(13, 22);
            this.lblDragonUserCommands.Name = "lblDragonUserCommands";
            this.lblDragonUserCommands.Size = new System.Drawing.Size(543, 37);
            this.lblDragonUserCommands.TabIndex = 0;
            this.lblDragonUserCommands.Text = "lblDragonUserCommands";
            // 
            // grpUserMode
            // 
            this.grpUserMode.Controls.Add(this.exportPic);
            this.grpUserMode.Controls.Add(this.btnExportProfiles);
            this.grpUserMode.Controls.Add(this.jumpBtn);
            this.grpUserMode.Controls.Add(this.rbtRoaming);
            this.grpUserMode.Controls.Add(this.rbtLocal);
            this.grpUserMode.Controls.Add(this.txtBoxRoamingDir);
            this.grpUserMode.Controls.Add(this.button1);
            this.grpUserMode.Controls.Add(this.lblPath);
            this.grpUserMode.ExecudeControls = new System.Collections.ArrayList();
            this.grpUserMode.Location = new System.Drawing.Point(7, 17);
            this.grpUserMode.Name = "grpUserMode";
            this.grpUserMode.Size = new System.Drawing.Size(568, 143);
            this.grpUserMode.TabIndex = 0;
            this.grpUserMode.TabStop = false;
            this.grpUserMode.Text = "grpUserMode";
            // 
            // exportPic
            // 
            this.exportPic.Location = new System.Drawing.Point(194, 114);
            this.exportPic.Name = "exportPic";
            this.exportPic.Size = new System.Drawing.Size(26, 22);
            this.exportPic.TabIndex = 9;
            this.exportPic.TabStop = false;
            this.exportPic.Visible = false;
            this.exportPic.MouseEnter += new System.EventHandler(this.exportToolTip_MouseEnter);
            this.exportPic.MouseLeave += new System.EventHandler(this.exportToolTip_MouseLeave);
            // 
            // btnExportProfiles
            // 
            this.btnExportProfiles.Enabled = false;
            this.btnExportProfiles.Location = new System.Drawing.Point(39, 114);
            this.btnExportProfiles.Name = "btnExportProfiles";
            this.btnExportProfiles.Size = new System.Drawing.Size(149, 23);
            this.btnExportProfiles.TabIndex = 5;
            this.btnExportProfiles.Text = "btnExportProfiles";
            this.btnExportProfiles.UseVisualStyleBackColor = true;
            this.btnExportProfiles.EnabledChanged += new System.EventHandler(this.EnableChanged);
            this.btnExportProfiles.Click += new System.EventHandler(this.btnExportProfiles_Click);
            // 
            // jumpBtn
            // 
            this.jumpBtn.Location = new System.Drawing.Point(531, 20);
            this.jumpBtn.Name = "jumpBtn";
            this.jumpBtn.Size = new System.Drawing.Size(21, 31);
            this.jumpBtn.TabIndex = 8;
            this.jumpBtn.TabStop = false;
            this.jumpBtn.Click += new System.EventHandler(this.onJumpBtnClicked);
            // 
            // rbtRoaming
            // 
            this.rbtRoaming.AutoSize = true;
            this.rbtRoaming.Location = new System.Drawing.Point(13, 45);
            this.rbtRoaming.Name = "rbtRoaming";
            this.rbtRoaming.Size = new System.Drawing.Size(90, 19);
            this.rbtRoaming.TabIndex = 1;
            this.rbtRoaming.TabStop = true;
            this.rbtRoaming.Text = "rbtRoaming";
            this.rbtRoaming.UseVisualStyleBackColor = true;
            this.rbtRoaming.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
            // 
            // rbtLocal
            // 
            this.rbtLocal.AutoSize = true;
            this.rbtLocal.Location = new System.Drawing.Point(13, 20);
            this.rbtLocal.Name = "rbtLocal";
            this.rbtLocal.Size = new System.Drawing.Size(69, 19);
            this.rbtLocal.TabIndex = 0;
            this.rbtLocal.TabStop = true;
            this.rbtLocal.Text = "rbtLocal";
            this.rbtLocal.UseVisualStyleBackColor = true;
            this.rbtLocal.CheckedChanged += new System.EventHandler(this.localModeChanged);
            // 
            // txtBoxRoamingDir
            // 
            this.txtBoxRoamingDir.BackColor = System.Drawing.SystemColors.Control;
            this.txtBoxRoamingDir.Enabled = false;
            this.txtBoxRoamingDir.Location = new System.Drawing.Point(39, 87);
            this.txtBoxRoamingDir.Name = "txtBoxRoamingDir";
            this.txtBoxRoamingDir.ReadOnly = true;
            this.txtBoxRoamingDir.Size = new System.Drawing.Size(486, 21);
            this.txtBoxRoamingDir.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(527, 85);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(36, 69);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(45, 15);
            this.lblPath.TabIndex = 2;
            this.lblPath.Text = "lblPath";
            // 
            // grpDNSConfig
            // 
            this.grpDNSConfig.Controls.Add(this.btnRestart);
            this.grpDNSConfig.Controls.Add(this.chkSameCPU);
            this.grpDNSConfig.Controls.Add(this.chkRestartAlways);
            this.grpDNSConfig.ExecudeControls = new System.Collections.ArrayList();
            this.grpDNSConfig.Location = new System.Drawing.Point(16, 576);
            this.grpDNSConfig.Name = "grpDNSConfig";
            this.grpDNSConfig.Size = new System.Drawing.Size(585, 82);
            this.grpDNSConfig.TabIndex = 1;
            this.grpDNSConfig.TabStop = false;
            this.grpDNSConfig.Text = "grpDNSConfig";
            // 
            // btnRestart
            // 
            this.btnRestart.Location = new System.Drawing.Point(411, 26);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(160, 23);
            this.btnRestart.TabIndex = 3;
            this.btnRestart.Text = "btnRestart";
            this.btnRestart.UseVisualStyleBackColor = true;
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // chkSameCPU
            // 
            this.chkSameCPU.AutoSize = true;
            this.chkSameCPU.Location = new System.Drawing.Point(15, 56);
            this.chkSameCPU.Name = "chkSameCPU";
            this.chkSameCPU.Size = new System.Drawing.Size(104, 19);
            this.chkSameCPU.TabIndex = 2;
            this.chkSameCPU.Text = "chkSameCPU";
            this.chkSameCPU.UseVisualStyleBackColor = true;
            this.chkSameCPU.CheckedChanged += new System.EventHandler(this.OncheckedChanged);
            // 
            // chkRestartAlways
            // 
            this.chkRestartAlways.AutoSize = true;
            this.chkRestartAlways.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkRestartAlways.Location = new System.Drawing.Point(15, 26);
            this.chkRestartAlways.Name = "chkRestartAlways";
            this.chkRestartAlways.Size = new System.Drawing.Size(123, 19);
            this.chkRestartAlways.TabIndex = 1;
            this.chkRestartAlways.Text = "chkRestartAlways";
            this.chkRestartAlways.UseVisualStyleBackColor = true;
            this.chkRestartAlways.CheckedChanged += new System.EventHandler(this.OncheckedChanged);
            // 
            // infoProvider
            // 
            this.infoProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.infoProvider.ContainerControl = this;
            // 
            // warningProvider
            // 
            this.warningProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.warningProvider.ContainerControl = this;
            // 
            // toolTipDns
            // 
            this.toolTipDns.AutoPopDelay = 20000;
            this.toolTipDns.InitialDelay = 500;
            this.toolTipDns.ReshowDelay = 100;
            this.toolTipDns.ShowAlways = true;
            // 
            // WorkflowVRDragonDMDeatailUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(0, 6);
            this.Controls.Add(this.grpDNSConfig);
            this.Controls.Add(this.grpDNSProfile);
            this.Name = "WorkflowVRDragonDMDeatailUC";
            this.Size = new System.Drawing.Size(629, 544);
            this.VisibleChanged += new System.EventHandler(this.WorkflowVRDragonDMDeatailUC_VisibleChanged);
            this.grpDNSProfile.ResumeLayout(false);
            this.grpProfileMap.ResumeLayout(false);
            this.grpProfileMap.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProfileMap)).EndInit();
            this.grpDragonUseCommands.ResumeLayout(false);
            this.grpUserMode.ResumeLayout(false);
            this.grpUserMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jumpBtn)).EndInit();
            this.grpDNSConfig.ResumeLayout(false);
            this.grpDNSConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);

        }








        private System.Windows.Forms.Button btnAdd;

        private System.Windows.Forms.Button btnRemove;

        private System.Windows.Forms.ToolTip toolTipDns;
        private System.Windows.Forms.Button btnModify;
        private LockGroupBox grpProfileMap;
        private System.Windows.Forms.Button btnRestart;
        private System.Windows.Forms.CheckBox chkSameCPU;
        private System.Windows.Forms.CheckBox chkRestartAlways;
        private LockGroupBox grpDNSConfig;
        private LockGroupBox grpUserMode;
        private System.Windows.Forms.TextBox txtBoxRoamingDir;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RadioButton rbtRoaming;
        private System.Windows.Forms.RadioButton rbtLocal;
        private System.Windows.Forms.Label lblNote;

        private System.Windows.Forms.PictureBox jumpBtn;

        private System.Windows.Forms.PictureBox exportPic;

        private System.Windows.Forms.Button btnExportProfiles;

        private LockGroupBox grpDNSProfile;

        private System.Windows.Forms.Label lblPath;

        private System.Windows.Forms.ErrorProvider infoProvider;
        private System.Windows.Forms.ErrorProvider warningProvider;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmhdrDragonID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmHdrVocabulary;
        private System.Windows.Forms.DataGridViewLinkColumn clmHdrRealtime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmBackground;

        private System.Windows.Forms.DataGridViewTextBoxColumn clmhdrAuthorID;

        private System.Windows.Forms.GroupBox grpDragonUseCommands;
        private System.Windows.Forms.Button btnAssignUserCommands;
        private System.Windows.Forms.Button btnCreateNewCommand;
        private System.Windows.Forms.Label lblDragonUserCommands;

        /// <summary>
        /// Win32 FindWindow with Unicode strings. Passing null as the class name matches windows of
        /// any class, and IntPtr.Zero means no match.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Unicode)]
        internal static extern IntPtr FindWindow([In, MarshalAs(UnmanagedType.LPTStr)] string lpClassName, [In, MarshalAs(UnmanagedType.LPTStr)] string lpWindowName);

        /// <summary>
        /// Win32 call that ShowWindowForeground uses to bring the found editor window to the front.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private CustomHeaderDataGridView dgvProfileMap;
        private System.Windows.Forms.CheckBox chkPromptFor;
        private System.Windows.Forms.Button btnSetAsDefault;

        #endregion

        #region Dragon Common
        /// <summary>
        /// Non-null from StartDNS until the thread is joined or Terminate clears it. StartDNS
        /// refuses to start while it is set.
        /// </summary>
        protected System.Threading.Thread myDNSThread;
        /// <summary>
        /// Guards the abort and cancel events, so a Set from the UI thread cannot interleave with a
        /// test-and-reset in IsAborted or IsCancelled.
        /// </summary>
        protected object waitSync = new object();
        protected object waitArrySync = new object();
        #endregion

        /// <summary>
        /// Serialises Set calls on the cleanup event made by NotifyVRManagerCleanUpFinish.
        /// </summary>
        private object vrEditorCleanUpSync = new object();

        //RestartVR
        private DNSAccessRestartDialog dnsRestartDialog;
        /// <summary>
        /// Raised by btnRestart_Click while the restart dialog runs. closeDnsProgressDlg consumes
        /// it, so one close request during a restart does not close the waiting dialog.
        /// </summary>
        private bool IsDnsRetarating;

        /// <summary>
        /// Result of IsEnableUserProfileLocation from the last LoadOptions. When it is false,
        /// EnableProfileLocation keeps every location control disabled.
        /// </summary>
        private bool isUserProfileLocationEnabled;

        /// <summary>
        /// Raised just before this class opens or closes a speaker. ZalmeroEngine_SpeakerChanged
        /// ignores notifications while it is false and lowers it after taking one.
        /// </summary>
        private bool isSpeakerChanged = false;
    }
}
