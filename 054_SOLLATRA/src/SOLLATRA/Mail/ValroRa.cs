/*
 * Declares the enums shared by the mail layer: result codes, mail types and SSL settings. Each
 * enum gives several names to one value so the facade and each back-end can keep their own
 * spelling, and comparisons treat those aliases as equal. Because aliases share a value,
 * Enum.ToString may return any one of the names, and two aliases cannot both be case labels in one
 * switch. The zero member of each enum is what default values and unset fields hold.
 */
namespace SOLLATRA.Mail
{
    #region enumerate

    /// <summary>
    /// メール処理の実行結果
    /// </summary>
    public enum EnumSOLLATRAMailResult : uint
    {
        /// <summary>
        /// Zero, so any unset EnumSOLLATRAMailResult field, such as the exception's error type,
        /// reads as success.
        /// </summary>
        EnumEMailNormal = 0u,
        /// <summary>The other spellings of success that the back-ends and the facade use.</summary>
        SUCCESS = EnumEMailNormal,
        SOLLATRA_MAIL_OK = EnumEMailNormal,
        /// <summary>
        /// The general errors step by one from here to EMailUnkownError, and Missing_Rights at the
        /// end takes the next value after it.
        /// </summary>
        EInitFailMemory = 4009754625u,
        EParamError = 4009754626u,
        EParamInstanceError = 4009754627u,
        EInstanceError = 4009754628u,
        EExceptionError = 4009754629u,
        NotSupport = 4009754630u,
        EMailUnkownError = 4009754631u,
        /// <summary>
        /// The other spellings of the general errors: the facade (USER_ERROR when a call throws),
        /// the e-mail back-ends (E_DSSMAIL_*), the MAPI back-end (EnumSOLLATRAMailResultErr*) and
        /// the Outlook back-end (SOLLATRA_MAIL_ERR*).
        /// </summary>
        USER_ERROR = EExceptionError,
        UNKNOWN_ERROR = EMailUnkownError,
        E_DSSMAIL_INVALID_ARGUMENT = EParamError,
        E_DSSMAIL_NOT_APPLICABLE = NotSupport,
        E_DSSMAIL_OUTOFMEMORY = EInitFailMemory,
        EnumSOLLATRAMailResultErrException = EExceptionError,
        EnumSOLLATRAMailResultErrUnknown = EMailUnkownError,
        SOLLATRA_MAIL_ERR = EMailUnkownError,
        SOLLATRA_MAIL_ERR_INVALIDPARAM = EParamError,
        SOLLATRA_MAIL_ERR_NOTSUPPORT = NotSupport,
        /// <summary>
        /// The SOLLATRA_MAIL_ERR_* names below are aliases of these Outlook codes and add no values
        /// of their own.
        /// </summary>
        EOutlookExceptionError = 3858760193u,
        EOutlookInstanceError = 3858760194u,
        EOutlookProcessError = 3858760195u,
        EOutlookLogonError = 3858760196u,
        EOutlookOtherProfileError = 3858760197u,
        EOutlookOpenStoreInfoError = 3858760198u,
        EOutlookReceiveError = 3858760200u,
        EOutlookReceiveFileError = 3858760201u,
        EOutlookUnexpectedTerminationError = 3858760202u,
        EOutlookSendError = 3858760203u,
        EOutlookCreateMessageError = 3858760204u,
        EOutlookSetRecipientsError = 3858760205u,
        EOutlookSubmitMessageError = 3858760206u,
        EOutlookSendMailSetAttachFileError = 3858760207u,
        EOutlookSendRecvError = 3858760208u,
        /// <summary>
        /// The Outlook back-end's spellings of the Outlook codes, one for each step that fails.
        /// </summary>
        SOLLATRA_MAIL_ERR_OTHER = EOutlookExceptionError,
        SOLLATRA_MAIL_ERR_SYSTEM = EOutlookInstanceError,
        SOLLATRA_MAIL_ERR_THIRDPARTYAPP = EOutlookProcessError,
        SOLLATRA_MAIL_ERR_LOGON = EOutlookLogonError,
        SOLLATRA_MAIL_ERR_WEAKUIN = EOutlookOtherProfileError,
        SOLLATRA_MAIL_ERR_STATE = EOutlookOpenStoreInfoError,
        SOLLATRA_MAIL_ERR_CANTRECV = EOutlookReceiveError,
        /// <summary>
        /// Two names share EOutlookReceiveFileError, so a failed receive and a missing attachment
        /// give the same code.
        /// </summary>
        SOLLATRA_MAIL_NOT_RECEIVE = EOutlookReceiveFileError,
        SOLLATRA_FAIL_NOT_FOUND_ATTACHFILE = EOutlookReceiveFileError,
        SOLLATRA_MAIL_ERR_SEND = EOutlookSendError,
        SOLLATRA_MAIL_ERR_ADDR = EOutlookSetRecipientsError,
        SOLLATRA_MAIL_ERR_ATTACH = EOutlookSendMailSetAttachFileError,
        SOLLATRA_MAIL_ERR_NOTSEND = EOutlookSubmitMessageError,
        SOLLATRA_MAIL_ERR_INVALID_OPERATION = EOutlookSendRecvError,
        /// <summary>
        /// Within the SMTP, MIME, POP and IMAP blocks, values step by 16 from one entry to the
        /// next.
        /// </summary>
        ESMTPDLLInitError = 3808432144u,
        ESMTPEuthLoginError = 3808432160u,
        ESMTPConnectError = 3808432176u,
        ESmtpSendMessageError = 3808432192u,
        EMimeComposeMessageError = 3808436240u,
        EMimeSendAttachFileError = 3808436256u,
        EMimeRecvAttachFileError = 3808436272u,
        EMimeExportMessageExError = 3808436288u,
        EMimeEnumMessageRecipientsError = 3808436304u,
        EMimeSetMessageHeaderError = 3808436320u,
        EMimeDLLInitError = 3808436336u,
        EMimeCreateMessageError = 3808436352u,
        EMimeGetMessageTextError = 3808436368u,
        EMimeParseBufferError = 3808436384u,
        EPopDLLInitError = 3808440336u,
        EPopGetMessageUIDError = 3808440352u,
        EPopConnectError = 3808440368u,
        EPopLoginError = 3808440384u,
        EPopGetMessageCountError = 3808440400u,
        EPopDeleteMessageError = 3808440416u,
        EPopGetMessageError = 3808440432u,
        EPopGetMessagePartCountError = 3808440448u,
        EImapDLLInitError = 3808444432u,
        EImapConnectError = 3808444448u,
        EImapLoginError = 3808444464u,
        EImapSelectMailboxError = 3808444480u,
        EImapGetMessageError = 3808444496u,
        EImapDeleteMessageError = 3808444512u,
        EImapGetMessageUIDError = 3808444528u,
        EImapGetMessageFlagsError = 3808444544u,
        /// <summary>
        /// Notes codes step by 16 except ENOTESGetAdrlistServerOpenError and ENOTESEuthLoginError,
        /// which sit between ENOTESMailOpenMessageFileError and ENOTESNSFDbOpenError; any new
        /// member given an existing value becomes an alias rather than a new code.
        /// </summary>
        ENotesDLLInitError = 3875536912u,
        ENotesDLLLoadFuncError = 3875536928u,
        ENotesCanNotFindAttachFile = 3875536944u,
        ENOTESReadAllTextError = 3875536960u,
        ENOTENSFNoteDeleteError = 3875536976u,
        ENOTESMailGetMessageBodyTextmError = 3875536992u,
        ENOTESNAMEGetAddressBooksError = 3875537008u,
        ENOTESNIFOpenCollectionError = 3875537024u,
        ENOTESNIFReadEntriesError = 3875537040u,
        ENOTESNotesInitExtendedError = 3875537056u,
        ENOTESOSGetEnvironmentError = 3875537072u,
        ENOTESOSGetEnvironmentStringError = 3875537088u,
        ENOTESOSGetEnvironmentRegistry = 3875537104u,
        ENOTESSECKFMGetUserNameError = 3875537120u,
        ENOTESMailOpenMessageFileError = 3875537136u,
        ENOTESGetAdrlistServerOpenError = 3875537141u,
        ENOTESEuthLoginError = 3875537143u,
        ENOTESNSFDbOpenError = 3875537152u,
        ENOTESDNCanonicalizeError = 3875537168u,
        ENOTESNSPingServerError = 3875537184u,
        ENOTESMailCloseMessageFileError = 3875537200u,
        ENOTESMailCreateBodyItemError = 3875537216u,
        ENOTESMailAppendBodyItemLineError = 3875537232u,
        ENOTESListAllocateError = 3875537248u,
        ENOTESMailAddHeaderItemError = 3875537264u,
        ENOTESListAddEntryError = 3875537280u,
        ENOTESRecipientsCountZero = 3875537296u,
        ENOTESMailCreateMessageError = 3875537312u,
        ENOTESMailAddRecipientsItemError = 3875537328u,
        ENOTESMailAddHeaderItemByHandleError = 3875537344u,
        ENOTESMailAddBodyItemExtError = 3875537360u,
        ENOTESNSFDbGenerateOIDError = 3875537376u,
        ENOTESNSFNoteUpdateError = 3875537392u,
        ENOTESMailAddMessageAttachmentError = 3875537408u,
        ENOTESNSFDbCloseError = 3875537424u,
        ENOTESNIFFindViewError = 3875537440u,
        ENOTEMailNSFNoteOpenError = 3875537456u,
        ENOTEMailNSFFolderGetIDError = 3875537472u,
        ENOTEMailIDDestroyTableError = 3875537488u,
        ENOTESMailGetMessageItemError = 3875537504u,
        /// <summary>
        /// GroupWise codes also step by 16 from one entry to the next.
        /// </summary>
        EGWCoCreateInstanceError = 3892314128u,
        EGWLoginError = 3892314144u,
        EGWGetRootAccountsInterfaceError = 3892314160u,
        EGWAddRecipients = 3892314176u,
        EGWSendMailGetMsgIF = 3892314192u,
        EGWFolderError = 3892314208u,
        EGWMessageError = 3892314224u,
        EGWPutMessageError = 3892314240u,
        EGWAttachmentError = 3892314256u,
        EGWDeleteError = 3892314272u,
        EGWSendMailFromTextError = 3892314288u,
        EGWSendMailSubjectError = 3892314304u,
        EGWSendMailBodyTextError = 3892314320u,
        EGWSendMailAttachmentsError = 3892314336u,
        EGWSendMailAttachmentAddError = 3892314352u,
        EGWSendMailAttachmentAddPathLengthError = 3892314368u,
        EGWAddressBookEntriesItemError = 3892314384u,
        EGWAddressBookEntryInterfaceError = 3892314400u,
        EGWAddressBookEntrGetDisplayNameError = 3892314416u,
        EGWAddressBookEntryGetEmailAddressError = 3892314432u,
        EGWAccountGetAddressBooksError = 3892314448u,
        EGWAccountGetAddressBooksInterfaceError = 3892314464u,
        EGWAddressBooksItemError = 3892314480u,
        EGWAddressBooksItemInterfaceError = 3892314496u,
        EGWAddressBooksGetAddressBookEntriesError = 3892314512u,
        EGWAddressBooksEntriesInterfaceError = 3892314528u,
        EGWRecvMessageGetSenderError = 3892314544u,
        EGWRecvMessageAddressInterfaceError = 3892314560u,
        EGWRecvAddressGetDisplayNameError = 3892314576u,
        EGWAddressGetEmailAddressError = 3892314592u,
        EGWRecvAccountGetMailBoxError = 3892314608u,
        EGWRecvGWFolderGetMessagesError = 3892314624u,
        EGWRecvGWFolderGetMessagesInterfaceError = 3892314640u,
        EGWRecvMessagesItemError = 3892314656u,
        EGWRecvMessagesItemInterfaceError = 3892314672u,
        EGWRecvMessageGetRecipientsError = 3892314688u,
        EGWRecvMessageGetRecipientsInterfaceError = 3892314704u,
        EGWRecvRecipientsItemError = 3892314720u,
        EGWRecvRecipientsItemInterfaceError = 3892314736u,
        EGWRecvAttachmentsItemError = 3892314752u,
        EGWRecvAttachmentsItemInterfaceError = 3892314768u,
        EGWRecvMessageGetAttachmentsError = 3892314784u,
        EGWRecvMessageGetAttachmentsInterfaceError = 3892314800u,
        EGWRecvAttachmentGetFileName = 3892314816u,
        EGWAttachmentSaveError = 3892314832u,
        EGWAttachmentGetMessageError = 3892314848u,
        EGWAttachmentGetMessageInterfaceError = 3892314864u,

