/*
 * Tests a mail profile's servers. ServerTestForMailProfile copies the profile's server settings
 * into a SetverTestSetting, builds SMTP and incoming (IMAP or POP3) MailConnect values from it,
 * hands a matching test case to TestSettingDialog, then reads the dialog's information text to set
 * TestResult. The test cases derive from TestCaseBase, which holds one row name per step and an
 * event that reports each step's TestStatus by row index. TestCaseImap and TestCasePopSmtp each
 * connect to SMTP, send a message to the profile's own address, connect to the incoming server,
 * list messages along with the send time and look for the same sender, subject and body. Each step
 * reports Running before it starts and Success or Failed after it ends, so the dialog updates row
 * by row while Execute runs on its worker thread.
 */
using System;
using System.Collections;
using System.Text;
using System.Threading.Tasks;
using SOLLATRA.Mail;
using EnumDSSMailResult = SOLLATRA.Mail.EnumSOLLATRAMailResult;
using DSS.GUIResourceLib;
namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// メールプロファイルのサーバーテストを行うクラス
    /// </summary>
    public class ServerTestForMailProfile
    {
        #region フィールド
        /// <summary>
        /// Built by the constructor from the profile's config; left null when the config is null.
        /// </summary>
        private SetverTestSetting _setting;                         // テスト設定
        private bool testResult;                                    // テスト結果
        /// <summary>
        /// Outlook selects the token path in ExecuteTestPrivate, where an access token replaces the
        /// password.
        /// </summary>
        private EmailFTP.WebMailType _webMail;                      // Webメールの種類
        /// <summary>
        /// Read only for LogOnUsing outgoing authentication; password also receives the Outlook
        /// access token.
        /// </summary>
        private string userName = "";
        private string password = "";
        /// <summary>
        /// Stays IMAP unless the constructor sees a config of another type, which is then treated
        /// as POP3.
        /// </summary>
        private OptionManagement.Protocol _enumProtocol = OptionManagement.Protocol.IMAP;
        #endregion

        #region パブリック - プロパティ
        /// <summary>
        /// テスト結果
        /// </summary>
        public bool TestResult
        {
            // Stays false unless ExecuteTestPrivate reaches the dialog and the dialog ends with
            // the all-success text.
            get { return testResult; }
            set { testResult = value; }
        }
        #endregion

        #region パブリック - コンストラクタ
        /// <summary>
        /// ServerTestForMailProfile コンストラクタ
        /// </summary>
        /// <param name="config">メールサーバーの設定</param>
        /// <param name="webMail">Webメールの種類</param>
        public ServerTestForMailProfile(EmailFTP.IMailServerConfig config, EmailFTP.WebMailType webMail)
        {
            // A null config leaves _setting null and the protocol at its IMAP default.
            if (config == null)
                return;

            // Only MailServerConfigImap counts as IMAP; any other config type selects POP3.
            if (config is EmailFTP.MailServerConfigImap)
                _enumProtocol = OptionManagement.Protocol.IMAP;
            else
                _enumProtocol = OptionManagement.Protocol.POP3;

            _setting = new SetverTestSetting();
            _setting.Authentication = true;
            // Authentication with SameAsIncoming makes ExecuteTestPrivate log on to SMTP with the
            // incoming account and password.
            _setting.OutgoingServerAuthType = OptionManagement.OutgoingServerAuthentication.SameAsIncoming;
            _setting.OutgoingServerAddress = config.OutgoingServer.Address;
            _setting.IncomingServerAddress = config.IncomingServer.Address;
            _setting.ServerAccount = config.AccountName.Name;
            _setting.ServerPassword = config.Password.Passwords;
            _setting.EmailAddress = config.EMailAddress.Address;
            // The incoming port goes into POPPort even for IMAP; ExecuteTestPrivate uses it as the
            // port of whichever incoming server the protocol selects.
            _setting.POPPort = config.IncomingPort.PortNum;
            // SSL is switched on for both servers; the SSL modes come from the config and are
            // later cast to enumSSLMode.
            _setting.POPSSL = true;
            _setting.SMTPPort = config.OutgoingPort.PortNum;
            _setting.SMTPSSL = true;
            _setting.SMTPSSLMode = config.SMTPSSLMode;
            _setting.POPSSLMode = config.POPSSLMode;
            _webMail = webMail;
        }
        #endregion

        #region パブリック - メソッド
        /// <summary>
        /// テストを実行する
        /// </summary>
        public async Task ExecuteTest()
        {
            // TestResult is set once the returned task has completed, after any Outlook token
            // fetch and the test dialog.
            await ExecuteTestPrivate(_setting);
        }
        #endregion

        #region プライベート - メソッド
        /// <summary>
        /// テストダイアログの表示からテスト結果を取得する
        /// </summary>
        /// <param name="testSettingdlg">テストダイアログ</param>
        /// <returns>すべて成功したか</returns>
        private bool GetTestResult(TestSettingDialog testSettingdlg)
        {
            // Success means the dialog's text equals glossary string 3133, the text
            // TestSettingDialog writes once the last row has finished with no row showing Failed.
            // Any other text, such as the starting text or the failure text, gives false.
            if (testSettingdlg.Information.Equals(DSS.GUIResourceLib.Glossary.GetString(3133)))
                return true;
            return false;
        }

        /// <summary>
        /// 接続情報を作成してテストダイアログを表示する
        /// </summary>
        /// <param name="setting">テスト設定</param>
        private async Task ExecuteTestPrivate(SetverTestSetting setting)
        {
            bool blnIsOutlook = false;
            if (_webMail == EmailFTP.WebMailType.Outlook)
            {
                // The token is awaited before the dialog opens. It is written both to the password
                // field and to the setting, so both the SMTP and the incoming log-ons send the
                // token as their password.
                string strAccessToken = await LorneNor.OAuthOutlook.GetInstance().GetAccessToken();
                password = strAccessToken;
                setting.ServerPassword = strAccessToken;
                blnIsOutlook = true;
            }

            //送信サーバーの接続情報
            MailConnect stSMTPMailConnect = new MailConnect();
            // Both connections carry the same IsOutlook flag.
            stSMTPMailConnect.IsOutlook = blnIsOutlook;
            stSMTPMailConnect.hostName = setting.OutgoingServerAddress;
            // SMTP authentication defaults to off; only the LogOnUsing and SameAsIncoming branches
            // turn it on.
            stSMTPMailConnect.isSMTPAuth = false;
            bool blnPOPbeforeSMTP = false;
            // With the constructor's values (Authentication true, SameAsIncoming), the second
            // branch runs and the profile's account and password go to SMTP.
            if (setting.Authentication && setting.OutgoingServerAuthType == OptionManagement.OutgoingServerAuthentication.LogOnUsing)
            {
                stSMTPMailConnect.userName = userName;
                stSMTPMailConnect.password = password;
                stSMTPMailConnect.isSMTPAuth = true;
            }
            else if (setting.Authentication && setting.OutgoingServerAuthType == OptionManagement.OutgoingServerAuthentication.SameAsIncoming)
            {
                stSMTPMailConnect.userName = setting.ServerAccount;
                stSMTPMailConnect.password = setting.ServerPassword;
                stSMTPMailConnect.isSMTPAuth = true;
            }
            else if (setting.Authentication && setting.OutgoingServerAuthType == OptionManagement.OutgoingServerAuthentication.POPBeforeSMTP)
            {
                // POP before SMTP sends no SMTP credentials; TestCasePopSmtp reads this flag and
                // logs on to POP first.
                blnPOPbeforeSMTP = true;
            }
            else
            {
                // Without authentication the credentials are empty and isSMTPAuth stays false.
                stSMTPMailConnect.userName = "";
                stSMTPMailConnect.password = "";
            }
            stSMTPMailConnect.port = setting.SMTPPort;
            // The uint SSL mode is cast through int to the mail library's enumSSLMode, so the
            // stored numbers must match that enum's values.
            stSMTPMailConnect.SetSSLParam(setting.SMTPSSL ? enumSSLType.SSL : enumSSLType.None, (enumSSLMode)(int)setting.SMTPSSLMode);

            //受信サーバーの接続情報
            MailConnect stIncomingMailConnect = new MailConnect();
            stIncomingMailConnect.IsOutlook = blnIsOutlook;
            stIncomingMailConnect.hostName = setting.IncomingServerAddress;
            stIncomingMailConnect.userName = setting.ServerAccount;
            stIncomingMailConnect.password = setting.ServerPassword;
            // POPPort holds the incoming port for either protocol.
            stIncomingMailConnect.port = setting.POPPort;
            stIncomingMailConnect.SetSSLParam(setting.POPSSL ? enumSSLType.SSL : enumSSLType.None, (enumSSLMode)(int)setting.POPSSLMode);

            //テストケースの作成
            TestCaseBase objTestCase = null;
            // POP3 gets the POP-before-SMTP flag as well; IMAP takes the same incoming connection
            // under its IMAP property.
            switch (_enumProtocol)
            {
                case OptionManagement.Protocol.POP3:
                    objTestCase = new TestCasePopSmtp()
                    {
                        SMTPMailConnect = stSMTPMailConnect,
                        POPMailConnect = stIncomingMailConnect,
                        MailAddress = setting.EmailAddress,
                        IsPOPbeforeSMTP = blnPOPbeforeSMTP
                    };
                    break;
                case OptionManagement.Protocol.IMAP:
                    objTestCase = new TestCaseImap()
                    {
                        SMTPMailConnect = stSMTPMailConnect,
                        IMAPMailConnect = stIncomingMailConnect,
                        MailAddress = setting.EmailAddress
                    };
                    break;
            }
            // Any protocol other than POP3 or IMAP leaves no test case; the method then returns
            // without a dialog, and TestResult keeps its value.
            if (objTestCase == null)
                return;

            //テストダイアログの表示
            TestSettingDialog testSettingdlg = new TestSettingDialog(0);
            testSettingdlg.Information = DSS.GUIResourceLib.Glossary.GetString(1387);
            testSettingdlg.TestCase = objTestCase;
            // ShowDialog blocks until the dialog closes; the dialog runs the test case on its own
            // thread, started from its Load handler.
            testSettingdlg.ShowDialog();
            // The result is read before Dispose, while the dialog's label text is still available.
            TestResult = GetTestResult(testSettingdlg);
            testSettingdlg.Dispose();
        }
        #endregion
    }

    /// <summary>
    /// /SetverTestSetting は サーバーテストを行う設定の情報を提供するクラス
    /// </summary>
    public class SetverTestSetting
    {
        #region フィールド
        private bool _blnAuthentication;                            // 認証が必要か
        private OptionManagement.OutgoingServerAuthentication _enumOutgoingServerAuthType;      // 送信サーバー認証タイプ
        private string _strOutgoingServerAddress;                   // 送信サーバーアドレス
        private string _strIncomingServerAddress;                   // 受信サーバー
        private string _strServerAccount;                           // サーバーアカウント
        private string _strServerPassword;                          // サーバーパスワード
        private string _strEmailAddress;                            // Email アドレス
        /// <summary>
        /// Ports are stored as uint and copied straight into MailConnect.port.
        /// </summary>
        private uint _uiSMTPPort;                                 // SMTP ポート
        private bool _blnSMTPSSL;                                   // SMTP SSL
        /// <summary>
        /// POPPort and POPSSL also hold the incoming server's values for IMAP.
        /// </summary>
        private uint _uiPOPPort;                                  // POP ポート
        private bool _blnPOPSSL;                                    // POP SSL

        /// <summary>
        /// SSL modes are kept as uint and cast to the mail library's enumSSLMode when the
        /// connections are built.
        /// </summary>
        private uint _uiSMTPSSLMode;
        private uint _uiPOPSSLMode;

        #endregion

        #region パブリック - プロパティ

        /// <summary>
        /// 認証が必要か
        /// </summary>
        public bool Authentication
        {
            get { return _blnAuthentication; }
            set { _blnAuthentication = value; }
        }
        /// <summary>
        /// 送信サーバーの認証方法
        /// </summary>
        public OptionManagement.OutgoingServerAuthentication OutgoingServerAuthType
        {
            get { return _enumOutgoingServerAuthType; }
            set { _enumOutgoingServerAuthType = value; }
        }
        /// <summary>
        /// 送信サーバーのアドレス
        /// </summary>
        public string OutgoingServerAddress
        {
            get { return _strOutgoingServerAddress; }
            set { _strOutgoingServerAddress = value; }
        }
        /// <summary>
        /// 受信サーバーのアドレス
        /// </summary>
        public string IncomingServerAddress
        {
            get { return _strIncomingServerAddress; }
            set { _strIncomingServerAddress = value; }
        }
        /// <summary>
        /// サーバアカウント名
        /// </summary>
        public string ServerAccount
        {
            get { return _strServerAccount; }
            set { _strServerAccount = value; }
        }
        /// <summary>
        /// サーバーアカウントのパスワード
        /// </summary>
        public string ServerPassword
        {
            get { return _strServerPassword; }
            set { _strServerPassword = value; }
        }
        /// <summary>
        /// Emailアドレス
        /// </summary>
        public string EmailAddress
        {
            get { return _strEmailAddress; }
            set { _strEmailAddress = value; }
        }
        /// <summary>
        /// SMTP ポート番号
        /// </summary>
        public uint SMTPPort
        {
            get { return _uiSMTPPort; }
            set { _uiSMTPPort = value; }
        }
        /// <summary>
        /// SMTP ポートにSSLを使用するか
        /// </summary>
        public bool SMTPSSL
        {
            get { return _blnSMTPSSL; }
            set { _blnSMTPSSL = value; }
        }
        /// <summary>
        /// POP ポート番号
        /// </summary>
        public uint POPPort
        {
            get { return _uiPOPPort; }
            set { _uiPOPPort = value; }
        }
        /// <summary>
        /// POP　ポートにSSLを使用するか
        /// </summary>
        public bool POPSSL
        {
            get { return _blnPOPSSL; }
            set { _blnPOPSSL = value; }
        }

        public uint SMTPSSLMode
        {
            get { return _uiSMTPSSLMode; }
            set { _uiSMTPSSLMode = value; }
        }
        public uint POPSSLMode
        {
            get { return _uiPOPSSLMode; }
            set { _uiPOPSSLMode = value; }
        }
        #endregion
    }


    /// <summary>
    /// テストケースの基本形のクラス
    /// </summary>
	public class TestCaseBase
	{
        /// <summary>
        /// ステータスを変更した時のデリゲート
        /// </summary>
        public delegate void ChangeTestStatusEventHandler(int intIndex, TestStatus enumStatus);

        #region Test Status
        /// <summary>
        /// テストの状態を表す構造体
        /// </summary>
        public struct TestStatus
        {
            #region フィールド
            /// <summary>
            /// The constructor is private, so these four shared values are the only statuses
            /// besides default(TestStatus), whose value is Running (0).
            /// </summary>
            private static TestStatus _RunningInstance = new TestStatus(EnumTestStatus.Running);
            private static TestStatus _SuccessInstance = new TestStatus(EnumTestStatus.Success);
            private static TestStatus _FailedInstance = new TestStatus(EnumTestStatus.Failed);
            private static TestStatus _WaitingInstance = new TestStatus(EnumTestStatus.Waiting);
            private EnumTestStatus _status;
            #endregion

            #region プライべート - 列挙体
            /// <summary>
            /// テストの状態を表す列挙体
            /// </summary>
            private enum EnumTestStatus
            {
                Running,    // テスト実行中
                Success,    // テスト成功
                Failed,     // テスト失敗
                Waiting,    // テスト待機中
            }
            #endregion

            #region プライベート - メソッド
            /// <summary>
            /// TestStatus構造体 コンストラクタ
            /// </summary>
            /// <param name="state"></param>
            private TestStatus(EnumTestStatus state) { _status = state; }

            #endregion

            #region パブリック - プロパティ

            /// <summary>
            /// Each property returns the same shared value, so two statuses compare equal exactly
            /// when their enum numbers match.
            /// </summary>
            public static TestStatus Running { get { return _RunningInstance; } }       // テスト実行中
            public static TestStatus Success { get { return _SuccessInstance; } }       // テスト成功
            public static TestStatus Failed { get { return _FailedInstance; } }         // テスト失敗
            public static TestStatus Waiting { get { return _WaitingInstance; } }       // テスト待機中

            /// <summary>
            /// Gives the enum position (Running 0, Success 1, Failed 2, Waiting 3). The struct
            /// defines no == operator, so == between two TestStatus values compares these ints.
            /// </summary>
            public static implicit operator Int32(TestStatus t) { return (int)t._status; }

            /// <summary>
            /// TestStatusの表示文字列を返す
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                int intResId = 0;
                switch (_status)
                {
                    case EnumTestStatus.Running: intResId = 3134; break;
                    case EnumTestStatus.Success: intResId = 3135; break;
                    case EnumTestStatus.Failed: intResId = 3136; break;
                    case EnumTestStatus.Waiting: intResId = 3137; break;
                    default: return _status.ToString();
                }
                string strStatus = DSS.GUIResourceLib.Glossary.GetString(intResId);
                // An empty glossary string falls back to the enum name, for example "Success".
                return (strStatus == "" ? _status.ToString() : strStatus );
            }
            #endregion
        }
        #endregion

        #region プロテクテッド - フィールド
        /// <summary>
        /// One row name per test step; a step's position in this list is the index passed with each
        /// status change.
        /// </summary>
        protected ArrayList _arrTestList;                                   // テストリスト

        #endregion

        #region プライベート - フィールド
        /// <summary>
        /// Backing delegate for the custom ChangeTestStatus event accessors.
        /// </summary>
        private ChangeTestStatusEventHandler _dgtChangeTestStatusEventHandler;    // ステータスを変更した時のデリケート

        #endregion

        #region パブリック - プロパティ

        /// <summary>
        /// Returns the live list; the dialog reads it in Load to build its rows.
        /// </summary>
        public ArrayList TestList { get { return _arrTestList; } }  // テストリスト

        #endregion

        #region パブリック - イベントハンドラ
        /// <summary>
        /// ステータスを変更した時のイベント
        /// </summary>
        public event ChangeTestStatusEventHandler ChangeTestStatus
        {
            add { _dgtChangeTestStatusEventHandler += value; }
            remove { _dgtChangeTestStatusEventHandler -= value; }
        }

        #endregion

        #region パブリック - コンストラクタ
        /// <summary>
        /// TestCaseBase コンストラクタ
        /// </summary>
        public TestCaseBase()
        {
            // Created in the base constructor, which runs before derived constructors, so they can
            // add their row names.
            _arrTestList = new ArrayList();
        }
        #endregion

        #region パブリック - メソッド
        /// <summary>
        /// テスト実行
        /// </summary>
        /// <returns>テスト結果</returns>
        public virtual bool Execute() { return true; }
        #endregion

        #region プロテクテッド - メソッド
        /// <summary>
        /// ステータスを変更したデリゲートを呼ぶ
        /// </summary>
        /// <param name="intIndex">テストリストのインデックス</param>
        /// <param name="enumStatus">変更後ステータス</param>
        protected void OnChangeTestStatus(int intIndex, TestStatus enumStatus)
        {
            // With no subscriber, status changes are dropped; the handler runs on the thread that
            // calls Execute.
            if (_dgtChangeTestStatusEventHandler != null)
                _dgtChangeTestStatusEventHandler(intIndex, enumStatus);
        }
        #endregion

    }
    /// <summary>
    /// IMAPの試験メールを送受信してメールサーバの設定を確認するクラス
    /// </summary>
    public class TestCaseImap : TestCaseBase
    {
        #region フィールド
        private MailConnect _stSMTPMailConnect;
        private MailConnect _stIMAPMailConnect;
        private string _strMailAddress;
        #endregion

        #region パブリック - プロパティ

        public MailConnect SMTPMailConnect
        {
            get { return _stSMTPMailConnect; }
            set { _stSMTPMailConnect = value; }
        }

        public MailConnect IMAPMailConnect
        {
            get { return _stIMAPMailConnect; }
            set { _stIMAPMailConnect = value; }
        }

        public string MailAddress
        {
            get { return _strMailAddress; }
            set { _strMailAddress = value; }
        }
        #endregion

        #region パブリック - コンストラクタ
        /// <summary>
        /// Four rows in step order: row i is the name shown for the step that Execute reports with
        /// index i (0 SMTP connect, 1 send, 2 IMAP connect, 3 receive).
        /// </summary>
        public TestCaseImap()
        {
            _arrTestList.Add(DSS.GUIResourceLib.Glossary.GetString(1404));
            _arrTestList.Add(DSS.GUIResourceLib.Glossary.GetString(1405));
            _arrTestList.Add(DSS.GUIResourceLib.Glossary.GetString(1396));
            _arrTestList.Add(DSS.GUIResourceLib.Glossary.GetString(1397));
        }
        #endregion

        #region プライベート - メソッド
        /// <summary>
        /// Running ignores enumResult. Otherwise only EnumEMailNormal counts as Success, and any
        /// other result counts as Failed.
        /// </summary>
        private void UpdateStatus(int intIndex, bool blnRunning, EnumDSSMailResult enumResult)
        {
            if (blnRunning)
            {
                OnChangeTestStatus(intIndex, TestStatus.Running);
                return;
            }

            TestStatus st2dgtTestStatus = (enumResult == EnumDSSMailResult.EnumEMailNormal ? TestStatus.Success : TestStatus.Failed);
            OnChangeTestStatus(intIndex, (TestStatus)st2dgtTestStatus);
        }
        #endregion

        #region パブリック - メソッド
        /// <summary>
        /// テストを実行する
        /// </summary>
        /// <returns></returns>
        public override bool Execute()
        {
            //まずSMTPに接続する
            UpdateStatus(0, true, EnumDSSMailResult.EMailUnkownError);
            SOLLATRA.Mail.EMail.SOLLATRAMailSmtp objSMTP = new SOLLATRA.Mail.EMail.SOLLATRAMailSmtp();
            // Each step runs even if an earlier one failed; a failure shows only in that step's
            // row status.
            EnumDSSMailResult result = objSMTP.Connect(EnumMailType.DSS_MAIL_SMTP, _stSMTPMailConnect);
            UpdateStatus(0, false, result);

            //送信前の時刻を記録
            System.DateTime SendTime = System.DateTime.Now;

            //送信
            UpdateStatus(1, true, EnumDSSMailResult.EMailUnkownError);
            // SendTime, taken just before sending, is later passed to Recvlist along with the list
            // to fill.
            SendMailParams stSendMailParams = new SendMailParams();
            MailAddresses aryAddresses = new MailAddresses();
            // The message goes to and from the profile's own address, so the same account is
            // expected to receive it.
            aryAddresses.Add(_strMailAddress);
            stSendMailParams.to = aryAddresses;
            stSendMailParams.From = _strMailAddress;
            stSendMailParams.subject = "DORVETRO Send Test";

            // Body lines end with Environment.NewLine; the check at the end compares the received
            // text with exactly this string.
            stSendMailParams.text = "This E-mail was sent because of the confirmation of the mail profile setting." + System.Environment.NewLine;
            stSendMailParams.text += System.Environment.NewLine;
            stSendMailParams.text += "!!! Please do not reply to this message. !!!" + System.Environment.NewLine;
            stSendMailParams.text += System.Environment.NewLine;

            result = objSMTP.Send(stSendMailParams);
            UpdateStatus(1, false, result);
            // SMTP is disconnected before the incoming side connects.
            objSMTP.Disconnect();

            //IMAPに接続する
            UpdateStatus(2, true, EnumDSSMailResult.EMailUnkownError);
            SOLLATRA.Mail.EMail.SOLLATRAMailImap objIMAP = new SOLLATRA.Mail.EMail.SOLLATRAMailImap();
            result = objIMAP.Connect(EnumMailType.DSS_MAIL_IMAP, _stIMAPMailConnect);
            UpdateStatus(2, false, result);

            //受信
            UpdateStatus(3, true, EnumDSSMailResult.EMailUnkownError);
            RecvMailParamses aryList = new RecvMailParamses();
            // Fills aryList by reference, passing the time recorded before the send.
            result = objIMAP.Recvlist(ref aryList, SendTime);
            UpdateStatus(3, false, result);
            objIMAP.Disconnect();

            //送られたメールが受信されたかチェック
            foreach (RecvMailParams recvMail in aryList) 
            {
                // Success needs one listed message whose sender address, subject and body all
                // equal what was sent; with no such message, or an empty list, Execute returns
                // false.
                if (recvMail.From.Address == aryAddresses[0].Address &&
                    recvMail.subject == stSendMailParams.subject &&
                    recvMail.text == stSendMailParams.text)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }

    /// <summary>
    /// POP/SMTPの試験メールを送受信してメールサーバの設定を確認するクラス
    /// </summary>
    public class TestCasePopSmtp : TestCaseBase
    {
        #region フィールド
        private MailConnect _stSMTPMailConnect;
        private MailConnect _stPOPMailConnect;
        private string _strMailAddress;
        /// <summary>
        /// When true, Execute logs on to POP once before it uses SMTP.
        /// </summary>
        private bool _isPOPbeforeSMTP;

        #endregion

        #region パブリック - プロパティ

        public MailConnect SMTPMailConnect
        {
            get { return _stSMTPMailConnect; }
            set { _stSMTPMailConnect = value; }
        }

        public MailConnect POPMailConnect
        {
            get { return _stPOPMailConnect; }
            set { _stPOPMailConnect = value; }
        }

        public string MailAddress
        {
            get { return _strMailAddress; }
            set { _strMailAddress = value; }
        }

        public bool IsPOPbeforeSMTP
        {
            get { return _isPOPbeforeSMTP; }
            set { _isPOPbeforeSMTP = value; }
        }
        
        #endregion

        #region パブリック - コンストラクタ
        /// <summary>
        /// TestCasePopSmtp コンストラクタ
        /// </summary>
        public TestCasePopSmtp()
        {
            // Rows 0 and 1 use the same names as TestCaseImap; rows 2 and 3 take their own
            // glossary strings for the POP steps.
            _arrTestList.Add(DSS.GUIResourceLib.Glossary.GetString(1404));
            _arrTestList.Add(DSS.GUIResourceLib.Glossary.GetString(1405));
            _arrTestList.Add(DSS.GUIResourceLib.Glossary.GetString(1399));
            _arrTestList.Add(DSS.GUIResourceLib.Glossary.GetString(1401));
        }
        #endregion

        #region プライベート - メソッド
        /// <summary>
        /// Same mapping as in TestCaseImap: Running, then Success only for EnumEMailNormal.
        /// </summary>
        private void UpdateStatus(int intIndex, bool blnRunning, EnumDSSMailResult enumResult)
        {
            if (blnRunning)
            {
                OnChangeTestStatus(intIndex, TestStatus.Running);
                return;
            }

            TestStatus st2dgtTestStatus = (enumResult == EnumDSSMailResult.EnumEMailNormal ? TestStatus.Success : TestStatus.Failed);
            OnChangeTestStatus(intIndex, (TestStatus)st2dgtTestStatus);
        }
        #endregion

        #region パブリック - メソッド
        /// <summary>
        /// テストを実行する
        /// </summary>
        /// <returns></returns>
        public override bool Execute()
        {
            //POP before SMTPは一旦POPに接続しないといけない
            if (IsPOPbeforeSMTP)
            {
                // The POP-before-SMTP log-on has no row of its own, and its result is not
                // reported.
                SOLLATRA.Mail.EMail.SOLLATRAMailPop objPOP = new SOLLATRA.Mail.EMail.SOLLATRAMailPop();
                objPOP.Connect(EnumMailType.DSS_MAIL_POP, _stPOPMailConnect);
                objPOP.Disconnect();
            }

            //まずSMTPに接続する
            UpdateStatus(0, true, EnumDSSMailResult.EMailUnkownError);
            SOLLATRA.Mail.EMail.SOLLATRAMailSmtp objSMTP = new SOLLATRA.Mail.EMail.SOLLATRAMailSmtp();
            EnumDSSMailResult result = objSMTP.Connect(EnumMailType.DSS_MAIL_SMTP, _stSMTPMailConnect);
            UpdateStatus(0, false, result);

            //送信前の時刻を記録
            System.DateTime SendTime = System.DateTime.Now;

            //送信
            UpdateStatus(1, true, EnumDSSMailResult.EMailUnkownError);
            SendMailParams stSendMailParams = new SendMailParams();
            MailAddresses aryAddresses = new MailAddresses();
            aryAddresses.Add(_strMailAddress);
            stSendMailParams.to = aryAddresses;
            stSendMailParams.From = _strMailAddress;
            stSendMailParams.subject = "DORVETRO Send Test";

            // Here lines end with a bare "\n"; the received body must equal this exact text to
            // match.
            stSendMailParams.text = "This E-mail was sent because of the confirmation of the mail profile setting.\n";
            stSendMailParams.text += "\n";
            stSendMailParams.text += "!!! Please do not reply to this message. !!!\n";
            stSendMailParams.text += "\n";

            result = objSMTP.Send(stSendMailParams);
            UpdateStatus(1, false, result);
            objSMTP.Disconnect();

            //POPに接続する
            UpdateStatus(2, true, EnumDSSMailResult.EMailUnkownError);
            // A new POP connection, separate from the POP-before-SMTP one.
            SOLLATRA.Mail.EMail.SOLLATRAMailPop objPOP2 = new SOLLATRA.Mail.EMail.SOLLATRAMailPop();
            result = objPOP2.Connect(EnumMailType.DSS_MAIL_POP, _stPOPMailConnect);
            UpdateStatus(2, false, result);

            //受信
            UpdateStatus(3, true, EnumDSSMailResult.EMailUnkownError);
            RecvMailParamses aryList = new RecvMailParamses();
            result = objPOP2.Recvlist(ref aryList, SendTime);
            UpdateStatus(3, false, result);
            objPOP2.Disconnect();

            //送られたメールが受信されたかチェック
            foreach (RecvMailParams recvMail in aryList)
            {
                // Same match as the IMAP case: sender address, subject and body must all be equal.
                if (recvMail.From.Address == aryAddresses[0].Address &&
                    recvMail.subject == stSendMailParams.subject &&
                    recvMail.text == stSendMailParams.text)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
