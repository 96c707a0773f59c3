/*
 * Defines the data passed between callers and the mail back-ends: connection settings, send and
 * receive parameters, addresses, attachment paths and address books, plus an exception carrying an
 * EnumSOLLATRAMailResult code. MailConnect is a struct and is copied on assignment, while the
 * parameter classes are reference types whose constructors create empty address and file
 * collections, so callers can Add at once. The typed collections wrap CollectionBase and format
 * their entries for ToString. IDSSMail, IDSSMailShowAddressDlg and IDSSMapi state the operations a
 * back-end offers, reporting through EnumSOLLATRAMailResult, and OutlookInboxInfo holds one
 * Outlook inbox's identity.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

namespace SOLLATRA.Mail
{
    #region 例外処理
    /// <summary>
    /// Carries a result code, a local error number and an optional library message, and round-trips
    /// all three through serialization alongside the base Exception data.
    /// </summary>
    [Serializable]
    public class SOLLATRAMailException : Exception, ISerializable
    {
        #region メンバー変数

        /// <summary>
        /// 0 from the code-only constructors, -1 from the one that also takes a message, and the
        /// int default 0 from the plain Exception-style constructors.
        /// </summary>
        protected int m_localerror;
        /// <summary>
        /// Stays EnumEMailNormal, the enum's zero, when one of the first three constructors is
        /// used.
        /// </summary>
        private EnumSOLLATRAMailResult m_ErrType;
        protected string m_errMessage;

        /// <summary>
        /// Result codes that the facade casts to EnumSOLLATRAMailResult: a mail type it has no
        /// back-end for, and a back-end that could not be created.
        /// </summary>
        public const uint DSSMAIL_ERROR_BAD_PARAM = (uint)EnumSOLLATRAMailResult.EParamError;
        /// <summary>
        /// Being const, both values are compiled into every calling assembly, so changing the enum
        /// values needs those assemblies rebuilt.
        /// </summary>
        public const uint DSSMAIL_ERROR_CONNECT_ERROR = (uint)EnumSOLLATRAMailResult.EInstanceError;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// These leave the error type at EnumEMailNormal and the local error at 0; their message
        /// reaches only base.Message, which the Message override does not read.
        /// </summary>
        public SOLLATRAMailException() : base() { }
        public SOLLATRAMailException(string message) : base(message) { }
        public SOLLATRAMailException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Passes nothing to the base, so Message shows only the error line.
        /// </summary>
        public SOLLATRAMailException(EnumSOLLATRAMailResult eErr)
        {
            m_localerror = 0;
            m_ErrType = eErr;
        }
        /// <summary>
        /// The code's name becomes the base message; because several names share each value,
        /// ToString may give any one of them.
        /// </summary>
        public SOLLATRAMailException(EnumSOLLATRAMailResult eErr, Exception innerException) : base(eErr.ToString(), innerException)
        {
            m_localerror = 0;
            m_ErrType = eErr;
        }
        /// <summary>
        /// The only constructor that fills m_errMessage, the text that Message quotes and
        /// GetLatestLibErrorText returns.
        /// </summary>
        public SOLLATRAMailException(EnumSOLLATRAMailResult eErr, string message, Exception innerException) : base(message, innerException)
        {
            m_localerror = -1;
            m_ErrType = eErr;
            m_errMessage = message;
        }

        /// <summary>
        /// Must read the same three keys GetObjectData writes; SerializationInfo throws when a key
        /// is missing.
        /// </summary>
        protected SOLLATRAMailException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_localerror = info.GetInt32("localerror");
            // The unchecked cast back to the uint enum restores values above int.MaxValue:
            // -285212670 becomes 4009754626 again, EParamError.
            m_ErrType = (EnumSOLLATRAMailResult)info.GetInt32("ErrorType");
            m_errMessage = info.GetString("errMessage");
        }
        #endregion

        /// <summary>
        /// 指定された SerializationInfo を使用して、ターゲット オブジェクトに関する情報を設定する
        /// </summary>
        /// <param name="info">シリアル化または逆シリアル化されるメンバーの値が入った SerializationInfo</param>
        /// <param name="context">シリアル化の送信先または逆シリアル化の送信元</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("localerror", m_localerror);
            // Stored through an unchecked int cast: EParamError, 4009754626, becomes 4009754626 -
            // 4294967296 = -285212670.
            info.AddValue("ErrorType", (int)m_ErrType);
            info.AddValue("errMessage", m_errMessage);
        }


        #region オーバーライドメンバー
        /// <summary>
        /// Built anew on each read. Example: EParamError with message "bad" from the three-argument
        /// constructor gives the quoted "bad", two line breaks, then error:…(-1); with no message
        /// the text starts with the line break. The printed name may be an alias such as
        /// E_DSSMAIL_INVALID_ARGUMENT.
        /// </summary>
        public override string Message
        {
            get
            {
                StringBuilder strgMessage = new StringBuilder();

                if (m_errMessage != null)
                {
                    strgMessage.AppendFormat("\"{0}\"" + Environment.NewLine, m_errMessage);
                }

                strgMessage.AppendFormat(Environment.NewLine + "error:{0}({1})", ErrType, LocalError);

                return strgMessage.ToString();
            }
        }


        public int LocalError
        {
            get
            {
                return m_localerror;
            }
        }

        public EnumSOLLATRAMailResult ErrType
        {
            get
            {
                return m_ErrType;
            }
        }

        /// <summary>
        /// Null for every constructor except the three-argument one.
        /// </summary>
        public string GetLatestLibErrorText
        {
            get
            {
                return m_errMessage;
            }
        }
        #endregion

    }
    #endregion

    #region 構造体
    /// <summary>
    /// メール接続用構造体
    /// </summary>
    [Serializable]
    public struct MailConnect
    {
        /// <summary> メールサーバホスト名/IP </summary>
        public string hostName;
        /// <summary> ポート番号 </summary>
        public uint port;
        /// <summary> ユーザー名 </summary>
        public string userName;
        /// <summary> パスワード </summary>
        public string password;
        /// <summary> SMTP認証有無指定</summary>
        public bool isSMTPAuth;

        /// <summary>
        /// A new MailConnect has 0 here, ESSL_NoUse, and 0 in _eSSL_Mode, SSLMODE_Auto.
        /// </summary>
        private enumSSLType _eSSL_Type;

        /// <summary> 
        /// SSL使用有無指定 
        /// 置き換え中。現:eSSL_Type, 現:eSSL_Mode
        /// 置き換え後:enumSSLType = eSSL_Type, enumSSLMode = eSSL_Mode
        /// </summary>
        public enumSSLType eSSL_Type
        {
            get { return _eSSL_Type; }
            set { _eSSL_Type = value; }
        }

        private enumSSLMode _eSSL_Mode;

        public enumSSLMode eSSL_Mode
        {
            get { return _eSSL_Mode; }
            set { _eSSL_Mode = value; }
        }


        /// <summary>Outlookかどうか</summary>
        public bool IsOutlook { get; set; }

        /// <summary>
        /// SSL_Typeのみを使用するメール接続用構造体
        /// SSL_Modeは"SSLMODE_Auto"が自動割り当て
        /// </summary>
        /// <param name="sslType">必須：SSL接続のタイプ</param>
        public void SetSSLType(enumSSLType sslType)
        {
            // Leaves _eSSL_Mode unchanged, so it is SSLMODE_Auto only if nothing set it earlier.
            // As MailConnect is a struct, calling this on a copy, such as one read from a
            // property, changes only that copy.
            _eSSL_Type = sslType;
        }

        /// <summary>
        /// SSL_Typeを使用するメール接続用構造体
        /// </summary>
        /// <param name="sslType">必須：SSL接続のタイプ</param>
        /// <param name="sslMode">任意：SSL(安全な接続) 接続を行う場合のサーバー証明書 モード指定</param>
        public void SetSSLParam(enumSSLType sslType, enumSSLMode sslMode)
        {
            _eSSL_Type = sslType;
            _eSSL_Mode = sslMode;
        }

        public override string ToString()
        {
            // Writes only host, port and SSL type; user name, password, mode and IsOutlook are
            // left out, and the type may print under any of its aliases.
            return String.Format("{{MailConnect:\"{0}\",{1},{2}}}", hostName, port, eSSL_Type);
        }
    } // MailConnect
    #endregion

    #region 送信用構造体
    [Serializable]
    public class SendMailParams
    {
        /// <summary> 送信者アドレス(メールアドレス)  </summary>
        public string From;
        /// <summary> 送信先アドレスの入った構造体 </summary>
        public MailAddresses to;
        /// <summary> CCアドレスの入った構造体 </summary>
        public MailAddresses cc;
        /// <summary> BCCアドレスの入った構造体 </summary>
        public MailAddresses bcc;
        /// <summary> メール件名 </summary>
        public string subject;
        /// <summary> メール本文 </summary>
        public string text;
        /// <summary> メール添付ファイル名の入った構造体 </summary>
        public AttachFileNames Files;

        /// <summary>
        /// Creates empty to, cc, bcc and Files so callers and ToString need no null checks; From,
        /// subject and text stay null.
        /// </summary>
        public SendMailParams()
        {
            to = new MailAddresses();
            cc = new MailAddresses();
            bcc = new MailAddresses();
            Files = new AttachFileNames();
        }

        public override string ToString()
        {
            // Writes the literal TEXT where the body would go, so message text never appears in
            // the output; the collections use their own ToString.
            return String.Format("{{SendMailParams:\"{0}\",{1},{2},{3},\"{4}\",{5},{6}}}",
                this.From, this.to, this.cc, this.bcc, subject, "TEXT", this.Files);
        }
    }
    #endregion

    #region 受信用構造体
    [Serializable]
    public class RecvMailParams
    {
        /// <summary> メールメッセージの ID番号※ 暫定利用可能、おそらく今後利用不可<para> UID が取得できないときのみ使用 </para></summary>
        public int nMessageID;
        /// <summary> 受信メールサイズ </summary>
        public int MessageSize;
        /// <summary> 送信者 </summary>
        public MailAddress From;
        /// <summary> 受信者 </summary>
        public MailAddresses to;
        /// <summary> cc受信者 </summary>
        public MailAddresses cc;
        /// <summary> メール件名 </summary>
        public string subject;
        /// <summary> メール本文 </summary>
        public string text;
        /// <summary> 送信日 </summary>
        public DateTime date;
        /// <summary> メール添付ファイル名 </summary>
        public AttachFileNames Files;
        /// <summary> メッセージUID</summary>
        public string UID;

        /// <summary> imapのメッセージUID </summary>
        public uint imapUID;

        /// <summary> メッセージID </summary>
        public string eid;

        /// <summary> フォルダ名 </summary>
        public string folder;


        /// <summary> 返信先 </summary>
        public MailAddresses ReplyTo;

        /// <summary>
        /// Creates empty From, to, cc, Files and ReplyTo; UID, eid, folder, subject and text stay
        /// null and the numbers 0.
        /// </summary>
        public RecvMailParams()
        {
            this.From = new MailAddress();
            to = new MailAddresses();
            cc = new MailAddresses();
            Files = new AttachFileNames();
            ReplyTo = new MailAddresses();
        }
        public override string ToString()
        {
            // Leaves out eid and ReplyTo and writes TEXT where the body would go.
            return String.Format("{{RecvMailParams:{0},{1},{2},{3},{4},\"{5}\",{6},{7},{8},\"{9}\",{10},\"{11}\"}}",
                this.nMessageID, this.MessageSize,
                this.From, this.to, this.cc, this.subject,
                "TEXT", this.date, this.Files, this.UID, this.imapUID, this.folder);
        }

    }

    [Serializable]
    public class RecvMailParamses : System.Collections.CollectionBase
    {
        /// <summary>
        /// Returns the index CollectionBase gives the new entry.
        /// </summary>
        public int Add(RecvMailParams mailaddrs)
        {
            return List.Add(mailaddrs);
        }

        public RecvMailParams this[int index]
        {
            get
            {
                return (RecvMailParams)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public override string ToString()
        {
            // Built by concatenation, not String.Format, so the doubled braces are written as they
            // stand: two mails give {{AttachFileNames:, each mail's text followed by a comma, then
            // }}.
            string ret = "{{AttachFileNames:";
            foreach (RecvMailParams mail in this)
            {
                ret = ret + mail + ",";
            }
            ret += "}}";
            return ret;
        }

    };

    [Serializable]
    public class RecvMailFile
    {
        /// <summary>ファイル名のみ</summary>
        public string FileName;
        /// <summary>フルパス</summary>
        public string FilePath;

        public override string ToString()
        {
            return String.Format("{{\"{0}\",\"{1}\"}}", FileName, FilePath);
        }
    }
    #endregion

    #region 通信(送信or受信)同じ構造体
    /// <summary> メールアドレスを格納する構造体 </summary>
    [Serializable]
    public class MailAddress
    {
        private string m_mailAddress;
        private string m_mailDispName;

        /// <summary>
        /// EntryID hands out and takes this array itself, so element changes by a holder of it show
        /// here.
        /// </summary>
        private byte[] _entryID;

        /// <summary> メッセージのID カレンダー変換</summary>
        public int m_MsgID;
        /// <summary> アドレスブック名（文字のアドレスブックのパス名）</summary>
        public string m_strNotesAddrbookPath;

        public MailAddress()
        {
        }

        public MailAddress(string mailaddress)
        {
            m_mailAddress = mailaddress;
        }
        public MailAddress(string mailaddress, string mailDispName)
        {
            m_mailAddress = mailaddress;
            m_mailDispName = mailDispName;
        }

        /// <summary> メールアドレス </summary>
        public string Address
        {
            get
            {
                return m_mailAddress;
            }

            set
            {
                m_mailAddress = value;
            }
        }

        /// <summary> メールアドレスの表示名  ※指定するとCCメールに表示名が載らない</summary>
        public string Name
        {
            get
            {
                return m_mailDispName;
            }

            set
            {
                m_mailDispName = value;
            }
        }


        /// <summary> アドレスブック内ID Exchange標準アドレス帳サポート</summary>
        public byte[] EntryID
        {
            get { return _entryID; }
            set { _entryID = value; }
        }

        /// <summary>
        /// An address set without a display name prints nothing before '&lt;', and an unset m_MsgID
        /// prints 0.
        /// </summary>
        public override string ToString()
        {
            return String.Format(
                "{{MailAddress:{0}<{1}>,ID:{2},addressbook:\"{3}\"}}", m_mailDispName, m_mailAddress, m_MsgID, m_strNotesAddrbookPath);
        }
    }


    [Serializable]
    public class MailAddresses : System.Collections.CollectionBase
    {
        public int Add(MailAddress mailaddrs)
        {
            return List.Add(mailaddrs);
        }

        /// <summary>
        /// Appends each entry in order and returns the index of the last one added, or 0 if the
        /// other list is empty. Example: a list of 2 gaining 3 returns 4. The same MailAddress
        /// objects then sit in both lists.
        /// </summary>
        public int Add(MailAddresses mailaddrselist)
        {
            int end = 0;
            foreach (MailAddress mailAddress in mailaddrselist)
            {
                end = List.Add(mailAddress);
            }
            return end;
        }

        /// <summary>
        /// Wraps the string as an address with no display name.
        /// </summary>
        public int Add(string mailaddrsstr)
        {
            MailAddress mailaddrs = new MailAddress(mailaddrsstr);
            return List.Add(mailaddrs);
        }

        public MailAddress this[int index]
        {
            get
            {
                return (MailAddress)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// The comma test looks at the builder's length, so leading null or empty addresses add
        /// nothing: null, x, y gives x,y, while x, empty, y gives x,,y.
        /// </summary>
        public string AddrsCSV()
        {
            StringBuilder strResult = new StringBuilder();

            foreach (MailAddress addr in List)
            {
                if (0 < strResult.Length)
                {
                    strResult.Append(',');
                }
                String homeaddr = addr.Address;
                strResult.Append(homeaddr);
            }
            return strResult.ToString();
        }

        /// <summary>
        /// Same pattern with semicolons, using each display name and falling back to the address
        /// when the name is null or empty.
        /// </summary>
        public string Names()
        {
            StringBuilder strResult = new StringBuilder();

            foreach (MailAddress addr in List)
            {
                if (0 < strResult.Length)
                {
                    strResult.Append(';');
                }
                String homeaddr = addr.Name;
                if (homeaddr == null || homeaddr.Length == 0)
                {
                    homeaddr = addr.Address;
                }
                strResult.Append(homeaddr);
            }
            return strResult.ToString();
        }

        public override string ToString()
        {
            // Example: two addresses x and y give {MailAddresses(2):"x,y"}.
            return String.Format("{{MailAddresses({0}):\"{1}\"}}", Count, AddrsCSV());
        }
    }

    [Serializable]
    public class AttachFileNames : System.Collections.CollectionBase
    {
        public int Add(string filepath)
        {
            return List.Add(filepath);
        }

        public string this[int index]
        {
            get
            {
                return (string)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public override string ToString()
        {
            // String.Format turns the opening {{ into one brace, but the closing }} is appended by
            // concatenation and stays doubled: two files give {AttachFileNames(2):a,b,}}.
            string ret = String.Format("{{AttachFileNames({0}):", Count);
            foreach (string file in this)
            {
                ret = ret + file + ",";
            }
            ret += "}}";
            return ret;
        }

        public string FileNamesString()
        {
            StringBuilder strFileNames = new StringBuilder();
            string strformat = "(See attached file: {0})";
            foreach (string strfilePath in this)
            {
                // Each path contributes only its file name, with no separator between entries: two
                // files give (See attached file: a.txt)(See attached file: b.pdf).
                strFileNames.AppendFormat(strformat, System.IO.Path.GetFileName(strfilePath));
            }
            return strFileNames.ToString();
        }
    }
    #endregion

    #region アドレス帳情報
    /// <summary>
    /// アドレス帳情報
    /// </summary>
    public class AddressBook
    {
        /// <summary>アドレス帳(画面表示用)</summary>
        private string m_AddrBookTitle;
        /// <summary>アドレス帳(アドレス帳位置用)</summary>
        private string m_AddrBookPostion;

        public AddressBook()
        {
        }

        /// <summary> アドレス帳 </summary>
        public string AddrBookTitle
        {
            get
            {
                return m_AddrBookTitle;
            }

            set
            {
                m_AddrBookTitle = value;
            }
        }

        /// <summary> アドレス帳の位置 </summary>
        public string AddrBookPostion
        {
            get
            {
                return m_AddrBookPostion;
            }

            set
            {
                m_AddrBookPostion = value;
            }
        }

        public override string ToString()
        {
            // Prints the title followed by the position in angle brackets; unset parts print
            // empty.
            return string.Format("{0}<{1}>", m_AddrBookTitle, m_AddrBookPostion);
        }
    }
    #endregion

    #region MAPI

    /// <summary>メール送受信クラスが利用するインターフェイス</summary>
    public interface IDSSMail
    {
        #region 接続・切断
        /// <summary>
        /// メールサーバへの接続及び切断操作を行います。
        /// </summary>
        /// <param name="eType">メール方式の選択(ESMTP/EPOP/EIMAP/ENotes)</param>
        /// <param name="connectparam">メール接続用のパラメータ</param>
        /// <returns>実行結果</returns> 
        EnumSOLLATRAMailResult Connect(EnumMailType eType, MailConnect connectparam);

        /// <summary>
        /// メールサーバへの切断操作を行います。
        /// </summary>
        /// <returns>実行結果</returns> 
        EnumSOLLATRAMailResult Disconnect();
        #endregion

        #region メール送受信
        /// <summary>
        /// メールの送信を行います。
        /// </summary>
        /// <param name="sendparam">送信用パラメーター</param>
        /// <returns>実行結果</returns> 
        EnumSOLLATRAMailResult Send(SendMailParams sendparam);

        /// <summary>
        /// メールの一覧取得を行います。
        /// </summary>
        /// <param name="recvparam">受信メールリストが入った構造</param>
        /// <param name="lastDate">前回受信日</param>
        EnumSOLLATRAMailResult Recvlist(ref RecvMailParamses recvparam, DateTime lastDate);

        /// <summary>
        /// メールの一覧取得を行います。
        /// </summary>
        /// <param name="recvFolder">受信フォルダ</param>
        /// <param name="recvparam">受信メールリストが入った構造</param>
        /// <param name="lastDate">前回受信日</param>
        EnumSOLLATRAMailResult Recvlist(string recvFolder, ref RecvMailParamses recvparam, DateTime lastDate);

        /// <summary>
        /// メールの添付ファイルを取得を行います。
        /// </summary>
        /// <param name="message">添付ファイルメールの情報</param>
        /// <param name="file">受信添付ファイルの格納先と出力ファイル名</param>
        EnumSOLLATRAMailResult Recvfile(RecvMailParams message, RecvMailFile file);

        /// <summary>
        /// サーバー上のメールを削除します。
        /// </summary>
        /// <param name="recvparam">受信メーが入った構造</param>
        EnumSOLLATRAMailResult Deletemail(RecvMailParams recvparam);
        #endregion

        #region アドレス帳
        /// <summary>
        ///  アドレス帳を取得を行います。
        /// </summary>
        /// <param name="addrlist">メールアドレスが入った構造MailAddresses</param>
        EnumSOLLATRAMailResult Addrlist(ref MailAddresses addrlist);

        /// <summary>
        ///  アドレス帳を取得を行います。
        /// </summary>
        /// <param name="selectaddressbook">選択したアドレス帳</param>
        /// <param name="addrlist">メールアドレスが入った構造MailAddresses</param>
        EnumSOLLATRAMailResult Addrlist(AddressBook selectaddressbook, ref MailAddresses addrlist);

        /// <summary>
        ///  アドレス帳リストを取得を行います。
        /// </summary>
        /// <param name="addrList">アドレスブック情報(アドレス帳名と日本語表示名)</param>
        EnumSOLLATRAMailResult AddrBookList(ref AddressBook[] addrList);


        /// <summary>
        ///  検索プロファイルリストを取得を行います。
        /// </summary>
        /// <param name="listProfile">検索プロファイルリスト</param>
        EnumSOLLATRAMailResult SearchList(ref string[] listProfile);
        #endregion

        /// <summary>失敗したときのエラー番号</summary>
        int GetLatestLibErrorCode { get; }

        /// <summary>直近の(エラーの)メッセージ</summary>
        string GetLatestLibErrorText { get; }

        /// <summary>直近の(エラー)例外</summary>
        SOLLATRAMailException error();
    }

    /// <summary>
    /// The ref lists let an implementation replace the caller's MailAddresses objects, not just
    /// fill them.
    /// </summary>
    public interface IDSSMailShowAddressDlg
    {
        /* IDSSMailを継承しても良いかもしれないが、可読性を重視して継承は見送った。 */
        /* 殆ど同じメソッドが2回定義されていることも、可読性のためには許容した。 */

        /// <summary>
        /// アドレスブック画面の表示を行います。（To）
        /// </summary>
        /// <param name="caption">ダイアログのキャプション</param>
        /// <param name="raddrlistTo">To選択メールアドレスリスト</param>
        EnumSOLLATRAMailResult ShowAddressBook(string caption, ref MailAddresses raddrlistTo);

        /// <summary>
        /// アドレスブック画面の表示を行います。（To,CC,BCC）
        /// </summary>
        /// <param name="caption">ダイアログのキャプション</param>
        /// <param name="raddrlistTo">To選択メールアドレスリスト</param>
        /// <param name="raddrlistCc">Cc選択メールアドレスリスト</param>
        /// <param name="raddrlistBcc">Bcc選択メールアドレスリスト</param>
        EnumSOLLATRAMailResult ShowAddressBook(string caption, ref MailAddresses raddrlistTo, ref MailAddresses raddrlistCc, ref MailAddresses raddrlistBcc);

        // ここでIDSSMailと同様にConnect(), Disconnect()を定義しているのは疎結合でも骨格は0から再定義しなくして済むようにした。
        // Connectはアドレスブック名(Notesの場合はパス)をセットするために使用する。
        /// <summary>
        /// メールサーバへの接続及び切断操作を行います。(アドレスブック名一覧表示でも必須なので注意)
        /// </summary>
        /// <param name="eType">メール方式の選択(ESMTP/EPOP/EIMAP/ENotes)</param>
        /// <param name="connectparam">メール接続用のパラメータ</param>
        /// <returns>実行結果</returns> 
        EnumSOLLATRAMailResult Connect(EnumMailType eType, MailConnect connectparam);

        /// <summary>
        /// メールサーバとの切断処理を行います。
        /// </summary>
        /// <returns>実行結果</returns>
        EnumSOLLATRAMailResult Disconnect();

        /// <summary>
        /// 表示名よりメールアドレス取得を行います。
        /// </summary>
        /// <param name="displayName">表示名</param>
        string GetSmtpAddress(string displayName);

    }

    /// <summary>
    /// Both methods work as a pair: keys set first select which inboxes the later list call
    /// returns, and the ref array may be replaced by the implementation.
    /// </summary>
    public interface IDSSMapi
    {
        /// <summary>
        /// Outlookでターゲットにしたいプロファイルのキーを設定します。
        /// </summary>
        /// <param name="targetInboxKeyList">ターゲットにしたいInboxキー</param>
        void SetTargetInboxKeyList(ref string[] targetInboxKeyList);

        /// <summary>
        /// ターゲットにし設定したInboxキーと完全一致したプロファイルのInboxInfoListに名称を追加して返します。
        /// </summary>
        /// <returns>Inbox情報リスト</returns>
        System.Collections.Generic.List<OutlookInboxInfo> GetAllInboxInfoList();
    }

    /// <summary>
    /// OutlookのInbox情報クラス
    /// </summary>
    [Serializable]
    public class OutlookInboxInfo
    {
        /// <summary>
        /// Outlookの識別情報(Inboxのプロパティ)
        /// </summary>
        public string EntryID { get; private set; }
        /// <summary>
        /// Inboxの名前
        /// </summary>
        public string InboxName { get; private set; }
        /// <summary>
        /// Outlookの識別時の基本データファイル名
        /// </summary>
        public string DataFileFolderName { get; private set; }

        /// <summary>
        /// OutlookのInbox情報をセットするメソッド
        /// </summary>
        /// <param name="entryID"></param>
        /// <param name="inboxName"></param>
        /// <param name="dataFileFolderName"></param>
        /// <returns></returns>
        public SetResult Set(string entryID, string inboxName, string dataFileFolderName)
        {
            // Starts as success and becomes SetErrDataEmpty, 1, only when entryID is null or
            // empty.
            SetResult result = SetResult.SetSuccess;
            // All three properties change together or not at all; on an empty entryID any earlier
            // values stay as they were.
            if (!string.IsNullOrEmpty(entryID))
            {
                EntryID = entryID;
                InboxName = inboxName;
                DataFileFolderName = dataFileFolderName;
            }
            else
            {
                result = SetResult.SetErrDataEmpty;
            }
            return result;
        }

        /// <summary>
        /// Set() 返り値の定義フィールド
        /// </summary>
        public enum SetResult : int
        {
            /// <summary>成功</summary>
            SetSuccess = 0,
            /// <summary>EntryIDの値が空</summary>
            SetErrDataEmpty,
            /// <summary>成功 (the Outlook back-end's spelling)</summary>
            OK = SetSuccess
        }
    }
    #endregion
}
