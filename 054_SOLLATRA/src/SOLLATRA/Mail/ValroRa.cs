namespace SOLLATRA.Mail
{
    #region enumerate

    /// <summary>
    /// メール処理の実行結果
    /// </summary>
    public enum EnumSOLLATRAMailResult : uint
    {
        /// <summary>
        /// Zero is the only success value; every other code is an error, grouped by backend in the
        /// upper bits.
        /// </summary>
        EnumEMailNormal = 0u,
        /// <summary>
        /// General errors form one consecutive block of values ending at EMailUnkownError.
        /// </summary>
        EInitFailMemory = 4009754625u,
        EParamError = 4009754626u,
        EParamInstanceError = 4009754627u,
        EInstanceError = 4009754628u,
        EExceptionError = 4009754629u,
        NotSupport = 4009754630u,
        EMailUnkownError = 4009754631u,
        /// <summary>
        /// Outlook codes are numbered mostly one apart; one value is skipped before
        /// EOutlookReceiveError.
        /// </summary>
        EOutlookExceptionError = 3858760192u,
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
        /// SMTP, MIME, POP and IMAP codes step by 16, and each family has its own block of values.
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
        /// Notes codes step by 16, except ENOTESGetAdrlistServerOpenError and ENOTESEuthLoginError,
        /// which lie between the 16-step values.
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
        /// GroupWise codes step by 16 in a separate block; new codes must not overlap an existing
        /// value.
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
    }


    /// <summary>メール方式選択用enum</summary>
    public enum EnumMailType
    {
        /// <summary>SMTP用</summary>
        ESMTP = 0,
        /// <summary>POP用</summary>
        EPOP = 1,
        /// <summary>IMAP用</summary>
        EIMAP = 2,
        /// <summary>Notes用</summary>
        ENotes = 3,
        /// <summary>MAPI用</summary>
        EMAPI = 4,
        /// <summary>Outlook用</summary>
        EOutlook = 5,
        /// <summary>GroupWise用</summary>
        EGroupWise = 6,
        /// <summary>未使用用</summary>
        ENoUse = 7,
    }
    #endregion

    #region secure_ssl

    /// <summary>SSL使用有無指定</summary>
    public enum enumSSLType
    {
        /// <summary> 置き換え予定。SSLを使用しない。</summary>
        ESSL_NoUse = 0,
        /// <summary> 置き換え後enum/SSLType =ESSL_SECURE_SSL:安全な SSL を使用してメールを送信する。これは SSL3 の置き換えです。 </summary>
        ESSL_SECURE_SSL = 1
    }

    /// <summary>SSLモード</summary>
    public enum enumSSLMode
    {
        /// <summary> 置き換え予定。サーバー証明書オプションを使わないので不要、Outlook色に置き換え。SSL(安全な接続) 接続を行う場合のサーバー証明書 モードを自動選択(既定)します。 </summary>
        SSLMODE_Auto = 0,
        /// <summary> 置き換え後enum/SSLMode = SSLMODE_IMPLICIT:SSL(安全な接続)を、初めから行います。 </summary>
        SSLMODE_IMPLICIT = 1,
        /// <summary> 置き換え後enum/SSLMode = SSLMODE_EXPLICIT:TLS で接続します。 </summary>
        SSLMODE_EXPLICIT = 2
    }

    #endregion
}//namespace
