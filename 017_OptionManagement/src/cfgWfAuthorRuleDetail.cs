/*
 * Holds one auto-forwarding rule, adding to CfgWfRuleDetail a sender type, a sender and the mail
 * or FTP info that sender can be derived from. Setting the type, the mail info or the FTP info
 * calls SetSender, which replaces the sender with one converted by ConvertInfoToSender from the
 * info that matches the type. Setting clsSender directly bypasses this, so whichever of these
 * assignments comes last decides the sender.
 */
using System;
using System.Collections;


namespace OptionManagement
{
    /// <summary>
    /// 自動転送詳細情報
    /// </summary>
    public class CfgWfAuthorRuleDetail : CfgWfRuleDetail
    {
        // 以下、データクラス

        // 送信元
        private CfgWfAuthorRuleSender sender = new CfgWfAuthorRuleSender();
        /// <summary>
        /// Both start non-null and their setters refuse null, so SetSender always has an object to
        /// convert.
        /// </summary>
        private CfgWfMailAddressInfo senderMailAddress = new CfgWfMailAddressInfo();
        private CfgWfFTPInfo senderFtp = new CfgWfFTPInfo();

        // 送信元種別
        private AuthorRuleSendType senderType;

        // **********
        // 送信元
        // **********
        /// <summary>送信元種別(プロパティ)</summary>
        public UInt32 uiSenderType
        {
            get
            {
                return (UInt32)this.senderType;
            }
            set 
            {
                // The cast accepts any value; one matching neither Email nor FTP, such as the
                // 2147483647 fallback from parsing, leaves clsSender as an empty
                // CfgWfAuthorRuleSender.
                this.senderType = (AuthorRuleSendType)value;
                this.SetSender();
            }
        }
        /// <summary>送信元(プロパティ)</summary>
        public CfgWfAuthorRuleSender clsSender
        {
            get
            {
                return this.sender;
            }
            set
            {
                this.sender = value;
            }
        }
        /// <summary>送信元(プロパティ)</summary>
        public CfgWfMailAddressInfo clsMailSender
        {
            get
            {
                return this.senderMailAddress;
            }
            set
            {
                // A null assignment is ignored and does not trigger SetSender.
                if( value != null )
                {
                    this.senderMailAddress = value;
                    this.SetSender();
                }
            }
        }
        /// <summary>送信元(プロパティ)</summary>
        public CfgWfFTPInfo clsFTPSender
        {
            get
            {
                return this.senderFtp;
            }
            set
            {
                if( value != null )
                {
                    this.senderFtp = value;
                    this.SetSender();
                }
            }
        }
        /// <summary>
        /// Independent text that SetSender and ConvertInfoToSender do not touch.
        /// </summary>
        private string senderText = string.Empty;
        /// <summary>送信元(プロパティ)</summary>
        public string strSender
        {
            get
            {
                return this.senderText;
            }
            set
            {
                this.senderText = value;
            }
        }

        // **********
        // 送信先
        // **********
        /// <summary>送信先リスト(プロパティ)</summary>
        public ArrayList arrReceiver
        {
            get
            {
                return this.receiverList;
            }
            set
            {
                this.receiverList = value;
            }
        }


        // 送信元ラッパー(送信元種別によって変化する)
        private void SetSender()
        {
            // The old sender is discarded first, so fields set through clsSender are lost even for
            // a type with no case below.
            this.sender = new CfgWfAuthorRuleSender();

            switch( this.senderType )
            {
                case AuthorRuleSendType.Email:
                    this.sender = this.ConvertInfoToSender( senderMailAddress );
                    break;
                case AuthorRuleSendType.FTP:
                    this.sender = this.ConvertInfoToSender( senderFtp );
                    break;
                default:
                    break;
            }
        }

        // クラス変換
        private CfgWfAuthorRuleSender ConvertInfoToSender( object objInfo )
        {
            CfgWfAuthorRuleSender retSender = new CfgWfAuthorRuleSender();
            if( objInfo != null )
            {
                CfgWfMailAddressInfo mailInfo = objInfo as CfgWfMailAddressInfo;
                CfgWfFTPInfo ftpInfo = objInfo as CfgWfFTPInfo;

                if( mailInfo != null )
                {
                    retSender.strEmailAddress = mailInfo.strEmailAddress;
                    retSender.strName = mailInfo.strName;
                    retSender.strNotseAddressBook = mailInfo.strNotesAddressBook;

                    UInt32 nid = 0;
                    // A notesId that is not an unsigned integer becomes 0.
                    UInt32.TryParse(mailInfo.strNotesId, out nid);
                    retSender.uiNotseID = nid;
                    retSender.uiProfile = mailInfo.uiProfile;
                    // Mail info gives profileType 1 and addressType 1; FTP info below gives
                    // profileType 2 and addressType 0, with an empty email address and address
                    // book.
                    retSender.uiProfileType = 1;
                    retSender.uiAddressType = 1;
                }
                if( ftpInfo != null )
                {
                    retSender.strEmailAddress = string.Empty;
                    retSender.strName = ftpInfo.strName;
                    retSender.strNotseAddressBook = string.Empty;
                    retSender.uiNotseID = 0;
                    retSender.uiProfile = ftpInfo.uiProfile;
                    retSender.uiProfileType = 2;
                    retSender.uiAddressType = 0;
                }
            }
            return retSender;
        }

    }
}
