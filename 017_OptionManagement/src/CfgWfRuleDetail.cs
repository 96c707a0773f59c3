/*
 * Holds one transfer rule's destination, template and sender settings, together with separate To,
 * Cc, Bcc and FTP recipient lists. Assigning the send type or replacing any recipient list calls
 * SetReceiver. SetReceiver rebuilds the protected receiverList from only the lists that fit the
 * current send type. Each recipient is converted into a CfgWfAuthorRuleSender tagged with a
 * profile type and an address type. Changing a list's contents in place through its getter does
 * not trigger that rebuild; only assigning a new list does.
 */
using System.Collections;

namespace OptionManagement
{
    /// <summary>
    /// 転送ルールの詳細設定(転送先、送信方法、送信先)を保持する基底クラス
    /// </summary>
    public abstract class CfgWfRuleDetail
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
		protected CfgWfRuleDetail()
        {
            
        }

        #region 定数
        /// <summary>
        /// 宛先タイプのパブリックプロパティ値
        /// </summary>
        protected enum AddressType
        {
            /// <summary>
            /// なし
            /// </summary>
            None = 0,
            /// <summary>
            /// TO
            /// </summary>
            To = 1,
            /// <summary>
            /// CC
            /// </summary>
            Cc = 2,
            /// <summary>
            /// BCC
            /// </summary>
            Bcc = 3
        }

        /// <summary>
        /// 送信方式のパブリックプロパティ値
        /// </summary>
        protected enum ProfileType
        {
            /// <summary>
            /// EMail
            /// </summary>
            EMail = 1,
            /// <summary>
            /// FTP
            /// </summary>
            Ftp = 2
        }
        #endregion
        #region 共通プロパティ
        /// <summary>
        /// 作成者ルールの転送先
        /// </summary>
        public string strDestinationFolder { get; set; }

        /// <summary>
        /// 自動実行フラグ
        /// </summary>
        public uint uiAutomatic { get; set; }

        /// <summary>
        /// 送信テンプレート
        /// </summary>
        public string strTemplate { get; set; }

        /// <summary>
        /// 送信先方式
        /// </summary>
		public uint uiSendDestination { get; set; }
        #endregion

        #region Send機能用プロパティ
        /// <summary>
        /// 送信方法
        /// </summary>
        public uint uiSendType 
        {
            // Exposes the stored send-type enum as its underlying number.
            get
            {
                return (uint)sendType;
            }
            set
            {
                // Any uint is cast to AuthorRuleSendType. receiverList is then rebuilt, and a
                // value other than Email or FTP leaves it empty.
                sendType = (AuthorRuleSendType)value;
                SetReceiver();
            }
        }

        /// <summary>
        /// 送信先リスト(URI文字列)
        /// </summary>
        public string strReceiver
        {
            // This value is independent of receiverList, and setting it triggers no rebuild.
            get;
            set;
        }

        /// <summary>
        /// 件名
        /// </summary>
        public string strSubject { get; set; }

        /// <summary>
        /// 本文
        /// </summary>
        public string strBody { get; set; }
        #endregion

        #region Notes用プロパティ

        /// <summary>
        /// TO送信一覧オブジェクトを参照するためのプロパティ
        /// </summary>
        private ArrayList receiverMailTo = new ArrayList();

        /// <summary>
        /// CC送信リストオブジェクトを参照するためのプロパティ
        /// </summary>
        private ArrayList receiverMailCc = new ArrayList();
    
        /// <summary>
        /// BCC送信リストオブジェクトを参照するためのプロパティ
        /// </summary>
        private ArrayList receiverMailBcc = new ArrayList();

        /// <summary>
        /// TO送信リストオブジェクトのArrayList
        /// </summary>
        public ArrayList arrMailToReceiver
        {
            get
            {
                return receiverMailTo;
            }
            set
            {
                // Replacing the To list rebuilds receiverList, but only contributes entries while
                // the send type is Email.
                receiverMailTo = value;
                SetReceiver();
            }
        }

        /// <summary>
        /// CC送信リストオブジェクトのArrayList
        /// </summary>
        public ArrayList arrMailCcReceiver
        {
            get
            {
                return receiverMailCc;
            }
            set
            {
                receiverMailCc = value;
                SetReceiver();
            }
        }
    
        /// <summary>
        /// BCC送信リストオブジェクトのArrayList
        /// </summary>
        public ArrayList arrMailBccReceiver
        {
            get
            {
                return receiverMailBcc;
            }
            set
            {
                receiverMailBcc = value;
                SetReceiver();
            }
        }
        #endregion
        #region FTP用プロパティ
        /// <summary>
        /// FTP送信一覧オブジェクトを参照するためのプロパティ
        /// </summary>
        private ArrayList receiverFtp = new ArrayList();

