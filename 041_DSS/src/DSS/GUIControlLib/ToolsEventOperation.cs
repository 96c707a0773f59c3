/*
 * Handles the Tools menu actions of the main window: reserving the selected dictations or
 * documents for email or FTP delivery, starting and stopping send/receive transfers, toggling
 * hotkeys and the OLE mode, and opening the Options, VR options, keyboard and setup wizard
 * dialogs. The constructor wires up a TransferOperation. Its status events flow through
 * transferExec_ChangeStatusbarSetting into a lazily created MailStatusDialog and the status bar.
 * Transfer progress and folder-refresh notices share status-bar section 2. Both update paths cache
 * their latest values in fields, and GetCurrentStatusBarTask picks which one is drawn. Dialogs
 * that edit settings release the registered hotkeys first and restore them afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;


using DSS.DictationLib;
using DSS.TransferOperationLib;

using DSS.FileOperationLib;
using DSS.PlayerLib;
using DSS.UtilityLib;
using DSS.GUIResourceLib;
using DSS.CommonGUILib;
using OptionManagement;
using DSS.GUIControlLib.OptionDialog;
using static DSS.GUIControlLib.OptionDialog.DeviceSettingUC;
using DSS.GUIControlLib.Wizard;

namespace DSS.GUIControlLib
{
////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// ツールメニューイベント処理クラス
    /// </summary>
////////////////////////////////////////////////////////////////////////////////
    public class ToolsEventOperation : EventOperation
    {   ////////////////////////////////////////////////////////////////////////
        #region メンバ変数

        /// <summary>
        /// FileOperationのインスタンス
        /// </summary>
        private FileOperation fileoperation;

        /// <summary>
        /// デフォルトオプション設定値格納クラス
        /// </summary>
        private OptionManagement.UsrWcMainWindow optionData;

        /// <summary>
        /// その他オプション設定値格納クラス
        /// </summary>
        private OptionManagement.UsrOtherSettings optionOther;/* eSCR107677 */
        /// <summary>
        /// OLE設定格納クラス
        /// </summary>
        private DSS.UtilityLib.OLESetting utility;

        /// <summary>
        /// MailAndFTP送信のためのTransferOperationクラス
        /// </summary>
        private TransferOperation transferOperation;

        /// <summary>
        /// MailAndFTP送信のためのTransferOperationクラス
        /// </summary>
        private TransferOperationExec transferExec;

        /// <summary>
        /// Mail転送ステータスダイアログ
        /// </summary>
        private MailStatusDialog msDialog = null;

        /// <summary>
        /// Transfer mode that SetSendMode starts and that the stop handler passes to
        /// StopTransferOperation. The constructor restores it from the saved uiSendReceive code,
        /// and Send, Receive and SendAndReceive overwrite it before each start.
        /// </summary>
        private TransferMode mode;

        /// <summary></summary>
        private bool MailFtpTransfer_InProcess = false;
        /// <summary></summary>
        private bool MailFtpTransfer_IsManual = false;
        /// <summary></summary>
        private bool MailFtpTransfer_ShowProgress = false;
        /// <summary></summary>
        private string MailFtpTransfer_Text = string.Empty;
        /// <summary></summary>
        private System.Drawing.Image MailFtpTransfer_Image = null;
        /// <summary></summary>
        private int MailFtpTransfer_Progress = 0;

        /// <summary>
        /// Last folder-refresh state reported by fileOperation_RefreshFolderNotice: whether a
        /// refresh is running, whether it was started manually, and the name shown after the
        /// prefix. UpdateStatusBar reads these fields whenever the refresh owns section 2.
        /// </summary>
        private bool RefreshFolder_InProcess = false;
        private bool RefreshFolder_IsManual = false;
        private string RefreshFolder_Text = string.Empty;

        ////////////////////////////////////////////////////////////////////////
        #endregion

        /////////////////////////
        public event MailEvent MailStart;
        /// <summary>
        /// MailStart is raised when a MailFtpTransfer_End status arrives, and MailEnd when
        /// MailFtpTransfer_TransferCompleted arrives. Both are invoked without a null check, so a
        /// handler must be attached before any transfer reports status.
        /// </summary>
        public event MailEvent MailEnd;

        /// <summary>
        /// Emailダイアログでプロファイルが切り替わった時に使用
        /// </summary>
        public event ToolItemEvent toolItemRefreshEvent;
        /// <summary>
        /// Emailダイアログでプロファイルが切り替わった時に使用
        /// </summary>
        public event ToolItemEvent SelectProfileChange;
        /// <summary>
        /// 送受信終了後にStatusBar更新するために使用
        /// </summary>
        public event ToolItemEvent SendAndreceiveCompEvent;
        /// <summary>
        /// プロファイル変更時に使用されるイベント。
        /// </summary>
        public event MailEvent ProfileRefresh;
        /// <summary>
        /// イントロスキャン停止イベント。
        /// </summary>
        public event EventOperation.IntroScanStopEvent introStop;

        /// <summary>
        /// Which manual task started most recently. It only breaks the tie in
        /// GetCurrentStatusBarTask when a manual transfer and a manual refresh are both running. It
        /// is set when a task goes from idle to running with the manual flag, and nothing here sets
        /// it back to None.
        /// </summary>
        private LatestManualTask latestManualTask = LatestManualTask.None;

        #region コンストラクタ＆デストラクタ
        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// コンストラクタ
        /// </summary>
        ////////////////////////////////////////////////////////////////////////
        public ToolsEventOperation()
            : base()
        {
            ////////////////////////////////////////////////////////////////////
            // FileOperationオブジェクト作成
            MailFtpTransfer_Text = string.Empty;
            RefreshFolder_Text = string.Empty;

            // Obtained from AppCoreModule rather than created here. Email and FTP reservations,
            // upload progress and dictation moves all go through this reference.
            fileoperation = AppCoreModule.GetFileOperation();

            optionData = null;
            // Both settings objects are fetched once and kept. optionOther.uiSendReceive is read
            // below to restore the last transfer mode, and each transfer command writes it again.
            optionData = UtilDataManager.GetInstance().UserMainWindow;

            optionOther = null;
            optionOther = UtilDataManager.GetInstance().UserOtherSettings;						/* eSCR107677 */

            {
                utility = new OLESetting();

                OptionManager op = null;

                op = UtilDataManager.GetInstance().OptionManager;
                // Without an OptionManager the constructor stops here. transferOperation stays
                // null, no transfer-status or dictation-move handler is attached, and mode keeps
                // its default. IsProcessing, StopTransferOperation and Dispose all tolerate the
                // null.
                if (op == null)
                {
                    return;
                }

                transferOperation = new TransferOperation(op);
                // Initialize returns the TransferOperationExec through the out parameter. Its
                // ChangeStatusbarSetting event is the only source of transfer status this class
                // listens to.
                transferOperation.Initialize(UtilDataManager.GetInstance().ModuleType, AppCoreModule.SystemType, op, out transferExec);

                //口述ファイル移動後に起動するイベントハンドラ
                UtilDataManager.DgtDictationMoveEventHandler += new DictationMoveEventHandler(Option_DictationMove);

                if (transferExec != null)
                {
                    transferExec.ChangeStatusbarSetting += new TransferEventHandler(transferExec_ChangeStatusbarSetting);
                }

                // Restores the transfer mode from the saved code: 0 is send/receive, 1 is send
                // only, 2 is receive only. SetSendMode writes these same codes back after starting
                // a transfer. Any other value leaves mode unchanged.
                switch (optionOther.uiSendReceive)					/* eSCR107677 */
                {
                    case 0:
                        mode = TransferMode.SendReceive;
                        break;
                    case 1:
                        mode = TransferMode.Send;
                        break;
                    case 2:
                        mode = TransferMode.Receive;
                        break;
                }
            }
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "ToolsEventOperation", "コンストラクタがコール終了");

        }
        #endregion

        #region プロパティ
        /// <summary>
        /// False when construction stopped before transferOperation was created; otherwise whatever
        /// the transfer layer reports.
        /// </summary>
        public bool IsProcessing
        {
            get
            {
                if (this.transferOperation == null) { return false; }
                return this.transferOperation.IsProcessing;
            }
        }

        /// <summary>
        /// 音声認識辞書が編集された時の通知用デリゲート。
        /// </summary>
        private Action<bool, string, string> adaptationWaitingListFolderPath_Changed = null;

        /// <summary>
        /// 音声認識辞書が編集された時の通知用デリゲートのセッター。
        /// </summary>
        public Action<bool, string, string> AdaptationWaitingListFolderPath_Changed
        {
            // The stored delegate is handed to OptionBaseForm by both Options and VROptions, so it
            // must be set before either dialog opens. There is no getter.
            set
            {
                this.adaptationWaitingListFolderPath_Changed = value;
            }
        }

        #endregion

        #region メソッド
        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 送受信を終了します。
        /// </summary>
        /// <param name="mode">送受信モード</param>
        ////////////////////////////////////////////////////////////////////////
        public void StopTransferOperation(TransferMode mode)
        {
            // Does nothing when construction stopped before a TransferOperation existed.
            if (this.transferOperation == null) { return; }
            this.transferOperation.StopTransferOperation(mode);
        }

        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// CfgMail形式の名称の配列からEMailAddres形式の配列を生成します。
        /// </summary>
        /// <param name="arrMailAddress">アドレス帳情報</param>
        /// <param name="src">宛先一覧</param>
        /// <returns>メールアドレス情報</returns>
        ////////////////////////////////////////////////////////////////////////
        private EMailAddressList DispToAddr(ArrayList arrMailAddress, List<string> src)
        {
            // Maps each display name to an address-book entry. With an empty book, every name is
            // used as both display name and address. Otherwise a name is added only if it exactly
            // equals some entry's strName; the first match wins and unmatched names are dropped.
            // Example: names [Ann, Bob] with a book holding only Ann give a single entry, Ann with
            // her stored address.
            EMailAddressList dest = new EMailAddressList();

            foreach (string name in src)
            {
                EMailAddress mailAddress = new EMailAddress();
                if (arrMailAddress.Count == 0)
                {
                    mailAddress.DispName = name;
                    mailAddress.Address = name;
                    dest.Add(mailAddress);
                }
                else
                {
                    foreach (CfgMfMailAddress mfMailAddress in arrMailAddress)
                    {
                        if (name == mfMailAddress.strName)
                        {
                            mailAddress.DispName = mfMailAddress.strName;
                            mailAddress.Address = mfMailAddress.strAddress;
                            dest.Add(mailAddress);
                            break;
                        }
                    }
                }
            }
            return dest;
        }

        private CfgMfEmailProfile GetDefaultEmailProfile()
        {
            // Looks up the profile whose id is saved as the default send-via-email profile.
            // Returns null when the other-settings object is missing; otherwise returns whatever
            // GetCfgMfEmailProfile places in its out parameter.
            OptionManager option = UtilDataManager.GetInstance().OptionManager;
            UsrOtherSettings other = UtilDataManager.GetInstance().UserOtherSettings;
            if (other == null)
            {
                return null;
            }
            uint id = other.uiSendViaEmailProfile;
            CfgMfEmailProfile emailProfile = null;
            option.GetCfgMfEmailProfile(id, out emailProfile);
            return emailProfile;
        }

        public void SubmitForEmail()
        {
            // Sends to the saved default profile without letting the content list show errors.
            this.SubmitForEmail(false);
        }

        /// <summary>
        /// Email表示処理をします。
        /// </summary>
        /// <param name="showError">エラー表示するかどうか</param>
        public void SubmitForEmail(bool showError)
        {
            // When no default profile resolves, the call does nothing and no dialog appears.
            CfgMfEmailProfile emailProfile = this.GetDefaultEmailProfile();
            if (emailProfile == null)
            {
                return;
            }
            // The profile is passed on by name, and the full overload looks it up again by that
            // name in the profile list.
            this.SubmitForEmail(emailProfile.strProfileName, showError);
        }

        /// <summary>
        /// 手動転送ボタンからメールを送信します。
        /// </summary>
        /// <param name="kind"></param>
        public void SendViaEMailManuallyEvent(EditEventOperation.SendKind kind)
        {
            // Manual send button. Both branches pass true, so the content-list checks may show
            // error messages. Any other kind does nothing.
            if (kind == EditEventOperation.SendKind.EMail)
            {
                this.SubmitForEmail(true);
            }
            else if (kind == EditEventOperation.SendKind.FTP)
            {
                this.SubmitForFTP(true);
            }
            return ;
        }

        /// <summary>
        /// Opens the dialog for the named profile without letting the content list show errors.
        /// </summary>
        public void SubmitForEmail(string profileName)
        {
            this.SubmitForEmail(profileName, false);
        }

        /// <summary>
        /// Compares two address lists as collections of address strings, ignoring order. Two nulls
        /// match and a single null does not. After that, the counts must agree and the sorted lists
        /// must match element by element. Example: [b@x, a@x] and [a@x, b@x] match; [a, a, b] and
        /// [a, b, b] have equal counts but differ after sorting.
        /// </summary>
        private bool IsSameEmailAddress(EMailAddressList addressList1, EMailAddressList addressList2)
        {
            if (addressList1 == null && addressList2 == null)
            {
                return true;
            }
            if ((addressList1 != null && addressList2 == null) ||
                (addressList2 != null && addressList1 == null))
            {
                return false;
            }

            List<string> first = addressList1.Address();
            List<string> second = addressList2.Address();
            if (first.Count != second.Count)
            {
                return false;
            }
            first.Sort();
            second.Sort();
            for (int i = 0; i < first.Count; i++)
            {
                // string.Compare with two arguments is culture-sensitive and case-sensitive, so
                // addresses that differ only in letter case do not match.
                if (string.Compare(first[i], second[i]) != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Two mail reservations count as equal when To, Cc and Bcc hold the same addresses in any
        /// order and From, Subject and Body compare equal. Profile and ProfileID are not compared,
        /// and both arguments must be non-null.
        /// </summary>
        private bool IsSameEmailData(EMailData data1, EMailData data2)
        {
            if (!this.IsSameEmailAddress(data1.To, data2.To))
            {
                return false;
            }
            if (!this.IsSameEmailAddress(data1.Cc, data2.Cc))
            {
                return false;
            }
            if (!this.IsSameEmailAddress(data1.Bcc, data2.Bcc))
            {
                return false;
            }
            if (string.Compare(data1.From, data2.From) != 0)
            {
                return false;
            }
            if (string.Compare(data1.Subject, data2.Subject) != 0)
            {
                return false;
            }
            if (string.Compare(data1.Body, data2.Body) != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the email reservation stored on the selection only when exactly one item is
        /// selected. Dictations are checked first; documents are checked only when no dictation is
        /// selected. Two or more items, an item without a reservation, or a reservation without
        /// email data all give null, so the caller falls back to the saved defaults.
        /// </summary>
        private EMailData GetValidEMailData()
        {
            EMailData mail = null;
            if (this.ContentList.SelectedDictationsCount > 0)
            {
                if (this.ContentList.SelectedDictationsCount > 1)
                {
                    return null;
                }
                // Indexing at 0 is reached only once the count has been shown to be exactly one.
                DictationReference reference = this.ContentList.SelectedDictations[0];
                if (reference.SendReservationInfo != null && reference.SendReservationInfo.EMail != null)
                {
                    return reference.SendReservationInfo.EMail;
                }
                else
                {
                    return null;
                }
            }
            else if (this.ContentList.SelectedDocumentsCount > 0)
            {
                if (this.ContentList.SelectedDocumentsCount > 1)
                {
                    return null;
                }
                DocumentReference reference = this.ContentList.SelectedDocuments[0];
                if (reference.SendReservationInfo != null && reference.SendReservationInfo.EMail != null)
                {
                    return reference.SendReservationInfo.EMail;
                }
                else
                {
                    return null;
                }
            }
            return mail;
        }

        /// <summary>
        /// Email表示処理をします。
        /// </summary>
        /// <param name="profileName">プロファイル名</param>
        /// <param name="showError">エラー表示するかどうか</param>
        public void SubmitForEmail(string profileName, bool showError)
        {
            // The profile and content-list checks run first. showError decides whether the content
            // list may report why sending is not possible.
            if (!this.SubmitForEmailCheck(showError))
            {
                return;
            }

            // Stops any running intro scan before the modal dialog opens.
            if (this.introStop != null)
            {
                this.introStop(true);
            }

            SendEmailDialog sendEmailDialog = new SendEmailDialog();
            sendEmailDialog.EnableListView = true;
            // The config builds the icons and list rows for the current selection and records
            // whether it consists of dictations or documents. That flag later chooses which
            // reservation branch runs.
            SubmitForMailFTPConfig config = new SubmitForMailFTPConfig(this.ContentList);
            sendEmailDialog.ImageList = config.ImageList;
            sendEmailDialog.SetSendItem(config.ListViewItem);
            // Returning here, or when the profile is not found, also skips the address-book save
            // at the end of the method.
            if (config.ListViewItem.Length == 0)
            {
                Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForEmail", "選択されているアイテムがない");
                return;
            }

            ArrayList profileList = UtilDataManager.GetInstance().CfgMfEmailProfileList;
            CfgMfEmailProfile profile = null;
            uint profId = 0;

            // Profiles are matched by exact name; if names repeat, the first in list order is
            // used.
            foreach (CfgMfEmailProfile tempProfile in profileList)
            {
                if (tempProfile.strProfileName == profileName)
                {
                    profile = tempProfile;
                    break;
                }
            }

            // An unknown profile name is logged and ends the method before the address book is
            // loaded.
            if (profile == null)
            {
                Log.Output(Log.LogType.Error, "ToolsEventOperation", "SubmitForEmail", "指定されたプロファイルが見つからない");
                return;
            }

            ArrayList addressList = new ArrayList();
            ///アドレスブック全ての項目を取得
            EmailAddressManager.GetEmailAddressList(UtilDataManager.GetInstance().OptionManager, profile, out addressList);

            // The dialog receives this profile's whole address book and may edit it. The edited
            // list is read back and saved after the dialog closes, whether or not the user
            // confirmed.
            sendEmailDialog.AddressList = addressList;
            // The profile's numeric protocol value is cast directly to the Protocol enum that the
            // dialog takes.
            sendEmailDialog.MailProtocol = (Protocol)profile.uiProtocol;
            sendEmailDialog.EmailProfile = profile;

            // A failed license check only shows a message; the dialog still opens.
            if (!CommonMethods.GetLicenseCheck())
            {
                CommonMethods.LicenseEnptyMessageShow();
            }


            ////EMailの画面はここに起動します
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForEmail", "SendEMailダイアログ表示");

            OptionManager om = UtilDataManager.GetInstance().OptionManager;
            UsrOtherSettings other = UtilDataManager.GetInstance().UserOtherSettings;
            // The profile id is resolved by name so it can be compared with the saved default, and
            // stored as the new default if the user confirms.
            profId = om.GetCfgMfEmailProfileNameToId(profileName);

            // Prefill order: a single selected item's own email reservation wins. Failing that,
            // the saved To, Cc, Bcc, subject and body are used, but only when this profile is the
            // saved default. Otherwise the dialog starts empty.
            if (other != null)
            {
                //Options内容に変更してある場合、前回の入力内容を表示
                EMailData mailData = this.GetValidEMailData();
                // Addresses are appended to the dialog's existing lists. Only after the lists are
                // filled are the To, Cc and Bcc fields set from ToAddressDisp, CCAddressDisp and
                // BCCAddressDisp, so this order matters.
                if (mailData != null)
                {
                    if (mailData.To != null)
                    {
                        foreach (EMailAddress mailAddress in mailData.To)
                        {
                            sendEmailDialog.ToAddressList.Add(mailAddress);
                        }
                    }
                    if (mailData.Bcc != null)
                    {
                        foreach (EMailAddress mailAddress in mailData.Bcc)
                        {
                            sendEmailDialog.BCCAddressList.Add(mailAddress);
                        }
                    }
                    if (mailData.Cc != null)
                    {
                        foreach (EMailAddress mailAddress in mailData.Cc)
                        {
                            sendEmailDialog.CCAddressList.Add(mailAddress);
                        }
                    }
                    sendEmailDialog.Note = mailData.Body;
                    sendEmailDialog.Subject = mailData.Subject;
                    sendEmailDialog.ToData = sendEmailDialog.ToAddressDisp;
                    sendEmailDialog.BCCData = sendEmailDialog.BCCAddressDisp;
                    sendEmailDialog.CCData = sendEmailDialog.CCAddressDisp;
                }
                //Options内容から前回の入力内容を表示
                else if (profId == other.uiSendViaEmailProfile)
                {
                    // Here the saved lists replace the dialog's lists rather than being appended,
                    // after conversion from the option format.
                    EMailAddressList toList = null;
                    EMailAddressConverter.ConvertEMailAddressListFromOption(other.arrSendViaEmailToList, out toList);
                    sendEmailDialog.ToAddressList = toList;

                    EMailAddressList ccList = null;
                    EMailAddressConverter.ConvertEMailAddressListFromOption(other.arrSendViaEmailCcList, out ccList);
                    sendEmailDialog.CCAddressList = ccList;

                    EMailAddressList bccList = null;
                    EMailAddressConverter.ConvertEMailAddressListFromOption(other.arrSendViaEmailBccList, out bccList);
                    sendEmailDialog.BCCAddressList = bccList;

                    sendEmailDialog.Note = other.strSendViaEmailBody;
                    sendEmailDialog.Subject = other.strSendViaEmailSubject;

                    sendEmailDialog.ToData = sendEmailDialog.ToAddressDisp;
                    sendEmailDialog.BCCData = sendEmailDialog.BCCAddressDisp;
                    sendEmailDialog.CCData = sendEmailDialog.CCAddressDisp;
                }
            }

            // Reservations are made only when the dialog returns OK. Cancel still reaches the
            // address-book save at the end.
            if (sendEmailDialog.ShowDialog() == DialogResult.OK)
            {
                Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForEmail", "sendEMailDialog.ShowDialog() == DialogResult.OK 15101418101");

                // On OK the entered recipients, subject and body become the saved defaults, so the
                // next dialog for this profile is prefilled from them.
                if (other != null)
                {
                    ////このプロファイルをデフォルトプロファイルに設定////
                    // Options用プロファイルを登録
                    Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForEmail", "(other != null) 15101418102");
                    // The id stored as the default is the one resolved by name above. This profile
                    // then becomes the one used by the parameterless SubmitForEmail and by the
                    // drag-and-drop check.
                    other.uiSendViaEmailProfile = profId;
                    ArrayList toList = null;
                    EMailAddressConverter.ConvertEMailAddressListFromFileOperation(sendEmailDialog.ToAddressList, out toList);
                    other.arrSendViaEmailToList = toList;

                    ArrayList ccList = null;
                    EMailAddressConverter.ConvertEMailAddressListFromFileOperation(sendEmailDialog.CCAddressList, out ccList);
                    other.arrSendViaEmailCcList = ccList;

                    ArrayList bccList = null;
                    EMailAddressConverter.ConvertEMailAddressListFromFileOperation(sendEmailDialog.BCCAddressList, out bccList);
                    other.arrSendViaEmailBccList = bccList;

                    other.strSendViaEmailBody = sendEmailDialog.Note;
                    other.strSendViaEmailSubject = sendEmailDialog.Subject;///タイトル表示
                }
                Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForEmail", "(other != null) end 15101418103");

                // Each selected item gets a fresh Delivery with email data and no FTP data,
                // replacing its earlier reservation. All items share the same To, Cc and Bcc list
                // objects taken from the dialog.
                if (config.IsDictation)
                {//ボイス
                    Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForEmail", "(config.IsDictation) 15101418104");

                    EMailAddressList toList = sendEmailDialog.ToAddressList;
                    EMailAddressList ccList = sendEmailDialog.CCAddressList;
                    EMailAddressList bccList = sendEmailDialog.BCCAddressList;

                    List<DictationReference> references = new List<DictationReference>();
                    for (int i = 0; i < this.ContentList.SelectedDictationsCount; i++)
                    {
                        DictationReference reference = this.ContentList.SelectedDictations[i];
                        reference.SendReservationInfo = new Delivery();
                        reference.SendReservationInfo.FTP = null;
                        reference.SendReservationInfo.EMail = new EMailData();
                        reference.SendReservationInfo.EMail.To = toList;
                        reference.SendReservationInfo.EMail.Cc = ccList;
                        reference.SendReservationInfo.EMail.Bcc = bccList;
                        reference.SendReservationInfo.EMail.Subject = sendEmailDialog.Subject;
                        reference.SendReservationInfo.EMail.Body = sendEmailDialog.Note;
                        reference.SendReservationInfo.EMail.Profile = profileName;
                        reference.SendReservationInfo.EMail.ProfileID = om.GetCfgMfEmailProfileNameToId(profileName);
                        references.Add(reference);
                    }

                    Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForEmail", "FileOperationのReservationOfEMail(Dictation)へ");
                    CommandSpecification CmdSpec;
                    // The reservation is handed to FileOperation together with the current view's
                    // folder. Its result code goes to ErrorMessageShow for the file-operation
                    // module.
                    ResultCode mailResult = fileoperation.ReservationOfEMail(this.ContentList.CurrentView.Folder, references, profileName, out CmdSpec);
                    CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, mailResult);                   
                }
                else
                {///or 書類///
                    Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForEmail", "else (config.IsDictation) 15101418105");

                    // Document branch: builds the same reservation shape as the dictation branch,
                    // for the selected documents.
                    EMailAddressList toList = sendEmailDialog.ToAddressList;
                    EMailAddressList ccList = sendEmailDialog.CCAddressList;
                    EMailAddressList bccList = sendEmailDialog.BCCAddressList;

                    List<DocumentReference> references = new List<DocumentReference>();
                    for (int i = 0; i < this.ContentList.SelectedDocuments.Count; i++)
                    {
                        DocumentReference reference = this.ContentList.SelectedDocuments[i];
                        reference.SendReservationInfo = new Delivery();
                        reference.SendReservationInfo.EMail = new EMailData();
                        reference.SendReservationInfo.FTP = null;
                        reference.SendReservationInfo.EMail.To = toList;
                        reference.SendReservationInfo.EMail.Cc = ccList;
                        reference.SendReservationInfo.EMail.Bcc = bccList;
                        reference.SendReservationInfo.EMail.Body = sendEmailDialog.Note;
                        reference.SendReservationInfo.EMail.Subject = sendEmailDialog.Subject;
                        reference.SendReservationInfo.EMail.Profile = profileName;
                        reference.SendReservationInfo.EMail.ProfileID = om.GetCfgMfEmailProfileNameToId(profileName);
                        references.Add(reference);
                    }

                    Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForEmail", "FileOperationのReservationOfEMail(Document)へ");
                    CommandSpecification CmdSpec;
                    ResultCode mailResult = fileoperation.ReservationOfEMail(this.ContentList.CurrentView.Folder, references, profileName,out CmdSpec);
                    CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, mailResult);
                }

                // Raised only after a confirmed dialog, once the reservations have been passed on.
                if (this.SelectProfileChange != null)
                {
                    this.SelectProfileChange();
                }

            }

            Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForEmail", "メソッド終了");

            // ダイアログで編集されたアドレス帳を保存
            addressList = sendEmailDialog.AddressList;
            // Runs on every path that reached the dialog, including Cancel, so address-book edits
            // made in the dialog are kept even when nothing is sent.
            EmailAddressManager.SetEmailAddressList(UtilDataManager.GetInstance().OptionManager, profile, addressList);
        }



        //*
        //* 機　　能　：配列データの文字列から区切り文字での分割
        //* 
        //* 定　　義　: SplitString
        //*       
        //*   [入　力] 　　String　　　　　　target
        //*   [出　力] 　　List<String>　　　　分割した文字情報
        //*   
        //*　説　　明：区切り文字（,）での分割
        //* 
        //* 備　　考　：なし
        //*

        public static List<String> SplitString(string target)
        {

            // Splits on every comma without trimming or dropping empty parts. "a, b," gives ["a",
            // " b", ""], an empty string gives one empty element, and a null target throws.
            string[] tmpStrings = target.Split(',');
       
           List<String> tmps= new List<string>();
           for (int i = 0; i < tmpStrings.Length; i++)
           {
               tmps.Add(tmpStrings[i]);
           }
            return tmps;
        }

        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// スピーカーを日時項目に表示されているスピーカーに変更します。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////
        public void SelectSpeaker(DSS.PlayerLib.DeviceType selectDeviceType)
        {

            // Without the play-button operation, neither the speaker nor the status text changes.
            if (this.playButtonOperation == null)
            {
                Log.Output(Log.LogType.Info, "ToolsEventOperation", "SelectSpeaker", "PlayButtonOperationオブジェクトが存在しない");
                return;
            }

            // The device is switched only when the player allows it. The status text below is
            // refreshed either way and shows whatever SpeakerDevice now holds.
            if (this.playButtonOperation.IsExecuteChangeSpeakerDevice())
            {
                // ツール／日時項目のSpk1、Spk2のどちらかが押された時の処理
                Log.Output(Log.LogType.Info, "ToolsEventOperation", "SelectSpeaker", "PlayerのChangeSpeakerDeviceへ");
                ResultCode result = this.playButtonOperation.ChangeSpeakerDevice(selectDeviceType);
                CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.Player, result);
            }

            if (StatusStripBar != null)
            {
                // Status-bar section 1 shows the speaker label. The glossary text is used as a
                // format string with the device as its only argument, and nothing is written if
                // the lookup returns null.
                string s = Glossary.GetString(3330);
                if (s != null)
                {
                    string changedLabelName = String.Format(s, this.playButtonOperation.SpeakerDevice);
                    this.StatusStripBar.SetImageText(1, null, changedLabelName);
                }
            }
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "SelectSpeaker", "メソッド終了");

        }

        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// スピーカーを指定されたDeviceTypeに変更します。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////
        public void SetSpeaker(DSS.PlayerLib.DeviceType type)////追加REQNO.USA400006/受信口述をPCにダウンロードする際に、再生機自動選択を行う機能が必要///
        {
            // スピーカーデバイス変更
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "SetSpeaker", "スピーカーのChangeSpeakerDeviceへ");
            // Switches unconditionally to the given type and leaves the status-bar label as it
            // was. playButtonOperation must already be set.
            ResultCode result = this.playButtonOperation.ChangeSpeakerDevice(type);
            CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.Player, result);
        }

        /// <summary>
        /// FTP表示処理をします。
        /// </summary>
        ///////////////////////////////////////////
        public void SubmitForFTP()
        {
            this.SubmitForFTP(false);
        }

        /// <summary>
        /// FTP表示処理をします。
        /// </summary>
        /// <param name="showError">エラーメッセージ表示をするかどうか</param>
        ////////////////////////////////////////////////////////////////////////
        public void SubmitForFTP(bool showError)
        {
            // Same gate as email: FTP profiles must exist and the content list must allow sending.
            // showError lets the content list report why not.
            if (this.SubmitForFTPCheck(showError) == false)
            {
                return;
            }

            if (this.introStop != null)
            {
                this.introStop(true);
            }

            ArrayList FTPProfiles = null;

            SetFTPDistinationsDialog optionSettingDlg = new SetFTPDistinationsDialog();

            OptionManager op = null;

            op = UtilDataManager.GetInstance().OptionManager;
            // The FTP profile list comes straight from the OptionManager. Without a manager the
            // method returns before any dialog is shown.
            if (op != null)
            {
                op.GetCfgMfFTPProfileList(out FTPProfiles);
            }
            else
            {
                Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForFTP", "OptionManagerオブジェクトがNULL");
                return;
            }

            optionSettingDlg.ShowOptionSettings = false;
            optionSettingDlg.EnableListView = true;
            optionSettingDlg.FTPProfiles = FTPProfiles;
            // Several FTP profiles may be chosen at once, and every chosen profile is added to
            // each selected item's reservation.
            optionSettingDlg.MultiSelectProfiles = true;

            SubmitForMailFTPConfig config = new SubmitForMailFTPConfig(this.ContentList);
            bool is_dictation = config.IsDictation;
            optionSettingDlg.imageList = config.ImageList;
            optionSettingDlg.SetDisplayItem(config.ListViewItem);

            // An empty selection ends the method silently, after the dialog is built but before it
            // is shown.
            if (config.ListViewItem.Length == 0)
            {
                return;
            }

            if (CommonMethods.GetLicenseCheck() == false)
            {
                CommonMethods.LicenseEnptyMessageShow();
            }

            optionSettingDlg.StartPosition = FormStartPosition.CenterParent;

            Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForFTP", "SendFTPダイアログ表示");

            UsrOtherSettings other = UtilDataManager.GetInstance().UserOtherSettings;

            // 前回選択されたプロファイルを初期選択にする
            if (other != null)
            {
                // Preselects the profiles saved from the last confirmed dictation send, keeping
                // only ids still present in the current FTP profile list, in saved order. Example:
                // saved ids [3, 7] with current profiles [1, 3] preselect only [3].
                List<uint> lastProfileIds = new List<uint>();
                foreach (CfgWfFTPInfo lastProfile in other.arrSendViaFtpProfileList)
                {
                    foreach (CfgMfFTPProfile ftpProfile in FTPProfiles)
                    {
                        if (ftpProfile.uiProfileId == lastProfile.uiProfile)
                        {
                            lastProfileIds.Add(ftpProfile.uiProfileId);
                            break;
                        }
                    }
                }
                optionSettingDlg.ProfileIds = lastProfileIds;
            }

            // Nothing is reserved or saved unless the dialog returns OK.
            if (optionSettingDlg.ShowDialog() == DialogResult.OK)
            {
                // Only a dictation send saves the chosen profiles as the next default; a document
                // send leaves the saved list untouched.
                if (is_dictation)
                {
                    // Options用プロファイルを登録
                    if (other != null)
                    {
                        // Each chosen id is turned back into a CfgWfFTPInfo carrying the profile's
                        // id, name and server address, which is the format the saved list uses.
                        ArrayList lastProfileList = new ArrayList();
                        foreach (uint oldProfile in optionSettingDlg.ProfileIds)
                        {
                            foreach (CfgMfFTPProfile newProfile in FTPProfiles)
                            {
                                if (oldProfile == newProfile.uiProfileId)
                                {
                                    CfgWfFTPInfo ftp = new CfgWfFTPInfo();
                                    ftp.uiProfile = newProfile.uiProfileId;
                                    ftp.strName = newProfile.strProfileName;
                                    ftp.strAddress = newProfile.strServerInformationAddress;
                                    lastProfileList.Add(ftp);
                                }
                            }
                        }
                        other.arrSendViaFtpProfileList = lastProfileList;
                    }

                    List<DictationReference> references = new List<DictationReference>();
                    for (int i = 0; i < this.ContentList.SelectedDictationsCount; i++)
                    {
                        DictationReference reference = this.ContentList.SelectedDictations[i];
                        // The fresh Delivery drops any earlier email reservation. Each chosen id
                        // is looked up again, and ids that no longer resolve are skipped, so an
                        // item can end up with fewer profiles than were chosen.
                        reference.SendReservationInfo = new Delivery();
                        reference.SendReservationInfo.EMail = null;
                        reference.SendReservationInfo.FTP = new FTPData();
                        foreach (uint uiProfile in optionSettingDlg.ProfileIds)
                        {
                            CfgMfFTPProfile profile = null;
                            op.GetCfgMfFTPProfile(uiProfile, out profile);
                            if (profile != null)
                            {
                                reference.SendReservationInfo.FTP.Profiles.Add(new FTPProfile(profile.uiProfileId, profile.strProfileName));
                            }
                        }
                        references.Add(reference);
                    }
                    Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForFTP", "FileOperationのReservationOfFTP(Dictation)処理へ");
                    CommandSpecification CmdSpec;
                    // The FTP reservation goes through FileOperation with the current view's
                    // folder, and the result code is passed to ErrorMessageShow.
                    ResultCode ftpResult = fileoperation.ReservationOfFTP(this.ContentList.CurrentView.Folder, references, out CmdSpec);
                    CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ftpResult);

                }
                else
                {
                    List<DocumentReference> references = new List<DocumentReference>();
                    for (int i = 0; i < this.ContentList.SelectedDocuments.Count; i++)
                    {
                        DocumentReference reference = this.ContentList.SelectedDocuments[i];
                        reference.SendReservationInfo = new Delivery();
                        reference.SendReservationInfo.EMail = null;
                        reference.SendReservationInfo.FTP = new FTPData();
                        foreach (uint uiProfile in optionSettingDlg.ProfileIds)
                        {
                            CfgMfFTPProfile profile = null;
                            op.GetCfgMfFTPProfile(uiProfile, out profile);
                            if (profile != null)
                            {
                                reference.SendReservationInfo.FTP.Profiles.Add(new FTPProfile(profile.uiProfileId, profile.strProfileName));
                            }
                        }
                        references.Add(reference);
                    }
                    Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForFTP", "FileOperationのReservationOfFTP(Document)処理へ");
                    CommandSpecification CmdSpec;
                    ResultCode ftpResult = fileoperation.ReservationOfFTP(this.ContentList.CurrentView.Folder, references, out CmdSpec);
                    CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ftpResult);
                }
            }

            Log.Output(Log.LogType.Info, "ToolsEventOperation", "SubmitForFTP", "メソッド終了");
        }

        /// <summary>
        /// 送受信処理をコールします。(送受信 kind=0)
        /// </summary>
        ////////////////////////////////////////////////////////////////////
        public void SendAndReceive()
        {
            // Only this entry point checks the content list and stops the intro scan; Send and
            // Receive go straight to SetSendMode.
            if (this.SendAndReceiveCheck() == false)
            {
                return;
            }
            if (this.introStop != null)
            {
                introStop(true);
            }

            // Set first because SetSendMode reads the field instead of taking a parameter.
            mode = TransferMode.SendReceive;
            // This code, and the ones written in Send and Receive, are replaced in SetSendMode. It
            // stores the code matching the mode actually started: 0 for send/receive, 1 for send,
            // 2 for receive.
            optionOther.uiSendReceive = 2 ;
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "SendAndReceive", "メソッド終了");
            this.SetSendMode();
        }

        ////////////////////////////////////////////////////////////////////
        /// <summary>
        /// メール 送信処理をコールします。
        /// </summary>
        ////////////////////////////////////////////////////////////////////
        public void Send()
        {
            mode = TransferMode.Send;
            optionOther.uiSendReceive = 0;
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "Send", "メソッド終了");
            this.SetSendMode();
        }

        ////////////////////////////////////////////////////////////////////
        /// <summary>
        /// メール 受信処理をコールします。
        /// </summary>
        ////////////////////////////////////////////////////////////////////
        public void Receive()
        {
            mode = TransferMode.Receive;
            optionOther.uiSendReceive = 1 ;
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "Receive", "メソッド終了");
            this.SetSendMode();
        }


        /// <summary>
        /// 送受信処理の実行をコールします。
        /// </summary>
        ///////////////////////////////////
        public void SetSendMode()
        {
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "SetSendMode", "メソッドがコールされた");
            TransferResult result;

            
            // Starts the transfer for the current mode and saves the code that the constructor
            // maps back to this mode, so the last used mode is restored at the next construction.
            // Example: after Receive the code becomes 2, which the constructor turns into
            // TransferMode.Receive.
            switch (mode)
            {
                case TransferMode.Send:
                    Log.Output(Log.LogType.Info, "ToolsEventOperation", "SetSendMode", "TransferOperationのStartTransferOperation(Send)へ");
                    result = transferOperation.StartTransferOperation(TransferMode.Send);
                    optionOther.uiSendReceive = 1;
                    break;

                case TransferMode.Receive:
                    Log.Output(Log.LogType.Info, "ToolsEventOperation", "SetSendMode", "TransferOperationのStartTransferOperation(Recv)へ");
                    result = transferOperation.StartTransferOperation(TransferMode.Receive);
                    optionOther.uiSendReceive = 2;
                    break;

                case TransferMode.SendReceive:
                    Log.Output(Log.LogType.Info, "ToolsEventOperation", "SetSendMode", "TransferOperationのStartTransferOperation(All)へ");
                    result = transferOperation.StartTransferOperation(TransferMode.SendReceive);
                    optionOther.uiSendReceive = 0;
                    break;

                default:
                    // Reached only with a mode outside the three cases. The default result then
                    // goes to the error display.
                    result = default(TransferResult);
                    break;
            }

            // SendAndreceiveCompEvent fires once StartTransferOperation has returned, whatever its
            // result, so subscribers run even when starting failed.
            CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.TransferOperation, result);

              if (this.SendAndreceiveCompEvent != null)
              {
                  this.SendAndreceiveCompEvent();
              }
        }

        /// <summary>
        /// TransferStatusIdをmailDialogStatusに変換
        /// </summary>
        /// <param name="e">TransferOperationの情報</param>
        /// <returns>mailDialogのステータス</returns>
        private MailStatusDialog.Status GetMailDialogStatusFromTransferStatusId(ChangeStatusbarSettingEventArgs e)
        {
            // Maps transfer status ids to dialog states one to one, with two special cases. Error
            // becomes Caution1 instead of Failed when the extended status equals NET_TOO_FILENUM.
            // TransferCompleted becomes Finished only when IsAllSuccess is set; otherwise the same
            // extended-status test chooses Caution1 or Failed. Unknown ids log an error and yield
            // None.
            MailStatusDialog.Status ret = MailStatusDialog.Status.None;

            switch (e.changeStatus)
            {
                case TransferStatusId.MailFtpTransfer_End:
                    ret = MailStatusDialog.Status.None;
                    break;
                case TransferStatusId.MailFtpTransfer_Init:
                    ret = MailStatusDialog.Status.Init;
                    break;
                case TransferStatusId.MailFtpTransfer_Connect:
                    ret = MailStatusDialog.Status.Connecting;
                    break;
                case TransferStatusId.MailFtpTransfer_Transmit:
                    ret = MailStatusDialog.Status.Sending;
                    break;
                case TransferStatusId.MailFtpTransfer_Receive:
                    ret = MailStatusDialog.Status.Receiving;
                    break;
                case TransferStatusId.MailFtpTransfer_Finish:
                    ret = MailStatusDialog.Status.Finished;
                    break;
                case TransferStatusId.MailFtpTransfer_Error:
                    if (e.extendstatus == Constants.NET_TOO_FILENUM)
            {
                        ret = MailStatusDialog.Status.Caution1;
                    }
                    else
                    {
                        ret = MailStatusDialog.Status.Failed;
                    }
                    break;
                case TransferStatusId.MailFtpTransfer_MessageDialog:
                    ret = MailStatusDialog.Status.showFiledDialog;
                    break;
                case TransferStatusId.MailFtpTransfer_TransferCompleted:
                    if (e.IsAllSuccess)
                    {
                        ret = MailStatusDialog.Status.Finished;
                    }
                    else
                    {
                        if (e.extendstatus == Constants.NET_TOO_FILENUM)
                        {
                            ret = MailStatusDialog.Status.Caution1;
                        }
                        else
                        {
                            ret = MailStatusDialog.Status.Failed;
                        }
                    }
                    break;
                default:
                    ret = MailStatusDialog.Status.None;
                    Log.Output(Log.LogType.Error, "ToolsEventOperation", "TransferStatusId2mailDialogStatus", "Invalid Transfer Event");
                    break;
            }

            return ret;
        }

        #region TransferEvent
        private void transferExec_ChangeStatusbarSetting(object sender, ChangeStatusbarSettingEventArgs e)
        {
            // An End status raises MailStart before anything else. A TransferCompleted status
            // raises MailEnd at the very end, after the status bar is updated.
            if( e.changeStatus == TransferStatusId.MailFtpTransfer_End )
            {
                this.MailStart();
            }
            // The first status event creates the dialog and hooks both the status-bar double-click
            // and the dialog's stop button. msDialog is never reset to null, so these handlers are
            // attached exactly once.
            if (msDialog == null)///処理1回目は
            {
                msDialog = new MailStatusDialog();
                this.StatusStripBar.Section2DoubleClick += new System.EventHandler(this.StatusStripBar_Section2DoubleClick);
                this.msDialog.StopSendRecieveEvent += new System.EventHandler(this.msDialog_StopSendRecieveEvent);
            }

            msDialog.MailStatus = GetMailDialogStatusFromTransferStatusId(e);

            // End clears the accumulated message. Error and MessageDialog append their text plus a
            // newline, so messages from one run accumulate until the next End.
            if (e.changeStatus == TransferStatusId.MailFtpTransfer_End)
            {
                msDialog.Message = string.Empty;
            }
            else if(e.changeStatus == TransferStatusId.MailFtpTransfer_Error
                 || e.changeStatus == TransferStatusId.MailFtpTransfer_MessageDialog)
            {
                msDialog.Message += e.changeDialogMessage + Environment.NewLine;
            }

            // A MessageDialog status opens the status dialog itself, the same way a double-click
            // on status-bar section 2 does.
            if ( e.changeStatus == TransferStatusId.MailFtpTransfer_MessageDialog )
            {
                StatusStripBar_Section2DoubleClick(this, new EventArgs());
            }

            // Every status passes inProcess as true. isManual is the inverse of IsExecAutomatic,
            // and progress is hidden for the finish, error, message and completed statuses. The
            // text and image are read from the dialog after its status was set above, so that
            // assignment must come first.
            UpdateMailFtpTransferStatusBar(true, !(e.IsExecAutomatic), CanShowTransferProgress(e.changeStatus), msDialog.StatusText, msDialog.StatusImage, e.changeProgress);

            if (e.changeStatus == TransferStatusId.MailFtpTransfer_TransferCompleted)
            {
                this.MailEnd();
            }
        }

        /// <summary>
        /// 送受信停止ボタンが押された時
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント データ</param>
        private void msDialog_StopSendRecieveEvent(object sender, EventArgs e)
        {
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "msDialog_StopSendRecieveEvent", "transferOperation.StopTransferOperationへ");
            // Shows a cancelling state at once and redraws the status bar from the cached transfer
            // values with the dialog's new text and image. It then asks the transfer layer to stop
            // in the current mode.
            msDialog.MailStatus = MailStatusDialog.Status.Cancelling;
            msDialog.Message = Glossary.GetString(3078);

            UpdateMailFtpTransferStatusBar(MailFtpTransfer_InProcess, MailFtpTransfer_IsManual, MailFtpTransfer_ShowProgress, msDialog.StatusText, msDialog.StatusImage, MailFtpTransfer_Progress);

            TransferResult result = transferOperation.StopTransferOperation(mode);  //送受信ダイアログから送受信停止が押されたら、modeを渡して転送処理停止
            CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.TransferOperation, result);
        }

        /// <summary>
        /// 転送の進捗を表示できるステータスかどうかを判定します。
        /// </summary>
        /// <param name="status">転送ステータス</param>
        /// <returns>進捗を表示できる場合はtrue</returns>
        private static bool CanShowTransferProgress(TransferStatusId status)
        {
            // Progress stays visible for every status except Finish, Error, MessageDialog and
            // TransferCompleted.
            bool canShow = true;
            if (status == TransferStatusId.MailFtpTransfer_Finish
             || status == TransferStatusId.MailFtpTransfer_Error
             || status == TransferStatusId.MailFtpTransfer_MessageDialog
             || status == TransferStatusId.MailFtpTransfer_TransferCompleted)
            {
                canShow = false;
            }
            return canShow;
        }
        #endregion

        ////////////////////////////////////////////////////////////////////
        /// <summary>
        /// フォルダの更新で発生するイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        ////////////////////////////////////////////////////////////////////
        public void fileOperation_RefreshFolderNotice(object sender, RefreshFolderEventArgs e)
        {
            // A notice without End marks the refresh as running. Only RefreshType.Manual counts as
            // manual, and the display name becomes the text after the prefix.
            UpdateRefresFolderStatusBar(!e.End, e.Type == RefreshFolderEventArgs.RefreshType.Manual, e.DisplayName);
        }

        private void UpdateMailFtpTransferStatusBar(bool inProcess, bool isManual, bool showProgress, string text, System.Drawing.Image img, int progress)
        {
            //手動処理が開始されたら記録する
            if (isManual == true && MailFtpTransfer_InProcess == false && inProcess == true)
            {
                latestManualTask = LatestManualTask.MailFtpTransfer;
            }

            MailFtpTransfer_InProcess = inProcess;
            MailFtpTransfer_IsManual = isManual;
            MailFtpTransfer_ShowProgress = showProgress;
            MailFtpTransfer_Text = text;
            MailFtpTransfer_Image = img;
            MailFtpTransfer_Progress = progress;

            UpdateStatusBar();
        }

        private void UpdateRefresFolderStatusBar(bool inProcess, bool isManual, string text)
        {
            //手動処理が開始されたら記録する
            if (isManual == true && RefreshFolder_InProcess == false && inProcess == true)
            {
                latestManualTask = LatestManualTask.RefreshFolder;
            }

            RefreshFolder_InProcess = inProcess;
            RefreshFolder_IsManual = isManual;
            RefreshFolder_Text = text;

            UpdateStatusBar();
        }

        private void UpdateStatusBar()
        {
            // Recomputes the owner of section 2 from all cached flags on every update. A transfer
            // event can therefore hand the section back to a running refresh, and the other way
            // round.
            LatestManualTask task = GetCurrentStatusBarTask();
            UpdateStatusBar(task);
        }

        private void UpdateStatusBar(LatestManualTask task)
        {
            // Section 2 shows one task at a time. The transfer view uses the normal arrangement
            // with the cached progress, image and text. The refresh view switches to the
            // RefreshFolder arrangement, hides progress, prefixes the name with one of two
            // glossary strings chosen by the manual flag, then calls Update. With no task the
            // section is cleared.
            switch (task)
            {
                case LatestManualTask.MailFtpTransfer:
                    StatusStripBar.ArrangementMode = DSSStatusStrip.ArrangementModeType.Normal;
                    StatusStripBar.SetPos(MailFtpTransfer_Progress);
                    StatusStripBar.VisibleProgress = MailFtpTransfer_ShowProgress;
                    StatusStripBar.SetImageText(2, MailFtpTransfer_Image, MailFtpTransfer_Text);
                    break;
                case LatestManualTask.RefreshFolder:
                    string prefix = RefreshFolder_IsManual ? Glossary.GetString(3316) : Glossary.GetString(3317);
                    StatusStripBar.ArrangementMode = DSSStatusStrip.ArrangementModeType.RefreshFolder;
                    StatusStripBar.VisibleProgress = false;
                    StatusStripBar.SetPos(0);
                    StatusStripBar.SetImageText(2, null, prefix + " : " + RefreshFolder_Text);
                    StatusStripBar.Update();
                    break;
                default:
                    StatusStripBar.ArrangementMode = DSSStatusStrip.ArrangementModeType.Normal;
                    StatusStripBar.VisibleProgress = false;
                    StatusStripBar.SetPos(0);
                    StatusStripBar.SetImageText(2, null, string.Empty);
                    break;
            }
        }

        private LatestManualTask GetCurrentStatusBarTask()
        {
            // Running manual tasks take priority over running automatic ones, and among equals the
            // transfer wins over the refresh. The exception is when both run manually: then the
            // most recently started one wins. Example: a manual transfer starts, then a manual
            // refresh; section 2 shows the refresh until it ends, then returns to the
            // still-running transfer.
            bool isMainTaskManual = (MailFtpTransfer_InProcess && MailFtpTransfer_IsManual);
            bool isRefreshTaskManaul = (RefreshFolder_InProcess && RefreshFolder_IsManual);

            LatestManualTask task = LatestManualTask.None;
            if (isMainTaskManual && isRefreshTaskManaul)
            {
                task = latestManualTask;
            }
            else if (isMainTaskManual)
            {
                task = LatestManualTask.MailFtpTransfer;
            }
            else if (isRefreshTaskManaul)
            {
                task = LatestManualTask.RefreshFolder;
            }
            else if (MailFtpTransfer_InProcess)
            {
                task = LatestManualTask.MailFtpTransfer;
            }
            else if (RefreshFolder_InProcess)
            {
                task = LatestManualTask.RefreshFolder;
            }

            return task;
        }

        private void StatusStripBar_Section2DoubleClick(object sender, EventArgs e)
        {
            if (msDialog != null)
            {
                try
                {
                    // Shown modeless, owned by the form that holds the dictation tree view. Any
                    // exception from setting the owner or showing the dialog is swallowed so the
                    // caller continues.
                    msDialog.Owner = this.dictationTreeView.FindForm();
                    msDialog.StartPosition = FormStartPosition.CenterParent;

                    msDialog.Show();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                Log.Output(Log.LogType.Info, "ToolsEventOperation", "msDialog_StopSendRecieveEvent", "StatusBarに表示されるMail用ダイアログがNULL");
            }
        }
        #endregion

        #region 未移設
        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// ホットキーのON/OFFの処理をコールします。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////
        public bool HotkeysOnOff()
        {
            // Returns the new hotkey state. It returns false without an option manager or when
            // hotKeysOnOffCheck refuses; otherwise it flips the stored flag. Any nonzero stored
            // value counts as on and is turned off.
            if (optionManager == null) { return false; }

            if (this.hotKeysOnOffCheck() == false)
            {
                return false;
            }

            ////////////////Hotkey開始////////////////////////////
            CfgUsKeyboard cfgHotkey;
            optionManager.GetCfgUsKeyboard(out cfgHotkey);

            // Both branches save the flag, update GuiHotkey and raise toolItemRefreshEvent. That
            // event is called without a null check, so it needs a subscriber.
            if (cfgHotkey.uiHotKeyEnabled == 0)
            {
                cfgHotkey.uiHotKeyEnabled = 1;
                optionManager.SetCfgUsKeyboard(cfgHotkey);
                this.GuiHotkey.HotkeyOnOff = true;
                toolItemRefreshEvent();
                return true;
            }
            else
            {
                cfgHotkey.uiHotKeyEnabled = 0;
                optionManager.SetCfgUsKeyboard(cfgHotkey);
                this.GuiHotkey.HotkeyOnOff = false;
                toolItemRefreshEvent();
                return false;
            }

        }

        ////////////////////////////////////////////////////////////////////
        /// <summary>
        /// ホットキーを有効にします。
        /// </summary>
        ////////////////////////////////////////////////////////////////////
        public void SetStartHotkey()
        {
            uint value;
            CfgUsKeyboard CgfKey;
            // Applies the stored hotkey flag. SetHotkey already raises toolItemRefreshEvent, so
            // subscribers receive it twice from this call.
            optionManager.GetCfgUsKeyboard(out CgfKey);
            value = CgfKey.uiHotKeyEnabled;
            this.SetHotkey(value);

            toolItemRefreshEvent();
        }

        ////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 設定データに起づいて、ホットキーを有効にします。
        /// </summary>
        /// <param name="value">設定値</param>
        ////////////////////////////////////////////////////////////////////
        public void SetHotkey(uint value)
        {
            // Zero turns hotkeys off and any other value turns them on. Only GuiHotkey changes
            // here; the stored setting is not written.
            if (value == 0)
            {
                Log.Output(Log.LogType.Info, "ToolsEventOperation", "SetHotkey", "hotkeyを解除"); 
                this.GuiHotkey.HotkeyOnOff = false;
            }
            else
            {
                Log.Output(Log.LogType.Info, "ToolsEventOperation", "SetHotkey", "hotkeyの設定");
                this.GuiHotkey.HotkeyOnOff = true;
            }

            toolItemRefreshEvent();
        }

        public void KeyboardSettings()
        {
            if (!this.KeyboardSettingsCheck())
            {
                return;
            }
            if (this.introStop != null)
            {
                this.introStop(true);
            }
            CfgUsKeyboard cfgUsKeyboard = null;
            // The flag is read before the dialog opens, and that same value decides the step after
            // it closes. Only the exact value 1 releases the hotkeys now and, afterwards, re-reads
            // their data and registers them again.
            this.optionManager.GetCfgUsKeyboard(out cfgUsKeyboard);
            uint uiHotKeyEnabled = cfgUsKeyboard.uiHotKeyEnabled;
            if (uiHotKeyEnabled == 1u)
            {
                this.GuiHotkey.ResetHokey();
            }
            // The dialog takes the OptionManager from UtilDataManager and is disposed as soon as
            // it closes.
            KeyboardSettingDialog keyboardSettingDialog = new KeyboardSettingDialog(UtilDataManager.GetInstance().OptionManager);
            keyboardSettingDialog.ShowInTaskbar = false;
            keyboardSettingDialog.StartPosition = FormStartPosition.CenterParent;
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "KeyboardSettings", "KeyboardSettingダイアログを表示する");
            keyboardSettingDialog.ShowDialog();
            keyboardSettingDialog.Dispose();


            if (uiHotKeyEnabled == 1u)
            {
                this.HotkeyReadXMLData();
                this.GuiHotkey.SetHokey();
            }
        }

        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// OLEの編集／サーバでの編集の切替を行います。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////
        public bool OLESettings()
        {
            
            // Flips the shared static OLE mode. AUTOMATIC becomes SERVER and returns true; any
            // other value becomes AUTOMATIC and returns false. The result therefore tells whether
            // the mode is now SERVER.
            if (DSS.UtilityLib.OLESetting.Value == OLELinkParam.AUTOMATIC)
            {
                DSS.UtilityLib.OLESetting.Value = OLELinkParam.SERVER;
                return true;
            }
            else
            {
                DSS.UtilityLib.OLESetting.Value = OLELinkParam.AUTOMATIC;
                return false;
            }
        }


        /// <summary>
        /// Optionダイアログを起動させます。
        /// </summary>
        public void Options()
        {
            if (!this.OptionCheck())///先行処理
            {
                return;
            }
            if (this.introStop != null)
            {
                this.introStop(true);
            }
            // While the dialog runs, the device tree's folder information is locked, registered
            // hotkeys are released and new dictation is blocked. Each of these is undone after the
            // dialog closes.
            OptionBaseForm baseForm = new OptionBaseForm(UtilDataManager.GetInstance().OptionManager);
            if (this.deviceTree != null)
            {
                // The device-tree delegates let the dialog fetch the top device and push folder
                // property changes back into the tree.
                baseForm.TopDevice = new GetDeviceTreeTopDevice(this.deviceTree.GetTopDevice);
                baseForm.ChangeDeviceFolderProperty = new DeviceFolderPropertyChange(this.deviceTree.UpdateDeviceFolder);
                this.deviceTree.isLockDeviceFolderInformation = true;///フォルダ情報の編集禁止///
            }
            CfgUsKeyboard cfgUsKeyboard;
            optionManager.GetCfgUsKeyboard(out cfgUsKeyboard);
            uint uiHotKeyEnabled = cfgUsKeyboard.uiHotKeyEnabled;
            if (uiHotKeyEnabled == 1u)
            {
                this.GuiHotkey.ResetHokey();
            }
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "Options", "Optionダイアログを表示する。");
            // CantNewDictaion stays true while the modal dialog is open and is cleared as soon as
            // it returns.
            playButtonOperation.CantNewDictaion = true;
            baseForm.SpeakerDevice = playButtonOperation.SpeakerDevice;
            baseForm.VolumeInitValue = playButtonOperation.VolumeInitValue;
            baseForm.AdaptationWaitingListFolderPath_Changed = adaptationWaitingListFolderPath_Changed;

            // Column labels are refreshed when the dialog ends with OK, or when Apply was used
            // before it closed some other way.
            if (baseForm.ShowDialog() == DialogResult.OK ||
                baseForm.IsApplied == true)
            {
                this.ContentList.UpdateAllColumnItemLabelString();
                this.informationPane.UpdateAllColumnItemLabelString();
                //部分列項目リフレッシュ
            }

            playButtonOperation.CantNewDictaion = false;

            if (uiHotKeyEnabled == 1u)
            {
                this.HotkeyReadXMLData();
                this.GuiHotkey.SetHokey();
            }

            // The property pane reloads its author and worktype id lists and redraws, picking up
            // whatever the dialog saved.
            if (this.Propertypane != null)
            {
                Propertypane.ResetDictationAuthorIDList();
                Propertypane.ResetDictationWorktyepIDList();
                Propertypane.RefreshPropertyGrid();
            }

            if (this.deviceTree != null)
            {
                this.deviceTree.isLockDeviceFolderInformation = false;
            }

            // When the dialog reports ExecuteUpdate, the form holding the dictation tree is closed
            // after the cleanup above. The dialog is disposed in either case.
            if (baseForm.ExecuteUpdate)
            {
                this.dictationTree.FindForm().Close();
            }
            baseForm.Dispose();
        }

        /// <summary>
        /// VR設定を起動させます。
        /// </summary>
        public void VROptions()
        {
            if (!this.OptionCheck())///先行処理
            {
                return;
            }
            if (this.introStop != null)
            {
                this.introStop(true);
            }
            // Same flow as Options, except that it opens the VR settings directly and refreshes no
            // column labels, whatever the dialog result.
            OptionBaseForm baseForm = new OptionBaseForm(UtilDataManager.GetInstance().OptionManager);
            if (this.deviceTree != null)
            {
                baseForm.TopDevice = new GetDeviceTreeTopDevice(this.deviceTree.GetTopDevice);
                baseForm.ChangeDeviceFolderProperty = new DeviceFolderPropertyChange(this.deviceTree.UpdateDeviceFolder);
                this.deviceTree.isLockDeviceFolderInformation = true;///フォルダ情報の編集禁止///
            }
            CfgUsKeyboard cfgUsKeyboard;
            optionManager.GetCfgUsKeyboard(out cfgUsKeyboard);
            uint uiHotKeyEnabled = cfgUsKeyboard.uiHotKeyEnabled;
            if (uiHotKeyEnabled == 1u)
            {
                this.GuiHotkey.ResetHokey();
            }
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "Options", "Optionダイアログを表示する。");
            playButtonOperation.CantNewDictaion = true;
            baseForm.SpeakerDevice = playButtonOperation.SpeakerDevice;
            baseForm.VolumeInitValue = playButtonOperation.VolumeInitValue;
            baseForm.VRSettingLaunch = true;
            baseForm.AdaptationWaitingListFolderPath_Changed = adaptationWaitingListFolderPath_Changed;

            baseForm.ShowDialog();

            playButtonOperation.CantNewDictaion = false;

            if (uiHotKeyEnabled == 1u)
            {
                this.HotkeyReadXMLData();
                this.GuiHotkey.SetHokey();
            }

            if (this.Propertypane != null)
            {
                Propertypane.ResetDictationAuthorIDList();
                Propertypane.ResetDictationWorktyepIDList();
                Propertypane.RefreshPropertyGrid();
            }

            if (this.deviceTree != null)
            {
                this.deviceTree.isLockDeviceFolderInformation = false;
            }

            if (baseForm.ExecuteUpdate)
            {
                this.dictationTree.FindForm().Close();
            }
            baseForm.Dispose();
        }    

        #region 【機能名】
        ////////////////////////////////////////
        /// <summary>
        /// セットアップウィザードを起動させます。
        /// </summary>
        /////////////////////
        public void ShowSetupWizard()
        {
            if (!this.SetupWizardCheck())///先行処理
            {
                return;
            }

            if (this.introStop != null)
            {
                this.introStop(true);
            }
            OptionManager optionType = UtilDataManager.GetInstance().OptionManager;
            Wizard.WizardForm wizardType;
            // uiModelType 1 selects WizardFormDm and every other value uses WizardFormTm; both
            // receive false as their second argument.
            if (optionType.uiModelType == 1u)
            {
                wizardType = new WizardFormDm(optionType, false);
            }
            else
            {
                wizardType = new WizardFormTm(optionType, false);
            }
            // The wizard uses the same bracket as Options: locked device tree, released hotkeys
            // and blocked new dictation. Its dialog result is not inspected.
            if (this.deviceTree != null)
            {
                this.deviceTree.isLockDeviceFolderInformation = true;///フォルダ情報の編集禁止///
            }

            CfgUsKeyboard cfgUsKeyboard;
            optionType.GetCfgUsKeyboard(out cfgUsKeyboard);
            uint uiHotKeyEnabled = cfgUsKeyboard.uiHotKeyEnabled;
            if (uiHotKeyEnabled == 1u)
            {
                this.GuiHotkey.ResetHokey();
            }

            playButtonOperation.CantNewDictaion = true;
            Log.Output(Log.LogType.Info, "ToolsEventOperation", "ShowSetupWizard", "Wizardを表示する。");

            wizardType.ShowDialog();
            wizardType.Dispose();

            playButtonOperation.CantNewDictaion = false;
            if (uiHotKeyEnabled == 1u)
            {
                this.HotkeyReadXMLData();
                this.GuiHotkey.SetHokey();
            }

            if (this.Propertypane != null)
            {
                Propertypane.ResetDictationAuthorIDList();
                Propertypane.ResetDictationWorktyepIDList();
                Propertypane.RefreshPropertyGrid();
            }
            //デバイスリストを編集可能に戻す
            if (this.deviceTree != null)
            {
                this.deviceTree.isLockDeviceFolderInformation = false;
            }

            // After the wizard the shared data is reloaded, then the option settings are applied
            // to the FileOperation fetched again from AppCoreModule. If none exists, the reload
            // still happens but nothing is applied.
            UtilDataManager.UpdateData();

            FileOperation currentFileOperation = AppCoreModule.GetFileOperation();
            if (currentFileOperation == null)
            {
                return;
            }

            currentFileOperation.ApplyOptionSetting();
        }
        #endregion

 
        /// <summary>
        /// メール（ことなんプロトコル以外）表示の可否判定をします。
        /// </summary>
        public bool SubmitForEmailCheckForDragAndDrop()
        {
            // Drag and drop sends to the default profile, so besides the usual check a saved
            // default profile must resolve.
            if (SubmitForEmailCheck() == false)
            {
                return false;
            }

            CfgMfEmailProfile cfg = this.GetDefaultEmailProfile();
            if (cfg == null)
            {
                return false;
            }

            return true;
        }

        public bool SubmitForEmailCheck()
        {
            bool ret = false;
            // Reports false whenever CheckSRFolderVisibility is true; otherwise it runs the full
            // check without error display.
            if (ContentList.CheckSRFolderVisibility() == false)
            {
                ret = SubmitForEmailCheck(false);
            }
            return ret;
        }

        /// <summary>
        /// Email表示の可否判定をします。
        /// </summary>
        ////////////////////////
        public bool SubmitForEmailCheck(bool showError)
        {
            ArrayList profileList = null;
            List<CfgMfEmailProfile> _emailProfileList = new List<CfgMfEmailProfile>();

            // Side effect: refreshes the shared optionManager field from UtilDataManager, which
            // the hotkey and options methods read later.
            optionManager = UtilDataManager.GetInstance().OptionManager;

            //Options＞アドレス管理＞メールアドレス＞のプロファイル数取得
            profileList = UtilDataManager.GetInstance().CfgMfEmailProfileList;
            if (profileList == null)
            {
                return false;
            }

            // The typed copy is used only to count profiles. A null list or an empty one gives
            // false before the content list is consulted.
            foreach (CfgMfEmailProfile profile in profileList)
            {
                _emailProfileList.Add(profile);
            }

            // profile数が0以下ならエラー
            if (_emailProfileList.Count < 1)
            {
                return false;
            }

            return ContentList.SubmitForEmailCheck(showError);
        }

        /// <summary>
        /// FTP送信できるかどうかを判定します。
        /// </summary>
        ////////////////////////////////////////
        public bool SubmitForFTPCheck()
        {
        bool ret = false;
        // Like the email variant: false while CheckSRFolderVisibility is true, otherwise the full
        // check without error display.
        if (ContentList.CheckSRFolderVisibility() == false)
        {
            ret = SubmitForFTPCheck(false);
        }
        return ret;
        }
        public bool SubmitForFTPCheck(bool showError)
        {
            ArrayList profileList = null;

            // Like the email check: refreshes optionManager, requires at least one FTP profile,
            // then defers to the content list.
            optionManager = UtilDataManager.GetInstance().OptionManager;
            profileList = UtilDataManager.GetInstance().CfgMfFTPProfileList;
            if (profileList == null)
            {
                return false;
            }

            // profile数が0以下ならエラー
            if (profileList.Count < 1)
            {
                return false;
            }

            return ContentList.SubmitForFTPCheck(showError);
        }

        /// <summary>
        /// スピーカー選択ができるのかを判定します。
        /// </summary>
        /// <returns></returns>
        ////////////////////////////////////////
        public DSS.PlayerLib.DeviceType SelectSpearkerCheck()
        {
            // Returns the current speaker device type rather than a yes/no answer.
            return playButtonOperation.SpeakerDeviceType;
        }

        /// <summary>
        /// 送受信できるかどうかを判定します。
        /// </summary>
        ////////////////////////////////////////
        public bool SendAndReceiveCheck()
        {
            return ContentList.SendAndReceiveCheck();
        }

        /// <summary>
        /// Hotkeyが設定できるどうかを判定します。
        /// </summary>
        ////////////////////////////////////////
        public bool hotKeysOnOffCheck()
        {
            uint value;
            string userKey;
            string groupKey;

            CfgUsKeyboard cfgHotkey;
            // Allows the toggle only when both the user and the group hotkey strings are null or
            // empty. The enabled flag read into value plays no part in the result.
            optionManager.GetCfgUsKeyboard(out cfgHotkey);
            value = cfgHotkey.uiHotKeyEnabled;

            userKey = cfgHotkey.strHotKeyUser;
            groupKey = cfgHotkey.strHotKeyGroup;

            if (string.IsNullOrEmpty(userKey) && string.IsNullOrEmpty(groupKey))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// キーボードの設定ができるのかを判定します。
        /// </summary>
        ////////////////////////////////////////
        public bool KeyboardSettingsCheck()
        {
            if (CommonMethods.IsOptionDisable())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// OLEの設定ができるのかを判定します。
        /// </summary>
        ////////////////////////////////////////
        public bool OLEsettinsCheck()
        {
            return true;
        }

        /// <summary>
        /// オプションの設定ができるのかを判定します。
        /// </summary>
        ////////////////////////////////////////
        public bool OptionCheck()
        {
            if (CommonMethods.IsOptionDisable())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ウィザードが起動出来るのかを判定します。
        /// </summary>
        ////////////////////////////////////////
        public bool SetupWizardCheck()
        {
            // The wizard is refused when options are disabled, when the license type is NoData, or
            // when external settings disable the startup wizard.
            if (CommonMethods.IsOptionDisable())
            {
                return false;
            }

            if (CommonMethods.LicenseType == CommonMethods.LicenseCheckType.NoData)
            {
                return false;
            }
            //REQ_1179/mod start
            if (OptionManagement.ExternalSettings.IsDisabledStartupWizard() == true)
            {
                return false;
            }
            //REQ_1179/mod end
            return true;
        }

        /// <summary>
        /// ツールメニューのオブジェクトの破棄
        /// </summary>
        ////////////////////////////////////////
        public override void Dispose()
        {
            // Removing a new delegate for the same method and target matches the one added in the
            // constructor, so the dictation-move handler is detached.
            UtilDataManager.DgtDictationMoveEventHandler -= new DictationMoveEventHandler(Option_DictationMove);

            try
            {
                if (Player != null)
                    Player.Dispose();
            }
            catch (Exception)
            {
            }

            try
            {
                // Stops transfers in both directions. The catch also covers transferOperation
                // being null when construction stopped early.
                transferOperation.Terminate(TransferMode.SendReceive);
            }
            catch (Exception)
            {
            }
            // The settings-update subscription of the base goes too: a closed Tools menu answers no more updates.
            base.Dispose();
        }
        #endregion

        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// ネットワーク状態を取る
        /// </summary>
        /// <param name="status">ネットワーク状態</param>
        ////////////////////////////////////////////////////////////////////////
        public override void NetCheck(bool status)
        {
            // Section 4 holds the upload text while an upload is reported. During that time the
            // network check runs only when status is true.
            if (this.StatusStripBar.GetText(4) != Glossary.GetString(1338) || status == true)
            {
                this.FolderNetWorkCheck(this.NetWorkState);
            }
        }

        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// ネットワークの利用可否が変化した時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        ////////////////////////////////////////////////////////////////////////
        public void ChangeNetWork(object sender, NetworkAvailabilityEventArgs e)
        {
            // Stores availability in NetWorkState, then applies the same section-4 test as
            // NetCheck.
            if (e.IsAvailable)
            {
                this.NetWorkState = true;
            }
            else
            {
                this.NetWorkState = false;
            }

            if (this.StatusStripBar.GetText(4) != Glossary.GetString(1338))
            {
                this.FolderNetWorkCheck(this.NetWorkState);
            }
        }

        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// ステータスバーに表示される回線の状態を変更する
        /// </summary>
        /// <param name="check">ネットワーク状態</param>
        ////////////////////////////////////////////////////////////////////////
        public void FolderNetWorkCheck(bool check)
        {
        }

        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// サーバーへのアップロード進捗表示を開始します。
        /// </summary>
        ////////////////////////////////////////////////////////////////////////
        public override void DataSync()
        {
            // Shows the network progress bar and subscribes to upload progress; the handler hides
            // the bar again at 100.
            this.StatusStripBar.VisibleNetWorkProgress = true;
            this.fileoperation.UpdateProgressUploadToServer += new DSS.FileOperationLib.UpdateProgressEventHandler(fileoperation_UpdateProgressUploadToServer);
        }

        void fileoperation_UpdateProgressUploadToServer(object sender, DSS.FileOperationLib.UpdateProgressEventArgs e)
        {

            // Section 4 is set to the upload text on every update, which is the text NetCheck and
            // ChangeNetWork compare against. Progress is cast to int, and only exactly 100 hides
            // the bar and clears the text. If Progress carries a fraction, 99.7 truncates to 99
            // and the bar stays shown.
            this.StatusStripBar.SetText(4, Glossary.GetString(1338));

            int progress = (int)e.Progress;
            this.StatusStripBar.SetNetworkPos(progress);
            if (progress == 100)
            {
                this.StatusStripBar.VisibleNetWorkProgress = false;
                this.StatusStripBar.SetText(4, string.Empty);
            }

        }


        /// <summary>
        /// Parameterless callback type used by MailStart, MailEnd and ProfileRefresh.
        /// </summary>
        public delegate void MailEvent();

        /// <summary>
        /// Parameterless callback type used by the tool-item refresh, profile-change and
        /// send/receive completion events.
        /// </summary>
        public delegate void ToolItemEvent();

        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 業務対策基盤の設定ファイル更新時
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント情報</param>
        ////////////////////////////////////////////////////////////////////////
        protected override void OptionManagerUploaded(object sender, EventArgs e)
        {
            // Runs when the base reports that the option settings were updated. Hotkey data is
            // re-read and, when hotkeys are enabled, they are released and registered again so the
            // re-read data is what gets registered. ProfileRefresh and toolItemRefreshEvent are
            // called without null checks, so both need subscribers.
            this.HotkeyReadXMLData();

            // 00.ホットキー設定更新後に始めて解除はじめて設定できるので
            CfgUsKeyboard cfgHotkey;
            this.optionManager.GetCfgUsKeyboard(out cfgHotkey);
            if (cfgHotkey.uiHotKeyEnabled == 1)
            {
                this.GuiHotkey.ResetHokey();
                this.GuiHotkey.SetHokey();
            }

            ProfileRefresh();
            toolItemRefreshEvent();

            // 検索機能のための口述・書類情報をOption更新に伴い更新
            this.StatusStripBar.IDWrite();
            
        }

        private void Option_DictationMove(object sender, MoveEventArgs e)
        {
            // Forwards the move information from the settings layer to FileOperation; does nothing
            // without a FileOperation or without event data.
            if (fileoperation == null)
            {
                return;
            }
            if (e != null)
            {
                fileoperation.MoveFileOnPathChange(e.Move);
            }
        }

        #region 手動か自動か判断するEnum
       
        /// <summary>
        /// Identifies which task owns status-bar section 2; None means the section is cleared.
        /// </summary>
        private enum LatestManualTask
        {
            None,
            MailFtpTransfer,
            RefreshFolder,
        }
        #endregion
    }
}
