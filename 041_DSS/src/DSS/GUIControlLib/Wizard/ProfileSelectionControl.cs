/*
 * Backs a wizard page where the user picks how mail is sent: Protocol.Outlook, POP/SMTP,
 * IMAP/SMTP, one of three web-mail presets, the OutlookNew OAuth option, or the hidden Groupwise
 * and Notes choices. Initialize checks a default button, disables what EnableCheckMailProtocol
 * rejects, then LoadOptions finds the stored default profile and checks its button. Two button
 * arrays tie a button's position to a Protocol or WebMailType value, and the Get and Set selection
 * methods read the checked button back through them. The Set*Profile methods build or reuse
 * CfgMfEmailProfile objects kept in three fields. WriteBackOptions then makes the chosen profile
 * the stored default and switches on trays and mail receiving through CacheOptionManager.
 */
using DSS.GUIControlLib.OptionDialog;
using DSS.GUIResourceLib;
using SOLLATRA.Mail;
using OptionManagement;
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.Wizard
{
    /// <summary>
    /// ウィザード用送信方法選択コントロール
    /// </summary>
    public class ProfileSelectionControl : MainControlBase
    {
        #region fields
        /// <summary>Lotus Notesレジストリパス</summary>
        private const string RegistryKeyNotes = @"Software\Lotus\Notes";
        /// <summary>インストールパス</summary>
        private const string RegistryNameNotesInstallPath = "Path";
        /// <summary>ファイルパス</summary>
        private const string RegistryNameNotesFileName = "Name";

        /// <summary>
        /// Profiles prepared by SetOutlookProfile, SetNotesProfile and SetGroupWiseProfile; each
        /// stays null until its method succeeds and is read through the matching property.
        /// </summary>
        private OptionManagement.CfgMfEmailProfile outlookProfile;
        private OptionManagement.CfgMfEmailProfile notesProfile;
        private OptionManagement.CfgMfEmailProfile groupwiseProfile;
        /// <summary>
        /// These arrays map positions to Protocol and WebMailType values; the slot order is fixed
        /// in the constructor.
        /// </summary>
        private RadioButton[] rdoProfileButtons;
        private RadioButton[] rdoWebMailButtons;
        /// <summary>
        /// Set by WriteBackOptions: true when the written profile's ID already existed in the
        /// stored list, false when it was added.
        /// </summary>
        private bool isUpdate;

        /// <summary>
        /// Designer component container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label labelDescription;
        private Label labelNote;
        private Label labelNoteContent;
        private RadioButton radioButtonNovel;
        private RadioButton radioButtonNotes;
        private RadioButton radioButtonImapSmtp;
        private RadioButton radioButtonPopSmtp;
        private RadioButton radioButtonOutlook;
        private RadioButton radioButtonGoogleMail;
        private RadioButton radioButtonOutlookCom;
        private RadioButton radioButtonYahoo;
        private RadioButton radioButtonOutlookNew;
        #endregion

        #region properties
        /// <summary>
        /// Outlookプロファイルを取得する
        /// </summary>
        public OptionManagement.CfgMfEmailProfile OutlookProfile
        {
            // Null until SetOutlookProfile has run; each successful call replaces it with a newly
            // created profile object.
            get
            {
                return this.outlookProfile;
            }
        }

        /// <summary>
        /// Lotus Notesプロファイルを取得する
        /// </summary>
        public OptionManagement.CfgMfEmailProfile NotesProfile
        {
            // Set once by SetNotesProfile; later calls keep the same object.
            get
            {
                return this.notesProfile;
            }
        }

        /// <summary>
        /// Groupwiseプロファイルを取得する
        /// </summary>
        public OptionManagement.CfgMfEmailProfile GroupwiseProfile
        {
            // Holds the profile last stored by SetGroupWiseProfile.
            get
            {
                return this.groupwiseProfile;
            }
        }

        /// <summary>
        /// OAuth認証のチェックを取得する
        /// </summary>
        public bool IsOAuth { get; set; }
        #endregion

        #region methods
        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProfileSelectionControl() : base()
        {
            // Every label and button text set by InitializeComponent is replaced below with a
            // Glossary string looked up by number.
            this.InitializeComponent();
            this.labelDescription.Text = Glossary.GetString(4090);
            this.radioButtonOutlook.Text = Glossary.GetString(4092);
            this.radioButtonPopSmtp.Text = Glossary.GetString(4093);
            this.radioButtonImapSmtp.Text = Glossary.GetString(4094);
            this.radioButtonNotes.Text = Glossary.GetString(4095);
            this.radioButtonNovel.Text = Glossary.GetString(2606);
            this.radioButtonOutlookCom.Text = Glossary.GetString(4604); 
            this.radioButtonGoogleMail.Text = Glossary.GetString(4603);
            this.radioButtonYahoo.Text = Glossary.GetString(4605);
            // The note heading joins two Glossary strings with no separator between them.
            this.labelNote.Text = Glossary.GetString(4102) + Glossary.GetString(3481);
            this.labelNoteContent.Text = Glossary.GetString(4700);

            //NotesのEnabled,Visibleを変更
            this.radioButtonNotes.Enabled = false;
            // Notes is disabled and hidden here, and nothing in this class shows it again;
            // ActivateRadioButton only makes the Groupwise button visible.
            this.radioButtonNotes.Visible = false;

            // Slot order matters: ActivateRadioButton and SetProtocol treat a button's index as
            // the numeric Protocol value, so each button must sit at the index equal to its
            // Protocol value. Slots 0 and 3 hold no button.
            this.rdoProfileButtons = new RadioButton[]
            {
                null,
                this.radioButtonPopSmtp,
                this.radioButtonImapSmtp,
                null,
                this.radioButtonNovel,
                this.radioButtonNotes,
                this.radioButtonOutlook,
            };
            // Indexed the same way by WebMailType: ActivateRadioButton looks buttons up with
            // (int)webMail, and GetSelectedWebMailType and GetSelectedWebmailTitle turn the
            // checked button's index back into a WebMailType. Slot 0 holds no button.
            this.rdoWebMailButtons = new RadioButton[]
            {
                null,
                this.radioButtonGoogleMail,
                this.radioButtonOutlookCom,
                this.radioButtonYahoo,
            };
            // Tag values are attached to three buttons; the selection methods in this class work
            // from array positions rather than from Tag.
            this.radioButtonGoogleMail.Tag = EmailFTP.WebMailType.Gmail;
            this.radioButtonOutlook.Tag = EmailFTP.WebMailType.Outlook;
            this.radioButtonYahoo.Tag = EmailFTP.WebMailType.Yahoo;
            // radioButtonOutlookNew is in neither array, so the index lookups in SetProtocol and
            // the web-mail methods do not find it; GetSelectedProtocol handles it with its own
            // branch.
            this.radioButtonOutlookNew.Text = Glossary.GetString(4980);
        }
        #endregion
        /// <summary>
        /// OutlookとNotesの利用可否チェック
        /// </summary>
        private void CheckProtocolEnabled() 
        {
            //Outlookが無効状態なら選択しないようにする。
            this.radioButtonOutlook.Enabled = EnableCheckMailProtocol.IsEnableProtocol(EnumMailType.Outlook);
            // If the Outlook button is disabled, PopSmtp is checked so that a selection remains;
            // checking one WinForms radio button clears the others in the same container, so the
            // Outlook check from Initialize is dropped.
            if ( !( this.radioButtonOutlook.Enabled ) ) 
            {
                this.radioButtonPopSmtp.Checked = true;
            }

            // Groupwise stays enabled even though Initialize hides it, so ActivateRadioButton can
            // show and check it for a stored Groupwise profile.
            this.radioButtonNovel.Enabled = true;
            return;
        }
        /// <summary>
        /// LotusNotesの有効無効確認
        /// </summary>
        /// <returns></returns>
        private bool CheckLotusNotesSetting()
        {
            return false;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public override void Initialize()
        {
            // IsLoading stays true while the buttons are set up below; LoadOptions clears it on
            // success and this method clears it again, so it is false afterwards either way.
            IsLoading = true;
            AppliesSetting = false;
            // Outlook is checked first as the default. CheckProtocolEnabled may move the check to
            // PopSmtp, and LoadProfile may then move it to the stored profile's button, but only
            // when that button is enabled, so this order must be kept.
            this.radioButtonOutlook.Checked = true;
            radioButtonNovel.Visible = false;
            CheckProtocolEnabled(); //このタイミングで、ボタンの有効無効切り替える。
            LoadOptions();

            IsLoading = false;
        }

        /// <summary>
        /// デフォルトプロファイルを取得する
        /// </summary>
        /// <param name="profileList"></param>
        /// <returns></returns>
        private OptionManagement.CfgMfEmailProfile GetDefaultProfile(ArrayList profileList)
        {
            // デフォルトのプロファイルを取得
            return profileList.Cast<OptionManagement.CfgMfEmailProfile>()
                              .Where(p => p.uiProfileDefault == BoolToUint(true))
                              .FirstOrDefault();
        }

        /// <summary>
        /// プロファイル新規作成
        /// </summary>
        /// <returns></returns>
        private OptionManagement.CfgMfEmailProfile CreateProfile() 
        {
            OptionManagement.CfgMfEmailProfile profile;
            // CacheOptionManager fills a fresh profile through the out parameter; a null result is
            // logged and passed on to callers as null.
            this.CacheOptionManager.CreateCfgMfEmailProfile( out profile );
            if ( profile == null ) 
            {
                WriteErrorLog(MethodBase.GetCurrentMethod(), "this.emailProfile == null", null);
                return null;
            }

            //Outlookを新規に作成する時と既存プロファイルが無い時は、Outlookプロトコールを設定
            if ( EnableCheckMailProtocol.IsEnableProtocol( EnumMailType.Outlook ) )
            {
                // A new profile defaults to Protocol.Outlook when EnableCheckMailProtocol allows
                // it, otherwise to PopSmtp, the same fallback CheckProtocolEnabled applies to the
                // buttons.
                profile.uiProtocol = (uint)OptionManagement.Protocol.Outlook;
            } 
            else 
            {
                profile.uiProtocol = (uint)OptionManagement.Protocol.PopSmtp;
            }

            return profile;
        }
        /// <summary>
        /// プロファイル取得
        /// </summary>
        /// <param name="profileList"></param>
        /// <returns>プロファイル有無</returns>
        private OptionManagement.CfgMfEmailProfile GetEmailProfile(ArrayList profileList)
        {
            // プロファイルが無い場合、新規作成
            if (profileList == null || profileList.Count <= 0)
            {
                //プロファイルが無い場合は、デフォルトプロトコールを設定しする。
                return CreateProfile(); ;
            }

            // デフォルトプロファイルのプロトコールを指すオブジェクトを取得
            OptionManagement.CfgMfEmailProfile emailProfile = this.GetDefaultProfile(profileList);
            // A list with entries but no profile marked default also falls back to a new profile;
            // that profile is not added to the list here.
            if ( emailProfile != null ) 
            {
                return emailProfile;
            }
            
            return CreateProfile();
        }

        /// <summary>
        /// ラジオボタンを選択状態にする。
        /// 引数で指定したプロトコール、ウエブメールに紐づいたラジオボタンを返す。
        /// </summary>
        /// <param name="emailProtocol"></param>
        /// <param name="webMail"></param>
        /// <returns></returns>
        private RadioButton ActivateRadioButton(OptionManagement.Protocol emailProtocol, EmailFTP.WebMailType webMail)
        {

            // For Groupwise the button is made visible before it is returned, because Initialize
            // hides radioButtonNovel; it is looked up in rdoProfileButtons at the Protocol's
            // numeric index.
            if (emailProtocol.Equals(OptionManagement.Protocol.Groupwise) )
            {
                //NOVELをアクティブ
                this.rdoProfileButtons[(int)emailProtocol].Visible = true; //ビジブルはTRUEに設定しておく
                return this.rdoProfileButtons[(int)emailProtocol]; ;
            }
            else if ( emailProtocol.Equals(OptionManagement.Protocol.ImapSmtp ) )
            {
                //IMAP/SMTPをアクティブ
                if (webMail.Equals(EmailFTP.WebMailType.None))
                {
                    // ウエブメールを使用しない
                    return this.rdoProfileButtons[(int)emailProtocol]; ;
                }
                else
                {
                    //渡されたWebmailTypeのラジオボタンをアクティブ
                    return this.rdoWebMailButtons[(int)webMail];
                }
            }

            // Every other protocol, and ImapSmtp with WebMailType.None, resolves to whichever
            // button sits at the Protocol's numeric index in rdoProfileButtons.
            return this.rdoProfileButtons[(int)emailProtocol]; ;
        }
        /// <summary>
        /// 入力されたプロトコールをファイルに保存するように値を変換して返す。
        /// </summary>
        /// <returns></returns>
        private OptionManagement.Protocol SetProtocol() 
        {
            // 選択状態にあるラジオボタンを Enumerable.First<RadioButton>
            RadioButton checkedRdoBtn = this.Controls.OfType<RadioButton>()
                                                     .Where(c => c.Checked)
                                                     .First();

            // 選択状態にあるプロトコールを示したラジオボタンを配列の中から検索する。
            int checkedIndex = Array.IndexOf(this.rdoProfileButtons, checkedRdoBtn);

            // プロトコールラジオボタンのインデックスを返す
            if (checkedIndex != -1)
            {
                // The checked button is the first checked RadioButton among this control's
                // children, so at least one must be checked or First throws
                // InvalidOperationException. Its array index is cast straight to Protocol:
                // radioButtonImapSmtp at slot 2, for example, yields the Protocol whose value is
                // 2.
                return (OptionManagement.Protocol)checkedIndex;
            }

            // プロファイル用のラジオボタンだったらIMAP/SMTPを返す
            if (Array.Exists(this.rdoProfileButtons, e => e == checkedRdoBtn))
            {
                //IMAP_SMTP
                return OptionManagement.Protocol.ImapSmtp;
            }

            // どちらにも一致しなかったらGroupwiseを返す
            return OptionManagement.Protocol.Groupwise; ;
        }
        /// <summary>
        /// プロファイル取得
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        private void LoadProfile(OptionManagement.CfgMfEmailProfile profile)
        {
            // A stored uiProtocol outside the Protocol enum is replaced with the protocol of the
            // currently checked button, and no button is changed.
            if (!Enum.IsDefined(typeof(OptionManagement.Protocol), (int)profile.uiProtocol))
            {
                profile.uiProtocol = (uint)SetProtocol();
                return;
            }
            // uiWebMailType matters only for ImapSmtp, where a value other than None selects a
            // web-mail button instead of radioButtonImapSmtp.
            RadioButton checkedRdoBtn = ActivateRadioButton((OptionManagement.Protocol)profile.uiProtocol, (EmailFTP.WebMailType)profile.uiWebMailType);
            // A disabled button is left unchecked, so when Outlook is unavailable the PopSmtp
            // check set by CheckProtocolEnabled stays in place.
            if ( checkedRdoBtn.Enabled ) 
            {
                checkedRdoBtn.Checked = true;
            }
            return;
        }


        /// <summary>
        /// 設定値読み込み
        /// </summary>
        protected override void LoadOptions()
        {
            // GetProfileList returns null both on a failed read and on a null list; either case
            // leaves the buttons checked by Initialize unchanged.
            ArrayList profileList = GetProfileList();
            if (profileList == null)
            {
                WriteErrorLog(MethodBase.GetCurrentMethod(), "profileList == null", null);
                return;
            }

            // プロファイルを取得する
            OptionManagement.CfgMfEmailProfile profile = this.GetEmailProfile(profileList);

            // プロファイルの取得とプロトコールを選択する。
            this.LoadProfile(profile);

            // IsLoading is cleared only on this path; after the early return above, Initialize
            // clears it instead.
            this.IsLoading = false;
            return;
        }
        /// <summary>
        /// メール受信設定の受信間隔を保存
        /// </summary>
        private void SettingAutomaticReceive()
        {
            //受信間隔（自動受信）
            CfgMfSendReceive sendReceive;
            // A nonzero result from GetCfgMfSendReceive means nothing is written; the automatic
            // receive flag is switched on and stored only when the call returns zero with a
            // non-null object.
            if (CacheOptionManager.GetCfgMfSendReceive(out sendReceive) != 0)
            {
                return;
            }
            if (sendReceive == null)
            {
                return;
            }

            sendReceive.uiReceiveIntervalAutomaticallyReceive = BoolToUint(true);
            CacheOptionManager.SetCfgMfSendReceive(sendReceive);
        }
        /// <summary>
        /// 設定値書き戻し
        /// </summary>
        public bool WriteBackOptions(OptionManagement.CfgMfEmailProfile addedEmailProfile)
        {
            // Returns false without touching any setting when no profile is passed.
            if (addedEmailProfile == null)
            {
                WriteErrorLog(MethodBase.GetCurrentMethod(), "emailProfile == null", null);
                return false;
            }
            //プロファイル追加した
            //新規作成時は、先にあったプロファイルを先にデフォルト「0」に戻す
            //新規に追加したブロファイルを現時点でデフォルト設定に変更。
            ArrayList profileList;
            // The return code is not checked; only a null list stops the write-back.
            CacheOptionManager.GetCfgMfEmailProfileList(out profileList);
            if (profileList == null)
            {
                WriteErrorLog(MethodBase.GetCurrentMethod(), "profileList == null", null);
                return false;
            }

            // 全てのプロファイルのデフォルト設定を解除
            foreach (OptionManagement.CfgMfEmailProfile profile in profileList)
            {
                // Every stored profile loses its default flag and is written back first, so the
                // added profile is the only one this method marks default. Example: stored IDs 1
                // (default) and 2 with an added profile of ID 3 end with 1 and 2 non-default and 3
                // default.
                profile.uiProfileDefault = BoolToUint(false);
                this.CacheOptionManager.SetCfgMfEmailProfile(profile);
            }

            // 追加されたプロファイルが現在のリストに存在するかチェック
            isUpdate = profileList.OfType<OptionManagement.CfgMfEmailProfile>()
                                  .Where(p => p.uiProfileId.Equals(addedEmailProfile.uiProfileId))
                                  .Any();
            // isUpdate depends on uiProfileId alone: a matching ID sends the profile to
            // SetCfgMfEmailProfile, otherwise AddCfgMfEmailProfile is used. With stored IDs 1 and
            // 2, an added profile with ID 2 takes the update path and ID 3 the add path.
            if (isUpdate)
            {
                // 既存のプロファイルを更新
                addedEmailProfile.uiProfileDefault = BoolToUint(true);
                this.CacheOptionManager.SetCfgMfEmailProfile(addedEmailProfile);
            }
            else
            {
                // 新しいプロファイルを追加
                addedEmailProfile.uiProfileDefault = BoolToUint(true);
                this.CacheOptionManager.AddCfgMfEmailProfile(addedEmailProfile);
            }


            //利用可能な場合は、トレイにも設定しておく
            uint uiModel_Aco = 111;
            uint uiModel_Rsv = 112;
            uint uiModel_List = 124;
            // uiModelType chooses the folder IDs for the three trays below: 1 picks 11, 12 and 14,
            // and any other value keeps 111, 112 and 124.
            if (this.CacheOptionManager.uiModelType == 1)
            {
                //トレイのモデルがAcoなら、値を変更
                uiModel_Aco = 11;
                uiModel_Rsv = 12;
                uiModel_List = 14;
            }

            //エーコムトレイへの送信
            CfgFdFolder trayAco;
            CacheOptionManager.GetCfgFdFolder(uiModel_Aco, out trayAco);
            // Each tray is enabled only when GetCfgFdFolder returns a folder; a missing folder is
            // skipped and does not change the result.
            if (trayAco != null)
            {
                trayAco.uiEnabled = 1;  //"Trayトレイの設定-有効"
                CacheOptionManager.SetCfgFdFolder(trayAco);
            }

            //予約送信（トレイ）
            CfgFdFolder TrayRsv;
            CacheOptionManager.GetCfgFdFolder(uiModel_Rsv, out TrayRsv);
            if (TrayRsv != null)
            {
                TrayRsv.uiEnabled = 1;  //"Trayトレイの設定-有効"
                CacheOptionManager.SetCfgFdFolder(TrayRsv);
            }

            //メールトレイへの送信
            CfgFdFolder EMailTray;
            CacheOptionManager.GetCfgFdFolder(uiModel_List, out EMailTray);
            if (EMailTray != null)
            {
                EMailTray.uiEnabled = 1; //"Trayトレイの設定-有効"
                CacheOptionManager.SetCfgFdFolder(EMailTray);
            }

            //モデル種別2のときは追加のトレイも有効にする
            if (this.CacheOptionManager.uiModelType == 2)
            {
                // Model type 2 also enables folders 121, 122, 110 and 114, each with the same
                // fetch, null check and write-back pattern.
                CfgFdFolder TrayShared;
                CacheOptionManager.GetCfgFdFolder(121, out TrayShared);
                if (TrayShared != null)
                {
                    TrayShared.uiEnabled = 1; //"Trayトレイの設定-有効"
                    CacheOptionManager.SetCfgFdFolder(TrayShared);
                }

                CfgFdFolder TrayCenter;
                CacheOptionManager.GetCfgFdFolder(122, out TrayCenter);
                if (TrayCenter != null)
                {
                    TrayCenter.uiEnabled = 1; //"Trayトレイの設定-有効"
                    CacheOptionManager.SetCfgFdFolder(TrayCenter);
                }

                CfgFdFolder TrayRss;
                CacheOptionManager.GetCfgFdFolder(110, out TrayRss);
                if (TrayRss != null)
                {
                    TrayRss.uiEnabled = 1; //"Trayトレイの設定-有効"
                    CacheOptionManager.SetCfgFdFolder(TrayRss);
                }

                CfgFdFolder TrayReceived;
                CacheOptionManager.GetCfgFdFolder(114, out TrayReceived);
                if (TrayReceived != null)
                {
                    TrayReceived.uiEnabled = 1; //"Trayトレイの設定-有効"
                    CacheOptionManager.SetCfgFdFolder(TrayReceived);
                }
            }

            //メール受信を有効にしておく
            CfgWfReceive receive;
            // The receive read's return code is ignored as well; a null object skips the flag and
            // the method still returns true.
            CacheOptionManager.GetCfgWfReceive(out receive);
            if (receive != null)
            {
                receive.uiReceivedDocumentEmail = BoolToUint(true);
                this.CacheOptionManager.SetCfgWfReceive(receive);
            }

            //受信設定の自動受信設定を有効に切り替え
            SettingAutomaticReceive();

            // True means the profile and default flags were written; the tray, receive and
            // automatic receive steps above may each have been skipped without changing it.
            return true;

        }

        /// <summary>
        /// Outlookプロファイル設定
        /// </summary>
        /// <param name="showImportMessage">メッセージ表示</param>
        /// <returns>設定有無</returns>
        public bool SetOutlookProfile(bool showImportMessage)
        {
            string defalutProfileName = string.Empty;
            // The default profile name comes from the mail library; an exception there is logged
            // and ends the method with false before the profile list is read.
            try
            {
                //Outlookのデフォルトプロファイル名を取得
                defalutProfileName = SOLLATRAMail.GetDefalutProfileName();
            }
            catch (Exception ex)
            {
                //失敗した場合
                WriteErrorLog(MethodBase.GetCurrentMethod(), "TorleVikOutlook.GetDefalutProfileName()で例外が発生。", ex);
                return false;
            }
            //プロファイルのリストを取得
            ArrayList profileList = GetProfileList();
            if (profileList == null)
            {
                WriteErrorLog(MethodBase.GetCurrentMethod(), "profileList == null", null);
                return false;
            }
            // When several stored profiles use Protocol.Outlook, the last one in list order is
            // kept; if the list has none, a profile left in outlookProfile by an earlier call
            // stays.
            foreach (OptionManagement.CfgMfEmailProfile profile in profileList)
            {
                if (profile.uiProtocol == (uint)OptionManagement.Protocol.Outlook)
                {
                    this.outlookProfile = profile;
                }
            }

            //保存しているプロファイルが存在しない場合
            //プロファイルIDを取得するしかない。
            uint profileID = (null == this.outlookProfile)
                ? GetProfileID(profileList)
                : this.outlookProfile.uiProfileId;

            //
            // 新規作成
            //
            OptionManagement.CfgMfEmailProfile newprofile;
            // A fresh profile always replaces outlookProfile. It reuses the ID of the matched
            // profile, or the smallest free ID from GetProfileID when none matched, while its
            // other fields are as CreateCfgMfEmailProfile leaves them. Example: stored IDs 1 and 3
            // with no Outlook profile give ID 2.
            this.CacheOptionManager.CreateCfgMfEmailProfile(out newprofile);


            // プロファイル名を作成する
            newprofile.uiProtocol = (uint)OptionManagement.Protocol.Outlook;
            // The profile name is the default name read from the mail library above.
            newprofile.strProfileName = defalutProfileName;
            newprofile.uiProfileId = profileID;
            outlookProfile = newprofile;

            //プロファイルを決定する時に表示するメッセージ
            if ( showImportMessage )
            {
                // The notice is a warning-icon message box built from Glossary strings; it does
                // not affect the return value.
                string mailSoftName = Glossary.GetString(4091); //Outlook
                MessageBox.Show(string.Format(Glossary.GetString(4100), mailSoftName)
                                , Glossary.GetString(4020)
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Warning);
            }

            // Returns true whenever the default name was read and the list exists, whether or not
            // a stored profile matched.
            return true;
        }

        /// <summary>
        /// Notesプロファイル設定
        /// </summary>
        /// <returns>設定有無</returns>
        public bool SetNotesProfile()
        {
            // The profile name and the software name in the notice come from the same Glossary
            // entry, so SetProfile's duplicate-name check compares stored names against that text.
            string profileName = Glossary.GetString(4095); //プロファイル名は名称が決まっている
            string mailSoftName = Glossary.GetString(4095); //Notesメール送信設定

            // notesProfile is passed by ref, so SetProfile writes its result straight into the
            // field; once it is set, later calls only repeat the notice.
            return SetProfile(OptionManagement.Protocol.Notes, ref notesProfile, profileName, mailSoftName, true);
        }
        /// <summary>
        /// GroupWiseプロファイル設定
        /// </summary>
        /// <returns>設定有無</returns>
        public bool SetGroupWiseProfile()
        {
            OptionManagement.CfgMfEmailProfile emailProfile = null;

            // デフォルトプロファイルを取得し、存在しない場合は新規作成
            this.GetDefaultOrLastProfile(
                OptionManagement.Protocol.Groupwise,
                EmailFTP.WebMailType.None,
                out emailProfile
            );

            // GetDefaultOrLastProfile hands back a fresh profile when no Groupwise profile is
            // stored, so null here means the list could not be read or no fresh profile was
            // created.
            if (emailProfile == null)
            {
                WriteErrorLog(MethodBase.GetCurrentMethod(), "emailProfile == null", null);
                return false;
            }

            // Either the matched profile or the fresh one is stored without further changes.
            this.groupwiseProfile = emailProfile;
            return true;
        }
        /// <summary>
        /// プロファイル設定
        /// </summary>
        /// <param name="emailProtocol">プロトコル</param>
        /// <param name="emailProfile">プロファイル</param>
        /// <param name="profileName">プロファイル名</param>
        /// <param name="mailSoftName">メールソフト名</param>
        /// <param name="showImportMessage">メッセージ表示</param>
        /// <returns>設定有無</returns>
        private bool SetProfile(OptionManagement.Protocol emailProtocol, ref CfgMfEmailProfile emailProfile,
            string profileName, string mailSoftName, bool showImportMessage)
        {
            // A profile already held by the caller is kept; only the notice is shown, with a
            // warning icon, and the result is true.
            if (emailProfile != null)
            {
                if (showImportMessage)
                {
                    MessageBox.Show(string.Format(Glossary.GetString(4100), mailSoftName)
                                    , Glossary.GetString(4020)
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning);
                }
                return true;
            }

            // emailProfile == null部分
            // デフォルトプロファイルが存在しなかったら新規作成
            CfgMfEmailProfile foundProfile = null;
            // isExistsProfile is true when a stored profile with this protocol was found, and
            // false when foundProfile is a fresh object from GetDefaultOrLastProfile.
            bool isExistsProfile = this.GetDefaultOrLastProfile(
                emailProtocol,
                EmailFTP.WebMailType.None,
                out foundProfile
            );
            // Null here means the list could not be read or no fresh profile was created.
            if (foundProfile == null) {
                WriteErrorLog(MethodBase.GetCurrentMethod(), "emailProfile == null", null);
                return false;
            }
            // Only a fresh profile is filled in; a found profile keeps its stored protocol, name
            // and ID.
            if (!isExistsProfile) 
            {
                // プロファイルリストを取得
                ArrayList profileList = this.GetProfileList();
                if (profileList == null)
                {
                    WriteErrorLog(MethodBase.GetCurrentMethod(), "profileList == null", null);
                    return false;
                }
                // 重複プロファイルがあればエラー
                foreach (CfgMfEmailProfile profile in profileList)
                {
                    // A stored profile with the same name blocks creation: message 1747 is shown
                    // and nothing is assigned to emailProfile. string.Equals compares ordinally,
                    // so case must match too.
                    if (profile.strProfileName.Equals(profileName))
                    {
                        MessageBox.Show(Glossary.GetString(1747), Glossary.GetString(4020), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                // プロファイル名を作成する
                foundProfile.uiProtocol = (uint)emailProtocol;
                foundProfile.strProfileName = profileName;
                // The new ID is the smallest unused one from 1 to 100, or 0 when all are taken.
                foundProfile.uiProfileId = GetProfileID(profileList);
            }
            // Assigning through the ref parameter updates the caller's field, so the next call
            // takes the early path above.
            emailProfile = foundProfile;

            // The success notice uses the information icon, while the early path uses the warning
            // icon.
            if (showImportMessage)
            {
                MessageBox.Show(string.Format(Glossary.GetString(4100), mailSoftName)
                                , Glossary.GetString(4020)
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Information);
            }
            return true;
        }
        /// <summary>
        /// 送信箱でプロファイル設定中の場合の確認メッセージ
        /// </summary>
        /// <param name="protocol">プロトコル</param>
        /// <param name="webType">Ｗｅｂメールタイプ</param>
        /// <returns></returns>
        public bool ModifyProfileIsEMailOutBoxUseProfile(OptionManagement.Protocol protocol, EmailFTP.WebMailType webType)
        {
            //プロトコルがPOP/SMTP、IMAP/SMTP、Outlookでなかったら
            if (protocol != OptionManagement.Protocol.PopSmtp
                && protocol != OptionManagement.Protocol.ImapSmtp
                && protocol != OptionManagement.Protocol.Outlook)
            {
                // Other protocols, Groupwise and Notes among them, are not checked against the
                // outbox and always pass.
                return true;
            }

            OptionManagement.CfgMfEmailProfile emailProfile = null;
            // When no stored profile matches, the fresh object from GetDefaultOrLastProfile is
            // ignored and the change is allowed.
            if ( ! this.GetDefaultOrLastProfile(protocol, webType, out emailProfile))
            {
                return true;
            }

            // If the outbox still uses this profile's name, the user must answer Yes; any other
            // answer returns false.
            if (AppCoreModule.GetFileOperation().IsEMailOutBoxUseProfile(emailProfile.strProfileName))
            {
                //ＯＫが入力されてたら
                if (MessageBox.Show( Glossary.GetString( 3105 ), Glossary.GetString( 1035 ) , MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 既存のプロファイルを取得(dll)
        /// </summary>
        /// <param name="protocol">プロトコル</param>
        /// <param name="webType">Web Mail種別</param>
        /// <returns>プロトコル</returns>
        private bool GetDefaultOrLastProfile(OptionManagement.Protocol protocol, EmailFTP.WebMailType webType, out CfgMfEmailProfile outProfile)
        {
            // outProfile starts null so that the loop can tell whether a candidate has already
            // been taken.
            outProfile = null;
            
            //プロファイルリストを取得
            ArrayList profileList = GetProfileList();
            // An unreadable list returns false with outProfile still null; SetProfile and
            // SetGroupWiseProfile log that as an error.
            if (profileList == null)
            {
                WriteErrorLog(MethodBase.GetCurrentMethod(), "profileList == null", null);
                return false;
            }
            
            // プロファイルリストの後ろから
            for (int i = profileList.Count - 1; 0 <= i; i--)
            {
                // プロファイルオブジェクトを作る
                CfgMfEmailProfile dataP = (CfgMfEmailProfile)profileList[i];

                // ImapSmtp entries match only when the requested protocol is also ImapSmtp and
                // uiWebMailType equals webType; other entries match on protocol alone.
                if (dataP.uiProtocol == (uint)OptionManagement.Protocol.ImapSmtp)
                {
                    // IMAP/SMTPだったら Ｗｅｂメールの種別も確認
                    if (dataP.uiProtocol != (uint)protocol || dataP.uiWebMailType != (uint)webType)
                    {
                        continue;
                    }
                }
                else
                {
                    // プロトコルが違ったら"次へ"
                    if (dataP.uiProtocol != (uint)protocol) { continue; }
                }

                // デフォルトだったら採用
                if (dataP.uiProfileDefault == 1)
                {
                    // A match marked default wins at once and ends the scan.
                    outProfile = dataP;
                    break;
                }

                // デフォルトではなく、採用オブジェクトが無かったら採用
                if (outProfile == null)
                {
                    // Without a default, the first match met while walking backwards, which is the
                    // last matching entry in list order, is kept. Example: for PopSmtp with
                    // entries [A PopSmtp, B PopSmtp, C ImapSmtp] and no defaults, C is skipped, B
                    // is taken and A does not replace it; if A were default, A would win.
                    outProfile = dataP;
                }
            }

            if ( outProfile == null ) 
            {
                //該当ファイルがなかった場合は、新規にEMailプロファイルを作成する。
                this.CacheOptionManager.CreateCfgMfEmailProfile( out outProfile );
                // With no match, a fresh profile is returned through outProfile together with
                // false, so callers must use the return value, not a null check, to know whether
                // the profile is stored.
                return false;
            }
            //プロトコルが一致したプロファイルがあった
            return true;
        }

        /// <summary>
        /// プロファイルのリストを取得する。
        /// </summary>
        public ArrayList GetProfileList()
        {
            ArrayList list;
            // A non-Success return and a null list both come back as null, so callers need only
            // one check.
            if (this.CacheOptionManager.GetCfgMfEmailProfileList(out list) != OptionManagement.Return.Success
                || list == null)
            {
                return null;
            }
            return list;
        }

        /// <summary>
        /// 未使用のプロファイルIDを取得する.
        /// </summary>
        /// <param name="profileList">プロファイルリスト</param>
        /// <returns>未使用プロファイルID</returns>
        public uint GetProfileID(ArrayList profileList)
        {
            // A null list yields 0, the same value returned when IDs 1 to 100 are all in use, so 0
            // means no ID is available.
            if (profileList == null)
            {
                return 0;
            }

            // Returns the smallest ID from 1 to 100 that no profile uses; isAvailable turns true
            // when the candidate is already taken. Example: stored IDs 1, 2 and 4 give 3, and
            // stored IDs 2 and 3 give 1.
            for (uint id = 1; id <= 100; id++)
            {
                bool isAvailable = false;

                foreach (OptionManagement.CfgMfEmailProfile profile in profileList)
                {
                    if (id == profile.uiProfileId)
                    {
                        isAvailable = true;
                        break;
                    }
                }

                // IDが使用されていない場合
                if (!isAvailable)
                {
                    return id;
                }
            }

            return 0;
        }

        /// <summary>
        /// プロトコル選択
        /// </summary>
        /// <returns>プロトコル</returns>
        public Protocol GetSelectedProtocol()
        {
            // IsOAuth is reset on every call and set again only for radioButtonOutlookNew, so it
            // reflects the latest call.
            IsOAuth = false;
            if (this.radioButtonOutlook.Checked)
            {
                return Protocol.Outlook;
            }
            else if (this.radioButtonPopSmtp.Checked)
            {
                return Protocol.PopSmtp;
            }
            else if (this.radioButtonImapSmtp.Checked)
            {
                return Protocol.ImapSmtp;
            }
            else if (this.radioButtonNotes.Checked)
            {
                return Protocol.Notes;
            }
            else if (this.radioButtonNovel.Checked)
            {
                return Protocol.Groupwise;
            }
            else if(this.radioButtonOutlookNew.Checked)
            {
                //OutlookNew用
                IsOAuth = true;
                // OutlookNew is reported as ImapSmtp with IsOAuth true; callers must read IsOAuth
                // after this call to tell it apart from plain IMAP/SMTP.
                return Protocol.ImapSmtp;
            }
            else
            {
                // The web-mail buttons end up here, so each of them also reports ImapSmtp;
                // GetSelectedWebMailType tells them apart.
                return Protocol.ImapSmtp;
            }
        }

        /// <summary>
        /// Ｗｅｂメールが選択されているかどうか
        /// </summary>
        /// <returns></returns>
        public bool IsWebMailChecked()
        {
            // 選択状態にあるラジオボタンを Enumerable.First<RadioButton>
            RadioButton checkedRdoBtn = this.Controls.OfType<RadioButton>()
                                                     .Where(c => c.Checked)
                                                     .First();

            // 選択状態のラジオボタンが e が Ｗｅｂメール用のラジオボタンに一致したか
            return Array.Exists(this.rdoWebMailButtons, e => e == checkedRdoBtn);
        }

        /// <summary>
        /// ステータスバー表示用ウエブメールタイトル選択
        /// </summary>
        /// <returns>ウエブメールタイトル</returns>
        public string GetSelectedWebmailTitle()
        {
            // 選択状態にあるラジオボタンを Enumerable.First<RadioButton>
            RadioButton checkedRdoBtn = this.Controls.OfType<RadioButton>()
                                                     .Where(c => c.Checked)
                                                     .First();

            // 選択状態にあるプロトコルを示したラジオボタンを配列の中から検索する。
            int checkedIndex = Array.IndexOf(this.rdoWebMailButtons, checkedRdoBtn);

            // -1 means the checked button is not a web-mail button, as with radioButtonOutlookNew
            // and the protocol buttons; this needs a checked button, or First throws.
            if (checkedIndex == -1)
            {
                return string.Empty;
            }

            // プロトコルラジオボタンのインデックスを返す
            EmailFTP.WebMailType webMailType = (EmailFTP.WebMailType)Enum.ToObject(typeof(EmailFTP.WebMailType), checkedIndex);

            // These are the same Glossary entries the constructor uses for the GoogleMail,
            // OutlookCom and Yahoo button texts, so the title matches the checked button's label.
            if (webMailType.Equals(EmailFTP.WebMailType.Gmail))
            {
                return Glossary.GetString(4603);
            }
            else if (webMailType.Equals(EmailFTP.WebMailType.Outlook))
            {
                return Glossary.GetString(4604);
            }
            else if (webMailType.Equals(EmailFTP.WebMailType.Yahoo))
            {
                return Glossary.GetString(4605);
            }
            else
            {
                //それ以外はブランクを返す
                return string.Empty;
            }
        }

        /// <summary>
        /// Web Mail 選択
        /// </summary>
        /// <returns>Web Mail 選択</returns>
        public EmailFTP.WebMailType GetSelectedWebMailType()
        {
            // 選択状態にあるラジオボタンを Enumerable.First<RadioButton>
            RadioButton checkedRdoBtn = this.Controls.OfType<RadioButton>()
                                                     .Where(c => c.Checked)
                                                     .First();

            // 選択状態にあるプロトコルを示したラジオボタンを配列の中から検索する。
            int checkedIndex = Array.IndexOf(this.rdoWebMailButtons, checkedRdoBtn);

            // Non-web-mail selections report WebMailType.None, which pairs with the ImapSmtp from
            // GetSelectedProtocol for plain IMAP/SMTP and for OutlookNew.
            if (checkedIndex == -1)
            {
                return EmailFTP.WebMailType.None;
            }

            // プロトコルラジオボタンのインデックスを返す
            try
            {
                // The array index becomes the WebMailType value, the reverse of
                // ActivateRadioButton's (int)webMail lookup, so a stored value checks the same
                // button again on reload.
                return (EmailFTP.WebMailType)Enum.ToObject(typeof(EmailFTP.WebMailType), checkedIndex);
            }
            catch (Exception ex)
            {
                // An exception from the conversion is logged with its message, and None is
                // returned instead of the exception escaping.
                WriteErrorLog(MethodBase.GetCurrentMethod(), ex.Message, null);
                return EmailFTP.WebMailType.None;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose disposes the child
            // controls held in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonGoogleMail = new RadioButton();
            this.radioButtonOutlookCom = new RadioButton();
            this.radioButtonYahoo = new RadioButton();
            this.radioButtonNovel = new RadioButton();
            this.radioButtonNotes = new RadioButton();
            this.radioButtonImapSmtp = new RadioButton();
            this.radioButtonPopSmtp = new RadioButton();
            this.radioButtonOutlook = new RadioButton();
            this.labelNote = new Label();
            this.labelNoteContent = new Label();
            this.labelDescription = new Label();
            this.radioButtonOutlookNew = new RadioButton();
            this.SuspendLayout();
            // 
            // radioButtonGoogleMail
            // 
            this.radioButtonGoogleMail.AutoSize = true;
            this.radioButtonGoogleMail.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonGoogleMail.Location = new Point(59, 231);
            this.radioButtonGoogleMail.Margin = new Padding(2, 3, 2, 3);
            this.radioButtonGoogleMail.Name = "radioButtonGoogleMail";
            this.radioButtonGoogleMail.Size = new Size(97, 19);
            this.radioButtonGoogleMail.TabIndex = 8;
            this.radioButtonGoogleMail.TabStop = true;
            this.radioButtonGoogleMail.Text = "_Google Mail";
            this.radioButtonGoogleMail.UseVisualStyleBackColor = true;
            // 
            // radioButtonOutlookCom
            // 
            this.radioButtonOutlookCom.AutoSize = true;
            this.radioButtonOutlookCom.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonOutlookCom.Location = new Point(59, 208);
            this.radioButtonOutlookCom.Margin = new Padding(2, 3, 2, 3);
            this.radioButtonOutlookCom.Name = "radioButtonOutlookCom";
            this.radioButtonOutlookCom.Size = new Size(101, 19);
            this.radioButtonOutlookCom.TabIndex = 6;
            this.radioButtonOutlookCom.TabStop = true;
            this.radioButtonOutlookCom.Text = "_Outlook.com";
            this.radioButtonOutlookCom.UseVisualStyleBackColor = true;
            // 
            // radioButtonYahoo
            // 
            this.radioButtonYahoo.AutoSize = true;
            this.radioButtonYahoo.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonYahoo.Location = new Point(59, 255);
            this.radioButtonYahoo.Margin = new Padding(2, 3, 2, 3);
            this.radioButtonYahoo.Name = "radioButtonYahoo";
            this.radioButtonYahoo.Size = new Size(94, 19);
            this.radioButtonYahoo.TabIndex = 9;
            this.radioButtonYahoo.TabStop = true;
            this.radioButtonYahoo.Text = "_Yahoo! Mail";
            this.radioButtonYahoo.UseVisualStyleBackColor = true;
            // 
            // radioButtonNovel
            // 
            this.radioButtonNovel.AutoSize = true;
            this.radioButtonNovel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonNovel.Location = new Point(59, 184);
            this.radioButtonNovel.Margin = new Padding(2, 3, 2, 3);
            this.radioButtonNovel.Name = "radioButtonNovel";
            this.radioButtonNovel.Size = new Size(79, 19);
            this.radioButtonNovel.TabIndex = 5;
            this.radioButtonNovel.TabStop = true;
            this.radioButtonNovel.Text = "NOVELL_";
            this.radioButtonNovel.UseVisualStyleBackColor = true;
            // 
            // radioButtonNotes
            // 
            this.radioButtonNotes.AutoSize = true;
            this.radioButtonNotes.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonNotes.Location = new Point(67, 207);
            this.radioButtonNotes.Margin = new Padding(2, 3, 2, 3);
            this.radioButtonNotes.Name = "radioButtonNotes";
            this.radioButtonNotes.Size = new Size(99, 19);
            this.radioButtonNotes.TabIndex = 4;
            this.radioButtonNotes.TabStop = true;
            this.radioButtonNotes.Text = "Lotus Notes_";
            this.radioButtonNotes.UseVisualStyleBackColor = true;
            // 
            // radioButtonImapSmtp
            // 
            this.radioButtonImapSmtp.AutoSize = true;
            this.radioButtonImapSmtp.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonImapSmtp.Location = new Point(59, 156);
            this.radioButtonImapSmtp.Margin = new Padding(2, 3, 2, 3);
            this.radioButtonImapSmtp.Name = "radioButtonImapSmtp";
            this.radioButtonImapSmtp.Size = new Size(94, 19);
            this.radioButtonImapSmtp.TabIndex = 3;
            this.radioButtonImapSmtp.TabStop = true;
            this.radioButtonImapSmtp.Text = "IMAP/SMTP_";
            this.radioButtonImapSmtp.UseVisualStyleBackColor = true;
            // 
            // radioButtonPopSmtp
            // 
            this.radioButtonPopSmtp.AutoSize = true;
            this.radioButtonPopSmtp.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonPopSmtp.Location = new Point(59, 131);
            this.radioButtonPopSmtp.Margin = new Padding(2, 3, 2, 3);
            this.radioButtonPopSmtp.Name = "radioButtonPopSmtp";
            this.radioButtonPopSmtp.Size = new Size(92, 19);
            this.radioButtonPopSmtp.TabIndex = 2;
            this.radioButtonPopSmtp.TabStop = true;
            this.radioButtonPopSmtp.Text = "POP/SMTP_";
            this.radioButtonPopSmtp.UseVisualStyleBackColor = true;
            // 
            // radioButtonOutlook
            // 
            this.radioButtonOutlook.AutoSize = true;
            this.radioButtonOutlook.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonOutlook.Location = new Point(59, 106);
            this.radioButtonOutlook.Margin = new Padding(2, 3, 2, 3);
            this.radioButtonOutlook.Name = "radioButtonOutlook";
            this.radioButtonOutlook.Size = new Size(119, 19);
            this.radioButtonOutlook.TabIndex = 1;
            this.radioButtonOutlook.TabStop = true;
            this.radioButtonOutlook.Text = "Microsoft Outlook";
            this.radioButtonOutlook.UseVisualStyleBackColor = true;
            // 
            // labelNote
            // 
            this.labelNote.AutoSize = true;
            this.labelNote.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelNote.Location = new Point(27, 318);
            this.labelNote.Margin = new Padding(2, 0, 2, 0);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new Size(39, 15);
            this.labelNote.TabIndex = 10;
            this.labelNote.Text = "note_";
            // 
            // labelNoteContent
            // 
            this.labelNoteContent.Location = new Point(57, 334);
            this.labelNoteContent.Margin = new Padding(2, 0, 2, 0);
            this.labelNoteContent.Name = "labelNoteContent";
            this.labelNoteContent.Size = new Size(478, 37);
            this.labelNoteContent.TabIndex = 11;
            this.labelNoteContent.Text = "note_23";
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new Point(27, 47);
            this.labelDescription.Margin = new Padding(2, 0, 2, 0);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new Size(469, 31);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = "Wählen Sie den verwendeten E-Mail-Typ aus den unten stehenden Optionen und klicken Sie dann auf [Weiter].";
            // 
            // radioButtonOutlookNew
            // 
            this.radioButtonOutlookNew.AutoSize = true;
            this.radioButtonOutlookNew.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonOutlookNew.Location = new Point(59, 81);
            this.radioButtonOutlookNew.Margin = new Padding(2, 3, 2, 3);
            this.radioButtonOutlookNew.Name = "radioButtonOutlookNew";
            this.radioButtonOutlookNew.Size = new Size(144, 19);
            this.radioButtonOutlookNew.TabIndex = 12;
            this.radioButtonOutlookNew.TabStop = true;
            this.radioButtonOutlookNew.Text = "Microsoft OutlookNew";
            this.radioButtonOutlookNew.UseVisualStyleBackColor = true;
            // 
            // ProfileSelectionControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.radioButtonOutlookNew);
            this.Controls.Add(this.radioButtonGoogleMail);
            this.Controls.Add(this.radioButtonOutlookCom);
            this.Controls.Add(this.radioButtonYahoo);
            this.Controls.Add(this.radioButtonNovel);
            this.Controls.Add(this.radioButtonNotes);
            this.Controls.Add(this.radioButtonImapSmtp);
            this.Controls.Add(this.radioButtonPopSmtp);
            this.Controls.Add(this.radioButtonOutlook);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.labelNoteContent);
            this.Controls.Add(this.labelDescription);
            this.Margin = new Padding(2, 4, 2, 4);
            this.Name = "ProfileSelectionControl";
            this.Size = new Size(551, 371);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