        /// <summary>
        /// FTP送信一覧オブジェクトのArrayList
        /// </summary>
        public ArrayList arrFTPReceiver
        {
            get
            {
                return receiverFtp;
            }
            set
            {
                // Replacing the FTP list rebuilds receiverList, but only contributes entries while
                // the send type is FTP.
                receiverFtp = value;
                SetReceiver();
            }
        }

        #endregion

        #region 動作に使われるオブジェクト
        /// <summary>
        /// 転送ルールの送信方法。
        /// </summary>
        private AuthorRuleSendType sendType;

        /// <summary>
        /// 送信先情報の各アドレスを保持しているオブジェクトを受け取り、
        /// SendProfileオブジェクトのリストに変換します。
        /// </summary>
        /// <param name="receiverList">
        /// 送信先リストとして扱われる各アドレスを個別オブジェクトとしてArrayListにしたもの
        /// </param>
        /// <param name="addressType">宛先種別(TO, CC, BCC)</param>
        /// <returns>変換後のリスト</returns>
        private ArrayList ConvertReceiverListToSenderList(ArrayList receiverList,uint addressType)
        {
            ArrayList ret = new ArrayList();

            uint profile = 0;
            // Entries that are neither CfgWfMailAddressInfo nor CfgWfFTPInfo produce no sender.
            foreach (object addr in receiverList)
            {
                CfgWfAuthorRuleSender authorSender = new CfgWfAuthorRuleSender();
                CfgWfMailAddressInfo mailAddr = addr as CfgWfMailAddressInfo;
                CfgWfFTPInfo ftpAddr = addr as CfgWfFTPInfo;
                if (mailAddr != null)
                {
                    //Eメール型であればそのオブジェクトにはFTPは含まれていない
                    authorSender.strEmailAddress = mailAddr.strEmailAddress;
                    authorSender.strName = mailAddr.strName;
                    authorSender.strNotseAddressBook = mailAddr.strNotesAddressBook;

                    // A strNotesId that is missing or not numeric leaves profile at 0 through
                    // TryParse. For example, "12" gives 12 and "abc" gives 0.
                    uint.TryParse(mailAddr.strNotesId, out profile);
                    
                    authorSender.uiNotseID = profile;

                    authorSender.uiProfile = mailAddr.uiProfile;
                    authorSender.uiProfileType = (uint)ProfileType.EMail;
                    // Mail entries carry the address type passed in, for example Cc = 2 when
                    // converting the Cc list.
                    authorSender.uiAddressType = addressType;
                    ret.Add(authorSender);
                }
                if (ftpAddr != null)
                {
                    //FTP形式のオブジェクトからはFTP情報を取得する。
                    authorSender.strEmailAddress = string.Empty;
                    authorSender.strName = ftpAddr.strName;
                    authorSender.strNotseAddressBook = string.Empty;
                    authorSender.uiNotseID = 0;
                    authorSender.uiProfile = ftpAddr.uiProfile;
                    authorSender.uiProfileType = (uint)ProfileType.Ftp;
                    // FTP entries always get address type 0, whatever addressType was passed.
                    authorSender.uiAddressType = 0;//指定なし
                    ret.Add(authorSender);
                }
                
            }
            return ret;
        }

        /// <summary>
        /// 動作状態に実際に使われるオブジェクトである
        /// receiverListの内容を各arrayListの状態を見て作り直します。
        /// </summary>
        private void SetReceiver()
        {
            // receiverList is rebuilt from scratch each time, so repeated setter calls never
            // duplicate entries.
            receiverList.Clear();
            switch (sendType)
            {
                case AuthorRuleSendType.Email:
                    ArrayList toList 
                        = ConvertReceiverListToSenderList(receiverMailTo, (uint)AddressType.To);
                    ArrayList ccList 
                        = ConvertReceiverListToSenderList(receiverMailCc, (uint)AddressType.Cc);
                    ArrayList bccList 
                        = ConvertReceiverListToSenderList(receiverMailBcc, (uint)AddressType.Bcc);
                    
                    // Mail recipients are appended To first, then Cc, then Bcc, each group keeping
                    // its list order.
                    receiverList.AddRange(toList);
                    receiverList.AddRange(ccList);
                    receiverList.AddRange(bccList);
                    break;

                case AuthorRuleSendType.FTP:
                    ArrayList ftpList 
                        = ConvertReceiverListToSenderList(receiverFtp, (uint)AddressType.None);
                    
                    receiverList.AddRange(ftpList);
                    break;

                // Any other send type leaves receiverList empty.
                default:
                    break;
            }
        }


        /// <summary>
        /// 送信先リストに格納するのみに留めている変数
        /// </summary>
        protected ArrayList receiverList = new ArrayList();
        #endregion

    }
}