        // Name 041's address list gives success, and the missing rights to an address book it names
        Successful = EnumEMailNormal, Missing_Rights = 4009754632,
    }


    /// <summary>メール方式選択用enum</summary>
    public enum EnumMailType
    {
        /// <summary>SMTP用</summary>
        ESMTP = 0,
        /// <summary>
        /// ESMTP is 0, so default(EnumMailType) and an unset field mean SMTP, not DEFAULT or NONE,
        /// which are 7.
        /// </summary>
        SMTP = ESMTP,
        DSS_MAIL_SMTP = ESMTP,
        /// <summary>POP用</summary>
        EPOP = 1,
        POP3 = EPOP,
        DSS_MAIL_POP = EPOP,
        /// <summary>IMAP用</summary>
        EIMAP = 2,
        IMAP = EIMAP,
        E_MAILIMAP = EIMAP,
        DSS_MAIL_IMAP = EIMAP,
        /// <summary>Notes用</summary>
        ENotes = 3,
        NOTES = ENotes,
        /// <summary>MAPI用</summary>
        EMAPI = 4,
        MAPI = EMAPI,
        /// <summary>Outlook用</summary>
        EOutlook = 5,
        OUTLOOK = EOutlook,
        /// <summary>
        /// MAIL_TYPE_EWS below is also 5, so a check for EOutlook matches it too.
        /// </summary>
        Outlook = EOutlook,
        /// <summary>The Exchange profile's address dialog, which the Outlook back-end gives.</summary>
        MAIL_TYPE_EWS = EOutlook,
        /// <summary>GroupWise用</summary>
        EGroupWise = 6,
        GROUPWISE = EGroupWise,
        /// <summary>未使用用</summary>
        ENoUse = 7,
        NONE = ENoUse,
        EMPTY = ENoUse,
        DEFAULT = ENoUse,
        /// <summary>The address books and the DSS mail protocols that the option screens name.</summary>
        MAPI_ADDRESSBOOK = 8,
        /// <summary>
        /// From MAPI_ADDRESSBOOK on, each name has its own value, 8 to 13, none shared with the
        /// types above.
        /// </summary>
        NOTES_ADDRESSBOOK = 9,
        MAPI_ID = 10,
        ODBC = 11,
        ODBC_ID = 12,
        MCAPI = 13,
    }
    #endregion

    #region secure_ssl

    /// <summary>SSL使用有無指定</summary>
    public enum enumSSLType
    {
        /// <summary> 置き換え予定。SSLを使用しない。</summary>
        ESSL_NoUse = 0,
        /// <summary>
        /// 0 is the default, so an unset SSL type means no SSL.
        /// </summary>
        NONE = ESSL_NoUse,
        None = ESSL_NoUse,
        NOT_SSL = ESSL_NoUse,
        /// <summary> 置き換え後enum/SSLType =ESSL_SECURE_SSL:安全な SSL を使用してメールを送信する。これは SSL3 の置き換えです。 </summary>
        ESSL_SECURE_SSL = 1,
        /// <summary>
        /// SSL and msSSL equal 1, the only member that asks for a secure connection.
        /// </summary>
        SSL = ESSL_SECURE_SSL,
        msSSL = ESSL_SECURE_SSL
    }

    /// <summary>SSLモード</summary>
    public enum enumSSLMode
    {
        /// <summary> 置き換え予定。サーバー証明書オプションを使わないので不要、Outlook色に置き換え。SSL(安全な接続) 接続を行う場合のサーバー証明書 モードを自動選択(既定)します。 </summary>
        SSLMODE_Auto = 0,
        /// <summary>
        /// 0 is the default mode of a new MailConnect. None here is 0 like enumSSLType.None, but
        /// the two belong to different enums and do not compare without a cast.
        /// </summary>
        AUTO = SSLMODE_Auto,
        None = SSLMODE_Auto,
        /// <summary> 置き換え後enum/SSLMode = SSLMODE_IMPLICIT:SSL(安全な接続)を、初めから行います。 </summary>
        SSLMODE_IMPLICIT = 1,
        IMPLICIT = SSLMODE_IMPLICIT,
        /// <summary> 置き換え後enum/SSLMode = SSLMODE_EXPLICIT:TLS で接続します。 </summary>
        SSLMODE_EXPLICIT = 2,
        EXPLICIT = SSLMODE_EXPLICIT
    }

    #endregion
}//namespace
